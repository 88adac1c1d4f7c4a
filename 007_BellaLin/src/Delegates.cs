/*
 * Declares the event signatures the program's publishers and subscribers share. Each delegate
 * takes the raising object as sender plus one event-argument type, following the standard .NET
 * event pattern, so a handler compiles against only the event whose argument type it expects.
 */
using Microsoft.VisualBasic.ApplicationServices;

namespace BellaLin
{
	public delegate void ReceivedFromPSEEventHandler(object sender, ReceivedEventFromPSEArgs e);
	public delegate void SendCommandEventHandler(object sender, SendCommandEventArgs e);
	public delegate void SetDownloadSequenceEventHandler(object sender, SetDownloadSequenceEventArgs e);
	public delegate void SpecialPropertyChangedEventHandler(object sender, SpecialPropertyChangedEventArgs e);
	/// <summary>
	/// StartupNextInstanceEventArgs comes from the imported
	/// Microsoft.VisualBasic.ApplicationServices namespace, which is why the using directive is
	/// needed.
	/// </summary>
	public delegate void StartupNextInstanceEventHandler(object sender, StartupNextInstanceEventArgs e);
	public delegate void StateEventHandler(object sender, StateEventArgs e);
	public delegate void StatusChangedEventHandler(object sender, StatusChangedEventArgs e);
	public delegate void StringEventHandler(object sender, StringEventArgs e);
	public delegate void TakePictureResultEventHandler(object sender, TakePictureResultEventArgs e);
	public delegate void TimerShootingEventHandler(object sender, TimerShootingEventArgs e);
	public delegate void TimerSettingReadyEventHandler(object sender, TimerSettingReadyEventArgs e);
	public delegate void UILockedEventHandler(object sender, UILockedEventArgs e);
	public delegate void VirtualCameraEventHandler(object sender, VirtualCameraEventArgs e);
	public delegate void VolumeInfoChangedEventHandler(object sender, VolumeInfoChangedEventArgs e);
	public delegate void WarningEventHandler(object sender, WarningEventArgs e);
	public delegate void WillSoonShutDownEventHandler (object sender, WillSoonShutDownEventArgs e);
}
