/*
 * Connects this live-view fit panel to a camera controller and redraws the panel for each incoming
 * live-view frame. SetCameraController re-skins the zoom buttons for the camera's zoom pair and
 * subscribes to the camera model's events. It also hands the controller to the child menus and
 * displays, issues a batch of "getproperty" requests and caches camera state into fields.
 * OnUpdateImage then runs per frame on the UI thread: it copies the frame's metadata into fields
 * and the control panel, blends the overlay image onto the bitmap and swaps it into pictureBox. It
 * then refreshes the level, lens distance and VR lens guide labels. The smaller update helpers
 * toggle icons and labels from the camera model, and several of them return early when no
 * controller is set.
 */
using CustomControl;
using EDSDKLib;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Management;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

namespace BellaLin
{
    public partial class LvFitPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// カメラコントローラをセットする
        /// </summary>
        /// <param name="cameraController">カメラコントローラ</param>
        public void SetCameraController(CameraController cameraController)
        {
            // The field is assigned before the null check, so passing null clears the reference
            // and skips every step below, including the event subscriptions.
            this.cameraController = cameraController;

            if (this.cameraController != null)
            {
                // btnZoomX5 and btnZoomX10 keep their names but are re-skinned as the second and
                // third zoom steps; for X6_X16 they show the 6x and 16x images and tooltips. For
                // any other zoom type, neither block runs and the buttons keep the images they
                // already had.
                if (this.cameraController.CameraModel.CameraTypeOfLvZoom == CameraModel.LV_ZOOM_TYPE.X6_X16)
                {
                    //6倍・16倍
                    this.btnZoomX5.ImageDisabled = LiveViewResource.EU_LV_ZOOM6_D;
                    this.btnZoomX5.ImageFocused = LiveViewResource.EU_LV_ZOOM6_R;
                    this.btnZoomX5.ImageFocusedChecked = LiveViewResource.EU_LV_ZOOM6_C;
                    this.btnZoomX5.ImageFocusedUnChecked = LiveViewResource.EU_LV_ZOOM6_R;
                    this.btnZoomX5.ImageMouseOver = LiveViewResource.EU_LV_ZOOM6_R;
                    this.btnZoomX5.ImageMouseOverChecked = LiveViewResource.EU_LV_ZOOM6_SR;
                    this.btnZoomX5.ImageMouseOverUnChecked = LiveViewResource.EU_LV_ZOOM6_R;
                    this.btnZoomX5.ImageNormal = LiveViewResource.EU_LV_ZOOM6_N;
                    this.btnZoomX5.ImageNormalChecked = LiveViewResource.EU_LV_ZOOM6_SF;
                    this.btnZoomX5.ImageNormalUnChecked = LiveViewResource.EU_LV_ZOOM6_N;
                    this.toolTipZoom_5.SetToolTip(this.btnZoomX5, StringTable.STR_6_MAGNIFICATION);

                    this.btnZoomX10.ImageDisabled = LiveViewResource.EU_LV_ZOOM16_D;
                    this.btnZoomX10.ImageFocused = LiveViewResource.EU_LV_ZOOM16_R;
                    this.btnZoomX10.ImageFocusedChecked = LiveViewResource.EU_LV_ZOOM16_C;
                    this.btnZoomX10.ImageFocusedUnChecked = LiveViewResource.EU_LV_ZOOM16_R;
                    this.btnZoomX10.ImageMouseOver = LiveViewResource.EU_LV_ZOOM16_R;
                    this.btnZoomX10.ImageMouseOverChecked = LiveViewResource.EU_LV_ZOOM16_SR;
                    this.btnZoomX10.ImageMouseOverUnChecked = LiveViewResource.EU_LV_ZOOM16_R;
                    this.btnZoomX10.ImageNormal = LiveViewResource.EU_LV_ZOOM16_N;
                    this.btnZoomX10.ImageNormalChecked = LiveViewResource.EU_LV_ZOOM16_SF;
                    this.btnZoomX10.ImageNormalUnChecked = LiveViewResource.EU_LV_ZOOM16_N;
                    this.toolTipZoom_10.SetToolTip(this.btnZoomX10, StringTable.STR_16_MAGNIFICATION);
                }
                // This is the same re-skin for X6_X15, where only the second button differs and
                // uses the 15x images. The zoom type equals one value, so at most one of the two
                // blocks runs.
                if (cameraController.CameraModel.CameraTypeOfLvZoom == CameraModel.LV_ZOOM_TYPE.X6_X15)
                {
                    //6倍・15倍
                    this.btnZoomX5.ImageDisabled = LiveViewResource.EU_LV_ZOOM6_D;
                    this.btnZoomX5.ImageFocused = LiveViewResource.EU_LV_ZOOM6_R;
                    this.btnZoomX5.ImageFocusedChecked = LiveViewResource.EU_LV_ZOOM6_C;
                    this.btnZoomX5.ImageFocusedUnChecked = LiveViewResource.EU_LV_ZOOM6_R;
                    this.btnZoomX5.ImageMouseOver = LiveViewResource.EU_LV_ZOOM6_R;
                    this.btnZoomX5.ImageMouseOverChecked = LiveViewResource.EU_LV_ZOOM6_SR;
                    this.btnZoomX5.ImageMouseOverUnChecked = LiveViewResource.EU_LV_ZOOM6_R;
                    this.btnZoomX5.ImageNormal = LiveViewResource.EU_LV_ZOOM6_N;
                    this.btnZoomX5.ImageNormalChecked = LiveViewResource.EU_LV_ZOOM6_SF;
                    this.btnZoomX5.ImageNormalUnChecked = LiveViewResource.EU_LV_ZOOM6_N;
                    this.toolTipZoom_5.SetToolTip(this.btnZoomX5, StringTable.STR_6_MAGNIFICATION);

                    this.btnZoomX10.ImageDisabled = LiveViewResource.EU_LV_ZOOM15_D;
                    this.btnZoomX10.ImageFocused = LiveViewResource.EU_LV_ZOOM15_R;
                    this.btnZoomX10.ImageFocusedChecked = LiveViewResource.EU_LV_ZOOM15_C;
                    this.btnZoomX10.ImageFocusedUnChecked = LiveViewResource.EU_LV_ZOOM15_R;
                    this.btnZoomX10.ImageMouseOver = LiveViewResource.EU_LV_ZOOM15_R;
                    this.btnZoomX10.ImageMouseOverChecked = LiveViewResource.EU_LV_ZOOM15_SR;
                    this.btnZoomX10.ImageMouseOverUnChecked = LiveViewResource.EU_LV_ZOOM15_R;
                    this.btnZoomX10.ImageNormal = LiveViewResource.EU_LV_ZOOM15_N;
                    this.btnZoomX10.ImageNormalChecked = LiveViewResource.EU_LV_ZOOM15_SF;
                    this.btnZoomX10.ImageNormalUnChecked = LiveViewResource.EU_LV_ZOOM15_N;
                    this.toolTipZoom_10.SetToolTip(this.btnZoomX10, StringTable.STR_15_MAGNIFICATION);

                }

                // Handlers are attached with +=, so calling this method twice with the same
                // controller registers each handler twice.
                this.cameraController.CameraModel.PropertyChanged += this.cameraPropertyChangedEventHandler;
                this.cameraController.CameraModel.PropertyDescChanged += updateList;
                this.cameraController.CameraModel.SpecialPropertyChanged += this.cameraSpecialPropertyChangedEventHandler;
                this.cameraController.CameraModel.AfOnResult += this.afOnResult;
                this.cameraController.CameraModel.Warning += this.updateWarning;
                this.cameraController.CameraModel.Error += this.cameraErrorEventHandler;

                // This is only the starting size; OnUpdateImage replaces BaseSize with the frame's
                // ImageSize whenever the two differ.
                BaseSize = this.cameraController.CameraModel.LargeJpegSize;

                // Each child control receives the same controller; the lens-distance menu also
                // gets this panel as a second argument.
                this.aspectMenuStrip.SetCameraController(this.cameraController);
                this.aspectMenuStripEX.SetCameraController(this.cameraController);
                this.hdrViewAssistMenuStrip1.SetCameraController(this.cameraController);
                this.lvLensDistansMenuStrip1.SetCameraController(this.cameraController, this);
                lvMovieRecSize1.setCameraController(this.cameraController);
                lvRecDisp1.setCameraController(this.cameraController);
                lvTempWarning1.setCameraController(this.cameraController);
                lvTempWarningMovie1.setCameraController(this.cameraController);
                lvTempWarningBar1.setCameraController(this.cameraController);
                lvCFilterKind1.setCameraController(this.cameraController);
                lvViewModeDisp1.setCameraController(this.cameraController);
                lvPreRecDisp1.setCameraController(this.cameraController);
                lvCPGammaColorSpaceDisp1.setCameraController(this.cameraController);

                //パワズーム量
                if (this.cameraController.CameraModel.IsSupportPowerZoom)
                {
                    // The power-zoom notification is attached only on cameras that support it, and
                    // pzaCtrlUpdate is called once right away. Cameras without support get the PZA
                    // button hidden instead.
                    this.cameraController.CameraModel.PowerZoomInfoChanged += this.pzInfoChangedEventHandler;  //パワズーム情報通知  
                    this.pzaCtrlUpdate();
                }
                else
                {
                    this.btnPZA.Visible = false;
                }

                lvShutterTypeUpdate();

                // Each call sends the "getproperty" command with one property ID and a second
                // argument of 0. The hex IDs are used as they stand. These requests are issued
                // only after the event handlers above are attached.
                this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_TempStatus, 0));
                this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(0x01000475u, 0));
                this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(0x0100047Eu, 0));
                this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(0x0100050Du, 0));
                this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(0x00000104u, 0));
                this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_Record, 0));

                if (this.cameraController.CameraModel.IsSupportLVCreativeFilters)
                {
                    // The creative-filter property is requested only when the camera reports LV
                    // creative filter support.
                    this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(0x0100050Fu, 0));
                }

                this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_DigitalZoom, 0));

                if (this.cameraController.CameraModel.IsSupportPreRecSetting)
                {
                    // The three pre-record properties are requested only on cameras with
                    // pre-record support.
                    this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_PreRecSetting, 0));
                    this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_PreRecordTime, 0));
                    this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(0x0100047Au, 0));
                }

                // These snapshots feed later per-frame work. lvAfMode selects quickFocusInfo or
                // liveFocusInfo during AF, and evfMode with movieParam or movieParamEx drives the
                // 2x digital zoom check.
                lvAfMode = this.cameraController.CameraModel.EvfAFMode;
                this.afMode = this.cameraController.CameraModel.AFMode;
                this.evfViewType = this.cameraController.CameraModel.EvfViewType;
                this.evfMode = this.cameraController.CameraModel.EvfMode;
                lensStatus = cameraController.CameraModel.LensStatus;
                movieSize = cameraController.CameraModel.EvfMovieSize;
                movieParam = cameraController.CameraModel.MovieParam;
                movieParamEx = cameraController.CameraModel.MovieParamEx;
                saveto = cameraController.CameraModel.SaveTo;
                lvCreativeFiltersKind = cameraController.CameraModel.CreativeFilter;

                if (VRLensUtilty.IsPopeyeLens(this.cameraController.CameraModel) || VRLensUtilty.IsOliveLens(this.cameraController.CameraModel))
                {
                    // The Eq transform state is restored from settings only for Popeye or Olive
                    // lenses. For any other lens it is forced off and the setting is saved, so the
                    // next session starts unchecked.
                    this.btnTransEq.Checked = AppSettings.Default.LvPopeyeEqTrans;
                }
                else
                {
                    this.btnTransEq.Checked = false;
                    AppSettings.Default.LvPopeyeEqTrans = false;
                    AppSettings.Default.Save();
                }

                if (VRLensUtilty.IsVRLens(this.cameraController.CameraModel))
                {
                    // The LR transform follows the same rule, but it applies to any lens that
                    // IsVRLens accepts.
                    this.btnTransLR.Checked = AppSettings.Default.LvPopeyeLRTrans;
                }
                else
                {
                    this.btnTransLR.Checked = false;
                    AppSettings.Default.LvPopeyeLRTrans = false;
                    AppSettings.Default.Save();
                }

                // These final UI refreshes run after the fields above are filled, because
                // updateRotateButton and updateLRFocusAdjustModeLabel read the camera model and
                // checkAutoRotete. btnZoomX1 starts checked.
                this.btnAfFrameUpdate();
                this.btnAspectUpdate();
                this.btnZoomX1.Checked = true;
                this.initRollingPitchingLevel();
                this.InitSelnevelLog();
                this.InitLensDist();
                updateLRFocusAdjustModeLabel();
                updateRotateButton();
            }
        }

        private void updateRotateButton()
        {
            // This method has no null check and reads cameraController directly. With a VR lens,
            // the global LiveViewAdopter rotation is reset to none and every rotation control is
            // unchecked and disabled.
            if (VRLensUtilty.IsVRLens(cameraController.CameraModel))
            {
                if (LiveViewAdopter.RotateType != RotateFlipType.RotateNoneFlipNone)
                {
                    LiveViewAdopter.RotateType = RotateFlipType.RotateNoneFlipNone;
                }
                checkAutoRotete.Checked = false;
                checkAutoRotete.Enabled = false;
                btnRotateL.Enabled = false;
                btnRotateR.Enabled = false;
            }
            else
            {
                // Auto-rotate can be toggled unless recordStatus equals 0x00000004. The manual
                // left and right rotate buttons are enabled only while auto-rotate is unchecked.
                checkAutoRotete.Enabled = (recordStatus != 0x00000004u);
                btnRotateL.Enabled = btnRotateR.Enabled = !checkAutoRotete.Checked;
            }
        }

        private void initRollingPitchingLevel()
        {
            // With no controller, the two controls keep their current visibility. Otherwise both
            // follow the rolling/pitching level support flag.
            if (this.cameraController != null)
            {
                this.btnLevel.Visible = this.cameraController.CameraModel.IsSupportRollingPitchingLevel;
                this.checkAutoRotete.Visible = this.cameraController.CameraModel.IsSupportRollingPitchingLevel;
            }
        }

        /// <summary>
        /// アスペクトラインの表示可能状態かを取得する
        /// </summary>
        /// <returns>アスペクトラインの表示可能状態</returns>
        private bool IsEnableAspectLineDisp()
        {
            // The result stays false when there is no controller. EC412-and-later cameras, except
            // CameraModelK428, use the shorter rule. Example on the older path: IsSupportAspect
            // true, ImageMode false, AEMode 5 and EvfMode 2 give a result that rests entirely on
            // TypeOfAspectData being neither 1 nor 2 plus photo-in-movie support.
            bool enableAspectLineDisp = false;
            if (this.cameraController != null)
            {
                CameraModel camera = this.cameraController.CameraModel;
                if (camera.IsAfterEC412 && !(camera is CameraModelK428))
                {
                    // Example: AspectDesc with 3 elements and EvfMode 0 gives true. The same
                    // camera with EvfMode 2 gives false regardless of the aspect data.
                    enableAspectLineDisp = ((camera.AspectDesc.NumElements > 1) || (camera.TypeOfAspectData == 2)) && (camera.EvfMode != 2u);
                }
                else
                {
                    enableAspectLineDisp = camera.IsSupportAspect && !(camera.ImageMode) && (camera.AEMode != 20u)
                                            && ((camera.TypeOfAspectData != 2 && camera.TypeOfAspectData != 1 && camera.IsSupportPhotoInMovie) || camera.EvfMode != 2u);
                }
            }

            return enableAspectLineDisp;
        }

        private void FitView_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        ///<summary>OnUpdateImageイベント処理</summary>
        public void OnUpdateImage(object sender, EvfImageEventArgs e)
        {
            // latestZoomFactor is recorded before any early return, so drawBlackImageView and
            // updateZoomBtn see the newest zoom. Only zoom-1 frames go further; for example, a
            // frame at zoom 5 updates the factor and returns here.
            latestZoomFactor = e.ZoomFactor;
            if (e.ZoomFactor != 1)
            {
                return;
            }
            else if (queCtr != 0)
            {
                // おしりを飾りたくないので、最大でも1枚ライブビュー画像を描画中に多重で同じ処理をしない事にして、飽和をさせない
                return;
            }
            else if (!isInitPanel)
            {
                return;
            }
            // The guard checks above run first on the caller's thread and again after Invoke
            // re-enters on the UI thread. Any exception from Invoke is swallowed, so that frame is
            // silently dropped.
            if (this.InvokeRequired)
            {
                try { this.Invoke(new EvfImageEventHandler(OnUpdateImage), new Object[] { sender, e }); }
                catch { }
                return;
            }
            // The counter is raised only after all guards pass on the UI thread. While it stays
            // nonzero, every later frame returns at the queCtr check.
            queCtr += 1;
            FocusPoint = e.FocusPoint;
            ZoomFactor = e.ZoomFactor;

            //size chk
            if ((BaseSize.Width != e.ImageSize.Width) || (BaseSize.Height != e.ImageSize.Height))
            {
                // BaseSize tracks the live frame size. For example, if the camera switches from a
                // 960x640 to a 1024x576 stream, BaseSize takes the new size on the first such
                // frame.
                BaseSize = e.ImageSize;
            }

            // Histogram channels and the dynamic range level go straight to the control panel,
            // which draws them when NeedDrawHist is set below.
            this.lvCtrlPanel.HistogramStatus = e.HistogramStatus;
            this.lvCtrlPanel.HistogramY = e.HistogramY;
            this.lvCtrlPanel.HistogramR = e.HistogramR;
            this.lvCtrlPanel.HistogramG = e.HistogramG;
            this.lvCtrlPanel.HistogramB = e.HistogramB;
            this.lvCtrlPanel.HistogramDRL = e.DynamicRangeLevel;

            // These fields cache the frame's metadata for the drawing helpers called later in this
            // method and elsewhere in the class.
            this.liveFocusInfo = e.FocusInfo;
            this.zoomRect = e.ZoomRect;
            this.visibleRect = e.VisibleRect;
            this.dioramaArea = e.DioramaArea;
            this.MovieMode = e.MovieMode;
            this.imagePoint = e.ImagePoint;
            this.imageClipRect = e.ImageClipRect;
            this.evfError = e.EdsError;
            this.VRLensData = e.VRLensData;
            this.imageSize = e.ImageSize;


            lvCtrlPanel.FocusInfo = e.FocusInfo;
            lvCtrlPanel.VRLensData = e.VRLensData;
            lvCtrlPanel.ClipRect = e.ImageClipRect;
            // Only zoom-1 frames reach this point, so this call checks btnZoomX1 and unchecks the
            // other two buttons.
            updateZoomBtn();

            Image tmp = e.Bitmap; //2017.1 Zoom scale 1以外の場合にイメージ内容がnullになる不具合回避対応
            // UsedBitmap is set before the null test, so it is true even when the frame carries no
            // bitmap.
            e.UsedBitmap = true;
            if (tmp != null)
            {
                Image tmpBmp_pictureBox = pictureBox.Image;

                // The live-view resolution setting picks the overlay scale: 0.5 for 320x240 and
                // 1.0 for every other value.
                switch ((CameraModel.LV_RESOLUTION)AppSettings.Default.LvResolution)
                {
                    case CameraModel.LV_RESOLUTION.SZ_720_1080:
                        gScale = 1.0f;
                        break;
                    case CameraModel.LV_RESOLUTION.SZ_320_240:
                        gScale = 0.5f;
                        break;
                    default:
                        //HD
                        gScale = 1.0f;    //2017.1
                        break;
                }

                // Anchor squares are 10 times gScale, truncated to int. That gives 10x10 pixels at
                // scale 1.0 and 5x5 at scale 0.5.
                overlyaAnchorSize = new System.Drawing.Size((int)(10f * gScale), (int)(10f * gScale));

                lvCtrlPanel.BaseImageSize = tmp.Size;

                // rotateType must be stored before updateImageRoteteType is called, since that
                // method is handed no argument.
                this.rotateType = e.RotateType;

                this.updateImageRoteteType();

                // Frames of ImageType 1 are the same frames routed to hdrPictureBox1 below, and
                // they never get the overlay.
                lvCtrlPanel.OverlayEnable = (e.ImageType != 1u);

                // 2倍デジタルズーム中はオーバーレイを消す
                bool isDigitalZoom2x;
                // MovieParamEx is read live from the model, and ulong.MaxValue selects the older
                // movieParam check. Both branches use the cached evfMode and movieParam fields,
                // not the live model values.
                if (cameraController.CameraModel.MovieParamEx != ulong.MaxValue)
                {
                    isDigitalZoom2x = LiveViewMovieFuncSettingEx.isDigitalZoom_MovieParamEx(this.evfMode, this.movieParamEx);
                }
                else
                {
                    isDigitalZoom2x = LiveViewMovieFuncSettingEx.isDigitalZoom(this.evfMode, this.movieParam);
                }
                // The overlay is blended into the frame bitmap itself only when every condition
                // holds. An overlay image must exist and be enabled, AF must not be running, 2x
                // digital zoom and the A key must be off, and the frame must not be ImageType 1.
                if (imgOverLay != null 
                        && lvCtrlPanel.IsOverlayDraw == true 
                        && cameraController.CameraModel.IsAFOn == false 
                        && isDigitalZoom2x == false 
                        && isKeyAPressed == false
                        && (e.ImageType != 1u))
                {
                    using (Graphics g = Graphics.FromImage(tmp))
                    {
                        // The matrix keeps RGB unchanged and scales only alpha by
                        // lvCtrlPanel.Alpha. For example, an Alpha of 0.5 draws the overlay at
                        // half opacity.
                        ColorMatrix matx = new ColorMatrix();
                        matx.Matrix00 = 1.0f;
                        matx.Matrix11 = 1.0f;
                        matx.Matrix22 = 1.0f;
                        matx.Matrix33 = lvCtrlPanel.Alpha;
                        matx.Matrix44 = 1.0f;

                        ImageAttributes atr = new ImageAttributes();
                        atr.SetColorMatrix(matx);

                        // RotateValue is in degrees and converted here to radians, despite the
                        // name cosx. The matrix rotates by that angle and then translates to the
                        // overlay centre, which is stored as a fraction of the frame size.
                        float cosx = (float)(lvCtrlPanel.RotateValue * Math.PI / 180.0);

                        float cosans = (float)Math.Cos(cosx);
                        float negsin = (float)(-Math.Sin(cosx));
                        float sinans = (float)Math.Sin(cosx);
                        float cosansDash = (float)Math.Cos(cosx);
                        // Example: overlayImageCenter (0.5, 0.5) on a 1920x1080 frame puts the
                        // centre at (960, 540). The image is then drawn from (-w/2, -h/2), so it
                        // sits centred on that point.
                        float newCenterPosX = overlayImageCenter.X * tmp.Width;
                        float newCenterPosY = overlayImageCenter.Y * tmp.Height;
                        Matrix rotetashitMatrix = new Matrix(cosans, negsin, sinans, cosansDash, newCenterPosX, newCenterPosY);

                        g.Transform = rotetashitMatrix;
                        g.DrawImage(imgOverLay, new Rectangle(-imgOverLay.Width / 2, -imgOverLay.Height / 2, imgOverLay.Width, imgOverLay.Height), 0, 0, imgOverLay.Width, imgOverLay.Height, GraphicsUnit.Pixel, atr);

                        // In move mode, four edge lines are drawn between the corner anchors,
                        // followed by four anchor squares centred on the corners. All of them are
                        // drawn in the same rotated space as the overlay.
                        if (bOverlayMoveMode)
                        {
                            Pen pen = new Pen(System.Drawing.Brushes.WhiteSmoke, 1.0f);
                            Rectangle[] rect = new Rectangle[4];

                            pen.DashCap = DashCap.Round;

                            Point[] handLength = new Point[8];

                            // Example with a 200x100 overlay and 10-pixel anchors: the top line
                            // runs from (-95, -50) to (95, -50), stopping 5 pixels short of each
                            // corner.
                            handLength[0] = new Point((-imgOverLay.Width + overlyaAnchorSize.Width) / 2, -imgOverLay.Height / 2);
                            handLength[1] = new Point((imgOverLay.Width - overlyaAnchorSize.Width) / 2, -imgOverLay.Height / 2);

                            handLength[2] = new Point(imgOverLay.Width / 2, (-imgOverLay.Height + overlyaAnchorSize.Height) / 2);
                            handLength[3] = new Point(imgOverLay.Width / 2, (imgOverLay.Height - overlyaAnchorSize.Height) / 2);

                            handLength[4] = new Point((imgOverLay.Width - overlyaAnchorSize.Width) / 2, imgOverLay.Height / 2);
                            handLength[5] = new Point((-imgOverLay.Width + overlyaAnchorSize.Width) / 2, imgOverLay.Height / 2);

                            handLength[6] = new Point(-imgOverLay.Width / 2, (imgOverLay.Height - overlyaAnchorSize.Height) / 2);
                            handLength[7] = new Point(-imgOverLay.Width / 2, (-imgOverLay.Height + overlyaAnchorSize.Height) / 2);

                            g.DrawLine(pen, handLength[0], handLength[1]);
                            g.DrawLine(pen, handLength[2], handLength[3]);
                            g.DrawLine(pen, handLength[4], handLength[5]);
                            g.DrawLine(pen, handLength[6], handLength[7]);

                            // With the same numbers, rect[0] is (-105, -55, 10, 10), which is a
                            // square centred on the top-left corner (-100, -50).
                            rect[0] = new Rectangle((-imgOverLay.Width - overlyaAnchorSize.Width) / 2, (-imgOverLay.Height - overlyaAnchorSize.Height) / 2, overlyaAnchorSize.Width, overlyaAnchorSize.Height);
                            rect[1] = new Rectangle((-imgOverLay.Width - overlyaAnchorSize.Width) / 2, (imgOverLay.Height - overlyaAnchorSize.Height) / 2, overlyaAnchorSize.Width, overlyaAnchorSize.Height);
                            rect[2] = new Rectangle((imgOverLay.Width - overlyaAnchorSize.Width) / 2, (-imgOverLay.Height - overlyaAnchorSize.Height) / 2, overlyaAnchorSize.Width, overlyaAnchorSize.Height);
                            rect[3] = new Rectangle((imgOverLay.Width - overlyaAnchorSize.Width) / 2, (imgOverLay.Height - overlyaAnchorSize.Height) / 2, overlyaAnchorSize.Width, overlyaAnchorSize.Height);

                            g.DrawRectangles(pen, rect);

                            pen.Dispose();
                        }
                    }
                }

                noPaint = false;

                // The new frame replaces the old image first; the previous image is disposed only
                // afterwards, so pictureBox never holds a disposed image.
                pictureBox.Image = tmp;

                bool HdrSupported = hdrPictureBox1.IsHDRSupported;
                // ImageType 1 frames also go to the HDR picture box and lower queCtr again. For
                // other types, queCtr is not lowered in this method.
                bool bHdrSet = e.ImageType == 1u;

                if (bHdrSet == true)
                {
                    if (tmp is Bitmap)
                    {
                        hdrPictureBox1.Image = (Bitmap)tmp;
                    }
                    queCtr -= 1;
                }
                hdrPictureBox1.Visible = bHdrSet;

                // The PO icon follows Hdr2gSetting alone. The view-assist button also needs a
                // non-HDR frame and HdrViewAssistModeRec other than 2.
                pbHdrPOIcon.Visible = (cameraController.CameraModel.Hdr2gSetting == 1u);
                btnHDRViewAssist.Visible = (e.ImageType != 1u
                                                && cameraController.CameraModel.Hdr2gSetting == 1u
                                                && cameraController.CameraModel.HdrViewAssistModeRec != 2u);

                // The histogram is drawn only when an image is present and the frame reported no
                // EVF error.
                lvCtrlPanel.NeedDrawHist = (pictureBox.Image != null && evfError == 0);
                
                //VアシストアイコンON/OFF切替
                updateViewAssistIcon(e.ImageType);
                // A missing previous image or a size change copies isDrawGuideLine into
                // updateGuideExceptMove, so guide handling follows the new frame geometry.
                if ((tmpBmp_pictureBox == null) ||
                    (tmp == null) ||
                    (tmpBmp_pictureBox.Size != tmp.Size))
                {
                    this.updateGuideExceptMove = this.isDrawGuideLine;
                }


                if (tmpBmp_pictureBox != null)
                {
                    tmpBmp_pictureBox.Dispose();
                }
                tmpBmp_pictureBox = null;
            }

            if (btnZoomX1.Checked)
            {
                // btnZoomX1 was just checked by updateZoomBtn, so the histogram is invalidated on
                // each drawn frame.
                lvCtrlPanel.HistInvalidate();
            }

            Thread.Sleep(1);

            // During AF, the focus info source depends on the AF mode. Each focus point whose low
            // nibble of justFocus is 1 or 2 calls AutoAfOff, once per matching point. Example:
            // justFocus 0x12 has a low nibble of 2, so it triggers the call; 0x10 is skipped.
            if (cameraController.CameraModel.IsAFOn)
            {
                EDSDK.EdsFocusInfo fi = (lvAfMode == (uint)EvfAfMode.Quick) ? quickFocusInfo : liveFocusInfo;
                for (int i = 0; i < fi.pointNumber; ++i)
                {
                    switch ((fi.focusPoint[i].justFocus & 0xF))
                    {
                        case 0x00:
                            continue;
                        case 0x01:
                        case 0x02:
                            break;
                        default:
                            continue;
                    }

                    lvCtrlPanel.AutoAfOff();
                }
            }

            // With the mirror-down status at 1, the just-displayed frame is painted black in
            // place, but only at zoom 1.
            if (cameraController.CameraModel.EvfMirrorDownStatus == 1u)
            {
                this.drawBlackImageView();
            }
            this.cameraPos = e.CameraPos;

            // The level circle image is freed on every frame and rebuilt only while btnLevel is
            // both checked and enabled.
            if (this.hdrLevelCircleImage != null)
            {
                this.hdrLevelCircleImage.Dispose();
                this.hdrLevelCircleImage = null;
            }
            if (btnLevel.Checked && btnLevel.Enabled)
            {
                this.drawLevelCircle();
            }

            // Lens-distance button visibility is refreshed from the model on each frame. This
            // method only ever shows picLensDistance and never hides it.
            this.btnLensDistance.Visible = this.cameraController.CameraModel.IsLensDistDispCam;
            if (this.isDrawLensDistance && this.btnLensDistance.Visible)
            {
                this.picLensDistance.Visible = true;
                this.drawLensDistance(e);
            }

            // Popeye or Olive lenses show both transform buttons, and Jeep lenses show only LR.
            // Any other lens hides and unchecks both, so the static LiveViewAdopter flags below
            // end up false.
            if (VRLensUtilty.IsPopeyeLens(this.cameraController.CameraModel)
                || VRLensUtilty.IsOliveLens(this.cameraController.CameraModel)) // popeye
            {
                this.btnTransEq.Visible = true; // popeye
                this.btnTransLR.Visible = true; // popeye
                this.btnZoomInUpdate();
            }
            else if (VRLensUtilty.IsJeepLens(this.cameraController.CameraModel))
            {
                this.btnTransEq.Visible = false; // popeye
                this.btnTransLR.Visible = true; // popeye
            }
            else
            {
                this.btnTransEq.Visible = false; // popeye
                this.btnTransLR.Visible = false; // popeye
                this.btnTransEq.Checked = false; // popeye
                this.btnTransLR.Checked = false; // popeye
            }
            LiveViewAdopter.isTransEq = this.btnTransEq.Checked;
            LiveViewAdopter.isTransLR = this.btnTransLR.Checked;

            // The L/R guide labels sit 10 pixels below the image top, at one quarter and three
            // quarters of its width. Example: an image rectangle at (100, 50) sized 800x450 puts
            // them at (300, 60) and (700, 60).
            if (VRLensUtilty.IsVRLens(this.cameraController.CameraModel))
            {
                Rectangle imageRectangle = this.getImageRectangle();
                Point p = imageRectangle.Location;
                Size s = imageRectangle.Size;
                int leftLocX = p.X + s.Width / 4;
                int leftLocY = p.Y + 10;
                int rightLocX = p.X + s.Width / 4 * 3;
                int rightLocY = p.Y + 10;
                this.labelPopeyeGuideL.Location = new Point(leftLocX, leftLocY);
                this.labelPopeyeGuideR.Location = new Point(rightLocX, rightLocY);

                // A checked LR transform shows L on the left and R on the right. Unchecked swaps
                // the sides. In both cases R becomes ADJ-R when LRFocusDiffMode is 1.
                if (this.btnTransLR.Checked)
                {
                    this.labelPopeyeGuideL.Text = "L";
                    if (this.cameraController.CameraModel.LRFocusDiffMode == 1u)
                    {
                        this.labelPopeyeGuideR.Text = "ADJ-R";
                    }
                    else
                    {
                        this.labelPopeyeGuideR.Text = "R";
                    }
                }
                else
                {
                    if (this.cameraController.CameraModel.LRFocusDiffMode == 1u)
                    {
                        this.labelPopeyeGuideL.Text = "ADJ-R";
                    }
                    else
                    {
                        this.labelPopeyeGuideL.Text = "R";
                    }
                    this.labelPopeyeGuideR.Text = "L";
                }
                this.labelPopeyeGuideL.Visible = true;
                this.labelPopeyeGuideR.Visible = true;
            }
            else
            {
                this.labelPopeyeGuideL.Visible = false;
                this.labelPopeyeGuideR.Visible = false;
            }

            // The LR focus adjust label is repositioned on every frame, since the image rectangle
            // can move between frames.
            updateLRFocusAdjustModeLabel();
        }

        private void drawBlackImageView()
        {
            // Only the zoom-1 image is blacked out. The fill covers the whole image in place, so
            // pictureBox.Image must be non-null here.
            if (latestZoomFactor == 1)
            { 
                Graphics g = Graphics.FromImage(this.pictureBox.Image);
                g.FillRectangle(System.Drawing.Brushes.Black, g.VisibleClipBounds);
                g.Dispose();
                this.pictureBox.Invalidate();
            }
        }

        private void updateZoomBtn()
        {
            // Factors 5 and 6 map to the second button, and 10, 15 and 16 map to the third,
            // matching the re-skins in SetCameraController. Any other factor leaves all three
            // buttons unchanged.
            switch (latestZoomFactor)
            {
                case 1:
                    this.btnZoomX1.Checked = true;
                    this.btnZoomX5.Checked = false;
                    this.btnZoomX10.Checked = false;
                    break;
                case 5:
                case 6:
                    this.btnZoomX1.Checked = false;
                    this.btnZoomX5.Checked = true;
                    this.btnZoomX10.Checked = false;
                    break;
                case 10:
                case 16:
                case 15:
                    this.btnZoomX1.Checked = false;
                    this.btnZoomX5.Checked = false;
                    this.btnZoomX10.Checked = true;
                    break;
            }
        }

        private void updateLvDispErrorMessage()
        {
            // Passing 0 clears the message unless 2x digital zoom is active.
            updateLvDispErrorMessage(0);
        }

        private void updateLvDispErrorMessage(uint err)
        {
            // The label is created once on first use. It is sized to pictureBox, anchored on all
            // four sides so it resizes with it, and added as its child.
            if (this.msgLabel == null)
            {
                this.msgLabel = new AntiAliasLabel();
                this.msgLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom
                                       | AnchorStyles.Left | AnchorStyles.Right;
                this.msgLabel.BackColor = Color.Transparent;
                this.msgLabel.ForeColor = Color.Red;
                this.msgLabel.Size = this.pictureBox.Size;
                this.msgLabel.TextAlign = ContentAlignment.MiddleCenter;
                this.pictureBox.Controls.Add(this.msgLabel);
            }

            
            // Digital zoom takes precedence over any error code. A nonzero error other than 0xA109
            // leaves the label's text and visibility as they were. The guide lines are refreshed
            // in every case.
            bool isDigitalZoom2x = false;
            // 2倍デジタルズーム中はオーバーレイを消す
            if (cameraController.CameraModel.MovieParamEx != ulong.MaxValue)
            {
                isDigitalZoom2x = LiveViewMovieFuncSettingEx.isDigitalZoom_MovieParamEx(this.evfMode, this.movieParamEx);
            }
            else
            {
                isDigitalZoom2x = LiveViewMovieFuncSettingEx.isDigitalZoom(this.evfMode, this.movieParam);
            }
            // 2倍デジタルズーム中はオーバーレイを消すのと同じメンバー変数でチェック
            if (isDigitalZoom2x)
            {
                this.msgLabel.Text = StringTable.MSG_DIGITALZOOM_NOT_DISP_LIVEVIEW;
                this.msgLabel.Visible = true;
            }
            else if (err != 0)
            {
                if (err == 0xA109u)
                {
                    this.msgLabel.Text = StringTable.STR_PCLV_ERR_CANNOT_GET_IMAGE;
                    this.msgLabel.Visible = true;
                }
            }
            else
            {
                this.msgLabel.Text = string.Empty;
                this.msgLabel.Visible = false;
            }
            this.updateGuideLineVisible();
        }

        private void updateSelnevelLogGannma()
        {
            if (this.cameraController == null)
            {
                return;
            }
            // Visibility follows the model flag. A SelnevelLogGanmma value of 3 selects the
            // ...LOG3 image, and every other value selects the plain one.
            this.SelnevelLogDisp.Visible = this.cameraController.CameraModel.IsSelnevelLogDipslay;

            if (this.cameraController.CameraModel.SelnevelLogGanmma == 3u)
            {
                this.SelnevelLogDisp.Image = LiveViewResource.EU_LV_CANONLOG3;
            }
            else
            {
                this.SelnevelLogDisp.Image = LiveViewResource.EU_LV_CANONLOG;
            }
        }

        private void updateLRFocusAdjustModeLabel()
        {
            if (this.cameraController == null)
            {
                return;
            }

            // The label is shown only for Olive or Jeep lenses whose LRFocusDiffMode is 1; every
            // other case falls through and hides it.
            if (VRLensUtilty.IsOliveLens(this.cameraController.CameraModel) ||
                VRLensUtilty.IsJeepLens(this.cameraController.CameraModel))
            {
                if(cameraController.CameraModel.LRFocusDiffMode == 1u)
                {
                    this.labelLRFocusAdjustMode.Visible = true;
                    Rectangle imageRectangle = this.getImageRectangle();
                    Point p = imageRectangle.Location;
                    Size s = imageRectangle.Size;
                    // The label is centred horizontally, 40 pixels below the image top. Example:
                    // an image at x 100 and 800 wide with a label preferred width of 120 gives x =
                    // 100 + 400 - 60 = 440.
                    this.labelLRFocusAdjustMode.Location = new Point(p.X + s.Width / 2 - labelLRFocusAdjustMode.PreferredWidth / 2, p.Y + 40);
                    return;
                }
            }
            this.labelLRFocusAdjustMode.Visible = false;
        }

        //テレコン倍率ICON更新
        private void updateTeleconIcon()
        {
            if (this.cameraController == null)
            {
                return;
            }
            // Cameras without digital telecon support only hide the icon, and only if it is
            // currently shown.
            if (!this.cameraController.CameraModel.IsSupportDigitalTelecon)
            {
                if (pbTeleconIcon.Visible)
                {
                    pbTeleconIcon.Visible = false;
                }
                return;
            }
            // Aspect 13 selects the 3.2x and 6.4x icons, and any other aspect selects 2.0x and
            // 4.0x. DigitalZoom 10 hides the icon, while any value other than 10, 20 or 40 leaves
            // it as it was.
            if (this.cameraController.CameraModel.Aspect != 13u)
            {
                switch (this.cameraController.CameraModel.DigitalZoom)
                {
                    case 10:
                        pbTeleconIcon.Visible = false;
                        break;
                    case 20:
                        pbTeleconIcon.Image = LiveViewResource.EU_LV_TELECON_2_0X;
                        pbTeleconIcon.Visible = true;
                        break;
                    case 40:
                        pbTeleconIcon.Image = LiveViewResource.EU_LV_TELECON_4_0X;
                        pbTeleconIcon.Visible = true;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (this.cameraController.CameraModel.DigitalZoom)
                {
                    case 10:
                        pbTeleconIcon.Visible = false;
                        break;
                    case 20:
                        pbTeleconIcon.Image = LiveViewResource.EU_LV_TELECON_3_2X;
                        pbTeleconIcon.Visible = true;
                        break;
                    case 40:
                        pbTeleconIcon.Image = LiveViewResource.EU_LV_TELECON_6_4X;
                        pbTeleconIcon.Visible = true;
                        break;
                    default:
                        break;
                }
            }
        }

        //VアシストアイコンON/OFF切替
        private void updateViewAssistIcon(uint imageType)
        {
            // With custom picture support, HdrClogViewAssist 0 always hides the icon. Otherwise
            // the icon shows for custom picture setting 1 with a color space other than 3, or for
            // a non-HDR frame with Hdr2gSetting 1. Without that support, only the second condition
            // applies.
            if (this.cameraController == null)
            {
                pbVAssistIcon.Visible = false;
            }
            else if (this.cameraController.CameraModel.IsSupportCustomPicture)
            {
                if (this.cameraController.CameraModel.HdrClogViewAssist == 0u)
                {
                    pbVAssistIcon.Visible = false;
                }
                else if ((this.cameraController.CameraModel.CustomPictureSetting == 1u && this.cameraController.CameraModel.CPColorSpace != 3u)
                    || (imageType != 1u && this.cameraController.CameraModel.Hdr2gSetting == 1u))
                {
                    pbVAssistIcon.Visible = true;
                }
                else
                {
                    pbVAssistIcon.Visible = false;
                }
            }
            else
            {
                pbVAssistIcon.Visible = (imageType != 1u && this.cameraController.CameraModel.Hdr2gSetting == 1u);
            }
        }
    }
}
