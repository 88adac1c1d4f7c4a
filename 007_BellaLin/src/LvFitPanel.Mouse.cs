/*
 * Mouse handling for the live view picture box. MouseDown looks at what lies under the pointer
 * (click white balance, the overlay, guide lines, diagonal lines, AF frames, the operation frame)
 * and chooses a mouseOperateMode. MouseMove applies the drag for that mode, or only updates the
 * cursor when no mode is active. MouseUp sends any frame or zoom move to the camera and always
 * returns to NoMode. The shared state between the three is mouseOperateMode plus the start
 * snapshots (moveStartPoint, draggMousePoint, rubberBand and the dragging* fields), all taken at
 * press time. The helper methods convert between panel pixels, displayed image pixels and
 * base-size frame coordinates, allowing for letterboxing, rotation and clip rectangles.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EDSDKLib;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace BellaLin
{
    public partial class LvFitPanel : UserControl
    {
        /// <summary>
        /// LiveViewパネル上の位置からイメージ上の位置を算出
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private Point getClientClickPosition(MouseEventArgs e)
        {
            // Converts panel pixels to frame coordinates in three steps: getImagePosition gives
            // displayed-image pixels, deRotatePoint undoes the display rotation, and
            // PointToBaseSize scales the result to base size. De-rotation reads pictureBox.Image
            // dimensions, so it has to run before scaling.
            Point pt = getImagePosition(new Point(e.X, e.Y));
            pt = deRotatePoint(pt);
            pt = PointToBaseSize(pt);

            // The base-size point is relative to the visible area, so that area's origin is added
            // back. When movieMode is 8 the origin is zoomRect; otherwise it is the clip rect, if
            // one is active. Example: a point at (100,50) with imageClipRect at (200,120) becomes
            // (300,170).
            if (movieMode == 8)
            {
                pt.X += zoomRect.X;
                pt.Y += zoomRect.Y;
            }
            else if (isImageClipRect())
            {
                pt.X += imageClipRect.x;
                pt.Y += imageClipRect.y;
            }

            return pt;
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // Every hit test below depends on the image size, so clicks that arrive before any
            // frame is shown are ignored.
            if (pictureBox.Image == null)
            {
                return;
            }
            // getOnMouseGuideLine fills this through its out parameter. The branches below treat 0
            // as a plain line and any other value as a cross corner.
            int selectedGuideCross = 0;
            if (lvCtrlPanel.IsClickWB)
            {
                // In click white balance mode, a right click leaves the mode instead of taking a
                // sample.
                if (e.Button == MouseButtons.Right)
                {
                    CancelClickWB();
                    return;
                }

                // MouseMove shows the spoit cursor only while the pointer is inside the image
                // rectangle at zoom factor 1, so this check limits sampling to that area.
                if (pictureBox.Cursor != spoitCursor) return;
              
                if (cameraController.CameraModel.JobStatus == 1) return;

                // Sampling happens only at zoom factor 1. The branches are exclusive, so at any
                // other zoom a click in this mode does nothing at all.
                if (latestZoomFactor == 1)
                {
                    // スポイトカーソルを出すのと同時にWBCapcheck
                    Rectangle imageRect = getImageRectangle();
                    if (imageRect.Contains(e.X, e.Y))
                    {
                        // The image is scaled uniformly, so the width ratio alone maps displayed
                        // pixels back to image pixels. Example: a 1920-wide image drawn 960 wide
                        // gives zf 2, and a click 100 px right of imageRect.X becomes px 200.
                        float zf = (float)pictureBox.Image.Width / (float)imageRect.Width;
                        int px = (int)((e.X - imageRect.X) * zf);
                        int py = (int)((e.Y - imageRect.Y) * zf);

                        bool bFound = false;
                        // Scans an 11×11 neighbourhood (up to 121 isWarningClickWB calls). The
                        // inner break, together with !bFound in both loop conditions, ends both
                        // loops at the first hit.
                        int offsetRange = 5;
                        for (int offsetX = -offsetRange; !bFound && offsetX <= offsetRange; offsetX++)
                        {
                            for (int offsetY = -offsetRange; !bFound && offsetY <= offsetRange; offsetY++)
                            {
                                if (isWarningClickWB(px + offsetX, py + offsetY))
                                {
                                    bFound = true;
                                    break;
                                }
                            }
                        }

                        if (bFound)
                        {
                            // 警告を表示
                            dispUserMessage(UserMessageType.Warning, StringTable.MSG_WB_POINT_WARNING);
                            timer1.Enabled = true;
                        }
                        else
                        {
                            // 警告を非表示
                            dispUserMessage(UserMessageType.Warning, string.Empty);
                        }
                    }

                    // The white balance request is sent whether or not the warning appeared, and
                    // even for a press outside imageRect. It uses getClientClickPosition rather
                    // than px/py, so rotation and clip offsets are applied.
                    Point p = getClientClickPosition(e);
                    clickWhiteBalance(p.X, p.Y);
                }
            }
            else if (bOverlayMoveMode == true)
            {
                // Anchors are tested first, so a point that is both on an anchor and inside the
                // overlay starts a resize. A press anywhere else starts a rotate.
                if (IsOverlyaAnchors(new Point(e.X, e.Y)))
                {
                    mouseOperateMode = MouseOperationMode.OverlayResizeMode;

                    Rectangle imageRect = getImageRectangle();
                    // overlayImageCenter stores fractions of the image rect, so zoomCenter
                    // converts it to panel pixels. zoomBase is half the image diagonal: a 1600×900
                    // rect gives √3370000/2 ≈ 917.9. zoomAtan is the starting angle, which
                    // MouseMove compares against.
                    zoomCenter = new Point((int)(imageRect.Width * overlayImageCenter.X) + imageRect.X, (int)(imageRect.Height * overlayImageCenter.Y) + imageRect.Y);
                    zoomBase = Math.Sqrt(Math.Pow(imageRect.Width, 2) + Math.Pow(imageRect.Height, 2)) / 2.0;
                    zoomAtan = Math.Atan2((zoomCenter.Y - e.Y), (zoomCenter.X - e.X));
                }
                else if (IsOverlyaContainsPoint(new Point(e.X, e.Y)))
                {
                    mouseOperateMode = MouseOperationMode.OverlayMovingMode;

                    moveStartPoint.X = e.X;
                    moveStartPoint.Y = e.Y;
                    Rectangle imageRect = getImageRectangle();
                    // Saves the overlay centre in pixels relative to the image rect. MouseMove
                    // adds the pointer offset from moveStartPoint to this and divides back to
                    // fractions.
                    overlayCenterMoveStart.X = (int)(overlayImageCenter.X * imageRect.Width);
                    overlayCenterMoveStart.Y = (int)(overlayImageCenter.Y * imageRect.Height);
                }
                else
                {
                    // Rotation records only the press point. MouseMove reads the vertical movement
                    // and moves moveStartPoint.Y along with the pointer.
                    mouseOperateMode = MouseOperationMode.OverlayRotateMode;

                    moveStartPoint.X = e.X;
                    moveStartPoint.Y = e.Y;
                }
            }
            else if ((draggingGuideLine = getOnMouseGuideLine(e.Location, out selectedGuideCross)) != null)
            {
                // ガイドライン表示中の場合

                draggingGuideCrossIndex = selectedGuideCross;
                // Shift or the right button moves the whole cross guide. The press point and all
                // four line locations are saved so MouseMove offsets from fixed origins rather
                // than adding up per-event changes. The corner index is forced to 1.
                if (isKeyShift || e.Button == MouseButtons.Right)
                {
                    // 右ボタンでクロスガイドを移動
                    draggingGuideCrossIndex = 1;
                    draggingGuideCrossPoint = e.Location;
                    draggingV1Point = lvGuideLine_v1.Location;
                    draggingV2Point = lvGuideLine_v2.Location;
                    draggingH1Point = lvGuideLine_h1.Location;
                    draggingH2Point = lvGuideLine_h2.Location;
                    pictureBox.Cursor = guideGrabOnCursor;
                    mouseOperateMode = MouseOperationMode.GuideMoveDragMode;
                }
                else if (selectedGuideCross != 0)
                {
                    // クロスカンター以外のライン操作でガイドを拡大縮小
                    draggingGuideCrossAspect = getGuideAspect();
                    // Resize also saves the guide aspect. MouseMove uses it to derive vertical
                    // extent from horizontal movement, which keeps the cross's proportions.
                    draggingGuideCrossPoint = e.Location;
                    draggingV1Point = lvGuideLine_v1.Location;
                    draggingV2Point = lvGuideLine_v2.Location;
                    draggingH1Point = lvGuideLine_h1.Location;
                    draggingH2Point = lvGuideLine_h2.Location;
                    mouseOperateMode = MouseOperationMode.GuideResizeDragMode;
                }
                else
                {
                    // Index 0 means a plain line was grabbed, so only that line follows the
                    // pointer.
                    mouseOperateMode = MouseOperationMode.GuideLineDragMode;

                    // ガイドライン操作中はカーソル変更を中断
                    updateCursor(e.Location);
                }
            }
            else if ((diagonalTargetIndex = getDiagonalDragIndex(e.Location)) >= 0)
            {
                // A diagonal handle was hit. diagonalTargetIndex keeps the handle, and
                // adjustDiagonalScale runs once at press time before dragging begins.
                adjustDiagonalScale(e.Location);
                mouseOperateMode = MouseOperationMode.DiagonalLineDragMode;
            }
            else if ((diagonalLineShift = LiveViewPaint.IsDiagonalLine(e.Location)) >= 0)
            {
                // The diagonal line itself was hit. diagonalLineShift keeps which line it was, and
                // MouseMove passes that to diagonalShiftDrag.
                mouseOperateMode = MouseOperationMode.DiagonalLineShiftDragMode;
                moveStartPoint.X = e.X;
                moveStartPoint.Y = e.Y;
            }
            else
            {
                // Only the first AF frame containing the click is handled; the break after the
                // switch stops the loop. Cases that return also skip the drag and zoom handling
                // further down.
                if (afFrames != null)
                {
                    for (int i = 0; i < afFrames.Length; i++)
                    {
                        if (!afFrames[i].Contains(e.X, e.Y))
                        {
                            continue;
                        }

                        // AF選択の場合
                        switch (lvAfMode)
                        {
                            case 0:
                                // lvAfMode 0 marks only the point whose index equals
                                // afFrameIndex[i] as selected and clears the others, then sends
                                // the structure with its marshalled size. When autoQuickFocus is
                                // on, the click is used up without sending anything.
                                if (!autoQuickFocus)
                                {
                                    EDSDK.EdsFocusInfo focusInfo = quickFocusInfo;
                                    for (int j = 0; j < focusInfo.pointNumber; j++)
                                    {
                                        focusInfo.focusPoint[j].selected = (j == afFrameIndex[i]) ? 1u : 0u;
                                    }
                                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(0x104u, 0, Marshal.SizeOf(focusInfo), focusInfo), null);
                                }
                                return;
                            case 2:
                                // lvAfMode 2 sends the clicked frame position directly when touch
                                // AF is supported. Otherwise it acts only when the point's
                                // justFocus, masked with 0xF0, equals 0x20. If not, it breaks and
                                // the multi Tv AF check below may still set the frame point.
                                if (cameraController.CameraModel.IsSupportTouchAfPositionInLiveFace)
                                {
                                    Point touchPoint = getClientClickPosition(e);
                                    setFramePoint(touchPoint.X, touchPoint.Y);
                                    return;
                                }
                                if ((liveFocusInfo.focusPoint[afFrameIndex[i]].justFocus & 0xF0) == 0x20)
                                {
                                    EDSDK.EdsFocusInfo focusInfo = liveFocusInfo;
                                    // Reuses the live info but cuts it to a single entry: slot 0
                                    // gets the chosen frame's rect and is marked selected and
                                    // valid.
                                    focusInfo.pointNumber = 1;
                                    focusInfo.focusPoint[0].rect = liveFocusInfo.focusPoint[afFrameIndex[i]].rect;
                                    focusInfo.focusPoint[0].selected = 1;
                                    focusInfo.focusPoint[0].valid = 1;
                                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(0x01000111u, 0, Marshal.SizeOf(focusInfo), focusInfo), null);
                                    return;
                                }
                                break;
                            case 3:
                                // lvAfMode 3 sets the frame point and continues, so the code below
                                // still runs. With mode 3 it can start a frame drag but never
                                // ZoomClickMove.
                                Point clickPoint = getClientClickPosition(e);
                                setFramePoint(clickPoint.X, clickPoint.Y);
                                break;
                        }
                        break;
                    }
                }

                // With multi Tv AF support in mode 2, any press inside the image sets the frame
                // point, even if the AF frame loop did not.
                if (cameraController.CameraModel.IsSupportMultiTvAF && lvAfMode == 2)
                {
                    Rectangle imageRectangle = getImageRectangle();
                    if (imageRectangle.Contains(new Point(e.X, e.Y)))
                    {
                        Point inPoint = getClientClickPosition(e);
                        setFramePoint(inPoint.X, inPoint.Y);
                    }
                }
                else if (lvAfMode != 2)
                {
                    // AF枠ドラッグ中
                    Rectangle operationFrame = getClientImageRect(OperationFrame);
                    // A press inside the current operation frame starts a drag. moveStartPoint
                    // holds the frame's panel top-left, draggMousePoint holds the press point, and
                    // rubberBand is the rectangle that gets drawn while moving.
                    if (operationFrame.Contains(e.X, e.Y))
                    {
                        moveStartPoint = operationFrame.Location;
                        rubberBand = operationFrame;
                        draggMousePoint = new Point(e.X, e.Y);
                        mouseOperateMode = MouseOperationMode.FrameDragMode;
                    }
                    else if (lvAfMode != 3)
                    {
                        // 拡大位置をクリック移動
                        mouseOperateMode = MouseOperationMode.ZoomClickMove;
                    }
                }
            }
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            // Events at the same location as the last one are dropped, so drag handlers and cursor
            // updates run only on real movement.
            if (previousMouseMovePoint.Equals(e.Location))
            {
                return;
            }
            previousMouseMovePoint = e.Location;

            // In click white balance mode at zoom 1, only the cursor is managed. The return also
            // skips the diagonal cursor block at the end.
            if (lvCtrlPanel.IsClickWB && latestZoomFactor == 1)
            {
                if(getImageRectangle().Contains(new Point(e.X, e.Y)))
                {
                    if (pictureBox.Cursor != spoitCursor)
                    {
                        pictureBox.Cursor = spoitCursor;
                    }
                }
                else
                {
                    // Outside the image, the cursor saved at MouseEnter is restored.
                    if (preCursor != null)
                    {
                        pictureBox.Cursor = preCursor;
                    }
                }
                return;
            }
            else if (mouseOperateMode == MouseOperationMode.OverlayResizeMode)
            {
                // Overlayフレーム変形の場合
                double tempAtan = Math.Atan2((zoomCenter.Y - e.Y), (zoomCenter.X - e.X));
                // The angle change from the press is folded back into about ±π. Example: a start
                // of 3.0 rad and a current angle of −3.0 give −6.0, which becomes −2π+6.0 ≈
                // −0.283.
                tempAtan = tempAtan - zoomAtan;
                if (tempAtan > Math.PI)
                {
                    tempAtan = Math.PI * 2 - tempAtan;
                }
                if (tempAtan < -Math.PI)
                {
                    tempAtan = -Math.PI * 2 - tempAtan;
                }
                // Zoom changes only while the pointer stays within π/8 (22.5°) of the starting
                // ray. The value is the distance to the centre over zoomBase, so 459 px with
                // zoomBase 917.9 sets ZoomValue ≈ 0.5.
                if (tempAtan < Math.PI / 8 && tempAtan > -Math.PI / 8)
                {
                    Rectangle imageRect = getImageRectangle();
                    double scaling = Math.Sqrt(Math.Pow(Math.Abs(zoomCenter.X - e.X), 2) + Math.Pow(Math.Abs(zoomCenter.Y - e.Y), 2)) / zoomBase;
                    lvCtrlPanel.ZoomValue = (float)(scaling);
                }
                this.Invalidate();
            }
            else if (mouseOperateMode == MouseOperationMode.OverlayMovingMode)
            {
                // Overlay移動の場合
                Point relativePoint = new Point(0, 0);
                // The offset is always taken from the press point, so rounding does not build up.
                // Example: a start centre of 400 px, a move 50 px right and width 1000 give X
                // 0.45.
                relativePoint.X = e.X - moveStartPoint.X;
                relativePoint.Y = e.Y - moveStartPoint.Y;
                Rectangle imageRect = getImageRectangle();
                overlayImageCenter.X = (float)(overlayCenterMoveStart.X + relativePoint.X) / (float)imageRect.Width;
                overlayImageCenter.Y = (float)(overlayCenterMoveStart.Y + relativePoint.Y) / (float)imageRect.Height;
                this.Invalidate();
            }
            else if (mouseOperateMode == MouseOperationMode.OverlayRotateMode)
            {
                // Overlay回転の場合
                Rectangle imageRect = getImageRectangle();

                if (imageRect.Contains(e.X, e.Y))
                {
                    int centerAxsisX = (int)(overlayImageCenter.X * imageRect.Width);

                    // Each event adds the vertical movement divided by 5, with the sign flipped on
                    // the left of centreAxsisX. Moving 10 px up on the right adds 2.0 to
                    // RotateValue; moveStartPoint.Y then follows the pointer.
                    int tempDegree = moveStartPoint.Y - e.Y;

                    lvCtrlPanel.RotateValue = ((e.X < centerAxsisX) ? -tempDegree : tempDegree) / 5.0f + lvCtrlPanel.RotateValue;

                    moveStartPoint.Y = e.Y;
                }
            }
            else if (mouseOperateMode == MouseOperationMode.GuideLineDragMode)
            {
                // ガイドライン操作中

                setGuideLinePosition(draggingGuideLine, e.Location);
            }
            else if (mouseOperateMode == MouseOperationMode.GuideResizeDragMode
                || mouseOperateMode == MouseOperationMode.GuideMoveDragMode)
            {
                if (mouseOperateMode == MouseOperationMode.GuideMoveDragMode)
                {
                    // クロスガイドを平行移動
                    Rectangle pbRect = pictureBox.Bounds;
                    // The offset is the pointer movement since the press, minus the picture box's
                    // Bounds origin. Each line moves by the same offset from its saved location,
                    // so the cross keeps its shape.
                    Size glDSize = new Size(e.Location.X - draggingGuideCrossPoint.X - pbRect.Left,
                        e.Location.Y - draggingGuideCrossPoint.Y - pbRect.Top);

                    setGuideLinePosition(lvGuideLine_v1, Point.Add(draggingV1Point, glDSize));
                    setGuideLinePosition(lvGuideLine_v2, Point.Add(draggingV2Point, glDSize));
                    setGuideLinePosition(lvGuideLine_h1, Point.Add(draggingH1Point, glDSize));
                    setGuideLinePosition(lvGuideLine_h2, Point.Add(draggingH2Point, glDSize));
                }
                else
                {
                    // クロスガイドを拡大縮小

                    LvGuideLine hLine, vLine;
                    // Gets the horizontal and vertical lines of the dragged corner. If either is
                    // missing, the drag does nothing, including the refreshes below.
                    getCrossGuideLine(draggingGuideCrossIndex, out hLine, out vLine);

                    if (hLine == null || vLine == null)
                    {
                        return;
                    }

                    LvGuideLine refHLine = null;
                    LvGuideLine refVLine = null;
                    Point refPoint = Point.Empty;
                    int dx = 0;
                    int flip = 0;

                    Point cpPoint = new Point(getCenterPoint(hLine).X, getCenterPoint(vLine).Y);

                    // Each corner resizes against the diagonally opposite corner (1↔4, 2↔3). dx is
                    // the horizontal distance, and flip is dx signed for that corner's side.
                    // Example: corner 4 with the reference at x 200 and the pointer at 350 gives
                    // dx 150 and flip 150.
                    switch (draggingGuideCrossIndex)
                    {
                        // 拡縮中心点：拡縮の基準点のこと。
                        // 基準ラインがマウス方向へ拡張・縮小する
                        case 1:
                            getCrossGuideLine(4, out refHLine, out refVLine);
                            // 拡縮中心点：LiveView表示領域の中心を基準とする
                            refPoint = new Point(getCenterPoint(refHLine).X, getCenterPoint(refVLine).Y);
                            dx = e.X - refPoint.X;
                            flip = -dx;
                            break;
                        case 4:
                            getCrossGuideLine(1, out refHLine, out refVLine);
                            // 拡縮中心点：LiveView表示領域の中心を基準とする
                            refPoint = new Point(getCenterPoint(refHLine).X, getCenterPoint(refVLine).Y);
                            dx = e.X - refPoint.X;
                            flip = dx;
                            break;
                        case 2:
                            getCrossGuideLine(3, out refHLine, out refVLine);
                            refPoint = new Point(getCenterPoint(refHLine).X, getCenterPoint(refVLine).Y);
                            dx = refPoint.X - e.X;
                            flip = -dx;
                            break;
                        case 3:
                            getCrossGuideLine(2, out refHLine, out refVLine);
                            refPoint = new Point(getCenterPoint(refHLine).X, getCenterPoint(refVLine).Y);
                            dx = refPoint.X - e.X;
                            flip = dx;
                            break;
                    }

                    // A resize happens only while flip is above 10, so the dragged corner can
                    // never come within 10 px of the reference corner or pass it.
                    if (flip > 10)
                    {
                        // Vertical distance comes from dx and the saved aspect, with +0.5 before
                        // truncation. dx 150 with aspect 1.5 gives 100.5 → 100; dx −50 gives
                        // −32.83 → −32, because the cast truncates toward zero.
                        int dy = (int)(dx / draggingGuideCrossAspect + 0.5);
                        // 拡縮中心点を左上の基準点として移動対象ラインを拡縮する
                        Point p = new Point(e.Location.X, refPoint.Y + dy);
                        setGuideLinePosition(hLine, p);
                        setGuideLinePosition(vLine, p);
                    }
                }

                // Repaints both guide panels and the image right away, so the lines follow the
                // pointer during the drag.
                guide_h_panel.Refresh();
                guide_w_panel.Refresh();
                pictureBox.Refresh();
            }
            else if (mouseOperateMode == MouseOperationMode.FrameDragMode)
            {
                // フレームをドラッグ中
                pictureBox.Cursor = Cursors.SizeAll;
                // The new top-left is the frame's start plus the pointer's movement, and is then
                // clamped to the image rect on each side. If the band is wider or taller than the
                // image, the right or bottom check runs last and decides the position.
                Point newPoint = new Point(moveStartPoint.X + e.X - draggMousePoint.X, moveStartPoint.Y + e.Y - draggMousePoint.Y);
                rubberBand = new Rectangle(newPoint, rubberBand.Size);
                Rectangle imageRect = getImageRectangle();
                if (rubberBand.X < imageRect.X) rubberBand.X = imageRect.X;
                if (rubberBand.Y < imageRect.Y) rubberBand.Y = imageRect.Y;
                if (rubberBand.X + rubberBand.Width > imageRect.X + imageRect.Width) rubberBand.X = imageRect.X + imageRect.Width - rubberBand.Width;
                if (rubberBand.Y + rubberBand.Height > imageRect.Y + imageRect.Height) rubberBand.Y = imageRect.Y + imageRect.Height - rubberBand.Height;
                this.Invalidate();
            }
            else if (mouseOperateMode == MouseOperationMode.DiagonalLineDragMode)
            {
                // diagonalDrag updates the dragged handle, and Invalidate schedules a repaint to
                // show it.
                diagonalDrag(e);
                this.Invalidate();
            }
            else if (mouseOperateMode == MouseOperationMode.DiagonalLineShiftDragMode)
            {
                diagonalShiftDrag(diagonalLineShift, e);
                this.Invalidate();
            }
            else
            {
                updateCursor(e.Location);
            }

            // Diagonalライン
            if (AppSettings.Default.LvDiagonalLinesDisp && bOverlayMoveMode == false
                && mouseOperateMode == MouseOperationMode.NoMode)
            {
                // While idle with diagonal lines shown and no overlay mode, this replaces the
                // cursor chosen by updateCursor. Handle indices 0–7 map in pairs to four resize
                // cursors, and line indices 0–3 map to LR or UD.
                int diagonalPos;
                if ((diagonalPos = getDiagonalDragIndex(e.Location)) >= 0)
                {
                    switch (diagonalPos)
                    {
                        case 0:
                        case 2:
                            pictureBox.Cursor = diagonalTopCursor;
                            break;
                        case 1:
                        case 3:
                            pictureBox.Cursor = diagonalBottomCursor;
                            break;
                        case 4:
                        case 6:
                            pictureBox.Cursor = diagonalLeftCursor;
                            break;
                        case 5:
                        case 7:
                            pictureBox.Cursor = diagonalRightCursor;
                            break;
                    }
                }
                else if ((diagonalPos = LiveViewPaint.IsDiagonalLine(e.Location)) >= 0)
                {
                    switch (diagonalPos)
                    {
                        case 0:
                        case 1:
                            pictureBox.Cursor = diagonalLRCursor;
                            break;
                        case 2:
                        case 3:
                            pictureBox.Cursor = diagonalUDCursor;
                            break;
                    }
                }
            }
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            if (mouseOperateMode == MouseOperationMode.FrameDragMode)
            {
                // A drag and a click are told apart only by whether the release point exactly
                // equals the press point.
                if (e.X != draggMousePoint.X || e.Y != draggMousePoint.Y)
                {
                    float zoomFactor = getZoomFactor();
                    Rectangle imageRect = getImageRectangle();

                    // The pointer movement is divided by the display zoom to get image pixels,
                    // then rotated back to the unrotated orientation. Example: zoom 0.5 and 20 px
                    // to the right give dx 40; under Rotate90 that becomes tdx 0, tdy −40.
                    int dx = (int)((e.X - draggMousePoint.X) / zoomFactor);
                    int dy = (int)((e.Y - draggMousePoint.Y) / zoomFactor);
                    int tdx = dx;
                    int tdy = dy;
                    // Any RotateFlipType not listed here keeps the unrotated movement set above.
                    if (rotateType == RotateFlipType.RotateNoneFlipNone)
                    {
                        tdx = dx;
                        tdy = dy;
                    }
                    if (rotateType == RotateFlipType.Rotate90FlipNone)
                    {
                        tdx = dy;
                        tdy = -dx;
                    }
                    if (rotateType == RotateFlipType.Rotate180FlipNone)
                    {
                        tdx = -dx;
                        tdy = -dy;
                    }
                    if (rotateType == RotateFlipType.Rotate270FlipNone)
                    {
                        tdx = -dy;
                        tdy = dx;
                    }

                    // The movement is scaled to base size, added to OperationFrame's top-left, and
                    // clamped by clipPosition so the frame stays inside the current visible area.
                    Point moveDistance = PointToBaseSize(new Point(tdx, tdy));
                    moveDistance.X = OperationFrame.X + moveDistance.X;
                    moveDistance.Y = OperationFrame.Y + moveDistance.Y;
                    Point newFrameTopLeft = clipPosition(moveDistance);

                    // Zoom-type AF receives the top-left corner. Other AF types receive the
                    // centre, found by adding half of zoomRect (>>1 halves it): a width of 640
                    // adds 320.
                    if (cameraController.CameraModel.TypeOfLiveViewAF == AFType.ZoomType)
                    {
                        setZoomPosition(newFrameTopLeft.X, newFrameTopLeft.Y);
                    }
                    else
                    {
                        newFrameTopLeft.X += zoomRect.Width >> 1;
                        newFrameTopLeft.Y += zoomRect.Height >> 1;
                        setFramePoint(newFrameTopLeft.X, newFrameTopLeft.Y);
                    }
                }
                else
                {
                    // A press and release without movement on non-zoom AF moves the frame to the
                    // click point. If isLVDoubleClicking is set, this release only clears that
                    // flag.
                    if (cameraController.CameraModel.TypeOfLiveViewAF != AFType.ZoomType)
                    {
                        if (isLVDoubleClicking == true)
                        {
                            isLVDoubleClicking = false;
                        }
                        else
                        {
                            Rectangle imageRect = getImageRectangle();
                            if (imageRect.Contains(e.X, e.Y))
                            {
                                Point inPoint = getClientClickPosition(e);
                                setFramePoint(inPoint.X, inPoint.Y);
                            }
                        }
                    }

                }
            }

            // For zoom-type AF, the zoom rect is centred on the click: half its size is
            // subtracted, the clip origin is added and the result is clamped. Example: a point at
            // (1000,600) with zoomRect 640×426 becomes (680,387).
            if (mouseOperateMode == MouseOperationMode.ZoomClickMove)
            {
                Rectangle imageRect = getImageRectangle();
                if (imageRect.Contains(e.X, e.Y))
                {
                    if (cameraController.CameraModel.TypeOfLiveViewAF == AFType.ZoomType)
                    {
                        Point pt = getImagePosition(new Point(e.X, e.Y));
                        pt = deRotatePoint(pt);
                        pt = PointToBaseSize(pt);
                        pt.X -= zoomRect.Width >> 1;
                        pt.Y -= zoomRect.Height >> 1;

                        if (isImageClipRect())
                        {
                            pt.X += imageClipRect.x;
                            pt.Y += imageClipRect.y;
                        }

                        pt = clipPosition(pt);
                        setZoomPosition(pt.X, pt.Y);
                    }
                    else
                    {
                        Point inPoint = getClientClickPosition(e);
                        setFramePoint(inPoint.X, inPoint.Y);
                    }
                }
            }

            if (mouseOperateMode == MouseOperationMode.GuideMoveDragMode
                || mouseOperateMode == MouseOperationMode.GuideResizeDragMode)
            {
                // クロス位置グラブ終了アイコンに戻す
                guideCross1.Cursor = guideULCursor;
                guideCross4.Cursor = guideULCursor;
                guideCross2.Cursor = guideURCursor;
                guideCross3.Cursor = guideURCursor;

                mouseOperateMode = MouseOperationMode.NoMode;
                updateCursor(e.Location);
            }

            // Every release ends the current operation, whatever it was, so the overlay, diagonal
            // and zoom-click modes all end here.
            mouseOperateMode = MouseOperationMode.NoMode;
        }

        private void updateCursor(Point mousePoint)
        {
            // A hidden panel gets the default cursor, and all hit testing is skipped.
            if (!Visible)
            {
                pictureBox.Cursor = Cursors.Default;
                return;
            }
            else if (bOverlayMoveMode == true)
            {
                // Overlay cursors follow the same priority as MouseDown: anchor, then inside the
                // overlay, then anywhere in the image for rotation.
                if (IsOverlyaAnchors(new Point(mousePoint.X, mousePoint.Y)))
                {
                    pictureBox.Cursor = IsAnchorTypeNESW(mousePoint) ? Cursors.SizeNESW : Cursors.SizeNWSE;
                    return;
                }
                else if (IsOverlyaContainsPoint(new Point(mousePoint.X, mousePoint.Y)))
                {
                    pictureBox.Cursor = moveCursor;
                    return;
                }
                else
                {
                    Rectangle imageRect = getImageRectangle();
                    if (imageRect.Contains(mousePoint.X, mousePoint.Y))
                    {
                        pictureBox.Cursor = rotateCursor;
                        return;
                    }
                }

                // DefaultCursor is applied only when preCursor has been saved, which happens on
                // MouseEnter.
                if (preCursor != null)
                {
                    pictureBox.Cursor = this.DefaultCursor;
                }
                return;
            }

            int index;
            // Over a guide line, corners 1–4 reuse the corner controls' cursors and other lines
            // use their own. Holding Shift shows the grab-off cursor, and an active move drag
            // shows grab-on.
            LvGuideLine gl = getOnMouseGuideLine(mousePoint, out index);

            if (gl != null)
            {
                // クロスガイド上であれば、クロスガイドのグラブアイコンに
                switch (index)
                {
                    case 1:
                        pictureBox.Cursor = guideCross1.Cursor;
                        break;
                    case 2:
                        pictureBox.Cursor = guideCross2.Cursor;
                        break;
                    case 3:
                        pictureBox.Cursor = guideCross3.Cursor;
                        break;
                    case 4:
                        pictureBox.Cursor = guideCross4.Cursor;
                        break;
                    default:
                        pictureBox.Cursor = gl.getCursor();
                        break;
                }

                if (isKeyShift)
                {
                    pictureBox.Cursor = guideGrabOffCursor;
                }

                if (mouseOperateMode == MouseOperationMode.GuideMoveDragMode)
                {
                    pictureBox.Cursor = guideGrabOnCursor;
                }

                return;
            }

            // For these lens types, hovering inside the AF guarantee area shows the touch focus
            // cursor and returns before the frame checks.
            if (VRLensUtilty.IsOliveLens(cameraController.CameraModel) ||
              VRLensUtilty.IsJeepLens(cameraController.CameraModel))
            {
                if (afFrames != null)
                {
                    // 「保障領域」内かを確認する
                    Rectangle afGuaranteeAreaRect = new Rectangle(
                        VRLensData.afGuaranteeArea.x + 360,                            // 保障領域より360画素縮小した範囲とする
                        VRLensData.afGuaranteeArea.y + 360,
                        VRLensData.afGuaranteeArea.width - 720,
                        VRLensData.afGuaranteeArea.height - 720);
                    if (VRLensUtilty.IsVRLens(cameraController.CameraModel) &&
                        btnTransLR.Checked)
                    {
                        // When LR translation is on, only the rectangle's location is translated;
                        // its size is kept.
                        afGuaranteeAreaRect.Location = VRLensUtilty.TransImagePointLR(afGuaranteeAreaRect.Location, VRLensData);
                    }
                    var afgvisibleRect = getClientImageRect(afGuaranteeAreaRect);
                    // Only the rectangle's centre is passed through the fisheye-to-equirectangular
                    // mapping. The rectangle is shifted by how far that centre moves, and its size
                    // does not change.
                    if ((VRLensData.vrlensInfo == 1) ||
                        (VRLensData.vrlensInfo == 11))
                    {
                        if (btnTransEq.Checked)
                        {
                            // CC.Rect(y)は200度魚眼イメージが画像全体を占めるとしているが、
                            // 実際の「座標値」は120度圏内座標で示されるようなので、
                            // 170.0/200.0 = 120.0/207.88 から、Rect/0.8176がイメージ表示の座標であることがわかる
                            // イメージ表示でのこの座標を立体変換する。
                            Point drawEquarectPoint = default(System.Drawing.Point);
                            drawEquarectPoint.X = afgvisibleRect.X + afgvisibleRect.Width/2;
                            drawEquarectPoint.Y = afgvisibleRect.Y + afgvisibleRect.Height/2;

                            Point transPoint = VRLensUtilty.TransImagePointFishtoEQ(drawEquarectPoint,
                                pictureBox.Image.Size, this.imageClipRect, VRLensData);
                            int dx = transPoint.X - drawEquarectPoint.X;
                            int dy = transPoint.Y - drawEquarectPoint.Y;

                            afgvisibleRect.X = afgvisibleRect.X + dx;
                            afgvisibleRect.Y = afgvisibleRect.Y + dy;
                        }
                    }

                    // isInAfGuaranteeArea counts the right and bottom edges as inside.
                    if (isInAfGuaranteeArea(mousePoint, afgvisibleRect))
                    {
                        this.pictureBox.Cursor = OLIVETouchFocusCursor;
                        return;
                    }
                }
            }

            Rectangle rect = getClientImageRect(OperationFrame);
            // Hovering over the operation frame shows the move cursor, except with the lens types
            // above, which get the default cursor. AF mode 2 never gets the move cursor.
            if (rect.Contains(mousePoint) && lvAfMode != 2)
            {
                if (VRLensUtilty.IsOliveLens(cameraController.CameraModel) ||
                  VRLensUtilty.IsJeepLens(cameraController.CameraModel))
                {
                    pictureBox.Cursor = this.DefaultCursor;
                }
                else
                {
                    pictureBox.Cursor = Cursors.SizeAll;
                }
            }
            else if (lvAfMode != 3 && btnAfFrame.Checked && afMode != 3)
            {
                // Quick mode reads quickFocusInfo and other modes read liveFocusInfo. The scan
                // ends at the first point under the pointer: a valid, unselected point returns
                // with the default cursor, while a selected or invalid one only stops the scan.
                if (lvAfMode != 0 || recordStatus != 4)
                {
                    EDSDK.EdsFocusInfo fi = lvAfMode == 0 ? quickFocusInfo : liveFocusInfo;
                    for (int i = 0; i < fi.pointNumber; i++)
                    {
                        var visibleRect = getClientImageRect(getFocusRect(fi, i));
                        if ((VRLensData.vrlensInfo == 1) ||
                            (VRLensData.vrlensInfo == 11))
                        {
                            if (btnTransEq.Checked)
                            {
                                // CC.Rect(y)は200度魚眼イメージが画像全体を占めるとしているが、
                                // 実際の「座標値」は120度圏内座標で示されるようなので、
                                // 170.0/200.0 = 120.0/207.88 から、Rect/0.8176がイメージ表示の座標であることがわかる
                                // イメージ表示でのこの座標を立体変換する。
                                Point drawEquarectPoint = default(System.Drawing.Point);
                                drawEquarectPoint.X = visibleRect.X + visibleRect.Width / 2;
                                drawEquarectPoint.Y = visibleRect.Y + visibleRect.Height / 2;

                                Point transPoint = VRLensUtilty.TransImagePointFishtoEQ(drawEquarectPoint,
                                    pictureBox.Image.Size, this.imageClipRect, VRLensData);
                                int dx = transPoint.X - drawEquarectPoint.X;
                                int dy = transPoint.Y - drawEquarectPoint.Y;

                                visibleRect.X = visibleRect.X + dx;
                                visibleRect.Y = visibleRect.Y + dy;
                            }
                        }

                        if (visibleRect.Contains(mousePoint))
                        {
                            if (fi.focusPoint[i].selected != 0)
                            {
                                break;      // Already selected                                
                            }
                            if (fi.focusPoint[i].valid == 0)
                            {
                                break;      // not valid point(too close or just composite)
                            }
                            else
                            {
                                pictureBox.Cursor = this.DefaultCursor;
                                return;
                            }
                        }
                    }
                }
            }

            // When nothing matched, the default cursor is used once MouseEnter has saved
            // preCursor.
            if (preCursor != null)
            {
                pictureBox.Cursor = this.DefaultCursor;
            }
        }

        bool isInAfGuaranteeArea(Point taegetPoint, Rectangle rect)
        {
            // Unlike Rectangle.Contains, both edges count as inside. With X 10 and Width 20, x 30
            // is inside here but not for Contains.
            if ( (rect.X <= taegetPoint.X && taegetPoint.X <= rect.X + rect.Width) &&
                (rect.Y <= taegetPoint.Y && taegetPoint.Y <= rect.Y + rect.Height))
            {
                return true;
            }
            return false;
        }

        private Point clipPosition(Point topLeft)
        {
            // Clamps a top-left point so a frame of OperationFrame's size fits inside the visible
            // area. Example: base 6000×4000, a frame of 1200×800 and the point (5500,−10) give
            // (4800,0).
            Point p = new Point(topLeft.X, topLeft.Y);
            Rectangle clipSize;
            Size frame = OperationFrame.Size;

            // The visible area is zoomRect when movieMode is 8, otherwise the image clip rect if
            // one is set, otherwise the whole base size from the origin.
            if (movieMode == 8)
            {
                clipSize = zoomRect;
            }
            else if (isImageClipRect())
            {
                clipSize = new Rectangle(imageClipRect.x, imageClipRect.y, imageClipRect.width, imageClipRect.height);
            }
            else
            {
                clipSize = new Rectangle(new Point(0, 0), baseSize);
            }

            if (p.X < clipSize.X) p.X = clipSize.X;
            if (p.Y < clipSize.Y) p.Y = clipSize.Y;

            // These checks run after the left and top ones, so a frame larger than the area ends
            // up aligned to the right or bottom edge.
            if (p.X + frame.Width > clipSize.X + clipSize.Width) p.X = clipSize.X + clipSize.Width - frame.Width;
            if (p.Y + frame.Height > clipSize.Y + clipSize.Height) p.Y = clipSize.Y + clipSize.Height - frame.Height;

            return p;
        }

        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {
            // Saves the cursor on entry so MouseLeave, and the checks on preCursor elsewhere, can
            // restore it.
            preCursor = Cursor.Current;
        }

        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            this.pictureBox.Cursor = preCursor;
        }

        #region Helper methods
        /// <summary>
        /// Get zoom rate of client rectangle to image
        /// </summary>
        /// <returns></returns>
        private float getZoomFactor()
        {
            // This is the fit-to-box scale, the smaller of the two axis ratios. Example: 1920×1080
            // in 960×720 gives min(0.5, 0.667) = 0.5. pictureBox.Image must be set.
            int imageWidth = pictureBox.Image.Width;
            int imageHeight = pictureBox.Image.Height;
            int clientWidth = pictureBox.ClientRectangle.Width;
            int clientHeight = pictureBox.ClientRectangle.Height;
            return Math.Min((float)clientWidth / (float)imageWidth, (float)clientHeight / (float)imageHeight);
        }

        /// <summary>
        /// Recalcurate rectangle from unrotate to rotated positon
        /// </summary>
        /// <param name="frame"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        private Rectangle rotateRect(Size frame, Rectangle rect)
        {
            // Maps a rectangle from the unrotated frame into the rotated one, swapping width and
            // height for 90 and 270. Example: frame 6000×4000 and rect (100,200,300,150) at 90
            // give (3650,100,150,300). Flip types return Rectangle.Empty.
            Rectangle rotatedRectangle = System.Drawing.Rectangle.Empty;
            switch (rotateType)
            {
                case System.Drawing.RotateFlipType.RotateNoneFlipNone:
                    rotatedRectangle = rect;
                    break;
                case System.Drawing.RotateFlipType.Rotate90FlipNone:
                    rotatedRectangle = new Rectangle(frame.Height - rect.Y - rect.Height, rect.X, rect.Height, rect.Width);
                    break;
                case System.Drawing.RotateFlipType.Rotate180FlipNone:
                    rotatedRectangle = new Rectangle(frame.Width - rect.X - rect.Width, frame.Height - rect.Y - rect.Height, rect.Width, rect.Height);
                    break;
                case System.Drawing.RotateFlipType.Rotate270FlipNone:
                    rotatedRectangle = new Rectangle(rect.Y, frame.Width - rect.X - rect.Width, rect.Height, rect.Width);
                    break;
            }

            return rotatedRectangle;
        }

        /// <summary>
        /// Recalcurate rect from client rectagnle using the size of image
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        private Point deRotatePoint(Point point)
        {
            // Undoes the display rotation using image dimensions, swapped for 90 and 270. Example:
            // a 1920×1080 image at 180 maps (100,50) to (1820,1030). With no image or a flip type,
            // the result is Point.Empty.
            if (pictureBox.Image != null)
            {
                int imageWidth = pictureBox.Image.Width;
                int imageHeight = pictureBox.Image.Height;
                if (rotateType == System.Drawing.RotateFlipType.Rotate90FlipNone
                 || rotateType == System.Drawing.RotateFlipType.Rotate270FlipNone)
                {
                    imageWidth = pictureBox.Image.Height;
                    imageHeight = pictureBox.Image.Width;
                }
                if (rotateType == System.Drawing.RotateFlipType.RotateNoneFlipNone)
                {
                    return new Point(point.X, point.Y);
                }
                if (rotateType == System.Drawing.RotateFlipType.Rotate90FlipNone)
                {
                    return new Point(point.Y, imageHeight - point.X);
                }
                if (rotateType == System.Drawing.RotateFlipType.Rotate180FlipNone)
                {
                    return new Point(imageWidth - point.X, imageHeight - point.Y);
                }
                if (rotateType == System.Drawing.RotateFlipType.Rotate270FlipNone)
                {
                    return new Point(imageWidth - point.Y, point.X);
                }
            }
            return Point.Empty;
        }

        // "地味釣り"汎用機能
        /// <summary>
        /// 映像CropRect部分の座標（現在の物理的なAF座標）をPictureBox上の座標に変換する
        /// </summary>
        /// <param name="rect">CropRect部分の座標情報</param>
        /// <param name="clipRect">getImageClipRectメソッドで取得したCropRect</param>
        /// <returns>変換後の座標</returns>
        private Rectangle getClientImageClipRect(Rectangle rect, Rectangle clipRect)
        {
            int imageWidth = this.pictureBox.Image.Width;
            int imageHeight = this.pictureBox.Image.Height;

            // Ratio of the image's long side to the clip's long side. Example: image 1920×1080 and
            // clip 3840×2160 give 0.5.
            float imageZoomRate = (float)Math.Max(imageWidth, imageHeight)/(float)Math.Max(clipRect.Width, clipRect.Height);                            // 元画像のサイズ/cropRect
            // cropRectと画像の左上座標位置を0，0座標とする物理的な座標位置を計算する
            rect.X -= clipRect.X;
            rect.Y -= clipRect.Y;
            // The rectangle is rotated inside the clip size, so rotation happens around the clip
            // area rather than the full frame.
            Rectangle crTranceRect = rotateRect(clipRect.Size, rect);                                           // フレーム回転を加味した座標位置情報
            // Adding the clip origin here and subtracting it again below leaves a position
            // relative to the clip.
            crTranceRect.X += clipRect.X;
            crTranceRect.Y += clipRect.Y;

            int pbWidth = this.pictureBox.ClientRectangle.Width;
            int pbHeight = this.pictureBox.ClientRectangle.Height;

            // Fit scale plus centring offsets. Example: a 1920×1080 image in a 960×720 box gives
            // 0.5, with x1 0 and y1 (720−540)/2 = 90.
            float previewZoomFactor = Math.Min((float)pbWidth / (float)imageWidth, (float)pbHeight / (float)imageHeight);    // VIEWサイズ/元画像のサイズ
            int x1 = (int)((pbWidth - imageWidth * previewZoomFactor) / 2.0f);
            int y1 = (int)((pbHeight - imageHeight * previewZoomFactor) / 2.0f);

            // Side effect: these calls also update imageLocation to the current letterbox offset.
            imageLocation.X = x1;
            imageLocation.Y = y1;

            int width = (int)(crTranceRect.Width * imageZoomRate * previewZoomFactor);                                // cropRectのサイズ（viewBox上）
            int height = (int)(crTranceRect.Height * imageZoomRate * previewZoomFactor);
            // Clip-relative position times both scales, plus the letterbox offset, gives picture
            // box pixels.
            int rx = (int)((crTranceRect.X - clipRect.X) * imageZoomRate * previewZoomFactor);                        // crTranceRectの座標値を画像拡大率、PBoxサイズ変換を適用し座標位置を算出する
            int ry = (int)((crTranceRect.Y - clipRect.Y) * imageZoomRate * previewZoomFactor);

            return new Rectangle(x1 + rx, y1 + ry, width, height);
        }

        /// <summary>
        /// 映像上でのフレーム座標をPictureBox上の座標に変換する
        /// </summary>
        /// <param name="rect">EVFのOVERLAW映像上でのAF枠座標</param>
        /// <returns>PictureBox表示映像上でのAF枠座標</returns>
        private Rectangle getClientImageRect(Rectangle rect)
        {
            // Returns Rectangle.Empty when there is no image or it has zero size. That also keeps
            // the zoom factors below from dividing by zero.
            if (this.pictureBox.Image == null)
            {
                return Rectangle.Empty;
            }

            int imageWidth = this.pictureBox.Image.Width;
            int imageHeight = this.pictureBox.Image.Height;

            if (imageWidth == 0 || imageHeight == 0)
            {
                return Rectangle.Empty;
            }

            // 地味釣呼び出し IF
            if (this.movieMode == 8)
            {
                // When movieMode is 8 or a clip rect is active, the conversion goes through the
                // clip-relative version, using zoomRect or the image clip rect as the reference
                // area.
                return getClientImageClipRect(rect, zoomRect);
            }
            else if (isImageClipRect() == true)
            {
                return getClientImageClipRect(rect, new Rectangle(imageClipRect.x, imageClipRect.y, imageClipRect.width, imageClipRect.height));
            }
            
            // Ratio of the image's long side to the base long side. Example: base 6000×4000 and
            // image 960×640 give 0.16.
            float imageZoomFactor = (float)Math.Max(imageWidth, imageHeight) / (float)Math.Max(this.baseSize.Width, this.baseSize.Height);
            Rectangle rotatedRect = rotateRect(this.baseSize, rect);

            int pbWidth = this.pictureBox.ClientRectangle.Width;
            int pbHeight = this.pictureBox.ClientRectangle.Height;

            float previewZoomFactor = Math.Min((float)pbWidth / (float)imageWidth, (float)pbHeight / (float)imageHeight);
            int x1 = (int)((pbWidth - imageWidth * previewZoomFactor) / 2.0f);
            int y1 = (int)((pbHeight - imageHeight * previewZoomFactor) / 2.0f);

            // Side effect: imageLocation is updated to the current letterbox offset.
            imageLocation.X = x1;
            imageLocation.Y = y1;
            
            // Each edge is scaled by base-to-image and then image-to-box. Truncation can lose up
            // to a pixel of width or position.
            int width = (int)(rotatedRect.Width * imageZoomFactor * previewZoomFactor);
            int height = (int)(rotatedRect.Height * imageZoomFactor * previewZoomFactor);
            int rx = (int)(rotatedRect.X * imageZoomFactor * previewZoomFactor);
            int ry = (int)(rotatedRect.Y * imageZoomFactor * previewZoomFactor);

            return new Rectangle(x1 + rx, y1 + ry, width, height);
        }
        #endregion
    }
}
