/*
 * Drives a camera's external-flash (strobo) and wireless-flash settings as a chain of requests,
 * each answered by a property-change notification. Each Enter, Set and Exit method builds a
 * request with a CustomFileParser created for the camera's model ID. It then records
 * CurrentStroboSettingPhase and the intended next phase, and sends a "setproperty" action through
 * cameraController. When propertyChanged receives the StroboSetting or StroboWirelessSetting
 * change, it checks the status inside the model's stored setting, may pass that setting to
 * UpdateLastStroboSetting or UpdateLastWirelessSetting, and calls ExecuteNextPhase.
 * ExecuteNextPhase picks the next request from the current operation and phase.
 * UpdateStroboSetting and UpdateStroboWirelessSetting unpack stored setting blobs into the
 * individual fields and descriptors, and the Set methods pack those fields back into the camera's
 * current blob.
 */
using System;
using System.IO;
using EDSDKLib;
using EDSDK = EDSDKLib.EDSDK;
using EdsPropertyDesc = EDSDKLib.EDSDK.EdsPropertyDesc;
using EdsStroboSettingStatus = EDSDKLib.EdsCFParse.EdsStroboSettingStatus;

namespace BellaLin
{
    //-----------------------------------------------------------------------------
    // Class: StroboControllerV1
    // Description: This Class helps user to control Strobo
    // Parent Class: StroboController
    //-----------------------------------------------------------------------------
    public class StroboControllerV1 : StroboController
    {

        //-------------------------------------------------------------------------
        // Constants & enums
        //-------------------------------------------------------------------------
        #region Constants & enums
        private const uint PROPID_STROBO_WIRELESS_STATUS = 0x2002;
        #endregion


        //-------------------------------------------------------------------------
        // variables
        //-------------------------------------------------------------------------
        #region variables
        private bool bInZoomSettingUpdate = false; // internal flag for priority control

        /// <summary>
        /// Strobo properties in the order the priority mechanism uses. The constructor turns each
        /// entry into a StroboPriorityItem whose priority is its index in this array, so reordering
        /// the array changes the priority order.
        /// </summary>
        protected uint[] stroboPriorityIDs = { 
                                      EDSDK.kEdsPropID_Strobo_Firing,
                                      EDSDK.kEdsPropID_Strobo_Flash_Mode,
                                      EDSDK.kEdsPropID_Strobo_Flash_Output,
                                      EDSDK.kEdsPropID_Strobo_Flash_Frequency,
                                      EDSDK.kEdsPropID_Strobo_Func,
                                                  };

        /// <summary>
        /// Wireless properties sent one at a time, in this order, by
        /// SetStroboWirelessSettingWithPriority, indexed by wirelessParamCurrentPriority. With
        /// three entries, three single-property requests go out before the full wireless set.
        /// </summary>
        private uint[] wirelessPriorityIDs = { 
                                      EDSDK.kEdsPropID_Strobo_Func, 
                                      EDSDK.kEdsPropID_Strobo_Func_Master_Built_In_Flash, 
                                      EDSDK.kEdsPropID_Strobo_Func_Group,
                                                  };

        /// <summary>
        /// Built by the constructor from stroboPriorityIDs and handed to
        /// SetStroboSettingWithPriority2 during a load from file.
        /// </summary>
        protected StroboPriorityItem[] stroboPropPriority;
        #endregion


        //-------------------------------------------------------------------------
        // Constructors
        //-------------------------------------------------------------------------
        #region Constructor
        public StroboControllerV1()
        {
            // Descriptors start as empty structs and are only filled from the camera's data by
            // UpdateStroboSetting and UpdateStroboWirelessSetting.
            this.stroboFiringDesc = new EdsPropertyDesc();
            this.flashModeDesc = new EdsPropertyDesc();
            this.ettl2Desc = new EdsPropertyDesc();
            this.febDesc = new EdsPropertyDesc();
            this.flashCompDesc = new EdsPropertyDesc();
            this.syncroTimingDesc = new EdsPropertyDesc();
            this.zoomValueDesc = new EdsPropertyDesc();
            this.flashOutputDesc = new EdsPropertyDesc();
            this.flashCountDesc = new EdsPropertyDesc();
            this.flashFrequencyDesc = new EdsPropertyDesc();
            this.wirelessFuncDesc = new EdsPropertyDesc();
            this.masterFiringDesc = new EdsPropertyDesc();
            this.channelDesc = new EdsPropertyDesc();
            this.firingGroupDesc = new EdsPropertyDesc();
            this.flashCompGroupCDesc = new EdsPropertyDesc();
            this.abRateDesc = new EdsPropertyDesc();
            this.flashOutputGroupADesc = new EdsPropertyDesc();
            this.flashOutputGroupBDesc = new EdsPropertyDesc();
            this.flashOutputGroupCDesc = new EdsPropertyDesc();

            // One item per ID. With the five IDs above, Strobo_Firing gets priority 0 and
            // Strobo_Func gets priority 4.
            stroboPropPriority = new StroboPriorityItem[stroboPriorityIDs.Length];
            for (int i = 0; i < stroboPriorityIDs.Length; i++)
            {
                stroboPropPriority[i] = new StroboPriorityItem(stroboPriorityIDs[i],  // property ID
                                                             i);                      // priority
            }
        }
        #endregion

        //-------------------------------------------------------------------------
        // Functions
        //-------------------------------------------------------------------------
        #region Public methods
        #endregion


        #region Private methods

        protected override void propertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Notifications that carry no data are ignored, so they neither advance the phase
            // chain nor change any cached setting.
            if (e.Data == null || e.Size == 0)
            {
                return;
            }
            // Answers to strobo-setting requests. The phase checks below read
            // CurrentStroboSettingPhase, which is set by whichever Enter, Set or Exit method sent
            // the request.
            if (e.PropertyID == EDSDK.kEdsPropID_StroboSetting) // Strobo Setting
            {
                // The phase values are tested as bit flags. A strobo notification that arrives
                // while the current phase has no bit in STROBO_MASK is not part of a strobo
                // request, and it is handed to ActionForUnknownPhase instead of advancing the
                // chain.
                if ( (this.CurrentStroboSettingPhase & StroboController.Phase.STROBO_MASK) == 0)
                {
                    ActionForUnknownPhase();
                    return;
                }

                // The status comes from the model's StroboSetting property, not from e.Data. Any
                // value other than 0 ends the strobo pass.
                this.stroboSettingStatus = GetStroboStatus(cameraController.CameraModel.StroboSetting);
                if (this.stroboSettingStatus != 0)
                {
                    // An exit request is still sent, with UIUNLOCK as its next phase. The error
                    // code is stored after that request is fired.
                    ExitStroboSetting(StroboController.Phase.UIUNLOCK);
                    this.stroboLastError = STROBO_ERR_NOT_CONNECTED;
                    return;
                }
                // Only answers to enter and set requests are passed to UpdateLastStroboSetting,
                // and only when the request's planned next phase was not STROBO_SET. Answers to
                // requests that name STROBO_SET as their next phase, such as the enter issued for
                // a load from file, therefore leave the earlier stored setting in place.
                if (this.CurrentStroboSettingPhase == StroboController.Phase.STROBO_ENTER ||
                  this.CurrentStroboSettingPhase == StroboController.Phase.STROBO_SET)
                {
                    if (this.nextStroboSettingPhase != StroboController.Phase.STROBO_SET)
                    {
                        UpdateLastStroboSetting(cameraController.CameraModel.StroboSetting);
                    }
                }
                // Reached only for a zero status. Exit answers skip the caching step above but
                // still advance the chain.
                ExecuteNextPhase(sender, e);
            }
            else if (e.PropertyID == EDSDK.kEdsPropID_StroboWirelessSetting) // Wireless Setting
            {
                // Same bit-flag test as the strobo branch, against WIRELESS_MASK.
                if ( (this.CurrentStroboSettingPhase & StroboController.Phase.WIRELESS_MASK) == 0)
                {
                    ActionForUnknownPhase();
                    return;
                }
                // A non-zero wireless status ends the pass only when bValidWirelessFunction is not
                // 1. That flag is read from the strobo setting by UpdateStroboSetting, so it
                // reflects the most recent strobo unpack.
                stroboWirelessSettingStatus = GetWirelessStatus(cameraController.CameraModel.StroboWirelessSetting);
                if (stroboWirelessSettingStatus != 0 && this.bValidWirelessFunction !=1)
                {
                    ExitStroboWirelessSetting(StroboController.Phase.UIUNLOCK);
                    stroboLastError = STROBO_ERR_NOT_CONNECTED;
                    return;
                }

                // Mirrors the strobo rule. Answers to requests whose next phase is WIRELESS_SET,
                // including every single-property step of SetStroboWirelessSettingWithPriority, do
                // not call UpdateLastWirelessSetting.
                if (this.CurrentStroboSettingPhase == StroboController.Phase.WIRELESS_ENTER ||
                  this.CurrentStroboSettingPhase == StroboController.Phase.WIRELESS_SET)
                {
                    if (this.nextStroboSettingPhase != StroboController.Phase.WIRELESS_SET)
                    {
                        UpdateLastWirelessSetting(cameraController.CameraModel.StroboWirelessSetting);
                    }
                }
                ExecuteNextPhase(sender, e);
            }
        }



        /// <summary>
        /// Chooses the next request from the operation and CurrentStroboSettingPhase, the phase of
        /// the request just answered. The stored nextStroboSettingPhase plays no part here. A phase
        /// with no case falls to default and sends nothing, which ends the chain.
        /// </summary>
        protected override void ExecuteNextPhase(object sender, PropertyChangedEventArgs e)
        {
            // Activation trace: STROBO_ENTER goes to an exit, STROBO_EXIT goes to a wireless
            // enter, WIRELESS_ENTER goes to a wireless exit, and WIRELESS_EXIT unlocks the UI. No
            // set request is ever sent.
            if (this.operation == OPERATION.OP_ACTIVATE ||
                this.operation == OPERATION.OP_W_ACTIVATE)
            {
                switch (CurrentStroboSettingPhase)
                {
                    case StroboController.Phase.STROBO_ENTER:
                        ExitStroboSetting(StroboController.Phase.UIUNLOCK);
                        break;

                    case StroboController.Phase.STROBO_EXIT:
                        // The operation moves to its wireless form before the wireless enter. Both
                        // forms share this branch, so the remaining steps stay here.
                        operation = OPERATION.OP_W_ACTIVATE;
                        EnterStroboWirelessSetting(StroboController.Phase.WIRELESS_EXIT);
                        break;

                    case StroboController.Phase.WIRELESS_ENTER:
                        ExitStroboWirelessSetting(StroboController.Phase.UIUNLOCK);
                        break;

                    case StroboController.Phase.WIRELESS_EXIT:
                        UIUnlock();
                        break;

                    default:
                        break;
                }
            }
            else if (this.operation == OPERATION.OP_GET ||
                     this.operation == OPERATION.OP_W_GET)
            {
                // A get enters and exits the strobo setting. It runs the same enter-and-exit round
                // for wireless only when bWirelessUpdate is true; otherwise it unlocks the UI
                // after the strobo exit.
                switch (CurrentStroboSettingPhase)
                {
                    case StroboController.Phase.STROBO_ENTER:
                        ExitStroboSetting(StroboController.Phase.STROBO_EXIT);
                        break;

                    case StroboController.Phase.STROBO_EXIT:
                        if (bWirelessUpdate)
                        {
                            operation = OPERATION.OP_W_GET;
                            EnterStroboWirelessSetting(StroboController.Phase.WIRELESS_EXIT);
                        }
                        else
                        {
                            UIUnlock();
                        }
                        break;

                    case StroboController.Phase.WIRELESS_ENTER:
                        ExitStroboWirelessSetting(StroboController.Phase.UIUNLOCK);
                        break;

                    case StroboController.Phase.WIRELESS_EXIT:
                        UIUnlock();
                        break;

                    default:
                        break;
                }
            }
            else if (this.operation == OPERATION.OP_SET ||
                     this.operation == OPERATION.OP_W_SET)
            {
                // For a strobo set: enter, send the packed fields, exit, and then switch to
                // OP_W_GET so wireless is only entered and exited. For a wireless set that begins
                // at WIRELESS_ENTER: send the packed wireless fields, exit, then run a strobo
                // read-back as described at WIRELESS_EXIT.
                switch (CurrentStroboSettingPhase)
                {
                    case StroboController.Phase.STROBO_ENTER:
                        SetStroboSetting(StroboController.Phase.STROBO_EXIT);
                        break;
                    case StroboController.Phase.STROBO_SET:
                        ExitStroboSetting(StroboController.Phase.UIUNLOCK);
                        break;

                    case StroboController.Phase.STROBO_EXIT:
                        // After this switch the next answers are handled by the get branch:
                        // WIRELESS_ENTER leads to an exit, and WIRELESS_EXIT leads to UIUnlock.
                        this.operation = OPERATION.OP_W_GET;
                        EnterStroboWirelessSetting(StroboController.Phase.WIRELESS_EXIT);
                        break;

                    case StroboController.Phase.WIRELESS_ENTER:
                        SetStroboWirelessSetting(StroboController.Phase.WIRELESS_EXIT);
                        break;

                    case StroboController.Phase.WIRELESS_SET:
                        ExitStroboWirelessSetting(StroboController.Phase.UIUNLOCK);
                        break;

                    case StroboController.Phase.WIRELESS_EXIT:
                        // Clearing bWirelessUpdate before switching to OP_GET means the get
                        // branch's STROBO_EXIT case unlocks the UI instead of starting another
                        // wireless round.
                        this.bWirelessUpdate = false;
                        this.operation = OPERATION.OP_GET;
                        EnterExternalStroboSetting(StroboController.Phase.STROBO_EXIT);
                        break;

                    default:
                        break;
                }
            }
            else if (this.operation == OPERATION.OP_LOAD_FROM_FILE)
            {
                // Trace for a load from file, with bInZoomSettingUpdate false: UPDATE_FILE goes to
                // a strobo enter, then the priority sets, then STROBO_EXIT goes to a wireless
                // enter, then the wireless priority sets, then a wireless exit. WIRELESS_EXIT sets
                // the flag and enters strobo again. With the flag set, STROBO_ENTER sends one full
                // SetStroboSetting, and the following STROBO_EXIT clears the flag and unlocks the
                // UI.
                switch (CurrentStroboSettingPhase)
                {
                    case StroboController.Phase.UPDATE_FILE:
                        EnterExternalStroboSetting(StroboController.Phase.STROBO_SET);
                        break;

                    case StroboController.Phase.STROBO_ENTER:
                        if (bInZoomSettingUpdate)
                        {
                            SetStroboSetting(StroboController.Phase.STROBO_EXIT);
                        }
                        else
                        {
                            // Start to Use Priority mechanism
                            SetStroboSettingWithPriority2(StroboController.Phase.STROBO_EXIT, stroboPropPriority);
                        }
                        break;

                    case StroboController.Phase.STROBO_SET:
                        // currPriority is advanced by SetStroboSettingWithPriority2. When it reads
                        // 0, the priority sequence is taken as finished and the strobo setting is
                        // exited.
                        if (currPriority == 0)
                        {
                            ExitStroboSetting(StroboController.Phase.UIUNLOCK);
                        }
                        else
                        {
                            SetStroboSettingWithPriority2(StroboController.Phase.STROBO_EXIT, stroboPropPriority);
                        }
                        break;

                    case StroboController.Phase.STROBO_EXIT:
                        if (bInZoomSettingUpdate)
                        {
                            this.bInZoomSettingUpdate = false;
                            UIUnlock();
                        }
                        else
                        {
                            EnterStroboWirelessSetting(StroboController.Phase.WIRELESS_SET);
                        }
                        break;

                    case StroboController.Phase.WIRELESS_ENTER:
                        SetStroboWirelessSettingWithPriority(StroboController.Phase.WIRELESS_EXIT);
                        break;

                    case StroboController.Phase.WIRELESS_SET:
                        // wirelessParamCurrentPriority returns to 0 only after
                        // SetStroboWirelessSettingWithPriority has sent its final full set, so a
                        // non-zero value means single-property steps or that final set are still
                        // pending.
                        if (wirelessParamCurrentPriority != 0)
                        {
                            SetStroboWirelessSettingWithPriority(StroboController.Phase.WIRELESS_EXIT);
                        }
                        else
                        {
                            ExitStroboWirelessSetting(StroboController.Phase.UIUNLOCK);
                        }
                        break;

                    case StroboController.Phase.WIRELESS_EXIT:
                        // Setting the flag before the second strobo enter makes STROBO_ENTER use
                        // the plain full set, and makes STROBO_EXIT finish instead of starting the
                        // wireless pass again.
                        this.bInZoomSettingUpdate = true;
                        EnterExternalStroboSetting(StroboController.Phase.STROBO_SET);
                        break;
                    default:
                        break;
                }
            }
        }

        //-------------------------------------------------------------------------
        // Phase / Status
        //-------------------------------------------------------------------------
        #region Phase/Status
        protected override void FireStoroboSettingAction(CustomFileParser parser, uint propID,
                                                  EdsStroboSettingStatus status, StroboController.Phase nextPhase, AsyncCallback callback)
        {
            // Stored before the request is sent, because propertyChanged compares it with
            // STROBO_SET or WIRELESS_SET when the answer arrives.
            this.nextStroboSettingPhase = nextPhase;
            int size;
            EDSDK.EdsDataType type;
            // The buffer size comes from the parser for this property. The status value is passed
            // as the second argument of GetProperty, so one parser state yields the enter, set or
            // exit request bytes.
            parser.GetPropertySize(propID, 0, out type, out size);
            byte[] newStroboSetting = new byte[size];
            parser.GetProperty(propID, (int)status, out newStroboSetting);
            // The callback is passed through. Every caller in this class passes null, so these
            // requests are followed up only through propertyChanged.
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(propID, 0, size, newStroboSetting), callback);
        }


        protected override void CheckNeedUploadSetting(uint propID)
        {
            // Both flags are reset on every call, so an ID in neither list below leaves both
            // false.
            this.bNeedUploadStroboSetting = false;
            this.bNeedUploadStroboWirelessSetting = false;
            switch (propID)
            {
                // IDs packed by SetStroboSetting into the strobo setting blob.
                case EDSDK.kEdsPropID_Strobo_Firing:
                case EDSDK.kEdsPropID_Strobo_Zoom_Value:              
                case EDSDK.kEdsPropID_Strobo_Flash_Mode:           	
                case EDSDK.kEdsPropID_Strobo_FEB:               
                case EDSDK.kEdsPropID_Strobo_FlashCompensation: 	     
                case EDSDK.kEdsPropID_Strobo_Syncro_Timing:           
                case EDSDK.kEdsPropID_Strobo_Ettl2_Func:    
                case EDSDK.kEdsPropID_Strobo_Flash_Output:            	
                case EDSDK.kEdsPropID_Strobo_Numbers_Flash_Zoom:	    
                case EDSDK.kEdsPropID_Strobo_Flash_Frequency:
                case EDSDK.kEdsPropID_Strobo_Flash_Output_Level:
                    this.bNeedUploadStroboSetting = true;
                    break;
                // IDs packed by SetStroboWirelessSetting into the wireless setting blob.
                case EDSDK.kEdsPropID_Strobo_Func_Channel:      	
                case EDSDK.kEdsPropID_Strobo_Func_Group:        
                case EDSDK.kEdsPropID_Strobo_Func_Master_Built_In_Flash:
                case EDSDK.kEdsPropID_Strobo_Func:              
                case EDSDK.kEdsPropID_Strobo_AbLevel:           
                case EDSDK.kEdsPropID_Strobo_FlashCompensation_Of_GroupC:		
                case EDSDK.kEdsPropID_Strobo_Flash_Output_Level_Of_GroupA:
                case EDSDK.kEdsPropID_Strobo_Flash_Output_Level_Of_GroupB:
                case EDSDK.kEdsPropID_Strobo_Flash_Output_Level_Of_GroupC:
                    this.bNeedUploadStroboWirelessSetting = true;
                    break;
                default:
                    break;

            }
        }
        #endregion

        //-------------------------------------------------------------------------
        // Update Settings
        //-------------------------------------------------------------------------
        #region UpdateStroboSetting
        protected override uint UpdateStroboSetting()
        {
            // Returns EDS_ERR_NOT_SUPPORTED without touching any field when no strobo setting has
            // been stored.
            uint err = EDSDK.EDS_ERR_NOT_SUPPORTED;
            if (lastStroboSetting == null)
            {
                return err;
            }

            // Update Strobo Setting into SDK Properties
            using (CustomFileParser parser = new CustomFileParser())
            {
                uint modelID = this.cameraController.CameraModel.ModelID;
                this.stroboFiringDesc = new EdsPropertyDesc();

                // The parser is created for the camera's model, and the stored blob is loaded into
                // it before any field is read.
                err = parser.Create(EdsCFParse.TYPE.STB, (int)modelID);

                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = parser.SetProperty(EDSDK.kEdsPropID_StroboSetting, 0, lastStroboSetting);
                }
                // Reset before parsing, so a failed create or load leaves bValidWirelessFunction
                // at 0, and propertyChanged then treats any non-zero wireless status as a failure.
                this.bValidWirelessFunction = 0;

                if (err == EDSDK.EDS_ERR_OK)
                {
                    // Each field is read together with its descriptor. The return values of these
                    // reads are not checked.
                    UpdateProperty(parser, EDSDK.kEdsPropID_Strobo_setting_step, 0, ref this.settingStep);
                    UpdatePropertyDesc(parser, EDSDK.kEdsPropID_Strobo_Firing, ref this.stroboFiringDesc);
                    UpdateProperty(parser, EDSDK.kEdsPropID_Strobo_Firing, 0, ref this.stroboFiring);
                    UpdatePropertyDesc(parser, EDSDK.kEdsPropID_Strobo_Built_In_Flash_Mode, ref this.builtInFlashModeDesc);
                    UpdateProperty(parser, EDSDK.kEdsPropID_Strobo_Built_In_Flash_Mode, 0, ref this.builtInFlashMode);
                    UpdatePropertyDesc(parser, EDSDK.kEdsPropID_Strobo_Flash_Mode, ref this.flashModeDesc);
                    UpdateProperty(parser, EDSDK.kEdsPropID_Strobo_Flash_Mode, 0, ref this.flashMode);

                    UpdatePropertyDesc(parser, EDSDK.kEdsPropID_Strobo_Syncro_Timing, ref this.syncroTimingDesc);
                    UpdateProperty(parser, EDSDK.kEdsPropID_Strobo_Syncro_Timing, 0, ref this.syncroTiming);

                    UpdatePropertyDesc(parser, EDSDK.kEdsPropID_Strobo_FEB, ref this.febDesc);
                    UpdateProperty(parser, EDSDK.kEdsPropID_Strobo_FEB, 0, ref this.feb);

                    UpdatePropertyDesc(parser, EDSDK.kEdsPropID_Strobo_FlashCompensation, ref this.flashCompDesc);
                    UpdateProperty(parser, EDSDK.kEdsPropID_Strobo_FlashCompensation, 0, ref this.flashComp);

                    UpdatePropertyDesc(parser, EDSDK.kEdsPropID_Strobo_Ettl2_Func, ref this.ettl2Desc);
                    UpdateProperty(parser, EDSDK.kEdsPropID_Strobo_Ettl2_Func, 0, ref this.ettl2);

                    UpdatePropertyDesc(parser, EDSDK.kEdsPropID_Strobo_Zoom_Value, ref this.zoomValueDesc);
                    UpdateProperty(parser, EDSDK.kEdsPropID_Strobo_Zoom_Value, 0, ref this.zoomValue);

                    UpdatePropertyDesc(parser, EDSDK.kEdsPropID_Strobo_Flash_Output, ref this.flashOutputDesc);
                    UpdateProperty(parser, EDSDK.kEdsPropID_Strobo_Flash_Output, 0, ref this.flashOutput);

                    UpdatePropertyDesc(parser, EDSDK.kEdsPropID_Strobo_Flash_Output_Level, ref this.flashOutputLevelDesc);
                    UpdateProperty(parser, EDSDK.kEdsPropID_Strobo_Flash_Output_Level, 0, ref this.flashOutputLevel);

                    UpdatePropertyDesc(parser, EDSDK.kEdsPropID_Strobo_Numbers_Flash_Zoom, ref this.flashCountDesc);
                    UpdateProperty(parser, EDSDK.kEdsPropID_Strobo_Numbers_Flash_Zoom, 0, ref this.flashCount);

                    UpdatePropertyDesc(parser, EDSDK.kEdsPropID_Strobo_Flash_Frequency, ref this.flashFrequencyDesc);
                    UpdateProperty(parser, EDSDK.kEdsPropID_Strobo_Flash_Frequency, 0, ref this.flashFrequency);

                    // The value returned by the method is the result of this last read alone, once
                    // the blob has loaded.
                    err = GetProperty(parser, EDSDK.kEdsPropID_Valid_Wireless_Func, 0, ref bValidWirelessFunction);
                }
            }

            return err;
        }
        #endregion

        //-------------------------------------------------------------------------
        // Stroboscopic SET/GET/EXIT
        //-------------------------------------------------------------------------
        #region Stroboscopic SET/GET/EXIT
        protected override void EnterExternalStroboSetting(StroboController.Phase nextPhase)
        {
            // A fresh parser is created for each request. If creation fails, nothing is sent and
            // the phase does not change, so the chain stops here.
            using (CustomFileParser parser = new CustomFileParser())
            {
                 uint modelID = cameraController.CameraModel.ModelID;
                if (parser.Create(EdsCFParse.TYPE.STB, (int)modelID) == EDSDK.EDS_ERR_OK)
                {
                    // The phase is set before the request is fired, because the answer is
                    // dispatched on CurrentStroboSettingPhase.
                    this.CurrentStroboSettingPhase = StroboController.Phase.STROBO_ENTER;
                    FireStoroboSettingAction(parser, EDSDK.kEdsPropID_StroboSetting, EdsCFParse.EdsStroboSettingStatus.STROBO_SETTING_STATUS_ENTER,
                                                nextPhase, null);
                }
            }
        }

        protected override void SetStroboSetting(StroboController.Phase nextPhase)
        {
            using (CustomFileParser parser = new CustomFileParser())
            {
                // The camera's current StroboSetting is loaded as the base, so the blob keeps the
                // model's own bytes for anything the field writes below do not cover. The result
                // of Create is not checked.
                parser.Create(EdsCFParse.TYPE.STB, (int)cameraController.CameraModel.ModelID);
                    if (parser.SetProperty(EDSDK.kEdsPropID_StroboSetting, 0,
                                            cameraController.CameraModel.StroboSetting) == EDSDK.EDS_ERR_OK)
                    {
                        // Writes back the fields that UpdateStroboSetting reads, except the
                        // setting step, which is read but not written.
                        parser.SetProperty(EDSDK.kEdsPropID_Strobo_Firing, 0, stroboFiring);
                        parser.SetProperty(EDSDK.kEdsPropID_Strobo_Built_In_Flash_Mode, 0, builtInFlashMode);
                        parser.SetProperty(EDSDK.kEdsPropID_Strobo_Flash_Mode, 0, flashMode);
                        parser.SetProperty(EDSDK.kEdsPropID_Strobo_Ettl2_Func, 0, ettl2);
                        parser.SetProperty(EDSDK.kEdsPropID_Strobo_FEB, 0, feb);
                        parser.SetProperty(EDSDK.kEdsPropID_Strobo_FlashCompensation, 0, flashComp);
                        parser.SetProperty(EDSDK.kEdsPropID_Strobo_Syncro_Timing, 0, syncroTiming);
                        parser.SetProperty(EDSDK.kEdsPropID_Strobo_Zoom_Value, 0, zoomValue);
                        parser.SetProperty(EDSDK.kEdsPropID_Strobo_Flash_Output, 0, flashOutput);
                        parser.SetProperty(EDSDK.kEdsPropID_Strobo_Flash_Output_Level, 0, flashOutputLevel);
                        parser.SetProperty(EDSDK.kEdsPropID_Strobo_Numbers_Flash_Zoom, 0, flashCount);
                        parser.SetProperty(EDSDK.kEdsPropID_Strobo_Flash_Frequency, 0, flashFrequency);
                        // The phase is set only after a successful load. If the load fails, no
                        // request is sent and the chain stops.
                        this.CurrentStroboSettingPhase = StroboController.Phase.STROBO_SET;
                        FireStoroboSettingAction(parser, EDSDK.kEdsPropID_StroboSetting, EdsCFParse.EdsStroboSettingStatus.STROBO_SETTING_STATUS_SET,
                                                    nextPhase, null);
                }
            }
        }

        protected override void ExitStroboSetting(StroboController.Phase nextPhase)
        {
            using (CustomFileParser parser = new CustomFileParser())
            {
                    if (parser.Create(EdsCFParse.TYPE.STB, (int)cameraController.CameraModel.ModelID) ==
                        EDSDK.EDS_ERR_OK)
                    {
                        // After the exit answer, ExecuteNextPhase sees STROBO_EXIT, and nextPhase
                        // decides nothing there.
                        this.CurrentStroboSettingPhase = StroboController.Phase.STROBO_EXIT;
                        FireStoroboSettingAction(parser, EDSDK.kEdsPropID_StroboSetting,
                                                EdsCFParse.EdsStroboSettingStatus.STROBO_SETTING_STATUS_EXIT,
                                                nextPhase, null);
                    }
            }
        }
        #endregion

        //-------------------------------------------------------------------------
        // Wireless SET/GET/EXIT
        //-------------------------------------------------------------------------
        #region Wireless SET/GET/EXIT
        protected override uint UpdateStroboWirelessSetting()
        {
            // Wireless counterpart of UpdateStroboSetting. It returns EDS_ERR_NOT_SUPPORTED when
            // no wireless setting is stored, and otherwise returns the result of loading that
            // blob; the per-field reads are not checked.
            uint err = EDSDK.EDS_ERR_NOT_SUPPORTED;
            if (lastWirelessSetting == null)
            {
                return err;
            }
            using (CustomFileParser parser = new CustomFileParser())
            {
                uint modelID = this.cameraController.CameraModel.ModelID;

                err = parser.Create(EdsCFParse.TYPE.STB, (int)modelID);

                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = parser.SetProperty(EDSDK.kEdsPropID_StroboWirelessSetting, 0,
                                         lastWirelessSetting);
                }

                if (err == EDSDK.EDS_ERR_OK)
                {
                    // The wireless setting step is stored in settingStepGroupC.
                    UpdateProperty(parser, EDSDK.kEdsPropID_Strobo_wireless_setting_step, 0, ref this.settingStepGroupC);
                    UpdatePropertyDesc(parser, EDSDK.kEdsPropID_Strobo_Func, ref this.wirelessFuncDesc);
                    UpdateProperty(parser, EDSDK.kEdsPropID_Strobo_Func, 0, ref this.wirelessFunc);

                    UpdatePropertyDesc(parser, EDSDK.kEdsPropID_Strobo_Func_Master_Built_In_Flash, ref this.masterFiringDesc);
                    UpdateProperty(parser, EDSDK.kEdsPropID_Strobo_Func_Master_Built_In_Flash, 0, ref this.masterFiring);

                    UpdatePropertyDesc(parser, EDSDK.kEdsPropID_Strobo_Func_Channel, ref this.channelDesc);
                    UpdateProperty(parser, EDSDK.kEdsPropID_Strobo_Func_Channel, 0, ref this.channel);

                    UpdatePropertyDesc(parser, EDSDK.kEdsPropID_Strobo_Func_Group, ref this.firingGroupDesc);
                    UpdateProperty(parser, EDSDK.kEdsPropID_Strobo_Func_Group, 0, ref this.firingGroup);

                    UpdatePropertyDesc(parser, EDSDK.kEdsPropID_Strobo_AbLevel, ref this.abRateDesc);
                    UpdateProperty(parser, EDSDK.kEdsPropID_Strobo_AbLevel, 0, ref this.abRate);

                    UpdatePropertyDesc(parser, EDSDK.kEdsPropID_Strobo_FlashCompensation_Of_GroupC, ref this.flashCompGroupCDesc);
                    UpdateProperty(parser, EDSDK.kEdsPropID_Strobo_FlashCompensation_Of_GroupC, 0, ref this.flashCompGroupC);

                    UpdatePropertyDesc(parser, EDSDK.kEdsPropID_Strobo_Flash_Output_Level_Of_GroupA, ref this.flashOutputGroupADesc);
                    UpdateProperty(parser, EDSDK.kEdsPropID_Strobo_Flash_Output_Level_Of_GroupA, 0, ref this.flashOutputGroupA);

                    UpdatePropertyDesc(parser, EDSDK.kEdsPropID_Strobo_Flash_Output_Level_Of_GroupB, ref this.flashOutputGroupBDesc);
                    UpdateProperty(parser, EDSDK.kEdsPropID_Strobo_Flash_Output_Level_Of_GroupB, 0, ref this.flashOutputGroupB);

                    UpdatePropertyDesc(parser, EDSDK.kEdsPropID_Strobo_Flash_Output_Level_Of_GroupC, ref this.flashOutputGroupCDesc);
                    UpdateProperty(parser, EDSDK.kEdsPropID_Strobo_Flash_Output_Level_Of_GroupC, 0, ref this.flashOutputGroupC);
                }
            }
            return err;
        }

        protected override void EnterStroboWirelessSetting(StroboController.Phase nextPhase)
        {
            using (CustomFileParser parser = new CustomFileParser())
            {
                 uint modelID = cameraController.CameraModel.ModelID;
                if (parser.Create(EdsCFParse.TYPE.STB, (int)modelID) == EDSDK.EDS_ERR_OK)
                {
                    // Wireless enter. Its answer is dispatched on WIRELESS_ENTER, and the status
                    // in the answer is checked with GetWirelessStatus.
                    this.CurrentStroboSettingPhase = StroboController.Phase.WIRELESS_ENTER;
                    FireStoroboSettingAction(parser, EDSDK.kEdsPropID_StroboWirelessSetting, EdsCFParse.EdsStroboSettingStatus.STROBO_SETTING_STATUS_ENTER,
                                                nextPhase, null);
                }
            }
        }

        protected override void SetStroboWirelessSetting(StroboController.Phase nextPhase)
        {
            using (CustomFileParser parser = new CustomFileParser())
            {
                // As in SetStroboSetting, the camera's current wireless blob is the base for the
                // packed fields, and the set request is sent only if that blob loads.
                parser.Create(EdsCFParse.TYPE.STB, (int)cameraController.CameraModel.ModelID);
                    if (parser.SetProperty(EDSDK.kEdsPropID_StroboWirelessSetting, 0,
                                            cameraController.CameraModel.StroboWirelessSetting) == EDSDK.EDS_ERR_OK)
                    {

                        // Writes back the wireless fields that UpdateStroboWirelessSetting reads,
                        // except settingStepGroupC.
                        parser.SetProperty(EDSDK.kEdsPropID_Strobo_Func, 0, wirelessFunc);
                        parser.SetProperty(EDSDK.kEdsPropID_Strobo_Func_Master_Built_In_Flash, 0, masterFiring);
                        parser.SetProperty(EDSDK.kEdsPropID_Strobo_Func_Channel, 0, channel);
                        parser.SetProperty(EDSDK.kEdsPropID_Strobo_Func_Group, 0, firingGroup);

                        parser.SetProperty(EDSDK.kEdsPropID_Strobo_AbLevel, 0, abRate);
                        parser.SetProperty(EDSDK.kEdsPropID_Strobo_FlashCompensation_Of_GroupC, 0, flashCompGroupC);
                        parser.SetProperty(EDSDK.kEdsPropID_Strobo_Flash_Output_Level_Of_GroupA, 0, flashOutputGroupA);
                        parser.SetProperty(EDSDK.kEdsPropID_Strobo_Flash_Output_Level_Of_GroupB, 0, flashOutputGroupB);
                        parser.SetProperty(EDSDK.kEdsPropID_Strobo_Flash_Output_Level_Of_GroupC, 0, flashOutputGroupC);

                        this.CurrentStroboSettingPhase = StroboController.Phase.WIRELESS_SET;
                        FireStoroboSettingAction(parser, EDSDK.kEdsPropID_StroboWirelessSetting,
                                EdsCFParse.EdsStroboSettingStatus.STROBO_SETTING_STATUS_SET, nextPhase, null);
                    }
            }
        }

        /// <summary>
        /// Each call either sends one property from wirelessPriorityIDs or, once all have been
        /// sent, the full wireless set. Trace: the calls with index 0, 1 and 2 send Strobo_Func,
        /// the master built-in flash setting and Strobo_Func_Group one at a time. The fourth call
        /// sends everything and resets the index to 0, so the next WIRELESS_SET answer in
        /// ExecuteNextPhase exits.
        /// </summary>
        protected virtual void SetStroboWirelessSettingWithPriority(StroboController.Phase nextPhase)
        {
            if (wirelessParamCurrentPriority < wirelessPriorityIDs.GetLength(0))
            {
                using (CustomFileParser parser = new CustomFileParser())
                {
                    parser.Create(EdsCFParse.TYPE.STB, (int)cameraController.CameraModel.ModelID);
                    // Each step starts again from the camera's current wireless blob and
                    // overwrites just one property in it.
                    parser.SetProperty(EDSDK.kEdsPropID_StroboWirelessSetting, 0,
                                            cameraController.CameraModel.StroboWirelessSetting);
                    byte data = 0;
                    // The value comes from the one-argument GetProperty overload, which takes the
                    // property ID, and it is written as a single byte.
                    GetProperty(wirelessPriorityIDs[wirelessParamCurrentPriority], out data);
                    parser.SetProperty(wirelessPriorityIDs[wirelessParamCurrentPriority], 0, data);
                    this.CurrentStroboSettingPhase = StroboController.Phase.WIRELESS_SET;
                    // WIRELESS_SET is passed as the stored next phase instead of nextPhase. This
                    // keeps propertyChanged from calling UpdateLastWirelessSetting for these
                    // steps. The caller's nextPhase is used only by the final full set.
                    FireStoroboSettingAction(parser, EDSDK.kEdsPropID_StroboWirelessSetting,
                            EdsCFParse.EdsStroboSettingStatus.STROBO_SETTING_STATUS_SET,
                            StroboController.Phase.WIRELESS_SET, null);
                    // Incremented after the request is fired, whether or not Create or the loads
                    // succeeded.
                    wirelessParamCurrentPriority++;
                }
            }
            else // all flag is updated
            {
                // The full set stores nextPhase, so its answer is cached unless nextPhase is
                // WIRELESS_SET. The index is reset so a later load from file starts again at the
                // first priority entry.
                SetStroboWirelessSetting(nextPhase);
                wirelessParamCurrentPriority = 0;
            }
        }
        protected override void ExitStroboWirelessSetting(StroboController.Phase nextPhase)
        {
            using (CustomFileParser parser = new CustomFileParser())
            {
                    if (parser.Create(EdsCFParse.TYPE.STB, (int)cameraController.CameraModel.ModelID) ==
                            EDSDK.EDS_ERR_OK)
                    {
                        // Wireless exit. Its answer reaches ExecuteNextPhase as WIRELESS_EXIT,
                        // where each operation decides whether to unlock the UI or start another
                        // pass.
                        this.CurrentStroboSettingPhase = StroboController.Phase.WIRELESS_EXIT;
                        FireStoroboSettingAction(parser, EDSDK.kEdsPropID_StroboWirelessSetting,
                                                EdsCFParse.EdsStroboSettingStatus.STROBO_SETTING_STATUS_EXIT,
                                                nextPhase, null);
                    }
            }
        }

        //-------------------------------------------------------------------------
        // GetWirelessStatus
        //-------------------------------------------------------------------------
        #region GetWirelessStatus
        protected virtual EdsStroboSettingStatus GetWirelessStatus(byte[] data)
        {
            uint err = EDSDK.EDS_ERR_NOT_SUPPORTED;
            // Starts as STROBO_SETTING_STATUS_NG, so a failed parser create or blob load reports
            // NG, which propertyChanged treats as non-zero.
            EdsStroboSettingStatus status = EdsCFParse.EdsStroboSettingStatus.STROBO_SETTING_STATUS_NG;
            using (CustomFileParser parser = new CustomFileParser())
            {
                 uint modelID = this.cameraController.CameraModel.ModelID;

                err = parser.Create(EdsCFParse.TYPE.STB, (int)modelID);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = parser.SetProperty(EDSDK.kEdsPropID_StroboWirelessSetting, 0, data);
                }

                if (err == EDSDK.EDS_ERR_OK)
                {
                    byte value = 0;
                    // The status byte is read at this class's own property ID and cast directly to
                    // EdsStroboSettingStatus. The result of the read is not checked, so value
                    // keeps its initial 0 if the read leaves it unchanged.
                    GetProperty(parser, PROPID_STROBO_WIRELESS_STATUS, 0, ref value);
                    status = (EdsStroboSettingStatus)value;
                }

            }

            return status;
        }
        #endregion
        #endregion
        #endregion
    }
}
