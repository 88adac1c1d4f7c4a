/*
 * Turns an image file, or an EdsImage the caller already opened, into a System.Drawing bitmap, and
 * reads or writes a file's orientation value and camera model through EDSDK. The path-based
 * methods open a file stream, build an EdsImage from it, dispose the stream, work on the image and
 * then dispose the image. Rendering locks a 24-bit bitmap, wraps its pixel memory in an EDSDK
 * memory stream, has EdsImage.GetImage write pixels straight into it, unlocks, and rotates
 * according to the stored orientation value. Movie files take a second pass that opens the
 * rendered buffer again as an image and renders it into another bitmap.
 */
using static EDSDKLib.EDSDK;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.IO;

namespace EDSDKLib
{
    /// <summary>
    /// Holds only static helpers; nothing is kept between calls.
    /// </summary>
    public class EdsImageTools
    {
        /// <summary>
        /// 画像要素を取得
        /// </summary>
        /// <param name="imageObj">画像オブジェクト</param>
        /// <param name="source">処理画像タイプ</param>
        /// <param name="rotateFlipType">回転方向</param>
        /// <param name="quick">転送サイズを制限するならTrue</param>
        /// <param name="viewAssistType">RawImageProcessorType</param>
        /// <param name="bmp">取得したBitmap</param>
        /// <returns>エラー値</returns>
        public static uint GetImage(EdsImage imageObj, EdsImageSource source, RotateFlipType rotateFlipType,
            bool quick, uint viewAssistType, out Bitmap bmp) {
            // bmp stays null on every early return and when rendering fails after the bitmap was
            // made.
            bmp = null;
            EdsImageInfo imageInfo;

            uint error = EDSDK.EDS_ERR_OK;
            Bitmap resBitmap = null;

            uint rotatei = 1;
            // The orientation value read here is what the switch after rendering uses to pick a
            // rotation.
            imageObj.GetProperty(0x00000102, 0, out rotatei);
            // (RotateFlipType)(-1) is the sentinel for following the file's orientation; any other
            // value forces the 0xffff case below, which applies rotateFlipType itself.
            if (rotateFlipType != (RotateFlipType)(-1))
            {
                rotatei = 0xffff;
            }

            //複数あるソースから処理可能なイメージを取得
            error = imageObj.Get(source, out imageInfo);
            // Early exit leaves bmp null; imageObj belongs to the caller and is not disposed here.
            if (error != EDSDK.EDS_ERR_OK)
            {
                return error;
            }

            // 取得に成功したイメージを元にビットマップ作成
            if (error == EDSDK.EDS_ERR_OK)
            {

                // イメージ要素を指定して転送させるためにRect属性に格納
                Rectangle rect = new Rectangle(imageInfo.EffectiveRect.x,
                    imageInfo.EffectiveRect.y, imageInfo.EffectiveRect.width, imageInfo.EffectiveRect.height);
                // Starts at the full effective size; the quick branch may shrink it while rect
                // keeps the full source area, so EDSDK scales the whole area down instead of
                // cropping.
                Size destSize = new Size(imageInfo.EffectiveRect.width, imageInfo.EffectiveRect.height);

                // クイックタイプが指定され、イメージサイズが上限より大きかったら、転送サイズを制限する
                if (quick)
                {
                    // Pixel budget of 1920 × 1080 × 4 = 8,294,400.
                    const int desiredSize = 1920 * 1080 * 4;
                    if (destSize.Width * destSize.Height > desiredSize)
                    {
                        // Dividing both sides by the square root of the area ratio keeps the
                        // aspect ratio and brings the area down to about the budget: 6000 × 4000 =
                        // 24,000,000 gives scale ≈ 4898.98 / 2880 ≈ 1.701, so the output becomes
                        // 3527 × 2351 after truncation.
                        double scale = Math.Sqrt(destSize.Width * destSize.Height) / Math.Sqrt(desiredSize);
                        destSize.Width = (int)(destSize.Width / scale);
                        destSize.Height = (int)(destSize.Height / scale);
                    }
                }

                // ビットマップのサイズを指定
                resBitmap = new Bitmap(destSize.Width, destSize.Height);

                // Width*Height*3チャンネル分メモリロック
                BitmapData resBitmapData = resBitmap.LockBits(new Rectangle(0, 0, destSize.Width, destSize.Height)
                    , ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                // Total bytes in the locked buffer: a 24-bit row is padded to a multiple of 4
                // bytes, so a 3527-pixel row of 10,581 bytes takes a stride of 10,584, times the
                // row count.
                int stride = resBitmapData.Stride * resBitmapData.Height;

                // 画素タイプが8bitより大きい場合の処理
                if (imageInfo.ComponentDepth > 8)
                {
                    // Samples deeper than 8 bits get the caller's viewAssistType set on the image
                    // before rendering; the uint reaches EdsImage's Object overload and is sent as
                    // 4 bytes.
                    error = imageObj.SetProperty(0x01000234, 0, viewAssistType);
                }

                EdsStream resBmpStream = new EdsStream();

                // Scan0の位置から先に指定したサイズでメモリストリーム生成
                error = resBmpStream.CreateMemoryStream(resBitmapData.Scan0, (ulong)stride);

                // メモリストリームに画像転送
                if (error == EDSDK.EDS_ERR_OK)
                {
                    // Renders the source area rect scaled to destSize as BGR, which is the byte
                    // order a Format24bppRgb bitmap keeps in memory.
                    error = imageObj.GetImage(source, EdsTargetImageType.BGR, rect, destSize, resBmpStream);
                }

                // Unlock comes only after rendering, because the stream points at the locked
                // memory; the stream is disposed right after.
                resBitmap.UnlockBits(resBitmapData);
                resBmpStream.Dispose();

                // ビットマップ転送に成功したら，画像を正位置にする
                if (error == EDSDK.EDS_ERR_OK)
                {
                    // Maps the stored value to a rotation: 6 → 90°, 8 → 270°, 3 → 180°; 0, 1, 2
                    // and any unlisted value leave the bitmap as rendered, and 0xffff applies the
                    // caller's rotateFlipType.
                    switch (rotatei)
                    {
                        case 0:
                            // do nothing

                            break;
                        case 1:
                            // do nothing
                            break;
                        case 2:
                            // do nothing
                            break;
                        case 6:
                            resBitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);

                            break;
                        case 8:
                            resBitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);

                            break;
                        case 3:
                            resBitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);

                            break;
                        case 0xffff:
                            resBitmap.RotateFlip(rotateFlipType);

                            break;
                        default:
                            // do nothing
                            break;
                    }
                }
                else
                {
                    // A failed render returns no bitmap at all rather than a partly filled one.
                    resBitmap.Dispose();
                    resBitmap = null;
                }
            }

            bmp = resBitmap;
            return error;
        }

        /// <summary>
        /// 画像要素を取得
        /// </summary>
        /// <param name="path">画像フルパス</param>
        /// <param name="source">処理画像タイプ</param>
        /// <param name="viewAssistType">RawImageProcessorType</param>
        /// <param name="bmp">取得したBitmap</param>
        /// <returns>エラー値</returns>
        public static uint GetImage(string path, EdsImageSource source, uint viewAssistType, out Bitmap bmp)
        {
            // Convenience overload that always auto-rotates.
            return GetImage(path, source, true, viewAssistType, out bmp);
        }

        /// <summary>
        /// 画像要素を取得
        /// </summary>
        /// <param name="path">画像フルパス</param>
        /// <param name="source">処理画像タイプ</param>
        /// <param name="bAutoRotete">イメージのオリエンテーション情報を元に、自動で正位置にするかどうか</param>
        /// <param name="viewAssistType">RawImageProcessorType</param>
        /// <param name="bmp">取得したBitmap</param>
        /// <returns>エラー値</returns>
        public static uint GetImage(string path, EdsImageSource source, bool bAutoRotete, uint viewAssistType, out Bitmap bmp)
        {
            uint error;
            EdsImage image;
            EdsImageInfo imageInfo;

            bool isMovie = false;

            bmp = null;

            image = new EdsImage();
            EdsStream stream = new EdsStream();

            // ファイルを開く
            error = stream.CreateFileStream(path, EdsFileCreateDisposition.OpenExisting, EdsAccess.Read);

            // When the first open fails, it is retried once after 200 ms; a second failure leaves
            // error set and no image reference.
            if (error == EDSDK.EDS_ERR_OK)
            {
                //iamge要素を生成
                error = image.Create(stream);
            }
            else
            {
                Thread.Sleep(200);
                error = stream.CreateFileStream(path, EdsFileCreateDisposition.OpenExisting, EdsAccess.Read);
                if (error == EDSDK.EDS_ERR_OK)
                {
                    error = image.Create(stream);
                }
            }

            // The stream is disposed as soon as Create has run; everything after works through
            // image only.
            stream.Dispose();

            uint isMovieFlag = 0;
            string fileExt = Path.GetExtension(path);
            // Case-insensitive extension check; for .MP4 or .CRM, a value of 1 in the flag read
            // into isMovieFlag sends the file through the movie resize pass.
            if (string.Compare(fileExt, ".MP4", true) == 0 || string.Compare(fileExt, ".CRM", true) == 0)
            {
                error = image.GetProperty(0x01000220, 0, out isMovieFlag);
                if (error == EDSDK.EDS_ERR_OK)
                {
                    if (isMovieFlag == 1)
                    {
                        isMovie = true;
                    }
                }
            }
            else
            {
                // MP4/CRM 以外のファイルサポートチェック
                uint imageTypeFlag;
                // Other extensions read the same flag; when it is 1, the value read into
                // imageTypeFlag must be in the list EdsCh.EdsChIsSupport searches, otherwise the
                // image is released and 0xF3 returned with bmp still null.
                error = image.GetProperty(0x01000220, 0, out isMovieFlag);
                if (error == EDSDK.EDS_ERR_OK)
                {
                    if (isMovieFlag == 1)
                    {
                        error = image.GetProperty(0x01000001, 0, out imageTypeFlag);
                        if (error == EDSDK.EDS_ERR_OK)
                        {
                            if (EdsCh.EdsChIsSupport(imageTypeFlag) == false)
                            {
                                image.Dispose();
                                error = 0xF3;
                                return error;
                            }
                        }
                    }
                }
            }

            // うまく転送できないファイル向けの処理
            Bitmap resBitmap = null;

            uint rotatei = 1;
            // A failed read falls back to 1, which the switch treats as no rotation.
            if (image.GetProperty(0x00000102, 0, out rotatei) != EDSDK.EDS_ERR_OK)
            {
                rotatei = 1;
            }

            //複数あるソースから処理可能なイメージを取得
            error = image.Get(source, out imageInfo);
            // Releases the image before returning so no reference is left open on this path.
            if (error != EDSDK.EDS_ERR_OK)
            {
                image.Dispose();
                return error;
            }

            // 取得に成功したイメージを元にビットマップ作成
            if (error == EDSDK.EDS_ERR_OK)
            {
                // イメージ要素を指定して転送させるためにRect属性に格納
                Rectangle rect = new Rectangle(imageInfo.EffectiveRect.x,
                    imageInfo.EffectiveRect.y, imageInfo.EffectiveRect.width, imageInfo.EffectiveRect.height);
                Size destSize = new Size(imageInfo.EffectiveRect.width, imageInfo.EffectiveRect.height);

                // Only the non-movie case with the flag set gets viewAssistType here; the movie
                // pass sets it on the resize image instead.
                if (isMovieFlag == 1 && !isMovie)
                {
                    error = image.SetProperty(0x01000234, 0, viewAssistType);
                }

                // ビットマップのサイズを指定
                resBitmap = new Bitmap(destSize.Width, destSize.Height);

                // Width*Height*3チャンネル分メモリロック
                BitmapData resBitmapData = resBitmap.LockBits(new Rectangle(0, 0, destSize.Width, destSize.Height)
                    , ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                int stride = resBitmapData.Stride * resBitmapData.Height;

                EdsStream resBmpStream = new EdsStream();

                // メモリストリーム生成
                error = resBmpStream.CreateMemoryStream(resBitmapData.Scan0, (ulong)stride);

                // Stays null unless the movie pass runs, in which case it receives the second
                // render and replaces resBitmap.
                Bitmap addBmp = null;

                // メモリストリームに画像転送
                if (error == EDSDK.EDS_ERR_OK)
                {
                    // This first render always runs; for movies its output is only the input to
                    // the resize pass.
                    error = image.GetImage(source, EdsTargetImageType.BGR, rect, destSize, resBmpStream);

                    //Mp4用リサイズ対応処理
                    if (isMovie && error == EDSDK.EDS_ERR_OK)
                    {
                        uint newWidth;

                        // The width value is read from the original image and copied onto the
                        // resize image below.
                        error = image.GetProperty(0x01000232, 0, out newWidth);

                        EdsTargetImageType outputType = EdsTargetImageType.RGB;

                        EdsImage resizeImage = new EdsImage();
                        // The resize image is built from resBmpStream, which still points at
                        // resBitmap's locked pixels; that is why resBitmap is unlocked only after
                        // this block. The result of this Create is not kept.
                        resizeImage.Create(resBmpStream, outputType);

                        // Each property call overwrites error, so only the latest result is kept
                        // when the next step runs.
                        error = resizeImage.SetProperty(0x01000230,
                            0, (uint)outputType);
                        EdsSize rSize = new EdsSize();
                        rSize.width = destSize.Width;
                        rSize.height = destSize.Height;
                        // Takes EdsImage's EdsSize overload, while the uint values above and below
                        // take the Object overload.
                        error = resizeImage.SetProperty(0x01000231, 0, rSize);

                        error = resizeImage.SetProperty(0x01000232, 0, newWidth);
                        error = resizeImage.SetProperty(0x01000234, 0, viewAssistType);

                        // Same size as the first bitmap; the second render fills it from position
                        // (0, 0) across the full area.
                        addBmp = new Bitmap(rSize.width, rSize.height);

                        BitmapData addBitmapData = addBmp.LockBits(new Rectangle(0, 0, rSize.width, rSize.height)
                        , ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                        int stride2 = addBitmapData.Stride * addBitmapData.Height;

                        EdsStream resBmpStream2 = new EdsStream();

                        error = resBmpStream2.CreateMemoryStream(addBitmapData.Scan0, (ulong)stride2);

                        EdsPoint point = new EdsPoint();
                        point.x = 0;
                        point.y = 0;

                        EdsRect rect2 = new EdsRect();
                        rect2.x = point.x;
                        rect2.y = point.y;
                        rect2.width = rSize.width;
                        rect2.height = rSize.height;

                        // Called on the native handle directly because EdsImage.GetImage takes
                        // System.Drawing types; this render outputs RGB.
                        error = EDSDK.EdsGetImage(resizeImage.ImageRef, source, EdsTargetImageType.RGB, rect2,
                            rSize, resBmpStream2.StreamRef);

                        // Unlocked before the second stream and the resize image are released,
                        // which ends the movie pass.
                        addBmp.UnlockBits(addBitmapData);

                        resBmpStream2.Dispose();
                        resizeImage.Dispose();
                    }
                }

                resBitmap.UnlockBits(resBitmapData);
                resBmpStream.Dispose();

                // When the movie pass ran, its bitmap replaces the first one, which is disposed
                // here; error then carries the movie pass's last result.
                if (addBmp != null)
                {
                    resBitmap.Dispose();
                    resBitmap = addBmp;
                }

                // ビットマップ転送に成功したら，画像を正位置にする
                if (error == EDSDK.EDS_ERR_OK)
                {
                    // With bAutoRotete false the bitmap keeps the rendered orientation; unlike the
                    // EdsImage overload, no caller-chosen rotation is applied.
                    if (bAutoRotete)
                    {
                        switch (rotatei)
                        {
                            case 0:
                                // do nothing

                                break;
                            case 1:
                                // do nothing
                                break;
                            case 2:
                                // do nothing
                                break;
                            case 6:
                                resBitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);

                                break;
                            case 8:
                                resBitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);

                                break;
                            case 3:
                                resBitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);

                                break;
                            default:
                                // do nothing
                                break;
                        }
                    }
                }
                else
                {
                    resBitmap.Dispose();
                    resBitmap = null;
                }
            }

            // Reached by every path that did not return early, and both early returns release the
            // image themselves.
            image.Dispose();

            bmp = resBitmap;
            return error;
        }

        /// <summary>
        /// RotateFlipTypeからEXIFデータが保持している回転方向を示すビット列にして書き戻す
        /// </summary>
        /// <param name="path"></param>
        /// <param name="flipType"></param>
        public static void SetRotateFlip(string path, RotateFlipType flipType)
        {
            EdsImage image;

            image = new EdsImage();
            EdsStream stream = new EdsStream();

            // ファイルを開く
            uint error = stream.CreateFileStream(path, EdsFileCreateDisposition.OpenExisting, EdsAccess.ReadWrite);

            if (error == EDSDK.EDS_ERR_OK)
            {
                //iamge要素を生成
                error = image.Create(stream);
            }

            stream.Dispose();

            if (error == EDSDK.EDS_ERR_OK)
            {
                uint EXIF_orientation = 1;
                // Inverse of the mapping in GetImage: 90° → 6, 270° → 8, 180° → 3, none → 1; any
                // other flip type, including mirrored ones, keeps the default of 1.
                switch (flipType)
                {
                    case RotateFlipType.Rotate90FlipNone:
                        EXIF_orientation = 6;

                        break;
                    case RotateFlipType.Rotate270FlipNone:
                        EXIF_orientation = 8;

                        break;
                    case RotateFlipType.Rotate180FlipNone:
                        EXIF_orientation = 3;

                        break;
                    case RotateFlipType.RotateNoneFlipNone:
                        EXIF_orientation = 1;

                        break;
                }
                // The uint reaches EdsImage's Object overload as 4 bytes, and ReflectImageProperty
                // then applies it to the opened file.
                error = image.SetProperty(0x00000102, 0, EXIF_orientation);
                image.ReflectImageProperty();

                image.Dispose();
            }
        }

        /// <summary>
        /// ファイルからEXIFデータを取得 + 回転方向の取得
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static RotateFlipType GetRotateFlip(string path)
        {
            // Returned unchanged when the file cannot be opened or the stored value is not 1, 3, 6
            // or 8.
            RotateFlipType flip = RotateFlipType.RotateNoneFlipNone;
            EdsImage image = new EdsImage();
            EdsStream stream = new EdsStream();

            uint error = stream.CreateFileStream(path, EdsFileCreateDisposition.OpenExisting, EdsAccess.Read);

            if (error == EDSDK.EDS_ERR_OK)
            {
                //iamge要素を生成
                error = image.Create(stream);
            }

            stream.Dispose();

            if (error == EDSDK.EDS_ERR_OK)
            {
                uint EXIF_orientation = 1;

                error = image.GetProperty(0x00000102, 0, out EXIF_orientation);
                // Same value-to-rotation mapping as the rendering switch, so GetRotateFlip and
                // SetRotateFlip round-trip 1, 3, 6 and 8.
                switch (EXIF_orientation)
                {
                    case 6:
                        flip = RotateFlipType.Rotate90FlipNone;

                        break;
                    case 8:
                        flip = RotateFlipType.Rotate270FlipNone;

                        break;
                    case 3:
                        flip = RotateFlipType.Rotate180FlipNone;

                        break;
                    case 1:
                        flip = RotateFlipType.RotateNoneFlipNone;

                        break;
                }

                image.Dispose();
            }

            return flip;
        }

        /// <summary>
        /// 画像ファイルに保持された，カメラモデル名の取得
        /// </summary>
        /// <param name="path">画像フルパス</param>
        /// <returns>カメラモデル名</returns>
        public static string GetCameraName(string path)
        {
            // string.Empty is returned when the file cannot be opened or no image can be built
            // from it.
            string cameraModel = string.Empty;
            EdsImage image = new EdsImage();
            EdsStream stream = new EdsStream();

            // ファイルを開く
            uint error = stream.CreateFileStream(path, EdsFileCreateDisposition.OpenExisting, EdsAccess.Read);

            if (error == EDSDK.EDS_ERR_OK)
            {
                //iamge要素を生成
                error = image.Create(stream);
            }

            stream.Dispose();

            if (error == EDSDK.EDS_ERR_OK)
            {
                // カメラモデル名を取得
                error = image.GetProperty(EDSDK.kEdsPropID_ProductName, 0, out cameraModel);

                image.Dispose();
            }

            return cameraModel;
        }
    }
}
