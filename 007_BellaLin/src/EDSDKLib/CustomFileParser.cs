/*
 * Wraps one native custom-file parse reference, held in parseRef, behind create, property get/set
 * and release calls into EdsCFParse. A static instance count shared by all instances drives
 * library setup: the first constructor initializes the parse library, and the finalizer that
 * brings the count back to zero terminates it. A caller first calls one of the Create overloads,
 * which releases any held reference before making a new one, then reads or writes properties, may
 * call ReflectProperty, and ends with Dispose. Scalar and string values pass straight to the
 * native overloads, while arrays and structures are staged in buffers from Marshal.AllocHGlobal
 * that each method frees before returning.
 */
using static EDSDKLib.EDSDK;
using System;
using System.Runtime.InteropServices;

namespace EDSDKLib
{
    /// <summary>
    /// クラス化したカスタムイメージのパース処理
    /// </summary>
    public class CustomFileParser : IDisposable
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CustomFileParser() {
            //一回目にLoadCustomFileParseしているかチェック
            if (count++ == 0)
            {
                //カスタムパース機能初期化
                uint error = EdsCFParse.EdsCfpInitialize();
            }
            // Starts with no reference, so IsEmpty is true and every property call passes
            // IntPtr.Zero to EdsCFParse until a Create overload has stored a handle.
            parseRef = IntPtr.Zero;
        }
        /// <summary>
        /// デストラクタ
        /// </summary>
        ~CustomFileParser() {
            // 最後の生成された参照なら開放する
            if (--count == 0)
            {
                // Reached only when the pre-decrement brings the shared count to zero, that is,
                // when the last live instance is finalized. Dispose never touches the count, so
                // this runs on finalization whether or not the instance was disposed. The returned
                // error is not used.
                uint error = EdsCFParse.EdsCfpTerminate();
            }
        }

        #region property

        /// <summary>
        /// Raw native handle for callers that need to call EdsCFParse directly; it is IntPtr.Zero
        /// before any Create and after Dispose, and after a failed Create it holds whatever the
        /// native create call wrote.
        /// </summary>
        public IntPtr ParseRef {
            get { return parseRef; }
        }

        #endregion

        #region constructor

        /// <summary>
        /// 空参照であるかどうかを判定する
        /// </summary>
        /// <returns>true if empty</returns>
        public Boolean IsEmpty() {
            // Checks only the held pointer, not whether the last Create call returned success.
            return parseRef == IntPtr.Zero;
        }

        #endregion

        #region operation

        /// <summary>
        /// ファイルを参照し、指定したパース参照を作成する。
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>エラーコード</returns>
        public uint Create(String fileName) {
            // すでに作成済みなら解放する
            if (parseRef != IntPtr.Zero)
            {
                // Releases the earlier reference first so calling Create again on the same
                // instance does not keep the previous native object; the release error is ignored.
                uint error = EdsCFParse.EdsCfpRelease(parseRef);
            }
            // Cleared before the create call so parseRef never refers to the object that was just
            // released.
            parseRef = IntPtr.Zero;
            // パース参照を生成する
            IntPtr parse;
            // This overload is fixed to opening an existing file for reading; the three-argument
            // overload lets the caller pick other dispositions or access modes.
            uint err = EdsCFParse.EdsCfpCreateRef(fileName, EdsFileCreateDisposition.OpenExisting,
                EdsAccess.Read, out parse);
            // Stored regardless of err, so after a failure parseRef holds whatever the native call
            // wrote to parse; the returned code, not IsEmpty, tells whether the create worked.
            parseRef = parse;
            return err;
        }

        /// <summary>
        /// ファイルを参照し、指定したパース参照を作成する。
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="disposition">ファイルのオープン方法</param>
        /// <param name="access">ファイルのアクセス方法</param>
        /// <returns>エラーコード</returns>
        public uint Create(String fileName, EdsFileCreateDisposition disposition, EdsAccess access) {
            // すでに作成済みなら解放する
            if (parseRef != IntPtr.Zero)
            {
                uint error = EdsCFParse.EdsCfpRelease(parseRef);
            }
            parseRef = IntPtr.Zero;
            // パース参照を生成する
            IntPtr parse;
            // Same release-then-create order as the file overload, but disposition and access come
            // from the caller unchanged.
            uint err = EdsCFParse.EdsCfpCreateRef(fileName, disposition, access, out parse);
            parseRef = parse;
            return err;
        }

        /// <summary>
        /// パース参照を生成する
        /// </summary>
        /// <param name="type">作成するパース参照のデータ形式</param>
        /// <param name="param">データに渡す任意パラメータ</param>
        /// <returns>エラーコード</returns>
        public uint Create(EdsCFParse.TYPE type, int param) {
            // すでに作成済みなら解放する
            if (parseRef != IntPtr.Zero)
            {
                uint error = EdsCFParse.EdsCfpRelease(parseRef);
            }
            parseRef = IntPtr.Zero;
            // パース参照を生成する
            IntPtr parse;
            // Creates a reference with no backing file, in the data format given by type, passing
            // param through unchanged.
            uint err = EdsCFParse.EdsCfpCreateEmptyRef(type, param, out parse);
            parseRef = parse;
            return err;
        }

        /// <summary>
        /// UInt32型のプロパティを取得する
        /// </summary>
        /// <param name="inPropertyID">プロパティ</param>
        /// <param name="inParam">任意パラメータ</param>
        /// <param name="outPropertyData">プロパティデータ</param>
        /// <returns>エラーコード</returns>
        public uint GetProperty(uint inPropertyID, int inParam, out uint outPropertyData) {
            // Thin pass-through: the EdsCFParse overload chosen by the out parameter's type
            // handles the marshalling, so no buffer is allocated here, and likewise for the byte,
            // short and string readers below.
            return EdsCFParse.EdsCfpGetPropertyData(parseRef, inPropertyID, inParam, out outPropertyData);
        }

        /// <summary>
        /// Byte型のプロパティを取得する
        /// </summary>
        /// <param name="inPropertyID">プロパティ</param>
        /// <param name="inParam">任意パラメータ</param>
        /// <param name="outPropertyData">プロパティデータ</param>
        /// <returns>エラーコード</returns>
        public uint GetProperty(uint inPropertyID, int inParam, out byte outPropertyData) {
            return EdsCFParse.EdsCfpGetPropertyData(parseRef, inPropertyID, inParam, out outPropertyData);
        }

        /// <summary>
        /// Short型のプロパティを取得する
        /// </summary>
        /// <param name="inPropertyID">プロパティ</param>
        /// <param name="inParam">任意パラメータ</param>
        /// <param name="outPropertyData">プロパティデータ</param>
        /// <returns>エラーコード</returns>
        public uint GetProperty(uint inPropertyID, int inParam, out short outPropertyData) {
            return EdsCFParse.EdsCfpGetPropertyData(parseRef, inPropertyID, inParam, out outPropertyData);
        }

        public uint GetProperty(uint inPropertyID, int inParam, out string outPropertyData) {
            return EdsCFParse.EdsCfpGetPropertyData(parseRef, inPropertyID, inParam, out outPropertyData);
        }
        /// <summary>
        /// byte型のプロパティを取得する
        /// </summary>
        /// <param name="inPropertyID">プロパティ</param>
        /// <param name="inParam">任意パラメータ</param>
        /// <param name="propertyData">プロパティデータ</param>
        /// <returns>エラーコード</returns>
        public uint GetProperty(uint inPropertyID, int inParam, out byte[] propertyData) {
            EdsDataType dataType = EdsDataType.Unknown;
            // Stays null when the size query fails, so callers can tell that case apart from a
            // returned array.
            propertyData = null;
            int size = 0;
            // プロパティサイズを取得する
            uint err = EdsCFParse.EdsCfpGetPropertySize(parseRef, inPropertyID, inParam, out dataType, out size);
            if (err == EDSDK.EDS_ERR_OK)
            {
                // Buffer of exactly the size the native side reported; a reported size of 12
                // allocates 12 bytes and yields a 12-element array.
                IntPtr ptr = Marshal.AllocHGlobal(size);
                // プロパティを取得する
                err = EdsCFParse.EdsCfpGetPropertyData(parseRef, inPropertyID, inParam, size, ptr);
                // The array is built and filled whether or not the data call succeeded; only the
                // returned code tells whether its bytes are the property value.
                propertyData = new byte[size];
                Marshal.Copy(ptr, propertyData, 0, propertyData.Length);
                // メモリ解放
                Marshal.FreeHGlobal(ptr);
            }
            return err;
        }

        /// <summary>
        /// EdsPictureStyleDesc型のプロパティを取得する
        /// </summary>
        /// <param name="inPropertyID">プロパティ</param>
        /// <param name="inParam">任意パラメータ</param>
        /// <param name="outPropertyData">プロパティデータ</param>
        /// <returns>エラーコード</returns>
        public uint GetProperty(uint inPropertyID, int inParam, ref EdsPictureStyleDesc outPropertyData) {
            // Buffer sized from the managed layout of EdsPictureStyleDesc; the native call fills
            // it and PtrToStructure copies it into the ref argument.
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(EdsPictureStyleDesc)));
            uint err = EdsCFParse.EdsCfpGetPropertyData(parseRef, inPropertyID, inParam, Marshal.SizeOf(typeof(EdsPictureStyleDesc)), ptr);
            // The conversion runs even when err is not OK, so the ref argument is overwritten in
            // every case.
            outPropertyData = (EdsPictureStyleDesc)Marshal.PtrToStructure(ptr, typeof(EdsPictureStyleDesc));
            Marshal.FreeHGlobal(ptr);
            return err;
        }

        /// <summary>
        /// EdsRational型のプロパティを取得する
        /// </summary>
        /// <param name="inPropertyID">プロパティ</param>
        /// <param name="inParam">任意パラメータ</param>
        /// <param name="outPropertyData">プロパティデータ</param>
        /// <returns>エラーコード</returns>
        public uint GetProperty(uint inPropertyID, int inParam, ref EdsRational outPropertyData) {
            // Sized from the passed value; because the parameter type is fixed, this equals the
            // unmanaged size of EdsRational.
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(outPropertyData));
            uint err = EdsCFParse.EdsCfpGetPropertyData(parseRef, inPropertyID, inParam, Marshal.SizeOf(outPropertyData), ptr);
            outPropertyData = (EdsRational)Marshal.PtrToStructure(ptr, typeof(EdsRational));
            Marshal.FreeHGlobal(ptr);
            return err;
        }

        /// <summary>
        /// EdsCfpLensInfo型のプロパティを取得する
        /// </summary>
        /// <param name="inPropertyID">プロパティ</param>
        /// <param name="inParam">任意パラメータ</param>
        /// <param name="outPropertyData">プロパティデータ</param>
        /// <returns>エラーコード</returns>
        public uint GetProperty(uint inPropertyID, int inParam, ref EdsCFParse.EdsCfpLensInfo outPropertyData) {
            // Same allocate, fill, copy and free sequence for the lens information structure
            // defined in EdsCFParse.
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(outPropertyData));
            uint err = EdsCFParse.EdsCfpGetPropertyData(parseRef, inPropertyID, inParam, Marshal.SizeOf(outPropertyData), ptr);
            outPropertyData = (EdsCFParse.EdsCfpLensInfo)Marshal.PtrToStructure(ptr, typeof(EdsCFParse.EdsCfpLensInfo));
            Marshal.FreeHGlobal(ptr);
            return err;
        }

        /// <summary>
        /// int型配列のプロパティを取得する
        /// </summary>
        /// <param name="inPropertyID">プロパティ</param>
        /// <param name="inParam">任意パラメータ</param>
        /// <param name="propertyData">プロパティデータ</param>
        /// <returns>エラーコード</returns>
        public uint GetProperty(uint inPropertyID, int inParam, ref int[] propertyData) {
            // The caller's array length sets how much is requested: an int[4] asks for 4 × 4 = 16
            // bytes. An empty array throws at propertyData[0] before any native call, and a null
            // array throws there too.
            int size = Marshal.SizeOf(propertyData[0]) * propertyData.Length;
            IntPtr ptr = Marshal.AllocHGlobal(size);
            uint err = EdsCFParse.EdsCfpGetPropertyData(parseRef, inPropertyID, inParam, size, ptr);
            // Copies exactly propertyData.Length ints back into the same array, replacing its
            // contents in place.
            Marshal.Copy(ptr, propertyData, 0, propertyData.Length);
            Marshal.FreeHGlobal(ptr);
            return err;
        }

        /// <summary>
        /// 指定したプロパティを取得する。
        /// </summary>
        /// <param name="inPropertyID">プロパティID</param>
        /// <param name="inParam">任意パラメータ</param>
        /// <param name="propertyData">該当プロパティ値</param>
        /// <returns>エラーコード</returns>
        public uint GetPropertyBytes(uint inPropertyID, int inParam, ref byte[] propertyData) {
            // Byte counterpart of the int[] reader: each byte is 1, so a byte[8] requests 8 bytes;
            // the array must already exist and be non-empty.
            int size = Marshal.SizeOf(propertyData[0]) * propertyData.Length;
            IntPtr ptr = Marshal.AllocHGlobal(size);
            uint err = EdsCFParse.EdsCfpGetPropertyData(parseRef, inPropertyID, inParam, size, ptr);
            Marshal.Copy(ptr, propertyData, 0, propertyData.Length);
            Marshal.FreeHGlobal(ptr);
            return err;
        }

        /// <summary>
        /// EdsUsersetData型のプロパティを取得する
        /// </summary>
        /// <param name="inPropertyID">プロパティ</param>
        /// <param name="inParam">任意パラメータ</param>
        /// <param name="propertyData">プロパティデータ</param>
        /// <returns>エラーコード</returns>
        public uint GetProperty(uint inPropertyID, int inParam, ref EdsUsersetData propertyData) {
            EdsDataType dataType = EdsDataType.Unknown;
            int size = 0;
            // プロパティサイズを取得する
            uint err = EdsCFParse.EdsCfpGetPropertySize(parseRef, inPropertyID, inParam, out dataType, out size);
            // Converts only when both the size query and the data call succeed; otherwise
            // propertyData keeps whatever the caller passed in.
            if (err == EDSDK.EDS_ERR_OK)
            {
                IntPtr ptr = Marshal.AllocHGlobal(size);
                // プロパティを取得する
                err = EdsCFParse.EdsCfpGetPropertyData(parseRef, inPropertyID, inParam, size, ptr);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    // EDSDK.MarshalPtrToUsersetData reads the raw buffer into the structure before
                    // the buffer is freed on the next step.
                    propertyData = EDSDK.MarshalPtrToUsersetData(ptr);
                }
                Marshal.FreeHGlobal(ptr);
            }
            return err;
        }

        /// <summary>
        /// プロパティサイズを取得する
        /// </summary>
        /// <param name="inPropertyID">プロパティ</param>
        /// <param name="inParam">任意パラメータ</param>
        /// <param name="outDataType">プロパティ値の型</param>
        /// <param name="outSize">プロパティサイズ</param>
        /// <returns>エラーコード</returns>
        public uint GetPropertySize(uint inPropertyID, int inParam, out EdsDataType outDataType, out int outSize) {
            // Lets callers size arrays for the ref int[] reader and GetPropertyBytes, which take
            // the request size from the array they are given.
            return EdsCFParse.EdsCfpGetPropertySize(parseRef, inPropertyID, inParam, out outDataType, out outSize);
        }

        /// <summary>
        /// プロパティディスクリプタを取得する
        /// </summary>
        /// <param name="inPropertyID">プロパティ</param>
        /// <param name="outPropertyDesc">プロパティディスクリプタ</param>
        /// <returns>エラーコード</returns>
        public uint GetPropertyDesc(uint inPropertyID, out EdsPropertyDesc outPropertyDesc) {
            // Unlike the data calls, the descriptor lookup takes no inParam.
            return EdsCFParse.EdsCfpGetPropertyDesc(parseRef, inPropertyID, out outPropertyDesc);
        }

        /// <summary>
        /// int配列のプロパティを設定する
        /// </summary>
        /// <param name="inPropertyID">プロパティ</param>
        /// <param name="inParam">任意パラメータ</param>
        /// <param name="propertyData">プロパティデータ</param>
        /// <returns>エラーコード</returns>
        public uint SetProperty(uint inPropertyID, int inParam, int[] propertyData) {
            // Byte count is 4 per element, so an int[3] sends 12 bytes; an empty or null array
            // throws before the native call.
            int size = Marshal.SizeOf(propertyData[0]) * propertyData.Length;
            return EdsCFParse.EdsCfpSetPropertyData(parseRef, inPropertyID, inParam, size, propertyData);
        }

        /// <summary>
        /// String型のプロパティを設定する
        /// </summary>
        /// <param name="inPropertyID">プロパティ</param>
        /// <param name="inParam">任意パラメータ</param>
        /// <param name="propertyData">プロパティデータ</param>
        /// <returns>エラーコード</returns>
        public uint SetProperty(uint inPropertyID, int inParam, string propertyData) {
            // Size passed is the character count plus one, so "ABC" is sent with a size of 4.
            return EdsCFParse.EdsCfpSetPropertyData(parseRef, inPropertyID, inParam, propertyData.Length + 1, propertyData);
        }

        /// <summary>
        /// byte配列のプロパティを設定する
        /// </summary>
        /// <param name="inPropertyID">プロパティ</param>
        /// <param name="inParam">任意パラメータ</param>
        /// <param name="propertyData">プロパティデータ</param>
        /// <returns>エラーコード</returns>
        public uint SetProperty(uint inPropertyID, int inParam, byte[] propertyData) {
            // Size equals the array length since each byte is 1; the array must be non-empty.
            int size = Marshal.SizeOf(propertyData[0]) * propertyData.Length;
            return EdsCFParse.EdsCfpSetPropertyData(parseRef, inPropertyID, inParam, size, propertyData);
        }

        /// <summary>
        /// 構造体型のプロパティを設定する
        /// </summary>
        /// <param name="inPropertyID">プロパティ</param>
        /// <param name="inParam">任意パラメータ</param>
        /// <param name="propertyData">プロパティデータ</param>
        /// <returns>エラーコード</returns>
        public uint SetProperty(uint inPropertyID, int inParam, Object propertyData) {
            // Marshal.SizeOf on the boxed value gives the unmanaged size of its runtime type.
            // Value types with no more specific overload here, such as uint, also land in this
            // overload and are sent with their own size, 4 bytes for a uint.
            int size = Marshal.SizeOf(propertyData);
            return EdsCFParse.EdsCfpSetPropertyData(parseRef, inPropertyID, inParam, size, propertyData);
        }

        /// <summary>
        /// EdsUsersetData型のプロパティを設定する
        /// </summary>
        /// <param name="inPropertyID">プロパティ</param>
        /// <param name="inParam">任意パラメータ</param>
        /// <param name="userdata">プロパティデータ</param>
        /// <returns>エラーコード</returns>
        public uint SetProperty(uint inPropertyID, int inParam, EdsUsersetData userdata) {
            // Converts the structure with EDSDK.CnvUsersetData and sends the result through
            // whichever SetProperty overload matches the converted type.
            return this.SetProperty(inPropertyID, inParam, EDSDK.CnvUsersetData(userdata));
        }

        /// <summary>
        /// byte型のプロパティを設定する
        /// </summary>
        /// <param name="inPropertyID">プロパティ</param>
        /// <param name="inParam">任意パラメータ</param>
        /// <param name="propertyData">プロパティデータ</param>
        /// <returns>エラーコード</returns>
        public uint SetProperty(uint inPropertyID, int inParam, byte propertyData) {
            int size = Marshal.SizeOf(propertyData);
            // The explicit cast to object selects the native overload that takes an object;
            // Marshal.SizeOf gives 1 for a byte.
            return EdsCFParse.EdsCfpSetPropertyData(parseRef, inPropertyID, inParam, size, (object)propertyData);
        }

        /// <summary>
        /// short型のプロパティを設定する
        /// </summary>
        /// <param name="inPropertyID">プロパティ</param>
        /// <param name="inParam">任意パラメータ</param>
        /// <param name="propertyData">プロパティデータ</param>
        /// <returns>エラーコード</returns>
        public uint SetProperty(uint inPropertyID, int inParam, short propertyData) {
            int size = Marshal.SizeOf(propertyData);
            // Same routing as the byte setter, with a size of 2.
            return EdsCFParse.EdsCfpSetPropertyData(parseRef, inPropertyID, inParam, size, (object)propertyData);
        }

        /// <summary>
        /// プロパティを反映する
        /// </summary>
        /// <returns>エラーコード</returns>
        public uint ReflectProperty() {
            // Takes no property ID and acts on the whole reference, after the SetProperty calls
            // have been made on it.
            return EdsCFParse.EdsCfpReflectProperty(parseRef);
        }

        /// <summary>
        /// リソース解放処理
        /// </summary>
        public void Dispose() {
            // リソース開放解放
            if (parseRef != IntPtr.Zero)
            {
                // Releases and zeroes the reference, so a second Dispose or a later Create finds
                // nothing to free; the shared instance count and library termination stay with the
                // finalizer.
                uint error = EdsCFParse.EdsCfpRelease(parseRef);
            }
            parseRef = IntPtr.Zero;
        }

        #endregion

        #region private field

        /// <summary>
        /// Shared by every instance: the constructor's post-increment sees 0 only for the first
        /// instance, and the finalizer's pre-decrement reaches 0 only when every instance has been
        /// finalized.
        /// </summary>
        static int count;                               //!<生成済みEdsCFParseクラスのインスタンス数

        /// <summary>
        /// Owned by this instance; it is freed only by Dispose or by a following Create, never by
        /// the finalizer.
        /// </summary>
        IntPtr parseRef = IntPtr.Zero;                  //!<保持オブジェクトへの参照

        #endregion
    }
}
