/*
 * Clears the model's CaptrueClosing flag, tells listeners that capture has closed, and reports
 * success with LastError 0.
 */
using System;

namespace BellaLin
{
	/// <summary>
	/// Capture Win close Command.
	/// </summary>
	public class CaptureClosedCommand : CameraCommand
	{
		public CaptureClosedCommand(CameraModel model)
			: base(model)
		{
		}

		public override bool execute()
		{
			model.CaptrueClosing = false;
			model.notifyCaptureClosed(EventArgs.Empty);

			LastError = 0;
			return true;
		}
	}
}
