// Stand-in for the camera SDK class EDSDK (namespace EDSDKLib) that 007_BellaLin, 005_SolreNix and 004_BellaLin
// call. No camera or SDK is present here: these members, written from their callers, work on one simulated
// camera (EDSDK.Camera.cs) and on real files and memory. EDSDK.Values.cs holds the constants callers name.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace EDSDKLib
{
    public static class EDS_ERR { public const uint OK = EDSDK.EDS_ERR_OK; }

    public static partial class EDSDK
    {
        public delegate uint EdsPropertyEventHandler(uint inEvent, uint inPropertyID, uint inParam, IntPtr inContext);
        public delegate uint EdsObjectEventHandler(uint inEvent, IntPtr inRef, IntPtr inContext);
        public delegate uint EdsStateEventHandler(uint inEvent, uint inParameter, IntPtr inContext);
        public delegate uint EdsProgressCallback(int inPercent, IntPtr inContext, ref bool outCancel);

        [StructLayout(LayoutKind.Sequential)] public struct EdsPoint { public int x; public int y; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsSize { public int width; public int height; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsRect { public int x; public int y; public int width; public int height; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsRational { public int Numerator; public uint Denominator; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsDeviceInfo { [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string szPortName; [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string szDeviceDescription; public uint DeviceSubType; public uint reserved; }
        [StructLayout(LayoutKind.Sequential)] public class EdsPropertyDesc { public int Form; public uint Access; public int NumElements; [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)] public int[] PropDesc; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsVolumeInfo { public EdsStorageType StorageType; public EdsAccess Access; public ulong MaxCapacity; public ulong FreeSpaceInBytes; [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string szVolumeLabel; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsDirectoryItemInfo { public ulong Size; public int isFolder; public uint GroupID; public uint Option; [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)] public string szFileName; public EdsObjectFormat format; public uint dateTime; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsImageInfo { public uint Width; public uint Height; public uint NumOfComponents; public uint ComponentDepth; public EdsRect EffectiveRect; public uint reserved1; public uint reserved2; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsTime { public int Year; public int Month; public int Day; public int Hour; public int Minute; public int Second; public int Milliseconds; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsFocusInfo { public EdsRect imageRect; public uint pointNumber; [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1053)] public EdsFocusPoint[] focusPoint; public uint executeMode; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsFocusPoint { public uint valid; public uint selected; public uint justFocus; public EdsRect rect; public uint reserved; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsCapacity { public int NumberOfFreeClusters; public int BytesPerSector; public int Reset; }
        // Laid out as the camera holds it (head of 40 bytes, then DataSize bytes), so callers can size it with Marshal.SizeOf.
        [StructLayout(LayoutKind.Sequential)] public class EdsUsersetData { public uint Valid; public uint DataSize; [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string szCaption = ""; [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public byte[] data = new byte[0]; }
        [StructLayout(LayoutKind.Sequential)] public class EdsPictureStyleDesc { public int contrast; public uint sharpness; public int saturation; public int colorTone; public uint filterEffect; public uint toningEffect; public uint sharpFineness; public uint sharpThreshold; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsDispInfo_Standard { public uint kind; public uint data; public EdsDispInfo_Standard(uint kind, uint data) { this.kind = kind; this.data = data; } }
        [StructLayout(LayoutKind.Sequential)] public struct EdsVRLensData { public uint vrlensInfo; public uint activeImageSide; public EdsPoint fisheyeLeftCenter; public EdsPoint fisheyeRightCenter; public uint imageCircleDiameter; public uint borderLRCirclePosX; public uint angleOfView; public EdsRect magicWinLeftEyeRect; public EdsRect magicWinRightEyeRect; public EdsRect afGuaranteeArea; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsFocusShiftSetting { public uint Version; public uint FocusShiftFunction; public uint ShootingNumber; public uint StepWidth; public uint ExposureSmoothing; public uint FocusStackingFunction; public uint FocusStackingTrimming; public uint StoroboWaitTime; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsHDRSettingEx { public uint HDRVersion; public uint HDRFunc; public uint DrangeRange; public uint DgoRange; public uint HDRType; public uint Repeat; public uint SaveEachImage; public uint Align; public uint Ghost; public uint OutputDrangeConv; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsFramePoint { public int x; public int y; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsIntervalTimerSetting { public uint setting; public uint timeHour; public uint timeMin; public uint timeSec; public uint shootNum; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsCPSelectInfo { [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public EdsCPFile[] file; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsBulbTimer { public uint setting; public uint timeHour; public uint timeMin; public uint timeSec; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsStroboExchangeHistory { public uint Version; [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] public uint[] StroboHistory; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsShutterReleaseCounter { public uint Version; public uint ShutterCounter; public uint ReleaseCounter; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsPZAExchangeHistory { public uint Version; [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] public EdsPZAHistory[] PZAHistory; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsMovieSpeedInfo { public uint speed_type; public IntPtr movie_speed_integer; public IntPtr movie_speed_decimal; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsLensExchangeHistory { public uint Version; [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] public EdsLensHistory[] LensHistory; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsErrorHistory { public uint Version; [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] public EdsErrorHistoryItem[] ErrorHistory; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsCameraPos { public int status; public int position; public int rolling; public int pitching; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsDynamicRangeLevel { public int scale; public int min; public int max; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsPopeyeLensData { public uint flagPopeye; public uint activeImageSide; public EdsPoint fisheyeLeftCenter; public EdsPoint fisheyeRightCenter; public uint imageCircleDiameter; public uint borderLRCirclePosX; public uint angleOfView; public EdsRect magicWinLeftEyeRect; public EdsRect magicWinRightEyeRect; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsLensDistanceStaticData { }
        [StructLayout(LayoutKind.Sequential)] public struct EdsLensDistanceDynamicData { }
        [StructLayout(LayoutKind.Sequential)] public struct EdsAudio { public uint DataType; public int LevelL; public int LevelR; public int PeakL; public int PeakR; }
        [StructLayout(LayoutKind.Sequential)] public struct DS_MusicInfo_DataSet { public int registFileNum; }
        public class EdsPropertyDescEx { public int Form; public uint Access; public int NumElements; public long[] PropDesc; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsLensHistory { [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string lensName; public uint LensSerialNumber; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsErrorHistoryItem { public uint ErrorNo; public uint LensID; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsPZAHistory { [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string pzaName; }
        [StructLayout(LayoutKind.Sequential)] public struct EdsCPFile { [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string name; }


        // ---- SDK and camera list ----
        public static uint EdsInitializeSDK() { TheCamera(); return EDS_ERR_OK; }
        /// <summary>
        /// Nothing is released in this stub, whereas the SDK's EdsTerminateSDK ends the library's
        /// use and frees its resources.
        /// </summary>
        public static uint EdsTerminateSDK() => EDS_ERR_OK;

        public static uint EdsGetCameraList(out IntPtr outCameraListRef)
        {
            var list = new ListRef();
            if (TheCamera().Attached) list.Items.Add(cam.Handle);
            outCameraListRef = NewRef(list);
            return EDS_ERR_OK;
        }

        public static uint EdsGetChildCount(IntPtr inRef, out int outCount)
        {
            outCount = 0;
            var list = Of<ListRef>(inRef);
            if (list != null) { outCount = list.Items.Count; return EDS_ERR_OK; }
            // A camera in this stub always has exactly one volume, whereas the SDK gives one child
            // for each card slot of the camera.
            if (Of<Camera>(inRef) != null) { outCount = 1; return EDS_ERR_OK; }
            string dir = Of<VolumeRef>(inRef)?.Cam.CardDir ?? Of<ItemRef>(inRef)?.Path;
            if (dir == null) return EDS_ERR_INVALID_HANDLE;
            if (!Directory.Exists(dir)) return EDS_ERR_INVALID_PARAMETER;
            outCount = Children(dir).Length;
            return EDS_ERR_OK;
        }

        public static uint EdsGetChildAtIndex(IntPtr inRef, int inIndex, out IntPtr outRef)
        {
            outRef = IntPtr.Zero;
            var list = Of<ListRef>(inRef);
            if (list != null)
            {
                if (inIndex < 0 || inIndex >= list.Items.Count) return EDS_ERR_INVALID_PARAMETER;
                outRef = list.Items[inIndex];
                return AddRef(outRef, 1);
            }
            var c = Of<Camera>(inRef);
            if (c != null)
            {
                if (inIndex != 0) return EDS_ERR_INVALID_PARAMETER;
                outRef = c.Volume;
                return AddRef(outRef, 1);
            }
            var owner = Of<VolumeRef>(inRef)?.Cam ?? Of<ItemRef>(inRef)?.Cam;
            string dir = Of<VolumeRef>(inRef)?.Cam.CardDir ?? Of<ItemRef>(inRef)?.Path;
            if (dir == null) return EDS_ERR_INVALID_HANDLE;
            var children = Directory.Exists(dir) ? Children(dir) : new string[0];
            if (inIndex < 0 || inIndex >= children.Length) return EDS_ERR_INVALID_PARAMETER;
            outRef = NewRef(new ItemRef { Cam = owner, Path = children[inIndex] });
            return EDS_ERR_OK;
        }

        public static uint EdsGetDeviceInfo(IntPtr inCameraRef, out EdsDeviceInfo outDeviceInfo)
        {
            outDeviceInfo = default;
            var c = Of<Camera>(inCameraRef);
            if (c == null) return EDS_ERR_INVALID_HANDLE;
            outDeviceInfo = new EdsDeviceInfo { szPortName = c.Port, szDeviceDescription = c.Props.Value<string>(PropID_ProductName), DeviceSubType = 1, reserved = 0x31247E3Bu ^ c.ModelID };
            return EDS_ERR_OK;
        }

        public static uint EdsRetain(IntPtr inRef) => AddRef(inRef, 1);
        public static uint EdsRelease(IntPtr inRef) => AddRef(inRef, -1);

        // ---- session and commands ----
        public static uint EdsOpenSession(IntPtr inCameraRef)
        {
            var c = Of<Camera>(inCameraRef);
            if (c == null) return EDS_ERR_INVALID_HANDLE;
            c.SessionOpen = true;
            UpdateShots(c);
            AnnounceAll(c);
            return EDS_ERR_OK;
        }

        public static uint EdsCloseSession(IntPtr inCameraRef)
        {
            var c = Of<Camera>(inCameraRef);
            if (c == null) return EDS_ERR_INVALID_HANDLE;
            c.SessionOpen = c.UILocked = c.DirectTransfer = false;
            return EDS_ERR_OK;
        }

        public static uint EdsSendCommand(IntPtr inCameraRef, uint inCommand, int inParam)
        {
            var c = Of<Camera>(inCameraRef);
            return c == null ? EDS_ERR_INVALID_HANDLE : Command(c, inCommand, inParam);
        }

        public static uint EdsSendCommandEx(IntPtr inCameraRef, uint inCommand, string inParam)
        {
            var c = Of<Camera>(inCameraRef);
            if (c == null) return EDS_ERR_INVALID_HANDLE;
            if (!File.Exists(inParam)) return EDS_ERR_FILE_NOT_FOUND;
            SaveLine(c, "firmware=", inParam);
            return EDS_ERR_OK;
        }

        public static uint EdsSendStatusCommand(IntPtr inCameraRef, uint inStatusCommand, int inParam)
        {
            var c = Of<Camera>(inCameraRef);
            if (c == null) return EDS_ERR_INVALID_HANDLE;
            if (!c.SessionOpen) return EDS_ERR_SESSION_NOT_OPEN;
            if (inStatusCommand == CameraState_UILock) { if (c.UILocked) return EDS_ERR_DEVICE_BUSY; c.UILocked = true; }
            else if (inStatusCommand == CameraState_UIUnLock) c.UILocked = false;
            else if (inStatusCommand == CameraState_EnterDirectTransfer || inStatusCommand == CameraState_ExitDirectTransfer) c.DirectTransfer = inStatusCommand == CameraState_EnterDirectTransfer;
            return EDS_ERR_OK;
        }

        public static uint EdsSetPropertyEventHandler(IntPtr inCameraRef, uint inEvent, EdsPropertyEventHandler inHandler, IntPtr inContext)
        {
            var f = Of<FlashRef>(inCameraRef);
            var c = f?.Cam ?? Of<Camera>(inCameraRef);
            if (c == null) return EDS_ERR_INVALID_HANDLE;
            // inEvent is ignored here: the camera keeps one property handler and one flash
            // handler, each replacing the one before, and the object and state handlers below work
            // the same way. The SDK registers a handler for the event kind that inEvent names.
            if (f != null) { c.FlashPropertyHandler = inHandler; c.FlashPropertyContext = inContext; }
            else { c.PropertyHandler = inHandler; c.PropertyContext = inContext; }
            return EDS_ERR_OK;
        }

        public static uint EdsSetObjectEventHandler(IntPtr inCameraRef, uint inEvent, EdsObjectEventHandler inHandler, IntPtr inContext)
        {
            var c = Of<Camera>(inCameraRef);
            if (c == null) return EDS_ERR_INVALID_HANDLE;
            c.ObjectHandler = inHandler; c.ObjectContext = inContext;
            return EDS_ERR_OK;
        }

        public static uint EdsSetCameraStateEventHandler(IntPtr inCameraRef, uint inEvent, EdsStateEventHandler inHandler, IntPtr inContext)
        {
            var c = Of<Camera>(inCameraRef);
            if (c == null) return EDS_ERR_INVALID_HANDLE;
            c.StateHandler = inHandler; c.StateContext = inContext;
            return EDS_ERR_OK;
        }

        public static uint EdsCreateFlashSettingRef(IntPtr inCameraRef, out IntPtr outFlashRef)
        {
            var c = Of<Camera>(inCameraRef);
            outFlashRef = c?.Flash ?? IntPtr.Zero;
            return c == null ? EDS_ERR_INVALID_HANDLE : EDS_ERR_OK;
        }

        // ---- properties ----
        static Props PropsOf(IntPtr inRef) => Of<Ref>(inRef) is Ref r ? (r is FlashRef f ? f.Cam.Props : r.Props) : null;

        public static uint EdsGetPropertySize(IntPtr inRef, uint inPropertyID, int inParam, out EdsDataType outDataType, out int outSize)
        {
            outDataType = EdsDataType.Unknown; outSize = 0;
            var p = PropsOf(inRef);
            if (p == null) return EDS_ERR_INVALID_HANDLE;
            var b = p.Get(inPropertyID, inParam);
            if (b == null) return EDS_ERR_NOT_SUPPORTED;
            outDataType = p.Type(inPropertyID, inParam);
            outSize = b.Length;
            return EDS_ERR_OK;
        }

        public static uint EdsGetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, int inPropertySize, IntPtr outPropertyData)
        {
            var p = PropsOf(inRef);
            if (p == null) return EDS_ERR_INVALID_HANDLE;
            var b = p.Get(inPropertyID, inParam);
            if (b == null) return EDS_ERR_NOT_SUPPORTED;
            Marshal.Copy(b, 0, outPropertyData, Math.Min(b.Length, inPropertySize));
            return EDS_ERR_OK;
        }

        public static uint EdsGetPropertyData<T>(IntPtr inRef, uint inPropertyID, int inParam, out T outPropertyData)
        {
            outPropertyData = default;
            var p = PropsOf(inRef);
            if (p == null) return EDS_ERR_INVALID_HANDLE;
            var b = p.Get(inPropertyID, inParam);
            if (b == null) return EDS_ERR_NOT_SUPPORTED;
            outPropertyData = (T)FromBytes(b, typeof(T));
            return EDS_ERR_OK;
        }

        public static uint EdsSetPropertyData(IntPtr inRef, uint inPropertyID, int inParam, int inPropertySize, object inPropertyData)
        {
            var r = Of<Ref>(inRef);
            if (r == null) return EDS_ERR_INVALID_HANDLE;
            var c = r as Camera ?? (r as FlashRef)?.Cam;
            if (c == null) { r.Props.Set(inPropertyID, inParam, inPropertyData, inPropertySize); return EDS_ERR_OK; }
            return SetCameraProperty(c, inPropertyID, inParam, inPropertySize, inPropertyData);
        }

        public static uint EdsGetPropertyDesc(IntPtr inRef, uint inPropertyID, out EdsPropertyDesc outPropertyDesc)
        {
            outPropertyDesc = null;
            var c = Of<Camera>(inRef) ?? Of<FlashRef>(inRef)?.Cam;
            if (c == null) return EDS_ERR_INVALID_HANDLE;
            c.Descs.TryGetValue(inPropertyID, out int[] list);
            list = list ?? new int[0];
            var d = new EdsPropertyDesc { Access = c.ReadOnly.Contains(inPropertyID) ? 1u : 2u, NumElements = list.Length, PropDesc = new int[128] };
            Array.Copy(list, d.PropDesc, Math.Min(128, list.Length));
            outPropertyDesc = d;
            return EDS_ERR_OK;
        }

        public static uint EdsGetPropertyDescEx(IntPtr inRef, uint inPropertyID, out EdsPropertyDescEx outPropertyDesc)
        {
            outPropertyDesc = null;
            uint err = EdsGetPropertyDesc(inRef, inPropertyID, out EdsPropertyDesc d);
            if (err == EDS_ERR_OK)
                outPropertyDesc = new EdsPropertyDescEx { Access = d.Access, NumElements = d.NumElements, PropDesc = d.PropDesc.Select(v => (long)v).ToArray() };
            return err;
        }

        // ---- card ----
        public static uint EdsGetVolumeInfo(IntPtr inVolumeRef, out EdsVolumeInfo outVolumeInfo)
        {
            outVolumeInfo = default;
            var v = Of<VolumeRef>(inVolumeRef);
            if (v == null) return EDS_ERR_INVALID_HANDLE;
            var space = VolumeSpace(v.Cam);
            // The storage type, access and label are fixed in this stub, whereas the SDK reports
            // those of the card actually in the slot.
            outVolumeInfo = new EdsVolumeInfo { StorageType = EdsStorageType.SD, Access = EdsAccess.ReadWrite, MaxCapacity = (ulong)space.Item1, FreeSpaceInBytes = (ulong)space.Item2, szVolumeLabel = "SD1" };
            return EDS_ERR_OK;
        }
        public static uint edsGetVolumeInfo(IntPtr inVolumeRef, out EdsVolumeInfo outVolumeInfo) => EdsGetVolumeInfo(inVolumeRef, out outVolumeInfo);

        public static uint EdsFormatVolume(IntPtr inVolumeRef)
        {
            var v = Of<VolumeRef>(inVolumeRef);
            if (v == null) return EDS_ERR_INVALID_HANDLE;
            foreach (var d in Directory.GetDirectories(v.Cam.CardDir)) Directory.Delete(d, true);
            foreach (var f in Directory.GetFiles(v.Cam.CardDir)) File.Delete(f);
            SetArchive(v.Cam, v.Cam.CardDir, true);
            RaiseObject(v.Cam, ObjectEvent_VolumeInfoChanged, v.Cam.Volume);
            RaiseObject(v.Cam, 0x202u, v.Cam.Volume);   // the volume's items updated: its tree is read again
            UpdateShots(v.Cam);
            return EDS_ERR_OK;
        }

        public static uint EdsGetDirectoryItemInfo(IntPtr inDirItemRef, out EdsDirectoryItemInfo outDirItemInfo)
        {
            outDirItemInfo = default;
            var i = Of<ItemRef>(inDirItemRef);
            if (i == null) return EDS_ERR_INVALID_HANDLE;
            var fi = new FileInfo(i.Path);
            if (!fi.Exists && !i.Folder) return EDS_ERR_FILE_NOT_FOUND;
            outDirItemInfo = new EdsDirectoryItemInfo
            {
                Size = i.Folder ? 0 : (ulong)fi.Length,
                isFolder = i.Folder ? 1 : 0,
                GroupID = i.Folder ? 0 : GroupOf(i.Path),
                szFileName = Path.GetFileName(i.Path),
                format = i.Folder ? 0 : FormatOf(i.Path),
                dateTime = (uint)(fi.LastWriteTimeUtc - new DateTime(1970, 1, 1)).TotalSeconds,
            };
            return EDS_ERR_OK;
        }

        public static uint EdsDeleteDirectoryItem(IntPtr inDirItemRef)
        {
            var i = Of<ItemRef>(inDirItemRef);
            if (i == null) return EDS_ERR_INVALID_HANDLE;
            if (i.Folder) Directory.Delete(i.Path, true); else if (File.Exists(i.Path)) File.Delete(i.Path); else return EDS_ERR_FILE_NOT_FOUND;
            SetArchive(i.Cam, i.Path, true);
            UpdateShots(i.Cam);
            AddRef(inDirItemRef, 1);
            RaiseObject(i.Cam, 0x205u, inDirItemRef);   // item removed, told with the same reference
            return EDS_ERR_OK;
        }

        public static uint EdsGetAttribute(IntPtr inDirItemRef, out EdsFileAttribute outFileAttribute)
        {
            outFileAttribute = 0;
            var i = Of<ItemRef>(inDirItemRef);
            if (i == null) return EDS_ERR_INVALID_HANDLE;
            var a = File.GetAttributes(i.Path);
            outFileAttribute = ((a & FileAttributes.ReadOnly) != 0 ? EdsFileAttribute.ReadOnly : 0) | (!i.Folder && IsArchive(i.Cam, i.Path) ? EdsFileAttribute.Archive : 0);
            return EDS_ERR_OK;
        }

        public static uint EdsSetAttribute(IntPtr inDirItemRef, EdsFileAttribute inFileAttribute)
        {
            var i = Of<ItemRef>(inDirItemRef);
            if (i == null) return EDS_ERR_INVALID_HANDLE;
            var a = File.GetAttributes(i.Path) & ~FileAttributes.ReadOnly;
            if ((inFileAttribute & EdsFileAttribute.ReadOnly) != 0) a |= FileAttributes.ReadOnly;
            File.SetAttributes(i.Path, a);
            SetArchive(i.Cam, i.Path, (inFileAttribute & EdsFileAttribute.Archive) != 0);
            AddRef(inDirItemRef, 1);
            RaiseObject(i.Cam, 0x206u, inDirItemRef);   // item info changed, told with the same reference
            return EDS_ERR_OK;
        }

        public static uint EdsDownload(IntPtr inDirItemRef, ulong inReadSize, IntPtr outStream)
        {
            var i = Of<ItemRef>(inDirItemRef);
            var s = Of<StreamRef>(outStream);
            if (i == null || s == null) return EDS_ERR_INVALID_HANDLE;
            if (!File.Exists(i.Path)) return EDS_ERR_FILE_NOT_FOUND;
            var bytes = File.ReadAllBytes(i.Path);
            return s.Put(bytes.Length > (long)inReadSize ? bytes.Take((int)inReadSize).ToArray() : bytes);
        }

        /// <summary>
        /// Only the handle is checked and nothing is stopped, whereas in the SDK this call cancels
        /// the item's transfer in progress.
        /// </summary>
        public static uint EdsDownloadCancel(IntPtr inDirItemRef) => Of<Ref>(inDirItemRef) == null ? EDS_ERR_INVALID_HANDLE : EDS_ERR_OK;
        /// <summary>
        /// Only the handle is checked, whereas the SDK uses this call to tell the camera that the
        /// file transfer has ended.
        /// </summary>
        public static uint EdsDownloadComplete(IntPtr inDirItemRef) => Of<ItemRef>(inDirItemRef) == null ? EDS_ERR_INVALID_HANDLE : EDS_ERR_OK;

        public static uint EdsDownloadThumbnail(IntPtr inDirItemRef, IntPtr outStream)
        {
            var i = Of<ItemRef>(inDirItemRef);
            var s = Of<StreamRef>(outStream);
            if (i == null || s == null) return EDS_ERR_INVALID_HANDLE;
            // The thumbnail is made here by scaling the whole picture to 160 pixels wide, whereas
            // the SDK extracts the thumbnail that the image file holds.
            if (!File.Exists(i.Path)) return EDS_ERR_FILE_NOT_FOUND;
            using (var b = PictureOf(File.ReadAllBytes(i.Path)))
            using (var t = Scaled(b, 160, Math.Max(1, 160 * b.Height / b.Width), new Rectangle(0, 0, b.Width, b.Height)))
                return s.Put(Jpeg(t));
        }

        public static string CameraPath(IntPtr inDirItemRef)
        {
            var i = Of<ItemRef>(inDirItemRef);
            return i == null ? "" : i.Path.Substring((i.Path.StartsWith(i.Cam.CardDir) ? i.Cam.CardDir : i.Cam.StateDir).Length).TrimStart(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '\\');
        }

        // ---- streams ----
        public static uint EdsCreateFileStream(string inFileName, EdsFileCreateDisposition inCreateDisposition, EdsAccess inDesiredAccess, out IntPtr outStream)
        {
            outStream = IntPtr.Zero;
            try
            {
                // Only CreateAlways creates a file here. CreateNew, OpenAlways and the other
                // dispositions all open an existing file, so they fail with FILE_NOT_FOUND when
                // the file is absent, whereas in the SDK CreateNew and OpenAlways create it.
                var mode = inCreateDisposition == EdsFileCreateDisposition.CreateAlways ? FileMode.Create : FileMode.Open;
                var access = inDesiredAccess == EdsAccess.Read ? FileAccess.Read : inDesiredAccess == EdsAccess.Write ? FileAccess.Write : FileAccess.ReadWrite;
                outStream = NewRef(new StreamRef { File = new FileStream(inFileName, mode, access, FileShare.ReadWrite) });
                return EDS_ERR_OK;
            }
            catch (FileNotFoundException) { return EDS_ERR_FILE_NOT_FOUND; }
            catch (Exception) { return inCreateDisposition == EdsFileCreateDisposition.CreateAlways ? EDS_ERR_FILE_CREATE_ERROR : EDS_ERR_FILE_OPEN_ERROR; }
        }

        public static uint EdsCreateFileStreamEx(IntPtr inFileName, EdsFileCreateDisposition inCreateDisposition, EdsAccess inDesiredAccess, out IntPtr outStream)
            => EdsCreateFileStream(Marshal.PtrToStringUni(inFileName), inCreateDisposition, inDesiredAccess, out outStream);

        public static uint EdsCreateMemoryStream(ulong inBufferSize, out IntPtr outStream)
        {
            outStream = NewRef(new StreamRef { Buffer = new byte[inBufferSize] });
            return EDS_ERR_OK;
        }

        public static uint EdsCreateMemoryStreamFromPointer(IntPtr inUserBuffer, ulong inBufferSize, out IntPtr outStream)
        {
            outStream = NewRef(new StreamRef { Fixed = inUserBuffer, Capacity = (long)inBufferSize, Length = (long)inBufferSize });
            return EDS_ERR_OK;
        }

        public static uint EdsCreateMemoryStreamFromPointer(byte[] inUserBuffer, ulong inBufferSize, out IntPtr outStream)
        {
            outStream = NewRef(new StreamRef { Buffer = inUserBuffer, Length = Math.Min((long)inBufferSize, inUserBuffer.Length) });
            return EDS_ERR_OK;
        }

        public static uint EdsGetPointer(IntPtr inStream, out IntPtr outPointer)
        {
            var s = Of<StreamRef>(inStream);
            outPointer = s == null || s.File != null ? IntPtr.Zero : s.Pointer;
            return s == null ? EDS_ERR_INVALID_HANDLE : s.File != null ? EDS_ERR_NOT_SUPPORTED : EDS_ERR_OK;
        }

        public static uint EdsRead(IntPtr inStreamRef, ulong inReadSize, byte[] outBuffer, out ulong outReadSize)
        {
            outReadSize = 0;
            var s = Of<StreamRef>(inStreamRef);
            if (s == null) return EDS_ERR_INVALID_HANDLE;
            outReadSize = (ulong)s.Read(outBuffer, 0, (int)Math.Min(inReadSize, (ulong)outBuffer.Length));
            return EDS_ERR_OK;
        }

        public static uint EdsWrite(IntPtr inStreamRef, ulong inWriteSize, byte[] inBuffer, out ulong outWrittenSize)
        {
            outWrittenSize = 0;
            var s = Of<StreamRef>(inStreamRef);
            if (s == null) return EDS_ERR_INVALID_HANDLE;
            int n = (int)Math.Min(inWriteSize, (ulong)inBuffer.Length);
            s.Write(inBuffer, 0, n);
            outWrittenSize = (ulong)n;
            return EDS_ERR_OK;
        }

        public static uint EdsSeek(IntPtr inStreamRef, ulong inSeekOffset, EdsSeekOrigin inSeekOrigin)
        {
            var s = Of<StreamRef>(inStreamRef);
            if (s == null) return EDS_ERR_INVALID_HANDLE;
            // Every origin but Begin counts from the current position here, so End acts like Cur,
            // whereas the SDK seeks from the end of the stream.
            long pos = (inSeekOrigin == EdsSeekOrigin.Begin ? 0 : s.Pos) + unchecked((long)inSeekOffset);
            if (pos < 0) return EDS_ERR_INVALID_PARAMETER;
            s.Pos = pos;
            return EDS_ERR_OK;
        }

        public static uint EdsGetPosition(IntPtr inStreamRef, out ulong outPosition)
        {
            var s = Of<StreamRef>(inStreamRef);
            outPosition = s == null ? 0 : (ulong)s.Pos;
            return s == null ? EDS_ERR_INVALID_HANDLE : EDS_ERR_OK;
        }

        public static uint EdsGetLength(IntPtr inStreamRef, out ulong outLength)
        {
            var s = Of<StreamRef>(inStreamRef);
            outLength = s == null ? 0 : (ulong)s.Len;
            return s == null ? EDS_ERR_INVALID_HANDLE : EDS_ERR_OK;
        }

        public static uint EdsCopyData(IntPtr inStreamRef, ulong inWriteSize, IntPtr outStreamRef)
        {
            var from = Of<StreamRef>(inStreamRef);
            var to = Of<StreamRef>(outStreamRef);
            if (from == null || to == null) return EDS_ERR_INVALID_HANDLE;
            var buf = new byte[inWriteSize];
            int n = from.Read(buf, 0, buf.Length);
            to.Write(buf, 0, n);
            return EDS_ERR_OK;
        }

        public static uint EdsSetProgressCallback(IntPtr inRef, EdsProgressCallback inProgressFunc, EdsProgressOption inProgressOption, IntPtr inContext)
        {
            var s = Of<StreamRef>(inRef);
            if (s == null) return EDS_ERR_INVALID_HANDLE;
            s.Progress = inProgressOption == EdsProgressOption.NoReport ? null : inProgressFunc;
            s.ProgressContext = inContext;
            return EDS_ERR_OK;
        }

        // ---- images ----
        public static uint EdsCreateImageRef(IntPtr inStreamRef, out IntPtr outImageRef)
        {
            outImageRef = IntPtr.Zero;
            var s = Of<StreamRef>(inStreamRef);
            if (s == null) return EDS_ERR_INVALID_HANDLE;
            string name = s.File?.Name ?? "image";
            outImageRef = NewRef(new ImageRef { Bitmap = PictureOf(s.ReadAll()), Name = name });
            return EDS_ERR_OK;
        }

        // The picture in the stream becomes an image; EdsGetImage delivers it in the type asked for then.
        public static uint EdsCreateImageTypeRef(IntPtr inStreamRef, uint inImageType, out IntPtr outImageRef) => EdsCreateImageRef(inStreamRef, out outImageRef);

        public static uint EdsGetImageInfo(IntPtr inImageRef, EdsImageSource inImageSource, out EdsImageInfo outImageInfo)
        {
            outImageInfo = default;
            var i = Of<ImageRef>(inImageRef);
            if (i == null) return EDS_ERR_INVALID_HANDLE;
            var size = SourceSize(i.Bitmap, inImageSource);
            outImageInfo = new EdsImageInfo { Width = (uint)size.Width, Height = (uint)size.Height, NumOfComponents = 3, ComponentDepth = 8, EffectiveRect = new EdsRect { width = size.Width, height = size.Height } };
            return EDS_ERR_OK;
        }

        static Size SourceSize(Bitmap b, EdsImageSource source)
        {
            int max = source == EdsImageSource.Thumbnail ? 160 : source == EdsImageSource.Preview ? 1620 : int.MaxValue;
            double k = Math.Min(1.0, (double)max / Math.Max(b.Width, b.Height));
            return new Size(Math.Max(1, (int)(b.Width * k)), Math.Max(1, (int)(b.Height * k)));
        }

        // Pixels of the source rectangle scaled to inDstSize, rows padded to four bytes as a bitmap holds them.
        public static uint EdsGetImage(IntPtr inImageRef, EdsImageSource inImageSource, EdsTargetImageType inImageType, EdsRect inSrcRect, EdsSize inDstSize, IntPtr outStreamRef)
        {
            var i = Of<ImageRef>(inImageRef);
            var s = Of<StreamRef>(outStreamRef);
            if (i == null || s == null) return EDS_ERR_INVALID_HANDLE;
            var size = SourceSize(i.Bitmap, inImageSource);
            double kx = (double)i.Bitmap.Width / size.Width, ky = (double)i.Bitmap.Height / size.Height;
            var src = inSrcRect.width > 0 && inSrcRect.height > 0
                ? new Rectangle((int)(inSrcRect.x * kx), (int)(inSrcRect.y * ky), (int)(inSrcRect.width * kx), (int)(inSrcRect.height * ky))
                : new Rectangle(0, 0, i.Bitmap.Width, i.Bitmap.Height);
            int w = inDstSize.width > 0 ? inDstSize.width : src.Width, h = inDstSize.height > 0 ? inDstSize.height : src.Height;
            int bpp = inImageType == EdsTargetImageType.RGB16 ? 6 : 3, stride = (w * bpp + 3) & ~3;
            var pixels = new byte[stride * h];
            using (var b = Scaled(i.Bitmap, w, h, src))
            {
                var data = b.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                var row = new byte[w * 3];
                for (int y = 0; y < h; y++)
                {
                    Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), row, 0, row.Length);
                    for (int x = 0; x < w; x++)
                        for (int k = 0; k < 3; k++)
                        {
                            byte v = row[x * 3 + (inImageType == EdsTargetImageType.BGR ? k : 2 - k)];
                            if (bpp == 3) pixels[y * stride + x * 3 + k] = v;
                            else { pixels[y * stride + x * 6 + k * 2] = v; pixels[y * stride + x * 6 + k * 2 + 1] = v; }
                        }
                }
                b.UnlockBits(data);
            }
            s.Write(pixels, 0, pixels.Length);
            return EDS_ERR_OK;
        }

        // A point of a VR lens image, from the size (0x01000031) and lens data (0x01000038) set on the image:
        // mode 1 takes a point of the equidistant view (the whole image spanning angleOfView degrees, 180 when 0)
        // to the fisheye circle of the active side (0 left, else right); mode 2 goes back, (-1, -1) outside it.
        public static uint EdsGetTranslatedPoint(IntPtr inStreamRef, int inMode, int inX, int inY, out int outX, out int outY)
        {
            outX = outY = inMode == 1 ? 0 : -1;
            var i = Of<ImageRef>(inStreamRef);
            if (i == null) return EDS_ERR_INVALID_HANDLE;
            var size = i.Props.Value<EdsSize>(0x01000031u);
            var lens = i.Props.Value<EdsVRLensData>(0x01000038u);
            if (size.width <= 0 || size.height <= 0 || lens.imageCircleDiameter == 0) return EDS_ERR_INVALID_PARAMETER;
            double half = (lens.angleOfView == 0 ? 180 : lens.angleOfView) * Math.PI / 360, radius = lens.imageCircleDiameter / 2.0;
            var center = lens.activeImageSide == 0 ? lens.fisheyeLeftCenter : lens.fisheyeRightCenter;
            if (inMode == 1)
            {
                double lon = (2.0 * inX / size.width - 1) * half, lat = (1 - 2.0 * inY / size.height) * half;
                double dx = Math.Cos(lat) * Math.Sin(lon), dy = Math.Sin(lat), dz = Math.Cos(lat) * Math.Cos(lon);
                double r = Math.Acos(Math.Max(-1, Math.Min(1, dz))) / half * radius, a = Math.Atan2(dy, dx);
                outX = (int)Math.Round(center.x + r * Math.Cos(a));
                outY = (int)Math.Round(center.y - r * Math.Sin(a));
            }
            else if (inMode == 2)
            {
                double fx = inX - center.x, fy = center.y - inY, r = Math.Sqrt(fx * fx + fy * fy);
                if (r > radius) return EDS_ERR_OK;
                double theta = r / radius * half, a = Math.Atan2(fy, fx);
                double dx = Math.Sin(theta) * Math.Cos(a), dy = Math.Sin(theta) * Math.Sin(a), dz = Math.Cos(theta);
                outX = (int)Math.Round((Math.Atan2(dx, dz) / half + 1) * size.width / 2);
                outY = (int)Math.Round((1 - Math.Asin(dy) / half) * size.height / 2);
            }
            else return EDS_ERR_INVALID_PARAMETER;
            return EDS_ERR_OK;
        }

        /// <summary>
        /// Both calls only check the handle, whereas the SDK caches the developed image and applies
        /// changed image properties to the image.
        /// </summary>
        public static uint EdsCacheImage(IntPtr inImageRef, bool inUseCache) => Of<ImageRef>(inImageRef) == null ? EDS_ERR_INVALID_HANDLE : EDS_ERR_OK;
        public static uint EdsReflectImageProperty(IntPtr inImageRef) => Of<ImageRef>(inImageRef) == null ? EDS_ERR_INVALID_HANDLE : EDS_ERR_OK;

        // ---- live view ----
        public static uint EdsCreateEvfImageRef(IntPtr inStreamRef, out IntPtr outEvfImageRef)
        {
            outEvfImageRef = IntPtr.Zero;
            if (Of<StreamRef>(inStreamRef) == null) return EDS_ERR_INVALID_HANDLE;
            outEvfImageRef = NewRef(new EvfRef { Stream = inStreamRef });
            return EDS_ERR_OK;
        }

        public static uint EdsDownloadEvfImage(IntPtr inCameraRef, IntPtr inEvfImageRef)
        {
            var c = Of<Camera>(inCameraRef);
            var e = Of<EvfRef>(inEvfImageRef);
            return c == null || e == null ? EDS_ERR_INVALID_HANDLE : LiveViewFrame(c, e);
        }

        public static uint EdsSetFramePoint(IntPtr inCameraRef, EdsFramePoint inFramePoint, bool inLockAfFrame)
        {
            var c = Of<Camera>(inCameraRef);
            if (c == null) return EDS_ERR_INVALID_HANDLE;
            c.FramePoint = new EdsFramePoint { x = Math.Max(0, Math.Min(6000, inFramePoint.x)), y = Math.Max(0, Math.Min(4000, inFramePoint.y)) };
            return EDS_ERR_OK;
        }

        public static uint EdsSetCapacity(IntPtr inCameraRef, EdsCapacity inCapacity)
        {
            var c = Of<Camera>(inCameraRef);
            if (c == null) return EDS_ERR_INVALID_HANDLE;
            c.Capacity = inCapacity;
            SaveLine(c, "capacity=", inCapacity.NumberOfFreeClusters + "," + inCapacity.BytesPerSector + "," + inCapacity.Reset);
            return EDS_ERR_OK;
        }

        // ---- the rest the callers use ----
        public static uint EdsGetCameraSupport(IntPtr inCameraRef, uint inSupportID, uint inParam1, uint inParam2, IntPtr outValue, IntPtr outSupport)
            => Of<Camera>(inCameraRef) == null ? EDS_ERR_INVALID_HANDLE : EDS_ERR_NOT_SUPPORTED;

        public static uint EdsCreateCtgInfoRef(out IntPtr outCtgInfoRef) { outCtgInfoRef = NewRef(new CtgRef()); return EDS_ERR_OK; }
        // A folder's catalog: for each file of it the app holds, keyed by that reference, its rating (0x01000212,
        // from ratings.txt) or, in the music folder, its play order (0x01000222) and title (0x01000221, music.txt).
        public static uint EdsDownloadCtgInfo(IntPtr inDirItemRef, int inParam, IntPtr inCtgInfoRef)
        {
            var dir = Of<ItemRef>(inDirItemRef);
            var ctg = Of<CtgRef>(inCtgInfoRef);
            if (dir == null || ctg == null) return EDS_ERR_INVALID_HANDLE;
            var music = File.Exists(MusicList(dir.Cam)) ? File.ReadAllLines(MusicList(dir.Cam)).ToList() : new List<string>();
            var rated = Path.Combine(dir.Cam.StateDir, "ratings.txt");
            var ratings = new Dictionary<string, uint>();
            foreach (var w in (File.Exists(rated) ? File.ReadAllLines(rated) : new string[0]).Select(l => l.Split(new[] { ' ' }, 2)).Where(w => w.Length == 2))
                ratings[Path.Combine(dir.Cam.CardDir, w[1].Replace('\\', Path.DirectorySeparatorChar))] = uint.Parse(w[0]);
            List<KeyValuePair<long, Ref>> held;
            lock (gate) held = refs.Where(r => r.Value is ItemRef i && Path.GetDirectoryName(i.Path) == dir.Path).ToList();
            foreach (var r in held)
            {
                string path = ((ItemRef)r.Value).Path;
                int order = music.FindIndex(l => l.StartsWith(Path.GetFileName(path) + " "));
                if (order >= 0)
                {
                    ctg.Props.Set(0x01000222u, (int)r.Key, (uint)order + 1);
                    ctg.Props.Set(0x01000221u, (int)r.Key, music[order].Substring(music[order].IndexOf(' ') + 1));
                }
                if (ratings.TryGetValue(path, out uint rating)) ctg.Props.Set(0x01000212u, (int)r.Key, rating);
            }
            return EDS_ERR_OK;
        }

        public static uint EdsDownloadDebugLogEx(IntPtr inCameraRef, int inParam, IntPtr outStream)
            => Of<Camera>(inCameraRef) == null || Of<StreamRef>(outStream) == null ? EDS_ERR_INVALID_HANDLE : EDS_ERR_OK;

        // ---- music: tracks the app uploads (object format 0xB401) are files MUSIC_nn.WAV in <state>/music ----
        const int MusicTracks = 20;
        static string MusicDir(Camera c) => Path.Combine(c.StateDir, "music");
        static string MusicList(Camera c) => Path.Combine(c.StateDir, "music.txt");

        public static uint EdsGetMusicInfo(IntPtr inCameraRef, int inSize, out DS_MusicInfo_DataSet outMusicInfo, out IntPtr outMusicDirRef)
        {
            outMusicInfo = default; outMusicDirRef = IntPtr.Zero;
            var c = Of<Camera>(inCameraRef);
            if (c == null) return EDS_ERR_INVALID_HANDLE;
            Directory.CreateDirectory(MusicDir(c));
            outMusicInfo.registFileNum = MusicTracks;
            outMusicDirRef = NewRef(new ItemRef { Cam = c, Path = MusicDir(c) });
            return EDS_ERR_OK;
        }

        public static uint EdsCreateDirectoryItemRef(IntPtr inCameraRef, int inFormat, int inSize, int inParam, out IntPtr outDirItemRef)
        {
            outDirItemRef = IntPtr.Zero;
            var c = Of<Camera>(inCameraRef);
            if (c == null) return EDS_ERR_INVALID_HANDLE;
            if (inFormat != 0xB401) return EDS_ERR_NOT_SUPPORTED;
            Directory.CreateDirectory(MusicDir(c));
            var free = Enumerable.Range(1, MusicTracks).Select(n => Path.Combine(MusicDir(c), string.Format("MUSIC_{0:00}.WAV", n))).FirstOrDefault(f => !File.Exists(f));
            if (free == null) return EDS_ERR_FILE_CREATE_ERROR;
            File.WriteAllBytes(free, new byte[0]);
            outDirItemRef = NewRef(new ItemRef { Cam = c, Path = free, Size = inSize });
            return EDS_ERR_OK;
        }

        // Appends the next part of the stream to the track; a size of 0xFFFFFFFF cancels (the track is removed).
        // The whole track in, the camera reports a new item.
        public static uint EdsUpload(IntPtr inStreamRef, uint inWriteSize, IntPtr inDirItemRef, EdsProgressCallback inProgressFunc, IntPtr inContext)
        {
            var s = Of<StreamRef>(inStreamRef);
            var i = Of<ItemRef>(inDirItemRef);
            if (s == null || i == null) return EDS_ERR_INVALID_HANDLE;
            if (inWriteSize == 0xFFFFFFFF) { File.Delete(i.Path); return EDS_ERR_OK; }
            var buf = new byte[inWriteSize];
            int n = s.Read(buf, 0, buf.Length);
            using (var f = new FileStream(i.Path, FileMode.Append)) f.Write(buf, 0, n);
            if (new FileInfo(i.Path).Length >= i.Size) { AddRef(inDirItemRef, 1); RaiseObject(i.Cam, 0x204u, inDirItemRef); }
            return EDS_ERR_OK;
        }

        // Command 0x1008 with a catalog: the play order and titles it gives the tracks become music.txt.
        static void SetMusicInfo(Camera c, CtgRef ctg)
        {
            if (ctg == null) return;
            var tracks = ctg.Props.Keys().Where(k => k.Key == 0x01000222u).Select(k => new { Item = Of<ItemRef>(new IntPtr(k.Value)), Order = ctg.Props.Value<uint>(k.Key, k.Value), Title = ctg.Props.Value<string>(0x01000221u, k.Value) })
                .Where(t => t.Item != null).OrderBy(t => t.Order).Select(t => Path.GetFileName(t.Item.Path) + " " + t.Title);
            File.WriteAllLines(MusicList(c), tracks);
        }
        public static uint EdsGetGpsLogCurrentHandle(IntPtr inCameraRef, out IntPtr outHandle1, out IntPtr outHandle2)
        {
            outHandle1 = outHandle2 = IntPtr.Zero;
            var c = Of<Camera>(inCameraRef);
            if (c == null) return EDS_ERR_INVALID_HANDLE;
            // The GPS logs are the files in the card's GPS folder (no folder: no handle).
            string dir = Path.Combine(c.CardDir, "GPS");
            if (Directory.Exists(dir)) outHandle1 = NewRef(new ItemRef { Cam = c, Path = dir });
            return EDS_ERR_OK;
        }
        // Display info: STATE, AEB and ExposureStatus are a UInt32 (0 here), the rest an EdsDispInfo_Standard:
        // Tv, Av, ISO and exposure compensation shown (kind 1) with their property's value, the others blank.
        static bool DispInfoIsWord(uint id) => id == (uint)EdsDispInfoID.STATE || id == (uint)EdsDispInfoID.AEB || id == (uint)EdsDispInfoID.ExposureStatus;
        public static uint EdsGetDispInfoSize(IntPtr inCameraRef, uint inDispInfoID, out EdsDispInfoType outType, out int outSize)
        {
            outType = EdsDispInfoType.Unknown;
            outSize = DispInfoIsWord(inDispInfoID) ? 4 : 8;
            return Of<Camera>(inCameraRef) == null ? EDS_ERR_INVALID_HANDLE : EDS_ERR_OK;
        }
        public static uint EdsGetDispInfoData(IntPtr inCameraRef, uint inDispInfoID, EdsDispInfoType inType, int inSize, IntPtr outData)
        {
            var c = Of<Camera>(inCameraRef);
            if (c == null) return EDS_ERR_INVALID_HANDLE;
            bool shown = DispInfoProps.TryGetValue(inDispInfoID, out uint prop);
            var b = DispInfoIsWord(inDispInfoID) ? new byte[4] : ToBytes(new EdsDispInfo_Standard(shown ? 1u : 0u, shown ? c.Props.Value<uint>(prop) : 0), 0);
            Marshal.Copy(b, 0, outData, Math.Min(b.Length, inSize));
            return EDS_ERR_OK;
        }
        public static uint EdsSetLvPcFlavoreditMode(IntPtr inCameraRef, uint inParam, uint inMode) => Of<Camera>(inCameraRef) == null ? EDS_ERR_INVALID_HANDLE : EDS_ERR_OK;
        public static uint EdsSetLvPcFlavoreditParam(IntPtr inCameraRef, int inParam, object inData, uint inDataSize)
            => EdsSetPropertyData(inCameraRef, 0x01000600u, inParam, (int)inDataSize, inData);
        public static uint EdsGetMovieSpeedInfo(uint inFrameRate, uint inFileFrameRate, ref EdsMovieSpeedInfo outInfo) => EDS_ERR_NOT_SUPPORTED;
        public static uint EdsGetMagicWindowPoints(int inType, int inSize, IntPtr outPosX, IntPtr outPosY, out int outNum) { outNum = 0; return EDS_ERR_NOT_SUPPORTED; }

        // The stand-in's extended Tv codes: eighths of a stop, 0x10 being 30 seconds.
        public static uint EdsTvExToString(uint inTvEx, out IntPtr outString)
        {
            double seconds = 30 / Math.Pow(2, ((int)inTvEx - 0x10) / 8.0);
            string s = seconds >= 0.3 ? Math.Round(seconds, 1) + "\"" : "1/" + Math.Round(1 / seconds);
            outString = Marshal.StringToHGlobalAnsi(s);
            return EDS_ERR_OK;
        }

        public static byte[] CnvUsersetData(EdsUsersetData inData)
        {
            var caption = new byte[32];
            var text = Encoding.UTF8.GetBytes(inData.szCaption ?? "");
            Array.Copy(text, caption, Math.Min(31, text.Length));
            var data = inData.data ?? new byte[0];
            return BitConverter.GetBytes(inData.Valid).Concat(BitConverter.GetBytes((uint)data.Length)).Concat(caption).Concat(data).ToArray();
        }
        public static byte[] ConvertMWB(EdsUsersetData inData) => CnvUsersetData(inData);
        public static EdsUsersetData MarshalPtrToUsersetData(IntPtr inPtr)
        {
            var head = new byte[40];
            Marshal.Copy(inPtr, head, 0, 40);
            var all = new byte[40 + BitConverter.ToUInt32(head, 4)];
            Marshal.Copy(inPtr, all, 0, all.Length);
            return UsersetFromBytes(all);
        }
        // Captions take printable ASCII and the keys that edit them.
        public static bool IsEffectiveOfCaption(char inChar) => inChar == '\b' || (inChar >= 0x20 && inChar < 0x7F);
        // Image quality codes hold two images, size/format/quality nibbles each (0x00640013: RAW, then large fine
        // JPEG); format 6 is RAW and 1 is JPEG, as the app's quality icons read them.
        public static bool checkJpegPlusRaw(uint inImageQuality) => ((inImageQuality >> 20) & 0xF) == 6 && ((inImageQuality >> 4) & 0xF) == 1;
    }
}
