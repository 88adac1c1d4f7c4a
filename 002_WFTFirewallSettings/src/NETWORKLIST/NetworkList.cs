using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace NETWORKLIST
{
    /// <summary>
    /// The type identifier links this local enum to the Network List Manager type library, so no
    /// interop assembly is needed.
    /// </summary>
    [TypeIdentifier("dcb00d01-570f-4a9b-8d69-199fdba5723b", "NETWORKLIST.NLM_NETWORK_CATEGORY")]
    public enum NLM_NETWORK_CATEGORY
    {
        /// <summary>
        /// The order gives public 0, private 1 and domain 2; these values are passed to SetCategory
        /// as they stand.
        /// </summary>
        NLM_NETWORK_CATEGORY_PUBLIC,
        NLM_NETWORK_CATEGORY_PRIVATE,
        NLM_NETWORK_CATEGORY_DOMAIN_AUTHENTICATED
    }
        
    /// <summary>
    /// Only the members used here are declared; the DispId values must match the COM interface.
    /// Calls bind by vtable slot, not by DispId, so the members keep the COM interface's order and
    /// each _VtblGap member stands for the slots of the members left out.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("DCB00005-570F-4A9B-8D69-199FDBA5723B")]
    [TypeIdentifierAttribute()]
    public interface INetworkConnection
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        INetwork GetNetwork();

        void _VtblGap1_1();

        [DispId(3)]
        bool IsConnected { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }

        void _VtblGap2_2();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        Guid GetAdapterId();
    }

    [ComImport()]
    [Guid("DCB00002-570F-4A9B-8D69-199FDBA5723B")]
    [TypeIdentifierAttribute()]
    public interface INetwork
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();

        void _VtblGap1_10();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        NLM_NETWORK_CATEGORY GetCategory();

        /// <summary>
        /// DispId 13, the category setter; the gap above puts it and GetCategory in their slots of
        /// the COM interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void SetCategory([In] NLM_NETWORK_CATEGORY NewCategory);
    }

    [ComImport()]
    [Guid("DCB00006-570F-4A9B-8D69-199FDBA5723B")]
    [TypeIdentifierAttribute()]
    public interface IEnumNetworkConnections : System.Collections.IEnumerable
    {
    }

    [ComImport()]
    [Guid("DCB00000-570F-4A9B-8D69-199FDBA5723B")]
    [TypeIdentifierAttribute()]
    public interface NetworkListManager
    {
        void _VtblGap1_2();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IEnumNetworkConnections GetNetworkConnections();
    }
}
