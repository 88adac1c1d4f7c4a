using System;
using System.Drawing;
using System.Runtime.InteropServices;
using EDSDKLib;

namespace BellaLin
{

	/// <summary>
	/// Class DownloadEvfCommand.
	/// </summary>
	public class DownloadEvfCommand : CameraCommand
	{
		/// <summary>
		/// EvfImage
		/// </summary>
		private EvfImageEventArgs e;

		/// <summary>
		/// Initializes a new instance of the <see cref="DownloadEvfCommand"/> class.
		/// </summary>
		/// <param name="model">The model.</param>
		public DownloadEvfCommand(CameraModel model) : base(model)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DownloadEvfCommand"/> class.
		/// </summary>
		/// <param name="model">The model.</param>
		/// <param name="e">The e.</param>
		public DownloadEvfCommand(CameraModel model, EvfImageEventArgs e) : base(model)
		{
			this.e = e;
		}

		/// <summary>
		/// command action
		/// </summary>
		/// <returns></returns>
		public override bool execute()
		{
			// On firmware without Is2ChipFirm, a 1 ms sleep gives up the time slice before each
			// frame request.
			if (!model.Is2ChipFirm)
			{
				System.Threading.Thread.Sleep(1);
			}
			// Frames are only pulled while live view goes to the PC or to movie output. Otherwise
			// this returns true without touching LastError, so the previous error value stays.
			if ((model.EvfOutputDevice & EDSDK.EvfOutputDevice_PC) == 0 && (model.EvfOutputDevice & EDSDK.EvfOutputDevice_Movie) == 0)
			{
				return true;
			}

			var evfImageRef = IntPtr.Zero;
			var evfStream = IntPtr.Zero;
			var createdStream = false;
			var err = EDSDK.EDS_ERR_OK;
			if (this.e != null)
			{
				evfStream = this.e.EvfImage;
			}
			// A stream supplied by the caller is reused. Otherwise a memory stream is created with
			// initial size 0, and EDSDK grows it as the frame is written.
			if (evfStream == IntPtr.Zero)
			{
				err = EDSDK.EdsCreateMemoryStream(0, out evfStream);
				createdStream = (err == EDSDK.EDS_ERR_OK);
			}

			if (err == EDSDK.EDS_ERR_OK)
			{
				// Rewind so the new frame is written from the start of a reused stream instead of
				// being appended after the previous one.
				err = EDSDK.EdsSeek(evfStream, 0, EDSDK.EdsSeekOrigin.Begin);
			}
			if (err == EDSDK.EDS_ERR_OK)
			{
				err = EDSDK.EdsCreateEvfImageRef(evfStream, out evfImageRef);
			}

			if (err == EDSDK.EDS_ERR_OK)
			{
				// These extra references are dropped right after the download and retry. The
				// reference from EdsCreateEvfImageRef itself is kept until the end of execute, so
				// evfImageRef stays valid while its properties are read below.
				EDSDK.EdsRetain(evfImageRef);
				EDSDK.EdsRetain(evfStream);
				err = EDSDK.EdsDownloadEvfImage(model.Camera, evfImageRef);

				// A failed download gets exactly one retry. The wait before it depends on the
				// display state, and 2-chip firmware waits about half as long (33/16 ms against
				// 80/33 ms).
				if (err != EDSDK.EDS_ERR_OK)
				{
					EDSDK.EdsDispInfoStatus dispStatus = (EDSDK.EdsDispInfoStatus)model.DispState;
					switch (dispStatus)
					{
						case EDSDK.EdsDispInfoStatus.Normal:
						case EDSDK.EdsDispInfoStatus.Zoom:
						case EDSDK.EdsDispInfoStatus.Magnifier:
							if (model.Is2ChipFirm)
							{
								System.Threading.Thread.Sleep(33);
							}
							else
							{
								System.Threading.Thread.Sleep(80);
							}
							break;

						case EDSDK.EdsDispInfoStatus.Menu:
						case EDSDK.EdsDispInfoStatus.NotCleared:
						default:
							if (model.Is2ChipFirm)
							{
								System.Threading.Thread.Sleep(16);
							}
							else
							{
								System.Threading.Thread.Sleep(33);
							}
							break;
					}
					// Only the result of this retry decides whether the frame metadata is read and
					// the frame is published.
					err = EDSDK.EdsDownloadEvfImage(model.Camera, evfImageRef);
				}

				EDSDK.EdsRelease(evfStream);
				EDSDK.EdsRelease(evfImageRef);
			}

			// Retrieve background information
			if (err == EDSDK.EDS_ERR_OK)
			{
				// Get zoom factor
				EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_ZoomPosition, 0, out uint currentZoomPos);

				// Get focus position
				EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_FocusPosition, 0, out EDSDK.EdsPoint focusPoint);

				// Get image position
				EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_ImagePosition, 0, out EDSDK.EdsPoint imagePoint);

				// Get  the area in which the entire image to which the focus is added can be clip
				if (EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_CoordinateSystem, 0, out EDSDK.EdsRect imageClipRect) != 0)
				{
					// If the coordinate system is not available, an all-zero rectangle is passed
					// on rather than leftover data.
					imageClipRect.x = 0;
					imageClipRect.y = 0;
					imageClipRect.width = 0;
					imageClipRect.height = 0;
				}

				// Get histogram data
				int[] histogramY = null;
				int[] histogramR = null;
				int[] histogramG = null;
				int[] histogramB = null;
				EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_HistogramY, 0, out histogramY);
				EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_HistogramR, 0, out histogramR);
				EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_HistogramG, 0, out histogramG);
				EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_HistogramB, 0, out histogramB);

				// Get histogram valid range (High 16 bits: low limit, Low 16 bits: high limit )
				if (EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_HistogramStatus, 0, out uint histogramStatus) != 0)
				{
					// uint.MaxValue marks "status unavailable". A valid value packs the low limit
					// in the high 16 bits and the high limit in the low 16 bits; for example
					// 0x001000F0 gives a range of 16 to 240.
					histogramStatus = uint.MaxValue;
				}

				// Get the HDR information
				EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_DynamicRangeLevel, 0, out EDSDK.EdsDynamicRangeLevel dynamicRange);

				// Get focus data
				EDSDK.EdsFocusInfo focusInfo;
				// FocusInfoEx is only queried when TypeOfRelease is nonzero. Otherwise an all-zero
				// focus info is published.
				if (model.TypeOfRelease != 0)
				{
					EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_FocusInfoEx, 0, out focusInfo);
				}
				else
				{
					focusInfo = default(EDSDK.EdsFocusInfo);
				}

				// Get zoom area
				if (EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_ZoomRect, 0, out EDSDK.EdsRect zoomRect) != 0)
				{
					// Fallback zoom area: origin at the focus position, size one fifth of the
					// large JPEG. For example, 6000x4000 gives 1200x800.
					zoomRect = default(EDSDK.EdsRect);
					zoomRect.x = focusPoint.x;
					zoomRect.y = focusPoint.y;
					zoomRect.width = model.LargeJpegSize.Width / 5;
					zoomRect.height = model.LargeJpegSize.Height / 5;
				}

				// From here on, the published FocusPoint is the top-left corner of the zoom
				// rectangle, not the raw focus position read above.
				focusPoint.x = zoomRect.x;
				focusPoint.y = zoomRect.y;

				// Get VisibleRect
				if (EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_VisibleRect, 0, out EDSDK.EdsRect visibleRect) != 0)
				{
					visibleRect.x = 0;
					visibleRect.y = 0;
					visibleRect.width = 0;
					visibleRect.height = 0;
				}

				// Movie mode
				if (EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_FilterType, 0, out uint movieMode) != 0)
				{
					movieMode = 0;
				}

				// Get Measured Image size
				if (EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_ImageSize, 0, out EDSDK.EdsPoint imageSize) != 0)
				{
					imageSize.x = 0;
					imageSize.y = 0;
				}

				// Get Camera Position
				EDSDK.EdsCameraPos cameraPosition;
				// The camera position comes back as an int array that must hold at least four
				// entries: status, position, rolling, pitching. If the read fails, all four are
				// zero.
				if (EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_CameraPos, 0, out int[] cameraPos) == EDSDK.EDS_ERR_OK)
				{
					cameraPosition.status = cameraPos[0];
					cameraPosition.position = cameraPos[1];
					cameraPosition.rolling = cameraPos[2];
					cameraPosition.pitching = cameraPos[3];
				}
				else
				{
					cameraPosition = default(EDSDK.EdsCameraPos);
				}

				// Get Audio
				if (EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_Audio, 0, out EDSDK.EdsAudio audio) != 0)
				{
					// If audio cannot be read, levels and peaks fall back to 1 and the data type
					// to 0.
					audio.LevelL = 1;
					audio.LevelR = 1;
					audio.PeakL = 1;
					audio.PeakR = 1;
					audio.DataType = 0;
				}

				// Get Power Zoom  Info
				uint[] powerZoomPosition = new uint[3];
				// powerZoomPosition holds [0] current distance, [1] maximum, [2] minimum. Each
				// entry falls back to 0 on its own.
				if (EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_PowerZoomCurrentDistance, 0, out powerZoomPosition[0]) != 0)
				{
					powerZoomPosition[0] = 0;
				}

				if (EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_PowerZoomMax, 0, out powerZoomPosition[1]) != 0)
				{
					powerZoomPosition[1] = 0;
				}

				if (EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_PowerZoomMin, 0, out powerZoomPosition[2]) != 0)
				{
					powerZoomPosition[2] = 0;
				}

				// Get Diorama information
				if (EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_DioramaInfo, 0, out EDSDK.EdsRect dioramaArea) != 0)
				{
					dioramaArea = default(EDSDK.EdsRect);
					dioramaArea.x = 0;
					dioramaArea.y = 0;
					dioramaArea.width = 0;
					dioramaArea.height = 0;
				}

				// Get EVF image type information
				uint imageType = 0;
				if (EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_ImageType, 0, out imageType) != 0)
				{
					imageType = 0;
				}

				// Get Lens DistanceStaticData
				EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_LensDistanceStaticData, 0, out EDSDK.EdsLensDistanceStaticData lensDistanceStaticData);

				// Get Lens DistanceDynamicData
				EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_LensDistanceDynamicData, 0, out EDSDK.EdsLensDistanceDynamicData lensDistanceDynamicData);

				// Get FocalLength
				uint focalLength = 0;
				if (EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_FocalLength, 0, out focalLength) != 0)
				{
					focalLength = 0;
				}

				// Get Popeye Lens Property
				if (EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_PopeyeLensInfo, 0, out EDSDK.EdsPopeyeLensData popeyeLens) != 0)
				{
					popeyeLens.flagPopeye = 0;
				}

				if (EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_VRLensInfo, 0, out EDSDK.EdsVRLensData vrLens) != 0)
				{
					vrLens.vrlensInfo = 0;
				}

				// When the VR lens reports nothing but the Popeye lens flag is set, the Popeye
				// data is copied into the VR structure. Consumers then only need to read
				// VRLensData.
				if ((vrLens.vrlensInfo == 0) && (popeyeLens.flagPopeye != 0))
				{
					vrLens.vrlensInfo = popeyeLens.flagPopeye;
					vrLens.activeImageSide = popeyeLens.activeImageSide;
					vrLens.magicWinRightEyeRect = popeyeLens.magicWinRightEyeRect;
					vrLens.magicWinLeftEyeRect = popeyeLens.magicWinLeftEyeRect;
					vrLens.fisheyeRightCenter = popeyeLens.fisheyeRightCenter;
					vrLens.fisheyeLeftCenter = popeyeLens.fisheyeLeftCenter;
					vrLens.imageCircleDiameter = popeyeLens.imageCircleDiameter;
					vrLens.borderLRCirclePosX = popeyeLens.borderLRCirclePosX;
					vrLens.angleOfView = popeyeLens.angleOfView;
				}

				// err is still the download result here; the property reads above do not change
				// it.
				if (err == EDSDK.EDS_ERR_OK)
				{
					var eva = new EvfImageEventArgs(evfStream);
					eva.FocusPoint = new Point(focusPoint.x, focusPoint.y);
					eva.ImagePoint = new Point(imagePoint.x, imagePoint.y);
					eva.ImageClipRect = imageClipRect;
					eva.VisibleRect = new Rectangle(visibleRect.x, visibleRect.y, visibleRect.width, visibleRect.height);
					eva.DioramaArea = new Rectangle(dioramaArea.x, dioramaArea.y, dioramaArea.width, dioramaArea.height);
					eva.ZoomFactor = (int)currentZoomPos;
					eva.HistogramY = histogramY;
					eva.HistogramR = histogramR;
					eva.HistogramG = histogramG;
					eva.HistogramB = histogramB;
					eva.HistogramStatus = histogramStatus;
					eva.DynamicRangeLevel = dynamicRange;
					eva.FocusInfo = focusInfo;
					eva.MovieMode = movieMode;
					eva.ZoomRect = new Rectangle(zoomRect.x, zoomRect.y, zoomRect.width, zoomRect.height);
					eva.ImageSize = new Size(imageSize.x, imageSize.y);
					eva.EdsError = err;
					eva.Audio = audio;
					eva.CameraPos = cameraPosition;
					eva.PowerZoomPosition = powerZoomPosition;
					eva.ImageType = imageType;
					eva.LensDistanceStaticData = lensDistanceStaticData;
					eva.LensDistanceDynamicData = lensDistanceDynamicData;
					eva.FocalLength = focalLength;
					eva.VRLensData = vrLens;

					// For image type 1, four HEVC parameter blocks are also attached. Each is
					// sized with EdsGetPropertySize, read into an unmanaged buffer, copied into a
					// managed array of that size, and the buffer is freed straight away.
					if (imageType == 1)
					{
						EDSDK.EdsDataType dType;
						int dSize = 0;
						IntPtr data;
						EDSDK.EdsGetPropertySize(evfImageRef, EDSDK.kEdsPropID_Evf_HevcParam, 0, out dType, out dSize);
						data = Marshal.AllocHGlobal(dSize);
						EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_HevcParam, 0, dSize, data);
						var hevcParam = new byte[dSize];
						eva.HevcParam = hevcParam;
						Marshal.Copy(data, hevcParam, 0, dSize);
						Marshal.FreeHGlobal(data);

						dSize = 0;
						EDSDK.EdsGetPropertySize(evfImageRef, EDSDK.kEdsPropID_Evf_SPSMaterial, 0, out dType, out dSize);
						data = Marshal.AllocHGlobal(dSize);
						EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_SPSMaterial, 0, dSize, data);
						var spsMaterial = new byte[dSize];
						eva.SpsMaterial = spsMaterial;
						Marshal.Copy(data, spsMaterial, 0, dSize);
						Marshal.FreeHGlobal(data);

						dSize = 0;
						EDSDK.EdsGetPropertySize(evfImageRef, EDSDK.kEdsPropID_Evf_PPSMaterial, 0, out dType, out dSize);
						data = Marshal.AllocHGlobal(dSize);
						EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_PPSMaterial, 0, dSize, data);
						var ppsMaterial = new byte[dSize];
						eva.PpsMaterial = ppsMaterial;
						Marshal.Copy(data, ppsMaterial, 0, dSize);
						Marshal.FreeHGlobal(data);

						dSize = 0;
						EDSDK.EdsGetPropertySize(evfImageRef, EDSDK.kEdsPropID_Evf_VPSMaterial, 0, out dType, out dSize);
						data = Marshal.AllocHGlobal(dSize);
						EDSDK.EdsGetPropertyData(evfImageRef, EDSDK.kEdsPropID_Evf_VPSMaterial, 0, dSize, data);
						var vpsMaterial = new byte[dSize];
						eva.VpsMaterial = vpsMaterial;
						Marshal.Copy(data, vpsMaterial, 0, dSize);
						Marshal.FreeHGlobal(data);
					}
					// Listeners receive the frame only when the download succeeded. The stream
					// handed over is evfStream itself.
					model.notifyEvfImageCreated(eva);
				}
			}

			if (evfImageRef != IntPtr.Zero)
			{
				EDSDK.EdsRelease(evfImageRef);
			}

			if (createdStream && err != EDSDK.EDS_ERR_OK && evfStream != IntPtr.Zero)
			{
				EDSDK.EdsRelease(evfStream);
			}

			// notifyError is called on every pass that gets this far, including successful ones
			// where err is EDS_ERR_OK.
			model.notifyError(new ErrorEventArgs(err));
			base.LastError = err;
			// Always returns true, whether or not the frame was downloaded.
			return true;
		}

		/// <summary>
		/// Gets the type of the command.
		/// </summary>
		/// <value>The type of the command.</value>
		public override CommandType CommandType
		{
			get
			{
				return CommandType.DownloadEvf;
			}
		}
	}

	/// <summary>
	/// Class EndEvfCommand.
	/// </summary>
	class EndEvfCommand : CameraCommand
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="EndEvfCommand"/> class.
		/// </summary>
		/// <param name="model">The model.</param>
		public EndEvfCommand(CameraModel model) : base(model)
		{
		}

		/// <summary>
		/// command action
		/// </summary>
		/// <returns></returns>
		public override bool execute()
		{
			var err = EDSDK.EDS_ERR_OK;
			uint device = model.EvfOutputDevice;
			// The HDR bit is cleared before the check and before the new value is built, so ending
			// live view never writes HDR back to the camera.
			device = device & (~EDSDK.EvfOutputDevice_HDR);

			// Live view is not going to the PC or to movie output, so there is nothing to end.
			if ((device & EDSDK.EvfOutputDevice_PC) == 0 && (device & EDSDK.EvfOutputDevice_Movie) == 0)
			{
				return true;
			}
			// Depth-of-field preview is switched off first. The model flag is cleared even if the
			// upload fails, and the 500 ms settle wait only follows a successful upload.
			if (model.EvfDepthOfFieldPreview != 0)
			{
				err = model.UploadProperty(EDSDK.PropID_Evf_DepthOfFieldPreview, 0, sizeof(uint), 0);
				model.EvfDepthOfFieldPreview = 0;
				if(err == EDSDK.EDS_ERR_OK)
				{
					System.Threading.Thread.Sleep(500);
				}
			}


			// tmpUseFeature stays 0 if LvResolution matches neither known id. In that case 0 is
			// written as the output device.
			var tmpUseFeature = 0U;
			var isSyncEndApplied = false;
			if (AppSettings.Default.IsSyncWithEndOfCameraLV)
			{
				// The sync-end path needs three things: the setting is on, movie recording is not
				// ready (or TypeOfMovieControl is 0), and the camera supports synchronised end. It
				// then clears the BigTFT or FullHDTFT bit.
				if ((!model.IsReadyMovieRecoad)
					|| (model.TypeOfMovieControl == 0)
					)
				{
					if (model.IsSupportSyncEndLiveView)
					{
						if (AppSettings.Default.LvResolution == Define.SELNEVEL_LV_RESOLUTION_ID_L)
						{
							tmpUseFeature = device & (~EDSDK.EvfOutputDevice_BigTFT);
						}
						if (AppSettings.Default.LvResolution == Define.SELNEVEL_LV_RESOLUTION_ID_FHD)
						{
							tmpUseFeature = device & (~EDSDK.EvfOutputDevice_FullHDTFT);
						}
						isSyncEndApplied = true;
					}
				}
			}
			// Otherwise the NormalTFT or HighTFT bit that StartEvfCommand added for the chosen
			// resolution is cleared.
			if (!isSyncEndApplied)
			{
				if (AppSettings.Default.LvResolution == Define.SELNEVEL_LV_RESOLUTION_ID_L)
				{
					tmpUseFeature = device & (~EDSDK.EvfOutputDevice_NormalTFT);
				}
				if (AppSettings.Default.LvResolution == Define.SELNEVEL_LV_RESOLUTION_ID_FHD)
				{
					tmpUseFeature = device & (~EDSDK.EvfOutputDevice_HighTFT);
				}
			}

			// The output device is left unchanged if switching off depth-of-field preview failed.
			if (err == EDSDK.EDS_ERR_OK)
			{
				err = model.UploadProperty(EDSDK.PropID_Evf_OutputDevice, 0, sizeof(uint), tmpUseFeature);
				if (err == EDSDK.EDS_ERR_OK)
				{
					// The cached EvfOutputDevice is only updated once the camera accepted the new
					// value.
					model.EvfOutputDevice = tmpUseFeature;
				}
				// A busy camera gets a 200 ms pause, and is then reported as a warning rather than
				// an error.
				if (err == EDSDK.EDS_ERR_DEVICE_BUSY)
				{
					System.Threading.Thread.Sleep(200);
				}
			}

			if (err != EDSDK.EDS_ERR_OK)
			{
				if (err == EDSDK.EDS_ERR_DEVICE_BUSY)
				{
					model.notifyWarning(new WarningEventArgs(err));
				}
				else
				{
					model.notifyError(new ErrorEventArgs(err));
				}
			}

			base.LastError = err;

			return true;
		}

		/// <summary>
		/// Gets the type of the command.
		/// </summary>
		/// <value>The type of the command.</value>
		public override CommandType CommandType
		{
			get
			{
				return CommandType.DownloadEvf;
			}
		}

	}

	/// <summary>
	/// Class SendEvfCommand.
	/// </summary>
	internal class SendEvfCommand : CameraCommand
	{
		/// <summary>
		/// The command
		/// </summary>
		private uint command;
		/// <summary>
		/// The param
		/// </summary>
		private int param;

		/// <summary>
		/// Initializes a new instance of the <see cref="SendEvfCommand"/> class.
		/// </summary>
		/// <param name="model">The model.</param>
		/// <param name="e">The e.</param>
		public SendEvfCommand(CameraModel model, SendCommandEventArgs e) : base(model)
		{
			this.command = e.Command;
			this.param = e.Param;
		}

		/// <summary>
		/// command action
		/// </summary>
		/// <returns></returns>
		public override bool execute()
		{
			var err = EDSDK.EDS_ERR_OK;

			err = EDSDK.EdsSendCommand(model.Camera, this.command, this.param);
			if (err != EDSDK.EDS_ERR_OK)
			{
				if (err == EDSDK.EDS_ERR_DEVICE_BUSY)
				{
					// A busy error from manual white balance with these lenses is replaced by an
					// application error code, so the warning can describe the monochrome-mode
					// cause.
					if (this.command == EDSDK.PropID_ManualWhiteBalance)
					{
						if (VRLensUtilty.IsOliveLens(model) || VRLensUtilty.IsJeepLens(model))
						{
							err = Define.EDS_ERR_OLIVE_DURING_MONOCHROME_MODE;
						}
					}
					model.notifyWarning(new WarningEventArgs(err));
				}
				else
				{
					model.notifyError(new ErrorEventArgs(err));
				}
			}

			base.LastError = err;

			return true;
		}
	}

	/// <summary>
	/// Class StartEvfCommand.
	/// </summary>
	class StartEvfCommand : CameraCommand
	{
		private bool hdrMode;
		public StartEvfCommand(CameraModel model, bool hdrPQ) : base(model)
		{
			this.hdrMode = hdrPQ;
		}

		/// <summary>
		/// command action
		/// </summary>
		/// <returns></returns>
		public override bool execute()
		{
			var err = 0U;

			var device = model.EvfOutputDevice;
			// HDR output is only requested when the caller asked for it, the camera is not in
			// low-light live view, and the virtual movie switch is off.
			if(hdrMode && (model.EvfMode != EDSDK.EvfMethod_LowLight) && !model.IsVirtualMovieSw)
			{
				device = device | EDSDK.EvfOutputDevice_HDR;
			}

			// Cameras with a live view quality setting get NormalTFT for the L resolution or
			// HighTFT for FHD. The TFT bit is added as well when start is synced with the camera
			// screen. If LvResolution matches neither id, nothing is uploaded and err stays 0.
			if (model.IsSupportLvQualitySetting)
			{
				if (AppSettings.Default.IsSyncLvStartOnCameraTFT)
				{
					if (AppSettings.Default.LvResolution == Define.SELNEVEL_LV_RESOLUTION_ID_L)
					{
						err = model.UploadProperty(EDSDK.PropID_Evf_OutputDevice, 0, sizeof(uint), device | EDSDK.EvfOutputDevice_TFT | EDSDK.EvfOutputDevice_NormalTFT);
					}
					if (AppSettings.Default.LvResolution == Define.SELNEVEL_LV_RESOLUTION_ID_FHD)
					{
						err = model.UploadProperty(EDSDK.PropID_Evf_OutputDevice, 0, sizeof(uint), device | EDSDK.EvfOutputDevice_TFT | EDSDK.EvfOutputDevice_HighTFT);
					}
				}
				else
				{
					if (AppSettings.Default.LvResolution == Define.SELNEVEL_LV_RESOLUTION_ID_L)
					{
						err = model.UploadProperty(EDSDK.PropID_Evf_OutputDevice, 0, sizeof(uint), device | EDSDK.EvfOutputDevice_NormalTFT);
					}
					if (AppSettings.Default.LvResolution == Define.SELNEVEL_LV_RESOLUTION_ID_FHD)
					{
						err = model.UploadProperty(EDSDK.PropID_Evf_OutputDevice, 0, sizeof(uint), device | EDSDK.EvfOutputDevice_HighTFT);
					}
				}
			}
			else
			{
				// Without quality support, the resolution setting is forced to L, so the end
				// command later clears the NormalTFT bit to match.
				AppSettings.Default.LvResolution = Define.SELNEVEL_LV_RESOLUTION_ID_L;
				if (AppSettings.Default.IsSyncLvStartOnCameraTFT)
				{
					err = model.UploadProperty(EDSDK.PropID_Evf_OutputDevice, 0, sizeof(uint), device | EDSDK.EvfOutputDevice_TFT | EDSDK.EvfOutputDevice_NormalTFT);
				}
				else
				{
					err = model.UploadProperty(EDSDK.PropID_Evf_OutputDevice, 0, sizeof(uint), device | EDSDK.EvfOutputDevice_NormalTFT);
				}
			}
			//Set a wait, because it is also called for the mode setting dialog box.
			System.Threading.Thread.Sleep(200);

			if (err != EDSDK.EDS_ERR_OK)
			{
				if (err == EDSDK.EDS_ERR_DEVICE_BUSY)
				{
					model.notifyWarning(new WarningEventArgs(err));
				}
				else
				{
					model.notifyError(new ErrorEventArgs(err));
				}
			}

			base.LastError = err;

			return true;
		}
	}

	/// <summary>
	/// Class SetDevelopParamCommand.
	/// </summary>
	class SetDevelopParamCommand : CameraCommand
	{
		/// <summary>
		/// The white balance
		/// </summary>
		private int whiteBalance;
		/// <summary>
		/// The color temperature
		/// </summary>
		private uint colorTemp;
		/// <summary>
		/// The custom white balance
		/// </summary>
		private byte[] customWhiteBalance;
		/// <summary>
		/// The white balance shift
		/// </summary>
		private int[] whiteBalanceShift;
		/// <summary>
		/// The picture style
		/// </summary>
		private uint pictureStyle;
		/// <summary>
		/// The user set picture style
		/// </summary>
		private uint userSetPictureStyle;
		/// <summary>
		/// The contrast
		/// </summary>
		private int contrast;
		/// <summary>
		/// The shapeness
		/// </summary>
		private uint shapeness;
		/// <summary>
		/// The saturation
		/// </summary>
		private int saturation;
		/// <summary>
		/// The color tone
		/// </summary>
		private int colorTone;
		/// <summary>
		/// The filter effect
		/// </summary>
		private uint filterEffect;
		/// <summary>
		/// The toning effect
		/// </summary>
		private uint toningEffect;
		/// <summary>
		/// The picture style data
		/// </summary>
		private byte[] pictureStyleData;
		/// <summary>
		/// The color space
		/// </summary>
		private uint colorSpace;

		/// <summary>
		/// Gets or sets the white balance.
		/// </summary>
		/// <value>The white balance.</value>
		public int WhiteBalance 
		{ 
			get { return whiteBalance; } 
			set { whiteBalance = value;} 
		}
		/// <summary>
		/// Gets or sets the color temp.
		/// </summary>
		/// <value>The color temp.</value>
		public uint ColorTemp
		{ 
			get { return colorTemp; } 
			set { colorTemp = value;} 
		}
		/// <summary>
		/// Gets or sets the custom white balance.
		/// </summary>
		/// <value>The custom white balance.</value>
		public byte[] CustomWhiteBalance
		{ 
			get { return customWhiteBalance; } 
			set { customWhiteBalance = value;} 
		}
		/// <summary>
		/// Gets or sets the white balance shift.
		/// </summary>
		/// <value>The white balance shift.</value>
		public int[] WhiteBalanceShift
		{ 
			get { return whiteBalanceShift; } 
			set { whiteBalanceShift = value;} 
		}
		/// <summary>
		/// Gets or sets the picture style.
		/// </summary>
		/// <value>The picture style.</value>
		public uint PictureStyle
		{ 
			get { return pictureStyle; } 
			set { pictureStyle = value;} 
		}

		/// <summary>
		/// Gets or sets the user set picture style.
		/// </summary>
		/// <value>The user set picture style.</value>
		public uint UserSetPictureStyle
		{ 
			get { return userSetPictureStyle; }
			set { userSetPictureStyle = value;} 
		}

		/// <summary>
		/// Gets or sets the contrast.
		/// </summary>
		/// <value>The contrast.</value>
		public int Contrast
		{ 
			get { return contrast; } 
			set { contrast = value;} 
		}
		/// <summary>
		/// Gets or sets the shapeness.
		/// </summary>
		/// <value>The shapeness.</value>
		public uint Shapeness
		{ 
			get { return shapeness; } 
			set { shapeness = value;} 
		}
		/// <summary>
		/// Gets or sets the saturation.
		/// </summary>
		/// <value>The saturation.</value>
		public int Saturation
		{ 
			get { return saturation; } 
			set { saturation = value;} 
		}
		/// <summary>
		/// Gets or sets the color tone.
		/// </summary>
		/// <value>The color tone.</value>
		public int ColorTone
		{ 
			get { return colorTone; } 
			set { colorTone = value;} 
		}
		/// <summary>
		/// Gets or sets the filter effect.
		/// </summary>
		/// <value>The filter effect.</value>
		public uint FilterEffect
		{ 
			get { return filterEffect; } 
			set { filterEffect = value;} 
		}
		/// <summary>
		/// Gets or sets the toning effect.
		/// </summary>
		/// <value>The toning effect.</value>
		public uint ToningEffect
		{ 
			get { return toningEffect; } 
			set { toningEffect = value;} 
		}
		/// <summary>
		/// Gets or sets the picture style data.
		/// </summary>
		/// <value>The picture style data.</value>
		public byte[] PictureStyleData
		{ 
			get { return pictureStyleData; } 
			set { pictureStyleData = value;} 
		}
		/// <summary>
		/// Gets or sets the color space.
		/// </summary>
		/// <value>The color space.</value>
		public uint ColorSpace 
		{ 
			get { return colorSpace; } 
			set { colorSpace = value; } 
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="SetDevelopParamCommand"/> class.
		/// </summary>
		/// <param name="model">The model.</param>
		public SetDevelopParamCommand(CameraModel model) : base(model)
		{
		}

		/// <summary>
		/// command action
		/// </summary>
		/// <returns></returns>
		public override bool execute()
		{
			var err = EDSDK.EDS_ERR_OK;
			
			// White balance is written first, and each later step runs only if everything before
			// it succeeded. The first error therefore stops the sequence and is the one reported.
			err = EDSDK.EdsSetPropertyData(model.Camera, EDSDK.PropID_WhiteBalance, 0, sizeof(int), whiteBalance);

			if (err == EDSDK.EDS_ERR_OK)
			{
				// White balance values 9 and 24 to 26 carry a colour temperature, and each writes
				// it to a different property id. Other values write no temperature.
				switch (whiteBalance)
				{
					case 9:
						err = EDSDK.EdsSetPropertyData(model.Camera, EDSDK.PropID_ColorTemperature, 0, sizeof(uint), ColorTemp);
						break;
					case 24:
						err = EDSDK.EdsSetPropertyData(model.Camera, EDSDK.PropID_ColorTemperature2, 0, sizeof(uint), ColorTemp);
						break;
					case 25:
						err = EDSDK.EdsSetPropertyData(model.Camera, EDSDK.PropID_ColorTemperature3, 0, sizeof(uint), ColorTemp);
						break;
					case 26:
						err = EDSDK.EdsSetPropertyData(model.Camera, EDSDK.PropID_ColorTemperature4, 0, sizeof(uint), ColorTemp);
						break;
					default:
						break;
				}
			}
			//In the condition PropID_WhiteBalance setting fails, 
			//it does not execute after it.
			if (err == EDSDK.EDS_ERR_OK)
			{
				// The shift is sent as two 4-byte ints, so whiteBalanceShift must hold at least
				// two elements.
				err = EDSDK.EdsSetPropertyData(model.Camera, EDSDK.PropID_WhiteBalanceShift, 0, 4 * 2, whiteBalanceShift);
			}

			// Custom white balance data is only sent for these white balance values, with the
			// value itself as the property parameter. CustomWhiteBalance must not be null in these
			// cases.
			if (err == EDSDK.EDS_ERR_OK
				&& (whiteBalance == 10 || whiteBalance == 11 || whiteBalance == 12 || whiteBalance == 20 || whiteBalance == 21))
			{
				err = EDSDK.EdsSetPropertyData(model.Camera, EDSDK.PropID_CustomWBData, WhiteBalance, CustomWhiteBalance.Length, CustomWhiteBalance);
			}

			if (err == EDSDK.EDS_ERR_OK)
			{
				err = EDSDK.EdsSetPropertyData(model.Camera, EDSDK.PropID_PictureStyle, 0, sizeof(uint), PictureStyle);
			}

			if (err == EDSDK.EDS_ERR_OK)
			{
				var desc = new EDSDK.EdsPictureStyleDesc();

				desc.sharpness = Shapeness;
				desc.contrast = Contrast;
				desc.colorTone = ColorTone;
				desc.saturation = Saturation;
				desc.filterEffect = FilterEffect;
				desc.toningEffect = ToningEffect;

				// The style description is written with the picture style as its parameter, so it
				// applies to the style selected just before.
				err = EDSDK.EdsSetPropertyData(model.Camera, EDSDK.PropID_PictureStyleDesc, (int)pictureStyle, Marshal.SizeOf(desc), desc);
			}

			if (err == EDSDK.EDS_ERR_OK)
			{
				if ((pictureStyle == EDSDK.PictureStyle_User1)
						|| (pictureStyle <= EDSDK.PictureStyle_User2)
						|| (pictureStyle <= EDSDK.PictureStyle_User3))
				{
					err = EDSDK.EdsSetPropertyData(model.Camera, EDSDK.PropID_PictureStyle, (int)PictureStyle, sizeof(uint), UserSetPictureStyle);
					if (err == EDSDK.EDS_ERR_OK)
					{
						// User-defined styles 65, 66 and 67 also upload PictureStyleData, which
						// must not be null for them.
						if ((userSetPictureStyle == 65u)
							|| (userSetPictureStyle == 66u)
							|| (userSetPictureStyle == 67u)
							)
						{
							err = EDSDK.EdsSetPropertyData(model.Camera, EDSDK.PropID_PictureStyleUserDef_MonoF2_23, (int)PictureStyle, PictureStyleData.Length, PictureStyleData);
						}
					}
				}
			}

			if (err == EDSDK.EDS_ERR_OK)
			{
				// Colour space is written last, after all white balance and picture style steps
				// have succeeded.
				err = EDSDK.EdsSetPropertyData(model.Camera, EDSDK.PropID_ColorSpace, 0, sizeof(uint), ColorSpace);
			}

			if (err != EDSDK.EDS_ERR_OK)
			{
				if (err == EDSDK.EDS_ERR_DEVICE_BUSY)
				{
					model.notifyWarning(new WarningEventArgs(err));
				}
				else
				{
					model.notifyError(new ErrorEventArgs(err));
				}
			}
			base.LastError = err;

			return true;
		}
	}

	/// <summary>
	/// Class SetDownloadSequenceStatusCommand.
	/// </summary>
	class SetDownloadSequenceStatusCommand : CameraCommand
	{
		/// <summary>
		/// The b start
		/// </summary>
		bool bStart;
		private SetDownloadSequenceEventArgs e;

		/// <summary>
		/// Initializes a new instance of the <see cref="SetDownloadSequenceStatusCommand"/> class.
		/// </summary>
		/// <param name="model">The model.</param>
		/// <param name="inbStart">if set to <c>true</c> [inb start].</param>
		public SetDownloadSequenceStatusCommand(CameraModel model, bool inbStart, SetDownloadSequenceEventArgs e) : base(model)
		{
			bStart = inbStart;
			this.e = e;
		}

		/// <summary>
		/// command action
		/// </summary>
		/// <returns></returns>
		public override bool execute()
		{
			var err = EDSDK.EDS_ERR_OK;

			if (bStart)
			{
				err = model.StartDownloadSequence();
				// Succeed is set before any notification is raised, so handlers already see the
				// outcome.
				e.Succeed = err == EDSDK.EDS_ERR_OK;

				if (err != EDSDK.EDS_ERR_OK)
				{
					if (err == EDSDK.EDS_ERR_DEVICE_BUSY)
					{
						model.notifyWarning(new WarningEventArgs(err));
						// A busy camera at sequence start gets a 200 ms pause after the warning.
						// The end path does not wait.
						System.Threading.Thread.Sleep(200);
					}
					else
					{
						model.notifyError(new ErrorEventArgs(err));
					}
				}
			}
			else
			{
				err = model.EndDownloadSequence();
				e.Succeed = err == EDSDK.EDS_ERR_OK;
				if (err != EDSDK.EDS_ERR_OK)
				{
					if (err == EDSDK.EDS_ERR_DEVICE_BUSY)
					{
						model.notifyWarning(new WarningEventArgs(err));
					}
					else
					{
						model.notifyError(new ErrorEventArgs(err));
					}
				}
			}

			base.LastError = err;

			return true;
		}

		/// <summary>
		/// Gets the type of the command.
		/// </summary>
		/// <value>The type of the command.</value>
		public override CommandType CommandType
		{
			get
			{
				return CommandType.UILock;
			}
		}
	}

	/// <summary>
	/// Class SetManipulationToggleImageSideCommand.
	/// </summary>
	class SetManipulationToggleImageSideCommand : CameraCommand
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SetManipulationToggleImageSideCommand"/> class.
		/// </summary>
		/// <param name="model">The model.</param>
		public SetManipulationToggleImageSideCommand(CameraModel model) : base(model)
		{
		}

		/// <summary>
		/// command action
		/// </summary>
		/// <returns></returns>
		public override bool execute()
		{
			var err = EDSDK.EDS_ERR_OK;

			// Every failure here is reported as a warning, never as an error.
			err = EDSDK.EdsSendCommand(model.Camera, EDSDK.CameraCommand_PopeyeManipulationCommand, (int)EDSDK.PopeyeManipulationCommand.ToggleImageSide);
			if (err != EDSDK.EDS_ERR_OK)
			{
				model.notifyWarning(new WarningEventArgs(err));
			}

			base.LastError = err;

			return true;
		}
	}

	/// <summary>
	/// Class SetPcLVFlavorEditParam.
	/// </summary>
	class SetPcLVFlavorEditParam : CameraCommand
	{
		/// <summary>
		/// The e
		/// </summary>
		private PCLVFlavorEditParamEventArg e;

		/// <summary>
		/// Initializes a new instance of the <see cref="SetPcLVFlavorEditParam" /> class.
		/// </summary>
		/// <param name="model">The model.</param>
		/// <param name="e">The e.</param>
		public SetPcLVFlavorEditParam(CameraModel model, PCLVFlavorEditParamEventArg e) : base(model)
		{
			this.e = e;
		}

		/// <summary>
		/// command action
		/// </summary>
		/// <returns></returns>
		public override bool execute()
		{
			var err = EDSDK.EDS_ERR_OK;
			if (err == EDSDK.EDS_ERR_OK)
			{
				// Data and Size are passed straight through to the model. Failures are reported as
				// warnings.
				err = model.SetPcLVFlavorEditParam(e.Param, e.Data, (uint)e.Size);
			}

			if (err != EDSDK.EDS_ERR_OK)
			{
				model.notifyWarning(new WarningEventArgs(err));
			}

			base.LastError = err;

			return true;
		}
	}

	/// <summary>
	/// Class SetPcLVFlavorEditMode.
	/// </summary>
	class SetPcLVFlavorEditMode : CameraCommand
	{
		/// <summary>
		/// The parameter
		/// </summary>
		int param;

		/// <summary>
		/// The mode
		/// </summary>
		uint mode;

		/// <summary>
		/// Initializes a new instance of the <see cref="SetPcLVFlavorEditMode" /> class.
		/// </summary>
		/// <param name="model">The model.</param>
		/// <param name="param">The parameter.</param>
		/// <param name="mode">The mode.</param>
		public SetPcLVFlavorEditMode(CameraModel model, int param, uint mode) : base(model)
		{
			this.param = param;
			this.mode = mode;
		}

		/// <summary>
		/// command action
		/// </summary>
		/// <returns></returns>
		public override bool execute()
		{
			var err = EDSDK.EDS_ERR_OK;
			if (err == EDSDK.EDS_ERR_OK)
			{
				// Failures are reported as warnings only.
				err = model.SetPcLVFlavorEditMode(param, mode);
			}

			if (err != EDSDK.EDS_ERR_OK)
			{
				model.notifyWarning(new WarningEventArgs(err));
			}

			base.LastError = err;

			return true;
		}
	}

	/// <summary>
	/// Class SimpleDownloadObjectCommand.
	/// </summary>
	class SimpleDownloadObjectCommand : CameraCommand
	{
		/// <summary>
		/// The e
		/// </summary>
		private ObjectEventArgs e;

		/// <summary>
		/// Initializes a new instance of the <see cref="SimpleDownloadObjectCommand"/> class.
		/// </summary>
		/// <param name="model">The model.</param>
		/// <param name="e">The e.</param>
		public SimpleDownloadObjectCommand(CameraModel model, ObjectEventArgs e) : base(model)
		{
			this.e = e;
		}

		/// <summary>
		/// command action
		/// </summary>
		/// <returns></returns>
		public override bool execute()
		{
			var err = EDSDK.EDS_ERR_OK;
			var stream = IntPtr.Zero;

			// Retrieve image information
			EDSDK.EdsDirectoryItemInfo dirItemInfo = new EDSDK.EdsDirectoryItemInfo();
			err = EDSDK.EdsGetDirectoryItemInfo(e.Object, out dirItemInfo);

			// The target folder is created before the file stream is opened. A path with no
			// directory part is used as it is.
			var directory = System.IO.Path.GetDirectoryName(e.PathName);
			if (directory.Length != 0)
			{
				if (!System.IO.File.Exists(directory))
				{
					System.IO.Directory.CreateDirectory(directory);
				}
			}

			//Create File Stream
			if (err == EDSDK.EDS_ERR_OK)
			{
				// CreateAlways overwrites an existing file at PathName.
				err = EDSDK.EdsCreateFileStream(e.PathName, EDSDK.EdsFileCreateDisposition.CreateAlways, EDSDK.EdsAccess.ReadWrite, out stream);
			}

			if (err == EDSDK.EDS_ERR_OK)
			{
				// The whole object is downloaded in one call, using the size from its directory
				// info.
				err = EDSDK.EdsDownload(e.Object, dirItemInfo.Size, stream);
			}

			// The stream is released whether or not the download succeeded, so a failed download
			// can leave a partial file on disk.
			if (stream != IntPtr.Zero)
			{
				EDSDK.EdsRelease(stream);
				stream = IntPtr.Zero;
			}

			if (err == EDSDK.EDS_ERR_OK)
			{
				// Completion is only announced after the stream is released, so the file is closed
				// when listeners open it.
				model.notifyDownloadCompleteSimple(new DownloadEventArgs(e.PathName, new ObjectItemInfo(e.Object, dirItemInfo), DownloadEventArgs.DownloadSource.None));
			}

			if (err != EDSDK.EDS_ERR_OK)
			{
				model.notifyError(new ErrorEventArgs(err));
			}

			return true;
		}
	}

	/// <summary>
	/// Class DeleteDirectoryItemCommand.
	/// </summary>
	class DeleteDirectoryItemCommand : CameraCommand
	{
		/// <summary>
		/// The e
		/// </summary>
		private ObjectEventArgs e;

		/// <summary>
		/// Initializes a new instance of the <see cref="DeleteDirectoryItemCommand"/> class.
		/// </summary>
		/// <param name="model">The model.</param>
		/// <param name="e">The e.</param>
		public DeleteDirectoryItemCommand(CameraModel model, ObjectEventArgs e) : base(model)
		{
			this.e = e;
		}

		/// <summary>
		/// command action
		/// </summary>
		/// <returns></returns>
		public override bool execute()
		{

			// The item is deleted on the camera. Failures are reported as errors.
			var err = EDSDK.EdsDeleteDirectoryItem(e.Object);
			if (err != EDSDK.EDS_ERR_OK)
			{
				model.notifyError(new ErrorEventArgs(err));
			}

			base.LastError = err;

			return true;
		}
	}

	/// <summary>
	/// SpecialPropertyの取得
	/// </summary>
	class GetSpecialPropertyCommand : CameraCommand
	{
		private SpecialPropertyChangedEventArgs e;

		/// <summary>
		/// SpecialPropertyの取得
		/// </summary>
		/// <param name="model">カメラモデル</param>
		/// <param name="e">SpecialPropertyの取得</param>
		public GetSpecialPropertyCommand(CameraModel model, SpecialPropertyChangedEventArgs e) : base(model)
		{
			this.e = e;
		}

		/// <summary>
		/// command action
		/// </summary>
		/// <returns></returns>
		public override bool execute()
		{
			var err = EDSDK.EDS_ERR_OK;
			var bLock = false;
			if (err == EDSDK.EDS_ERR_OK)
			{
				// The camera is locked only for the duration of the property access. It is
				// unlocked only when the lock was actually taken.
				err = model.TemporaryLock();
			}
			if (err == EDSDK.EDS_ERR_OK)
			{
				bLock = true;
			}

			if (err == EDSDK.EDS_ERR_OK)
			{
				err = model.DownloadSpecialProperty(e.SpecialProperty);
			}
			if (bLock)
			{
				model.TemporaryUnLock();
			}

			// EDS_ERR_NOT_SUPPORTED is not reported to the user, but it is still stored in
			// LastError.
			switch (err)
			{
				case EDSDK.EDS_ERR_OK:
				case EDSDK.EDS_ERR_NOT_SUPPORTED:
					break;
				default:
					if (err == EDSDK.EDS_ERR_DEVICE_BUSY)
					{
						model.notifyWarning(new WarningEventArgs(err));
					}
					else
					{
						model.notifyError(new ErrorEventArgs(err));
					}
					break;
			}

			base.LastError = err;

			return true;
		}
	}

	/// <summary>
	/// SpecialPropertyの設定
	/// </summary>
	class SetSpecialPropertyCommand : CameraCommand
	{
		private SpecialPropertyChangedEventArgs e;

		/// <summary>
		/// SpecialPropertyの設定
		/// </summary>
		/// <param name="model">カメラモデル</param>
		/// <param name="e">SpecialPropertyの設定</param>
		public SetSpecialPropertyCommand(CameraModel model, SpecialPropertyChangedEventArgs e) : base(model)
		{
			this.e = e;
		}

		/// <summary>
		/// command action
		/// </summary>
		/// <returns></returns>
		public override bool execute()
		{
			var err = EDSDK.EDS_ERR_OK;
			var bLock = false;
			if (err == EDSDK.EDS_ERR_OK)
			{
				// The same lock and unlock rule applies as when reading a special property.
				err = model.TemporaryLock();
			}
			if (err == EDSDK.EDS_ERR_OK)
			{
				bLock = true;
			}

			if (err == EDSDK.EDS_ERR_OK)
			{
				err = model.UploadSpecialProperty(e.SpecialProperty, e.Size, e.Data);
			}
			if (bLock)
			{
				model.TemporaryUnLock();
			}

			// An unsupported property is silently accepted here too. Busy becomes a warning and
			// anything else an error.
			switch (err)
			{
				case EDSDK.EDS_ERR_OK:
				case EDSDK.EDS_ERR_NOT_SUPPORTED:
					break;
				default:
					if (err == EDSDK.EDS_ERR_DEVICE_BUSY)
					{
						model.notifyWarning(new WarningEventArgs(err));
					}
					else
					{
						model.notifyError(new ErrorEventArgs(err));
					}
					break;
			}

			base.LastError = err;

			return true;
		}
	}

	/// <summary>
	/// Class SetSaveModeCommand.
	/// </summary>
	class SetSaveModeCommand : SetPropertyCommand
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SetSaveModeCommand"/> class.
		/// </summary>
		/// <param name="model">The model.</param>
		public SetSaveModeCommand(CameraModel model, uint saveTo) : base(model, new PropertyChangedEventArgs(EDSDK.PropID_SaveTo, 0, sizeof(uint), saveTo))
		{
		}

		/// <summary>
		/// command action
		/// </summary>
		/// <returns></returns>
		public override bool execute()
		{
			var err = EDSDK.EDS_ERR_OK;
			// The base class uploads the SaveTo value, and its LastError decides whether the
			// follow-up runs.
			base.execute();
			err = LastError;

			if (err == EDSDK.EDS_ERR_OK)
			{
				// When images are also or only saved to the host, the camera waits 300 ms and is
				// then told the host capacity. An error from that step replaces the upload result.
				if (((uint)Data == EDSDK.kEdsSaveTo_Card_Host_Both) || ((uint)Data == EDSDK.kEdsSaveTo_Host_Only))
				{
					System.Threading.Thread.Sleep(300);
					var capacityCommand = new SendCapacityCommand(model, 0, true);
					capacityCommand.execute();
					err = capacityCommand.LastError;
				}
			}
			base.LastError = err;

			return true;
		}
	}

	/// <summary>
	/// Class CaptureEndCommand.
	/// </summary>
	public class CaptureEndCommand : CameraCommand
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CaptureEndCommand"/> class.
		/// </summary>
		/// <param name="model">The model.</param>
		public CaptureEndCommand(CameraModel model) : base(model)
		{
		}

		/// <summary>
		/// command action
		/// </summary>
		/// <returns></returns>
		public override bool execute()
		{
			LastError = EDSDK.EDS_ERR_OK;
			// Returns false while the take-picture bit is set in JobStatus, and true once it has
			// cleared. LastError is always OK.
			return (model.JobStatus & Define.JOB_STATUS_TAKEPICTURE) == 0;
		}
	}

	/// <summary>Values the live view and command classes of this file compare with.</summary>
	internal static class Define
	{
		/// <summary>AppSettings.LvResolution: the live view sizes a camera can send.</summary>
		public const uint SELNEVEL_LV_RESOLUTION_ID_L = (uint)CameraModel.LV_RESOLUTION.SZ_720_1080;
		public const uint SELNEVEL_LV_RESOLUTION_ID_FHD = (uint)CameraModel.LV_RESOLUTION.FULL;
		/// <summary>JobStatus bit set while the camera takes a picture.</summary>
		public const uint JOB_STATUS_TAKEPICTURE = 1;
		/// <summary>Application warning (after 0x100C1..0x100C5): manual white balance refused while a VR lens shoots monochrome.</summary>
		public const uint EDS_ERR_OLIVE_DURING_MONOCHROME_MODE = 0x100C6;
	}
}
