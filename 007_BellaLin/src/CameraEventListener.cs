/*
 * Receives EDSDK object, property and state callbacks and turns each event into a named action on
 * the CameraController given to the constructor. The raw parameters are wrapped in an EventArgs
 * subclass that matches the action. A few cases act without going through the controller:
 * record-related property changes are read straight into the model, and one state event writes the
 * camera's debug log to disk. Every handler returns EDS_ERR_OK to the SDK, whatever the action
 * did. A timer and three value fields form a debounce window for repeated property values, polled
 * every 100 ms.
 */
using System;
using EDSDKLib;

namespace BellaLin
{
    class CameraEventListener
    {
        /// <summary>
        /// Receives every action raised here; it is set once in the constructor and is not
        /// null-checked, so it must not be null.
        /// </summary>
        CameraController controller;

        public CameraEventListener(CameraController controller)
        {
            this.controller = controller;
        }

        /// <summary>
        /// In every named case, inRef is passed on inside ObjectEventArgs instead of being released
        /// here, so whatever handles that action deals with the reference.
        /// </summary>
        public uint ObjectEventHandler(uint inEvent, System.IntPtr inRef, System.IntPtr inContext)
        {
            switch (inEvent)
            {
                case EDSDK.ObjectEvent_DirItemRequestTransfer:
                    controller.actionPerformed("download", new ObjectEventArgs(inRef));
                    break;
                case EDSDK.ObjectEvent_DirItemRequestTransferDT:
                    controller.actionPerformed("downloadDT", new ObjectEventArgs(inRef));
                    break;
                case EDSDK.ObjectEvent_DirItemCancelTransferDT:
                    controller.actionPerformed("CancelTransferDT", new ObjectEventArgs(inRef));
                    break;

                case EDSDK.ObjectEvent_VolumeInfoChanged:
                    controller.actionPerformed("volumeInfoChange", new ObjectEventArgs(inRef));
                    break;
                // Codes 524 and 525 raise the same directory event as the group below, then also
                // request a fresh volume info read, in that order.
                case 524:
                case 525:
                    controller.actionPerformed("DirectoryObjectEvent", new ObjectEventArgs(inRef, (ObjectItemEvent)inEvent));
                    controller.actionPerformed("getVolumeInfo", EventArgs.Empty);
                    break;
                case 514:
                case 515:
                case 516:
                case 517:
                case 518:
                case 519:
                    controller.actionPerformed("DirectoryObjectEvent", new ObjectEventArgs(inRef, (ObjectItemEvent)inEvent));
                    break;
                case 526:
                    controller.actionPerformed("CtgInfoCheckCompleted", new ObjectEventArgs(inRef, (ObjectItemEvent)inEvent));
                    break;
                // Code 535 is accepted and ignored, and inRef is left untouched.
                case 535:
                    break;
                // Unmatched codes hand the reference to no one, so it is released here when
                // non-zero.
                default:
					if (inRef != System.IntPtr.Zero)
					{
						EDSDK.EdsRelease(inRef);
					}
                    break;
            }
            return EDSDK.EDS_ERR_OK;
        }

        /// <summary>
        /// The timer is non-null only while a debounce window is open; preValue holds the value
        /// that opened the window, currentValue the latest one, and tickCount the ticks elapsed.
        /// </summary>
        System.Threading.Timer chatteringTimer = null;
        uint currentValue;
        uint preValue;
        uint tickCount;

        public uint PropertyEventHandler(uint inEvent, uint inPropertyID, uint inParam, System.IntPtr inContext)
        {
            switch ( inEvent )
            {
                case EDSDK.PropertyEvent_PropertyChanged:
                    // Record and property 8193 bypass the controller and are read at once on this
                    // callback thread. Every other changed property is queued as getproperty. The
                    // (int) cast means inParam values above int.MaxValue become negative.
                    if (inPropertyID == EDSDK.PropID_Record
                        || inPropertyID == 8193u)
                    {
                        controller.CameraModel.DownloadProperty(inPropertyID, (int)inParam);
                    }
                    else
                    {
                        controller.actionPerformed("getproperty", new PropertyChangedEventArgs(inPropertyID, (int)inParam));
                    }
                    break;

                case EDSDK.PropertyEvent_PropertyDescChanged:
                    controller.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(inPropertyID, (int)inParam));
                    break;

                case 272:
                    controller.actionPerformed("getpropertydescex", new PropertyDescExChangedEventArgs(inPropertyID, (int)inParam));
                    break;
            }
            return EDSDK.EDS_ERR_OK;
        }

        /// <summary>
        /// Creates the file as &lt;yyyyMMddHHmmss&gt;_&lt;ModelID as X8&gt;.bin; for example, model
        /// ID 0x1A2B gives the suffix 00001A2B. Nothing is written if the model lacks remote error
        /// log support or the stream cannot be created.
        /// </summary>
        private void SaveRemoteErrLog()
        {
            var cmr = controller.CameraModel.Camera;
            if (controller.CameraModel.IsSupportRemoteErrorLog)
            {
                nint stream = IntPtr.Zero;
                SurveyConnector SC = new SurveyConnector();
                string modelID = controller.CameraModel.ModelID.ToString("X8");
                string tstamp = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                string binfilepath = SC.GetRemoteErrLogFolderPath() + tstamp + "_" + modelID + ".bin";
                if (EDSDK.EdsCreateFileStream(binfilepath, EDSDK.EdsFileCreateDisposition.CreateAlways, EDSDK.EdsAccess.ReadWrite, out stream) == EDSDK.EDS_ERR_OK)
                {
                    EDSDK.EdsDownloadDebugLogEx(cmr, 0, stream);
                    EDSDK.EdsRelease(stream);
                    // The length is read only after the stream is released; an empty file means no
                    // log came back, so it is deleted.
                    System.IO.FileInfo fi = new System.IO.FileInfo(binfilepath);
                    if (fi.Length == 0)
                    {
                        System.IO.File.Delete(binfilepath);
                    }
                }
            }
        }

        /// <summary>
        /// The first tick fires immediately, so the fifth one comes about 400 ms after the window
        /// opens. If the value then still equals the opening value, a getproperty for the EVF
        /// output device is queued.
        /// </summary>
        void chatterTimer_Tick(object sender)
        {
            tickCount++;
            if (tickCount >= 5)
            {
                chatteringTimer.Dispose();
                chatteringTimer = null;
                if (preValue == currentValue)
                {
                    controller.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_Evf_OutputDevice, 0));
                }
            }

        }

        /// <summary>
        /// For example, values 3, 4, 3 inside one window end with preValue 3 and currentValue 3, so
        /// the read is queued; the sequence 3, 4 ends unequal and nothing is queued.
        /// </summary>
        private void checkChangeProperty(uint inPropertyID, uint inParam)
        {
            if (chatteringTimer == null)
            {
                preValue = inParam;
                tickCount = 0;
                System.Threading.TimerCallback tcb = chatterTimer_Tick;
                chatteringTimer = new System.Threading.Timer(tcb, null, 0, 100);
            }
            currentValue = inParam;
        }

        /// <summary>
        /// Codes with no case are ignored. Code 794 carries its elapsed time in
        /// BulbExposureTimeEventArgs. Code 809 saves the error log on the callback thread instead
        /// of going through the controller.
        /// </summary>
        public uint StateEventHandler(uint inEvent, uint inParameter, System.IntPtr inContext)
        {
            switch ( inEvent )
            {
                case EDSDK.StateEvent_Shutdown:
                    controller.actionPerformed("shutdown", EventArgs.Empty);
                    break;
                case 773:
                    controller.actionPerformed("Warning", new WarningEventArgs(inParameter));
                    break;
                case EDSDK.StateEvent_JobStatusChanged:
                    controller.actionPerformed("JobStatusChanged", new StateEventArgs(inParameter));
                    break;
                case EDSDK.StateEvent_WillSoonShutDown:
                    controller.actionPerformed("WillSoonShutDown", new WillSoonShutDownEventArgs(inParameter));
                    break;
                case EDSDK.StateEvent_ShutDownTimerUpdate:
                    controller.actionPerformed("ShutDownTimerUpdate", EventArgs.Empty);
                    break;
                case EDSDK.StateEvent_BulbExposureTime:
                    controller.actionPerformed("BulbExposureTime", new BulbExposureTimeEventArgs(inParameter));
                    break;
                case 794:
                    controller.actionPerformed("RecordingElapsedTime", new BulbExposureTimeEventArgs(inParameter));
                    break;
                case 795:
                    controller.actionPerformed("DispInfoChanged", new DispInfoChangedEventArgs(inParameter));
                    break;
                case 796:
                    controller.actionPerformed("GpsLogOutPutProgress", new StateEventArgs(inParameter));
                    break;
                case 797:
                    controller.actionPerformed("GpsLogOutPutComplete", new StateEventArgs(inParameter));
                    break;
                case EDSDK.StateEvent_PowerZoomInfoChanged:
                    controller.actionPerformed("PowerZoomInfoChanged", new StateEventArgs(inParameter));
                    break;
                case 807:
                    controller.actionPerformed("HiFreqFlickerlessAutoDetectTvEx", new StateEventArgs(inParameter));
                    break;
                case 808:
                    controller.actionPerformed("HiFreqFlickerlessAutoDetectFreq", new StateEventArgs(inParameter));
                    break;
                case 809:
                            SaveRemoteErrLog();
                    break;
            }
            return EDSDK.EDS_ERR_OK;
        }


    }
}
