/*
 * Runs the live-view fit panel's toolbar buttons, camera event callbacks and keyboard input, and
 * converts points and rectangles between the picture box, the displayed image and the camera's
 * full-size frame. Camera callbacks check InvokeRequired and re-post themselves to the UI thread
 * with BeginInvoke before they touch controls. Handlers store incoming property values in fields
 * such as lvAfMode, movieParam and recordStatus, and the update methods later read these fields to
 * enable or show buttons. Commands reach the camera only through cameraController.actionPerformed
 * with an action name and event arguments, sometimes with a callback that resumes the work, as the
 * aspect dialog does after a UI lock. The coordinate helpers swap width and height whenever
 * RotateType is a 90 or 270 degree rotation.
 */
namespace BellaLin
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using EDSDKLib;
    using System.Runtime.InteropServices;
    using System.Threading;
    using static EDSDKLib.EDSDK;

    public partial class LvFitPanel : UserControl
    {
        /// <summary>
        /// 指定された拡大位置矩形を表示器の回転・反転に対応した矩形へ変換する
        /// </summary>
        /// <param name="rect">拡大位置矩形</param>
        /// <returns>回転・反転に対応した矩形。枠が出力できない場合はEmptyを返す</returns>
        private Rectangle getFocusRect(Rectangle rect)
        {
            // With no image there is no scale to map through, so callers get Rectangle.Empty and
            // can skip drawing the frame.
            if (pictureBox.Image == null)
            {
                return Rectangle.Empty;
            }
            // ピクチャボックスに表示された画像の大きさと比率
            int w0 = pictureBox.Image.Width;
            int h0 = pictureBox.Image.Height;
            // A zero-size image would make the zoom ratio below a division by zero, so the
            // rectangle keeps its position and gets zero size instead.
            if ((w0 == 0) || (h0 == 0))
            {
                // 画像が無効の場合
                return new Rectangle(rect.X, rect.Y, 0, 0);
            }

            // 画像全体が表示されるようにしたときのピクチャボックスの大きさ
            int clientWidth = pictureBox.ClientRectangle.Width;
            // The picture box letterboxes the image: zoom is the smaller of the two fit ratios,
            // and the gaps centre the scaled image. Example: image 960x640 in a 1200x900 client
            // gives zoom min(1.25, 1.40625) = 1.25, leftGap 0 and topGap (900 - 800) / 2 = 50.
            int clientHeight = pictureBox.ClientRectangle.Height;

            // 表示モードに対応したズーム比率と上下左右端の幅を求める
            float zoom = Math.Min((float)clientWidth / w0, (float)clientHeight / h0);
            int leftGap = (int)((clientWidth - w0 * zoom) / 2.0f);
            // Unlike getImageRectangle, these gaps are truncated without the +0.5, so the frame
            // and the image rectangle can differ by one pixel at the origin.
            int topGap = (int)((clientHeight - h0 * zoom) / 2.0f);

            // 相対サイズからズーム画像のサイズへスケーリングするズーム比率
            zoom *= (float)Math.Max(w0, h0) / cameraController.CameraModel.LargeJpegSize.Width;

            // ズーム画像のサイズ(ズーム枠の幅、高さ)
            int focusWidth = (int)(rect.Width * zoom);
            // rect is in the camera's full JPEG width scale, so the display zoom is multiplied by
            // the image's long side over LargeJpegSize.Width. Example: display zoom 1.25, long
            // side 960 and a width of 6000 give 1.25 * 0.16 = 0.2, so a 600-wide rect becomes a
            // 120-pixel frame.
            int focusHeight = (int)(rect.Height * zoom);

            // ピクチャボックスに表示されている画像でのズーム画像位置
            int x0 = (int)(leftGap + rect.X * zoom);
            int y0 = (int)(topGap + rect.Y * zoom);

            // ピクチャーボックス全体の幅、高さから太さ分を引く
            int w1, h1;
            // The CameraModelK250 model uses the bare frame size for the rotation offset, while
            // every other model adds 2 pixels to each side length.
            if (cameraController.CameraModel is CameraModelK250)
            {
                w1 = focusWidth;
                h1 = focusHeight;
            }
            else
            {
                w1 = focusWidth + 2;
                h1 = focusHeight + 2;
            }
            // 回転・反転に対応した矩形座標を求める
            if (rotateType == RotateFlipType.Rotate90FlipNone)
            {
                // Under rotation the rectangle's anchor corner moves, so the origin shifts left by
                // the padded width for 90 degrees, by both width and height for 180 degrees, and
                // up by the padded height for 270 degrees. Other RotateType values, including flip
                // variants, leave it unshifted.
                x0 -= w1;
            }
            if (rotateType == RotateFlipType.Rotate180FlipNone)
            {
                x0 -= w1;
                y0 -= h1;
            }
            if (rotateType == RotateFlipType.Rotate270FlipNone)
            {
                y0 -= h1;
            }

            // The returned size is the unpadded frame size; w1 and h1 only move the origin.
            return new Rectangle(x0, y0, focusWidth, focusHeight);
        }

        /// <summary>
        /// Returns where the scaled image sits inside the picture box, with the same letterbox fit
        /// as getFocusRect but gaps rounded to nearest. Example: 960x640 in 1200x900 gives (0, 50,
        /// 1200, 800).
        /// </summary>
        private Rectangle getImageRectangle()
        {
            if (pictureBox.Image == null)
            {
                return Rectangle.Empty;
            }
            int w0 = pictureBox.Image.Width;
            int h0 = pictureBox.Image.Height;
            int clientWidth = pictureBox.ClientRectangle.Width;
            int clientHeight = pictureBox.ClientRectangle.Height;
            float zoom = Math.Min((float)clientWidth / w0, (float)clientHeight / h0);
            int leftGap = (int)((clientWidth - w0 * zoom) / 2.0f + 0.5);
            int topGap = (int)((clientHeight - h0 * zoom) / 2.0f + 0.5);
            int w = (int)(w0 * zoom);
            int h = (int)(h0 * zoom);
            return new Rectangle(leftGap, topGap, w, h);
        }

        private Point getImagePosition(Point point)
        {
            // The zoom factor comes from getZoomFactor, so it must agree with the fit ratio used
            // in getImageRectangle for the result to land on image pixels.
            float zoom = getZoomFactor();
            Rectangle srcRect = getImageRectangle();
            // Converts a picture-box point to an image pixel by removing the letterbox offset and
            // dividing by the zoom. Example: zoom 1.25 and image rect origin (0, 50) map (600,
            // 450) to (480, 320). Points in the gaps give negative or out-of-range results.
            return new Point((int)((point.X - srcRect.X) / zoom), (int)((point.Y - srcRect.Y) / zoom));
        }

        /// <summary>
        /// Scales an image-pixel point to the size of clipRect; only the clip rectangle's size is
        /// used, not its position.
        /// </summary>
        private Point PointToClipSize(Point point, Rectangle clipRect)
        {
            //スケール変換
            int x = 0;
            int y = 0;
            Size baseSize = clipRect.Size;
            int imageWidth = pictureBox.Image.Width;
            int imageHeight = pictureBox.Image.Height;
            // For 90 and 270 degree rotations the displayed image is turned on its side, so its
            // height acts as width and its width as height.
            if (rotateType == RotateFlipType.Rotate90FlipNone || rotateType == RotateFlipType.Rotate270FlipNone)
            {
                imageWidth = pictureBox.Image.Height;
                imageHeight = pictureBox.Image.Width;
            }
            // Multiplying before dividing keeps precision in integer arithmetic, and the division
            // truncates. Example: clip 1920x1080, image 960x540 and point (481, 271) give (962,
            // 542).
            x = (point.X * baseSize.Width) / imageWidth;
            y = (point.Y * baseSize.Height) / imageHeight;
            Point basePoint = new Point(x, y);
            return basePoint;
        }


        /// <summary>
        /// Maps an image-pixel point to the camera's base coordinate space, picking the target size
        /// by mode: zoomRect when movieMode is 0x08, the image clip rectangle when one is active,
        /// and BaseSize otherwise.
        /// </summary>
        private Point PointToBaseSize(Point point)
        {
            if (pictureBox.Image == null)
            {
                return new Point(0, 0);
            }
            //スケール変換
            int x = 0;
            int y = 0;
            // This branch and the next return straight from PointToClipSize, so they skip the clip
            // offset and the even rounding done below.
            if(movieMode == 0x08)
            {
                return PointToClipSize(point, zoomRect);
            }
            else if (isImageClipRect())
            {
                return PointToClipSize(point,new Rectangle(imageClipRect.x, imageClipRect.y, imageClipRect.width, imageClipRect.height));
            }
            Size baseSize = BaseSize;
            int imageWidth = pictureBox.Image.Width;
            int imageHeight = pictureBox.Image.Height;
            if (rotateType == RotateFlipType.Rotate90FlipNone || rotateType == RotateFlipType.Rotate270FlipNone)
            {
                imageWidth = pictureBox.Image.Height;
                imageHeight = pictureBox.Image.Width;
            }
            // When the model supports image clipping, the clip rectangle's origin is added so the
            // point is relative to the full base frame rather than to the clip.
            if(cameraController.CameraModel.IsSupportImageClipingRect)
            {
                x = ((point.X * baseSize.Width) / imageWidth) + imageClipRect.x;
                y = ((point.Y * baseSize.Height) / imageHeight) + imageClipRect.y;
            }
            else
            {
                x = (point.X * baseSize.Width) / imageWidth;
                y = (point.Y * baseSize.Height) / imageHeight;
            }
            // Subtracting x % 2 rounds each coordinate to an even value, toward zero for negatives
            // since C# keeps the sign of the dividend (-3 becomes -2). Example: BaseSize
            // 6000x4000, image 960x640 and point (100, 75) give 625 and 468.75, ending as (624,
            // 468).
            x = x - (x % 2);
            y = y - (y % 2);
            Point basePoint = new Point(x, y);
            return basePoint;
        }

        /// <summary>
        /// Approximate inverse of the BaseSize branch of PointToBaseSize: base coordinates go back
        /// to image pixels, with no clip offset removed and truncating division. Example: 624 * 960
        /// / 6000 = 99.84 gives 99, so a round trip can lose a pixel.
        /// </summary>
        private Point PointToDispSize(Point point)
        {
            if (pictureBox.Image == null)
            {
                return new Point(0, 0);
            }
            Size baseSize = BaseSize;
            int imageWidth = pictureBox.Image.Width;
            int imageHeight = pictureBox.Image.Height;
            if (rotateType == RotateFlipType.Rotate90FlipNone || rotateType == RotateFlipType.Rotate270FlipNone)
            {
                imageWidth = pictureBox.Image.Height;
                imageHeight = pictureBox.Image.Width;
            }
            // BaseSize must have non-zero width and height, or this integer division throws.
            return new Point(point.X * imageWidth / baseSize.Width, point.Y * imageHeight / baseSize.Height);
        }

        /// <summary>
        /// Turns the view a quarter turn counter-clockwise through None, 270, 180, 90 and back to
        /// None. Any other RotateType value, such as a flipped one, is left unchanged but is still
        /// saved.
        /// </summary>
        private void btnRotateL_Click(object sender, EventArgs e)
        {
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.LvRotate);
            if (LiveViewAdopter.RotateType == RotateFlipType.RotateNoneFlipNone)
            {
                LiveViewAdopter.RotateType = RotateFlipType.Rotate270FlipNone;
            }
            else if (LiveViewAdopter.RotateType == RotateFlipType.Rotate270FlipNone)
            {
                LiveViewAdopter.RotateType = RotateFlipType.Rotate180FlipNone;
            }
            else if (LiveViewAdopter.RotateType == RotateFlipType.Rotate180FlipNone)
            {
                LiveViewAdopter.RotateType = RotateFlipType.Rotate90FlipNone;
            }
            else if (LiveViewAdopter.RotateType == RotateFlipType.Rotate90FlipNone)
            {
                LiveViewAdopter.RotateType = RotateFlipType.RotateNoneFlipNone;
            }
            // The new rotation is written to application settings and saved at once, so it
            // persists even if the application closes without further saves.
            AppSettings.Default.LvRotateType = (int)LiveViewAdopter.RotateType;
            AppSettings.Default.Save();
            // While an overlay is being drawn, noPaint is set so the panel holds off painting
            // after the rotation changes.
            if (lvCtrlPanel.IsOverlayDraw)
            {
                noPaint = true;
            }
            // Switching Active off and back on hides any tip already showing, while the tip stays
            // enabled for the next hover; the other buttons below repeat this.
            toolTipRotateL.Active = false;
            toolTipRotateL.Active = true;
        }

        /// <summary>
        /// Clockwise counterpart of btnRotateL_Click: None, 90, 180, 270 and back to None, with the
        /// same saving and overlay handling.
        /// </summary>
        private void btnRotateR_Click(object sender, EventArgs e)
        {
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.LvRotate);
            if (LiveViewAdopter.RotateType == RotateFlipType.RotateNoneFlipNone)
            {
                LiveViewAdopter.RotateType = RotateFlipType.Rotate90FlipNone;
            }
            else if (LiveViewAdopter.RotateType == RotateFlipType.Rotate90FlipNone)
            {
                LiveViewAdopter.RotateType = RotateFlipType.Rotate180FlipNone;
            }
            else if (LiveViewAdopter.RotateType == RotateFlipType.Rotate180FlipNone)
            {
                LiveViewAdopter.RotateType = RotateFlipType.Rotate270FlipNone;
            }
            else if (LiveViewAdopter.RotateType == RotateFlipType.Rotate270FlipNone)
            {
                LiveViewAdopter.RotateType = RotateFlipType.RotateNoneFlipNone;
            }
            AppSettings.Default.LvRotateType = (int)LiveViewAdopter.RotateType;
            AppSettings.Default.Save();
            if (lvCtrlPanel.IsOverlayDraw)
            {
                noPaint = true;
            }
            toolTipRotateR.Active = false;
            toolTipRotateR.Active = true;
        }
       
        /// <summary>
        /// Toggles the control panel and persists isControlMinimized; the value saved is whatever
        /// the field holds after controlPanelMinimize returns.
        /// </summary>
        void Handle_Click(object sender, EventArgs e)
        {
            controlPanelMinimize(!isControlMinimized);
            AppSettings.Default.LvFitHideControlPanel = isControlMinimized;
            AppSettings.Default.Save();
        }

        private void controlPanelMinimize(bool min)
        {
            Invalidate();
        }

        private void btnSelectGrid_Click(object sender, EventArgs e)
        {

        }

        private void btnHisto_Click(object sender, EventArgs e)
        {
            toolTipHisto.Active = false;
            toolTipHisto.Active = true;
        }

        /// <summary>
        /// TypeOfAspectData chooses the aspect UI: 0 shows the basic menu and 1 the extended menu,
        /// both dropped below the button; 2 first asks the camera for a UI lock and opens the
        /// settings dialog from the callback. Other values do nothing but reset the tooltip.
        /// </summary>
        private void btnAspect_Click(object sender, EventArgs e)
        {
            if (cameraController.CameraModel.TypeOfAspectData == 0)
            {
                aspectMenuStrip.Show(panelBackToolBar.PointToScreen(new Point(btnAspect.Left, btnAspect.Bottom)));
            }
            else if (cameraController.CameraModel.TypeOfAspectData == 1)
            {
                aspectMenuStripEX.Show(panelBackToolBar.PointToScreen(new Point(btnAspect.Left, btnAspect.Bottom)));
            }
            else if (cameraController.CameraModel.TypeOfAspectData == 2)
            {
                // uiLocking blocks repeated lock requests while one is still pending;
                // showLvAspectSetting clears it.
                if (!uiLocking)
                {
                    cameraController.actionPerformed("UILock", new UILockedEventArgs(),
                                                 new AsyncCallback(this.showLvAspectSetting));
                    uiLocking = true;
                }
            }
            toolTipAspect.Active = false;
            toolTipAspect.Active = true;
        }

        /// <summary>
        /// Callback for the UI-lock request, where AsyncState carries the EDSDK result code. The
        /// dialog opens only when that code is EDS_ERR_OK.
        /// </summary>
        private void showLvAspectSetting(IAsyncResult result)
        {
            uiLocking = false;
            if (Convert.ToUInt32(result.AsyncState) == (uint)EDSDK.EdsError.EDS_ERR_OK)
            {
                // The callback can arrive off the UI thread, so it re-posts itself with the same
                // result and the form then runs it on the UI thread.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new AsyncCallback(showLvAspectSetting), new object[] { result });
                    return;
                }
                LvAspectSettingDlg lvAspectSettingDlg = new LvAspectSettingDlg();
                lvAspectSettingDlg.setCameraController(cameraController);
                // ShowDialog is modal, so the camera is unlocked only after the user closes the
                // dialog.
                lvAspectSettingDlg.ShowDialog(this);
                if (cameraController != null)
                {
                    cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
                }
            }
        }

        /// <summary>
        /// Shows the HDR view-assist menu just below its button, converted to screen coordinates,
        /// and records the analytics flag.
        /// </summary>
        private void btnHdrVAssist_Click(object sender, EventArgs e)
        {
            hdrViewAssistMenuStrip1.Show(panelBackToolBar.PointToScreen(new Point(btnHDRViewAssist.Left, btnHDRViewAssist.Bottom)));
            toolTipHdrViewAssist.Active = false;
            toolTipHdrViewAssist.Active = true;
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.LvHdrViewAssistDisp);
        }

        /// <summary>
        /// Requests the lower magnification, but only when zoom is allowed for the current AF mode,
        /// the camera is not recording and the view is at 1x (latestZoomFactor == 1).
        /// </summary>
        private void btnZoom_Click(object sender, EventArgs e)
        {
            if (!IsZoomEnableAfMode())
            {
                return;
            }
            if (recordStatus == 4u)   //4u　はrecording
            {
                return;
            }
            if (latestZoomFactor == 1)
            {
                // An empty display-size list means the camera gives no choices, so 5 is sent
                // directly. Otherwise the first listed value of 5 or 6 is used, and if neither is
                // listed no zoom is requested.
                if (cameraController.CameraModel.LiveViewDispSize.NumElements == 0)
                {
                    changeZoom(5, null);
                }
                else
                {
                    for (int i = 0; i < (int)cameraController.CameraModel.LiveViewDispSize.NumElements; i++)
                    {
                        int val = cameraController.CameraModel.LiveViewDispSize.PropDesc[i];
                        if (val == 5 || val == 6)
                        {
                            changeZoom(val, null);
                            break;
                        }
                    }
                }
            }

            toolTipZoom.Active = false;
            toolTipZoom_5.Active = false;
            toolTipZoom_10.Active = false;
            toolTipZoomFrame.Active = false;
            toolTipZoom.Active = true;
            toolTipZoom_5.Active = true;
            toolTipZoom_10.Active = true;
            toolTipZoomFrame.Active = true;
            // Unless click white balance is active, pressing zoom cancels any mouse operation mode
            // and restores the default cursor.
            if (lvCtrlPanel.IsClickWB == false)
            {
                mouseOperateMode = MouseOperationMode.NoMode;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same flow as btnZoom_Click for the higher magnification: 10 is sent when the list is
        /// empty, otherwise the first listed value of 10, 15 or 16.
        /// </summary>
        private void btnZoom_x10_Click(object sender, EventArgs e)
        {
            if (!IsZoomEnableAfMode())
            {
                return;
            }
            if (recordStatus == 4u)   //4u　はrecording
            {
                return;
            }
            if (latestZoomFactor == 1)
            {
                if (cameraController.CameraModel.LiveViewDispSize.NumElements == 0)
                {
                    changeZoom(10, null);
                }
                else
                {
                    for (int i = 0; i < (int)cameraController.CameraModel.LiveViewDispSize.NumElements; i++)
                    {
                        int val = cameraController.CameraModel.LiveViewDispSize.PropDesc[i];
                        if (val == 10 || val == 15 || val == 16)
                        {
                            changeZoom(val, null);
                            break;
                        }
                    }

                }
            }
            toolTipZoom.Active = false;
            toolTipZoom_5.Active = false;
            toolTipZoom_10.Active = false;
            toolTipZoomFrame.Active = false;
            toolTipZoom.Active = true;
            toolTipZoom_5.Active = true;
            toolTipZoom_10.Active = true;
            toolTipZoomFrame.Active = true;

            if (lvCtrlPanel.IsClickWB == false)
            {
                mouseOperateMode = MouseOperationMode.NoMode;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Raises ShowOwnerWindow when any handler is attached; the capture itself is left to the
        /// owner.
        /// </summary>
        private void btnCapture_Click(object sender, EventArgs e)
        {
            if (ShowOwnerWindow != null)
            {
                ShowOwnerWindow(this, EventArgs.Empty);
            }
            
            toolTipCapture.Active = false;
            toolTipCapture.Active = true;
        }

        #region ネイティブイベントハンドラー
        /// <summary>
        /// Central camera property dispatcher. Each matching property ID stores its value in a
        /// field and refreshes the controls that depend on it. The checks are separate ifs rather
        /// than else-ifs, so the order matters only for shared fields.
        /// </summary>
        void cameraPropertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new PropertyChangedEventHandler(cameraPropertyChangedEventHandler), new object[] { sender, e });
                return;
            }

            // When the live-view AF mode becomes 0, a read of property 0x00000104 is requested;
            // its value comes back through this handler in the branch that fills quickFocusInfo.
            if (e.PropertyID == (uint)PropID.Evf_AFMode)
            {
                lvAfMode = (uint)e.Data;

                btnZoomInUpdate();
                btnAfFrameUpdate();

                if (0 == lvAfMode)
                {
                    cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(0x00000104u, 0));
                }
            }
            if (e.PropertyID == (uint)PropID.AFMode)
            {
                afMode = (uint)e.Data;
                btnZoomInUpdate();
                btnAfFrameUpdate();
            }
           if (e.PropertyID == (uint)PropID.AEMode)
           {
               btnAspectUpdate();
               lvShutterTypeUpdate();
               btnZoomInUpdate();
           }
           if (e.PropertyID == 0x00000104u)
            {
                quickFocusInfo = (EdsFocusInfo)e.Data;

                // autoQuickFocus holds only while the focus info reports executeMode 4.
                autoQuickFocus = (quickFocusInfo.executeMode == 4u);
            }
            // A lens status change updates the power-zoom button and cancels click white balance;
            // status 1 also refreshes the rotate button, with a 100 ms pause first when the model
            // reports LensID 0.
            if (e.PropertyID == (uint)PropID.LensStatus)
            {
                lensStatus = (uint)e.Data;
                pzaCtrlUpdate();
                CancelClickWB();
                if (lensStatus == 1)
                {
                    if (cameraController.CameraModel.LensID == 0)
                    {
                        Thread.Sleep(100);
                    }

                    updateRotateButton();
                }
            }
            if (e.PropertyID == 0x01000512u)
            {
                movieSize = (uint)e.Data;
            }
            // movieParam and movieParamEx feed btnZoomInUpdate, which reads the Ex form unless the
            // model's MovieParamEx is ulong.MaxValue.
            if (e.PropertyID == 0x01000423u)
            {
                movieParam = (uint)e.Data;
                btnZoomInUpdate();
                pzaCtrlUpdate();
                updateGuideLineVisible();
                updateLvDispErrorMessage();
            }
            if (e.PropertyID == EDSDK.PropID_MovieParamEx)
            {
                movieParamEx = (ulong)e.Data;
                btnZoomInUpdate();
                pzaCtrlUpdate();
                updateGuideLineVisible();
                updateLvDispErrorMessage();
            }
            if (e.PropertyID == 0x01000514u)
            {
                uint val = (uint)e.Data; //0　→　表示ＯＦＦ、１　表示のこり３ｓ、２　表示のこり２ｓ
                if( val == 1)
                {
                    drawBlackImageView();
                }
            }
            if (e.PropertyID == (uint)PropID.SaveTo)
            {
                saveto = (uint)e.Data;
                updateButton();
            }
            if (e.PropertyID == 0x01000513u)
            {
                evfViewType = (uint)e.Data;
                checkCardOnMovieView();
                updateButton();
                setVisible();
            }
            if (e.PropertyID == (uint)PropID.Evf_Mode)
            {
                evfMode = (uint)e.Data;

                updateSelnevelLogGannma();
                checkCardOnMovieView();
                btnAspectUpdate();
                btnViewAssistUpdate();
                updateButton();
                setVisible();
                lvShutterTypeUpdate();

                updateLvDispErrorMessage();
            }
            // recordStatus gates zoom, level and rotation controls elsewhere. Leaving recording
            // hides the four red frame edges and stops their flash timer, and entering recording
            // starts the timer.
            if (e.PropertyID == EDSDK.PropID_Record)
            {
                recordStatus = (uint)e.Data;

                btnZoomInUpdate();
                btnLevelUpdate();
                btnRec.Checked = (recordStatus == 4u);
                if (recordStatus != 4u)
                {
                    isStop = false;
                    red_frame_upper.Visible = false;
                    red_frame_left.Visible = false;
                    red_frame_right.Visible = false;
                    red_frame_bottom.Visible = false;
                    red_frame_flash_timer.Enabled = false;
                }
                else
                {
                    red_frame_flash_timer.Enabled = true;
                }
                updateButton();
            }
            if (e.PropertyID == 0x01000019u)
            {
                btnViewAssistUpdate();
                updateSelnevelLogGannma();
            }
            if (e.PropertyID == 0x0100050Fu)
            {
                lvCreativeFiltersKind = (uint)e.Data;
                btnZoomInUpdate();
            }

            if (e.PropertyID == CameraModel.kEdsPropID_HDRViewAssistSetting)
            {
                btnViewAssistUpdate();
            }
            if (e.PropertyID == EDSDK.PropID_ShutterType)
            {
                lvShutterTypeUpdate();
            }

            if (e.PropertyID == EDSDK.PropID_DigitalZoom)
            {
                updateTeleconIcon();
            }
            if (e.PropertyID == EDSDK.PropID_AspectRatio)
            {
                updateTeleconIcon();
            }
            if (e.PropertyID == 0x010004B4u)
            {
                updateLRFocusAdjustModeLabel();
            }
            if (e.PropertyID == 0x010004B2u)
            {
                updateLRFocusAdjustModeLabel();
            }
        }

        /// <summary>
        /// Handles changes to a property's list of allowed values rather than to its current value,
        /// on the UI thread like the other handlers.
        /// </summary>
        void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                return;
            }

            if (e.PropertyID == EDSDK.PropID_AspectRatio)
            {
                btnAspectUpdate();
            }
            if (e.PropertyID == EDSDK.PropID_ShutterType)
            {
                lvShutterTypeUpdate();
            }
            if (e.PropertyID == EDSDK.PropID_DigitalZoom)
            {
                // A list change for the digital zoom triggers a read of its current value. That value
                // comes back through cameraPropertyChangedEventHandler, which updates the telecon
                // icon.
                cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(e.PropertyID, 0));
            }
            // A change in the list of allowed values for property 0x0000049F reruns
            // btnZoomInUpdate.
            if (e.PropertyID == 0x0000049Fu)
            {
                btnZoomInUpdate();
            }
        }
        /// <summary>
        /// Power-zoom state changes refresh the power-zoom button only on models that support power
        /// zoom.
        /// </summary>
        void pzInfoChangedEventHandler(object sender, StateEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new StateEventHandler(pzInfoChangedEventHandler), new object[] { sender, e });
                return;
            }
            if (cameraController.CameraModel.IsSupportPowerZoom)
            {
                pzaCtrlUpdate();
            }
        }
        #endregion

        private void btnAspectUpdate()
        {
            btnAspect.Enabled = IsEnableAspectLineDisp();
        }

        /// <summary>
        /// The log view-assist button is shown only on models that support the log display;
        /// otherwise it is hidden.
        /// </summary>
        private void btnViewAssistUpdate()
        {
            if (cameraController.CameraModel.IsSupportCanonLog)
            {
                btnViewAssist.Visible = cameraController.CameraModel.IsSelnevelLogDipslay;
                btnViewAssist.Checked = AppSettings.Default.ViewAsssit;
            }
            else
            {
                btnViewAssist.Visible = false;
            }
            // Hdr2gSetting equal to uint.MaxValue skips the HDR view-assist images entirely.
            // Recording mode 0 or 1 picks the matching image set, and any other mode changes only
            // the indicator icon and keeps the button's images.
            if (cameraController.CameraModel.Hdr2gSetting != uint.MaxValue)
            {
                if (cameraController.CameraModel.HdrViewAssistModeRec == 0)
                {
                    btnHDRViewAssist.ImageClicked = LiveViewResource.EU_LV_HDR_VASSIST_1_C;
                    btnHDRViewAssist.ImageDisabled = LiveViewResource.EU_LV_HDR_VASSIST_1_D;
                    btnHDRViewAssist.ImageFocused = LiveViewResource.EU_LV_HDR_VASSIST_1_FO;
                    btnHDRViewAssist.ImageMouseOver = LiveViewResource.EU_LV_HDR_VASSIST_1_R;
                    btnHDRViewAssist.ImageNormal = LiveViewResource.EU_LV_HDR_VASSIST_1_N;
                    pbVAssistIcon.Image = LiveViewResource.EU_LV_VA1_DISP;
                }
                else if (cameraController.CameraModel.HdrViewAssistModeRec == 1)
                {
                    btnHDRViewAssist.ImageClicked = LiveViewResource.EU_LV_HDR_VASSIST_2_C;
                    btnHDRViewAssist.ImageDisabled = LiveViewResource.EU_LV_HDR_VASSIST_2_D;
                    btnHDRViewAssist.ImageFocused = LiveViewResource.EU_LV_HDR_VASSIST_2_FO;
                    btnHDRViewAssist.ImageMouseOver = LiveViewResource.EU_LV_HDR_VASSIST_2_R;
                    btnHDRViewAssist.ImageNormal = LiveViewResource.EU_LV_HDR_VASSIST_2_N;
                    pbVAssistIcon.Image = LiveViewResource.EU_LV_VA2_DISP;
                }
                else
                {
                    pbVAssistIcon.Image = LiveViewResource.EU_LV_VA_DISP;
                }
                btnHDRViewAssist.Invalidate();
            }
        }

        /// <summary>
        /// All three zoom buttons start enabled; the full condition set is evaluated only when the
        /// camera gives an empty display-size list.
        /// </summary>
        private void btnZoomInUpdate()
        {
            bool btnZoomEnable = true;
            bool btnZoomX10Enable = true;
            bool btnZoomFrameEnable = true;
            if (cameraController.CameraModel.LiveViewDispSize.NumElements == 0)
            {
                // MovieParamEx equal to ulong.MaxValue marks the extended movie parameter as
                // unavailable, so the older movieParam decoding is used instead.
                if (cameraController.CameraModel.MovieParamEx != ulong.MaxValue)
                {
                    // Zoom is allowed only when all of these hold: zoom is allowed in the AF mode,
                    // not recording, movieMode not 0x08, no digital zoom, creative filter kind 0
                    // or 4096, decoded movie mode not 0x0e, and AEMode not 0x33. The three flags
                    // share identical conditions.
                    btnZoomEnable = IsZoomEnableAfMode() && recordStatus != 4u && movieMode != 0x08 &&
                       !LiveViewMovieFuncSettingEx.isDigitalZoom_MovieParamEx(evfMode, movieParamEx) &&
                       ((lvCreativeFiltersKind == 0) || (lvCreativeFiltersKind == 4096)) &&
                        LiveViewMovieFuncSettingEx.decodeMovieParamEx(movieParamEx).mode != 0x0e &&
                        !(cameraController.CameraModel.AEMode == 0x33);
                    btnZoomX10Enable = IsZoomEnableAfMode() && recordStatus != 4u && movieMode != 0x08 &&
                        !LiveViewMovieFuncSettingEx.isDigitalZoom_MovieParamEx(evfMode, movieParamEx) &&
                       ((lvCreativeFiltersKind == 0) || (lvCreativeFiltersKind == 4096)) &&
                        LiveViewMovieFuncSettingEx.decodeMovieParamEx(movieParamEx).mode != 0x0e &&
                        !(cameraController.CameraModel.AEMode == 0x33);
                    btnZoomFrameEnable = IsZoomEnableAfMode() && recordStatus != 4u && movieMode != 0x08 &&
                     !LiveViewMovieFuncSettingEx.isDigitalZoom_MovieParamEx(evfMode, movieParamEx) &&
                     ((lvCreativeFiltersKind == 0) || (lvCreativeFiltersKind == 4096)) &&
                      LiveViewMovieFuncSettingEx.decodeMovieParamEx(movieParamEx).mode != 0x0e &&
                      !(cameraController.CameraModel.AEMode == 0x33);

                }
                else
                {
                    btnZoomEnable = IsZoomEnableAfMode() && recordStatus != 4u && movieMode != 0x08 &&
                        !LiveViewMovieFuncSettingEx.isDigitalZoom(evfMode, movieParam) &&
                       ((lvCreativeFiltersKind == 0) || (lvCreativeFiltersKind == 4096)) &&
                        LiveViewMovieFuncSettingEx.decodeMovieParam(movieParam).mode != 0x0e &&
                        !(cameraController.CameraModel.AEMode == 0x33);
                    btnZoomX10Enable = IsZoomEnableAfMode() && recordStatus != 4u && movieMode != 0x08 &&
                        !LiveViewMovieFuncSettingEx.isDigitalZoom(evfMode, movieParam) &&
                       ((lvCreativeFiltersKind == 0) || (lvCreativeFiltersKind == 4096)) &&
                        LiveViewMovieFuncSettingEx.decodeMovieParam(movieParam).mode != 0x0e &&
                        !(cameraController.CameraModel.AEMode == 0x33);
                    btnZoomFrameEnable = IsZoomEnableAfMode() && recordStatus != 4u && movieMode != 0x08 &&
                     !LiveViewMovieFuncSettingEx.isDigitalZoom(evfMode, movieParam) &&
                     ((lvCreativeFiltersKind == 0) || (lvCreativeFiltersKind == 4096)) &&
                      LiveViewMovieFuncSettingEx.decodeMovieParam(movieParam).mode != 0x0e &&
                      !(cameraController.CameraModel.AEMode == 0x33);

                }
            }

            // An active equirectangular transform turns off every zoom button, whatever the camera
            // state.
            if (btnTransEq.Checked)
            {
                btnZoomEnable = false;
                btnZoomX10Enable = false;
                btnZoomFrameEnable = false;
            }

            btnZoomX5.Enabled = btnZoomEnable;
            btnZoomX10.Enabled = btnZoomX10Enable;
            btnZoomFrame.Enabled = btnZoomFrameEnable;

        }

        /// <summary>
        /// On models with the rolling and pitching level, the level button stays usable while
        /// recording only when the model supports it. Auto-rotate is disabled while recording.
        /// </summary>
        private void btnLevelUpdate()
        {
            if (cameraController.CameraModel.IsSupportRollingPitchingLevel)
            {
                if (cameraController.CameraModel.IsSupportLevelDisplayWhileVideoRecording)
                {
                    btnLevel.Enabled = true;
                }
                else
                {
                    btnLevel.Enabled = (recordStatus != 4u);
                }
                checkAutoRotete.Enabled = recordStatus != 4u;
            }
            // This check runs last, so a VR lens always leaves auto-rotate disabled, even when the
            // previous block enabled it.
            if (VRLensUtilty.IsVRLens(cameraController.CameraModel))
            {
                checkAutoRotete.Enabled = false;
            }
        }

        /// <summary>
        /// The power-zoom button shows only when the model supports power zoom, lensStatus is 1 and
        /// PowerZoomStatus.Fit accepts the current status. Hiding it also fires closePZADlgHandler
        /// with null arguments, so an open dialog can close.
        /// </summary>
        private void pzaCtrlUpdate()
        {
            if (cameraController == null)
            {
                return;
            }
            CameraModel cameraModel = cameraController.CameraModel;
            if (cameraModel.IsSupportPowerZoom == false)
            {
                btnPZA.Visible = false;
                return;
            }
            bool visible = lensStatus == 1 &&
                           PowerZoomStatus.Fit(cameraModel.PowerZoomStatus);
            if (visible == false &&
                closePZADlgHandler != null)
            {
                closePZADlgHandler(this, null);
            }
            btnPZA.Visible = visible;
        }

        /// <summary>
        /// The ES shutter-type indicator shows only when the model supports shutter type, the
        /// camera is not in bulb mode, ShutterType is 3 and evfMode is not 2.
        /// </summary>
        private void lvShutterTypeUpdate()
        {
            if (cameraController == null)
            {
                return;
            }
            CameraModel cameraModel = cameraController.CameraModel;
            if (cameraModel.IsSupportShutterType == false)
            {
                lvShutterTypeES.Visible = false;
                return;
            }

            if (cameraModel.IsBulbMode == false &&
                cameraModel.ShutterType == 3 &&
                evfMode != 2)
            {
                lvShutterTypeES.Visible = true;
            }
            else
            {
                lvShutterTypeES.Visible = false;
            }
        }

        void cameraSpecialPropertyChangedEventHandler(object sender, SpecialPropertyChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SpecialPropertyChangedEventHandler(cameraSpecialPropertyChangedEventHandler),
                                 new object[] { sender, e });
                return;
            }
            // Matches the special property name "aspect" case-insensitively, then repaints the
            // picture box so the aspect lines are redrawn.
            if (String.Compare(e.SpecialProperty, "aspect", true) == 0)
            {
                pictureBox.Invalidate();
            }
        }

        void afOnResult(object sender, VirtualCameraEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new VirtualCameraEventHandler(afOnResult), new object[] { sender, e });
                return;
            }
            btnAfFrameUpdate();
        }

        /// <summary>
        /// Resetting latestZoomFactor to 1 lets the next zoom button press send a new zoom request.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            latestZoomFactor = 1;
        }

        #region CameraController周辺
        /// <summary>
        /// リモートホワイトバランスを行うためのメソッド
        /// </summary>
        /// <param name="wb">WB設定値へのオフセット値</param>
        public void whiteBalance(int wb)
        {
            // Sets property 0x00000502 as a 4-byte value to wb, the offset the summary describes.
            cameraController.actionPerformed("setproperty",
                new PropertyChangedEventArgs(0x00000502u, 0, sizeof(uint), wb));
        }

        public void colorTemperature(int kelvin)
        {
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)PropID.Evf_ColorTemperature,
                                                                                         0, sizeof(uint), kelvin));
        }

        /// <summary>
        /// LvFitPanelでクリックされた位置をリモートホワイトバランス実現のために中心にもっていく
        /// </summary>
        /// <param name="x">ホワイトバランスの中心座標</param>
        public void clickWhiteBalance(int x, int y)
        {
            // Packs both coordinates into one int: x in the upper 16 bits, y in the lower 16.
            // Example: (300, 200) becomes 300 << 16 | 200 = 19661000. y must lie in 0..65535, or
            // its bits spill into x.
            int val = (x << 16) | y;
            cameraController.actionPerformed("SendEvfCommand", new SendCommandEventArgs(0x00000104, val));
        }

        public void driveLens(int param)
        {
            cameraController.actionPerformed("SendEvfCommand", new SendCommandEventArgs(0x00000103, param));
        }

        public void sharpness(bool on)
        {
            // The bool becomes 1 or 0 and is sent as a 4-byte value of property 0x01000505.
            uint val = 0;
            if (on)
            {
                val = 1;
            }
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(0x01000505u,
                                                                                         0, sizeof(uint), val));

        }

        /// <summary>
        /// ズームを変更するメソッド
        /// </summary>
        /// <param name="param">ズームの倍率</param>
        public void changeZoom(int param, AsyncCallback callback)
        {
            // AF is switched off before the zoom property is set. With no controller, nothing is
            // sent and the callback is never called.
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.LvZoomDisp);
            if (cameraController != null)
            {
                lvCtrlPanel.AfOff();
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(0x00000507u,
                                                              0, sizeof(uint), param), callback);
            }
        }

        /// <summary>
        /// For VR lenses the point goes through up to two transforms in order: left/right mapping
        /// when btnTransLR is checked, then equirectangular to fisheye when btnTransEq is checked
        /// and the lens is not a Jeep lens. The second transform takes the output of the first.
        /// </summary>
        public void setZoomPosition(int x, int y)
        {
            EDSDK.EdsPoint pp = new EdsPoint();
            pp.x = x;
            pp.y = y;
            if (VRLensUtilty.IsVRLens(cameraController.CameraModel))
            {


                if (btnTransLR.Checked)
                {
                    Point pnt = VRLensUtilty.TransImagePointLR(new Point(pp.x, pp.y),VRLensData);
                    pp.x = pnt.X;
                    pp.y = pnt.Y;
                }
                if (VRLensUtilty.IsJeepLens(cameraController.CameraModel) == false)
                {
                    if (btnTransEq.Checked)
                    {
                        Point pnt = VRLensUtilty.TransImagePointEQtoFish(new Point(pp.x, pp.y),
                                new Size(imageClipRect.width,imageClipRect.height),
                            imageClipRect,VRLensData);
                        pp.x = pnt.X;
                        pp.y = pnt.Y;
                    }
                }
                
            }
            // Marshal.SizeOf gives the unmanaged size of the EdsPoint struct, which the property
            // change needs as its data size.
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)PropID.Evf_ZoomPosition,
                          0, Marshal.SizeOf(pp),
                          pp));
        }

        /// <summary>
        /// Same VR lens transforms as setZoomPosition, but the result goes out as an EdsFramePoint
        /// through the setFramePoint action instead of a property write.
        /// </summary>
        public void setFramePoint(int x, int y)
        {
            EDSDK.EdsFramePoint pp = new EdsFramePoint();
            pp.x = x;
            pp.y = y;
            if (VRLensUtilty.IsVRLens(cameraController.CameraModel))
            {
                if (btnTransLR.Checked)
                {
                    Point pnt = VRLensUtilty.TransImagePointLR(new Point(pp.x, pp.y), VRLensData);
                    pp.x = pnt.X;
                    pp.y = pnt.Y;
                }
                if(VRLensUtilty.IsJeepLens(cameraController.CameraModel) == false)
                {
                    if (btnTransEq.Checked)
                    {
                        Point pnt = VRLensUtilty.TransImagePointEQtoFish(new Point(pp.x, pp.y),
                                new Size(imageClipRect.width,imageClipRect.height),
                            imageClipRect,VRLensData);
                        pp.x = pnt.X;
                        pp.y = pnt.Y;
                    }
                }
            }
            cameraController.actionPerformed("setFramePoint",
                                              new FramePointEventArgs(pp));
        }
        #endregion

        #region キー入力。
        private void FitView_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // isKeyAPressed is set only for A with no modifiers, since KeyData then equals
                // Keys.A; A with modifiers is still forwarded to the control panel.
                case Keys.A:
                    if (e.KeyData == Keys.A)
                    {
                        isKeyAPressed = true;
                    }
                    lvCtrlPanel.ExternKeyDown(sender, e);
                    break;
                case Keys.ShiftKey:
                    // isKeyShift ignores auto-repeat key-downs, so the cursors switch once per
                    // press, and only when no mouse operation is running.
                    if (!isKeyShift)
                    {
                        isKeyShift = true;
                        if (mouseOperateMode == MouseOperationMode.NoMode)
                        {
                            guideCross1.Cursor = guideGrabOffCursor;
                            guideCross2.Cursor = guideGrabOffCursor;
                            guideCross3.Cursor = guideGrabOffCursor;
                            guideCross4.Cursor = guideGrabOffCursor;
                            updateCursor(mousePoint());
                        }
                    }
                    break;
                default:
                    // Numpad 1 to 9 are swallowed here; every other key is forwarded to the
                    // control panel.
                    if (e.KeyCode < Keys.NumPad1 || e.KeyCode > Keys.NumPad9)
                    {
                        lvCtrlPanel.ExternKeyDown(sender, e);
                    }
                    break;
            }
        }

        /// <summary>
        /// Lets other controls send their key-down events into the same handling as this panel's
        /// own KeyDown.
        /// </summary>
        public void ExternKeyDown(object sender, KeyEventArgs e)
        {
            FitView_KeyDown(sender, e);

        }

        private void FitView_KeyUp(object sender, KeyEventArgs e)
        {
            // A key-up of A clears the flag whatever modifiers are held, so the press state cannot
            // stick.
            if (e.KeyCode == Keys.A)
            {
                isKeyAPressed = false;
            }
            if (e.KeyCode == Keys.ShiftKey)
            {
                // On Shift release the guide crosses get back their diagonal resize cursors: 1 and
                // 4 take the upper-left one and 2 and 3 the upper-right one. A mouse operation in
                // progress keeps its cursor.
                if (isKeyShift)
                {
                    isKeyShift = false;
                    if (mouseOperateMode == MouseOperationMode.NoMode)
                    {
                        guideCross1.Cursor = guideULCursor;
                        guideCross4.Cursor = guideULCursor;
                        guideCross2.Cursor = guideURCursor;
                        guideCross3.Cursor = guideURCursor;
                        updateCursor(mousePoint());
                    }
                }
            }
        }

        #endregion
    }
}
