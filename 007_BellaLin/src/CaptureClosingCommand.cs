/*
 * Sets the model's CaptrueClosing flag, tells listeners that capture is closing, and reports
 * success with LastError 0.
 */
using System;

namespace BellaLin
{
	/// <summary>
	/// Capture Win close start Command.
	/// </summary>
	public class CaptureClosingCommand : CameraCommand
	{
		public CaptureClosingCommand(CameraModel model)
			: base(model)
		{
		}

		public override bool execute()
		{
			model.CaptrueClosing = true;
			model.notifyCaptureClosing(EventArgs.Empty);
			LastError = 0;
			return true;
		}
	}
}
