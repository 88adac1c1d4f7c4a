// Stand-in for the camera SDK (class EDSDK) that com.selnevel.eos (001) calls. It simulates one
// camera on USB: its identity, a property store, a memory card with no images, and the wireless
// setting slots (WFT) that the Network Setting Tool reads, writes, selects and deletes. The camera
// tells the host of property changes through the handler the host installed, at the moment they
// happen. It has no image sensor, no stored images and no radio, so shooting, live view, image,
// transfer and pairing calls answer EOS "not supported" (7).
// Settings (environment): EOS_CAMERA_ATTACHED (0 = no camera), EOS_CAMERA_NAME, EOS_CAMERA_MODEL_ID
// and EOS_CAMERA_USB_ID (hex), EOS_CAMERA_MACS (Wi-Fi,WFT,Ethernet as 11-22-33-44-55-66),
// EOS_CAMERA_EVF_MODE, EOS_CAMERA_WFT_SLOTS (count), EOS_CAMERA_DIR (folder that keeps the slots
// across runs, as the camera's own memory does).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace EDSDKLib
{
    public static partial class EDSDK
    {
        public static readonly IntPtr OBJ_NULL = IntPtr.Zero;
        public const int EDS_ERR_OK = 0;
        public const int GUID_16 = 16;

        public const int kEdsPropID_Unknown = 0xFFFF;
        public const int kEdsPropID_ProductName = 0x2;
        public const int kEdsPropID_CFn = 0x9;
        public const int kEdsPropID_ImageQuality = 0x100;
        public const int kEdsPropID_WhiteBalance = 0x106;
        public const int kEdsPropID_AEMode = 0x400;
        public const int kEdsPropID_ISOSpeed = 0x402;
        public const int kEdsPropID_MeteringMode = 0x403;
        public const int kEdsPropID_AFMode = 0x404;
        public const int kEdsPropID_Av = 0x405;
        public const int kEdsPropID_Tv = 0x406;
        public const int kEdsPropID_ExposureCompensation = 0x407;
        public const int kEdsPropID_AvailableShots = 0x40A;
        public const int kEdsPropID_DispAv = 0x41F;
        public const int kEdsPropID_Evf_OutputDevice = 0x500;
        public const int kEdsPropID_Evf_Mode = 0x501;
        public const int kEdsPropID_Evf_AFMode = 0x50E;
        public const int kEdsPropID_MacAddress = 0x60;
        public const int kEdsPropID_ModelID = 0x01000001;
        // The three lists that describe the setting slots: the slots themselves, their network
        // entries and their function entries.
        public const int kEdsPropID_IFillMaintenanceInfo = 0x0100005A;
        public const int kEdsPropID_INetworkUploadInfo = 0x0100005B;
        public const int kEdsPropID_INetworkUploadHistory = 0x0100005C;

        const int ERR_NOT_SUPPORTED = 7, ERR_INVALID_PARAMETER = 0x60, ERR_INVALID_HANDLE = 0x61,
            ERR_PROPERTIES_UNAVAILABLE = 80, ERR_SESSION_NOT_OPEN = 0x2003, ERR_SLOT_EMPTY = 0xE00E;
        const int PropertyChanged = 257;

        class Obj
        {
            public object Info;
            public List<Obj> Children = new List<Obj>();
        }

        class Camera : Obj
        {
            public Dictionary<int, (EdsDataType type, object value)> Props = new();
            public byte[][] Slots;
            public uint CurrentSlot;
            public bool SessionOpen;
            public EdsPropertyEventHandler PropertyHandler;
            public IntPtr PropertyContext;
            public uint ModelID, UsbID;
        }

        static readonly List<Obj> sObjects = new List<Obj>();
        static Obj sCameraList, sUPnPCameraList;
        static EdsCameraRemovedHandler sRemovedHandler;
        static LogOutput sLog;

        static IntPtr Ref(Obj o)
        {
            lock (sObjects)
            {
                int i = sObjects.IndexOf(o);
                if (i < 0) { sObjects.Add(o); i = sObjects.Count - 1; }
                return (IntPtr)(i + 1);
            }
        }

        static Obj Get(IntPtr h)
        {
            lock (sObjects)
            {
                long i = (long)h - 1;
                return i >= 0 && i < sObjects.Count ? sObjects[(int)i] : null;
            }
        }

        static int Of<T>(IntPtr h, out T info)
        {
            bool ok = Get(h)?.Info is T;
            info = ok ? (T)Get(h).Info : default;
            return ok ? EDS_ERR_OK : ERR_INVALID_HANDLE;
        }

        /// <summary>Runs op on the camera; the host sets and reads properties before it opens the
        /// session, everything else needs an open session.</summary>
        static int OnCamera(IntPtr h, Func<Camera, int> op, bool inNeedsSession = true)
        {
            if (Get(h) is not Camera cam) return ERR_INVALID_HANDLE;
            lock (cam) return cam.SessionOpen || !inNeedsSession ? op(cam) : ERR_SESSION_NOT_OPEN;
        }

        static string Setting(string name, string fallback) => Environment.GetEnvironmentVariable(name) ?? fallback;
        static uint Hex(string name, string fallback) => Convert.ToUInt32(Setting(name, fallback), 16);

        static Camera NewCamera()
        {
            var cam = new Camera { ModelID = Hex("EOS_CAMERA_MODEL_ID", "80000428"), UsbID = Hex("EOS_CAMERA_USB_ID", "3301") };
            string name = Setting("EOS_CAMERA_NAME", "Simulated USB camera");
            cam.Info = new EdsDeviceInfo { szPortName = "usb-sim-1", szDeviceDescription = name, DeviceSubType = 1, reserved = cam.ModelID ^ 0x31247E3B };
            byte[] macs = Setting("EOS_CAMERA_MACS", "02-00-5E-10-00-01,02-00-5E-10-00-02,02-00-5E-10-00-03")
                .Split(',').SelectMany(m => m.Split('-', ':').Select(b => Convert.ToByte(b, 16))).ToArray();
            cam.Props[kEdsPropID_ProductName] = (EdsDataType.String, name);
            cam.Props[kEdsPropID_ModelID] = (EdsDataType.UInt32, unchecked((int)cam.ModelID));
            cam.Props[kEdsPropID_MacAddress] = (EdsDataType.ByteBlock, macs);
            cam.Props[kEdsPropID_Evf_Mode] = (EdsDataType.UInt32, int.Parse(Setting("EOS_CAMERA_EVF_MODE", "0")));
            cam.Slots = new byte[int.Parse(Setting("EOS_CAMERA_WFT_SLOTS", "3"))][];
            for (int i = 0; i < cam.Slots.Length; i++)
            {
                string file = SlotFile(i);
                cam.Slots[i] = file != null && File.Exists(file) ? File.ReadAllBytes(file) : null;
            }
            cam.Children.Add(new Obj { Info = new EdsVolumeInfo { StorageType = 2, Access = 2, MaxCapacity = 32UL << 30, FreeSpaceInBytes = 32UL << 30, szVolumeLabel = "SD" } });
            return cam;
        }

        static string SlotFile(int i) => Environment.GetEnvironmentVariable("EOS_CAMERA_DIR") is string dir ? Path.Combine(dir, $"wft{i + 1}.nif") : null;

        // ---- SDK and camera list ----

        public static int EdsInitializeSDK()
        {
            sCameraList = new Obj();
            sUPnPCameraList = new Obj();
            if (Setting("EOS_CAMERA_ATTACHED", "1") != "0") sCameraList.Children.Add(NewCamera());
            return EDS_ERR_OK;
        }

        public static int EdsTerminateSDK()
        {
            sCameraList = sUPnPCameraList = null;
            lock (sObjects) sObjects.Clear();
            return EDS_ERR_OK;
        }

        public static int EdsSetCameraAddedHandler(EdsCameraAddedHandler inHandler, IntPtr inContext) => EDS_ERR_OK; // the camera is attached from the start
        public static int EdsSetCameraRemovedHandler(EdsCameraRemovedHandler inHandler, IntPtr inContext) { sRemovedHandler = inHandler; return EDS_ERR_OK; }

        /// <summary>The host tells the SDK that the USB camera was unplugged.</summary>
        public static int EdsDetachedCameraUSB()
        {
            sCameraList?.Children.RemoveAll(c => c is Camera);
            sRemovedHandler?.Invoke(IntPtr.Zero);
            return EDS_ERR_OK;
        }

        public static int EdsGetCameraList(out IntPtr outCameraListRef)
        {
            outCameraListRef = sCameraList == null ? OBJ_NULL : Ref(sCameraList);
            return sCameraList == null ? ERR_INVALID_HANDLE : EDS_ERR_OK;
        }

        public static int EdsGetChildCount(IntPtr inRef, out int outCount)
        {
            outCount = Get(inRef)?.Children.Count ?? 0;
            return Get(inRef) == null ? ERR_INVALID_HANDLE : EDS_ERR_OK;
        }

        public static int EdsGetChildAtIndex(IntPtr inRef, int inIndex, out IntPtr outRef)
        {
            var list = Get(inRef)?.Children;
            outRef = list != null && inIndex >= 0 && inIndex < list.Count ? Ref(list[inIndex]) : OBJ_NULL;
            return outRef == OBJ_NULL ? ERR_INVALID_PARAMETER : EDS_ERR_OK;
        }

        public static int EdsGetParent(IntPtr inRef, out IntPtr outParentRef)
        {
            Obj child = Get(inRef);
            Obj parent;
            lock (sObjects) parent = sObjects.FirstOrDefault(o => o.Children.Contains(child));
            outParentRef = parent == null ? OBJ_NULL : Ref(parent);
            return child == null ? ERR_INVALID_HANDLE : EDS_ERR_OK;
        }

        /// <summary>
        /// In the real SDK, Retain and Release raise and lower a reference count, and the last
        /// Release frees the object. Here both calls only check the handle. Nothing is ever freed,
        /// and every object keeps its place and handle in sObjects until EdsTerminateSDK clears the
        /// table.
        /// </summary>
        public static int EdsRetain(IntPtr inRef) => Get(inRef) == null ? ERR_INVALID_HANDLE : EDS_ERR_OK;
        public static int EdsRelease(IntPtr inRef) => Get(inRef) == null ? ERR_INVALID_HANDLE : EDS_ERR_OK;

        public static int EdsGetDeviceInfo(IntPtr inCameraRef, out EdsDeviceInfo outDeviceInfo) => Of(inCameraRef, out outDeviceInfo);

        public static int EdsGetUSBDeviceInfo(IntPtr inCameraRef, out USBDeviceInfo outInfo)
        {
            outInfo = Get(inCameraRef) is Camera cam ? new USBDeviceInfo { mProductId = (int)cam.UsbID, mDeviceName = ((EdsDeviceInfo)cam.Info).szDeviceDescription } : null;
            return outInfo == null ? ERR_INVALID_HANDLE : EDS_ERR_OK;
        }

        public static int EdsGetDeviceUsbProductID(uint inModelID, out uint outUsbID)
        {
            var cam = sCameraList?.Children.OfType<Camera>().FirstOrDefault(c => c.ModelID == inModelID);
            outUsbID = cam?.UsbID ?? 0;
            return cam == null ? ERR_NOT_SUPPORTED : EDS_ERR_OK;
        }

        public static int EdsIsSupportCamera(int inUsbID, out int outUsbID)
        {
            bool known = sCameraList?.Children.OfType<Camera>().Any(c => c.UsbID == inUsbID) == true;
            outUsbID = known ? inUsbID : 0;
            return known ? EDS_ERR_OK : ERR_NOT_SUPPORTED;
        }

        // Network cameras: the simulated camera is on USB, so the network finds none.
        public static int EdsDiscoverUPnPCamera(string inInitiatorGUID) => EDS_ERR_OK;
        public static int EdsGetUPnPCameraList(out IntPtr outListRef) { outListRef = Ref(sUPnPCameraList); return EDS_ERR_OK; }
        public static int EdsGetUPnPDeviceInfo(IntPtr inRef, out UPnPDeviceInfo outInfo) => Of(inRef, out outInfo);
        public static int EdsSetUPnPDeviceInfo(IntPtr inRef, UPnPDeviceInfo inInfo) => Of(inRef, out UPnPDeviceInfo _);
        public static int EdsPairingUPnPCamera(IntPtr inRef, string inDeviceName, byte[] inGUID) => Of(inRef, out UPnPDeviceInfo _);
        public static int EdsWirelessAdapterConnect(int inValue) => EDS_ERR_OK;
        public static int EdsSetOption(int inOption, int inValue, object inParam) => EDS_ERR_OK;

        // ---- session and events ----

        public static int EdsOpenSession(IntPtr inCameraRef)
        {
            if (Get(inCameraRef) is not Camera cam) return ERR_INVALID_HANDLE;
            lock (cam) cam.SessionOpen = true;
            // On opening, the camera reports every property it has.
            Notify(cam, cam.Props.Keys.Concat(new[] { kEdsPropID_IFillMaintenanceInfo, kEdsPropID_INetworkUploadInfo, kEdsPropID_INetworkUploadHistory }).ToArray());
            return EDS_ERR_OK;
        }

        public static int EdsCloseSession(IntPtr inCameraRef) => OnCamera(inCameraRef, cam => { cam.SessionOpen = false; return EDS_ERR_OK; });

        static void Notify(Camera cam, params int[] inPropertyIDs)
        {
            foreach (int id in inPropertyIDs) cam.PropertyHandler?.Invoke(PropertyChanged, id, 0, cam.PropertyContext);
        }

        /// <summary>
        /// The real call registers the handler only for the event kind named by inEvent. This stub
        /// ignores inEvent and stores the handler as is, and Notify only ever sends PropertyChanged
        /// events through it.
        /// </summary>
        public static int EdsSetPropertyEventHandler(IntPtr inCameraRef, uint inEvent, EdsPropertyEventHandler inHandler, IntPtr inContext)
        {
            if (Get(inCameraRef) is not Camera cam) return ERR_INVALID_HANDLE;
            cam.PropertyHandler = inHandler;
            cam.PropertyContext = inContext;
            return EDS_ERR_OK;
        }

        // The camera raises no object or state events (no images, no battery), so these handlers
        // are accepted and never called.
        public static int EdsSetObjectEventHandler(IntPtr inCameraRef, uint inEvent, EdsObjectEventHandler inHandler, IntPtr inContext) => Of(inCameraRef, out EdsDeviceInfo _);
        public static int EdsSetCameraStateEventHandler(IntPtr inCameraRef, uint inEvent, EdsStateEventHandler inHandler, IntPtr inContext) => Of(inCameraRef, out EdsDeviceInfo _);

        /// <summary>Events are delivered as they happen, so polling finds none pending.</summary>
        public static uint EdsGetPtpCameraEvent(IntPtr inCameraRef, int inEventCode) => (uint)(Get(inCameraRef) is Camera ? EDS_ERR_OK : ERR_INVALID_HANDLE);

        // ---- properties ----

        public static int EdsGetPropertySize(IntPtr inRef, int inPropertyID, int inParam, out EdsDataType outDataType, out int outSize)
        {
            outDataType = EdsDataType.Unknown;
            outSize = 0;
            int err = EdsGetPropertyData(inRef, inPropertyID, inParam, out object value);
            if (err != EDS_ERR_OK) return err;
            outDataType = Get(inRef) is Camera cam && cam.Props.TryGetValue(inPropertyID, out var p) ? p.type : EdsDataType.ByteBlock;
            outSize = value switch { string s => s.Length + 1, byte[] b => b.Length, Array a => a.Length * 4, _ => value.GetType().IsPrimitive ? Marshal.SizeOf(value) : 0 };
            return EDS_ERR_OK;
        }

        /// <summary>
        /// The real call copies inSize bytes of the property into the output. Here inSize is
        /// ignored and the stored value is handed over whole, converted as in the overload below.
        /// </summary>
        public static int EdsGetPropertyData<T>(IntPtr inRef, int inPropertyID, int inParam, out T outData, int inSize) =>
            EdsGetPropertyData(inRef, inPropertyID, inParam, out outData);

        public static int EdsGetPropertyData<T>(IntPtr inRef, int inPropertyID, int inParam, out T outData)
        {
            outData = default;
            object value = null;
            int err = OnCamera(inRef, cam =>
            {
                switch (inPropertyID)
                {
                    case kEdsPropID_IFillMaintenanceInfo: value = SetInfo(cam); break;
                    case kEdsPropID_INetworkUploadInfo: value = EntryInfo(cam, Entry.Net); break;
                    case kEdsPropID_INetworkUploadHistory: value = EntryInfo(cam, Entry.Act); break;
                    default: value = cam.Props.TryGetValue(inPropertyID, out var p) ? p.value : null; break;
                }
                return value == null ? ERR_PROPERTIES_UNAVAILABLE : EDS_ERR_OK;
            }, false);
            if (err != EDS_ERR_OK) return err;
            if (value is T t) outData = t;
            else if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(typeof(T))) outData = (T)Convert.ChangeType(value, typeof(T));
            else return ERR_PROPERTIES_UNAVAILABLE;
            return EDS_ERR_OK;
        }

        public static int EdsSetPropertyData(IntPtr inRef, int inPropertyID, EdsDataType inDataType, int inParam, object inData) =>
            OnCamera(inRef, cam => { cam.Props[inPropertyID] = (inDataType, inData); return EDS_ERR_OK; }, false);

        /// <summary>The camera offers no lists of allowed values.</summary>
        public static int EdsGetPropertyDesc(IntPtr inRef, int inPropertyID, out EdsPropertyDesc outDesc)
        {
            outDesc = default;
            return OnCamera(inRef, cam => ERR_PROPERTIES_UNAVAILABLE, false);
        }

        // ---- the wireless setting slots ----

        enum Entry { Net, Act }

        static EdsNetworkSetInfoArray SetInfo(Camera cam) => new EdsNetworkSetInfoArray
        {
            currentNum = cam.CurrentSlot,
            arrayNetworkSetInfo = cam.Slots.Select((data, i) => data == null ? new EdsNetworkSetInfo()
                : new EdsNetworkSetInfo { isValid = 1, setName = Describe(data).name, netInfoNum1 = (uint)i + 1, actInfoNum1 = (uint)i + 1 }).ToArray(),
        };

        static EdsNetActInfoArray EntryInfo(Camera cam, Entry entry) => new EdsNetActInfoArray
        {
            dataSetMaxNum = (uint)cam.Slots.Length,
            arrayNetActInfo = cam.Slots.Select(data => new EdsNetActInfo { mode = data == null ? 0 : entry == Entry.Net ? Describe(data).net : Describe(data).act }).ToArray(),
        };

        /// <summary>Reads a slot's set name, network interface and function mode from the setting
        /// file the host wrote, as the camera does to list its slots.</summary>
        static (string name, uint net, uint act) Describe(byte[] data) => NifReader.Describe(data);

        public static int EdsSetWftData(IntPtr inCameraRef, int inNumber, int inLength, byte[] inData) => OnCamera(inCameraRef, cam =>
        {
            if (inNumber < 0 || inNumber >= cam.Slots.Length || inData == null || inLength > inData.Length) return ERR_INVALID_PARAMETER;
            cam.Slots[inNumber] = inData.Take(inLength).ToArray();
            return SlotsChanged(cam);
        });

        public static int EdsGetWftData(IntPtr inCameraRef, int inNumber, IntPtr outLength, IntPtr outData) => OnCamera(inCameraRef, cam =>
        {
            if (inNumber < 0 || inNumber >= cam.Slots.Length) return ERR_INVALID_PARAMETER;
            byte[] data = cam.Slots[inNumber];
            if (data == null) return ERR_SLOT_EMPTY;
            Marshal.WriteInt32(outLength, data.Length);
            Marshal.Copy(data, 0, outData, data.Length);
            return EDS_ERR_OK;
        });

        /// <summary>Makes a filled slot the one the camera uses.</summary>
        public static int EdsChangeWftSettingNumber(IntPtr inCameraRef, int inNumber) => OnCamera(inCameraRef, cam =>
        {
            if (inNumber < 0 || inNumber >= cam.Slots.Length) return ERR_INVALID_PARAMETER;
            if (cam.Slots[inNumber] == null) return ERR_SLOT_EMPTY;
            cam.CurrentSlot = (uint)inNumber + 1;
            return SlotsChanged(cam);
        });

        public static int EdsDeleteWftSettingNumber(IntPtr inCameraRef, int inType, int inNumber) => OnCamera(inCameraRef, cam =>
        {
            if (inNumber < 0 || inNumber >= cam.Slots.Length) return ERR_INVALID_PARAMETER;
            cam.Slots[inNumber] = null;
            if (cam.CurrentSlot == inNumber + 1) cam.CurrentSlot = 0;
            return SlotsChanged(cam);
        });

        static int SlotsChanged(Camera cam)
        {
            for (int i = 0; i < cam.Slots.Length; i++)
            {
                string file = SlotFile(i);
                if (file == null) continue;
                if (cam.Slots[i] != null) File.WriteAllBytes(file, cam.Slots[i]);
                else File.Delete(file);
            }
            Notify(cam, kEdsPropID_IFillMaintenanceInfo, kEdsPropID_INetworkUploadInfo, kEdsPropID_INetworkUploadHistory);
            return EDS_ERR_OK;
        }

        // ---- commands ----

        /// <summary>Status command 0 locks the camera's own controls, 1 unlocks them; the simulated
        /// camera has no controls of its own, so only the command is checked.</summary>
        public static int EdsSendStatusCommand(IntPtr inCameraRef, int inStatusCommand, int inParam) =>
            OnCamera(inCameraRef, cam => inStatusCommand == 0 || inStatusCommand == 1 ? EDS_ERR_OK : ERR_NOT_SUPPORTED);

        static int NotSupported(IntPtr inCameraRef) => OnCamera(inCameraRef, cam => ERR_NOT_SUPPORTED);

        public static int EdsSendCommand(IntPtr inCameraRef, int inCommand, int inParam) => NotSupported(inCameraRef);
        public static int EdsSendCommandEx(IntPtr inCameraRef, int inCommand, object inParam) => NotSupported(inCameraRef);
        public static int EdsSetFramePoint(IntPtr inCameraRef, int inX, int inY) => NotSupported(inCameraRef);
        public static int StartEvf(IntPtr inCameraRef, int inDevice) => NotSupported(inCameraRef);
        public static int EndEvf(IntPtr inCameraRef, int inDevice) => NotSupported(inCameraRef);
        public static int SaveTo(IntPtr inCameraRef, int inSaveTo) => NotSupported(inCameraRef);
        public static int EdsGetDispInfoData(IntPtr inCameraRef, int inDispInfoID, DispInfo outInfo) => NotSupported(inCameraRef);
        public static int EdsRequestBLE(IntPtr inCameraRef, int inRequest, int inParam, object inData) => NotSupported(inCameraRef);
        public static int EdsGetBleAddress(IntPtr inCameraRef, ObjectContainer outAddress) => NotSupported(inCameraRef);
        public static int EdsGetGpsTagObjectList(IntPtr inCameraRef, DateTime inStart, DateTime inEnd, ObjectContainer outList) => NotSupported(inCameraRef);
        public static int EdsAttachGpsTagInfo(IntPtr inCameraRef, int inObjectID, string inNmea) => NotSupported(inCameraRef);
        public static int EdsGetImportInfo(IntPtr inCameraRef, ObjectContainer outInfo) => NotSupported(inCameraRef);
        public static int EdsGetImportItemRef(IntPtr inCameraRef, int inIndex, out IntPtr outRef) { outRef = OBJ_NULL; return NotSupported(inCameraRef); }
        public static int EdsNotifyEstimateNumberOfImport(IntPtr inCameraRef, int inNumber) => NotSupported(inCameraRef);
        public static int EdsNotifyNumberOfImported(IntPtr inCameraRef, int inNumber) => NotSupported(inCameraRef);
        public static int EdsNotifySizeOfPartialDataTransfer(IntPtr inCameraRef, long inImportSize, long inDownloadedSize) => NotSupported(inCameraRef);
        public static int EdsNotifyFinish(IntPtr inCameraRef, int inReason) => NotSupported(inCameraRef);
        public static int EdsStartTranscode(IntPtr inCameraRef, IntPtr inItemRef, ObjectContainer outItem) => NotSupported(inCameraRef);
        public static int EdsStopTranscode(IntPtr inCameraRef, IntPtr inItemRef) => NotSupported(inCameraRef);
        public static int EdsGetTranscodeProgress(IntPtr inCameraRef, ObjectContainer outProgress) => NotSupported(inCameraRef);
        public static int EdsGetEstimateTranscodeSize(IntPtr inCameraRef, int inItemRef, ObjectContainer outSize) => NotSupported(inCameraRef);

        public static int EdsGetCameraObjectExist(IntPtr inCameraRef, IntPtr inVolumeRef, ObjectContainer outExist) =>
            OnCamera(inCameraRef, cam => { outExist.Object = cam.Children.Contains(Get(inVolumeRef)); return EDS_ERR_OK; });

        // ---- card, items and images ----

        public static int EdsGetVolumeInfo(IntPtr inVolumeRef, out EdsVolumeInfo outInfo) => Of(inVolumeRef, out outInfo);
        public static int EdsGetDirectoryItemInfo(IntPtr inItemRef, out EdsDirectoryItemInfo outInfo) => Of(inItemRef, out outInfo);
        public static int EdsGetAttribute(IntPtr inItemRef, out EdsFileAttribute outAttribute)
        {
            outAttribute = EdsFileAttribute.Normal;
            return Of(inItemRef, out EdsDirectoryItemInfo _);
        }
        public static int EdsDeleteDirectoryItem(IntPtr inItemRef) => Of(inItemRef, out EdsDirectoryItemInfo _);
        public static int EdsSetRating(IntPtr inItemRef, int inRating) => Of(inItemRef, out EdsDirectoryItemInfo _);

        /// <summary>A catalog lists the items below a volume or folder: on the empty card, none.</summary>
        public static int EdsCreateCtgInfoRef(out IntPtr outRef) { outRef = Ref(new Obj()); return EDS_ERR_OK; }
        public static int EdsDownloadCtgInfo(IntPtr inRef, int inKind, IntPtr inCtgRef) => Get(inRef) == null || Get(inCtgRef) == null ? ERR_INVALID_HANDLE : EDS_ERR_OK;
        public static int EdsGetCtgPropertyData(IntPtr inCtgRef, IntPtr inItemRef, int inPropertyID, out int outValue)
        {
            outValue = 0;
            return Of(inItemRef, out EdsDirectoryItemInfo _) != EDS_ERR_OK ? ERR_INVALID_HANDLE : ERR_PROPERTIES_UNAVAILABLE;
        }

        public static int EdsDownload(IntPtr inItemRef, ulong inSize, IntPtr inStream) => Of(inItemRef, out EdsDirectoryItemInfo _);
        public static int EdsDownloadCancel(IntPtr inItemRef) => Of(inItemRef, out EdsDirectoryItemInfo _);
        public static int EdsDownloadThumbnail(IntPtr inItemRef, IntPtr inStream) => Of(inItemRef, out EdsDirectoryItemInfo _);

        /// <summary>
        /// The real call allocates a buffer of inSize bytes. This stub ignores inSize, so the
        /// MemoryStream starts empty, and EdsGetLength reports 0 until something is written.
        /// </summary>
        public static int EdsCreateMemoryStream(ulong inSize, out IntPtr outStream) { outStream = Ref(new Obj { Info = new MemoryStream() }); return EDS_ERR_OK; }
        /// <summary>
        /// The real SDK reports a failure to open a file through its returned error code. Here the
        /// FileStream constructor throws, for example on a missing file opened with OpenExisting or
        /// on a bad path, so the caller gets an exception instead of a code.
        /// </summary>
        public static int EdsCreateFileStream(string inFileName, EdsFileCreateDisposition inDisposition, EdsAccess inAccess, out IntPtr outStream)
        {
            outStream = Ref(new Obj { Info = new FileStream(inFileName, (FileMode)(inDisposition + 1), (FileAccess)(inAccess + 1)) });
            return EDS_ERR_OK;
        }
        public static int EdsSeek(IntPtr inStream, long inOffset, EdsSeekOrigin inOrigin)
        {
            int err = Of(inStream, out Stream s);
            if (err == EDS_ERR_OK) s.Seek(inOffset, inOrigin == EdsSeekOrigin.Cur ? SeekOrigin.Current : inOrigin == EdsSeekOrigin.Begin ? SeekOrigin.Begin : SeekOrigin.End);
            return err;
        }
        public static int EdsGetLength(IntPtr inStream, out ulong outLength)
        {
            int err = Of(inStream, out Stream s);
            outLength = err == EDS_ERR_OK ? (ulong)s.Length : 0;
            return err;
        }
        // No image ever reaches a stream, so there is nothing to decode or point at.
        public static int EdsCreateMemoryStreamFromPointer(IntPtr inBuffer, ulong inSize, out IntPtr outStream) { outStream = OBJ_NULL; return ERR_NOT_SUPPORTED; }
        public static int EdsGetPointer(IntPtr inStream, out IntPtr outPointer) { outPointer = OBJ_NULL; return ERR_NOT_SUPPORTED; }
        public static int EdsCreateImageRef(IntPtr inStream, out IntPtr outImage) { outImage = OBJ_NULL; return ERR_NOT_SUPPORTED; }
        public static int EdsCreateEvfImageRef(IntPtr inStream, out IntPtr outImage) { outImage = OBJ_NULL; return ERR_NOT_SUPPORTED; }
        public static int EdsDownloadEvfImage(IntPtr inCameraRef, IntPtr inImage) => NotSupported(inCameraRef);
        public static int EdsGetImageInfo(IntPtr inImage, EdsImageSource inSource, out EdsImageInfo outInfo) { outInfo = default; return ERR_NOT_SUPPORTED; }
        public static int EdsGetImage(IntPtr inImage, EdsImageSource inSource, EdsTargetImageType inType, EdsRect inRect, EdsSize inSize, IntPtr outStream) => ERR_NOT_SUPPORTED;

        // ---- SDK log ----

        public static int SetLogDestination(LogOutput inOutput) { sLog = inOutput; return EDS_ERR_OK; }
        public static int DeleteLogFile(string inPath) { File.Delete(inPath); return EDS_ERR_OK; }
        public static int OutputUserLog(string inText) => OutputUserLogEx(0, "", inText);
        public static int OutputUserLogEx(int inPriority, string inTag, string inText)
        {
            if (sLog?.mDirection == 1 && sLog.mLogFilePath != null) File.AppendAllText(sLog.mLogFilePath, $"{DateTime.Now:O} {inPriority} {inTag} {inText}{Environment.NewLine}");
            return EDS_ERR_OK;
        }
    }
}
