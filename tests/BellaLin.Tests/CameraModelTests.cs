/*
 * Checks that CameraModel, through CameraModelUnknown, keeps values passed to setProperty and
 * returns them from its getProperty method and typed properties.
 */
using System;
using System.Runtime.InteropServices;
using BellaLin;
using EDSDKLib;
using Xunit;

public class CameraModelTests
{
    /// <summary>
    /// Hands the value over as the camera SDK would: a pointer to 4 bytes of unmanaged memory plus
    /// the size 4; the finally frees the memory even when setProperty throws.
    /// </summary>
    private static void Set(CameraModel model, uint id, int param, uint value)
    {
        IntPtr p = Marshal.AllocHGlobal(4);
        try
        {
            Marshal.WriteInt32(p, (int)value);
            model.setProperty(id, param, p, 4);
        }
        finally
        {
            Marshal.FreeHGlobal(p);
        }
    }

    [Fact]
    public void LogGammaIsReadWhereSetPropertyStoresIt()
    {
        CameraModel model = new CameraModelUnknown();
        Set(model, 0x01000019, 0, 3);
        Assert.Equal(3u, model.SelnevelLogGanmma);
        Assert.Equal(3u, model.getProperty(0x01000019, 0));
    }

    [Fact]
    public void TransferCaptionsAreKeptPerParam()
    {
        CameraModel model = new CameraModelUnknown();
        IntPtr p = Marshal.StringToHGlobalAnsi("TRIP");
        try
        {
            // The size 5 counts the four characters and the terminating null that
            // StringToHGlobalAnsi writes.
            model.setProperty(EDSDK.PropID_TransferCaption, 2, p, 5);
        }
        finally
        {
            Marshal.FreeHGlobal(p);
        }
        Assert.Equal("TRIP", model.getProperty(EDSDK.PropID_TransferCaption, 2));
        // Param 1 was never set, so null here shows that a caption is stored under its own param
        // and does not fill the other params.
        Assert.Null(model.getProperty(EDSDK.PropID_TransferCaption, 1));
    }

    [Fact]
    public void VRClearModeIsSupportedOnceTheCameraReportsIt()
    {
        CameraModel model = new CameraModelUnknown();
        // Before any value arrives, VRClearMode reads uint.MaxValue.
        Assert.Equal(uint.MaxValue, model.VRClearMode);
        Set(model, CameraModel.kEdsPropID_VRClearMode, 0, 1);
        Assert.Equal(1u, model.VRClearMode);
    }
}
