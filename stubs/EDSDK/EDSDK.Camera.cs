// Stand-in for the camera SDK: the simulated camera behind EDSDK's functions. No camera is attached here, so
// this keeps one camera in memory: its references, property values and descriptions, its card (a folder), the
// event handlers it calls, the pictures it takes and the live view frames it draws.
// Settings (environment variables):
//   EDSDK_STANDIN_MODEL  model ID the camera reports: decimal, 0x hex, or K<nnn>/D<nnn> for 0x80000nnn/0x40000nnn
//                        (the numbers CameraFactory.ModelID gives each CameraModel class); default K516.
//   EDSDK_STANDIN_STATE  folder of the camera's state: properties written to it survive in camera.txt there;
//                        default ~/.edsdk-standin.
//   EDSDK_STANDIN_CARD   folder that is the card; default <state>/card.
// Files in the state folder:
//   camera.txt      written properties ("id param hex-bytes" a line), "capacity=<free clusters>,<bytes per sector>,<reset>"
//                   (the PC's free space last sent by EdsSetCapacity), "extended=<time>" (the shutdown timer
//                   last extended after a "warn") and "firmware=<file>" (the firmware file last sent to the camera).
//   downloaded.txt  card files whose Archive bit is cleared (already downloaded), one path a line; every other
//                   card file is Archive. Clearing or setting it is told to the app (item info changed).
//   ratings.txt     ratings of card files, "<rating 0..5> <path on the card, e.g. DCIM/100STDIN/STD_0001.JPG>" a
//                   line (written by hand; the app reads them from the folder's catalog info).
//   music/          the background music tracks the app uploaded, MUSIC_nn.WAV (at most 20);
//   music.txt       their play order and titles, "<file name> <title>" a line in play order.
//   action          what happens on the camera side, one word a line; the camera reads and deletes it every 0.2 s:
//                   "transfer"  in direct transfer mode: asks for each Archive image (0x209), then once with no item;
//                   "warn"      will shut down in 30 s (StateEvent_WillSoonShutDown) unless the app extends the timer;
//                               then it goes off as with "remove";
//                   "remove"    cable pulled: StateEvent_Shutdown, the camera leaves the camera list;
//                   "attach"    the camera is in the camera list again.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace EDSDKLib
{
    public static partial class EDSDK
    {
        // ---- references handed out as IntPtr ----
        class Ref
        {
            public int Count = 1;
            public readonly Props Props = new Props();
            public virtual bool Lasting => false;
            public virtual void Close() { }
        }
        static readonly object gate = new object();
        static readonly Dictionary<long, Ref> refs = new Dictionary<long, Ref>();
        static long lastRef = 0x10000;

        static IntPtr NewRef(Ref r)
        {
            lock (gate) { lastRef += 0x10; refs[lastRef] = r; return new IntPtr(lastRef); }
        }
        static T Of<T>(IntPtr h) where T : Ref
        {
            lock (gate) { refs.TryGetValue(h.ToInt64(), out Ref r); return r as T; }
        }
        static uint AddRef(IntPtr h, int delta)
        {
            Ref r;
            lock (gate)
            {
                if (!refs.TryGetValue(h.ToInt64(), out r)) return EDS_ERR_INVALID_HANDLE;
                r.Count += delta;
                if (r.Count > 0 || r.Lasting) { if (r.Count < 1) r.Count = 1; return EDS_ERR_OK; }
                refs.Remove(h.ToInt64());
            }
            r.Close();
            return EDS_ERR_OK;
        }

        // ---- property values: kept as the bytes a native buffer would hold ----
        class Props
        {
            readonly Dictionary<long, byte[]> values = new Dictionary<long, byte[]>();
            readonly Dictionary<long, EdsDataType> types = new Dictionary<long, EdsDataType>();
            static long Key(uint id, int param) => ((long)id << 32) | (uint)param;
            public byte[] Get(uint id, int param) { lock (values) return values.TryGetValue(Key(id, param), out var b) ? b : null; }
            public EdsDataType Type(uint id, int param) { lock (values) return types.TryGetValue(Key(id, param), out var t) ? t : EdsDataType.Unknown; }
            public void Set(uint id, int param, object value, int size = 0)
            {
                lock (values)
                {
                    values[Key(id, param)] = ToBytes(value, size);
                    types[Key(id, param)] = value is string ? EdsDataType.String : value is uint || value is int ? EdsDataType.UInt32 : EdsDataType.ByteBlock;
                }
            }
            public T Value<T>(uint id, int param = 0) { var b = Get(id, param); return b == null ? default : (T)FromBytes(b, typeof(T)); }
            public List<KeyValuePair<uint, int>> Keys() { lock (values) return values.Keys.Select(k => new KeyValuePair<uint, int>((uint)(k >> 32), (int)k)).ToList(); }
        }

        static byte[] ToBytes(object o, int size)
        {
            switch (o)
            {
                case null: return new byte[0];
                case byte[] b: return (byte[])b.Clone();
                case string s: return Encoding.UTF8.GetBytes(s + "\0");
                case EdsUsersetData u: return CnvUsersetData(u);
                case bool v: return BitConverter.GetBytes(v ? 1 : 0);
                case IntPtr p: return BitConverter.GetBytes(p.ToInt64());
                case Array a:
                    var r = new byte[Buffer.ByteLength(a)];
                    Buffer.BlockCopy(a, 0, r, 0, r.Length);
                    return r;
            }
            var t = o.GetType();
            if (t.IsPrimitive || t.IsEnum)
            {
                long v = o is ulong u ? (long)u : Convert.ToInt64(t.IsEnum ? Convert.ChangeType(o, Enum.GetUnderlyingType(t)) : o);
                int width = size == 1 || size == 2 || size == 4 || size == 8 ? size : Math.Max(4, Marshal.SizeOf(t.IsEnum ? Enum.GetUnderlyingType(t) : t));
                return BitConverter.GetBytes(v).Take(width).ToArray();
            }
            int n = Marshal.SizeOf(o);
            IntPtr mem = Marshal.AllocHGlobal(n);
            try
            {
                Marshal.StructureToPtr(o, mem, false);
                var r = new byte[n];
                Marshal.Copy(mem, r, 0, n);
                return r;
            }
            finally { Marshal.FreeHGlobal(mem); }
        }

        static object FromBytes(byte[] b, Type t)
        {
            if (t == typeof(byte[])) return b.Clone();
            if (t == typeof(string)) { int z = Array.IndexOf(b, (byte)0); return Encoding.UTF8.GetString(b, 0, z < 0 ? b.Length : z); }
            if (t == typeof(EdsUsersetData)) return UsersetFromBytes(b);
            if (t.IsArray)
            {
                var e = t.GetElementType();
                var a = Array.CreateInstance(e, b.Length / Marshal.SizeOf(e));
                Buffer.BlockCopy(b, 0, a, 0, Buffer.ByteLength(a));
                return a;
            }
            var padded = new byte[Math.Max(b.Length, Marshal.SizeOf(t.IsEnum ? Enum.GetUnderlyingType(t) : t))];
            Array.Copy(b, padded, b.Length);
            var h = GCHandle.Alloc(padded, GCHandleType.Pinned);
            try { var v = Marshal.PtrToStructure(h.AddrOfPinnedObject(), t.IsEnum ? Enum.GetUnderlyingType(t) : t); return t.IsEnum ? Enum.ToObject(t, v) : v; }
            finally { h.Free(); }
        }

        // Userset data as the camera holds it: Valid, DataSize, a 32-byte caption, then DataSize bytes.
        static EdsUsersetData UsersetFromBytes(byte[] b)
        {
            var u = new EdsUsersetData();
            if (b.Length < 40) return u;
            u.Valid = BitConverter.ToUInt32(b, 0);
            u.DataSize = Math.Min(BitConverter.ToUInt32(b, 4), (uint)(b.Length - 40));
            int z = Array.IndexOf(b, (byte)0, 8, 32);
            u.szCaption = Encoding.UTF8.GetString(b, 8, (z < 0 ? 40 : z) - 8);
            u.data = b.Skip(40).Take((int)u.DataSize).ToArray();
            return u;
        }

        // ---- streams ----
        class StreamRef : Ref
        {
            public FileStream File;
            public byte[] Buffer = new byte[0];   // memory stream; pinned while it lives
            GCHandle pin;
            public IntPtr Fixed;                  // stream over memory the caller owns
            public long Capacity, Length, Position;
            public EdsProgressCallback Progress;
            public IntPtr ProgressContext;

            public IntPtr Pointer
            {
                get
                {
                    if (Fixed != IntPtr.Zero) return Fixed;
                    if (!pin.IsAllocated) pin = GCHandle.Alloc(Buffer, GCHandleType.Pinned);
                    return pin.AddrOfPinnedObject();
                }
            }
            public void Write(byte[] data, int offset, int count)
            {
                if (File != null) { File.Write(data, offset, count); return; }
                if (Fixed != IntPtr.Zero)
                {
                    count = (int)Math.Max(0, Math.Min(count, Capacity - Position));
                    Marshal.Copy(data, offset, new IntPtr(Fixed.ToInt64() + Position), count);
                }
                else
                {
                    if (Position + count > Buffer.Length)
                    {
                        if (pin.IsAllocated) pin.Free();
                        Array.Resize(ref Buffer, (int)Math.Max(Position + count, Buffer.Length * 2L));
                    }
                    System.Buffer.BlockCopy(data, offset, Buffer, (int)Position, count);
                }
                Position += count;
                Length = Math.Max(Length, Position);
            }
            public int Read(byte[] data, int offset, int count)
            {
                if (File != null) return File.Read(data, offset, count);
                count = (int)Math.Max(0, Math.Min(count, Length - Position));
                if (Fixed != IntPtr.Zero) Marshal.Copy(new IntPtr(Fixed.ToInt64() + Position), data, offset, count);
                else System.Buffer.BlockCopy(Buffer, (int)Position, data, offset, count);
                Position += count;
                return count;
            }
            public long Pos { get => File != null ? File.Position : Position; set { if (File != null) File.Position = value; else Position = value; } }
            public long Len => File != null ? File.Length : Length;
            public byte[] ReadAll() { var old = Pos; Pos = 0; var b = new byte[Len]; int n = Read(b, 0, b.Length); Pos = old; return n == b.Length ? b : b.Take(n).ToArray(); }
            // Copies a whole source into the stream, reporting progress as a download would.
            public uint Put(byte[] data)
            {
                const int chunk = 1 << 20;
                for (int done = 0; done < data.Length || done == 0; )
                {
                    int n = Math.Min(chunk, data.Length - done);
                    Write(data, done, n);
                    done += n;
                    bool cancel = false;
                    Progress?.Invoke(data.Length == 0 ? 100 : (int)(done * 100L / data.Length), ProgressContext, ref cancel);
                    if (cancel) return EDS_ERR_OTHERS;
                    if (n == 0) break;
                }
                return EDS_ERR_OK;
            }
            public override void Close()
            {
                File?.Dispose();
                if (pin.IsAllocated) pin.Free();
            }
        }

        // ---- the camera, its card and the objects on it ----
        class ListRef : Ref { public readonly List<IntPtr> Items = new List<IntPtr>(); }
        class FlashRef : Ref { public Camera Cam; public override bool Lasting => true; }
        class VolumeRef : Ref { public Camera Cam; public override bool Lasting => true; }
        class ItemRef : Ref { public Camera Cam; public string Path; public long Size; public bool Folder => Directory.Exists(Path); }
        class ImageRef : Ref { public Bitmap Bitmap; public string Name; public override void Close() => Bitmap?.Dispose(); }
        class EvfRef : Ref { public IntPtr Stream; }
        class CtgRef : Ref { }

        class Camera : Ref
        {
            public override bool Lasting => true;
            public IntPtr Handle, Flash, Volume;
            public uint ModelID;
            public string Port = @"\\?\standin#camera#0001", StateDir, CardDir;
            public readonly Dictionary<uint, int[]> Descs = new Dictionary<uint, int[]>();
            public readonly HashSet<uint> ReadOnly = new HashSet<uint>();
            public bool SessionOpen, UILocked, BulbOpen;
            public EdsPropertyEventHandler PropertyHandler, FlashPropertyHandler;
            public EdsObjectEventHandler ObjectHandler;
            public EdsStateEventHandler StateHandler;
            public IntPtr PropertyContext, FlashPropertyContext, ObjectContext, StateContext;
            public EdsCapacity Capacity;
            public int FocusStep;          // lens position driven by DriveLensEvf; 0 is in focus
            public EdsFramePoint FramePoint = new EdsFramePoint { x = 3000, y = 2000 };
            public int Shots;
            public bool DirectTransfer, Attached = true;
            public DateTime? ShutdownAt;   // set by "warn", cleared by the app extending the timer
            public readonly HashSet<string> Downloaded = new HashSet<string>();
        }

        static Camera cam;
        static readonly BlockingCollection<Action> events = new BlockingCollection<Action>();
        static Thread eventThread;

        // The camera calls its handlers from a thread of its own, one event after another.
        static void Raise(Action a)
        {
            lock (gate)
            {
                if (eventThread == null)
                {
                    eventThread = new Thread(() => { foreach (var e in events.GetConsumingEnumerable()) try { e(); } catch (Exception x) { Console.Error.WriteLine("EDSDK stand-in: event handler failed: " + x); } })
                    { IsBackground = true, Name = "EDSDK stand-in events" };
                    eventThread.Start();
                }
            }
            events.Add(a);
        }
        static void RaiseProperty(Camera c, uint evt, uint id, int param)
        {
            bool flash = (id & 0x2000) != 0;
            var h = flash ? c.FlashPropertyHandler : c.PropertyHandler;
            var ctx = flash ? c.FlashPropertyContext : c.PropertyContext;
            if (h != null) Raise(() => h(evt, id, (uint)param, ctx));
        }
        static void RaiseObject(Camera c, uint evt, IntPtr r)
        {
            var h = c.ObjectHandler;
            if (h != null) Raise(() => h(evt, r, c.ObjectContext));
            else if (r != IntPtr.Zero) AddRef(r, -1);
        }
        static void RaiseState(Camera c, uint evt, uint param)
        {
            var h = c.StateHandler;
            if (h != null) Raise(() => h(evt, param, c.StateContext));
        }

        static Camera TheCamera()
        {
            lock (gate)
            {
                if (cam != null) return cam;
                var c = new Camera();
                string model = Environment.GetEnvironmentVariable("EDSDK_STANDIN_MODEL");
                c.ModelID = ParseModel(string.IsNullOrEmpty(model) ? "K516" : model);
                c.StateDir = Environment.GetEnvironmentVariable("EDSDK_STANDIN_STATE");
                if (string.IsNullOrEmpty(c.StateDir)) c.StateDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".edsdk-standin");
                c.CardDir = Environment.GetEnvironmentVariable("EDSDK_STANDIN_CARD");
                if (string.IsNullOrEmpty(c.CardDir)) c.CardDir = Path.Combine(c.StateDir, "card");
                Directory.CreateDirectory(c.CardDir);
                Setup(c);
                c.Handle = NewRef(c);
                c.Flash = NewRef(new FlashRef { Cam = c });
                c.Volume = NewRef(new VolumeRef { Cam = c });
                new Thread(() => { for (; ; Thread.Sleep(200)) Poll(c); }) { IsBackground = true, Name = "EDSDK stand-in actions" }.Start();
                return cam = c;
            }
        }

        static uint ParseModel(string s)
        {
            s = s.Trim();
            if (s.Length > 1 && (s[0] == 'K' || s[0] == 'D') && s.Skip(1).All(char.IsDigit))
                return (s[0] == 'K' ? 0x80000000u : 0x40000000u) | Convert.ToUInt32(s.Substring(1), 16);
            return s.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? Convert.ToUInt32(s.Substring(2), 16) : uint.Parse(s);
        }

        static int[] Codes(params int[] c) => c;
        static int[] Thirds(int from, int to) => Enumerable.Range(from, to - from + 1).Where(v => v % 8 == 0 || v % 8 == 3 || v % 8 == 5).ToArray();

        // The camera's settings when it is first switched on; values written later are kept in camera.txt.
        static void Setup(Camera c)
        {
            var p = c.Props;
            void Set(uint id, object v, int[] desc = null, bool ro = false) { p.Set(id, 0, v); if (desc != null) c.Descs[id] = desc; if (ro) c.ReadOnly.Add(id); }
            Set(PropID_ProductName, "Stand-in Camera", ro: true);
            Set(0x01000001, c.ModelID, ro: true);
            Set(PropID_BodyIDEx, "000000000001", ro: true);
            Set(PropID_FirmwareVersion, "1.0.0", ro: true);
            Set(PropID_OwnerName, ""); Set(PropID_Artist, ""); Set(PropID_Copyright, "");
            for (int i = 0; i < 5; i++) p.Set(PropID_TransferCaption, i, "");
            Set(PropID_AEMode, AEMode_Manual, Codes(0, 1, 2, 3, 4, 7, 16, 17, 0x16), true);
            Set(PropID_AEModeSelect, AEMode_Manual, Codes(0, 1, 2, 3, 4, 7, 16, 17, 0x16));
            Set(PropID_Tv, 0x70u, new[] { (int)TvValue.BULB }.Concat(Thirds(0x10, 0x98)).ToArray());
            Set(PropID_Av, 48u, Thirds(8, 80));
            Set(PropID_ISOSpeed, 0x48u, new[] { 0 }.Concat(Thirds(0x48, 0x90)).ToArray());
            Set(PropID_ExposureCompensation, 0u, Codes(0x18, 0x15, 0x13, 0x10, 0x0D, 0x0B, 0x08, 0x05, 0x03, 0, 0xFD, 0xFB, 0xF8, 0xF5, 0xF3, 0xF0, 0xED, 0xEB, 0xE8));
            Set(PropID_MeteringMode, 3u, Codes(1, 3, 4, 5));
            Set(PropID_AFMode, EdsAFMode.One_Shot, Codes((int)EdsAFMode.One_Shot, (int)EdsAFMode.AI_Servo, (int)EdsAFMode.AI_Focus));
            Set(PropID_DriveMode, 0u, Codes(0, 1, (int)DriveMode.SelfTimer10sec, (int)DriveMode.SelfTimer2sec));
            Set(PropID_MirrorUpSetting, MirrorUp.Off, Codes(0, 1));
            Set(IntervalTimerSetting, new EdsIntervalTimerSetting { timeSec = 10, shootNum = 10 });  // interval timer: off, every 10 s, 10 shots
            Set(IntervalShootingState, 0u);                                                           // interval shooting: not running
            Set(PropID_ImageQuality, 0x0013FF0Fu, Codes(0x0064FF0F, 0x00640013, 0x00640010, 0x0013FF0F, 0x0010FF0F, 0x0113FF0F, 0x0213FF0F));
            Set(PropID_WhiteBalance, (uint)WhiteBalance_Auto, Codes(WhiteBalance_Auto, WhiteBalance_Daylight, WhiteBalance_Shade, WhiteBalance_Cloudy, WhiteBalance_Tangsten, WhiteBalance_Fluorescent, WhiteBalance_Strobe, WhiteBalance_WhitePaper, WhiteBalance_ColorTemp, WhiteBalance_PCSet1, WhiteBalance_PCSet2));
            Set(PropID_ColorTemperature, 5200u);
            Set(PropID_PictureStyle, PictureStyle_Standard, Codes(0x87, 0x81, 0x82, 0x83, 0x88, 0x84, 0x85, 0x86, 0x21, 0x22, 0x23));
            foreach (uint ps in c.Descs[PropID_PictureStyle])
                p.Set(PropID_PictureStyleDesc, (int)ps, new EdsPictureStyleDesc { sharpness = 3, sharpFineness = 2, sharpThreshold = 2 });
            Set(PropID_SaveTo, SaveTo.Camera, Codes(1, 2, 3));
            Set(PropID_BatteryLevel, 100u, ro: true);
            Set(PropID_BatteryQuality, 0u, ro: true);
            Set(PropID_LensStatus, 1u, ro: true);
            Set(PropID_LensName, "Stand-in Zoom 24-105", ro: true);
            Set(PropID_CurrentStorage, "SD1", ro: true);                 // the default model (K516) pins "SD1:" for slot 1
            Set(PropID_CurrentFolder, "100STDIN", ro: true);
            Set(PropID_Record, 0u);
            Set(PropID_TempStatus, 0u, ro: true);
            Set(PropID_Evf_OutputDevice, 0u);
            Set(PropID_Evf_Mode, 1u, Codes(0, 1, 2));
            Set(PropID_Evf_AFMode, 0u);
            Set(PropID_Evf_WhiteBalance, (uint)WhiteBalance_Auto);
            Set(PropID_Evf_ColorTemperature, 5200u);
            Set(PropID_Evf_DepthOfFieldPreview, 0u);
            Set(0x01000514u, 0u);                                               // mirror down: done, the frames are shown
            Set(PropID_Evf_Zoom, 1u, Codes(1, 5, 10));
            Set(PropID_Evf_ZoomPosition, new EdsPoint { x = 2520, y = 1680 });
            Set(96u, new byte[] { 0x02, 0x00, 0x5E, 0x10, 0x00, 0x01 }, ro: true);   // MAC address
            // Web service spec, packed as 005 reads it: version, services, accounts (UInt16), free size, icon size
            // (width << 16 | height), icon file limit (UInt32).
            Set(97u, new byte[] { 1, 0, 10, 0, 10, 0 }.Concat(BitConverter.GetBytes(65536u)).Concat(BitConverter.GetBytes(0x00A00078u)).Concat(BitConverter.GetBytes(16384u)).ToArray(), ro: true);
            Set(101u, "standin-0001", ro: true);
            // Web service list, empty: version, size 124, first record at 20, no records, icons at 124; device block of 104.
            Set(98u, new[] { 0x10000u, 124u, 20u, 0u, 124u, 104u }.SelectMany(BitConverter.GetBytes).Concat(new byte[100]).ToArray());
            // User sets, all empty: picture style files (User1..3), PC white balance 1..5, manual white balance.
            for (int i = 0x21; i <= 0x23; i++) p.Set(0x01000203u, i, new EdsUsersetData());
            for (int i = 1; i <= 5; i++) p.Set(0x01000201u, i, new EdsUsersetData());
            p.Set(0x01000204u, 0, new EdsUsersetData());
            // Settings of the camera settings tabs: movie switch off, colour mode, custom picture (three files, each
            // adjustment -4..4), colour filter, flicker, focus bracketing, pre-recording, cinema view, view type, movie size,
            // silent shutter, VR clear mode, My Menu.
            Set(PropID_MovieSwStatus, 0u);
            Set(PropID_CustomPictureSetting, 0u, Codes(0, 1, 2));
            Set(PropID_ColorFilter, CFVal.CF_ClearBlue, Enumerable.Range(1, 14).ToArray());
            Set(0x010004A3u, new EdsCPSelectInfo { file = new[] { "CINE-LOG", "CINE-709", "USER" }.Select(n => new EdsCPFile { name = n }).ToArray() });
            Set(PropID_CPSelectFileNum, 0u, Codes(0, 1, 2));
            foreach (uint id in new[] { PropID_CPBlackMasterPedestal, PropID_CPBlackMasterBlackRed, PropID_CPBlackMasterBlackBlue, PropID_CPBlackGammaLevel, PropID_CPBlackGammaPoint, PropID_CPKneeSlope, PropID_CPKneePoint, PropID_CPSharpnessLevel })
                Set(id, 0, Enumerable.Range(-4, 9).ToArray());
            Set(PropID_CPNoiseReductionAutomatic, 0u, Codes(0, 1));
            Set(PropID_CPFileProtect, 0u, Codes(0, 1));
            Set(PropID_FlickerSetting, 0u, Codes(0, 1));
            Set(PropID_FocusShiftSetting, new EdsFocusShiftSetting { Version = 3, ShootingNumber = 100, StepWidth = 4, ExposureSmoothing = 1, FocusStackingTrimming = 1 });
            Set(PropID_PreRecSetting, 0u, Codes(0, 1));
            Set(PropID_PreRecordTime, 3u, Codes(3, 5));
            Set(PropID_CinemaViewSetting, 0u, Codes(0, 1));
            // Movie sound: recorded (0 on, 1 off); mic type 0 and headphone monitor 0, so the built-in microphone's level
            // can be set; that level set by hand (0 auto, 1 manual), 0..63.
            Set(PropID_MovieSoundRecord, 0u, Codes(0, 1));
            Set(0x0100046Fu, 0u);
            Set(PropID_HeadphoneChannelRecMonitor, 0u);
            Set(PropID_MovieSoundRecord_IntMic, 1u, Codes(0, 1));
            Set(PropID_MovieRecVolume_IntMic, 32u, Enumerable.Range(0, 64).ToArray());
            Set(PropID_Evf_ViewType, 1u, Codes(0, 1, 2, 3));
            Set(PropID_MovieParamEx, 0x00310300ul, Codes(0x00310300, 0x00310400, 0x00210300));   // FHD mp4 at two frame rates, UHD
            Set(PropID_SilentShutterSetting, 0u, Codes(0, 1));
            Set(0x010004CDu, 0u, Codes(0, 1));                                  // VR clear mode
            // Recording function and card: stills and movies set apart (0 no), the function of each (0 standard), the card of each.
            Set(PropID_StillMovieDivideSetting, 0u, Codes(0, 1));
            Set(PropID_CardExtension, 0u, Codes(0, 1, 2, 3));
            Set(PropID_MovieCardExtension, 0u, Codes(0, 1, 2, 3));
            Set(PropID_StillCurrentMedia, 1u, Codes(1, 2));
            Set(PropID_MovieCurrentMedia, 1u, Codes(1, 2));
            Set(PropID_MyMenu, new[] { 0, -1, -1, -1, -1, -1 }, Codes(0, 1, 2, 3, 4));   // My Menu: six places, the first holds item 0
            // IPTC data: none registered, an empty set as the app's XMP parser gives one (a 40-byte head, an empty tree).
            Set(0x450u, new[] { 1u, 20u }.SelectMany(BitConverter.GetBytes).Concat(new byte[32]).Concat(Encoding.ASCII.GetBytes("EDSCFP01"))
                .Concat(new[] { 0x2E584D50u, 0u, 0u }.SelectMany(BitConverter.GetBytes)).ToArray());
            Set(PropID_DateTime, NowAsEdsTime(DateTime.Now));
            // The clock in UTC, its zone (zone id << 16 | offset in minutes as 16 bits): Tokyo, Paris, London, New York;
            // summer time off.
            Set(PropID_UTCTime, NowAsEdsTime(DateTime.UtcNow));
            Set(PropID_TimeZone, 0x0006021Cu, Codes(0x0006021C, 0x0013003C, 0x00140000, 0x001BFED4));
            Set(PropID_SummerTimeSetting, 0u, Codes(0, 1));
            Set(PropID_AvailableShots, 0u, ro: true);
            Load(c);
            var dl = Path.Combine(c.StateDir, "downloaded.txt");
            if (File.Exists(dl)) c.Downloaded.UnionWith(File.ReadAllLines(dl));
            UpdateShots(c);
        }

        static EdsTime NowAsEdsTime(DateTime t) => new EdsTime { Year = t.Year, Month = t.Month, Day = t.Day, Hour = t.Hour, Minute = t.Minute, Second = t.Second };

        // camera.txt: one written property a line, "id param hex-bytes".
        static void Load(Camera c)
        {
            var f = Path.Combine(c.StateDir, "camera.txt");
            if (!File.Exists(f)) return;
            foreach (var line in File.ReadAllLines(f))
            {
                var w = line.Split(' ');
                if (w.Length != 3 || !uint.TryParse(w[0], out uint id) || !int.TryParse(w[1], out int param)) continue;
                var bytes = Enumerable.Range(0, w[2].Length / 2).Select(i => Convert.ToByte(w[2].Substring(i * 2, 2), 16)).ToArray();
                c.Props.Set(id, param, bytes);
            }
        }
        static void Save(Camera c, uint id, int param) => SaveLine(c, id + " " + param + " ", BitConverter.ToString(c.Props.Get(id, param)).Replace("-", ""));
        static void SaveLine(Camera c, string key, string value)
        {
            lock (c)
            {
                var f = Path.Combine(c.StateDir, "camera.txt");
                var lines = File.Exists(f) ? File.ReadAllLines(f).Where(l => !l.StartsWith(key)).ToList() : new List<string>();
                lines.Add(key + value);
                Directory.CreateDirectory(c.StateDir);
                File.WriteAllLines(f, lines);
            }
        }

        // The Archive bit of card files: set until the app clears it (kept in downloaded.txt). Setting it on a
        // folder sets it for everything in there.
        static bool IsArchive(Camera c, string path) { lock (c) return !c.Downloaded.Contains(path); }
        static void SetArchive(Camera c, string path, bool archive)
        {
            lock (c)
            {
                if ((archive ? c.Downloaded.RemoveWhere(p => p == path || p.StartsWith(path + Path.DirectorySeparatorChar)) : c.Downloaded.Add(path) ? 1 : 0) == 0) return;
                Directory.CreateDirectory(c.StateDir);
                File.WriteAllLines(Path.Combine(c.StateDir, "downloaded.txt"), c.Downloaded);
            }
        }

        static void UpdateShots(Camera c)
        {
            var d = VolumeSpace(c);
            uint shots = (uint)Math.Min(9999, d.Item2 / (4L << 20));
            if (c.Props.Value<uint>(PropID_AvailableShots) == shots) return;
            c.Props.Set(PropID_AvailableShots, 0, shots);
            if (c.SessionOpen) RaiseProperty(c, PropertyEvent_PropertyChanged, PropID_AvailableShots, 0);
        }

        static Tuple<long, long> VolumeSpace(Camera c)
        {
            try { var di = new DriveInfo(Path.GetFullPath(c.CardDir)); return Tuple.Create(di.TotalSize, di.AvailableFreeSpace); }
            catch (Exception) { return Tuple.Create(32L << 30, 16L << 30); }
        }

        // Display info items that show a property's value (EdsGetDispInfoData); state event 795 tells of a change.
        const uint StateEvent_DispInfoChanged = 795;
        static readonly Dictionary<uint, uint> DispInfoProps = new Dictionary<uint, uint>
        {
            { (uint)EdsDispInfoID.TV, PropID_Tv }, { (uint)EdsDispInfoID.AV, PropID_Av },
            { (uint)EdsDispInfoID.ISO, PropID_ISOSpeed }, { (uint)EdsDispInfoID.MESCOMP, PropID_ExposureCompensation },
        };
        // Descriptions the app stores under ids it names by number only.
        static readonly uint[] LiteralDescs = { 0x01000473, 0x01000474, 0x0000049F, 0x01000513, 0x010004CA, 0x010004CB, 0x010004C5, 0x010004CD };

        // On a session opening the camera reports its descriptions (every property id it knows, the JPEG
        // quality per image size, the extended ones with event 272), then its values and display info.
        static void AnnounceAll(Camera c)
        {
            var named = typeof(EDSDK).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.IsLiteral && f.FieldType == typeof(uint) && (f.Name.StartsWith("PropID_") || f.Name.StartsWith("kEdsPropID_")))
                .Select(f => (uint)f.GetRawConstantValue());
            foreach (var id in named.Concat(LiteralDescs).Concat(c.Descs.Keys).Distinct().OrderBy(i => i)) RaiseProperty(c, PropertyEvent_PropertyDescChanged, id, 0);
            foreach (int param in new[] { 1, 2, 5, 6, 0x0E, 0x0F }) RaiseProperty(c, PropertyEvent_PropertyDescChanged, PropID_JpegQuality, param);
            RaiseProperty(c, 272, PropID_MovieParam_Ex, 0);
            RaiseProperty(c, 272, PropID_MovieParam_Ex_2nd, 0);
            foreach (var k in c.Props.Keys().Where(k => k.Value == 0)) RaiseProperty(c, PropertyEvent_PropertyChanged, k.Key, 0);
            foreach (var d in DispInfoProps.Keys) RaiseState(c, StateEvent_DispInfoChanged, d);
        }

        static uint SetCameraProperty(Camera c, uint id, int param, int size, object data)
        {
            if (c.ReadOnly.Contains(id)) return EDS_ERR_NOT_SUPPORTED;
            c.Props.Set(id, param, data, size);
            if (id == PropID_AEModeSelect) { c.Props.Set(PropID_AEMode, 0, c.Props.Value<uint>(id)); RaiseProperty(c, PropertyEvent_PropertyChanged, PropID_AEMode, 0); }
            if (id == 98u || id == 100u || id == 0x450u || id == PropID_OwnerName || id == PropID_Artist || id == PropID_Copyright || id == PropID_TransferCaption) Save(c, id, param);
            if (id == PropID_UTCTime || id == PropID_TimeZone || id == PropID_SummerTimeSetting) Save(c, id, param);
            RaiseProperty(c, PropertyEvent_PropertyChanged, id, param);
            if (id == IntervalTimerSetting && c.Props.Value<EdsIntervalTimerSetting>(id).setting == IntervalTimer.TurnOff) IntervalShooting(c, 0);
            foreach (var d in DispInfoProps.Where(d => d.Value == id)) RaiseState(c, StateEvent_DispInfoChanged, d.Key);
            // A setting sent to the flash: the camera reports its exchange with the flash as the flash status
            // (0x2001): entered, exited, idle; each read by the app when it hears of it.
            var flashHandler = c.FlashPropertyHandler;
            if ((id & 0x2000) != 0 && id != 0x2001 && flashHandler != null)
                foreach (var status in new[] { FlashSettingStatus.ENTER, FlashSettingStatus.EXIT, FlashSettingStatus.NON })
                    Raise(() => { c.Props.Set(0x2001, 0, (uint)status); flashHandler(PropertyEvent_PropertyChanged, 0x2001, 0, c.FlashPropertyContext); });
            return EDS_ERR_OK;
        }

        // ---- card ----
        static string[] Children(string dir) =>
            Directory.GetDirectories(dir).OrderBy(x => x, StringComparer.OrdinalIgnoreCase)
                .Concat(Directory.GetFiles(dir).OrderBy(x => x, StringComparer.OrdinalIgnoreCase)).ToArray();

        // Files of one shot (one base name) share a GroupID: ((folder number << 16) | shot index in the folder) << 4.
        static uint GroupOf(string path)
        {
            string dir = Path.GetDirectoryName(path), name = Path.GetFileNameWithoutExtension(path);
            var names = Directory.GetFiles(dir).Select(Path.GetFileNameWithoutExtension).Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToList();
            int.TryParse(new string(Path.GetFileName(dir).TakeWhile(char.IsDigit).ToArray()), out int folder);
            return (uint)((folder << 16) | (names.FindIndex(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase)) + 1)) << 4;
        }

        static IEnumerable<string> CardFiles(string dir) => Children(dir).SelectMany(p => Directory.Exists(p) ? CardFiles(p) : new[] { p });

        static EdsObjectFormat FormatOf(string path)
        {
            switch (Path.GetExtension(path).ToUpperInvariant())
            {
                case ".JPG": case ".JPEG": return EdsObjectFormat.Jpeg;
                case ".CR2": return EdsObjectFormat.CR2;
                case ".CR3": return EdsObjectFormat.CR3;
                case ".CRW": return EdsObjectFormat.CRW;
                case ".HIF": case ".HEIF": return EdsObjectFormat.HEIF_CODE;
                case ".MP4": return EdsObjectFormat.MP4;
                case ".MOV": return EdsObjectFormat.MOVwithoutTHM;
                case ".AVI": return EdsObjectFormat.AVI;
                case ".CRM": return EdsObjectFormat.CRM;
                case ".WAV": return EdsObjectFormat.WAV;
                default: return 0;
            }
        }

        // An image made from a file on the card: the file itself when it is a picture, else a grey card. The camera
        // draws no text: it runs on the app's worker threads, and libgdiplus's fonts are not safe off the UI thread
        // (made or freed there while the UI makes its own, they corrupt the heap).
        static Bitmap PictureOf(byte[] bytes)
        {
            try { using (var ms = new MemoryStream(bytes)) using (var b = new Bitmap(ms)) return new Bitmap(b); }
            catch (Exception)
            {
                var bmp = new Bitmap(640, 480);
                using (var g = Graphics.FromImage(bmp)) g.Clear(Color.DimGray);
                return bmp;
            }
        }

        static byte[] Jpeg(Bitmap b)
        {
            using (var ms = new MemoryStream()) { b.Save(ms, ImageFormat.Jpeg); return ms.ToArray(); }
        }

        static Bitmap Scaled(Bitmap src, int w, int h, Rectangle from)
        {
            var b = new Bitmap(Math.Max(1, w), Math.Max(1, h), PixelFormat.Format24bppRgb);
            using (var g = Graphics.FromImage(b)) { g.InterpolationMode = InterpolationMode.HighQualityBilinear; g.DrawImage(src, new Rectangle(0, 0, b.Width, b.Height), from, GraphicsUnit.Pixel); }
            return b;
        }

        // The scene the sensor sees, drawn in sensor coordinates (6000 x 4000), out of focus by FocusStep.
        static Bitmap Scene(Camera c, Rectangle view, int w, int h)
        {
            int blur = Math.Min(40, Math.Abs(c.FocusStep)) + 1;
            var sharp = new Bitmap(Math.Max(1, w / blur), Math.Max(1, h / blur));
            using (var g = Graphics.FromImage(sharp))
            {
                g.ScaleTransform((float)sharp.Width / view.Width, (float)sharp.Height / view.Height);
                g.TranslateTransform(-view.X, -view.Y);
                using (var sky = new LinearGradientBrush(new Rectangle(0, 0, 6000, 4000), Color.SteelBlue, Color.Khaki, 90f)) g.FillRectangle(sky, 0, 0, 6000, 4000);
                int tick = Environment.TickCount / 40 % 6000;
                g.FillEllipse(Brushes.Orange, tick - 300, 600, 600, 600);
                for (int i = 0; i < 12; i++) g.FillRectangle(i % 2 == 0 ? Brushes.DarkGreen : Brushes.SeaGreen, i * 500, 2600 - (i * 137 % 5) * 200, 480, 1400 + (i * 137 % 5) * 200);
                using (var pen = new Pen(Color.White, 20)) g.DrawRectangle(pen, c.FramePoint.x - 250, c.FramePoint.y - 170, 500, 340);
            }
            if (blur == 1) return sharp;
            using (sharp) return Scaled(sharp, w, h, new Rectangle(0, 0, sharp.Width, sharp.Height));
        }

        static string NewPictureName(Camera c)
        {
            var dir = Path.Combine(c.CardDir, "DCIM", "100STDIN");
            Directory.CreateDirectory(dir);
            int n = Directory.GetFiles(dir, "STD_*.JPG").Select(f => int.TryParse(Path.GetFileNameWithoutExtension(f).Substring(4), out int v) ? v : 0).DefaultIfEmpty(0).Max();
            return Path.Combine(dir, string.Format("STD_{0:0000}.JPG", n + 1));
        }

        // A picture: a frame of the scene saved on the card, then offered for transfer when the PC is a destination.
        static void TakePicture(Camera c)
        {
            string file = NewPictureName(c);
            SetArchive(c, file, true);
            using (var b = Scene(c, new Rectangle(0, 0, 6000, 4000), 1800, 1200)) File.WriteAllBytes(file, Jpeg(b));
            c.Shots++;
            uint saveTo = c.Props.Value<uint>(PropID_SaveTo);
            var item = NewRef(new ItemRef { Cam = c, Path = file });
            // The camera tells of the new picture once the exposure is over, after the command has returned.
            uint evt = saveTo == SaveTo.Camera ? 0x204u : ObjectEvent_DirItemRequestTransfer;
            After(300, () => RaiseObject(c, evt, item));
            UpdateShots(c);
            // A shot with the interval timer set starts the camera's interval shooting; turning the timer off stops it.
            if (c.Props.Value<EdsIntervalTimerSetting>(IntervalTimerSetting).setting != IntervalTimer.TurnOff) IntervalShooting(c, 1);
        }

        // What the camera does a while later, on a thread of its own.
        static void After(int ms, Action a)
        {
            new Thread(() => { Thread.Sleep(ms); a(); }) { IsBackground = true }.Start();
        }

        // The in-camera interval timer's setting and whether its shooting runs, as TimerShootingInCameraDlg names them.
        const uint IntervalTimerSetting = 0x01000445, IntervalShootingState = 0x01000446;

        static void IntervalShooting(Camera c, uint on)
        {
            if (c.Props.Value<uint>(IntervalShootingState) == on) return;
            c.Props.Set(IntervalShootingState, 0, on);
            RaiseProperty(c, PropertyEvent_PropertyChanged, IntervalShootingState, 0);
        }

        static uint Command(Camera c, uint command, int param)
        {
            if (!c.SessionOpen) return EDS_ERR_SESSION_NOT_OPEN;
            if (command == CameraCommand_TakePicture || command == CameraCommand_BulbEnd)
                TakePicture(c);
            else if (command == CameraCommand_PressShutterButton)
            {
                // The low byte is the press (ReleaseSwitchCommand); at Tv bulb the exposure lasts until the release.
                int press = param & 0xFF;
                if (press == CameraCommand_ShutterButton_Halfway) c.FocusStep = 0;     // AF brings the lens to focus
                else if (press == CameraCommand_ShutterButton_Completely && c.Props.Value<uint>(PropID_Tv) == TvValue.BULB)
                {
                    c.BulbOpen = true;
                    RaiseState(c, StateEvent_BulbExposureTime, 0);
                    // With the bulb timer on the camera ends the exposure itself when the time is up, not at the release.
                    var timer = c.Props.Value<EdsBulbTimer>(PropID_BulbTimer);
                    if (timer.setting != BULB_TIMER_OFF)
                        After((int)((timer.timeHour * 60 + timer.timeMin) * 60 + timer.timeSec) * 1000, () => { if (c.BulbOpen) { c.BulbOpen = false; TakePicture(c); } });
                }
                else if (press == CameraCommand_ShutterButton_Completely || (press == CameraCommand_ShutterButton_OFF && c.BulbOpen && c.Props.Value<EdsBulbTimer>(PropID_BulbTimer).setting == BULB_TIMER_OFF))
                {
                    c.BulbOpen = false;
                    TakePicture(c);
                }
            }
            else if (command == CameraCommand_DriveLensEvf)
            {
                // Near1..3 send 1..3 and Far1..3 send 0x8001..0x8003 (FocusDriveScripter); the lens moves by that step.
                int step = new[] { 0, 1, 5, 20 }[Math.Min(3, param & 0xF)];
                c.FocusStep += (param & 0x8000) != 0 ? step : -step;
            }
            else if (command == CameraCommand_DoClickWBEvf)
            {
                c.Props.Set(PropID_Evf_WhiteBalance, 0, (uint)WhiteBalance_Click);
                RaiseProperty(c, PropertyEvent_PropertyChanged, PropID_Evf_WhiteBalance, 0);
            }
            else if (command == CameraCommand_MovieSelectSwON || command == CameraCommand_MovieSelectSwOFF)
            {
                c.Props.Set(PropID_MovieSwStatus, 0, command == CameraCommand_MovieSelectSwON ? 1u : 0u);
                RaiseProperty(c, PropertyEvent_PropertyChanged, PropID_MovieSwStatus, 0);
            }
            else if (command == CameraCommand_BulbStart) RaiseState(c, StateEvent_BulbExposureTime, 0);
            else if (command == 0x1008) SetMusicInfo(c, Of<CtgRef>(new IntPtr(param)));
            else if (command == CameraCommand_ExtendShutDownTimer && c.ShutdownAt != null) { c.ShutdownAt = null; SaveLine(c, "extended=", DateTime.Now.ToString("s")); }
            return EDS_ERR_OK;
        }

        // Live view frame: the visible part of the scene as a JPEG, with the figures the app reads beside it.
        static uint LiveViewFrame(Camera c, EvfRef e)
        {
            if (!c.SessionOpen) return EDS_ERR_SESSION_NOT_OPEN;
            if ((c.Props.Value<uint>(PropID_Evf_OutputDevice) & (EvfOutputDevice_PC | EvfOutputDevice_HighTFT)) == 0) return EDS_ERR_DEVICE_BUSY;
            var s = Of<StreamRef>(e.Stream);
            if (s == null) return EDS_ERR_INVALID_HANDLE;
            uint zoom = Math.Max(1, c.Props.Value<uint>(PropID_Evf_Zoom));
            var zp = c.Props.Value<EdsPoint>(PropID_Evf_ZoomPosition);
            int vw = (int)(6000 / Math.Max(5, zoom)), vh = (int)(4000 / Math.Max(5, zoom));     // the zoom frame; at zoom 1 the 5x one
            var frame = new Rectangle(Math.Max(0, Math.Min(zp.x, 6000 - vw)), Math.Max(0, Math.Min(zp.y, 4000 - vh)), vw, vh);
            var view = zoom == 1 ? new Rectangle(0, 0, 6000, 4000) : frame;
            byte[] jpg;
            int[] hist = new int[256];
            using (var b = Scene(c, view, 960, 640))
            {
                jpg = Jpeg(b);
                for (int y = 0; y < b.Height; y += 8) for (int x = 0; x < b.Width; x += 8) hist[(int)(b.GetPixel(x, y).GetBrightness() * 255)]++;
            }
            s.Pos = 0;
            s.Put(jpg);
            if (s.File == null) s.Length = jpg.Length;
            var p = e.Props;
            p.Set(kEdsPropID_Evf_ZoomPosition, 0, zoom);   // read back as the zoom factor
            p.Set(kEdsPropID_Evf_ZoomRect, 0, new EdsRect { x = frame.X, y = frame.Y, width = frame.Width, height = frame.Height });
            p.Set(kEdsPropID_Evf_VisibleRect, 0, new EdsRect { x = view.X, y = view.Y, width = view.Width, height = view.Height });
            p.Set(kEdsPropID_Evf_FocusPosition, 0, new EdsPoint { x = c.FramePoint.x - 250, y = c.FramePoint.y - 170 });
            p.Set(kEdsPropID_Evf_ImagePosition, 0, new EdsPoint { x = view.X, y = view.Y });
            p.Set(kEdsPropID_Evf_CoordinateSystem, 0, new EdsRect { width = 6000, height = 4000 });
            p.Set(kEdsPropID_Evf_ImageSize, 0, new EdsPoint { x = 6000, y = 4000 });
            p.Set(kEdsPropID_Evf_HistogramStatus, 0, 0x000000FFu);
            foreach (var id in new[] { kEdsPropID_Evf_HistogramY, kEdsPropID_Evf_HistogramR, kEdsPropID_Evf_HistogramG, kEdsPropID_Evf_HistogramB }) p.Set(id, 0, hist);
            p.Set(kEdsPropID_Evf_CameraPos, 0, new[] { 1, 0, 0, 0 });
            p.Set(kEdsPropID_Evf_FocalLength, 0, 50u);
            var fi = new EdsFocusInfo { imageRect = new EdsRect { width = 6000, height = 4000 }, pointNumber = 1, focusPoint = new EdsFocusPoint[1053] };
            fi.focusPoint[0] = new EdsFocusPoint { valid = 1, selected = 1, justFocus = c.FocusStep == 0 ? 1u : 0u, rect = new EdsRect { x = c.FramePoint.x - 250, y = c.FramePoint.y - 170, width = 500, height = 340 } };
            p.Set(kEdsPropID_Evf_FocusInfoEx, 0, fi);
            return EDS_ERR_OK;
        }

        // Camera-side happenings: the words in <state>/action (see the top of this file), and the power-off
        // that follows a warning nobody answered.
        static void Poll(Camera c)
        {
            var f = Path.Combine(c.StateDir, "action");
            string[] words = new string[0];
            try { if (File.Exists(f)) { words = File.ReadAllLines(f); File.Delete(f); } }
            catch (IOException) { }
            if (c.ShutdownAt is DateTime off && DateTime.Now >= off) words = words.Concat(new[] { "remove" }).ToArray();
            foreach (var w in words.Select(w => w.Trim()))
            {
                if (w == "transfer" && c.DirectTransfer)
                {
                    foreach (var file in CardFiles(c.CardDir).Where(p => FormatOf(p) != 0 && IsArchive(c, p)).ToList())
                        RaiseObject(c, ObjectEvent_DirItemRequestTransferDT, NewRef(new ItemRef { Cam = c, Path = file }));
                    RaiseObject(c, ObjectEvent_DirItemRequestTransferDT, IntPtr.Zero);
                }
                else if (w == "warn") { c.ShutdownAt = DateTime.Now.AddSeconds(30); RaiseState(c, StateEvent_WillSoonShutDown, 30); }
                else if (w == "remove" && c.Attached)
                {
                    c.Attached = c.SessionOpen = c.UILocked = c.DirectTransfer = false;
                    c.ShutdownAt = null;
                    RaiseState(c, StateEvent_Shutdown, 0);
                }
                else if (w == "attach") c.Attached = true;
            }
        }
    }
}
