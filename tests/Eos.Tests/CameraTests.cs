/*
 * Exercises the EOSCore camera layer through the one camera on its detect list. The constructor
 * sets the MAC list and initializes the layer, and Dispose terminates it. xUnit builds a new
 * instance for each test, so each test runs on a newly initialized layer. Connect finds the
 * detected camera and connects to it by port name, and the tests check MACs, a failing direct
 * connect, the item database event and slot data.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using com.selnevel.eos;
using Xunit;
using static EDSDKLib.EDSDK;

namespace Eos.Tests
{
    /// <summary>The camera layer as the Network Setting Tool drives it, against the stand-in USB
    /// camera. One class: EOSCore is a single instance.</summary>
    public class CameraTests : IDisposable
    {
        public CameraTests()
        {
            // The three addresses come back from getMacAddressData in this order, as MacAddress,
            // MacAddressWft and MacAddressEthernet, with the dashes turned into colons.
            Environment.SetEnvironmentVariable("EOS_CAMERA_MACS", "0A-1B-2C-3D-4E-5F,00-00-00-00-00-00,10-20-30-40-50-60");
            Assert.Equal(0, EOSCore.getInstance().initialize().ErrorID);
            EOSCore.setOption(EOSCore.EOS_OPTION_PRIVATE_EVENT, null);
        }

        public void Dispose() => EOSCore.getInstance().terminate();

        static EOSCamera Connect()
        {
            List<Dictionary<string, object>> cameras = EOSCore.getInstance().getDetectCameraList();
            Assert.Single(cameras);
            EOSError result = null;
            // The result is asserted as soon as connectCamera returns, so the callback must have
            // run by then; otherwise result is still null and the next line throws.
            EOSCore.getInstance().connectCamera("USBID:" + cameras[0][EOSCore.EOS_DETECT_CAMERA_PORT_NAME], true, (err, cam) => result = err);
            Assert.Equal(0, result.ErrorID);
            return EOSCore.getInstance().getConnectedCamera();
        }

        [Fact]
        public void ConnectReadsTheMacAddresses()
        {
            EOSCamera camera = Connect();
            Assert.True(camera.isConnected());
            EOSData.EOSMacAddressData mac = camera.getMacAddressData();
            Assert.Equal("0A:1B:2C:3D:4E:5F", mac.MacAddress);
            Assert.Equal("00:00:00:00:00:00", mac.MacAddressWft);
            Assert.Equal("10:20:30:40:50:60", mac.MacAddressEthernet);
        }

        [Fact]
        public void DirectConnectFailsWhenNoCameraHasThePortName()
        {
            EOSCore.setOption(EOSCore.EOS_DIRECT_CONNECT_CAMERA, true);
            // The port name FFFF matches no detected camera, so the direct connect gives a nonzero
            // ErrorID.
            EOSCamera camera = new EOSCamera(new Dictionary<string, object>
            {
                ["EOS_DETECT_CAMERA_NAME"] = "Gone", ["EOS_DETECT_CAMERA_MAC_ADDRESS"] = "",
                ["EOS_DETECT_CAMERA_NICK_NAME"] = "", ["EOS_DETECT_CAMERA_PORT_NAME"] = "FFFF",
            });
            Assert.NotEqual(0, camera.connect().ErrorID);
            Assert.False(camera.isConnected());
        }

        [Fact]
        public void ItemDatabaseIsBuiltWhenTheCameraReportedNoDate()
        {
            EOSCamera camera = Connect();
            // The camera has a show-image setting (mode 0: all images) and reports no UTC date.
            EdsSetPropertyData(camera.getCameraRef(), EOSProperty.EOS_PropID_ShowImageConfig, EdsDataType.UInt32_Array, 0, new int[5]);
            Assert.Equal(0, camera.getPropertyData(EOSProperty.EOS_PropID_ShowImageConfig, true, null).ErrorID);
            using ManualResetEventSlim built = new ManualResetEventSlim();
            EOSEventListener listener = (type, obj, evnt) => { if (evnt.getEventID() == EOSEvent.EventID.EOS_EVENT_DATABASE_INIT_COMPLETE) built.Set(); };
            // The listener is added before initCameraItemDatabase so the completion event cannot
            // be missed. It is removed in finally so it never calls Set on the disposed event.
            EOSEventBroadcaster.getInstance().addEventListener(EOSEvent.EventType.EOS_CAMERA_EVENT, listener);
            try
            {
                Assert.Equal(0, camera.initCameraItemDatabase(camera.getStorageInfoList()[0]).ErrorID);
                Assert.True(built.Wait(5000));
            }
            finally
            {
                EOSEventBroadcaster.getInstance().removeEventListener(listener);
            }
        }

        [Fact]
        public void WftDataWrittenToASlotIsReadBack()
        {
            EOSCamera camera = Connect();
            byte[] written = { 1, 2, 3, 250 }, read = null;
            Assert.Equal(0, camera.setWftData(1, true, written, null).ErrorID);
            // read is compared right after the call, so the callback has to deliver the data
            // before getWftData returns.
            Assert.Equal(0, camera.getWftData(1, true, (err, data) => read = data).ErrorID);
            Assert.Equal(written, read);
        }

        [Fact]
        public void SlotReadWhileTheLayerRunsQueuedWritesReturns()
        {
            EOSCamera camera = Connect();
            byte[] written = NifParseTests.NewSettingFile("Office", 2, 7), read = null;
            camera.setWftData(1, true, written, null);
            // Each queued write runs on the layer's thread and makes it read the lists again; the
            // read sent meanwhile waits for that work without blocking it.
            for (int i = 0; i < 1000; i++)
            {
                camera.setWftData(1, false, written, null);
                // A read after every 20 writes, at i = 19, 39 up to 999, makes 50 reads; the last
                // one is what gets checked.
                if (i % 20 == 19) Assert.Equal(0, camera.getWftData(1, true, (err, data) => read = data).ErrorID);
            }
            Assert.Equal(written, read);
        }

        [Fact]
        public void SlotListFollowsWhatIsWrittenAndSelected()
        {
            EOSCamera camera = Connect();
            camera.setWftData(2, true, NifParseTests.NewSettingFile("Office", 2, 7), null);
            camera.changeWftSettingNumber(2, true, null);
            // The camera reports the change; the layer reads the lists again on its own thread.
            for (int i = 0; i < 100 && (camera.getWftNetworkSetInfo().Data as EdsNetworkSetInfoArray?)?.currentNum != 3; i++) Thread.Sleep(20);
            EdsNetworkSetInfo set = ((EdsNetworkSetInfoArray)camera.getWftNetworkSetInfo().Data).arrayNetworkSetInfo[2];
            // Slot 2 sits at array index 2 and is numbered 3 in currentNum, netInfoNum1 and
            // actInfoNum1. The 2 and 7 given to NewSettingFile come back below as the modes.
            Assert.Equal(("Office", 1u, 3u, 3u), (set.setName, set.isValid, set.netInfoNum1, set.actInfoNum1));
            Assert.Equal(2u, ((EdsNetActInfoArray)camera.getWftNetInfo().Data).arrayNetActInfo[2].mode);
            Assert.Equal(7u, ((EdsNetActInfoArray)camera.getWftActInfo().Data).arrayNetActInfo[2].mode);
        }
    }
}
