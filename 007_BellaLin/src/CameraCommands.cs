using EDSDKLib;

namespace BellaLin
{
	/// <summary>
	/// AF on (1) or off (0) from the live view: the shutter button is held half pressed or let
	/// go; the listeners get the result through AfOnResult.
	/// </summary>
	internal class DoAfCommand : CameraCommand
	{
		private readonly int param;

		public DoAfCommand(CameraModel model, int param) : base(model)
		{
			this.param = param;
		}

		public override bool execute()
		{
			int button = (param == 1) ? EDSDK.CameraCommand_ShutterButton_Halfway : EDSDK.CameraCommand_ShutterButton_OFF;
			uint err = EDSDK.EdsSendCommand(model.Camera, EDSDK.CameraCommand_PressShutterButton, button);
			if (err == EDSDK.EDS_ERR_OK)
			{
				model.IsAFOn = (param == 1);
			}
			else
			{
				notify(err);
			}
			model.notifyAfOnResult(new VirtualCameraEventArgs(param));
			LastError = err;
			return true;
		}

		/// <summary>Busy is reported as a warning, other failures as errors.</summary>
		protected void notify(uint err)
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

	/// <summary>Reads one display item (GetDispInfo raises DispInfoChanged).</summary>
	internal class GetDispInfoCommand : CameraCommand
	{
		private readonly DispInfoChangedEventArgs e;

		public GetDispInfoCommand(CameraModel model, DispInfoChangedEventArgs e) : base(model)
		{
			this.e = e;
		}

		public override bool execute()
		{
			LastError = model.GetDispInfo(e.DispInfoID);
			return true;
		}
	}

	/// <summary>Asks the camera to start (0) or stop (1) sending its level (roll and pitch).</summary>
	internal class RequestRollingPitchingLevelCommand : CameraCommand
	{
		private readonly int onOff;

		public RequestRollingPitchingLevelCommand(CameraModel model, int onOff) : base(model)
		{
			this.onOff = onOff;
		}

		public override bool execute()
		{
			LastError = model.RequestRollingPitchinLevel(onOff);
			return true;
		}
	}

	/// <summary>Moves the live view focus frame to a point.</summary>
	internal class SetFramePointCommand : CameraCommand
	{
		private readonly FramePointEventArgs e;

		public SetFramePointCommand(CameraModel model, FramePointEventArgs e) : base(model)
		{
			this.e = e;
		}

		public override bool execute()
		{
			LastError = model.SetFramePoint(e.FramePoint);
			return true;
		}
	}
}
