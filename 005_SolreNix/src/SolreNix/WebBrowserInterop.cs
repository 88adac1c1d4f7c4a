/*
 * Declares COM interop shapes for a browser control: an IDispatch event sink whose NewWindow3
 * callback receives the requested URL and a by-ref cancel flag, a two-property automation
 * interface, and a new-window handler delegate.
 */
using System;
using System.Runtime.InteropServices;

namespace SolreNix
{
    // Browser event sink for new window requests
    [ComImport]
    [Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface DWebBrowserEvents2
    {
        /// <summary>
        /// IDispatch calls reach this method by this DispId, not by its name, so the id must stay
        /// unchanged; cancel is written back to the caller.
        /// </summary>
        [DispId(273)]
        void NewWindow3(
            [In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object ppDisp,
            [In, Out] ref bool cancel,
            [In] uint dwFlags,
            [In] string bstrUrlContext,
            [In] string bstrUrl);
    }

    // Browser automation interface
    [ComImport]
    [Guid("D30C1661-CDAF-11D0-8A3E-00C04FC9E26E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IWebBrowser2
    {
        object Application { get; }

        bool RegisterAsBrowser { get; set; }
    }

    public delegate void WebBrowserNewWindow2EventHandler(object sender, WebBrowserNewWindow2EventArgs e);
}
