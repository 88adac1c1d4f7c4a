/*
 * Maps string-named actions to camera commands and hands each command to a Processor by assigning
 * its Command property; actions that only report state call CameraModel notifications directly.
 * Every actionPerformed call first raises ActionPerformedMonitor, then either stores a command,
 * optionally wiring a completion callback, or acts inline. actionPerformedSync runs the same path
 * and blocks on a ManualResetEvent until the command's Complete callback delivers an error code
 * into a shared field. CameraEventListener feeds SDK events in through the same entry point, so
 * user requests and camera events reach the same Processor.
 */
using System;
using EDSDKLib;

namespace BellaLin
{
    public class CameraController
    {
        public delegate void ActionPerformedMonitorHandler(string action, EventArgs e);
        /// <summary>
        /// Raised synchronously with every action name and argument before dispatch, including
        /// names that match no case.
        /// </summary>
        public event ActionPerformedMonitorHandler ActionPerformedMonitor;

        // Action names of actionPerformed, for the callers that name them by constant.
        public const string GETPROPERTY_COMMAND = "getproperty";
        public const string SETPROPERTY_COMMAND = "setproperty";
        public const string SENDEVFCOMMAND_COMMAND = "SendEvfCommand";
        public const string SETFRAMEPOINT_COMMAND = "setFramePoint";
        public const string WARNING_COMMAND = "Warning";
        public const string UN_LOCK_INTERFACE_COMMAND = "UIUnLock";

        CameraModel model;
        Processor processor;
        /// <summary>
        /// Holds the event of the latest actionPerformedSync call; completeCallback signals
        /// whichever event is stored here and writes err for that caller to read.
        /// </summary>
        System.Threading.ManualResetEvent completeEvent = null;
        uint err = 0;
        /// <summary>
        /// Set by StoreAsync only when a callback is attached. actionPerformedSync clears it before
        /// dispatch and waits only if it became true, because inline cases never fire a callback.
        /// </summary>
        bool commandStored = false;

        /// <summary>
        /// The processor's three fixed commands are each bound to the model passed here.
        /// </summary>
        public CameraController(CameraModel model)
        {
            this.model = model;
            this.processor = new Processor();
            this.processor.CaptureClosedCommand = new CaptureClosedCommand(model);
            this.processor.CaptureEndCommand = new CaptureEndCommand(model);
            this.processor.TerminateCommand = new TerminateCommand(model);
        }


        /// <summary>
        /// Replacing the model through this setter does not change the model held by the
        /// processor's three fixed commands.
        /// </summary>
        internal CameraModel CameraModel
        {
            get { return this.model; }
            set { this.model = value; }
        }

        private void StoreAsync(CameraCommand command)
        {
            // Assigning Processor.Command is the hand-off point; this overload attaches no
            // callback and leaves commandStored unchanged.
            this.processor.Command = command;
        }

        /// <summary>
        /// With a null callback the command is stored without touching Complete or commandStored.
        /// </summary>
        private void StoreAsync(CameraCommand command, System.AsyncCallback callback)
        {
            if (callback != null)
            {
                command.Complete += callback;
                commandStored = true;
            }
            this.processor.Command = command;
        }


        public void actionPerformed(string action, EventArgs e)
        {
            // Fire-and-forget form: no completion callback is attached, so commandStored stays as
            // it was.
            this.actionPerformed(action, e, null);
        }

        /// <summary>
        /// Each case casts e to the type it expects, so passing the wrong EventArgs subclass throws
        /// InvalidCastException. Unknown names reach only the monitor and are otherwise ignored.
        /// Inline cases run on the caller's thread and never invoke callback.
        /// </summary>
        public void actionPerformed(string action, EventArgs e, AsyncCallback callback)
        {

			if (ActionPerformedMonitor != null)
			{
				ActionPerformedMonitor(action, e);
			}

            switch (action)
            {
                case "opensession":
                    {
                        this.StoreAsync(new OpenSessionCommand(model), callback);
                    }
                    break;
                case "closesession":
                    {
                        this.StoreAsync(new CloseSessionCommand(model), callback);
                    }
                    break;
                case "shutdown":
                    // The session is marked closed before listeners are notified, so handlers
                    // already see IsOpenSessioned as false.
                    model.IsOpenSessioned = false;
                    model.notifyShutDown(EventArgs.Empty);
                    break;
                case "takepicture":
                    this.StoreAsync(new TakePictureCommand(model), callback);
                    break;
                case "ExtendShutDownTimer":
                    this.StoreAsync(new ExtendShutDownTimerCommand(model), callback);
                    break;
                case "getVolumeInfo":
                    // getVolumeInfo passes EventArgs.Empty, while volumeInfoChange forwards the
                    // event's own args, which carry the changed object.
                    this.StoreAsync(new GetVolumeInfoCommand(model, EventArgs.Empty), callback);
                    break;
                case "volumeInfoChange":
                    this.StoreAsync(new GetVolumeInfoCommand(model, e), callback);
                    break;
                case "download":
                    this.StoreAsync(new DownloadCommand(model, (ObjectEventArgs)e), callback);
                    break;
                case "downloadDT":
                    this.StoreAsync(new DirectTransferCommand(model, (ObjectEventArgs)e), callback);
                    break;
                case "CancelTransferDT":
                    // Handled inline: Cancel is set only while Disp4GBMsg is false, and Disp4GBMsg
                    // is then cleared either way. For example, if Disp4GBMsg is true, Cancel is
                    // unchanged and the flag becomes false. No command takes the event's object
                    // reference, so it is released here.
                    if (!DirectTransferCommand.Disp4GBMsg)
                    {
                        DirectTransferCommand.Cancel = true;
                    }
                    DirectTransferCommand.Disp4GBMsg = false;
                    nint tmpObject = ((ObjectEventArgs)e).Object;
                    if (tmpObject != IntPtr.Zero) { 
                        EDSDK.EdsRelease(tmpObject);
                        tmpObject = IntPtr.Zero;
                    }
                    break;
                case "getproperty":
                    this.StoreAsync(new GetPropertyCommand(model, (PropertyChangedEventArgs)e), callback);
                    break;
                case "getpropertydesc":
                    this.StoreAsync(new GetPropertyDescCommand(model, (PropertyDescChangedEventArgs)e), callback);
                    break;
                case "getpropertydescex":
                    this.StoreAsync(new GetPropertyDescExCommand(model, (PropertyDescExChangedEventArgs)e), callback);
                    break;
                case "setproperty":
                    this.StoreAsync(new SetPropertyCommand(model, (PropertyChangedEventArgs)e), callback);
                    break;
                case "EnterDirectTransferMode":
                    this.StoreAsync(new DirectTransferModeCommand(model, true), callback);
                    break;
                case "ExitDirectTransferMode":
                    this.StoreAsync(new DirectTransferModeCommand(model, false), callback);
                    break;
                case "UILock":
                    this.StoreAsync(new UILockCommand(model, true, (UILockedEventArgs)e), callback);
                    break;
                case "UIUnLock":
                    this.StoreAsync(new UILockCommand(model, false, (UILockedEventArgs)e), callback);
                    break;
                case "terminate":
                    // terminate only clears Processor.Active; join also sets Terminate and then
                    // blocks the calling thread in join.
                    this.processor.Active = false;
                    break;
                case "join":
                    this.processor.Terminate = true;
                    this.processor.join();
                    break;
                case "WillSoonShutDown":
                    model.notifyWillSoonShutDown((WillSoonShutDownEventArgs)e);
                    break;
                case "ShutDownTimerUpdate":
                    model.notifyShutDownTimerUpdate(EventArgs.Empty);
                    break;
                case "Warning":
                    model.notifyWarning((WarningEventArgs)e);
                    break;

                case "StartLiveView":
                    // HDR raw colour is on only when Hdr2gSetting is 1, the saved FitViewLocation
                    // passes IsHdrSupport, and the model ID is neither of the two listed. For
                    // example, Hdr2gSetting 1 with a supported location and any other ID gives
                    // true; Hdr2gSetting 0 gives false without checking the location.
                    bool bIsUseHDR3aRawColor = false;
                   if ((model.Hdr2gSetting == 1) && EdsHDRView.IsHdrSupport(BellaLin.Properties.Settings.Default.FitViewLocation))
                   {

                       if ((model.ModelID == 2147484952u) || (model.ModelID == 1073742375u))
                       {
                           bIsUseHDR3aRawColor = false;
                       }
                       else
                       {
                           bIsUseHDR3aRawColor = true;
                       }
                   }
                    this.StoreAsync(new StartEvfCommand(model, bIsUseHDR3aRawColor), callback);
                    break;
                case "EndLiveView":
                    this.StoreAsync(new EndEvfCommand(model), callback);
                    break;
                // Both names build the same SendEvfCommand, as SendStatasCommand below also does.
                case "SendCommand":
                case "SendEvfCommand":
                    this.StoreAsync(new SendEvfCommand(model, (SendCommandEventArgs)e), callback);
                    break;
                case "ReleaseSwitch":
                    this.StoreAsync(new ReleaseSwitchCommand(model, (SendCommandEventArgs)e), callback);
                    break;
                case "DownloadEvfImage":
                    this.StoreAsync(new DownloadEvfCommand(model, (EvfImageEventArgs)e), callback);
                    break;
                case "SendStatasCommand":
                    this.StoreAsync(new SendEvfCommand(model, (SendCommandEventArgs)e), callback);
                    break;
                case "BulbStart":
                    this.StoreAsync(new BulbTakePictureCommand(model, true), callback);
                    break;
                case "BulbEnd":
                    this.StoreAsync(new BulbTakePictureCommand(model, false), callback);
                    break;
                case "BulbExposureTime":
                    model.notifyBulbExposureTime((BulbExposureTimeEventArgs)e);
                    break;

                case "RecordingElapsedTime":
                    model.notifyRecordingElapsedTime((BulbExposureTimeEventArgs)e);
                    break;

                case "JobStatusChanged":
                    // The job status is stored on the model before listeners are notified, so they
                    // can read the new value from the model.
                    model.JobStatus = ((StateEventArgs)e).State;
                    model.notifyJobStatusChanged((StateEventArgs)e);
                    break;
                case "downloadThumbnail":
                    this.StoreAsync(new DownloadThumbnailCommand(model, (ObjectEventArgs)e), callback);
                    break;
                case "cancelDownloadThumbnail":
                    this.processor.cancelDownloadThumbnail();
                    break;
                case "downloadObjectList":
                    this.StoreAsync(new DownloadObjectListCommand(model, (ObjectItemInfoListArgs)e), callback);
                    break;
                case "downloadObjectSimple":
                    this.StoreAsync(new SimpleDownloadObjectCommand(model, (ObjectEventArgs)e), callback);
                    break;
                case "directoryTree":
                    this.StoreAsync(new DirectoryTreeCommand(model), callback);
                    break;
                case "DirectoryObjectEvent":
                    this.StoreAsync(new DirectoryObjectEventCommand(model, (ObjectEventArgs)e), callback);
                    break;
                // updateCapacity and resetCapacity both pass 0 and differ only in the flag, which
                // is true for reset.
                case "updateCapacity":
                    this.StoreAsync
                        (new SendCapacityCommand(model, 0, false), callback);
                    break;
                case "resetCapacity":
                    this.StoreAsync
                        (new SendCapacityCommand(model, 0, true), callback);
                    break;
                case "deleteDirectoryItem":
                    this.StoreAsync
                        (new DeleteDirectoryItemCommand(model, (ObjectEventArgs)e), callback);
                    break;
                case "format":
                    this.StoreAsync(new FormatCommand(model, (ObjectEventArgs)e), callback);
                    break;
                // AFOn passes 1 and AFOff passes 0 to the same command.
                case "AFOn":
                    this.StoreAsync(new DoAfCommand(model, 1), callback);
                    break;
                case "AFOff":
                    this.StoreAsync(new DoAfCommand(model, 0), callback);
                    break;
                case "resetMirrorUpState":
                    this.StoreAsync(new ResetMirrorUpStateCommand(model), callback);
                    break;
                case "PopUpStrobo":
                    this.StoreAsync(new PopUpStroboCommand(model), callback);
                    break;
                case "GetSpecialProperty":
                    this.StoreAsync(new GetSpecialPropertyCommand(model, (SpecialPropertyChangedEventArgs)e), callback);
                    break;
                case "SetSpecialProperty":
                    this.StoreAsync(new SetSpecialPropertyCommand(model, (SpecialPropertyChangedEventArgs)e), callback);
                    break;
                case "delay":
                    this.StoreAsync(new DelayCommand(model, (DelayEventArgs)e), callback);
                    break;
                case "StartDownloadSequenceStatus":
                    StoreAsync(new SetDownloadSequenceStatusCommand(model, true, (SetDownloadSequenceEventArgs)e), callback);
                    break;
                case "EndDownloadSequenceStatus":
                    StoreAsync(new SetDownloadSequenceStatusCommand(model, false, (SetDownloadSequenceEventArgs)e), callback);
                    break;
                case "SelectMovieOn":
                    this.StoreAsync(new SelectMovieCommand(model, 1), callback);
                    break;
                case "SelectMovieOff":
                    this.StoreAsync(new SelectMovieCommand(model, 0), callback);
                    break;
                case "DownloadCtgInfo":
                    this.StoreAsync(new DownloadCtgInfoCommand(model, (CtgInfoEventArgs)e), callback);
                    break;
                case "CtgInfoCheckCompleted":
                    model.notifyCtgInfoCheckCompleted((ObjectEventArgs)e);
                    break;
                case "DownloadMusicCtgInfo":
                    // Same command as DownloadCtgInfo with Param overridden; unchecked is needed
                    // because 0xC0000000 exceeds int.MaxValue and becomes negative as an int.
                    DownloadCtgInfoCommand dlmCommand = new DownloadCtgInfoCommand(model, (CtgInfoEventArgs)e);
                    dlmCommand.Param = unchecked((int)0xC0000000);
                    this.StoreAsync(dlmCommand, callback);
                    break;
                case "DispInfoChanged":
                    // Runs synchronously on the calling thread instead of through the processor,
                    // which is the SDK state callback thread when CameraEventListener raises it.
                    // It then reports its own LastError and result through CompleteCallBack, and
                    // the callback argument is not involved.
                    if (model.IsSupportDispInfo)
                    {
                        GetDispInfoCommand dispInfocommand = new GetDispInfoCommand(model, (DispInfoChangedEventArgs)e);
                        bool ret = dispInfocommand.execute();
                        dispInfocommand.CompleteCallBack(dispInfocommand.LastError, ret);
                    }
                    break;
                case "rollingPitchingLevelOn":
                    // On passes 0 and Off passes 1 to the same command.
                    this.StoreAsync(new BellaLin.RequestRollingPitchingLevelCommand(model, 0), callback);
                    break;
                case "rollingPitchingLevelOff":
                    this.StoreAsync(new BellaLin.RequestRollingPitchingLevelCommand(model, 1), callback);
                    break;
                case "setFramePoint":
                    this.StoreAsync(new BellaLin.SetFramePointCommand(model, (FramePointEventArgs)e), callback);
                    break;
                case "startPcLVFLavorEditMode":
                    // Both pass 0 as the second argument; 1u starts the edit mode and 0u ends it.
                    StoreAsync(new SetPcLVFlavorEditMode(model, 0, 1u), callback);
                    break;
                case "endPcLVFLavorEditMode":
                    StoreAsync(new SetPcLVFlavorEditMode(model, 0, 0u), callback);
                    break;
                case "setPcLVFLavorEditParam":
                    this.StoreAsync(new BellaLin.SetPcLVFlavorEditParam(model, (PCLVFlavorEditParamEventArg)e), callback);
                    break;
                case "startGpsLogging":
                    // Start, end and cancel pass 0, 1 and 2 to the same command.
                    StoreAsync(new GpsLoggingDataModeCommand(model, 0), callback);
                    break;
                case "endGpsLogging":
                    StoreAsync(new GpsLoggingDataModeCommand(model, 1), callback);
                    break;
                case "cancelGpsLogging":
                    StoreAsync(new GpsLoggingDataModeCommand(model, 2), callback);
                    break;
                case "GpsLogOutPutProgress":
                    model.notifyGpsLogOutPutProgress((StateEventArgs)e);
                    break;
                case "GpsLogOutPutComplete":
                    model.notifyGpsLogOutPutComplete((StateEventArgs)e);
                    break;
                case "PowerZoomInfoChanged":
                    // The zoom status is stored on the model before notification, as with
                    // JobStatusChanged.
                    model.PowerZoomStatus = ((StateEventArgs)e).State;
                    model.notifyPowerZoomInfoChanged((StateEventArgs)e);
                    break;
                case "HiFreqFlickerlessAutoDetectTvEx":
                    model.notifyHiFreqFlickerlessAutoDetectTvEx((StateEventArgs)e);
                    break;
                case "HiFreqFlickerlessAutoDetectFreq":
                    model.notifyHiFreqFlickerlessAutoDetectFreq((StateEventArgs)e);
                    break;
                case "SetManipulationToggleImageSideCommand":
                    this.StoreAsync(new SetManipulationToggleImageSideCommand(model), callback);
                break;
            }
        }

        /// <summary>
        /// Stores a prebuilt command directly, skipping name dispatch and the monitor event.
        /// </summary>
        public void actionPerformed(CameraCommand commad, AsyncCallback callback)
        {
            this.StoreAsync(commad, callback);
        }

        /// <summary>
        /// A callback is always attached here, so this call returns only after the command
        /// completes, and it returns the error code delivered to completeCallback.
        /// </summary>
        public uint actionPerformedSync(CameraCommand commad)
        {
            err = 0;
            // The event is stored in completeEvent before the command is handed off, so a
            // completion that arrives at once still finds it; using disposes the event after the
            // wait.
            System.Threading.ManualResetEvent tmp = completeEvent = new System.Threading.ManualResetEvent(false);
            using (tmp)
            {
                this.StoreAsync(commad, new System.AsyncCallback(completeCallback));
                completeEvent.WaitOne();
            }
            return err; 
        }

        /// <summary>
        /// Waits only when the action actually stored a command; inline actions such as Warning or
        /// shutdown return at once with err 0.
        /// </summary>
        public uint actionPerformedSync(string action, EventArgs e)
        {
            err = 0;
            System.Threading.ManualResetEvent tmp = completeEvent = new System.Threading.ManualResetEvent(false);
            using (tmp)
            {
                commandStored = false;
                actionPerformed(action, e, new System.AsyncCallback(completeCallback));
                if (commandStored)
                {
                    completeEvent.WaitOne();
                }
            }

            return err;
        }

        private void completeCallback(IAsyncResult result)
        {
            // AsyncState is read as the command's error code; a boxed 0, or null, gives 0u. err is
            // written before Set, so the woken caller reads the final value.
            err = Convert.ToUInt32(result.AsyncState);
            completeEvent.Set();
        }


    }
}
