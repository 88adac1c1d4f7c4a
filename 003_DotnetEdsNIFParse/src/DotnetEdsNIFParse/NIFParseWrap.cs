/*
 * Interop layer over a native parser library that is loaded from a fixed relative path. The parser
 * works on opaque IntPtr handles, which come from EdsCfpCreateRef, EdsCfpCreateEmptyRef or
 * EdsCfpCreateRefFromUserBuffer and are then passed to the container get/set calls, addressed by
 * ContainerID and typed by EdsDataType. The helper methods allocate unmanaged memory with
 * AllocHGlobal, copy managed data in or out around a single native call, and free the block before
 * returning. Failures come back as ErrorCode values, never as exceptions, and each helper hands
 * the native code back unchanged. Some calls need a prior query: Serialize asks for the size
 * first, and GetContainerDesc expects a count obtained from EdsCfpGetContainerDescCount.
 */
using System;
using System.Runtime.InteropServices;

namespace DotnetEdsNIFParse
{
	public partial class NIFParseWrap
	{
		#region enums
		/// <summary>
		/// Every DllImport below binds to this path. If the library cannot be found or loaded, the
		/// first call throws DllNotFoundException instead of returning an ErrorCode.
		/// </summary>
		private const string IMPORT_LIB = "runtimes/windows/native/EdsNIFParse.dll";
		/// <summary>
		/// One numbering covers both containers (1–25, named ContainerID) and the data items inside
		/// them (26–112, named DataID). The native calls accept either kind through the same
		/// ContainerID parameter.
		/// </summary>
		public enum ContainerID : int
		{
			kEdsContainerID_Uknown = 0,
			kEdsContainerID_Root_Head = 1,
			kEdsContainerID_Root_Data = 2,
			kEdsContainerID_Root_Data_Nset = 3,
			kEdsContainerID_Root_Data_Nset_Nwst = 4,
			kEdsContainerID_Root_Data_Nset_Nwst_Wset = 5,
			kEdsContainerID_Root_Data_Nset_Nwst_Wset_Wnab = 6,
			kEdsContainerID_Root_Data_Nset_Nwst_Ipv4 = 7,
			kEdsContainerID_Root_Data_Nset_Nwst_Ipv6 = 8,
			kEdsContainerID_Root_Data_Nset_Acts = 9,
			kEdsContainerID_Root_Data_Nset_Acts_Mode = 10,
			kEdsContainerID_Root_Data_Nset_Acts_Ftst = 11,
			kEdsContainerID_Root_Data_Nset_Acts_Ftst_Ftfs = 12,
			kEdsContainerID_Root_Data_Nset_Acts_Ftst_Fsfs = 13,
			kEdsContainerID_Root_Data_Nset_Acts_Ftst_Sffs = 14,
			kEdsContainerID_Root_Data_Nset_Acts_Pcst = 15,
			kEdsContainerID_Root_Data_Nset_Acts_Pcst_Pchi = 16,
			kEdsContainerID_Root_Data_Nset_Acts_Spst = 17,
			kEdsContainerID_Root_Data_Nset_Acts_Spst_Smhi = 18,
			kEdsContainerID_Root_Data_Nset_Acts_Spst_Simg = 19,
			kEdsContainerID_Root_Data_Nset_Acts_Prst = 20,
			kEdsContainerID_Root_Data_Nset_Acts_Prst_Prhi = 21,
			kEdsContainerID_Root_Data_Nset_Acts_Past = 22,
			kEdsContainerID_Root_Data_Nset_Acts_Past_Pahi = 23,
			kEdsContainerID_Root_Data_Nset_Acts_Isst = 24,
			kEdsContainerID_Root_Data_Nset_Acts_Isst_Isif = 25,
			kEdsDataID_Head_fver = 26,
			kEdsDataID_Head_ofcn = 27,
			kEdsDataID_Head_ofcy = 28,
			kEdsDataID_Head_mdid = 29,
			kEdsDataID_Head_chsm = 30,
			kEdsDataID_Nset_snme = 31,
			kEdsDataID_Nset_smtd = 32,
			kEdsDataID_Nset_nwnm = 33,
			kEdsDataID_Nset_acnm = 34,
			kEdsDataID_Nset_dbga = 35,
			kEdsDataID_Nwst_nmme = 36,
			kEdsDataID_Nwst_nmtd = 37,
			kEdsDataID_Nwst_v6us = 38,
			kEdsDataID_Wset_ctyp = 39,
			kEdsDataID_Wset_ssid = 40,
			kEdsDataID_Wset_nwch = 41,
			kEdsDataID_Wset_wnau = 42,
			kEdsDataID_Wnab_crtp = 43,
			kEdsDataID_Wnab_ewki = 44,
			kEdsDataID_Wnab_ekct = 45,
			kEdsDataID_Wnab_ekey = 46,
			kEdsDataID_Ipv4_ipat = 47,
			kEdsDataID_Ipv4_ipad = 48,
			kEdsDataID_Ipv4_sbnm = 49,
			kEdsDataID_Ipv4_gwad = 50,
			kEdsDataID_Ipv4_pdns = 51,
			kEdsDataID_Ipv4_sdns = 52,
			kEdsDataID_Ipv4_dnss = 53,
			kEdsDataID_Ipv6_ivss = 54,
			kEdsDataID_Ipv6_ivd6 = 55,
			kEdsDataID_Ipv6_ivms = 56,
			kEdsDataID_Ipv6_v6ad = 57,
			kEdsDataID_Ipv6_v6pf = 58,
			kEdsDataID_Ipv6_v6gw = 59,
			kEdsDataID_Ipv6_v6pd = 60,
			kEdsDataID_Ipv6_v6sd = 61,
			kEdsDataID_Ipv6_6dss = 62,
			kEdsDataID_Ipv6_dbga = 63,
			kEdsDataID_Ipv6_dbgb = 64,
			kEdsDataID_Ipv6_dbgc = 65,
			kEdsDataID_Acts_anme = 66,
			kEdsDataID_Acts_mode = 67,
			kEdsDataID_Ftst_ftpm = 68,
			kEdsDataID_Ftfs_ftad = 69,
			kEdsDataID_Ftfs_ftsn = 70,
			kEdsDataID_Ftfs_ftun = 71,
			kEdsDataID_Ftfs_ftup = 72,
			kEdsDataID_Ftfs_ftfp = 73,
			kEdsDataID_Ftfs_fpop = 74,
			kEdsDataID_Ftfs_fttm = 75,
			kEdsDataID_Ftfs_ftop = 76,
			kEdsDataID_Ftfs_ftsp = 77,
			kEdsDataID_Ftfs_fpss = 78,
			kEdsDataID_Ftfs_fpsa = 79,
			kEdsDataID_Ftfs_fpsn = 80,
			kEdsDataID_Ftfs_fpsp = 81,
			kEdsDataID_Fsfs_fsts = 82,
			kEdsDataID_Fsfs_fsdc = 83,
			kEdsDataID_Sffs_sfvr = 84,
			kEdsDataID_Sffs_sfun = 85,
			kEdsDataID_Sffs_sfpw = 86,
			kEdsDataID_Pchi_uuid = 87,
			kEdsDataID_Pchi_fdnm = 88,
			kEdsDataID_Pchi_dmad = 89,
			kEdsDataID_Smhi_suid = 90,
			kEdsDataID_Smhi_sfnm = 91,
			kEdsDataID_Smhi_sdma = 92,
			kEdsDataID_Simg_swim = 93,
			kEdsDataID_Simg_days = 94,
			kEdsDataID_Simg_rtng = 95,
			kEdsDataID_Simg_hsim = 96,
			kEdsDataID_Simg_heim = 97,
			kEdsDataID_Prhi_puid = 98,
			kEdsDataID_Prhi_pfnm = 99,
			kEdsDataID_Prhi_pdma = 100,
			kEdsDataID_Pahi_auid = 101,
			kEdsDataID_Pahi_afnm = 102,
			kEdsDataID_Pahi_adma = 103,
			kEdsDataID_Isif_fmat = 104,
			kEdsDataID_Isif_btrt = 105,
			kEdsDataID_Isif_rslt = 106,
			kEdsDataID_Isif_achn = 107,
			kEdsDataID_Isif_ispr = 108,
			kEdsDataID_Isif_dipa = 109,
			kEdsDataID_Isif_dpno = 110,
			kEdsDataID_Isif_fecp = 111,
			kEdsDataID_Isif_fitv = 112,
		};

		/// <summary>
		/// EDS_ERR_CODE_ covers exactly the low 16 bits, where the 0xff.. codes lie, while each
		/// DOMAIN_ member is a separate single bit from 0x10000 upward. The helpers in this file
		/// compare a result only against EDS_ERR_OK, so an unnamed value still counts as a failure.
		/// </summary>
		public enum ErrorCode : int
		{
			EDS_ERR_OK = 0,
			EDS_ERR_TYPE_MISMATCH = 0xff01,
			EDS_ERR_SIZE = 0xff02,
			EDS_ERR_EMPTY = 0xff03,
			EDS_ERR_TYPE_MISMATCH_1 = 0xff04,
			EDS_ERR_TYPE_MISMATCH_2 = 0xff05,
			EDS_ERR_TYPE_MISMATCH_3 = 0xff06,
			EDS_ERR_TYPE_MISMATCH_4 = 0xff07,
			EDS_ERR_TYPE_MISMATCH_5 = 0xff08,
			EDS_ERR_TYPE_MISMATCH_6 = 0xff09,
			EDS_ERR_ALREADY_INITIALIZED = 0xff0a,
			EDS_ERR_OBJECT_NOT_FOUND = 0xff0b,
			EDS_ERR_NOT_EXIST_OBJECT = 0xff0c,
			EDS_ERR_NOT_INITIALIZED = 0xff0d,
			ENST_NIF_EBASEWINDOWSDLL_LOAD = 0xff0e, // the parser's native library could not be loaded
			EDS_ERR_NOT_SUPPORTED = 0x7,

			EDS_ERR_INVALID_PARAMETER = 0x60,
			EDS_ERR_CODE_ = 0xffff,
			EDS_ERR_DOMAIN_ = 0x10000,
			EDS_ERR_DOMAIN_ReadUInt32 = 0x20000,
			EDS_ERR_DOMAIN_ReadUInt64 = 0x40000,
			EDS_ERR_DOMAIN_ReadBytes = 0x80000,
			EDS_ERR_DOMAIN_Deserialize = 0x100000,
			EDS_ERR_DOMAIN_CEdsContainer_HEAD = 0x200000,
			EDS_ERR_DOMAIN_CEdsContainer_DATA = 0x400000,
			EDS_ERR_DOMAIN_CEdsContainer_NWST = 0x800000,
			EDS_ERR_DOMAIN_CEdsContainer_WSET = 0x1000000,
			EDS_ERR_DOMAIN_CEdsContainer_NSET = 0x2000000,
			EDS_ERR_DOMAIN_CEdsContainer_ACTS = 0x4000000,
			EDS_ERR_DOMAIN_CEdsContainer = 0x8000000,
			EDS_ERR_DOMAIN_CEdsParse = 0x10000000,
		};

		/// <summary>
		/// This is passed to EdsCfpCreateRef together with an EdsAccess value to say how the file
		/// is opened or created.
		/// </summary>
		public enum EdsFileCreateDisposition : uint
		{
			CreateNew = 0,
			CreateAlways = 1,
			OpenExisting = 2,
			OpenAlways = 3,
			TruncateExsisting = 4,
		};

		public enum EdsAccess : uint
		{
			/// <summary>
			/// Read-access
			/// </summary>
			Read = 0,

			/// <summary>
			/// Write-Access
			/// </summary>
			Write = 1,

			/// <summary>
			/// Read-Write-Access
			/// </summary>
			ReadWrite = 2,
			/// <summary>
			/// This is uint.MaxValue; it is not one of the three access modes above.
			/// </summary>
			Error = 0xFFFFFFFF
		};

		/// <summary>
		/// The numeric value is what the native side sees, not the declaration order; for example,
		/// UInt8 is 6 although it is listed right after Int8 = 3.
		/// </summary>
		public enum EdsDataType : uint
		{
			/// <summary>
			/// Not used
			/// </summary>
			Unknown = 0,

			/// <summary>
			/// Bool
			/// </summary>
			Bool = 1,

			/// <summary>
			/// String
			/// </summary>
			String = 2,

			/// <summary>
			/// Int8_t
			/// </summary>
			Int8 = 3,

			/// <summary>
			/// Unsigned int8_t
			/// </summary>
			UInt8 = 6,

			/// <summary>
			/// Int16_t
			/// </summary>
			Int16 = 4,

			/// <summary>
			/// Unsigned int16_t
			/// </summary>
			UInt16 = 7,

			/// <summary>
			/// Int32_t
			/// </summary>
			Int32 = 8,

			/// <summary>
			/// Unsigned int32_t
			/// </summary>
			UInt32 = 9,

			/// <summary>
			/// Int64_t
			/// </summary>
			Int64 = 10,

			/// <summary>
			/// Unsigned int64_t
			/// </summary>
			UInt64 = 11,

			/// <summary>
			/// Float
			/// </summary>
			Float = 12,

			/// <summary>
			/// Double
			/// </summary>
			Double = 13,

			/// <summary>
			/// ByteBlock
			/// </summary>
			ByteBlock = 14,

			/// <summary>
			/// Rational
			/// </summary>
			Rational = 20,

			/// <summary>
			/// Point
			/// </summary>
			Point = 21,

			/// <summary>
			/// Rect
			/// </summary>
			Rect = 22,

			/// <summary>
			/// Time
			/// </summary>
			Time = 23,

			/// <summary>
			/// Array of Bool type
			/// </summary>
			Bool_Array = 30,

			/// <summary>
			/// Array of Int8_t type
			/// </summary>
			Int8_Array = 31,

			/// <summary>
			/// Array of Int16_t type
			/// </summary>
			Int16_Array = 32,

			/// <summary>
			/// Array of Int32_t type
			/// </summary>
			Int32_Array = 33,

			/// <summary>
			/// Array of UInt8_t type
			/// </summary>
			UInt8_Array = 34,

			/// <summary>
			/// Array of UInt16_t type
			/// </summary>
			UInt16_Array = 35,

			/// <summary>
			/// Array of UInt32_t type
			/// </summary>
			UInt32_Array = 36,

			/// <summary>
			/// Array of Rational type
			/// </summary>
			Rational_Array = 37,

			/// <summary>
			/// Focus information
			/// </summary>
			FocusInfo = 101,

			/// <summary>
			/// Picture Style Description
			/// </summary>
			PictureStyleDesc = 102,

			/// <summary>
			/// Main container
			/// </summary>
			MainContainer = 103,

			/// <summary>
			/// Array of MainContainer type
			/// </summary>
			MainContainer_Array = 104,

			/// <summary>
			/// Bool type container
			/// </summary>
			BoolContainer = 105,

			/// <summary>
			/// String type container
			/// </summary>
			StringContainer = 106,
			/// <summary>
			/// The three container types below are the ones the typed overloads in this file pass:
			/// BytesContainer for byte[], UInt32Container for uint and bool, and UInt64Container
			/// for UInt64.
			/// </summary>
			BytesContainer = 107,
			UInt32Container = 108,

			UInt64Container = 109
		};
		#endregion
		
		/// <summary>
		/// Sequential layout keeps the fields in declared order. All three are 4-byte values (an
		/// int-backed enum, a UInt32 and a uint-backed enum), so Marshal.SizeOf gives 12, the
		/// stride GetContainerDesc uses to walk the native array.
		/// </summary>
		[StructLayoutAttribute(LayoutKind.Sequential)]
		public struct EdsContainerDesc
		{
			public ContainerID id;
			public UInt32 size;
			public EdsDataType type;
		};

		public static UInt32 ContainerVersionTest = 9999;

		#region imports
		[DllImport(IMPORT_LIB)]
		public static extern ErrorCode EdsCfpRetain(nint inRef);

		[DllImport(IMPORT_LIB)]
		public static extern ErrorCode EdsCfpRelease(nint inRef);

		[DllImport(IMPORT_LIB)]
		public static extern ErrorCode EdsCfpInitialize();

		[DllImport(IMPORT_LIB)]
		public static extern ErrorCode EdsCfpTerminate();

		/// <summary>
		/// With no CharSet set, DllImport marshals the file name as an ANSI string, so characters
		/// outside the system code page may not survive the call.
		/// </summary>
		[DllImport(IMPORT_LIB)]
		public static extern ErrorCode EdsCfpCreateRef(
			String inFileName,
			EdsFileCreateDisposition inCreateDisposition,
			EdsAccess inDesiredAccess,
			out IntPtr outRef);

		[DllImport(IMPORT_LIB)]
		public static extern ErrorCode EdsCfpCreateEmptyRef(
			Int32 version,
			out IntPtr outRef);

		/// <summary>
		/// This raw-pointer form is wrapped by the byte[] overload in the utils region, which
		/// copies the array into unmanaged memory first.
		/// </summary>
		[DllImport(IMPORT_LIB)]
		public static extern ErrorCode EdsCfpCreateRefFromUserBuffer(IntPtr inUserBuffer, uint inBufferSize, out IntPtr outParse);

		[DllImport(IMPORT_LIB)]
		public static extern ErrorCode EdsCfpReflectProperty(IntPtr inRef);

		[DllImport(IMPORT_LIB)]
		public static extern ErrorCode EdsCfpSerialize(IntPtr inRef, IntPtr outRef, Int32 inSize);

		/// <summary>
		/// The returned size is the buffer length that EdsCfpSerialize must then be given;
		/// Serialize performs the two calls in that order.
		/// </summary>
		[DllImport(IMPORT_LIB)]
		public static extern ErrorCode EdsCfpGetSerializeSize(IntPtr inRef, out Int32 outSize);


		[DllImport(IMPORT_LIB)]
		public static extern ErrorCode EdsCfpCreateContainer(IntPtr inRef, ContainerID inId, out IntPtr outRef);

		[DllImport(IMPORT_LIB)]
		public static extern ErrorCode EdsCfpCreateContainerWithSubID(IntPtr inRef, ContainerID inId, out IntPtr outRef, ContainerID subID);

		[DllImport(IMPORT_LIB)]
		public static extern ErrorCode EdsCfpGetContainer(IntPtr inRef, ContainerID inId, out IntPtr outRef);

		/// <summary>
		/// The count this returns is what GetContainerDesc needs as inNums to size its buffer.
		/// </summary>
		[DllImport(IMPORT_LIB)]
		public static extern ErrorCode EdsCfpGetContainerDescCount(IntPtr inRef, out Int32 outNum);

		/// <summary>
		/// inSize is a byte count, not an element count; GetContainerDesc passes 12 times the
		/// number of descriptors.
		/// </summary>
		[DllImport(IMPORT_LIB)]
        		public static extern ErrorCode EdsCfpGetContainerDesc(IntPtr inRef, UInt32 inSize, IntPtr outRef);

		[DllImport(IMPORT_LIB)]
		public static extern ErrorCode EdsCfpSetContainer(IntPtr inRef, ContainerID inId, IntPtr inSetRef);

		[DllImport(IMPORT_LIB)]
		public static extern ErrorCode EdsCfpGetContainerAtIndex(IntPtr inRef, ContainerID inId, Int32 inIndex, out IntPtr outRef);

		[DllImport(IMPORT_LIB)]
		public static extern ErrorCode EdsCfpSetContainerAtIndex(IntPtr inRef, ContainerID inId, Int32 inIndex, IntPtr inSetRef);


		/// <summary>
		/// This is the untyped native entry point. The overloads below choose inType and inSize to
		/// match the managed type they fill.
		/// </summary>
		[DllImport(IMPORT_LIB)]
		public static extern ErrorCode EdsCfpGetContainerData(IntPtr inRef, ContainerID inId, EdsDataType inType, UInt32 inSize, IntPtr outData);

		[DllImport(IMPORT_LIB)]
		public static extern ErrorCode EdsCfpGetContainerDataType(IntPtr inRef, ContainerID inId, out EdsDataType outType);

		/// <summary>
		/// The byte[] overload reads exactly inBytes.Length bytes, so this size can be used to
		/// allocate that array beforehand.
		/// </summary>
		[DllImport(IMPORT_LIB)]
		public static extern ErrorCode EdsCfpGetContainerDataSize(IntPtr inRef, ContainerID inId, out UInt32 outSize);

		[DllImport(IMPORT_LIB)]
		public static extern ErrorCode EdsCfpSetContainerData(IntPtr inRef, ContainerID inId, EdsDataType inType, UInt32 inSize, IntPtr inData);


		/// <summary>
		/// Both pointers must point to writable memory; GetAESKey supplies 16-byte blocks for each.
		/// </summary>
		[DllImport(IMPORT_LIB)]
		public static extern ErrorCode EdsCfpGetAESKey(IntPtr outKey, IntPtr outIv);
		#endregion
		
		#region utils
		/// <summary>
		/// The unmanaged copy exists only for the duration of the native call and is freed right
		/// after, whatever the result. A null array throws at .Length before any allocation.
		/// </summary>
		public static ErrorCode EdsCfpCreateRefFromUserBuffer(byte[] inBytes, out IntPtr outParse)
		{
			int size = inBytes.Length;

			IntPtr ptr = Marshal.AllocHGlobal(size);
			Marshal.Copy(inBytes, 0, ptr, size);

			var e=EdsCfpCreateRefFromUserBuffer(ptr, (uint)size, out outParse);
			Marshal.FreeHGlobal(ptr);
			return e;
		}

		/// <summary>
		/// This is a two-step call: query the size, then serialize into a block of exactly that
		/// size. For example, a size of 128 gives a 128-byte block that is copied into a new
		/// byte[128].
		/// </summary>
		public static ErrorCode Serialize(IntPtr inRef, out byte[] outBytes)
		{
			ErrorCode err = ErrorCode.EDS_ERR_CODE_;
			outBytes = null;
			Int32 size;
			err = EdsCfpGetSerializeSize(inRef, out size);

			// If the size query fails, nothing is allocated and outBytes stays null.
			if (err != ErrorCode.EDS_ERR_OK)
			{
				return err;
			}

			IntPtr ptr = Marshal.AllocHGlobal(size);
			err = EdsCfpSerialize(inRef, ptr, size);

			// If serialization fails, outBytes stays null but the block is still freed below.
			if (err == ErrorCode.EDS_ERR_OK)
			{
				outBytes = new byte[size];
				Marshal.Copy(ptr, outBytes, 0, size);

			}
			Marshal.FreeHGlobal(ptr);

			return err;
		}

		/// <summary>
		/// Descriptors are read from one contiguous native array. For example, inNums = 3 allocates
		/// 36 bytes and reads entries at offsets 0, 12 and 24.
		/// </summary>
		public static ErrorCode GetContainerDesc(IntPtr inRef, Int32 inNums, out NIFParseWrap.EdsContainerDesc[] outDescs)
		{
			ErrorCode err = ErrorCode.EDS_ERR_CODE_;
			int size = Marshal.SizeOf(typeof(NIFParseWrap.EdsContainerDesc));
			int totalsize = size * inNums;

			// The array is created before the native call, so on failure the caller gets inNums
			// default entries (id kEdsContainerID_Uknown, size 0, type Unknown) rather than null.
			outDescs = new NIFParseWrap.EdsContainerDesc[inNums];
			IntPtr ptr = Marshal.AllocHGlobal(totalsize);
			err = NIFParseWrap.EdsCfpGetContainerDesc(inRef, (uint)totalsize, ptr);

			if (err == ErrorCode.EDS_ERR_OK)
			{
				for (int i = 0; i < inNums; i++)
				{
					IntPtr p1 = ptr + i * size;
					outDescs[i] = Marshal.PtrToStructure<NIFParseWrap.EdsContainerDesc>(p1);
				}
			}
			Marshal.FreeHGlobal(ptr);

			return err;
		}
		#region overload methods for each data type

		#region BytesContainer
		/// <summary>
		/// The caller fixes the request size by presizing inBytes. The array is refilled from the
		/// unmanaged block whatever the native result is, so check the returned code before using
		/// the bytes.
		/// </summary>
		public static ErrorCode EdsCfpGetContainerData(IntPtr inRef, ContainerID inId, ref byte[] inBytes)
		{
			int size = inBytes.Length;

			IntPtr ptr = Marshal.AllocHGlobal(size);
			var e = EdsCfpGetContainerData(inRef, inId, EdsDataType.BytesContainer, (uint)size, ptr);

			Marshal.Copy(ptr, inBytes, 0, size);
			Marshal.FreeHGlobal(ptr);
			return e;
		}
		#endregion

		#region UInt32
		/// <summary>
		/// The 4 bytes are read as an Int32 and reinterpreted as uint. In the default unchecked
		/// context the bits are kept, so a stored 0xFFFFFFFF read as -1 comes back as 4294967295.
		/// </summary>
		public static ErrorCode EdsCfpGetContainerData(IntPtr inRef, ContainerID inId, out uint outInt32Data)
		{
			int size = sizeof(UInt32);

			IntPtr ptr = Marshal.AllocHGlobal(size);
			var e = EdsCfpGetContainerData(inRef, inId, EdsDataType.UInt32Container, (uint)size, ptr);
			outInt32Data = (uint)Marshal.ReadInt32(ptr);
			Marshal.FreeHGlobal(ptr);
			return e;
		}
		#endregion

		#region UInt64
		public static ErrorCode EdsCfpGetContainerData(IntPtr inRef, ContainerID inId, out UInt64 outInt64Data)
		{
			int size = sizeof(UInt64);
			IntPtr ptr = Marshal.AllocHGlobal(size);
			var e = EdsCfpGetContainerData(inRef, inId, EdsDataType.UInt64Container, (uint)size, ptr);
			// As in the uint getter, the signed 64-bit read is reinterpreted bit for bit, so
			// values above Int64.MaxValue survive the cast.
			outInt64Data = (UInt64)Marshal.ReadInt64(ptr);
			Marshal.FreeHGlobal(ptr);
			return e;
		}
		#endregion

		#region bool
		/// <summary>
		/// A bool is stored as a UInt32Container holding 1 or 0, so it reads back through the uint
		/// overload rather than as a separate bool type.
		/// </summary>
		public static ErrorCode EdsCfpSetContainerData(IntPtr inRef, ContainerID inId, bool inBool)
		{
			return EdsCfpSetContainerData(inRef, inId, inBool ? (uint)0x1 : (uint)0x0);
		}
		#endregion

		#region UInt32
		public static ErrorCode EdsCfpSetContainerData(IntPtr inRef, ContainerID inId, uint inData)
		{
			int size = sizeof(uint);
			IntPtr ptr = Marshal.AllocHGlobal(size);
			// The uint is written through its signed Int32 bit pattern, which keeps every bit for
			// values above Int32.MaxValue.
			Marshal.WriteInt32(ptr, (int)inData);
			var e = EdsCfpSetContainerData(inRef, inId, EdsDataType.UInt32Container, (uint)size, ptr);
			Marshal.FreeHGlobal(ptr);
			return e;
		}
		#endregion

		#region UInt64
		public static ErrorCode EdsCfpSetContainerData(IntPtr inRef, ContainerID inId, UInt64 inData)
		{
			int size = sizeof(UInt64);
			IntPtr ptr = Marshal.AllocHGlobal(size);
			// The same bit-preserving cast applies here for 64-bit values.
			Marshal.WriteInt64(ptr, (Int64)inData);
			var e = EdsCfpSetContainerData(inRef, inId, EdsDataType.UInt64Container, (uint)size, ptr);
			Marshal.FreeHGlobal(ptr);
			return e;
		}
		#endregion
		#endregion
		#endregion

		/// <summary>
		/// The key and IV are both 16 bytes, the size of an AES-128 key and an AES block. The
		/// native result is returned, so the arrays only hold a usable key and IV when it is
		/// EDS_ERR_OK.
		/// </summary>
		public static ErrorCode GetAESKey(out byte[] key, out byte[] iv)
		{
			ErrorCode err = ErrorCode.EDS_ERR_OK;
			int ivNum = 16;
			int keyNum = 16;

			key = new byte[ivNum];
			iv = new byte[keyNum];

			// The native side writes into these unmanaged blocks, and the loop below copies 16
			// bytes from each before both are freed.
			IntPtr keyPtr = Marshal.AllocHGlobal(keyNum);
			IntPtr ivPtr =Marshal.AllocHGlobal(ivNum);
			err = EdsCfpGetAESKey(keyPtr, ivPtr);
			for (int i = 0; i < 16; i++)
			{
				key[i] = Marshal.ReadByte(keyPtr, i);
				iv[i] = Marshal.ReadByte(ivPtr, i);
			}

			Marshal.FreeHGlobal(keyPtr);
			Marshal.FreeHGlobal(ivPtr);
			return err;
		}
	}
}
