using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
	public partial class LvFitPanel : UserControl
	{
		public void lvFitPanel_Activated()
		{
			// Rotation controls are refreshed only for cameras with roll/pitch level that are not
			// using a VR lens. The manual rotate buttons are disabled while auto-rotate is on.
			if (this.cameraController.CameraModel.IsSupportRollingPitchingLevel && !VRLensUtilty.IsVRLens(this.cameraController.CameraModel))
			{
				this.checkAutoRotete.Checked = AppSettings.Default.LvAutoRotateWindow;
				this.btnRotateL.Enabled = (this.btnRotateR.Enabled = !this.checkAutoRotete.Checked);
			}
			this.btnViewAssistUpdate();
			// Posted to run after the current message has been handled.
			base.BeginInvoke(new EventHandler(this.activedEventHandler));
			this.updateGuideLineVisible();
		}

		private void activedEventHandler(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Turns an aspect code into its width and height ratio. Type 0 and type 1 use different
		/// code tables. Any code not listed gives 3:2; for example, code 7 under type 0 gives 3:2,
		/// not 16:9.
		/// </summary>
		private void getAspectRatio(int type, int aspect, out float X, out float Y)
		{
			float num = 3f;
			float num2 = 2f;
			if (type == 0)
			{
				switch (aspect)
				{
				case 0:
					num = 3f;
					num2 = 2f;
					break;
				case 1:
					num = 1f;
					num2 = 1f;
					break;
				case 2:
					num = 3f;
					num2 = 4f;
					break;
				case 3:
					num = 4f;
					num2 = 5f;
					break;
				case 4:
					num = 6f;
					num2 = 7f;
					break;
				case 5:
					num = 5f;
					num2 = 6f;
					break;
				case 6:
					num = 5f;
					num2 = 7f;
					break;
				}
			}
			else
			{
				switch (aspect)
				{
				case 0:
					num = 3f;
					num2 = 2f;
					break;
				case 1:
					num = 1f;
					num2 = 1f;
					break;
				case 2:
					num = 3f;
					num2 = 4f;
					break;
				case 7:
					num = 16f;
					num2 = 9f;
					break;
				}
			}
			X = num;
			Y = num2;
		}

		/// <summary>
		/// Removes one pending WM_PAINT from the queue and dispatches it at once, so the view
		/// repaints now instead of when the message loop reaches it. If no paint is pending,
		/// nothing happens.
		/// </summary>
		private void DoPaintEvent()
		{
			LvFitPanel.MSG msg = default(LvFitPanel.MSG);
			if (LvFitPanel.PeekMessage(ref msg, 0, LvFitPanel.WM_PAINT, LvFitPanel.WM_PAINT, 1))
			{
				LvFitPanel.DispatchMessage(ref msg);
			}
		}

		private Rectangle getFocusRect(EDSDKLib.EDSDK.EdsFocusInfo info, int index)
		{
			int x = info.focusPoint[index].rect.x;
			int y = info.focusPoint[index].rect.y;
			int width = info.focusPoint[index].rect.width;
			int height = info.focusPoint[index].rect.height;
			return new Rectangle(x, y, width, height);
		}

		private void drawMovieFrameByNewType(Graphics g, Color colorMovieFrame)
		{
			// A frame is needed only when the clipped image differs from the visible area. When
			// they are equal, there is nothing to mask.
			if (this.imageClipRect.width != this.visibleRect.Width || this.imageClipRect.height != this.visibleRect.Height)
			{
				LiveViewPaint.DrawMovieFrame(g, this.getImageRectangle(), this.BaseSize, this.visibleRect, colorMovieFrame);
			}
		}

		private void drawMovieFrameByOldType(Graphics g, Color colorMovieFrame)
		{
			if (this.cameraController.CameraModel.TypeOfMovieParam == 0)
			{
				CameraModel cameraModel = this.cameraController.CameraModel;
				if (cameraModel is CameraModelK218)
				{
					// On this model the frame is drawn only when both the view type and the EVF
					// mode are 2.
					if (this.evfViewType == 2U && this.evfMode == 2U)
					{
						LiveViewPaint.DrawMovieFrame(g, this.getImageRectangle(), this.movieSize, colorMovieFrame);
						return;
					}
				}
				else
				{
					LiveViewPaint.DrawMovieFrame(g, this.getImageRectangle(), this.movieSize, colorMovieFrame);
				}
			}
			else
			{
				// Width and height are swapped for 90° and 270° rotations, so the aspect check
				// sees the orientation as displayed.
				int num = this.pictureBox.Image.Width;
				int num2 = this.pictureBox.Image.Height;
				if (this.rotateType == RotateFlipType.Rotate90FlipNone || this.rotateType == RotateFlipType.Rotate270FlipNone)
				{
					num = this.pictureBox.Image.Height;
					num2 = this.pictureBox.Image.Width;
				}
				if (this.cameraController.CameraModel.IsMovieMaskDispAtLvImageAspect(num, num2))
				{
					LiveViewPaint.DrawMovieFrame(g, this.getImageRectangle(), LiveViewMovieFuncSettingEx.decodeMovieParam(this.movieParam).size, colorMovieFrame);
					if (this.cameraController.CameraModel.TypeOfMovieFrame == 1)
					{
						LiveViewPaint.DrawMovieFrameLine(g, this.getImageRectangle(), LiveViewMovieFuncSettingEx.decodeMovieParam(this.movieParam).size, Color.FromArgb(255, 60, 60, 60));
					}
				}
			}
		}

		private void pictureBox1_Paint(object sender, PaintEventArgs e)
		{
			if (!this.noPaint)
			{
				if (this.pictureBox.Image != null)
				{
					if (this.BaseSize.Height != 0)
					{
						if (this.BaseSize.Width != 0)
						{
							// The static LiveViewPaint hdr events are hooked to the HDR box for
							// this paint only and unhooked at the end. If that is skipped,
							// handlers pile up and later paints draw twice.
							if (this.hdrPictureBox1.Visible)
							{
								this.hdrPictureBox1.Cursor = this.pictureBox.Cursor;
								this.hdrPictureBox1.BeginDraw();
								LiveViewPaint.hdrDrawLine += new LiveViewPaint.HdrDrawLineHandler(this.hdrPictureBox1.DrawLine);
								LiveViewPaint.hdrDrawRectangle += new LiveViewPaint.HdrDrawRectangleHandler(this.hdrPictureBox1.DrawRectangle);
								LiveViewPaint.hdrFillRectangle += new LiveViewPaint.HdrFillRectangleHandler(this.hdrPictureBox1.FillRectangle);
								LiveViewPaint.hdrDrawSting += new LiveViewPaint.HdrDrawStringHandler(this.hdrPictureBox1.DrawString);
								LiveViewPaint.hdrFillEllipse += new LiveViewPaint.HdrFillEllipseHandler(this.hdrPictureBox1.FillEllipse);
								LiveViewPaint.hdrSetClip += new LiveViewPaint.HdrSetClipHandler(this.hdrPictureBox1.SetClip);
							}
							if (AppSettings.Default.LvGridDisp)
							{
								if (AppSettings.Default.LvSelcetGridPattern == 5U)
								{
									LiveViewPaint.DrawCustomGrid(e.Graphics, this.getImageRectangle(), AppSettings.Default.LvGridNumHrizon, AppSettings.Default.LvGridNumVertical);
								}
								else
								{
									LiveViewPaint.DrawGrid(e.Graphics, this.getImageRectangle(), AppSettings.Default.LvSelcetGridPattern);
								}
							}
							if (VRLensUtilty.IsPopeyeLens(this.cameraController.CameraModel) || VRLensUtilty.IsOliveLens(this.cameraController.CameraModel))
							{
								EDSDKLib.EDSDK.EdsVRLensData edsVRLensData = VRLensUtilty.TransLensParamCorrdinate(this.VRLensData, this.imageClipRect, this.getImageRectangle().Size);
								if (this.btnTransEq.Checked)
								{
									LiveViewPaint.DrawMagicWindowForEQ(e.Graphics, this.getImageRectangle(), edsVRLensData);
								}
								else
								{
									LiveViewPaint.DrawMagicWindow(e.Graphics, this.getImageRectangle(), edsVRLensData);
								}
							}
							else if (VRLensUtilty.IsJeepLens(this.cameraController.CameraModel) && this.cameraController.CameraModel.VR3DTrimmingFrameSetting != 0U)
							{
								EDSDKLib.EDSDK.EdsVRLensData edsVRLensData2 = VRLensUtilty.TransLensParamCorrdinate(this.VRLensData, this.imageClipRect, this.getImageRectangle().Size);
								LiveViewPaint.DrawTrimRect(e.Graphics, this.getImageRectangle(), this.btnTransEq.Checked, edsVRLensData2);
							}
							bool rotate = this.rotateType == RotateFlipType.Rotate270FlipNone || this.rotateType == RotateFlipType.Rotate90FlipNone;
							if (this.IsEnableAspectLineDisp())
							{
								float X = 1f;
								float Y = 1f;
								if (this.cameraController.CameraModel.TypeOfAspectData == 0)
								{
									int aspect = (int)this.cameraController.CameraModel.SpecialProperty("aspect");
									this.getAspectRatio(0, aspect, out X, out Y);
									LiveViewPaint.DrawAspectLine(e.Graphics, this.getImageRectangle(), rotate, X, Y);
								}
								else if (this.cameraController.CameraModel.TypeOfAspectData == 1)
								{
									int aspect2 = (int)this.cameraController.CameraModel.Aspect;
									this.getAspectRatio(1, aspect2, out X, out Y);
									LiveViewPaint.DrawAspectRect(e.Graphics, this.getImageRectangle(), rotate, X, Y);
								}
								else if (this.cameraController.CameraModel.TypeOfAspectData == 2)
								{
									int aspect3 = (int)this.cameraController.CameraModel.SpecialProperty("aspect");
									int aspect4 = (int)this.cameraController.CameraModel.Aspect;
									// With type 2 data, a value of 0 in one aspect property lets
									// the other one be drawn. If both are 0, both the line and the
									// rectangle are drawn.
									if (aspect4 == 0)
									{
										this.getAspectRatio(0, aspect3, out X, out Y);
										LiveViewPaint.DrawAspectLine(e.Graphics, this.getImageRectangle(), rotate, X, Y);
									}
									if (aspect3 == 0)
									{
										this.getAspectRatio(1, aspect4, out X, out Y);
										LiveViewPaint.DrawAspectRect(e.Graphics, this.getImageRectangle(), rotate, X, Y);
									}
								}
							}
							// Movie frames are drawn when either the view type or the EVF mode is
							// 2. When the camera reports a visible rectangle, the new drawing path
							// is used; otherwise the old one.
							if (this.evfViewType == 2U || this.evfMode == 2U)
							{
								Color colorMovieFrame = (this.cameraController.CameraModel.TypeOfMovieFrame == 0) ? Color.FromArgb(50, 0, 0, 0) : Color.Black;
								if (this.visibleRect.Width != 0 && this.visibleRect.Height != 0)
								{
									this.drawMovieFrameByNewType(e.Graphics, colorMovieFrame);
								}
								else
								{
									this.drawMovieFrameByOldType(e.Graphics, colorMovieFrame);
								}
							}
							if (AppSettings.Default.LvDiagonalLinesDisp)
							{
								Rectangle imageRectangle = this.getImageRectangle();
								// The clip is saved before it is narrowed to the image, so the
								// diagonal overlay cannot spill past it. It is restored below; in
								// HDR mode the clip is reset through LiveViewPaint instead.
								RectangleF visibleClipBounds = e.Graphics.VisibleClipBounds;
								LiveViewPaint.setClip(e.Graphics, imageRectangle);
								bool flag = this.mouseOperateMode == LvFitPanel.MouseOperationMode.DiagonalLineDragMode;
								if (!flag)
								{
									flag = imageRectangle.Contains(this.pictureBox.PointToClient(Control.MousePosition));
								}
								if (this.bOverlayMoveMode)
								{
									flag = false;
								}
								LiveViewPaint.DrawDiagonal(e.Graphics, imageRectangle, flag);
								if (this.mouseOperateMode == LvFitPanel.MouseOperationMode.DiagonalLineDragMode || this.mouseOperateMode == LvFitPanel.MouseOperationMode.DiagonalLineShiftDragMode)
								{
									string text = string.Empty;
									int num;
									if (this.mouseOperateMode == LvFitPanel.MouseOperationMode.DiagonalLineDragMode)
									{
										// Each diagonal line has two drag targets, so the target
										// index divided by 2 gives the line. For example, targets
										// 4 and 5 both give line 2.
										num = this.diagonalTargetIndex / 2;
									}
									else
									{
										num = this.diagonalLineShift;
									}
									// -1 means no line is active, and then no angle labels are
									// drawn.
									if (num != -1)
									{
										using (Brush brush = new SolidBrush(Color.FromArgb(128, Color.Black)))
										{
											using (Brush brush2 = new SolidBrush(Color.White))
											{
												using (Pen pen = new Pen(Color.Orange))
												{
													// The dragged line's index is moved to the end of
													// the list so its label is drawn last, on top of the
													// other three, and in the larger 12 pt font.
													List<int> list = new List<int>();
													for (int i = 0; i < 4; i++)
													{
														if (i != num)
														{
															list.Add(i);
														}
													}
													list.Add(num);
													for (int j = 0; j < list.Count; j++)
													{
														double num2 = LiveViewPaint.GeDiagonalLinetAngle(list[j]);
														Point point;
														Point p;
														Point p2;
														LiveViewPaint.GetDiagonalEdge(list[j], imageRectangle, out p, out p2);
														point = new Point((p.X + p2.X) / 2, (p.Y + p2.Y) / 2);
														// double.MaxValue is the no-angle result, and no
														// label is drawn for it.
														if (num2 != double.MaxValue)
														{
															string text2 = text = num2.ToString("F2") + StringTable.STR_DEGREE;
															Font font = new Font("Arial", (float)((list[j] == num) ? 12 : 9), FontStyle.Regular);
															SizeF sizeF = e.Graphics.MeasureString(text2, font);
															Size size = new Size((int)(sizeF.Width / 2f), (int)(sizeF.Height / 2f));
															Rectangle rect = new Rectangle(new Point(point.X - size.Width, point.Y - size.Height), new Size((int)sizeF.Width, (int)sizeF.Height));
															// The orange guide runs 40 px beyond each side of
															// the label: vertical for lines 0 and 1, horizontal
															// for lines 2 and 3.
															int num3 = 40;
															int x = 5;
															int num4 = list[j];
															switch (num4)
															{
															case 0:
															case 1:
																LiveViewPaint.drawLine(e.Graphics, pen, rect.X + size.Width, rect.Top - num3, rect.X + size.Width, rect.Bottom + num3);
																break;
															case 2:
															case 3:
																LiveViewPaint.drawLine(e.Graphics, pen, rect.Left - num3, rect.Top + size.Height, rect.Right + num3, rect.Top + size.Height);
																break;
															}
															// The backing box is 5 px larger than the text on
															// every side. Box and text are each moved back
															// inside the image by onArea, and both are shifted
															// down by half the text height from the line's
															// midpoint.
															rect = new Rectangle(new Point(point.X - size.Width - x, point.Y + size.Height - x), new Size((int)sizeF.Width + x * 2, (int)sizeF.Height + x * 2));
															this.onArea(imageRectangle, ref rect);
															LiveViewPaint.fillRectangle(e.Graphics, brush, rect);
															rect = new Rectangle(new Point(point.X - size.Width, point.Y + size.Height), new Size((int)sizeF.Width, (int)sizeF.Height));
															this.onArea(imageRectangle, ref rect);
															LiveViewPaint.drawSting(e.Graphics, text2, font, brush2, rect.Location);
														}
													}
												}
											}
										}
									}
								}
								if (this.hdrPictureBox1.Visible)
								{
									LiveViewPaint.setClip(e.Graphics, Rectangle.Empty);
								}
								else
								{
									e.Graphics.SetClip(visibleClipBounds);
								}
							}
							this.PointToDispSize(this.FocusPoint);
							if (this.btnZoomFrame.Checked)
							{
								if (!this.btnTransEq.Checked)
								{
									if (this.dioramaArea != Rectangle.Empty)
									{
										Rectangle rect2 = this.dioramaArea;
										if (VRLensUtilty.IsVRLens(this.cameraController.CameraModel) && this.btnTransLR.Checked)
										{
											rect2.Location = VRLensUtilty.TransImagePointLR(rect2.Location, this.VRLensData);
										}
										LiveViewPaint.DrawZoomRect(e.Graphics, this.getClientImageRect(rect2));
									}
									else if (this.IsZoomEnableAfMode() && this.recordStatus != 4U && this.movieMode != 8U && !this.bOverlayMoveMode)
									{
										Rectangle rect3 = this.ZoomDispRect;
										if (VRLensUtilty.IsVRLens(this.cameraController.CameraModel) && this.btnTransLR.Checked)
										{
											rect3.Location = VRLensUtilty.TransImagePointLR(rect3.Location, this.VRLensData);
										}
										LiveViewPaint.DrawZoomRect(e.Graphics, this.getClientImageRect(rect3));
									}
								}
							}
							else
							{
								AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.LvZoomFrameDisp);
							}
							// Cleared on every paint, so afFrames stays null unless this pass
							// finds at least one valid, unselected point. afFrameIndex is only
							// replaced together with it.
							this.afFrames = null;
							if (this.btnAfFrame.Checked)
							{
								if (VRLensUtilty.IsOliveLens(this.cameraController.CameraModel) || VRLensUtilty.IsJeepLens(this.cameraController.CameraModel) || this.afMode != 3U)
								{
									if (this.lvAfMode != 0U || this.recordStatus != 4U)
									{
										if (!this.bOverlayMoveMode)
										{
											// The source is copied because EdsFocusInfo is a
											// struct that holds its points in an array. A plain
											// struct copy would share that array, and the
											// left/right transform below would then change
											// quickFocusInfo or liveFocusInfo.
											EDSDKLib.EDSDK.EdsFocusInfo edsFocusInfo = (this.lvAfMode == 0u) ? this.quickFocusInfo : this.liveFocusInfo;
											if (this.lvAfMode == 0u)
											{
												edsFocusInfo = this.copy_focusinfo(this.quickFocusInfo);
											}
											else
											{
												edsFocusInfo = this.copy_focusinfo(this.liveFocusInfo);
											}
											if (VRLensUtilty.IsVRLens(this.cameraController.CameraModel) && this.btnTransLR.Checked)
											{
												for (int k = 0; k < edsFocusInfo.pointNumber; k++)
												{
													Point point2 = VRLensUtilty.TransImagePointLR(new Point(edsFocusInfo.focusPoint[k].rect.x, edsFocusInfo.focusPoint[k].rect.y), this.VRLensData);
													edsFocusInfo.focusPoint[k].rect.x = point2.X;
													edsFocusInfo.focusPoint[k].rect.y = point2.Y;
												}
											}
											List<Rectangle> list2 = new List<Rectangle>();
											List<int> list3 = new List<int>();
											List<ValueTuple<Point, Point, Color>> list4 = new List<ValueTuple<Point, Point, Color>>();
											List<ValueTuple<Point, Point, Color>> list5 = new List<ValueTuple<Point, Point, Color>>();
											for (int l = 0; l < edsFocusInfo.pointNumber; l++)
											{
												// Focus rectangles are in image coordinates and are
												// mapped to client coordinates here for drawing and
												// hit-testing.
												Rectangle clientImageRect = this.getClientImageRect(this.getFocusRect(edsFocusInfo, l));
												if (this.VRLensData.vrlensInfo == 1U || this.VRLensData.vrlensInfo == 11U)
												{
													if (this.btnTransEq.Checked)
													{
														Rectangle focusRect = this.getFocusRect(edsFocusInfo, l);
														Point point3 = new Point
														{
															X = focusRect.X + focusRect.Width / 2,
															Y = focusRect.Y + focusRect.Height / 2
														};
														// Moves the frame by the offset of its centre
														// between fisheye and equirectangular coordinates.
														// Width and height stay the same, so only the
														// position follows the projection.
														Point point4 = VRLensUtilty.TransImagePointFishtoEQ(point3, new Size(this.imageClipRect.width, this.imageClipRect.height), this.imageClipRect, this.VRLensData);
														int num5 = point4.X - point3.X;
														int num6 = point4.Y - point3.Y;
														focusRect.X = focusRect.X + num5;
														focusRect.Y = focusRect.Y + num6;
														clientImageRect = this.getClientImageRect(focusRect);
													}
												}
												Point mousePosition = Control.MousePosition;
												mousePosition = this.pictureBox.PointToClient(mousePosition);
												Color color = (edsFocusInfo.focusPoint[l].selected == 1U || edsFocusInfo.focusPoint[l].selected == 3U) ? Color.White : Color.Blue;
												bool flag2 = false;
												if (this.lvAfMode == 0u)
												{
													color = ((edsFocusInfo.focusPoint[l].selected == 1U || edsFocusInfo.focusPoint[l].selected == 3U) ? Color.Gray : Color.Black);
													if (edsFocusInfo.focusPoint[l].justFocus == 1U)
													{
														color = this.cameraController.CameraModel.colorJustFocusQuickAf;
													}
												}
												else
												{
													// In live AF only the low four bits of justFocus
													// pick the colour. The high four bits are tested on
													// their own further down.
													if ((edsFocusInfo.focusPoint[l].justFocus & 15U) == 1U)
													{
														color = Color.FromArgb(0, 170, 0);
													}
													if ((edsFocusInfo.focusPoint[l].justFocus & 15U) == 2U)
													{
														color = Color.FromArgb(238, 102, 81);
													}
													if ((edsFocusInfo.focusPoint[l].justFocus & 15U) == 3U)
													{
														color = Color.Gray;
													}
													if ((edsFocusInfo.focusPoint[l].justFocus & 15U) == 4U)
													{
														color = Color.FromArgb(65, 148, 232);
													}
												}
												// The yellow hover colour applies only to an
												// unselected, valid point under the cursor. It is
												// not used while picking white balance, while
												// dragging a guide line, or when the cursor is over
												// a guide line. In lvAfMode 3 it is also suppressed
												// during a frame drag.
												if (!this.lvCtrlPanel.IsClickWB && this.mouseOperateMode != LvFitPanel.MouseOperationMode.GuideLineDragMode)
												{
													int num7;
													if (this.getOnMouseGuideLine(mousePosition, out num7) == null && clientImageRect.Contains(mousePosition))
													{
														if (edsFocusInfo.focusPoint[l].selected == 0U && edsFocusInfo.focusPoint[l].valid != 0U)
														{
															if (this.lvAfMode != 3U || this.mouseOperateMode != LvFitPanel.MouseOperationMode.FrameDragMode)
															{
																color = Color.Yellow;
															}
														}
													}
												}
												// Only the first point is checked for this
												// selected-2 / high-nibble case, and it is then
												// drawn grey.
												if (l == 0)
												{
													if (edsFocusInfo.focusPoint[l].selected == 2U)
													{
														if ((edsFocusInfo.focusPoint[l].justFocus & 240U) == 32U)
														{
															color = Color.Gray;
														}
													}
												}
												// Blue marks a point that is neither selected nor in
												// focus. Such a point is skipped unless justFocus is
												// exactly 1. Hovered (yellow) and selected points
												// are drawn only when valid.
												if ((color != Color.Blue && edsFocusInfo.focusPoint[l].valid != 0U) || edsFocusInfo.focusPoint[l].justFocus == 1U)
												{
													if (edsFocusInfo.focusPoint[l].selected == 2U)
													{
														color = Color.Gray;
													}
													if (edsFocusInfo.executeMode == 9U && color == Color.Gray)
													{
														LiveViewPaint.DrawSpotFocusRect(e.Graphics, clientImageRect, edsFocusInfo.focusPoint[l].justFocus, color, Color.FromArgb(128, 80, 80, 80));
													}
													else if (edsFocusInfo.executeMode == 9U && color == Color.FromArgb(255, 0, 0))
													{
														LiveViewPaint.DrawSpotFocusRect(e.Graphics, clientImageRect, edsFocusInfo.focusPoint[l].justFocus, color, Color.FromArgb(64, 255, 120, 120));
													}
													else if (this.cameraController.CameraModel.TypeOfFocusRectLine == 1 && (edsFocusInfo.focusPoint[l].justFocus & 240U) == 16U && edsFocusInfo.focusPoint[l].selected != 2U)
													{
														flag2 = true;
														LiveViewPaint.DrawFocusRectT(e.Graphics, clientImageRect, edsFocusInfo.focusPoint[l].justFocus, color, 0f);
													}
													else
													{
														LiveViewPaint.DrawFocusRect(e.Graphics, clientImageRect, edsFocusInfo.focusPoint[l].justFocus, color);
													}
												}
												if (edsFocusInfo.focusPoint[l].selected == 3U)
												{
													LiveViewPaint.DrawFocusRectCenterPoint(e.Graphics, clientImageRect, color, 1f);
												}
												if (flag2)
												{
													// Edges are listed as top, right, left, bottom,
													// always running left-to-right or top-to-bottom.
													// This keeps start and end points comparable across
													// frames in appendLine.
													Point p3 = new Point(clientImageRect.Left, clientImageRect.Top);
													Point p4 = new Point(clientImageRect.Right, clientImageRect.Top);
													Point p5 = new Point(clientImageRect.Left, clientImageRect.Bottom);
													Point p6 = new Point(clientImageRect.Right, clientImageRect.Bottom);
													this.appendLine(p3, p4, color, ref list4, ref list5);
													this.appendLine(p4, p6, color, ref list4, ref list5);
													this.appendLine(p3, p5, color, ref list4, ref list5);
													this.appendLine(p5, p6, color, ref list4, ref list5);
												}
												if (edsFocusInfo.focusPoint[l].selected != 2U && edsFocusInfo.focusPoint[l].valid != 0U)
												{
													list2.Add(clientImageRect);
													list3.Add(l);
												}
											}
											// Shared borders from appendLine are drawn first at
											// width 0.5, then the remaining outer edges at width
											// 1, so the thicker outline stays on top.
											if (list5.Count > 0)
											{
												foreach (ValueTuple<Point, Point, Color> valueTuple in list5)
												{
													Point point5 = valueTuple.Item1;
													Point point6 = valueTuple.Item2;
													Color item = valueTuple.Item3;
													LiveViewPaint.DrawFocusRectLine(e.Graphics, point5, point6, item, 0.5f);
												}
											}
											if (list4.Count > 0)
											{
												foreach (ValueTuple<Point, Point, Color> valueTuple2 in list4)
												{
													Point point7 = valueTuple2.Item1;
													Point point8 = valueTuple2.Item2;
													Color item2 = valueTuple2.Item3;
													LiveViewPaint.DrawFocusRectLine(e.Graphics, point7, point8, item2, 1f);
												}
											}
											if (list2.Count != 0)
											{
												this.afFrames = list2.ToArray();
												this.afFrameIndex = list3.ToArray();
											}
										}
									}
								}
							}
							if (!this.btnAfFrame.Checked)
							{
								AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.LvFocusFrameDisp);
							}
							if (this.mouseOperateMode == LvFitPanel.MouseOperationMode.FrameDragMode)
							{
								ControlPaint.DrawFocusRectangle(e.Graphics, this.rubberBand);
							}
							if (this.updateGuideExceptMove)
							{
								LvFitPanel.MouseOperationMode mouseOperationMode = this.mouseOperateMode;
								// Matches GuideLineGripDragMode and the two modes that follow it
								// in the enum. These drags end here before the guide lines are
								// rebuilt.
								if (mouseOperationMode >= LvFitPanel.MouseOperationMode.GuideLineGripDragMode && mouseOperationMode - LvFitPanel.MouseOperationMode.GuideLineGripDragMode <= 2)
								{
									this.mouseOperateMode = LvFitPanel.MouseOperationMode.NoMode;
								}
								this.updateGuideLine();
								this.updateGuideExceptMove = false;
							}
							if (this.hdrPictureBox1.Visible)
							{
								if (this.hdrLevelCircleImage != null)
								{
									Rectangle imageRectangle2 = this.getImageRectangle();
									this.hdrPictureBox1.DrawImage(this.hdrLevelCircleImage, imageRectangle2);
								}
								this.hdrPictureBox1.EndDraw();
								LiveViewPaint.hdrDrawLine -= new LiveViewPaint.HdrDrawLineHandler(this.hdrPictureBox1.DrawLine);
								LiveViewPaint.hdrDrawRectangle -= new LiveViewPaint.HdrDrawRectangleHandler(this.hdrPictureBox1.DrawRectangle);
								LiveViewPaint.hdrFillRectangle -= new LiveViewPaint.HdrFillRectangleHandler(this.hdrPictureBox1.FillRectangle);
								LiveViewPaint.hdrDrawSting -= new LiveViewPaint.HdrDrawStringHandler(this.hdrPictureBox1.DrawString);
								LiveViewPaint.hdrFillEllipse -= new LiveViewPaint.HdrFillEllipseHandler(this.hdrPictureBox1.FillEllipse);
								LiveViewPaint.hdrSetClip -= new LiveViewPaint.HdrSetClipHandler(this.hdrPictureBox1.SetClip);
							}
						}
					}
				}
			}
			// Runs on every paint request, including ones skipped by the checks above, and stops
			// at zero.
			if (this.queCtr != 0)
			{
				this.queCtr -= 1;
			}
		}

		/// <summary>
		/// Deep copy that gives the result its own focusPoint array of pointNumber entries. If
		/// pointNumber is larger than info.focusPoint, the loop throws.
		/// </summary>
		private EDSDKLib.EDSDK.EdsFocusInfo copy_focusinfo(EDSDKLib.EDSDK.EdsFocusInfo info)
		{
			EDSDKLib.EDSDK.EdsFocusInfo result = default(EDSDKLib.EDSDK.EdsFocusInfo);
			result.imageRect.x = info.imageRect.x;
			result.imageRect.y = info.imageRect.y;
			result.imageRect.width = info.imageRect.width;
			result.imageRect.height = info.imageRect.height;
			result.pointNumber = info.pointNumber;
			EDSDKLib.EDSDK.EdsFocusPoint[] array = new EDSDKLib.EDSDK.EdsFocusPoint[info.pointNumber];
			for (int i = 0; i < info.pointNumber; i++)
			{
				array[i].valid = info.focusPoint[i].valid;
				array[i].selected = info.focusPoint[i].selected;
				array[i].justFocus = info.focusPoint[i].justFocus;
				array[i].rect.x = info.focusPoint[i].rect.x;
				array[i].rect.y = info.focusPoint[i].rect.y;
				array[i].rect.width = info.focusPoint[i].rect.width;
				array[i].rect.height = info.focusPoint[i].rect.height;
				array[i].reserved = info.focusPoint[i].reserved;
			}
			result.focusPoint = array;
			result.executeMode = info.executeMode;
			return result;
		}

		/// <summary>
		/// Shifts rect inside baseRect without changing its size. The right and bottom checks run
		/// last, so if rect is larger than baseRect, its right or bottom edge is aligned and its
		/// left or top may stick out. For example, base X 0..100 and rect X=90 with width 20 gives
		/// X=80.
		/// </summary>
		private void onArea(Rectangle baseRect, ref Rectangle rect)
		{
			if (baseRect.X > rect.X)
			{
				rect.X = baseRect.X;
			}
			if (baseRect.Y > rect.Y)
			{
				rect.Y = baseRect.Y;
			}
			if (baseRect.Right < rect.Right)
			{
				rect.X = baseRect.Right - rect.Width;
			}
			if (baseRect.Bottom < rect.Bottom)
			{
				rect.Y = baseRect.Bottom - rect.Height;
			}
		}

		/// <summary>
		/// Merges the edges of neighbouring T-style focus frames. An edge whose start and end
		/// points both lie within 3 px of an edge already in lines1 is taken out of lines1 and
		/// added to lines2, so a shared border is kept once, as a thinner line. Points are compared
		/// start-to-start and end-to-end, so both callers must give edges in the same direction.
		/// A's right edge (R,Top)-(R,Bottom) matches B's left edge (L,Top)-(L,Bottom) when R and L
		/// differ by less than 3.
		/// </summary>
		private void appendLine(Point p1, Point p2, Color color, ref List<ValueTuple<Point, Point, Color>> lines1, ref List<ValueTuple<Point, Point, Color>> lines2)
		{
			bool flag = false;
			int num = 0;
			double num3 = Math.Sqrt(Math.Pow((double)p2.X, 2.0) + Math.Pow((double)p2.Y, 2.0));
			foreach (ValueTuple<Point, Point, Color> valueTuple in lines1)
			{
				Point item = valueTuple.Item1;
				Point item2 = valueTuple.Item2;
				double num4 = Math.Sqrt(Math.Pow((double)(item.X - p1.X), 2.0) + Math.Pow((double)(item.Y - p1.Y), 2.0));
				num3 = Math.Sqrt(Math.Pow((double)(item2.X - p2.X), 2.0) + Math.Pow((double)(item2.Y - p2.Y), 2.0));
				if (num4 < 3.0 && num3 < 3.0)
				{
					lines1.RemoveAt(num);
					lines2.Add(new ValueTuple<Point, Point, Color>(p1, p2, color));
					flag = true;
					break;
				}
				num++;
			}
			if (!flag)
			{
				lines1.Add(new ValueTuple<Point, Point, Color>(p1, p2, color));
			}
		}

		/// <summary>
		/// Coordinates outside the image return false, meaning no warning. Otherwise a warning is
		/// given when any channel is 250 or more, or 73 or less. For example, (255,128,128) and
		/// (100,60,200) both warn, while (120,130,140) does not.
		/// </summary>
		private bool isWarningClickWB(int x, int y)
		{
			if (x < 0 || x >= this.pictureBox.Image.Width)
			{
				return false;
			}
			if (y < 0 || y >= this.pictureBox.Image.Height)
			{
				return false;
			}
			Color pixel = ((Bitmap)this.pictureBox.Image).GetPixel(x, y);
			int num = 73;
			int num2 = 250;
			return pixel.R >= num2 || pixel.G >= num2 || pixel.B >= num2 || pixel.R <= num || pixel.G <= num || pixel.B <= num;
		}

		/// <summary>
		/// True when the clip is smaller than the base size in either dimension.
		/// </summary>
		private bool isImageClipRect()
		{
			return this.imageClipRect.height < this.baseSize.Height || this.imageClipRect.width < this.baseSize.Width;
		}
	}
}
