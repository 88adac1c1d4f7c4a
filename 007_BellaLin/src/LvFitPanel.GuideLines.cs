/*
 * Drives the live-view panel's recording button and toggles, and draws four draggable guide lines
 * (two vertical, two horizontal) over the live image. Each guide line's position is kept in
 * AppSettings as a percentage of the image rectangle; updateGuideLine and setGuideLinePosition
 * convert it to pixels, and moveGuideLine places the line and its cross markers. While
 * updateGuideExceptMove is true, moveGuideLine hides the ratio panels instead of refreshing them.
 * Hit-testing, in getOnMouseGuideLine, returns a line and a cross index. Diagonal-line dragging
 * needs adjustDiagonalScale to run before diagonalDrag, because the offset and residue it stores
 * are read back on each drag event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

// <summary>
// キャプチャ、フォーカスフレーム、ライブビューの移動、ズームインポイント指定を管理
// </summary>
namespace BellaLin
{
    public partial class LvFitPanel : UserControl
    {
        #region メソッド
        /// <summary>
        /// 回転ローリング、ピッチングレベルの ON OFF を切り替え
        /// </summary>
        private void updateRollingPitchingLevel()
        {
            // Runs only for models that report rolling/pitching level support; for other models no
            // setting is touched.
            if (cameraController.CameraModel.IsSupportRollingPitchingLevel)
            {
                // Save is called only inside the non-VR branch below, so for a VR lens this flag
                // is changed in memory only by this method.
                AppSettings.Default.LvDispRollingPitchingLevel = btnLevel.Checked;
                if (!VRLensUtilty.IsVRLens(cameraController.CameraModel))
                {
                    AppSettings.Default.LvAutoRotateWindow = checkAutoRotete.Checked;
                    AppSettings.Default.Save();
                    // The manual rotate buttons stay disabled while auto-rotate is checked, so the
                    // user cannot rotate by hand against the automatic rotation.
                    btnRotateL.Enabled = btnRotateR.Enabled = !checkAutoRotete.Checked;
                }
            }
        }

        /// <summary>
        /// SelnevelLog用ビューアシスト ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewAssistButton_Click(object sender, EventArgs e)
        {
            // The setting is persisted only when a controller exists and its model supports the
            // feature; the tooltip reset below runs either way.
            if (cameraController != null && cameraController.CameraModel.IsSupportSelnevelLog)
            {
                AppSettings.Default.ViewAsssit = btnViewAssist.Checked;
                AppSettings.Default.Save();
            }
            // Setting Active to false and then true resets the tooltip for this control after the
            // click.
            toolTipViewAssist.Active = false;
            toolTipViewAssist.Active = true;
        }

        private void btnAfFrameUpdate()
        {
            // The AF frame button is disabled only when afMode is 3; every other value enables it.
            btnAfFrame.Enabled = afMode != 3;
        }

        /// <summary>
        /// AFフレーム 非接続時のツールチップ処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAfFrame_Click(object sender, EventArgs e)
        {
            toolTiplvAfFrame.Active = false;
            toolTiplvAfFrame.Active = true;
        }

        private void setVisible()
        {
            // The record button is shown when either the model's EvfMode or its EvfViewType is 2.
            btnRec.Visible = (cameraController.CameraModel.EvfMode == 2 || (cameraController.CameraModel.EvfViewType == 2)) ? true : false;
        }

        /// <summary>
        /// The record button is enabled only when live view is judged on, saveto is 1, the camera
        /// has media and no stop is pending. For CameraModelK218 both the model's EvfMode and
        /// EvfViewType must be 2. Other models use only the local evfMode field.
        /// </summary>
        private bool IsEnableRecButton()
        {
            bool isOnLiveView = false;
            if (cameraController.CameraModel is CameraModelK218)
            {
                isOnLiveView = (cameraController.CameraModel.EvfMode == 2 && cameraController.CameraModel.EvfViewType == 2);
            }
            else
            {
                isOnLiveView = (evfMode == 2);
            }
            return (isOnLiveView
                    && saveto == 1
                    && cameraController.CameraModel.IsMediaInCamera
                    && !isStop);
        }

        /// <summary>
        /// ボタン表示の更新
        /// </summary>
        private void updateButton()
        {
            // TabStop follows Enabled so keyboard focus skips the button while it cannot be used;
            // Invalidate then repaints the panel.
            btnRec.Enabled = IsEnableRecButton();
            btnRec.TabStop = btnRec.Enabled;
            this.Invalidate();
        }


        /// <summary>
        /// 動画 ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRec_Click(object sender, EventArgs e)
        {
            // The tooltip is reset first so it still works when the method returns early on the
            // heat warning.
            toolTipRec.Active = false;
            toolTipRec.Active = true;
            // AF is switched off before any recording request is sent.
            if (cameraController.CameraModel.IsAFOn)
            {
                cameraController.actionPerformed("AFOff", EventArgs.Empty, null);
            }
            // A recordStatus of 4 is the state in which the click counts as a stop; isStop then
            // disables the button through IsEnableRecButton until setPropertyResult clears it.
            if (recordStatus == 4)
            {
                // 停止ボタンを押した
                isStop = true;
            }
            // Masks the upper 16 bits of TempStatus: for example 0x00020005 & 0xFFFF0000 gives
            // 0x00020000, which matches. Start is refused only when not already at status 4, the
            // mask matches and TypeOfTempWarning is 0.
            if (recordStatus != 4
                && (cameraController.CameraModel.TempStatus & 0xFFFF0000) == 0x20000
                && cameraController.CameraModel.TypeOfTempWarning == 0)
            {
                // Evfレコード中でない、かつ、オーバーヒートフラグオンの場合は、警告メッセージを表示する
                cameraController.actionPerformed("Warning", new WarningEventArgs(0x100C3));
                // Returns without calling updateButton, so the button state is left as it was.
                return;
            }
            else
            {
                // Animation中の経過時間を表示
                if(isStop)
                    cameraController.actionPerformed("RecordingElapsedTime", new BulbExposureTimeEventArgs(uint.MaxValue));

                // Toggles the Record property: it sends 4 when recordStatus is not 4 and 0 when it
                // is. The result arrives asynchronously in setPropertyResult.
                cameraController.actionPerformed("setproperty",
                    new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_Record, 0, 4, recordStatus != 4 ? (int)4 : (int)0),
                    new AsyncCallback(setPropertyResult));
            }
            // Runs before the asynchronous result arrives, so after a stop click the button is
            // already disabled because isStop is true.
            updateButton();
        }

        /// <summary>
        /// 録画状態のプロパティ設定結果の処理
        /// </summary>
        private void setPropertyResult(IAsyncResult ar)
        {
            // The callback can arrive off the UI thread; it re-posts itself through BeginInvoke so
            // the control updates below run on the UI thread.
            if (InvokeRequired)
            {
                this.BeginInvoke(new AsyncCallback(setPropertyResult), new object[] { ar });
                return;
            }
            // The result code travels in AsyncState; Convert.ToUInt32 turns a null state into 0.
            UInt32 ret = Convert.ToUInt32(ar.AsyncState);
            // Only a nonzero result clears isStop, sends the elapsed-time value uint.MaxValue - 1
            // and re-evaluates the button; a zero result leaves isStop and the button unchanged.
            if (ret != 0)
            {
                isStop = false;
                // Animation中の経過時間を表示
                cameraController.actionPerformed("RecordingElapsedTime", new BulbExposureTimeEventArgs(uint.MaxValue - 1));
                updateButton();
            }
        }

        /// <summary>
        /// ピント拡大位置 ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPZA_Click(object sender, EventArgs e)
        {
            // The handler is raised only when one is attached, and it gets null as its EventArgs.
            if (dispPZADlgHandler != null)
            {
                dispPZADlgHandler(sender, null);
            }
        }
        /// <summary>
        /// Recomputes whether guide lines may be shown: the setting must be on, digital zoom must
        /// be off and evfError must not be 0xA109. It then applies that to the lines and cross
        /// markers.
        /// </summary>
        private void updateGuideLineVisible()
        {
            bool isDigitalZoom = false;
            // When the model's MovieParamEx is not ulong.MaxValue, the extended check runs on the
            // local movieParamEx field; otherwise the older check uses movieParam.
            if (cameraController.CameraModel.MovieParamEx != ulong.MaxValue)
            {
                isDigitalZoom = LiveViewMovieFuncSettingEx.isDigitalZoom_MovieParamEx(evfMode, movieParamEx);
            }
            else
            {
                isDigitalZoom = LiveViewMovieFuncSettingEx.isDigitalZoom(evfMode, movieParam);
            }

            bool isErrorLiveAF = false;
            if (evfError == 0xA109)
                isErrorLiveAF = true;

            bool showLine = (AppSettings.Default.LvGuideLineDisp && !isDigitalZoom)
                            && !isErrorLiveAF;
            // The flag makes moveGuideLine hide the ratio panels instead of showing them during
            // this bulk refresh.
            updateGuideExceptMove = true;
            // Must be set before updateGuideLine, which returns at once while isDrawGuideLine is
            // false.
            this.isDrawGuideLine = showLine;
            updateGuideLine();
            lvGuideLine_h1.Visible = showLine;
            lvGuideLine_h2.Visible = showLine;
            lvGuideLine_v1.Visible = showLine;
            lvGuideLine_v2.Visible = showLine;
            guideCross1.Visible = showLine;
            guideCross2.Visible = showLine;
            guideCross3.Visible = showLine;
            guideCross4.Visible = showLine;
            // When hidden, updateGuideLine returned early and never reached moveGuideLine, so the
            // ratio panels are hidden here directly.
            if (!showLine)
            {
                guide_w_panel.Visible = false;
                guide_h_panel.Visible = false;
            }
            updateGuideExceptMove = false;
        }

        #region for show Guide Line

        /// <summary>
        /// All four lines share one colour.
        /// </summary>
        private void setMarkLineColor(Color color)
        {
            lvGuideLine_v1.BackColor = color;
            lvGuideLine_v2.BackColor = color;
            lvGuideLine_h1.BackColor = color;
            lvGuideLine_h2.BackColor = color;
        }

        /// <summary>
        /// Re-applies colour, size and position of all four lines from AppSettings. Vertical lines
        /// are thickness wide by image height, and horizontal lines are image width by thickness.
        /// It does nothing while guide lines are not drawn.
        /// </summary>
        private void updateGuideLine()
        {
            if (!isDrawGuideLine)
                return;

            setMarkLineColor(AppSettings.Default.LvGuideLineColor);

            Rectangle rect = getImageRectangle();
            int thickness = AppSettings.Default.LvGuideLineWidth;
            lvGuideLine_v1.Size = new Size(thickness, rect.Height);
            lvGuideLine_v2.Size = new Size(thickness, rect.Height);
            lvGuideLine_h1.Size = new Size(rect.Width, thickness);
            lvGuideLine_h2.Size = new Size(rect.Width, thickness);

            setGuideLinePosition(lvGuideLine_v1, AppSettings.Default.LvGuideLinePos_v1);
            setGuideLinePosition(lvGuideLine_v2, AppSettings.Default.LvGuideLinePos_v2);
            setGuideLinePosition(lvGuideLine_h1, AppSettings.Default.LvGuideLinePos_h1);
            setGuideLinePosition(lvGuideLine_h2, AppSettings.Default.LvGuideLinePos_h2);
        }

        /// <summary>
        /// Converts a stored percentage into a pixel offset inside the image rectangle. For
        /// example, an image 480 px high at 33.3 gives 159.84 px from the image top for a
        /// horizontal line.
        /// </summary>
        private void setGuideLinePosition(LvGuideLine mLine, decimal relativeValue)
        {
            Rectangle rect = getImageRectangle();

            decimal centerPointToImg = 0;
            if (mLine.Orientation == LvGuideLine.ORIENTATION.HORIZONTAL)
                centerPointToImg = rect.Height * relativeValue / 100.0m;
            else
                centerPointToImg = rect.Width * relativeValue / 100.0m;
            moveGuideLine(mLine, centerPointToImg);
        }

        /// <summary>
        /// Positions a line from a mouse point given in the coordinates the image rectangle uses,
        /// and reports the new percentage to the control panel.
        /// </summary>
        private void setGuideLinePosition(LvGuideLine mLine, Point mousePoint)
        {
            Rectangle imgRect = getImageRectangle();

            int imageLength = 0;
            int centerPoint = 0;
            if (mLine.Orientation == LvGuideLine.ORIENTATION.VERTICAL)
            {
                imageLength = imgRect.Width;
                centerPoint = mousePoint.X - imgRect.Left;
            }
            else
            {
                imageLength = imgRect.Height;
                centerPoint = mousePoint.Y - imgRect.Top;
            }

            // Clamps to the image. For example, with width 640, Left 80 and mouse X 750, the
            // offset 670 becomes 640, and a negative offset becomes 0.
            if (centerPoint > imageLength)
                centerPoint = imageLength;
            else if (centerPoint < 0)
                centerPoint = 0;
            setGuideLineDispValue(mLine, centerPoint);

            moveGuideLine(mLine, centerPoint);
        }

        /// <summary>
        /// Places the four square cross markers on the intersections; index 1 is top-left, 2
        /// top-right, 3 bottom-left and 4 bottom-right, as getCrossGuideLine picks them.
        /// </summary>
        private void setGuideLineCrossPoint()
        {
            LvGuideLine vLine;
            LvGuideLine hLine;
            getCrossGuideLine(1, out vLine, out hLine);
            int margin = 1;
            int length = vLine.Width + 2;

            // Thin lines get a fixed 7 px marker centred on the line. Width 1 gives margin 3, so
            // the marker spans Left-3..Left+3; width 3 gives margin 2. Wider lines get a 1 px
            // border on each side.
            if (vLine.Width <= 5)
            {
                margin = 1 + (5 - vLine.Width) / 2;
                length = 7;
            }
            guideCross1.Left = vLine.Left - margin;
            guideCross1.Top = hLine.Top - margin;
            guideCross1.Width = length;
            guideCross1.Height = length;

            getCrossGuideLine(2, out vLine, out hLine);
            guideCross2.Left = vLine.Left - margin;
            guideCross2.Top = hLine.Top - margin;
            guideCross2.Width = length;
            guideCross2.Height = length;

            getCrossGuideLine(3, out vLine, out hLine);
            guideCross3.Left = vLine.Left - margin;
            guideCross3.Top = hLine.Top - margin;
            guideCross3.Width = length;
            guideCross3.Height = length;

            getCrossGuideLine(4, out vLine, out hLine);
            guideCross4.Left = vLine.Left - margin;
            guideCross4.Top = hLine.Top - margin;
            guideCross4.Width = length;
            guideCross4.Height = length;
        }

        /// <summary>
        /// Reports a line's position to the control panel as a percentage of image length, the
        /// inverse of the stored-value conversion. For example, 160 px of a 480 px height gives
        /// 33.33…; the line's Tag must hold a TAG_GUIDELINE.
        /// </summary>
        private void setGuideLineDispValue(LvGuideLine mLine, int centerPoint)
        {
            LvGuideLineCtrlPanel.TAG_GUIDELINE index =
                (LvGuideLineCtrlPanel.TAG_GUIDELINE)mLine.Tag;

            Rectangle imgRect = getImageRectangle();
            decimal relativePosition = 0;

            if (mLine.Orientation == LvGuideLine.ORIENTATION.HORIZONTAL)
                relativePosition = (decimal)centerPoint / (decimal)imgRect.Height * 1000 / 10;
            else
                relativePosition = (decimal)centerPoint / (decimal)imgRect.Width * 1000 / 10;

            // Only the control panel value is updated here; AppSettings is not written by this
            // method.
            lvCtrlPanel.updateGuideLineValue(index, relativePosition);
        }

        /// <summary>
        /// Moves a line so its centre sits centerPointToImg pixels into the image. Coordinates are
        /// converted through the pictureBox and image-rectangle offsets, then the cross markers are
        /// refreshed.
        /// </summary>
        private void moveGuideLine(LvGuideLine mLine, decimal centerPointToImg)
        {
            Rectangle pBoxBounds = pictureBox.Bounds;
            Rectangle imgRect = getImageRectangle();

            if (mLine.Orientation == LvGuideLine.ORIENTATION.HORIZONTAL)
            {
                // For example, pictureBox Top 10, image Top 20, offset 159.84 and thickness 3 give
                // 10 + 20 + 159.84 - 1.5 = 188.34, which rounds to 188. Subtracting half the
                // thickness centres the line on the point.
                mLine.Top = (int)Math.Round(pBoxBounds.Top + imgRect.Top + centerPointToImg - mLine.Height / 2.0m, 0, MidpointRounding.AwayFromZero);
                mLine.Left = pBoxBounds.Left + imgRect.Left;
            }
            else
            {
                mLine.Left = (int)Math.Round(pBoxBounds.Left + imgRect.Left + centerPointToImg - mLine.Width / 2.0m, 0, MidpointRounding.AwayFromZero);
                mLine.Top = pBoxBounds.Top + imgRect.Top;
            }

            // Ratio panels are refreshed only for single-line moves with the rate display on; bulk
            // refreshes that set updateGuideExceptMove hide them.
            if (AppSettings.Default.LvGuideLineRateOn && !updateGuideExceptMove)
                updateGuideRateLabel(mLine);
            else
            {
                guide_h_panel.Visible = false;
                guide_w_panel.Visible = false;
            }
            setGuideLineCrossPoint();
        }

        /// <summary>
        /// Entry point for the guide-line control panel. The sender's Tag selects what to re-apply,
        /// and tags not listed here are ignored.
        /// </summary>
        public void changeGuideLine(object sender)
        {
            LvGuideLineCtrlPanel.TAG_GUIDELINE tag =
                (LvGuideLineCtrlPanel.TAG_GUIDELINE)((Control)sender).Tag;

            switch (tag)
            {
                case LvGuideLineCtrlPanel.TAG_GUIDELINE.LINE_DISP:
                    updateGuideLineVisible();
                    break;
                case LvGuideLineCtrlPanel.TAG_GUIDELINE.LINE_V1:
                    setGuideLinePosition(lvGuideLine_v1, AppSettings.Default.LvGuideLinePos_v1);
                    break;
                case LvGuideLineCtrlPanel.TAG_GUIDELINE.LINE_V2:
                    setGuideLinePosition(lvGuideLine_v2, AppSettings.Default.LvGuideLinePos_v2);
                    break;
                case LvGuideLineCtrlPanel.TAG_GUIDELINE.LINE_H1:
                    setGuideLinePosition(lvGuideLine_h1, AppSettings.Default.LvGuideLinePos_h1);
                    break;
                case LvGuideLineCtrlPanel.TAG_GUIDELINE.LINE_H2:
                    setGuideLinePosition(lvGuideLine_h2, AppSettings.Default.LvGuideLinePos_h2);
                    break;
                case LvGuideLineCtrlPanel.TAG_GUIDELINE.CUSTOM:
                    // A custom change re-applies every line at once, so the ratio panels are
                    // suppressed for the duration.
                    updateGuideExceptMove = true;
                    updateGuideLine();
                    updateGuideExceptMove = false;
                    break;
            }
        }

        /// <summary>
        /// Shows the width/height ratio panels for the moving line. If either pair of lines
        /// coincides, no ratio can be formed, so both panels are hidden.
        /// </summary>
        private void updateGuideRateLabel(LvGuideLine movingLine)
        {
            if (lvGuideLine_h1.Top == lvGuideLine_h2.Top ||
                lvGuideLine_v1.Left == lvGuideLine_v2.Left)
            {
                guide_w_panel.Visible = false;
                guide_h_panel.Visible = false;
                return;
            }

            updateRateLabelPosition(movingLine);

            // Positions are updated even without an image, but contents need the image size, so
            // they stop here when there is none.
            if (pictureBox.Image == null)
                return;

            updateRateLabelContents(movingLine);
            guide_w_panel.Visible = true;
            guide_h_panel.Visible = true;

            // Disabling and re-enabling restarts the timer's interval, so the panels disappear
            // only after a pause in moves.
            guideLineTimer.Enabled = false;
            guideLineTimer.Enabled = true;
        }

        /// <summary>
        /// With no cross being dragged, the width panel is centred between the vertical lines and
        /// the height panel between the horizontal lines. Each sits on the moving line, or else on
        /// the top or left line. While a cross is dragged, both follow that cross's lines.
        /// </summary>
        private void updateRateLabelPosition(LvGuideLine movingLine)
        {
            if (draggingGuideCrossIndex == 0)
            {
                Point wPanelPoint = new Point();
                wPanelPoint.X = (lvGuideLine_v1.Left + lvGuideLine_v2.Left - guide_w_panel.Width) / 2;
                if (movingLine.Orientation == LvGuideLine.ORIENTATION.HORIZONTAL)
                {
                    wPanelPoint.Y = movingLine.Top - (guide_w_panel.Height / 2);
                    guide_w_panel.BringToFront();
                }
                else
                {
                    if (lvGuideLine_h1.Top < lvGuideLine_h2.Top)
                        wPanelPoint.Y = lvGuideLine_h1.Top - (guide_w_panel.Height / 2);
                    else
                        wPanelPoint.Y = lvGuideLine_h2.Top - (guide_w_panel.Height / 2);
                }
                // Keeps the panel inside panel1 so it stays visible near the edges.
                wPanelPoint = getInsideBackPanelPoint(wPanelPoint, guide_w_panel.Size);
                guide_w_panel.Left = wPanelPoint.X;
                guide_w_panel.Top = wPanelPoint.Y;

                Point hPanelPoint = new Point();
                hPanelPoint.Y = (lvGuideLine_h1.Top + lvGuideLine_h2.Top - guide_h_panel.Height) / 2;
                if (movingLine.Orientation == LvGuideLine.ORIENTATION.HORIZONTAL)
                {
                    if (lvGuideLine_v1.Left < lvGuideLine_v2.Left)
                        hPanelPoint.X = lvGuideLine_v1.Left - (guide_h_panel.Width / 2);
                    else
                        hPanelPoint.X = lvGuideLine_v2.Left - (guide_h_panel.Width / 2);
                }
                else
                {
                    hPanelPoint.X = movingLine.Left - (guide_h_panel.Width / 2);
                    guide_h_panel.BringToFront();
                }
                hPanelPoint = getInsideBackPanelPoint(hPanelPoint, guide_h_panel.Size);
                guide_h_panel.Left = hPanelPoint.X;
                guide_h_panel.Top = hPanelPoint.Y;
            }
            else
            {
                LvGuideLine vLine;
                LvGuideLine hLine;
                // The dragged cross index is 1–4; getCrossGuideLine returns nulls for anything
                // else, and then the panels are not moved.
                getCrossGuideLine(draggingGuideCrossIndex, out vLine, out hLine);
                if (vLine != null && hLine != null)
                {
                    Point wPanelPoint = new Point();
                    wPanelPoint.X = (lvGuideLine_v1.Left + lvGuideLine_v2.Left - guide_w_panel.Width) / 2;
                    wPanelPoint.Y = hLine.Top - (guide_w_panel.Height / 2);
                    wPanelPoint = getInsideBackPanelPoint(wPanelPoint, guide_w_panel.Size);
                    guide_w_panel.Left = wPanelPoint.X;
                    guide_w_panel.Top = wPanelPoint.Y;
                    guide_w_panel.BringToFront();

                    Point hPanelPoint = new Point();
                    hPanelPoint.X = vLine.Left - (guide_h_panel.Width / 2);
                    hPanelPoint.Y = (lvGuideLine_h1.Top + lvGuideLine_h2.Top - guide_h_panel.Height) / 2;
                    hPanelPoint = getInsideBackPanelPoint(hPanelPoint, guide_h_panel.Size);
                    guide_h_panel.Left = hPanelPoint.X;
                    guide_h_panel.Top = hPanelPoint.Y;
                    guide_h_panel.BringToFront();
                }
            }
        }

        // BackPanelに対する、入力 点・サイズ が ビューア全体に収まるように移動（出来る時のみ）させた点を返す
        private Point getInsideBackPanelPoint(Point point, Size controlSize)
        {
            // Each axis is clamped on its own. For example, with panel1 width 600 and control
            // width 100, X 550 becomes 500 and X -5 becomes 0.
            Point moveInPoint = new Point(point.X, point.Y);
            if (point.X < 0)
                moveInPoint.X = 0;
            else if (point.X > panel1.Width - controlSize.Width)
                moveInPoint.X = panel1.Width - controlSize.Width;
            if (point.Y < 0)
                moveInPoint.Y = 0;
            else if (point.Y > panel1.Height - controlSize.Height)
                moveInPoint.Y = panel1.Height - controlSize.Height;
            return moveInPoint;
        }

        /// <summary>
        /// Computes the ratio side that follows from the line spacing and the fixed side from
        /// settings. It also shows the arrow telling which way to move the line to reach the target
        /// ratio.
        /// </summary>
        private void updateRateLabelContents(LvGuideLine movingLine)
        {
            // Differences are in stored percentages; the sign tells which line of the pair is
            // lower or further right, because percentages grow downward and rightward.
            decimal v1v2Diff = (AppSettings.Default.LvGuideLinePos_v1 - AppSettings.Default.LvGuideLinePos_v2);
            decimal h1h2Diff = (AppSettings.Default.LvGuideLinePos_h1 - AppSettings.Default.LvGuideLinePos_h2);
            double dispVal = 0;
            if (movingLine.Orientation == LvGuideLine.ORIENTATION.HORIZONTAL)
            {
                // For a horizontal move the height side is fixed. For example, HRate 9, v diff 50,
                // h diff 50 and a 1600x900 image give 9*50*1600/(50*900) = 16, shown as 16 against
                // 9. The (int) cast drops any fraction of HRate.
                decimal wRate = Math.Abs((int)AppSettings.Default.LvGuideLineHRate * v1v2Diff * pictureBox.Image.Width
                                   / (h1h2Diff * pictureBox.Image.Height));
                // Two decimals are shown below 10000; larger values are shown whole.
                int decimalPoint = wRate >= 10000 ? 0 : 2;
                dispVal = (double)Math.Round(wRate, decimalPoint, MidpointRounding.AwayFromZero);
                guide_w_label.Text = dispVal + "";
                guide_h_label.Text = AppSettings.Default.LvGuideLineHRate + "";
            }
            else
            {
                decimal hRate = Math.Abs((int)AppSettings.Default.LvGuideLineWRate * h1h2Diff * pictureBox.Image.Height
                                   / (v1v2Diff * pictureBox.Image.Width));
                int decimalPoint = hRate >= 10000 ? 0 : 2;
                dispVal = (double)Math.Round(hRate, decimalPoint, MidpointRounding.AwayFromZero);
                guide_h_label.Text = dispVal + "";
                guide_w_label.Text = AppSettings.Default.LvGuideLineWRate + "";
            }

            if (movingLine.Orientation == LvGuideLine.ORIENTATION.HORIZONTAL)
            {
                guide_left.Visible = false;
                guide_right.Visible = false;

                // z compares the target width rate with the shown value; the arrows hide only when
                // the rounded value equals it exactly.
                double z = (double)AppSettings.Default.LvGuideLineWRate - dispVal;
                if (z == 0)
                {
                    guide_up.Visible = false;
                    guide_down.Visible = false;
                }
                else if (z > 0)
                {
                    // h1h2Diff > 0 means h1 is the lower line. When the width value is below
                    // target, moving the lower line up narrows the gap and raises it, so up is
                    // shown; otherwise down is shown.
                    if (movingLine == lvGuideLine_h1 && h1h2Diff > 0 ||
                        movingLine == lvGuideLine_h2 && h1h2Diff < 0)
                    {
                        guide_up.Visible = true;
                        guide_down.Visible = false;
                    }
                    else
                    {
                        guide_up.Visible = false;
                        guide_down.Visible = true;
                    }
                }
                else
                {
                    // When the value is above target, the directions reverse: the lower line
                    // should move down to widen the gap.
                    if (movingLine == lvGuideLine_h1 && h1h2Diff > 0 ||
                        movingLine == lvGuideLine_h2 && h1h2Diff < 0)
                    {
                        guide_up.Visible = false;
                        guide_down.Visible = true;
                    }
                    else
                    {
                        guide_up.Visible = true;
                        guide_down.Visible = false;
                    }

                }
            }
            else
            {
                guide_up.Visible = false;
                guide_down.Visible = false;
                // Vertical moves mirror the horizontal case: the width side is fixed, and the
                // left/right arrows follow which vertical line is further right.
                double z = (double)AppSettings.Default.LvGuideLineHRate - dispVal;
                if (z == 0)
                {
                    guide_left.Visible = false;
                    guide_right.Visible = false;
                }
                else if (z > 0)
                {
                    // v1v2Diff > 0 means v1 is the right line. When the height value is below
                    // target, moving the right line left narrows the gap and raises it, so left is
                    // shown.
                    if (movingLine == lvGuideLine_v1 && v1v2Diff > 0 ||
                        movingLine == lvGuideLine_v2 && v1v2Diff < 0)
                    {
                        guide_left.Visible = true;
                        guide_right.Visible = false;
                    }
                    else
                    {
                        guide_left.Visible = false;
                        guide_right.Visible = true;
                    }
                }
                else
                {
                    if (movingLine == lvGuideLine_v1 && v1v2Diff > 0 ||
                        movingLine == lvGuideLine_v2 && v1v2Diff < 0)
                    {
                        guide_left.Visible = false;
                        guide_right.Visible = true;
                    }
                    else
                    {
                        guide_left.Visible = true;
                        guide_right.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the guide line under the mouse, preferring a horizontal one if both kinds are
        /// hit, or null. cross gets 1–4 when exactly one vertical and one horizontal line are hit,
        /// and 0 otherwise.
        /// </summary>
        private LvGuideLine getOnMouseGuideLine(Point mousePoint, out int cross)
        {
            cross = 0;
            // Nothing is draggable without an image, while lines are hidden, or in overlay move
            // mode.
            if (pictureBox.Image == null || !isDrawGuideLine || bOverlayMoveMode)
                return null;

            Rectangle imgRect = getImageRectangle();
            int paddingW = pictureBox.Left;
            int paddingH = pictureBox.Top;
            // Adds the pictureBox offset, so the input is taken in pictureBox client coordinates
            // (as mousePoint returns) and compared with the lines' parent coordinates.
            Point mousePointToFitView = new Point(mousePoint.X + paddingW, mousePoint.Y + paddingH);

            LvGuideLine dragginglLine = null;
            LvGuideLine vLine = null;
            LvGuideLine hLine = null;

            if (isMouseOn(lvGuideLine_v1, MARGIN_LINE, mousePointToFitView))
                vLine = lvGuideLine_v1;

            if (isMouseOn(lvGuideLine_v2, MARGIN_LINE, mousePointToFitView))
            {
                // If both lines of a pair are under the mouse, cross is marked -1, so no
                // intersection is reported; it is reset to 0 below.
                if (vLine != null)
                    cross = -1;
                vLine = lvGuideLine_v2;
            }

            if (isMouseOn(lvGuideLine_h1, MARGIN_LINE, mousePointToFitView))
                hLine = lvGuideLine_h1;

            if (isMouseOn(lvGuideLine_h2, MARGIN_LINE, mousePointToFitView))
            {
                if (hLine != null)
                    cross = -1;
                hLine = lvGuideLine_h2;
            }

            if (vLine != null && hLine != null && cross == 0)
            {
                LvGuideLine vLeft = lvGuideLine_v1.Left < lvGuideLine_v2.Left
                                    ? lvGuideLine_v1 : lvGuideLine_v2;
                LvGuideLine hTop = lvGuideLine_h1.Top < lvGuideLine_h2.Top
                                    ? lvGuideLine_h1 : lvGuideLine_h2;

                // Sorting the pairs by position turns the hit lines into a quadrant: left/top
                // gives 1, right/top 2, left/bottom 3 and right/bottom 4.
                if (vLeft == vLine && hTop == hLine)
                    cross = 1;
                else if (vLeft != vLine && hTop == hLine)
                    cross = 2;
                else if (vLeft == vLine && hTop != hLine)
                    cross = 3;
                else if (vLeft != vLine && hTop != hLine)
                    cross = 4;
            }
            if (cross < 0)
                cross = 0;

            if (vLine != null)
                dragginglLine = vLine;
            if (hLine != null)
                dragginglLine = hLine;

            return dragginglLine;
        }

        /// <summary>
        /// Maps a cross index to its vertical and horizontal line by current position; when Lefts
        /// or Tops are equal, v2 or h2 is picked for both sides. Any index other than 1–4 gives
        /// nulls.
        /// </summary>
        private void getCrossGuideLine(int cross, out LvGuideLine v, out LvGuideLine h)
        {
            if (cross == 1)
            {
                v = lvGuideLine_v1.Left < lvGuideLine_v2.Left ? lvGuideLine_v1 : lvGuideLine_v2;
                h = lvGuideLine_h1.Top < lvGuideLine_h2.Top ? lvGuideLine_h1 : lvGuideLine_h2;
            }
            else if (cross == 2)
            {
                v = lvGuideLine_v1.Left > lvGuideLine_v2.Left ? lvGuideLine_v1 : lvGuideLine_v2;
                h = lvGuideLine_h1.Top < lvGuideLine_h2.Top ? lvGuideLine_h1 : lvGuideLine_h2;
            }
            else if (cross == 3)
            {
                v = lvGuideLine_v1.Left < lvGuideLine_v2.Left ? lvGuideLine_v1 : lvGuideLine_v2;
                h = lvGuideLine_h1.Top > lvGuideLine_h2.Top ? lvGuideLine_h1 : lvGuideLine_h2;
            }
            else if (cross == 4)
            {
                v = lvGuideLine_v1.Left > lvGuideLine_v2.Left ? lvGuideLine_v1 : lvGuideLine_v2;
                h = lvGuideLine_h1.Top > lvGuideLine_h2.Top ? lvGuideLine_h1 : lvGuideLine_h2;
            }
            else
            {
                v = null;
                h = null;
            }
        }
        /// <summary>
        /// Returns the target width rate divided by the height rate derived from the line
        /// percentages and image size; it needs pictureBox.Image to be non-null.
        /// </summary>
        private double getGuideAspect()
        {
            double w = lvGuideLine_v1.Left - lvGuideLine_v2.Left;
            double h = lvGuideLine_h1.Top - lvGuideLine_h2.Top;
            double z = w / h;
            if (z < 0)
                z *= -1;

            decimal v1v2Diff = (AppSettings.Default.LvGuideLinePos_v1 - AppSettings.Default.LvGuideLinePos_v2);
            decimal h1h2Diff = (AppSettings.Default.LvGuideLinePos_h1 - AppSettings.Default.LvGuideLinePos_h2);
            decimal dispVal = new decimal(0.0);
            dispVal = Math.Abs((int)AppSettings.Default.LvGuideLineWRate * h1h2Diff * pictureBox.Image.Height
                                                / (v1v2Diff * pictureBox.Image.Width));

            double ratio = (double)AppSettings.Default.LvGuideLineWRate / (double)dispVal;
            return ratio;
        }

        /// <summary>
        /// where mouse pointer related to GuideLine available area
        /// </summary>
        /// <param name="mouseLocation"></param>
        /// <returns></returns>
        private bool isMouseOn(LvGuideLine markLine, int margin, Point mousePointToFitView)
        {
            // Only the thickness direction is widened by margin on each side; along its length the
            // hit area matches the line.
            Rectangle marginRect;
            if (markLine.Orientation == LvGuideLine.ORIENTATION.VERTICAL)
                marginRect = new Rectangle(markLine.Left - margin, markLine.Top, markLine.Width + (2 * margin), markLine.Height);
            else
                marginRect = new Rectangle(markLine.Left, markLine.Top - margin, markLine.Width, markLine.Height + (2 * margin));
            return marginRect.Contains(mousePointToFitView);
        }

        /// <summary>
        /// On resize, lines are re-placed from their stored percentages, without flashing the ratio
        /// panels.
        /// </summary>
        private void LvFitPanel_SizeChanged(object sender, EventArgs e)
        {
            if (isDrawGuideLine)
            {
                updateGuideExceptMove = true;
                updateGuideLine();
                updateGuideExceptMove = false;
            }
        }

        /// <summary>
        /// Hides the ratio panels once the restarted interval passes without another line move.
        /// </summary>
        private void guideLineTimer_Tick(object sender, EventArgs e)
        {
            guide_h_panel.Visible = false;
            guide_w_panel.Visible = false;
        }

        /// <summary>
        /// Converts the screen cursor position into pictureBox client coordinates.
        /// </summary>
        private Point mousePoint()
        {
            Point mousePos = Control.MousePosition;
            return pictureBox.PointToClient(mousePos);
        }
        /// <summary>
        /// Returns the line's centre in pictureBox coordinates by removing the pictureBox offset
        /// from the parent-relative centre.
        /// </summary>
        private Point getCenterPoint(LvGuideLine line)
        {
            Rectangle fitViewPos = pictureBox.Bounds;
            Rectangle imgRect = getImageRectangle();

            int centerX = line.Left + (line.Width / 2);
            int centerY = line.Top + (line.Height / 2);

            int xImg = centerX - fitViewPos.Left;
            int yImg = centerY - fitViewPos.Top;

            return new Point(xImg, yImg);
        }
        #endregion for show GuideLine

        #region for ChangeImageShowPosition
        // return index of the diagonal line end near MousePoint; -1 when not near any end
        private int getDiagonalDragIndex(Point mousePoint)
        {
            // Returns -1 without an image, with diagonal lines hidden, or in overlay move mode.
            if (pictureBox.Image == null || !AppSettings.Default.LvDiagonalLinesDisp || bOverlayMoveMode)
                return -1;

            int dragIndex = -1;

            int Vindex = LiveViewPaint.IsDiagonalLine(mousePoint);
            if (Vindex >= 0)
            {
                Rectangle imgRect = getImageRectangle();
                Point p1 = new Point(0, 0);
                Point p2 = new Point(0, 0);

                LiveViewPaint.GetDiagonalEdge(Vindex, imgRect, out p1, out p2);

                if (getDistance(p1, mousePoint) < 50)
                {
                    dragIndex = Vindex * 2;
                }
                if (getDistance(p2, mousePoint) < 50)
                {
                    dragIndex = Vindex * 2 + 1;
                }
            }
            return dragIndex;
        }

        /// <summary>
        /// Euclidean distance truncated to int; for example, (0,0) to (3,4) gives 5.
        /// </summary>
        protected int getDistance(Point pt1, Point pt2)
        {
            return (int)Math.Sqrt((pt2.X - pt1.X) * (pt2.X - pt1.X) + (pt2.Y - pt1.Y) * (pt2.Y - pt1.Y));
        }

        /// <summary>
        /// Records, at the start of a diagonal drag, the offset between the dragged end's pixel
        /// position and the press point, so the end does not jump to the cursor. It also records
        /// the partner value's remainder modulo one pixel's fraction. Indexes 0–3 work on X and the
        /// width, 4–7 on Y and the height.
        /// </summary>
        private void adjustDiagonalScale(Point mousePoint)
        {
            Rectangle imgRect = getImageRectangle();
            float xratio = 1 / (float)imgRect.Width;
            float yratio = 1 / (float)imgRect.Height;

            switch (diagonalTargetIndex)
            {
                case 0:
                    diagonalScaleErr = AppSettings.Default.LvDiagonalV1B % xratio;
                    // For example, width 1000, V1T 0.3 and mouse X 290 give an offset of 10.
                    diagonalEditOffset = (int)((float)imgRect.Width * AppSettings.Default.LvDiagonalV1T) - mousePoint.X;
                    break;
                case 1:
                    diagonalScaleErr = AppSettings.Default.LvDiagonalV1T % xratio;
                    diagonalEditOffset = (int)((float)imgRect.Width * AppSettings.Default.LvDiagonalV1B) - mousePoint.X;
                    break;
                case 2:
                    diagonalScaleErr = AppSettings.Default.LvDiagonalV2B % xratio;
                    diagonalEditOffset = (int)((float)imgRect.Width * AppSettings.Default.LvDiagonalV2T) - mousePoint.X;
                    break;
                case 3:
                    diagonalScaleErr = AppSettings.Default.LvDiagonalV2T % xratio;
                    diagonalEditOffset = (int)((float)imgRect.Width * AppSettings.Default.LvDiagonalV2B) - mousePoint.X;
                    break;
                case 4:
                    diagonalScaleErr = AppSettings.Default.LvDiagonalH1R % yratio;
                    diagonalEditOffset = (int)((float)imgRect.Height * AppSettings.Default.LvDiagonalH1L) - mousePoint.Y;
                    break;
                case 5:
                    diagonalScaleErr = AppSettings.Default.LvDiagonalH1L % yratio;
                    diagonalEditOffset = (int)((float)imgRect.Height * AppSettings.Default.LvDiagonalH1R) - mousePoint.Y;
                    break;
                case 6:
                    diagonalScaleErr = AppSettings.Default.LvDiagonalH2R % yratio;
                    diagonalEditOffset = (int)((float)imgRect.Height * AppSettings.Default.LvDiagonalH2L) - mousePoint.Y;
                    break;
                case 7:
                    diagonalScaleErr = AppSettings.Default.LvDiagonalH2L % yratio;
                    diagonalEditOffset = (int)((float)imgRect.Height * AppSettings.Default.LvDiagonalH2R) - mousePoint.Y;
                    break;
            }
        }

        /// <summary>
        /// Applies one drag event to the end chosen by diagonalTargetIndex. It acts only in
        /// diagonal drag mode and only for indexes 0–7.
        /// </summary>
        private void diagonalDrag(MouseEventArgs e)
        {
            if (mouseOperateMode == MouseOperationMode.DiagonalLineDragMode)
            {
                float newVal;
                Rectangle imgRect = getImageRectangle();
                float width = (float)imgRect.Width;
                float height = (float)imgRect.Height;

                switch (diagonalTargetIndex)
                {
                    case 0:
                        // Continuing the example, e.X 310 with offset 10 gives 320/1000 = 0.32,
                        // plus the stored remainder.
                        newVal = (float)(e.X + diagonalEditOffset) / width;
                        newVal += diagonalScaleErr;
                        limitCheck(AppSettings.Default.LvDiagonalV1B, ref newVal);
                        AppSettings.Default.LvDiagonalV1T = newVal;
                        break;
                    case 1:
                        newVal = (float)(e.X + diagonalEditOffset) / width;
                        newVal += diagonalScaleErr;
                        limitCheck(AppSettings.Default.LvDiagonalV1T, ref newVal);
                        AppSettings.Default.LvDiagonalV1B = newVal;
                        break;
                    case 2:
                        newVal = (float)(e.X + diagonalEditOffset) / width;
                        newVal += diagonalScaleErr;
                        limitCheck(AppSettings.Default.LvDiagonalV2B, ref newVal);
                        AppSettings.Default.LvDiagonalV2T = newVal;
                        break;
                    case 3:
                        newVal = (float)(e.X + diagonalEditOffset) / width;
                        newVal += diagonalScaleErr;
                        limitCheck(AppSettings.Default.LvDiagonalV2T, ref newVal);
                        AppSettings.Default.LvDiagonalV2B = newVal;
                        break;
                    case 4:
                        newVal = (float)(e.Y + diagonalEditOffset) / height;
                        newVal += diagonalScaleErr;
                        limitCheck(AppSettings.Default.LvDiagonalH1R, ref newVal);
                        AppSettings.Default.LvDiagonalH1L = newVal;
                        break;
                    case 5:
                        newVal = (float)(e.Y + diagonalEditOffset) / height;
                        newVal += diagonalScaleErr;
                        limitCheck(AppSettings.Default.LvDiagonalH1L, ref newVal);
                        AppSettings.Default.LvDiagonalH1R = newVal;
                        break;
                    case 6:
                        newVal = (float)(e.Y + diagonalEditOffset) / height;
                        newVal += diagonalScaleErr;
                        limitCheck(AppSettings.Default.LvDiagonalH2R, ref newVal);
                        AppSettings.Default.LvDiagonalH2L = newVal;
                        break;
                    case 7:
                        newVal = (float)(e.Y + diagonalEditOffset) / height;
                        newVal += diagonalScaleErr;
                        limitCheck(AppSettings.Default.LvDiagonalH2L, ref newVal);
                        AppSettings.Default.LvDiagonalH2R = newVal;
                        break;
                }
            }
        }

        /// <summary>
        /// Clamps a value only when it and its partner lie beyond the same image edge. For example,
        /// partner -0.1 and val -0.2 give 0, so a line cannot lie fully outside on one side; one
        /// end may still go outside while the partner is inside.
        /// </summary>
        private void limitCheck(float partner, ref float val)
        {
            if (partner < 0 && val < 0)
                val = 0;
            if (partner > 1 && val > 1)
                val = 1;
        }


        #endregion
        #endregion
    }
}
