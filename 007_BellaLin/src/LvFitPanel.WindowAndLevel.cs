/*
 * Handles mouse, window, warning and overlay events for the live-view fit panel, and draws a level
 * display onto the live-view frame: a roll circle with tick marks and a pitch scale. A
 * double-click maps a screen point through image, de-rotated and base-size coordinates to set the
 * zoom position. The overlay hit tests map a point into the overlay's own rotated frame. For the
 * level, updateImageRoteteType stores pitch and roll, getMaskPosition picks a mask layout, and the
 * layout helpers write shared fields (circle width, pitch column x, pitch ratio) that
 * drawLevelCircle reads during the same draw.
 */
#region using

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

using EDSDKLib;
using System.Diagnostics.CodeAnalysis;
using BellaLin.Properties;
using System.Linq;

#endregion

namespace BellaLin
{
    public partial class LvFitPanel : UserControl
    {
        #region event handler

        /// <summary>
        /// Lets a host form pass its key-release events to the panel's own KeyUp handling.
        /// </summary>
        public void ExternKeyUp(object sender, KeyEventArgs e)
        {
            FitView_KeyUp(sender, e);
        }

        /// <summary>
        /// A double-click first leaves any move mode. Outside click-white-balance mode, a
        /// double-click inside an AF frame turns AF on. Otherwise the clicked point becomes the new
        /// zoom position, and zoom may be triggered.
        /// </summary>
        private void pictureBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Set on every double-click, including those that return early below.
            isLVDoubleClicking = true;
            if (mouseOperateMode == MouseOperationMode.ZoomMove ||
                mouseOperateMode == MouseOperationMode.AEPointMove ||
                mouseOperateMode == MouseOperationMode.AFFrameMove)
            {
                mouseOperateMode = MouseOperationMode.NoMode;
                pictureBox.Cursor = Cursors.Default;
            }

            if (!lvCtrlPanel.IsClickWB)
            {
                // When not in ZoomClickMove, a double-click inside any AF frame selects control
                // tab 0 and turns AF on, and no zoom is done.
                if (afFrames != null
                        && mouseOperateMode != MouseOperationMode.ZoomClickMove)
                {
                    foreach (var rect in afFrames)
                    {
                        if (rect.Contains(e.X, e.Y))
                        {
                            lvCtrlPanel.SelectedTabIndex = 0;
                            lvCtrlPanel.AfOn();
                            return;
                        }
                    }
                }
                // No zoom position is set in these cases: movie mode 8u, EVF AF mode 2u without a
                // VR lens, or a click outside the drawn image rectangle.
                if (movieMode == 8u)
                    return;
                if (cameraController.CameraModel.EvfAFMode == 2u
                    && !VRLensUtilty.IsVRLens(cameraController.CameraModel))
                    return;
                if (!getImageRectangle().Contains(e.X, e.Y))
                    return;

                // Converts the click from control pixels to image pixels, undoes the display
                // rotation, then scales to base image size, so the zoom position is in camera
                // coordinates.
                Point tmpPos = getImagePosition(new Point(e.X, e.Y));
                tmpPos = deRotatePoint(tmpPos);
                tmpPos = PointToBaseSize(tmpPos);
                // Moves from the zoom frame's centre to its top-left corner. For example, a base
                // point of (3000, 2000) with a 1000x600 zoom rect gives (2500, 1700).
                tmpPos.X -= zoomRect.Width / 2;
                tmpPos.Y -= zoomRect.Height / 2;

                if (isImageClipRect())
                {
                    // When the displayed image is a clipped region, adds the clip origin so the
                    // position is relative to the full frame.
                    tmpPos.X += imageClipRect.x;
                    tmpPos.Y += imageClipRect.y;
                }

                // Keeps the zoom frame inside the allowed area before it is sent to the camera.
                tmpPos = clipPosition(tmpPos);

                setZoomPosition(tmpPos.X, tmpPos.Y);
                if (btnTransEq.Checked == false)
                {
                    // Only when btnTransEq is unchecked: queues a 300 delay action on the
                    // controller before the zoom click, so zooming follows the new position.
                    cameraController.actionPerformed("delay", new DelayEventArgs(300));
                    btnZoom_Click(sender, EventArgs.Empty);
                }
            }
        }

        private void FitView_LocationChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A right-click while click-white-balance mode is active cancels that mode. Other clicks
        /// are ignored here.
        /// </summary>
        private void FitView_MouseClick(object sender, MouseEventArgs e)
        {
            if (pictureBox.Image != null && lvCtrlPanel.IsClickWB && e.Button == MouseButtons.Right)
            {
                CancelClickWB();
            }
        }

        /// <summary>
        /// Leaves click-white-balance mode and repaints the control panel so its state is shown as
        /// off. Also restores the default cursor.
        /// </summary>
        private void CancelClickWB()
        {
            lvCtrlPanel.IsClickWB = false;
            lvCtrlPanel.Invalidate();
            this.pictureBox.Cursor = Cursors.Default;
        }

        private void FitView_Move(object sender, EventArgs e)
        {
            CheckContainWindow();
        }

        private void FitView_ResizeEnd(object sender, EventArgs e)
        {
            CheckContainWindow();
        }

        /// <summary>
        /// Saves the window size and location to settings only when the whole window lies inside
        /// rectAllWindow. While rectAllWindow is Rectangle.Empty it is never refreshed here, so a
        /// window of nonzero size is not saved.
        /// </summary>
        private void CheckContainWindow()
        {
            if (rectAllWindow != Rectangle.Empty)
            {
                rectAllWindow = GetRectAllWindow();
            }

            if (rectAllWindow.Contains(new Rectangle(this.Location, this.Size)))
            {
                Settings.Default.FitViewSize = this.Size;
                Settings.Default.FitViewLocation = this.Location;
            }
        }
        #endregion

        public void ModifyWindowParam()
        {
        }

        #region LiveView
        private void checkCardOnMovieView()
        {
        }

        /// <summary>
        /// Camera warnings can arrive off the UI thread, so the handler re-posts itself with
        /// BeginInvoke and returns. The switch then runs only on the UI thread.
        /// </summary>
        private void updateWarning(object sender, WarningEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new WarningEventHandler(updateWarning), new object[] { sender, e });
                return;
            }
            switch (e.WarningCode)
            {
                // This code and the next one show the same kind of message. If
                // TypeOfAFButtonSwapMssage is 1, a fixed message is shown. Otherwise the low byte
                // of the matching downloaded property is formatted into the custom-function text.
                case 0x10080:
                    if(cameraController.CameraModel.TypeOfAFButtonSwapMssage == 1)
                    {
                        dispUserMessage(UserMessageType.Warning, StringTable.STR_SET_CUSTOM_CTR);
                    }
                    else
                    {
                        dispUserMessage(UserMessageType.Warning, string.Format(StringTable.STR_CFN_IV, cameraController.CameraModel.DownloadSpecialProperty("IsButtonSwapAFON") & 0x000000ff));
                    }
                    // Starts the one-shot timer. Its Tick clears the message and disables the
                    // timer again.
                    this.timer1.Enabled = true;
                    break;
                case 0x10081:
                    if (cameraController.CameraModel.TypeOfAFButtonSwapMssage == 1)
                    {
                        dispUserMessage(UserMessageType.Warning, StringTable.STR_SET_CUSTOM_CTR);
                    }
                    else
                    {
                        dispUserMessage(UserMessageType.Warning, string.Format(StringTable.STR_CFN_IV, cameraController.CameraModel.DownloadSpecialProperty("IsButtonSwapDepthOfFieldPreview") & 0x000000ff));
                    }
                    this.timer1.Enabled = true;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Marshals the error to the UI thread the same way as updateWarning, then lets
        /// updateLvDispErrorMessage show it.
        /// </summary>
        private void cameraErrorEventHandler(object sender, ErrorEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ErrorEventHandler(cameraErrorEventHandler), new object[] { sender, e });
                return;
            }
            updateLvDispErrorMessage(e.ErrorCode);
        }

        /// <summary>
        /// オンスクリーンマッセージをクリアする
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // マスク消去
            dispUserMessage(UserMessageType.Warning, string.Empty);
            // Disabling the timer makes each warning clear once rather than on every interval.
            this.timer1.Enabled = false;
        }
        #endregion

        #region ImageOverlay methods
        // overlay image position
        private void overlayImgInfoChangedHandler(object sender, OverlayImageEventArgs e)
        {
            // Only these event modes update the cached overlay image and moving flag. Any other
            // mode leaves the overlay state unchanged.
            if (e.EventMode == OverlayImageEventArgs.OverlayEventMode.ChangeImage ||
                e.EventMode == OverlayImageEventArgs.OverlayEventMode.ChangeAlpha ||
                e.EventMode == OverlayImageEventArgs.OverlayEventMode.ChangeZoomValue ||
                e.EventMode == OverlayImageEventArgs.OverlayEventMode.ChangeRotate ||
                e.EventMode == OverlayImageEventArgs.OverlayEventMode.ChangeMovingState ||
                e.EventMode == OverlayImageEventArgs.OverlayEventMode.Reset)
            {
                imgOverLay = e.OverlayImage;
                bOverlayMoveMode = e.IsMoving;
                if (e.EventMode == OverlayImageEventArgs.OverlayEventMode.Reset)
                {
                    // Reset recentres the overlay. The centre is stored as a fraction of the image
                    // rectangle, so 0.5 means the middle.
                    overlayImageCenter.X = 0.5f;
                    overlayImageCenter.Y = 0.5f;
                }
            }
        }

        /// <summary>
        /// Tests whether a control point falls on the overlay. The point is converted to image
        /// pixels relative to the overlay centre, rotated back by the overlay rotation, then
        /// compared against the overlay rectangle centred on the origin.
        /// </summary>
        bool IsOverlyaContainsPoint(Point inPt)
        {
            Rectangle rectImgage = getImageRectangle();
            if (!rectImgage.Contains(inPt))
                return false;

            Point movePoint = new Point();
            // For example, an image rect at X=100 that is 400 wide, an 800-pixel image and a
            // centre of 0.5: a click at X=350 gives (350-200-100)*800/400 = 100 pixels right of
            // the centre.
            movePoint.X = (inPt.X - (int)(overlayImageCenter.X * rectImgage.Width) - rectImgage.X) * pictureBox.Image.Width / rectImgage.Width;
            movePoint.Y = (inPt.Y - (int)(overlayImageCenter.Y * rectImgage.Height) - rectImgage.Y) * pictureBox.Image.Height / rectImgage.Height;

            // The negative angle undoes the overlay's RotateValue (in degrees), so the test works
            // in the unrotated overlay frame.
            float angle = (float)(-1f * lvCtrlPanel.RotateValue * Math.PI / 180);
            float cos = (float)Math.Cos(angle);
            float sin = (float)Math.Sin(angle);
            Matrix mat = new Matrix(cos, -sin, sin, cos, 0f, 0f);

            Point[] arrPt = { movePoint };
            mat.TransformPoints(arrPt);

            Rectangle imgOverlayRect = new Rectangle(-imgOverLay.Width / 2, -imgOverLay.Height / 2, imgOverLay.Width, imgOverLay.Height);
            return imgOverlayRect.Contains(arrPt[0].X, arrPt[0].Y);
        }

        /// <summary>
        /// Returns false when the point is both right of and below the overlay centre, or both left
        /// of and above it. Returns true for the other two quadrants and for points level with the
        /// centre on either axis. Screen y grows downward.
        /// </summary>
        private bool IsAnchorTypeNESW(Point inPt)
        {
            Rectangle rectImage = getImageRectangle();
            Point centerPoint = new Point(
                (int)(rectImage.Width * overlayImageCenter.X) + rectImage.X,
                (int)(rectImage.Height * overlayImageCenter.Y) + rectImage.Y);
            if ((centerPoint.X < inPt.X && centerPoint.Y < inPt.Y) ||
                (centerPoint.X > inPt.X && centerPoint.Y > inPt.Y))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 4隅のアンカーに入っているかどうかを判定する
        /// </summary>
        /// <param name="inPt"></param>
        /// <returns></returns>
        bool IsOverlyaAnchors(Point inPt)
        {
            Rectangle rectImgage = getImageRectangle();
            if (!rectImgage.Contains(inPt))
                return false;

            Point movePoint = new Point();
            movePoint.X = (inPt.X - (int)(overlayImageCenter.X * rectImgage.Width) - rectImgage.X) * pictureBox.Image.Width / rectImgage.Width;
            movePoint.Y = (inPt.Y - (int)(overlayImageCenter.Y * rectImgage.Height) - rectImgage.Y) * pictureBox.Image.Height / rectImgage.Height;

            float angle = (float)(-1f * lvCtrlPanel.RotateValue * Math.PI / 180);
            float cos = (float)Math.Cos(angle);
            float sin = (float)Math.Sin(angle);
            Matrix mat = new Matrix(cos, -sin, sin, cos, 0f, 0f);

            Point[] arrPt = { movePoint };
            mat.TransformPoints(arrPt);

            Rectangle[] imgOverlayRects = new Rectangle[4];

            // Each anchor's top-left is the corner minus half the anchor size. For example, a
            // 200x100 overlay with 10x10 anchors puts the first anchor at (-105, -55).
            imgOverlayRects[0] = new Rectangle((-imgOverLay.Width - overlyaAnchorSize.Width) / 2, (-imgOverLay.Height - overlyaAnchorSize.Height) / 2, overlyaAnchorSize.Width, overlyaAnchorSize.Height);
            imgOverlayRects[1] = new Rectangle((-imgOverLay.Width - overlyaAnchorSize.Width) / 2, (imgOverLay.Height - overlyaAnchorSize.Height) / 2, overlyaAnchorSize.Width, overlyaAnchorSize.Height);
            imgOverlayRects[2] = new Rectangle((imgOverLay.Width - overlyaAnchorSize.Width) / 2, (-imgOverLay.Height - overlyaAnchorSize.Height) / 2, overlyaAnchorSize.Width, overlyaAnchorSize.Height);
            imgOverlayRects[3] = new Rectangle((imgOverLay.Width - overlyaAnchorSize.Width) / 2, (imgOverLay.Height - overlyaAnchorSize.Height) / 2, overlyaAnchorSize.Width, overlyaAnchorSize.Height);

            for (int i = 0; i < 4; i++)
            {
                if (imgOverlayRects[i].Contains(arrPt[0].X, arrPt[0].Y))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region level
        private void gridDispChanged(object sender, EventArgs args)
        {
            pictureBox.Invalidate();
        }

        /// <summary>
        /// Refreshes the level and stores LvRotate as the rotate type, but only when a controller
        /// exists and the camera supports rolling/pitching level.
        /// </summary>
        private void checkAutoRotete_CheckedChanged(object sender, EventArgs e)
        {
            if (cameraController != null && cameraController.CameraModel.IsSupportRollingPitchingLevel)
            {
                updateRollingPitchingLevel();

                AppSettings.Default.LvRotateType = AutoRotateType.LvRotate;
                AppSettings.Default.Save();
            }

            // Turning Active off and on again resets the tooltip after the checkbox changes.
            toolTipAutoRotate.Active = false;
            toolTipAutoRotate.Active = true;
        }

        /// <summary>
        /// Updates the live-view rotation from the camera position only when auto-rotate is checked
        /// and enabled and the position status is 2. Positions other than 0, 1, 2 and 4 keep the
        /// previous rotation.
        /// </summary>
        private RotateFlipType updateImageRoteteType()
        {
            if (checkAutoRotete.Checked && checkAutoRotete.Enabled &&
                cameraPos.status == 2)
            {
                switch (cameraPos.position)
                {
                    case 0:
                        LiveViewAdopter.RotateType = RotateFlipType.RotateNoneFlipNone;
                        break;
                    case 1:
                        LiveViewAdopter.RotateType = RotateFlipType.Rotate90FlipNone;
                        break;
                    case 2:
                        LiveViewAdopter.RotateType = RotateFlipType.Rotate270FlipNone;
                        break;
                    case 4:
                        LiveViewAdopter.RotateType = RotateFlipType.Rotate180FlipNone;
                        break;
                }
            }
            // Pitch and roll arrive in hundredths of a degree. For example, a pitching value of
            // 1234 becomes 12.34. These values are stored on every call, even when the rotation is
            // left unchanged.
            pitch = cameraPos.pitching * 0.01;
            roll = cameraPos.rolling * 0.01;

            return LiveViewAdopter.RotateType;
        }

        /// <summary>
        /// Reads the rotateType field: a 90 or 270 rotation counts as high position. Every other
        /// value, flip types included, counts as not high.
        /// </summary>
        private bool IsHighPosition()
        {
            switch (rotateType)
            {
                case RotateFlipType.RotateNoneFlipNone: return false;
                case RotateFlipType.Rotate90FlipNone:   return true;
                case RotateFlipType.Rotate270FlipNone:  return true;
                case RotateFlipType.Rotate180FlipNone:  return false;
                default: return false;
            }
        }

        /// <summary>
        /// Chooses the mask layout that the level geometry depends on. In movie view (evfViewType
        /// or evfMode equal to 2u), the decoded movie size decides side or top. Otherwise the
        /// aspect value is read in the way given by TypeOfAspectData. Any value not listed falls
        /// through to MASK_NONE.
        /// </summary>
        private MaskTag getMaskPosition()
        {
            if (evfViewType == 2u ||
                evfMode == 2u)
            {
                // ulong.MaxValue in MovieParamEx means the extended parameter is not available, so
                // the older MovieParam is decoded instead.
                if (cameraController.CameraModel.MovieParamEx != ulong.MaxValue)
                {
                    var settiong =
                        LiveViewMovieFuncSettingEx.decodeMovieParamEx(cameraController.CameraModel.MovieParamEx);

                    if (settiong.size == 2u)
                        return MaskTag.MASK_SIDE;
                    else
                        return MaskTag.MASK_TOP;
                }
                else
                {
                    var settiong =
                        LiveViewMovieFuncSettingEx.decodeMovieParam(cameraController.CameraModel.MovieParam);

                    if (settiong.size == 2u)
                        return MaskTag.MASK_SIDE;
                    else
                        return MaskTag.MASK_TOP;
                }
            }

            int evfAspect = 0;
            if (cameraController.CameraModel.TypeOfAspectData == 0) // 下位機種でしかありえない
            {
                evfAspect = (int)cameraController.CameraModel.SpecialProperty("aspect");
                switch (evfAspect)
                {
                    case 0: return MaskTag.MASK_NONE;
                    case 1: return MaskTag.MASK_SIDE2;
                    case 2: return MaskTag.MASK_SIDE;
                    case 3: return MaskTag.MASK_SIDE2;
                    case 4: return MaskTag.MASK_SIDE2;
                    case 5: return MaskTag.MASK_SIDE2;
                    case 6: return MaskTag.MASK_SIDE;
                }
            }
            else if (cameraController.CameraModel.TypeOfAspectData == 1) // スクエア未搭載機種ではありえない
            {
                evfAspect = (int)cameraController.CameraModel.Aspect;
                switch (evfAspect)
                {
                    case 0: return MaskTag.MASK_NONE;
                    case 2: return MaskTag.MASK_SIDE;
                    case 7: return MaskTag.MASK_TOP;
                    case 1: return MaskTag.MASK_SIDE3;
                }
            }
            else if (cameraController.CameraModel.TypeOfAspectData == 2) // スクエア搭載機種は!0
            {
                // 単純に、aspect プロパティと、Aspect プロパティの値を統合した上でビューファインダー用の
                // マスク位置を決定する
                // どちらか一方が0なら、0じゃない方の値で処理する.
                //
                var aspect1 = (int)cameraController.CameraModel.SpecialProperty("aspect");
                // Only one of the two aspect values may be nonzero for a mapping to apply. If both
                // are zero or both are nonzero, the method returns MASK_NONE. For example, aspect1
                // 0 and aspect2 7 give MASK_TOP.
                var aspect2 = (int)cameraController.CameraModel.Aspect;
                if ( (aspect1 != 0) && (aspect2 == 0) ) {
                    switch (aspect1)
                    {
                        case 0: return MaskTag.MASK_NONE;
                        case 1: return MaskTag.MASK_SIDE2;
                        case 2: return MaskTag.MASK_SIDE;
                        case 3: return MaskTag.MASK_SIDE2;
                        case 4: return MaskTag.MASK_SIDE2;
                        case 5: return MaskTag.MASK_SIDE2;
                        case 6: return MaskTag.MASK_SIDE;
                    }    
                }
                else if ( (aspect1 == 0) && (aspect2 != 0) ) {
                    switch (aspect2)
                    {
                        case 0: return MaskTag.MASK_NONE;
                        case 2: return MaskTag.MASK_SIDE;
                        case 7: return MaskTag.MASK_TOP;
                        case 1: return MaskTag.MASK_SIDE3;
                    }         
                }
            }
            
            return MaskTag.MASK_NONE;
        }

        /// <summary>
        /// Sets the unscaled distance of the pitch scale from the image's right edge. Larger values
        /// are used where a mask covers that side in the current orientation. drawLevelCircle
        /// multiplies the result by gScale in place, so this must run again before each draw.
        /// </summary>
        private void updatePitchBaseX()
        {
            switch (getMaskPosition())
            {
                case MaskTag.MASK_NONE: 
                    pitch_base_x = 15; break;
                case MaskTag.MASK_TOP:
                    pitch_base_x = (IsHighPosition() ? 68 : 15); break;
                case MaskTag.MASK_SIDE:
                    pitch_base_x = (IsHighPosition() ? 15 : 68); break;
                case MaskTag.MASK_SIDE2:
                    pitch_base_x = 15; break;
                case MaskTag.MASK_SIDE3:
                    pitch_base_x = (IsHighPosition() ? 15 : 175); break;
            }
        }

        /// <summary>
        /// Sets the unscaled level circle diameter. Only MASK_TOP uses a smaller circle (320 or
        /// 430), and high position always uses the smaller value of each pair.
        /// </summary>
        private void updateCircleWidth()
        {
            switch (getMaskPosition())
            {
                case MaskTag.MASK_NONE: 
                    level_circle_width = (IsHighPosition() ? 400 : 500); break;
                case MaskTag.MASK_TOP:
                    level_circle_width = (IsHighPosition() ? 320 : 430); break;
                case MaskTag.MASK_SIDE:
                    level_circle_width = (IsHighPosition() ? 400 : 500); break;
                case MaskTag.MASK_SIDE2:
                    level_circle_width = (IsHighPosition() ? 400 : 500); break;
                case MaskTag.MASK_SIDE3:
                    level_circle_width = (IsHighPosition() ? 400 : 500); break;
            }
        }

        /// <summary>
        /// Resets pitch_unit_ratio (pixels per degree before gScale) to 3.3 on every call. Only
        /// MASK_TOP in a non-high position uses 2.8. The ratio must be set first, because
        /// pitch_yline_length is then derived from it through getAngleYLebel.
        /// </summary>
        private void updatePitchYLength()
        {
            pitch_unit_ratio = (float)3.3;
            switch (getMaskPosition())
            {
                case MaskTag.MASK_TOP:
                    if (!IsHighPosition())
                        pitch_unit_ratio = (float)2.8;
                    break;
                case MaskTag.MASK_NONE: break;
                case MaskTag.MASK_SIDE: break;
                case MaskTag.MASK_SIDE2: break;
                case MaskTag.MASK_SIDE3: break;
            }
            // The pitch line spans ±85 degrees in positions 0 and 4, and ±25 degrees otherwise.
            // The value is the top y, and drawLevelCircle mirrors it at the bottom.
            pitch_yline_length = ((cameraPos.position == 0 ||
                cameraPos.position == 4) ? getAngleYLebel(85) : getAngleYLebel(25));
        }

        /// <summary>
        /// Skips drawing when the panel is hidden, no frame is loaded, digital zoom is active, or
        /// evfError is 41225u. Draws a wide muted pass first and then a thin coloured pass on top,
        /// so the lines get an outline.
        /// </summary>
        private void drawLevelCircle()
        {
            bool bIsDigitalZoom = false;

            if (cameraController.CameraModel.MovieParamEx != ulong.MaxValue)
            {
                bIsDigitalZoom = LiveViewMovieFuncSettingEx.isDigitalZoom_MovieParamEx(evfMode, movieParamEx);
            }
            else
            {
                bIsDigitalZoom = LiveViewMovieFuncSettingEx.isDigitalZoom(evfMode, movieParam);
            }

            bool bIsLevelCircleHideError = false;
            if (evfError == 41225u)
            {
                bIsLevelCircleHideError = true;
            }

            if (!this.Visible || pictureBox.Image == null || bIsDigitalZoom || bIsLevelCircleHideError)
            {
                return;
            }

            if (hdrPictureBox1.Visible)
            {
                Rectangle rect = getImageRectangle();
                // With the HDR view shown, the level goes into a new transparent bitmap sized like
                // the frame, which becomes hdrLevelCircleImage. Otherwise the level is drawn
                // straight onto the live frame, which is then invalidated.
                hdrLevelCircleImage = new Bitmap(pictureBox.Image.Width, pictureBox.Image.Height);
                Graphics g = Graphics.FromImage(hdrLevelCircleImage);
                g.FillRectangle(new SolidBrush(Color.Transparent), new Rectangle(0, 0, hdrLevelCircleImage.Width, hdrLevelCircleImage.Height));

                drawLevelCircle(g, rect, 4f, true);
                drawLevelCircle(g, rect, 2f, false);
                g.Dispose();
            }
            else
            {
                Rectangle rect = getImageRectangle();
                Graphics g = Graphics.FromImage(pictureBox.Image);

                drawLevelCircle(g, rect, 4f, true);
                drawLevelCircle(g, rect, 2f, false);

                g.Dispose();

                pictureBox.Invalidate();
            }
        }

        /// <summary>
        /// Draws one pass of the level. When type is true, a muted colour is used for most
        /// elements, for the outline pass. When false, the real colours are used. All sizes are
        /// multiplied by gScale, and everything is centred on the frame.
        /// </summary>
        private void drawLevelCircle(Graphics g, Rectangle rect, float lineWidth, bool type)
        {
            if (pictureBox.Image == null) return;

            lineWidth*= gScale;

            Point center_pt = new Point(pictureBox.Image.Width / 2, pictureBox.Image.Height / 2);

            // level circle width
            updateCircleWidth();
            // Example: a width of 500 with gScale 1.5 gives a 750-pixel circle. A second ring 15
            // units wider and 1 pixel thicker is drawn around it.
            int level_circle_width_M = (int)(level_circle_width * gScale);

            // circle color
            Color circleColorW = Color.FromArgb(99, 118, 99);
            Color colorW = Color.FromArgb(92, 92, 92);

            // level color
            Color clrWhilteLevelMask = (type ? colorW : Color.White);
            Color clrWhilteLevelText = (type ? circleColorW : Color.FromArgb(0, 255, 0));
            Color clrWhilteLevelPitchRed = (type ? circleColorW : Color.Red);
            Color clrWhilteLevelPitchBlue = (type ? circleColorW : Color.Blue);
            Color clrWhilteLevelPitchShadowRed = (type ? circleColorW : Color.Red);
            Color clrWhilteLevelPitchShadowYellow = (type ? circleColorW : Color.Yellow);

            // big circle pen
            Pen bigCirclePen = new Pen(clrWhilteLevelText, lineWidth);
            g.DrawEllipse(bigCirclePen, pictureBox.Image.Width / 2 - level_circle_width_M / 2,
                pictureBox.Image.Height / 2 - level_circle_width_M / 2, level_circle_width_M, level_circle_width_M);
            bigCirclePen.Dispose();

            Pen bigCirclePen2 = new Pen(clrWhilteLevelText, lineWidth + 1f);
            int level_circle_width_M2 = (int)((level_circle_width + 15) * gScale);
            g.DrawEllipse(bigCirclePen2, pictureBox.Image.Width / 2 - level_circle_width_M2 / 2,
                pictureBox.Image.Height / 2 - level_circle_width_M2 / 2, level_circle_width_M2, level_circle_width_M2);
            bigCirclePen2.Dispose();

            // circle scale marks
            Pen scalePen = new Pen(clrWhilteLevelText, lineWidth);
            double scale_deg = 0;
            // Draws 36 ticks, one every 10 degrees. At 0, 90, 180 and 270 the tick runs from 34
            // inside to 40 outside the radius. The others run from 14 inside to the circle edge.
            for (int s_i = 0; s_i < 36; s_i++)
            {
                double scale_rad = scale_deg * Math.PI / 180;
                double scale_inner;
                double scale_outer;
                if (scale_deg == 0 || scale_deg == 90 || scale_deg == 180 || scale_deg == 270)
                {
                    scale_inner = level_circle_width_M / 2 - 34f * gScale;
                    scale_outer = level_circle_width_M / 2 + 40f * gScale;
                }
                else
                {
                    scale_inner = level_circle_width_M / 2 - 14f * gScale;
                    scale_outer = level_circle_width_M / 2;
                }
                Point scale_pt1 = new Point(center_pt.X + (int)(scale_inner * Math.Cos(scale_rad)),
                    center_pt.Y + (int)(scale_inner * Math.Sin(scale_rad)));
                Point scale_pt2 = new Point(center_pt.X + (int)(scale_outer * Math.Cos(scale_rad)),
                    center_pt.Y + (int)(scale_outer * Math.Sin(scale_rad)));
                g.DrawLine(scalePen, scale_pt1, scale_pt2);
                scale_deg += 10;
            }
            scalePen.Dispose();

            // horizon yellow line
            Pen ylPen = new Pen(clrWhilteLevelPitchRed, lineWidth);
            // The fixed horizon line reaches 46 scaled units past the circle on each side, the
            // same reach as the roll line below.
            float len_hyl = level_circle_width_M / 2 + (int)(46 * gScale);

            g.DrawLine(ylPen, center_pt.X - len_hyl, center_pt.Y, center_pt.X + len_hyl, center_pt.Y);
            ylPen.Dispose();

            // rollling angle line
            double roll_2 = roll;
            // Removes the quarter-turn of the current camera position from roll, so the roll line
            // is measured against the rotated display.
            switch (cameraPos.position)
            {
                case 1: roll_2 -= 90; break;
                case 2: roll_2 -= 270; break;
                case 4: roll_2 -= 180; break;
            }
            // Using 360 minus the angle turns the line the other way from roll, because screen y
            // points down. For example, a roll of 10 gives 350 degrees, and the line passes
            // through the centre with ends at ±rad_red.
            double roll_red = (360.0 - roll_2) * Math.PI / 180;
            int rad_red = level_circle_width_M / 2 + (int)(46 * gScale);
            Point pt1 = new Point(center_pt.X + (int)(rad_red * Math.Cos(roll_red)),
                center_pt.Y + (int)(rad_red * Math.Sin(roll_red)));
            Point pt2 = new Point(center_pt.X - (int)(rad_red * Math.Cos(roll_red)),
                center_pt.Y - (int)(rad_red * Math.Sin(roll_red)));

            // The roll line takes the red colour only when the raw roll is exactly 0, 90, 180 or
            // 270. Otherwise it is blue.
            Pen rollingPen = (roll == 0 || roll == 90 || roll == 180 || roll == 270) ?
            new Pen(clrWhilteLevelPitchShadowRed, lineWidth) :
            new Pen(clrWhilteLevelPitchBlue, lineWidth);
            g.DrawLine(rollingPen, pt1, pt2);
            rollingPen.Dispose();

            // camera top
            dispCameraTop(g, center_pt, level_circle_width_M);

            // pitch
            updatePitchBaseX();
            // Overwrites pitch_base_x with its scaled value, which is why updatePitchBaseX must
            // run just before this line.
            pitch_base_x = (int)(pitch_base_x * gScale);
            // The pitch scale is drawn only for TypeOfLevel 0.
            if (cameraController.CameraModel.TypeOfLevel == 0)
            {
                Pen bigPen = new Pen(clrWhilteLevelText, lineWidth);
                int pitch_base_x_tmp = pictureBox.Image.Width - pitch_base_x;
                updatePitchYLength();
                // Shifts the pitch line's top end up one pixel; the bottom end is mirrored from
                // the same value.
                pitch_yline_length--;
                Point yl_pt1 = new Point(pitch_base_x_tmp, pitch_yline_length);
                Point yl_pt2 = new Point(pitch_base_x_tmp, pictureBox.Image.Height - pitch_yline_length);

                g.DrawLine(bigPen, yl_pt1, yl_pt2);

                Pen bigPen2 = new Pen(clrWhilteLevelText, lineWidth + 1 * gScale);
                int pitch_base_x_tmp2 = pictureBox.Image.Width - pitch_base_x + (int)(6 * gScale);
                Point yl_pt12 = new Point(pitch_base_x_tmp2, pitch_yline_length);
                Point yl_pt22 = new Point(pitch_base_x_tmp2, pictureBox.Image.Height - pitch_yline_length);
                g.DrawLine(bigPen2, yl_pt12, yl_pt22);
                bigPen2.Dispose();

                int yl_lebel_base_y = center_pt.Y;
                int yl_lebel_low_x = pitch_base_x_tmp - (int)(10 * gScale);
                int yl_lebel_high_x = pitch_base_x_tmp + 1;
                // Ticks every 5 degrees up to 85 in positions 0 and 4, or up to 25 otherwise. Each
                // tick except zero is mirrored at 360 minus its angle to mark the negative side.
                // Ticks with even index (0, 10, 20 and so on) extend 10 scaled units further left.
                int yl_lebel_num = (cameraPos.position == 0 ||
                    cameraPos.position == 4) ? 18 : 6;
                int yl_lebel_offset_x = 0;
                for (int l_i = 0; l_i < yl_lebel_num; l_i++)
                {
                    yl_lebel_offset_x = (int)(10 * gScale) * ((l_i % 2 == 1) ? 0 : 1);
                    yl_lebel_base_y = getAngleYLebel(l_i * 5);
                    if (l_i == 0)
                    {
                        Pen rPen2 = new Pen(clrWhilteLevelPitchRed, lineWidth);
                        g.DrawLine(rPen2, yl_lebel_low_x - yl_lebel_offset_x, yl_lebel_base_y, yl_lebel_high_x, yl_lebel_base_y);
                        rPen2.Dispose();
                    }
                    else
                    {
                        g.DrawLine(bigPen, yl_lebel_low_x - yl_lebel_offset_x, yl_lebel_base_y, yl_lebel_high_x, yl_lebel_base_y);
                    }

                    if (l_i != 0)
                    {
                        yl_lebel_base_y = getAngleYLebel(360 - l_i * 5);
                        g.DrawLine(bigPen, yl_lebel_low_x - yl_lebel_offset_x, yl_lebel_base_y, yl_lebel_high_x, yl_lebel_base_y);
                    }
                }
                bigPen.Dispose();


                // Labels are drawn only in the coloured pass. Each label is drawn twice: a grey
                // shadow one pixel down and right, then the main text.
                if (!type)
                {
                    Font angleFont = new Font("Arial", 16f * gScale, FontStyle.Regular);
                    Font angleFontShadow = new Font("Arial", 16f * gScale, FontStyle.Regular);

                    int angleOffsetX = (int)(12 * gScale);
                    // Labels every 10 degrees: 0 to 80 in positions 0 and 4, or 0 to 20 otherwise.
                    // Negative labels are placed at 360 minus the angle and printed with a minus
                    // sign, 8 scaled units further left to fit it.
                    int angleLebel = cameraPos.position == 0 ||
                        cameraPos.position == 4 ? 9 : 3;
                    for (int i = 0; i < angleLebel; i++)
                    {
                        int yl_angle_num = (i * 10);
                        int yl_angle_num_tmp = yl_angle_num;
                        yl_lebel_low_x = pitch_base_x_tmp - (int)(53 * gScale) + 1;
                        yl_lebel_base_y = getAngleYLebel(yl_angle_num) - angleOffsetX + 1;

                        g.DrawString(yl_angle_num_tmp.ToString(), angleFontShadow, new SolidBrush(colorW),
                            new Point(yl_lebel_low_x, yl_lebel_base_y));

                        yl_lebel_low_x = pitch_base_x_tmp - (int)(53 * gScale);
                        yl_lebel_base_y = getAngleYLebel(yl_angle_num) - angleOffsetX;
                        g.DrawString(yl_angle_num_tmp.ToString(), angleFont, new SolidBrush(clrWhilteLevelMask),
                        new Point(yl_lebel_low_x, yl_lebel_base_y));

                        if (i != 0)
                        {
                            yl_angle_num = (360 - i * 10);
                            yl_angle_num_tmp = -(i * 10);
                            yl_lebel_low_x = pitch_base_x_tmp - (int)(61 * gScale) + 1;
                            yl_lebel_base_y = getAngleYLebel(yl_angle_num) - angleOffsetX + 1;

                            g.DrawString(yl_angle_num_tmp.ToString(), angleFontShadow, new SolidBrush(colorW),
                                new Point(yl_lebel_low_x, yl_lebel_base_y));

                            yl_lebel_low_x = pitch_base_x_tmp - (int)(61 * gScale);
                            yl_lebel_base_y = getAngleYLebel(yl_angle_num) - angleOffsetX;
                            g.DrawString(yl_angle_num_tmp.ToString(), angleFont, new SolidBrush(clrWhilteLevelMask),
                                new Point(yl_lebel_low_x, yl_lebel_base_y));
                        }
                    }
                    angleFont.Dispose();
                    angleFontShadow.Dispose();
                }

                // ０度マーク
                int low_x_tmp = pitch_base_x_tmp + (int)(7 * gScale);
                // getAngleYLebel maps the pitch (truncated to whole degrees) to a y on the scale.
                // Smaller y means higher pitch.
                int low_y_tmp = getAngleYLebel((int)pitch);
                int max_y_tmp = cameraPos.position == 0 ||
                    cameraPos.position == 4
                    ? getAngleYLebel(80) : getAngleYLebel(20);
                int min_y_tmp = cameraPos.position == 0 ||
                    cameraPos.position == 4
                    ? getAngleYLebel(280) : getAngleYLebel(340);
                // Above the +80 (or +20) mark, the marker is pinned there and an up arrow is
                // drawn. Below the -80 (or -20) mark, it is pinned there and a down arrow is
                // drawn. Otherwise a thick yellow bar marks the pitch.
                if (max_y_tmp >= low_y_tmp)
                {
                    low_y_tmp = max_y_tmp;
                    dispArrow(false, g, pitch_base_x_tmp, low_y_tmp - (int)(18 * gScale)); // max limit mark
                }
                else if (low_y_tmp >= min_y_tmp)
                {
                    low_y_tmp = min_y_tmp;
                    dispArrow(true, g, pitch_base_x_tmp, low_y_tmp + (int)(18 * gScale)); // min limit mark
                }
                else
                {
                    int upper_x_tmp = pitch_base_x_tmp;

                    Pen yzlPen = new Pen(clrWhilteLevelPitchShadowYellow, lineWidth);
                    g.DrawLine(yzlPen, upper_x_tmp - (int)(20 * gScale), low_y_tmp, low_x_tmp, low_y_tmp);
                    yzlPen.Dispose();
                    Pen bigYellowPen = new Pen(Color.Yellow, 16f * gScale);

                    g.DrawLine(bigYellowPen, upper_x_tmp, low_y_tmp, low_x_tmp, low_y_tmp);

                    bigYellowPen.Dispose();
                }
            }
        }

        /// <summary>
        /// Draws a thick yellow mark just outside the circle at 270 minus roll degrees. With zero
        /// roll, it sits straight above the centre, showing the camera top. It uses raw roll with
        /// no position adjustment.
        /// </summary>
        private void dispCameraTop(Graphics g, Point center_pt, int disp_bottom_length)
        {
            Pen redPen = new Pen(Color.Yellow, 20f * gScale);
            double dbTmp = disp_bottom_length;
            // Example: a roll of 30 puts the mark at 240 degrees, turned the same way as the roll
            // line.
            double rollTmp = ((double)270 - roll) * Math.PI / 180;
            double dTmp = (9 * gScale);
            double d2Tmp = (1 * gScale);
            Point pt1 = new Point(center_pt.X + (int)((dbTmp / 2 + dTmp) * Math.Cos(rollTmp)),
                center_pt.Y + (int)((dbTmp / 2 + dTmp) * Math.Sin(rollTmp)));
            Point pt2 = new Point(center_pt.X + (int)((dbTmp / 2 - d2Tmp) * Math.Cos(rollTmp)),
                center_pt.Y + (int)((dbTmp / 2 - d2Tmp) * Math.Sin(rollTmp)));
            g.DrawLine(redPen, pt1, pt2);
            redPen.Dispose();
        }

        /// <summary>
        /// Draws an arrow as three horizontal strokes that narrow from half-width 8 to 5 to 2
        /// scaled units. They step 10, then 3 and 6 more units away from low_y, downward when down
        /// is true and upward otherwise.
        /// </summary>
        private void dispArrow(bool down, Graphics g, int center_x, int low_y)
        {
            Pen redPen = new Pen(Color.Yellow, 4f * gScale);
            int l0 = (int)(8 * gScale);
            int l = (int)(10 * gScale);
            int new_low_y = (down ? low_y + l : low_y - l);
            g.DrawLine(redPen, center_x - l0, new_low_y, center_x + l0, new_low_y);

            int l1 = (int)(5 * gScale);
            int l1_5 = (int)(3 * gScale);
            int new_low_y_1 = (down ? new_low_y + l1_5 : new_low_y - l1_5);
            g.DrawLine(redPen, center_x - l1, new_low_y_1, center_x + l1, new_low_y_1);

            int l2 = (int)(2 * gScale);
            int l2_5 = (int)(6 * gScale);
            int new_low_y_2 = (down ? new_low_y + l2_5 : new_low_y - l2_5);
            g.DrawLine(redPen, center_x - l2, new_low_y_2, center_x + l2, new_low_y_2);

            redPen.Dispose();
        }

        /// <summary>
        /// Converts a pitch angle in degrees (0 to 359) to a y coordinate. Angles 0 to 89 go up
        /// from the centre, and 270 to 359 go down. Angles outside 0 to 359 return 0. Example:
        /// ratio 3.3, gScale 1 and a 600-pixel-high frame give 10 → 267 and 350 → 333.
        /// </summary>
        private int getAngleYLebel(int deg)
        {
            Point center_pt = new Point(pictureBox.Image.Width / 2, pictureBox.Image.Height / 2);

            float deg_tmp = deg;
            int base_y = 0;
            if (0 <= deg_tmp && deg_tmp < 90)
                base_y = center_pt.Y - (int)(deg_tmp * pitch_unit_ratio * gScale);
            else if (90 <= deg_tmp && deg_tmp < 180)
                base_y = center_pt.Y + (int)((90.0 - deg_tmp) * pitch_unit_ratio * gScale);
            else if (180 <= deg_tmp && deg_tmp < 270)
                base_y = center_pt.Y - (int)((270.0 - deg_tmp) * pitch_unit_ratio * gScale);
            else if (270 <= deg_tmp && deg_tmp < 360)
                base_y = center_pt.Y + (int)((360.0 - deg_tmp) * pitch_unit_ratio * gScale);
            return base_y;
        }

        /// <summary>
        /// Records the level-display action for analytics, then refreshes the level only when the
        /// camera supports rolling/pitching level.
        /// </summary>
        private void LevelButton_Click(object sender, EventArgs e)
        {
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.LvLevelDisp);
            if (cameraController != null && cameraController.CameraModel.IsSupportRollingPitchingLevel)
            {
                updateRollingPitchingLevel();
            }

            // Turning the tooltip off and on again resets it after the button click.
            toolTipLevel.Active = false;
            toolTipLevel.Active = true;
        }
        #endregion
    }
}
