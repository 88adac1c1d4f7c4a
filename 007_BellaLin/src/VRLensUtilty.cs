/*
 * Converts VR lens geometry and points between the camera's clip rectangle, a displayed image, and
 * the fisheye and equidistant views of a lens with left and right circles, and tells which VR lens
 * a CameraModel reports. TransLensParamCorrdinate rebuilds the lens data by passing its rectangles
 * and centres through the point, rect and scale helpers. The two EDSDK-backed converters hand that
 * rescaled data, with the image size, to a memory-stream image ref and read the converted point
 * back from EdsGetTranslatedPoint. The lens predicates compare IDs held on CameraModel, and
 * IsVRLens combines the other three.
 */
using System;
using System.Drawing;
using EDSDKLib;
using System.Runtime.InteropServices;
using static EDSDKLib.EDSDK;

namespace BellaLin
{
    class VRLensUtilty
    {
        /// <summary>
        /// vrlensInfo, activeImageSide and angleOfView are copied as they are, and every positional
        /// field is re-expressed in imageSize pixels through the helpers below.
        /// </summary>
        public static EdsVRLensData TransLensParamCorrdinate(EdsVRLensData inLensData, EdsRect imageClipRect, Size imageSize)
        {
            EdsVRLensData outLensData = new EdsVRLensData();

            outLensData.vrlensInfo = inLensData.vrlensInfo;
            outLensData.activeImageSide = inLensData.activeImageSide;

            outLensData.magicWinLeftEyeRect  = TransLensParamCorrdinateRect(inLensData.magicWinLeftEyeRect, imageClipRect, imageSize);
            outLensData.magicWinRightEyeRect = TransLensParamCorrdinateRect(inLensData.magicWinRightEyeRect, imageClipRect, imageSize);
            outLensData.fisheyeLeftCenter    = TransLensParamCorrdinatePoint(inLensData.fisheyeLeftCenter, imageClipRect, imageSize);
            outLensData.fisheyeRightCenter   = TransLensParamCorrdinatePoint(inLensData.fisheyeRightCenter, imageClipRect, imageSize);
            // The diameter and the border X value take the scale-only path, which uses the width
            // ratio and subtracts no clip offset.
            outLensData.imageCircleDiameter  = (UInt32)TransLensParamCorrdinateScale((Int32) inLensData.imageCircleDiameter, imageClipRect, imageSize);
            outLensData.borderLRCirclePosX   = (UInt32)TransLensParamCorrdinateScale((Int32)inLensData.borderLRCirclePosX, imageClipRect, imageSize);
            outLensData.angleOfView  = inLensData.angleOfView;

            return outLensData;
        }

        /// <summary>
        /// The rectangle's top-left corner is converted like a point, and its width and height are
        /// scaled. With clip x 100, clip width 2000 and image width 1000, a rect at x 600 with
        /// width 400 becomes x 250 and width 200.
        /// </summary>
        public static EdsRect TransLensParamCorrdinateRect(EdsRect inRect, EdsRect imageClipRect, Size imageSize)
        {
            // rectは左上位置をベースとした場合、EdsPointでも流用すると
            EdsPoint qPoint = new EdsPoint();
            qPoint.x = inRect.x;
            qPoint.y = inRect.y;

            // x,y位置を座標変換すると、その位置をベースに幅を描画すればよいため
            EdsPoint wPoint = TransLensParamCorrdinatePoint(qPoint, imageClipRect, imageSize);

            // Height is scaled by the same width-based ratio as width.
            Int32 width  = TransLensParamCorrdinateScale(inRect.width, imageClipRect, imageSize);
            Int32 height = TransLensParamCorrdinateScale(inRect.height, imageClipRect, imageSize);


            EdsRect outRect = new EdsRect() { x = wPoint.x, y = wPoint.y, width = width, height = height };

            return outRect;
        }


        public static EdsPoint TransLensParamCorrdinatePoint(EdsPoint inPoint, EdsRect imageClipRect, Size imageSize)
        {

            EdsPoint outPoint = new EdsPoint();

            // The clip offset is subtracted first, then the result is scaled by the image-to-clip
            // ratio: (600 − 100) / 2000 × 1000 = 250. The cast truncates toward zero, and a zero
            // clip width or height makes the quotient infinite or NaN before the cast.
            outPoint.x = (Int32)( ((double)(inPoint.x -imageClipRect.x ) / (double)imageClipRect.width) * imageSize.Width );
            outPoint.y = (Int32)( ((double)(inPoint.y -imageClipRect.y) / (double)imageClipRect.height) * imageSize.Height);

            return outPoint;
        }

        public static Int32 TransLensParamCorrdinateScale(Int32 inScale, EdsRect imageClipRect, Size imageSize)
        {
            // Only the ratio applies here, for example 400 / 2000 × 1000 = 200.
            return (Int32)( ((double)inScale / (double)imageClipRect.width) * imageSize.Width);
        }

        public static Point TransImagePointLR(Point inPoint, EdsVRLensData inLensData )
        {

            //    0     |     1
            //  ↑極だが、実際は極は映らない（中央に影響しないため）      
            //    2     |     3
            //    
            // ボーダーX座標≦posX≦幅が有効なX軸
            Int32 length;
            Point outPoint = new Point();
            // An X below borderLRCirclePosX is treated as lying in the left circle; a point
            // exactly on the border goes to the else branch. The int is compared with a UInt32
            // after both are widened to long, so a negative X counts as left.
            if (inPoint.X < inLensData.borderLRCirclePosX)
            {
                // 中心を0にしたX軸で引き算。
                length = inLensData.fisheyeRightCenter.x - inPoint.X;

                // 中心を0にしたX線で足す
                outPoint.X = inLensData.fisheyeLeftCenter.x - length;
                // Both branches reduce to moving X by the distance between the two fisheye
                // centres: it is subtracted on the left side and added on the right side. Y is
                // never changed.
                outPoint.Y = inPoint.Y;
            }
            else
            {
                // 中心を0にしたX軸で引き算。
                length = inLensData.fisheyeLeftCenter.x - inPoint.X;

                // 中心を0にしたX線で足す
                outPoint.X = inLensData.fisheyeRightCenter.x - length;
                outPoint.Y = inPoint.Y;
            }

            return outPoint;
        }

        public static Point TransImagePointEQtoFish(Point inPoint, Size inImgSize,  EdsRect inClipRect, EdsVRLensData inLensData)
        {
            // If the memory stream cannot be created, this default point (0, 0) is what the method
            // returns.
            Point outPoint = new Point();

            // Imgファイル制作
            EdsStream inStream = new EdsStream();
            // The image-ref setup runs only when CreateMemoryStream returns zero.
            if (inStream.CreateMemoryStream(0) == 0)
            {
                // 画像かどうかはファイルの構成で確認が必要。
                EdsTargetImageType imgType = EdsTargetImageType.RGB;

                IntPtr imgStreamRef;
                EdsCreateImageTypeRef(inStream.StreamRef, (uint)imgType, out imgStreamRef);

                // 画像サイズ作ってセット
                EdsSize ImageSize = new EdsSize();
                ImageSize.width = inImgSize.Width ;
                ImageSize.height = inImgSize.Height ;
                // The image size is set on the image ref, and the lens data is then converted to
                // that same size, so both are in one pixel space when the SDK computes the point.
                EdsSetPropertyData(imgStreamRef, 0x01000031u, 0,
                    Marshal.SizeOf(ImageSize),
                    ImageSize);

                // レンズパラメータ作ってセット
                EdsVRLensData lensParam = TransLensParamCorrdinate(inLensData, inClipRect, new Size(ImageSize.width, ImageSize.height));

                Int32 lensParamSize = Marshal.SizeOf(typeof(EdsVRLensData));
                EdsSetPropertyData(imgStreamRef, 0x01000038u, 0,
                    lensParamSize,
                    lensParam);

                // 計算結果を呼び出す（等距離→魚眼　変換）
                Int32 out_x;
                Int32 out_y;
                // The mode argument 1 selects this direction, and FishtoEQ passes 2 instead. An
                // output of 0 in either coordinate counts as no result, and the input point is
                // returned unchanged.
                EdsGetTranslatedPoint(imgStreamRef, 1, inPoint.X, inPoint.Y, out out_x, out out_y);

                // 取得できた場合は変換処理オン
                if (out_x != 0 && out_y != 0)
                {
                    outPoint.X = out_x;
                    outPoint.Y = out_y;
                }
                else
                {
                    // 取得で員できなかった場合は元の値を返却
                    outPoint.X = inPoint.X;
                    outPoint.Y = inPoint.Y;
                }   
            }
 
            return outPoint;
        }

        /// <summary>
        /// The setup is the same as in TransImagePointEQtoFish; only the mode passed to
        /// EdsGetTranslatedPoint and the no-result value differ.
        /// </summary>
        public static Point TransImagePointFishtoEQ(Point inPoint, Size inImgSize, EdsRect inClipRect, EdsVRLensData inLensData)
        {
            Point outPoint = new Point();

            // Imgファイル制作
            EdsStream inStream = new EdsStream();
            if (inStream.CreateMemoryStream(0) == 0)
            {
                // 画像かどうかはファイルの構成で確認が必要。
                EdsTargetImageType imgType = EdsTargetImageType.RGB;

                IntPtr imgStreamRef;
                EdsCreateImageTypeRef(inStream.StreamRef, (uint)imgType, out imgStreamRef);

                // 画像サイズ作ってセット
                EdsSize ImageSize = new EdsSize();
                ImageSize.width = inImgSize.Width ;
                ImageSize.height = inImgSize.Height ;
                EdsSetPropertyData(imgStreamRef, 0x01000031u, 0,
                    Marshal.SizeOf(ImageSize),
                    ImageSize);
                

                // レンズパラメータ作ってセット
                EdsVRLensData lensParam = TransLensParamCorrdinate(inLensData, inClipRect, new Size(ImageSize.width, ImageSize.height));

                Int32 lensParamSize = Marshal.SizeOf(typeof(EdsVRLensData));
                EdsSetPropertyData(imgStreamRef, 0x01000038u, 0,
                    lensParamSize,
                    lensParam);


                // 計算結果を呼び出す（魚眼　→　等距離変換）
                Int32 out_x;
                Int32 out_y;
                // In this direction, -1 in either coordinate is the no-result value, so a
                // coordinate of 0 is kept as a real result.
                EdsGetTranslatedPoint(imgStreamRef, 2, inPoint.X, inPoint.Y, out out_x, out out_y);

                // 取得できた場合は変換処理オン
                if (out_x != -1 && out_y != -1)
                {
                    outPoint.X = out_x;
                    outPoint.Y = out_y;
                }
                else
                {
                    // 取得で員できなかった場合は元の値を返却
                    outPoint.X = inPoint.X;
                    outPoint.Y = inPoint.Y;
                } 
            }

            return outPoint;
        }


        /// <summary>
        /// Either test is enough: a matching LensID returns true whatever VRLensInfo holds, and
        /// VRLensInfo 1 returns true whatever the LensID is.
        /// </summary>
        public static bool IsPopeyeLens(CameraModel cameraModel)
        {
            bool rValue = false;

            // ポパイレンズ判定
            if (cameraModel.LensID == 0x012DEEFE || cameraModel.VRLensInfo == 0x00000001)
            {
                rValue = true;
            }

            return rValue;
        }

        public static bool IsOliveLens(CameraModel cameraModel)
        {
            bool rValue = false;

            // Only VRLensInfo 11 matches.
            if (cameraModel.VRLensInfo == 0x000000B)
            {
                rValue = true;
            }

            return rValue;
        }
       

        public static bool IsJeepLens(CameraModel cameraModel)
        {
            bool rValue = false;

            // Only VRLensInfo 15 matches.
            if (cameraModel.VRLensInfo == 0x000000F)
            {
                rValue = true;
            }

            return rValue;
        }


        public static bool IsVRLens(CameraModel cameraModel)
        {
            bool rValue = false;

            // A model counts as a VR lens when any one of the three predicates matches, so adding
            // a new lens type means extending this condition.
            if (IsPopeyeLens(cameraModel) || IsOliveLens(cameraModel) || IsJeepLens(cameraModel))
            {
                rValue = true;
            }

            return rValue;
        }
    }
}
