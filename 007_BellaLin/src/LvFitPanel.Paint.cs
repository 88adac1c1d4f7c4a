/*
 * Draws the live-view picture's overlays and converts camera focus and aspect data into screen
 * shapes. The picture box paint handler draws one fixed stack of layers over the image: grid, VR
 * lens windows, aspect guides, movie mask, diagonal lines with angle labels, zoom frame, AF
 * frames, rubber band and HDR level circle. The helpers below convert aspect codes to ratios,
 * deep-copy focus info, clamp label boxes into the image and merge shared frame edges. Each paint
 * pass also rebuilds afFrames and afFrameIndex, which record the selectable AF frames drawn in
 * that pass.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
	public partial class LvFitPanel : UserControl
	{
		/// <summary>
		/// Runs when the panel becomes active. The auto-rotate checkbox is restored from settings
		/// only for models that support rolling/pitching level and are not on a VR lens. The two
		/// manual rotate buttons are enabled exactly when auto-rotate is off.
		/// </summary>
		public void lvFitPanel_Activated()
		{
			if (this.cameraController.CameraModel.IsSupportRollingPitchingLevel && !VRLensUtilty.IsVRLens(this.cameraController.CameraModel))
			{
				this.checkAutoRotete.Checked = AppSettings.Default.LvAutoRotateWindow;
				this.btnRotateL.Enabled = (this.btnRotateR.Enabled = !this.checkAutoRotete.Checked);
			}
			this.btnViewAssistUpdate();
			base.BeginInvoke(new EventHandler(this.activedEventHandler));
			this.updateGuideLineVisible();
		}

		private void activedEventHandler(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Maps an aspect code to an X:Y ratio. Type 0 knows codes 0 to 6, and any other type knows
		/// only 0, 1, 2 and 7. An unknown code leaves the 3:2 default, so type 1 with code 3 yields
		/// 3:2, while type 1 with code 7 yields 16:9.
		/// </summary>
		private void getAspectRatio(int type, int aspect, out float X, out float Y)
		{
			float ratioX = 3f;
			float ratioY = 2f;
			if (type == 0)
			{
				switch (aspect)
				{
				case 0:
					ratioX = 3f;
					ratioY = 2f;
					break;
				case 1:
					ratioX = 1f;
					ratioY = 1f;
					break;
				case 2:
					ratioX = 3f;
					ratioY = 4f;
					break;
				case 3:
					ratioX = 4f;
					ratioY = 5f;
					break;
				case 4:
					ratioX = 6f;
					ratioY = 7f;
					break;
				case 5:
					ratioX = 5f;
					ratioY = 6f;
					break;
				case 6:
					ratioX = 5f;
					ratioY = 7f;
					break;
				}
			}
			else
			{
				switch (aspect)
				{
				case 0:
					ratioX = 3f;
					ratioY = 2f;
					break;
				case 1:
					ratioX = 1f;
					ratioY = 1f;
					break;
				case 2:
					ratioX = 3f;
					ratioY = 4f;
					break;
				case 7:
					ratioX = 16f;
					ratioY = 9f;
					break;
				}
			}
			X = ratioX;
			Y = ratioY;
		}

		/// <summary>
		/// Pulls one pending WM_PAINT for this thread off the message queue and dispatches it at
		/// once, so a queued repaint runs now instead of after other messages. The final 1 is
		/// PM_REMOVE, which takes the message out of the queue so it is not handled twice.
		/// </summary>
		private void DoPaintEvent()
		{
			LvFitPanel.MSG msg = default(LvFitPanel.MSG);
			if (LvFitPanel.PeekMessage(ref msg, 0, LvFitPanel.WM_PAINT, LvFitPanel.WM_PAINT, 1))
			{
				LvFitPanel.DispatchMessage(ref msg);
			}
		}

		/// <summary>
		/// Copies the SDK rectangle of focus point index into a Rectangle, still in image
		/// coordinates. Callers pass it through getClientImageRect before drawing. The index must
		/// be below info.pointNumber.
		/// </summary>
		private Rectangle getFocusRect(EDSDKLib.EDSDK.EdsFocusInfo info, int index)
		{
			int x = info.focusPoint[index].rect.x;
			int y = info.focusPoint[index].rect.y;
			int width = info.focusPoint[index].rect.width;
			int height = info.focusPoint[index].rect.height;
			return new Rectangle(x, y, width, height);
		}

		/// <summary>
		/// A mask is drawn only when the clipped image differs from the visible rectangle in width
		/// or height. When they match, the whole image is visible and nothing is drawn.
		/// </summary>
		private void drawMovieFrameByNewType(Graphics g, Color colorMovieFrame)
		{
			if (this.imageClipRect.width != this.visibleRect.Width || this.imageClipRect.height != this.visibleRect.Height)
			{
				LiveViewPaint.DrawMovieFrame(g, this.getImageRectangle(), this.BaseSize, this.visibleRect, colorMovieFrame);
			}
		}

		/// <summary>
		/// Used when no visible rectangle is known.
		/// </summary>
		private void drawMovieFrameByOldType(Graphics g, Color colorMovieFrame)
		{
			// Movie-param type 0 uses movieSize directly. For CameraModelK218 the mask is drawn
			// only when both evfViewType and evfMode are 2, while other models always draw it.
			if (this.cameraController.CameraModel.TypeOfMovieParam == 0)
			{
				CameraModel cameraModel = this.cameraController.CameraModel;
				if (cameraModel is CameraModelK218)
				{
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
				// Other movie-param types take the frame size from the decoded movieParam. They
				// first check the image aspect in its displayed orientation.
				int imageWidth = this.pictureBox.Image.Width;
				int imageHeight = this.pictureBox.Image.Height;
				// A 90 or 270 degree rotation swaps the sides, so a 960x640 frame is checked as
				// 640x960.
				if (this.rotateType == RotateFlipType.Rotate90FlipNone || this.rotateType == RotateFlipType.Rotate270FlipNone)
				{
					imageWidth = this.pictureBox.Image.Height;
					imageHeight = this.pictureBox.Image.Width;
				}
				if (this.cameraController.CameraModel.IsMovieMaskDispAtLvImageAspect(imageWidth, imageHeight))
				{
					LiveViewPaint.DrawMovieFrame(g, this.getImageRectangle(), LiveViewMovieFuncSettingEx.decodeMovieParam(this.movieParam).size, colorMovieFrame);
					// Models with movie frame type 1 get an extra grey outline on top of the mask.
					if (this.cameraController.CameraModel.TypeOfMovieFrame == 1)
					{
						LiveViewPaint.DrawMovieFrameLine(g, this.getImageRectangle(), LiveViewMovieFuncSettingEx.decodeMovieParam(this.movieParam).size, Color.FromArgb(255, 60, 60, 60));
					}
				}
			}
		}

		/// <summary>
		/// Paints every overlay onto the picture box in a fixed order, so later layers cover
		/// earlier ones. Nothing is drawn while noPaint is set, while there is no image, or while
		/// either side of BaseSize is zero, because image-to-screen mapping needs a non-zero base.
		/// </summary>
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
							// While the HDR picture box is shown, LiveViewPaint's static drawing
							// events are pointed at it for the length of this pass. They are
							// detached at the end of the handler, so handlers do not pile up
							// across paints.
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
								// Pattern 5 is the custom grid whose horizontal and vertical line
								// counts come from settings. Any other pattern value goes to the
								// built-in grids.
								if (AppSettings.Default.LvSelcetGridPattern == 5U)
								{
									LiveViewPaint.DrawCustomGrid(e.Graphics, this.getImageRectangle(), AppSettings.Default.LvGridNumHrizon, AppSettings.Default.LvGridNumVertical);
								}
								else
								{
									LiveViewPaint.DrawGrid(e.Graphics, this.getImageRectangle(), AppSettings.Default.LvSelcetGridPattern);
								}
							}
							// Popeye and Olive lenses get the lens window, drawn in its
							// equirectangular form when the EQ button is checked. A Jeep lens gets
							// a trim rectangle only when its trimming frame setting is non-zero.
							// In both cases the lens data is first translated into display-size
							// coordinates.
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
								EDSDKLib.EDSDK.EdsVRLensData edsVRLensData = VRLensUtilty.TransLensParamCorrdinate(this.VRLensData, this.imageClipRect, this.getImageRectangle().Size);
								LiveViewPaint.DrawTrimRect(e.Graphics, this.getImageRectangle(), this.btnTransEq.Checked, edsVRLensData);
							}
							// True for 90 and 270 degree rotations, so the aspect guides are laid
							// out for the rotated orientation.
							bool rotate = this.rotateType == RotateFlipType.Rotate270FlipNone || this.rotateType == RotateFlipType.Rotate90FlipNone;
							if (this.IsEnableAspectLineDisp())
							{
								float X = 1f;
								float Y = 1f;
								// Aspect data type 0 draws lines from the special "aspect"
								// property, and type 1 draws a rectangle from the Aspect property.
								if (this.cameraController.CameraModel.TypeOfAspectData == 0)
								{
									int aspect = (int)this.cameraController.CameraModel.SpecialProperty("aspect");
									this.getAspectRatio(0, aspect, out X, out Y);
									LiveViewPaint.DrawAspectLine(e.Graphics, this.getImageRectangle(), rotate, X, Y);
								}
								else if (this.cameraController.CameraModel.TypeOfAspectData == 1)
								{
									int aspect = (int)this.cameraController.CameraModel.Aspect;
									this.getAspectRatio(1, aspect, out X, out Y);
									LiveViewPaint.DrawAspectRect(e.Graphics, this.getImageRectangle(), rotate, X, Y);
								}
								else if (this.cameraController.CameraModel.TypeOfAspectData == 2)
								{
									// Type 2 reads both codes, and each guide is drawn only while
									// the other code is 0. With line code 2 and rect code 0, only
									// the 3:4 lines appear. With both codes at 0, both guides are
									// drawn at 3:2.
									int lineAspect = (int)this.cameraController.CameraModel.SpecialProperty("aspect");
									int rectAspect = (int)this.cameraController.CameraModel.Aspect;
									if (rectAspect == 0)
									{
										this.getAspectRatio(0, lineAspect, out X, out Y);
										LiveViewPaint.DrawAspectLine(e.Graphics, this.getImageRectangle(), rotate, X, Y);
									}
									if (lineAspect == 0)
									{
										this.getAspectRatio(1, rectAspect, out X, out Y);
										LiveViewPaint.DrawAspectRect(e.Graphics, this.getImageRectangle(), rotate, X, Y);
									}
								}
							}
							if (this.evfViewType == 2U || this.evfMode == 2U)
							{
								// Movie frame type 0 uses a translucent black (alpha 50) mask, and
								// other types use opaque black.
								Color colorMovieFrame = (this.cameraController.CameraModel.TypeOfMovieFrame == 0) ? Color.FromArgb(50, 0, 0, 0) : Color.Black;
								// A non-empty visibleRect selects the clip-based mask. Otherwise
								// the mask falls back to the movie-param based sizes.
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
								// The current clip is saved so it can be restored after the
								// diagonals, which are clipped to the image rectangle.
								RectangleF visibleClipBounds = e.Graphics.VisibleClipBounds;
								LiveViewPaint.setClip(e.Graphics, imageRectangle);
								// Drag handles show while a diagonal is being dragged or while the
								// mouse is over the image, but never during overlay move mode.
								bool showHandles = this.mouseOperateMode == LvFitPanel.MouseOperationMode.DiagonalLineDragMode;
								if (!showHandles)
								{
									showHandles = imageRectangle.Contains(this.pictureBox.PointToClient(Control.MousePosition));
								}
								if (this.bOverlayMoveMode)
								{
									showHandles = false;
								}
								LiveViewPaint.DrawDiagonal(e.Graphics, imageRectangle, showHandles);
								if (this.mouseOperateMode == LvFitPanel.MouseOperationMode.DiagonalLineDragMode || this.mouseOperateMode == LvFitPanel.MouseOperationMode.DiagonalLineShiftDragMode)
								{
									int activeLine;
									if (this.mouseOperateMode == LvFitPanel.MouseOperationMode.DiagonalLineDragMode)
									{
										activeLine = this.diagonalTargetIndex / 2;
									}
									else
									{
										activeLine = this.diagonalLineShift;
									}
									if (activeLine != -1)
									{
										using (Brush brush = new SolidBrush(Color.FromArgb(128, Color.Black)))
										{
											using (Brush textBrush = new SolidBrush(Color.White))
											{
												using (Pen pen = new Pen(Color.Orange))
												{
													// The active line is put last, so its label is
													// painted over the labels of the other three lines.
													List<int> list = new List<int>();
													for (int i = 0; i < 4; i++)
													{
														if (i != activeLine)
														{
															list.Add(i);
														}
													}
													list.Add(activeLine);
													for (int j = 0; j < list.Count; j++)
													{
														double angle = LiveViewPaint.GeDiagonalLinetAngle(list[j]);
														Point point;
														Point edgeStart;
														Point edgeEnd;
														LiveViewPaint.GetDiagonalEdge(list[j], imageRectangle, out edgeStart, out edgeEnd);
														// Each label is centred on the midpoint of the
														// line's edge segment. An angle of double.MaxValue
														// means that line gets no label.
														point = new Point((edgeStart.X + edgeEnd.X) / 2, (edgeStart.Y + edgeEnd.Y) / 2);
														if (angle != double.MaxValue)
														{
															string angleLabel = angle.ToString("F2") + StringTable.STR_DEGREE;
															// The active line's label uses 12 pt Arial and the
															// others use 9 pt.
															Font font = new Font("Arial", (float)((list[j] == activeLine) ? 12 : 9), FontStyle.Regular);
															SizeF sizeF = e.Graphics.MeasureString(angleLabel, font);
															Size size = new Size((int)(sizeF.Width / 2f), (int)(sizeF.Height / 2f));
															Rectangle rect = new Rectangle(new Point(point.X - size.Width, point.Y - size.Height), new Size((int)sizeF.Width, (int)sizeF.Height));
															int guideOverhang = 40;
															int boxMargin = 5;
															int lineIndex = list[j];
															switch (lineIndex)
															{
															case 0:
															case 1:
																LiveViewPaint.drawLine(e.Graphics, pen, rect.X + size.Width, rect.Top - guideOverhang, rect.X + size.Width, rect.Bottom + guideOverhang);
																break;
															case 2:
															case 3:
																LiveViewPaint.drawLine(e.Graphics, pen, rect.Left - guideOverhang, rect.Top + size.Height, rect.Right + guideOverhang, rect.Top + size.Height);
																break;
															}
															// The dark box sits below the midpoint with a 5 px
															// margin. In the example above it is
															// (175,103,50,26), and the text goes at (180,108).
															// Both are pushed back inside the image by onArea.
															rect = new Rectangle(new Point(point.X - size.Width - boxMargin, point.Y + size.Height - boxMargin), new Size((int)sizeF.Width + boxMargin * 2, (int)sizeF.Height + boxMargin * 2));
															this.onArea(imageRectangle, ref rect);
															LiveViewPaint.fillRectangle(e.Graphics, brush, rect);
															rect = new Rectangle(new Point(point.X - size.Width, point.Y + size.Height), new Size((int)sizeF.Width, (int)sizeF.Height));
															this.onArea(imageRectangle, ref rect);
															LiveViewPaint.drawSting(e.Graphics, angleLabel, font, textBrush, rect.Location);
														}
													}
												}
											}
										}
									}
								}
								// The HDR path resets its clip through LiveViewPaint with an empty
								// rectangle. Otherwise the saved clip bounds are put back on the
								// Graphics.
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
							// A non-empty diorama area takes precedence over the normal zoom
							// rectangle. Neither is drawn while the EQ view is on.
							if (this.btnZoomFrame.Checked)
							{
								if (!this.btnTransEq.Checked)
								{
									if (this.dioramaArea != Rectangle.Empty)
									{
										Rectangle dioramaRect = this.dioramaArea;
										// With a VR lens and the L/R button checked, the
										// rectangle's location is moved to the other lens half
										// before it is mapped to client coordinates.
										if (VRLensUtilty.IsVRLens(this.cameraController.CameraModel) && this.btnTransLR.Checked)
										{
											dioramaRect.Location = VRLensUtilty.TransImagePointLR(dioramaRect.Location, this.VRLensData);
										}
										LiveViewPaint.DrawZoomRect(e.Graphics, this.getClientImageRect(dioramaRect));
									}
									else if (this.IsZoomEnableAfMode() && this.recordStatus != 4U && this.movieMode != 8U && !this.bOverlayMoveMode)
									{
										Rectangle zoomFrameRect = this.ZoomDispRect;
										if (VRLensUtilty.IsVRLens(this.cameraController.CameraModel) && this.btnTransLR.Checked)
										{
											zoomFrameRect.Location = VRLensUtilty.TransImagePointLR(zoomFrameRect.Location, this.VRLensData);
										}
										LiveViewPaint.DrawZoomRect(e.Graphics, this.getClientImageRect(zoomFrameRect));
									}
								}
							}
							else
							{
								// The analytics flag is raised on each paint while the zoom frame
								// is hidden.
								AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.LvZoomFrameDisp);
							}
							// afFrames is cleared on every pass, so mouse hit-testing only sees
							// the frames drawn in this paint. It stays null when the AF frame
							// button is off or when no frame qualifies.
							this.afFrames = null;
							if (this.btnAfFrame.Checked)
							{
								if (VRLensUtilty.IsOliveLens(this.cameraController.CameraModel) || VRLensUtilty.IsJeepLens(this.cameraController.CameraModel) || this.afMode != 3U)
								{
									if (this.lvAfMode != 0U || this.recordStatus != 4U)
									{
										if (!this.bOverlayMoveMode)
										{
											EDSDKLib.EDSDK.EdsFocusInfo edsFocusInfo = (this.lvAfMode == 0u) ? this.quickFocusInfo : this.liveFocusInfo;
											if (this.lvAfMode == 0u)
											{
												edsFocusInfo = this.copy_focusinfo(this.quickFocusInfo);
											}
											else
											{
												edsFocusInfo = this.copy_focusinfo(this.liveFocusInfo);
											}
											// The points are edited on a deep copy, so the stored
											// quick/live focus info keeps its untransformed
											// coordinates for the next paint.
											if (VRLensUtilty.IsVRLens(this.cameraController.CameraModel) && this.btnTransLR.Checked)
											{
												for (int k = 0; k < edsFocusInfo.pointNumber; k++)
												{
													Point transformedPoint = VRLensUtilty.TransImagePointLR(new Point(edsFocusInfo.focusPoint[k].rect.x, edsFocusInfo.focusPoint[k].rect.y), this.VRLensData);
													edsFocusInfo.focusPoint[k].rect.x = transformedPoint.X;
													edsFocusInfo.focusPoint[k].rect.y = transformedPoint.Y;
												}
											}
											List<Rectangle> frameRects = new List<Rectangle>();
											List<int> frameIndexes = new List<int>();
											List<ValueTuple<Point, Point, Color>> outerLines = new List<ValueTuple<Point, Point, Color>>();
											List<ValueTuple<Point, Point, Color>> sharedLines = new List<ValueTuple<Point, Point, Color>>();
											for (int l = 0; l < edsFocusInfo.pointNumber; l++)
											{
												Rectangle clientImageRect = this.getClientImageRect(this.getFocusRect(edsFocusInfo, l));
												// For lens info 1 or 11 in EQ view, the frame keeps
												// its size and is shifted by the distance its centre
												// moves in fisheye-to-EQ conversion. A centre at
												// (100,80) that maps to (130,70) shifts the frame by
												// +30 and -10.
												if (this.VRLensData.vrlensInfo == 1U || this.VRLensData.vrlensInfo == 11U)
												{
													if (this.btnTransEq.Checked)
													{
														Rectangle focusRect = this.getFocusRect(edsFocusInfo, l);
														Point center = new Point
														{
															X = focusRect.X + focusRect.Width / 2,
															Y = focusRect.Y + focusRect.Height / 2
														};
														Point eqCenter = VRLensUtilty.TransImagePointFishtoEQ(center, new Size(this.imageClipRect.width, this.imageClipRect.height), this.imageClipRect, this.VRLensData);
														int offsetX = eqCenter.X - center.X;
														int offsetY = eqCenter.Y - center.Y;
														focusRect.X = focusRect.X + offsetX;
														focusRect.Y = focusRect.Y + offsetY;
														clientImageRect = this.getClientImageRect(focusRect);
													}
												}
												Point mousePosition = Control.MousePosition;
												mousePosition = this.pictureBox.PointToClient(mousePosition);
												// Live AF colours selected points (1 or 3) white and
												// others blue. Quick AF (lvAfMode 0) uses grey and
												// black instead, and the model's just-focus colour
												// when justFocus is 1.
												Color color = (edsFocusInfo.focusPoint[l].selected == 1U || edsFocusInfo.focusPoint[l].selected == 3U) ? Color.White : Color.Blue;
												bool drawTStyle = false;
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
													// In live AF, the low four bits of justFocus choose
													// among four fixed colours. Values outside 1 to 4
													// keep the white/blue choice.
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
												// Hover highlighting is skipped during WB click
												// picking and guide-line dragging. A frame under the
												// mouse turns yellow only if no guide line is under
												// the pointer, the point is unselected and valid,
												// and this is not a frame drag in lvAfMode 3.
												if (!this.lvCtrlPanel.IsClickWB && this.mouseOperateMode != LvFitPanel.MouseOperationMode.GuideLineDragMode)
												{
													int cross;
													if (this.getOnMouseGuideLine(mousePosition, out cross) == null && clientImageRect.Contains(mousePosition))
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
												// Point 0 with selection 2 and high-nibble value
												// 0x20 in justFocus is forced grey.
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
												// Blue frames are drawn only when justFocus is
												// exactly 1, and frames of invalid points only in
												// that same case. A point with selection 2 is always
												// drawn grey.
												if ((color != Color.Blue && edsFocusInfo.focusPoint[l].valid != 0U) || edsFocusInfo.focusPoint[l].justFocus == 1U)
												{
													if (edsFocusInfo.focusPoint[l].selected == 2U)
													{
														color = Color.Gray;
													}
													// Execute mode 9 draws spot frames with a tinted
													// fill that depends on the colour. Model line type 1
													// with high nibble 0x10 draws a T-style frame, which
													// also has its edges collected below.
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
														drawTStyle = true;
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
												// The four edges go top-left to top-right, top-right
												// to bottom-right, top-left to bottom-left and
												// bottom-left to bottom-right. Two touching frames
												// therefore hand appendLine a shared edge in the
												// same direction, and it can be matched.
												if (drawTStyle)
												{
													Point topLeft = new Point(clientImageRect.Left, clientImageRect.Top);
													Point topRight = new Point(clientImageRect.Right, clientImageRect.Top);
													Point bottomLeft = new Point(clientImageRect.Left, clientImageRect.Bottom);
													Point bottomRight = new Point(clientImageRect.Right, clientImageRect.Bottom);
													this.appendLine(topLeft, topRight, color, ref outerLines, ref sharedLines);
													this.appendLine(topRight, bottomRight, color, ref outerLines, ref sharedLines);
													this.appendLine(topLeft, bottomLeft, color, ref outerLines, ref sharedLines);
													this.appendLine(bottomLeft, bottomRight, color, ref outerLines, ref sharedLines);
												}
												// Only valid points without selection 2 become
												// clickable frames. frameIndexes keeps each frame's
												// original point index, so the two arrays stay
												// parallel.
												if (edsFocusInfo.focusPoint[l].selected != 2U && edsFocusInfo.focusPoint[l].valid != 0U)
												{
													frameRects.Add(clientImageRect);
													frameIndexes.Add(l);
												}
											}
											// Edges shared by two T-style frames are drawn at
											// width 0.5 and lone outer edges at width 1, so shared
											// borders are not drawn twice at full weight.
											if (sharedLines.Count > 0)
											{
												foreach (ValueTuple<Point, Point, Color> line in sharedLines)
												{
													Point start = line.Item1;
													Point end = line.Item2;
													Color lineColor = line.Item3;
													LiveViewPaint.DrawFocusRectLine(e.Graphics, start, end, lineColor, 0.5f);
												}
											}
											if (outerLines.Count > 0)
											{
												foreach (ValueTuple<Point, Point, Color> line in outerLines)
												{
													Point start = line.Item1;
													Point end = line.Item2;
													Color lineColor = line.Item3;
													LiveViewPaint.DrawFocusRectLine(e.Graphics, start, end, lineColor, 1f);
												}
											}
											if (frameRects.Count != 0)
											{
												this.afFrames = frameRects.ToArray();
												this.afFrameIndex = frameIndexes.ToArray();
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
								// Covers GuideLineGripDragMode and the next two enum values. Those
								// modes are reset to NoMode before the guide lines are rebuilt
								// once, and the flag is then cleared.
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
									Rectangle imageRectangle = this.getImageRectangle();
									this.hdrPictureBox1.DrawImage(this.hdrLevelCircleImage, imageRectangle);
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
			// queCtr counts down by one on each paint, even when nothing was drawn, and stops at
			// zero.
			if (this.queCtr != 0)
			{
				this.queCtr -= 1;
			}
		}

		/// <summary>
		/// Builds a new focus-point array and copies every field of each point, so callers can
		/// change coordinates without touching the source. Exactly pointNumber entries are copied,
		/// and the source array must hold at least that many.
		/// </summary>
		private EDSDKLib.EDSDK.EdsFocusInfo copy_focusinfo(EDSDKLib.EDSDK.EdsFocusInfo info)
		{
			EDSDKLib.EDSDK.EdsFocusInfo result = default(EDSDKLib.EDSDK.EdsFocusInfo);
			result.imageRect.x = info.imageRect.x;
			result.imageRect.y = info.imageRect.y;
			result.imageRect.width = info.imageRect.width;
			result.imageRect.height = info.imageRect.height;
			result.pointNumber = info.pointNumber;
			EDSDKLib.EDSDK.EdsFocusPoint[] points = new EDSDKLib.EDSDK.EdsFocusPoint[info.pointNumber];
			for (int i = 0; i < info.pointNumber; i++)
			{
				points[i].valid = info.focusPoint[i].valid;
				points[i].selected = info.focusPoint[i].selected;
				points[i].justFocus = info.focusPoint[i].justFocus;
				points[i].rect.x = info.focusPoint[i].rect.x;
				points[i].rect.y = info.focusPoint[i].rect.y;
				points[i].rect.width = info.focusPoint[i].rect.width;
				points[i].rect.height = info.focusPoint[i].rect.height;
				points[i].reserved = info.focusPoint[i].reserved;
			}
			result.focusPoint = points;
			result.executeMode = info.executeMode;
			return result;
		}

		/// <summary>
		/// Shifts rect, without resizing it, until it lies inside baseRect. The right and bottom
		/// checks run last, so a rect wider or taller than baseRect ends up aligned to the right or
		/// bottom edge. With base (0,0,100,100) and rect (90,10,20,10), Right is 110, so X becomes
		/// 80.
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
		/// Edges are matched by direction: the start points must lie within 3 px of each other, and
		/// so must the end points. A match removes the earlier edge from lines1 and puts the new
		/// one in lines2. The loop breaks right after RemoveAt, so the list is never enumerated
		/// after it changes, and an unmatched edge is appended to lines1.
		/// </summary>
		private void appendLine(Point p1, Point p2, Color color, ref List<ValueTuple<Point, Point, Color>> lines1, ref List<ValueTuple<Point, Point, Color>> lines2)
		{
			bool merged = false;
			int index = 0;
			double endDistance = Math.Sqrt(Math.Pow((double)p2.X, 2.0) + Math.Pow((double)p2.Y, 2.0));
			foreach (ValueTuple<Point, Point, Color> line in lines1)
			{
				Point lineStart = line.Item1;
				Point lineEnd = line.Item2;
				double startDistance = Math.Sqrt(Math.Pow((double)(lineStart.X - p1.X), 2.0) + Math.Pow((double)(lineStart.Y - p1.Y), 2.0));
				endDistance = Math.Sqrt(Math.Pow((double)(lineEnd.X - p2.X), 2.0) + Math.Pow((double)(lineEnd.Y - p2.Y), 2.0));
				if (startDistance < 3.0 && endDistance < 3.0)
				{
					lines1.RemoveAt(index);
					lines2.Add(new ValueTuple<Point, Point, Color>(p1, p2, color));
					merged = true;
					break;
				}
				index++;
			}
			if (!merged)
			{
				lines1.Add(new ValueTuple<Point, Point, Color>(p1, p2, color));
			}
		}

		/// <summary>
		/// Takes a point in image pixel coordinates, and anything outside the image returns false.
		/// Inside, it returns true when any channel is at or above 250 or at or below 73:
		/// (255,128,128) gives true and (128,128,128) gives false. The cast throws if the image is
		/// not a Bitmap.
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
			int darkLimit = 73;
			int brightLimit = 250;
			return pixel.R >= brightLimit || pixel.G >= brightLimit || pixel.B >= brightLimit || pixel.R <= darkLimit || pixel.G <= darkLimit || pixel.B <= darkLimit;
		}

		/// <summary>
		/// True when the clip rectangle is smaller than the base size in either dimension, meaning
		/// only part of the full frame is shown.
		/// </summary>
		private bool isImageClipRect()
		{
			return this.imageClipRect.height < this.baseSize.Height || this.imageClipRect.width < this.baseSize.Width;
		}
	}
}
