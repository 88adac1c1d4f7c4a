/*
 * Wraps one native image reference built from an EdsStream and exposes EDSDK image calls on it:
 * image info, rendering into a stream, preview caching, property reads and writes, and applying
 * property changes. Create releases any reference already held before building a new one, and
 * Dispose releases it and zeroes the field; the finalizer calls Dispose, so an undisposed instance
 * still releases its reference when collected. Structure and array properties go through an
 * unmanaged buffer that each such method allocates and frees, while scalar and string values go
 * straight to the EDSDK overloads.
 */
using static EDSDKLib.EDSDK;
using System;
using System.Runtime.InteropServices;

namespace EDSDKLib
{
    /// <summary>
    /// クラス化したイメージ処理
    /// </summary>
    public class EdsImage : IDisposable
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EdsImage() {
            // Starts empty; any call made before Create passes IntPtr.Zero to EDSDK.
            imageRef = IntPtr.Zero;
        }
        /// <summary>
        /// デストラクタ
        /// </summary>
        ~EdsImage() {
            // Releases the native reference if Dispose was never called; because Dispose zeroes
            // the field, running both does not release twice.
            Dispose();
        }

        #region property

        /// <summary>
        /// Raw handle for direct EDSDK calls, as EdsImageTools does when it renders the resize
        /// image through EDSDK.EdsGetImage.
        /// </summary>
        public IntPtr ImageRef {
            get { return this.imageRef; }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 空参照であるかどうかを判定する
        /// </summary>
        /// <returns>空参照ならばtrue</returns>
        public Boolean IsEmpty() {
            return this.imageRef == IntPtr.Zero;
        }

        #endregion

        #region 処理

        /// <summary>
        /// 参照からイメージを取得し、指定したイメージ参照を作成する。
        /// </summary>
        /// <param name="stream">イメージストリーム</param>
        /// <returns>エラーコード</returns>
        public uint Create(EdsStream stream) {
            // すでに作成済みなら解放する
            if (this.imageRef != IntPtr.Zero)
            {
                // Frees the earlier reference so reusing the instance does not keep it; the
                // release error is ignored.
                uint error = EDSDK.EdsRelease(this.imageRef);
            }
            this.imageRef = IntPtr.Zero;

            IntPtr image;
            // The image is created from the stream's handle; EdsImageTools disposes the stream
            // right after this call and keeps using the image.
            uint err = EDSDK.EdsCreateImageRef(stream.StreamRef, out image);
            // Stored even when err reports failure, so the returned code is what tells whether the
            // image exists.
            this.imageRef = image;

            return (err);
        }

        /// <summary>
        /// 参照からタイプ別にブロック整列化されたイメージを取得し、
        /// 指定したイメージ参照を作成する。
        /// </summary>
        /// <param name="stream">イメージストリーム</param>
        /// <param name="imageType">イメージ形式</param>
        /// <returns>エラーコード</returns>
        public uint Create(EdsStream stream, EdsTargetImageType imageType) {
            // すでに作成済みなら解放する
            if (this.imageRef != IntPtr.Zero)
            {
                uint error = EDSDK.EdsRelease(this.imageRef);
            }
            this.imageRef = IntPtr.Zero;

            IntPtr image;
            // Like the plain overload, but the target image type is passed as its numeric value;
            // EdsImageTools uses this to open a rendered pixel buffer again as an RGB image.
            uint err = EDSDK.EdsCreateImageTypeRef(stream.StreamRef, (uint)imageType, out image);
            this.imageRef = image;

            return err;
        }

        /// <summary>
        /// イメージの情報を取得する
        /// </summary>
        /// <param name="inImageSource">取得するソース</param>
        /// <param name="outImageInfo">イメージの情報</param>
        /// <returns>エラーコード</returns>
        public uint Get(EdsImageSource inImageSource, out EdsImageInfo outImageInfo) {
            // Fills outImageInfo for the chosen source; callers take EffectiveRect from it to size
            // the bitmap they render into.
            return EDSDK.EdsGetImageInfo(this.imageRef, inImageSource, out outImageInfo);
        }

        /// <summary>
        /// プレビューのキャッシュを作成するかどうか
        /// </summary>
        /// <param name="cache">作成有無</param>
        public uint CacheImage(bool cache) {
            return EDSDK.EdsCacheImage(this.imageRef, cache);
        }

        /// <summary>
        /// イメージを取得する
        /// </summary>
        /// <param name="inImageSource">取得するソース</param>
        /// <param name="inImageType">出力形式</param>
        /// <param name="inSrcRect">画像の取得位置</param>
        /// <param name="inDstSize">画像の出力サイズ</param>
        /// <param name="stream">画像出力用ストリーム</param>
        public uint GetImage(EdsImageSource inImageSource, EdsTargetImageType inImageType,
                                    System.Drawing.Rectangle inSrcRect, System.Drawing.Size inDstSize, EdsStream stream) {
            // Copies the System.Drawing rectangle field by field into the EdsRect layout that
            // EdsGetImage takes.
            EdsRect srcRect;
            srcRect.x = inSrcRect.X;
            srcRect.y = inSrcRect.Y;
            srcRect.width = inSrcRect.Width;
            srcRect.height = inSrcRect.Height;

            // The output size may differ from the source rectangle; EdsImageTools shrinks it for
            // quick previews so EDSDK scales the whole area down.
            EdsSize dstSize;
            dstSize.width = inDstSize.Width;
            dstSize.height = inDstSize.Height;

            // Pixels are written into the memory behind the stream, not into this object.
            return EDSDK.EdsGetImage(this.imageRef, inImageSource, inImageType, srcRect, dstSize, stream.StreamRef);
        }

        /// <summary>
        /// プロパティを反映する
        /// </summary>
        /// <returns>エラーコード</returns>
        public uint ReflectImageProperty() {
            // EdsImageTools calls this after setting the orientation value on an image opened with
            // ReadWrite access.
            return EDSDK.EdsReflectImageProperty(this.imageRef);
        }

        /// <summary>
        /// UInt32型のプロパティを取得する
        /// </summary>
        /// <param name="inPropertyID">プロパティ</param>
        /// <param name="inParam">任意パラメータ</param>
        /// <param name="outPropertyData">プロパティデータ</param>
        /// <returns>エラーコード</returns>
        public uint GetProperty(uint inPropertyID, int inParam, out uint outPropertyData) {
            return EDSDK.EdsGetPropertyData(this.imageRef, inPropertyID, inParam, out outPropertyData);
        }

        /// <summary>
        /// Time型のプロパティを取得する
        /// </summary>
        /// <param name="inPropertyID">プロパティ</param>
        /// <param name="inParam">任意パラメータ</param>
        /// <param name="outPropertyData">プロパティデータ</param>
        /// <returns>エラーコード</returns>
        public uint GetProperty(uint inPropertyID, int inParam, out EdsTime outPropertyData) {
            return EDSDK.EdsGetPropertyData(this.imageRef, inPropertyID, inParam, out outPropertyData);
        }

        /// <summary>
        /// String型のプロパティを取得する
        /// </summary>
        /// <param name="inPropertyID">プロパティ</param>
        /// <param name="inParam">任意パラメータ</param>
        /// <param name="outPropertyData">プロパティデータ</param>
        /// <returns>エラーコード</returns>
        public uint GetProperty(uint inPropertyID, int inParam, out string outPropertyData) {
            return EDSDK.EdsGetPropertyData(this.imageRef, inPropertyID, inParam, out outPropertyData);
        }

        /// <summary>
        /// 指定したプロパティを取得する。
        /// </summary>
        /// <param name="inPropertyID">プロパティID</param>
        /// <param name="inParam">任意パラメータ</param>
        /// <param name="outPropertyData">該当プロパティ値</param>
        /// <returns>エラーコード</returns>
        public uint GetProperty(uint inPropertyID, int inParam, ref EdsPictureStyleDesc outPropertyData) {
            // Allocates the structure's unmanaged size, lets EDSDK fill it, copies it into the ref
            // argument and frees the buffer; the copy happens even when err is not OK.
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(outPropertyData));
            uint err = EDSDK.EdsGetPropertyData(this.imageRef, inPropertyID, inParam, Marshal.SizeOf(outPropertyData), ptr);
            outPropertyData = (EdsPictureStyleDesc)Marshal.PtrToStructure(ptr, typeof(EdsPictureStyleDesc));
            Marshal.FreeHGlobal(ptr);

            return err;
        }

        /// <summary>
        /// 指定したプロパティを取得する。
        /// </summary>
        /// <param name="inPropertyID">プロパティID</param>
        /// <param name="inParam">任意パラメータ</param>
        /// <param name="outPropertyData">該当プロパティ値</param>
        /// <returns>エラーコード</returns>
        public uint GetProperty(uint inPropertyID, int inParam, ref EdsRational outPropertyData) {
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(outPropertyData));
            uint err = EDSDK.EdsGetPropertyData(this.imageRef, inPropertyID, inParam, Marshal.SizeOf(outPropertyData), ptr);
            outPropertyData = (EdsRational)Marshal.PtrToStructure(ptr, typeof(EdsRational));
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
        public uint GetProperty(uint inPropertyID, int inParam, ref int[] propertyData) {
            // The array length chosen by the caller sets the request size, e.g. an int[2] asks for
            // 8 bytes; an empty or null array throws here before any native call.
            int size = Marshal.SizeOf(propertyData[0]) * propertyData.Length;
            IntPtr ptr = Marshal.AllocHGlobal(size);
            uint err = EDSDK.EdsGetPropertyData(this.imageRef, inPropertyID, inParam, size, ptr);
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
            uint err = EDSDK.EdsGetPropertySize(this.imageRef, inPropertyID, inParam, out dataType, out size);
            // Size query first so the buffer matches the stored data; propertyData is replaced
            // only when both calls succeed.
            if (err == EDSDK.EDS_ERR_OK)
            {
                IntPtr ptr = Marshal.AllocHGlobal(size);
                // プロパティを取得する
                err = EDSDK.EdsGetPropertyData(this.imageRef, inPropertyID, inParam, size, ptr);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    propertyData = EDSDK.MarshalPtrToUsersetData(ptr);
                }
                Marshal.FreeHGlobal(ptr);
            }
            return err;
        }

        /// <summary>
        /// int型プロパティを設定する
        /// </summary>
        /// <param name="inPropertyID">プロパティ</param>
        /// <param name="inParam">任意パラメータ</param>
        /// <param name="propertyData">プロパティデータ</param>
        /// <returns>エラーコード</returns>
        public uint SetProperty(uint inPropertyID, int inParam, int[] propertyData) {
            // 4 bytes per element; the array must be non-empty.
            int size = Marshal.SizeOf(propertyData[0]) * propertyData.Length;
            return EDSDK.EdsSetPropertyData(imageRef, inPropertyID, inParam, size, propertyData);
        }

        /// <summary>
        /// 構造体のプロパティを設定する
        /// </summary>
        /// <param name="inPropertyID">プロパティ</param>
        /// <param name="inParam">任意パラメータ</param>
        /// <param name="propertyData">プロパティデータ</param>
        /// <returns>エラーコード</returns>
        public uint SetProperty(uint inPropertyID, int inParam, Object propertyData) {
            // Marshal.SizeOf of the boxed runtime type; the uint values EdsImageTools passes land
            // here and are sent as 4 bytes.
            int size = Marshal.SizeOf(propertyData);
            return EDSDK.EdsSetPropertyData(imageRef, inPropertyID, inParam, size, propertyData);
        }

        /// <summary>
        /// プロパティデータを設定する
        /// </summary>
        /// <param name="inPropertyID">プロパティ</param>
        /// <param name="inParam">任意パラメータ</param>
        /// <param name="inImageSize">画像サイズ</param>
        /// <returns>エラーコード</returns>
        public uint SetProperty(uint inPropertyID, int inParam, EdsSize inImageSize) {
            int size = Marshal.SizeOf(inImageSize);
            // The explicit object cast sends the EdsSize to EdsSetPropertyData's object parameter
            // with its marshalled size.
            return EDSDK.EdsSetPropertyData(imageRef, inPropertyID, inParam, size, (object)inImageSize);
        }

        /// <summary>
        /// リソースを解放する
        /// </summary>
        public void Dispose() {
            // Guarded so repeat calls, including the finalizer's call after an explicit Dispose,
            // do nothing.
            if (imageRef != IntPtr.Zero)
            {
                EDSDK.EdsRelease(imageRef);
                imageRef = IntPtr.Zero;
            }
        }

        #endregion

        #region フィールド

        /// <summary>
        /// Owned native handle; replaced by Create and released only by Create or Dispose.
        /// </summary>
        IntPtr imageRef = IntPtr.Zero;				//!<保持オブジェクトへの参照

        #endregion
    }
}
