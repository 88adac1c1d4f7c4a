/*
 * Drives a camera's strobe settings as a chain of enter, optional set, and exit steps, each sent
 * as the status-data property built by a CustomFileParser of STB type for the camera's model. Each
 * step records the current phase and the phase to follow, then fires a "setproperty" action on the
 * camera controller and returns without waiting. propertyChanged reacts when the camera reports
 * status data back. On STROBO_SETTING_STATUS_NONE it calls ExecuteNextPhase, which picks the next
 * step from the current operation and phase; on any other status it switches the target flash and
 * re-enters, or ends the chain. UpdateStroboSetting unpacks lastStroboSetting into the inherited
 * fields, and SetStroboSetting packs those fields back over the camera's current setting.
 */
using System;
using System.Linq;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// Strobe controller that talks to the camera only through the status-data blob: every enter,
    /// set and exit request and every reply goes through kEdsPropID_UnknownCameraStatus.
    /// </summary>
    public class StroboControllerV2 : StroboController
    {
        // Names this controller uses for the strobe setting IDs of EdsCFParse.
        protected const uint kEdsPropID_FlashMode = EdsCFParse.PROPID_FlashMode;
        protected const uint kEdsPropID_StroboFiring = EdsCFParse.PROPID_StroboFiring;
        protected const uint kEdsPropID_StroboFlashOutput = EdsCFParse.PROPID_FlashOutput;
        protected const uint kEdsPropID_Strobo_ABOptical_Wireless_Transmitting_Rate = EdsCFParse.PROPID_ABRate;
        protected const uint kEdsPropID_Strobo_BuiltInExternalOutputRatio = EdsCFParse.PROPID_BuiltInExternalOutputRatio;
        protected const uint kEdsPropID_Strobo_BuiltInFlashComp = EdsCFParse.PROPID_BuiltinFlashComp;
        protected const uint kEdsPropID_Strobo_BuiltInFlashMode = EdsCFParse.PROPID_BuiltInFlashMode;
        protected const uint kEdsPropID_Strobo_Channel = EdsCFParse.PROPID_Channel;
        protected const uint kEdsPropID_Strobo_ExecETTL2Mode = EdsCFParse.PROPID_ETTL2;
        protected const uint kEdsPropID_Strobo_ExternalFlashComp = EdsCFParse.PROPID_ExternalFlashComp;
        protected const uint kEdsPropID_Strobo_ExternalFlashFrequency = EdsCFParse.PROPID_FlashFrequencyEx;
        protected const uint kEdsPropID_Strobo_ExternalOutput = EdsCFParse.PROPID_ExternalOutput;
        protected const uint kEdsPropID_Strobo_FEB = EdsCFParse.PROPID_FEB;
        protected const uint kEdsPropID_Strobo_FiringGroup = EdsCFParse.PROPID_FiringGroup;
        protected const uint kEdsPropID_Strobo_FlashComp = EdsCFParse.PROPID_FlashComp;
        protected const uint kEdsPropID_Strobo_FlashCount = EdsCFParse.PROPID_FlashCount;
        protected const uint kEdsPropID_Strobo_FlashFrequency = EdsCFParse.PROPID_FlashFrequency;
        protected const uint kEdsPropID_Strobo_FlashOutputChangeSetting = EdsCFParse.PROPID_ABFlashComp;
        protected const uint kEdsPropID_Strobo_FlashOutputLevel = EdsCFParse.PROPID_FlashOutputLevel;
        protected const uint kEdsPropID_Strobo_MasterFiring = EdsCFParse.PROPID_MasterFiring;
        protected const uint kEdsPropID_Strobo_Master_Wireless_Flash_Comp_Group_C = EdsCFParse.PROPID_FlashCompGroupC;
        protected const uint kEdsPropID_Strobo_Master_Wireless_Flash_OptGroup_A = EdsCFParse.PROPID_FlashOutputGroupA;
        protected const uint kEdsPropID_Strobo_Master_Wireless_Flash_OptGroup_B = EdsCFParse.PROPID_FlashOutputGroupB;
        protected const uint kEdsPropID_Strobo_Master_Wireless_Flash_OptGroup_C = EdsCFParse.PROPID_FlashOutputGroupC;
        protected const uint kEdsPropID_Strobo_SettingStep = EdsCFParse.PROPID_SettingStep;
        protected const uint kEdsPropID_Strobo_SettingStepGroupC = EdsCFParse.PROPID_SettingStepGroupC;
        protected const uint kEdsPropID_Strobo_SyncroTiming = EdsCFParse.PROPID_SyncroTiming;
        protected const uint kEdsPropID_Strobo_TargetFlash = EdsCFParse.PROPID_TargetFlash;
        protected const uint kEdsPropID_Strobo_WirelessFunc = EdsCFParse.PROPID_WirelessFunc;
        protected const uint kEdsPropID_Strobo_ZoomValue = EdsCFParse.PROPID_ZoomValue;
        /// <summary>
        /// The parser loads the camera's raw strobe setting bytes under this ID, and every request
        /// is sent back to the camera under it; it is also the only property ID that
        /// propertyChanged acts on.
        /// </summary>
        protected const uint kEdsPropID_UnknownCameraStatus = EdsCFParse.PROPID_StatusData;

        /// <summary>
        /// One item per entry of stroboPriorityIDs, built in the constructor, and passed to
        /// SetStroboSettingWithPriority2 when settings are loaded from a file.
        /// </summary>
        protected StroboPriorityItem[] stroboPropPriority;

        /// <summary>
        /// Array order is the priority order: StroboPriorityItem receives each ID together with its
        /// index, so firing and flash mode come first and flash frequency last among these eight.
        /// </summary>
        protected uint[] stroboPriorityIDs = { kEdsPropID_StroboFiring, kEdsPropID_FlashMode, kEdsPropID_Strobo_WirelessFunc, kEdsPropID_Strobo_MasterFiring, kEdsPropID_Strobo_FiringGroup, kEdsPropID_StroboFlashOutput, kEdsPropID_Strobo_Master_Wireless_Flash_OptGroup_A, kEdsPropID_Strobo_FlashFrequency };

        /// <summary>
        /// Starts every descriptor this class fills from empty structs, so a descriptor the parser
        /// never fills still holds a defined value rather than stale data.
        /// </summary>
        public StroboControllerV2() : base()
        {
            stroboFiringDesc = new EDSDK.EdsPropertyDesc();
            flashModeDesc = new EDSDK.EdsPropertyDesc();
            ettl2Desc = new EDSDK.EdsPropertyDesc();
            febDesc = new EDSDK.EdsPropertyDesc();
            flashCompDesc = new EDSDK.EdsPropertyDesc();
            syncroTimingDesc = new EDSDK.EdsPropertyDesc();
            zoomValueDesc = new EDSDK.EdsPropertyDesc();
            flashOutputDesc = new EDSDK.EdsPropertyDesc();
            flashCountDesc = new EDSDK.EdsPropertyDesc();
            flashFrequencyDesc = new EDSDK.EdsPropertyDesc();
            wirelessFuncDesc = new EDSDK.EdsPropertyDesc();
            masterFiringDesc = new EDSDK.EdsPropertyDesc();
            channelDesc = new EDSDK.EdsPropertyDesc();
            firingGroupDesc = new EDSDK.EdsPropertyDesc();
            flashCompGroupCDesc = new EDSDK.EdsPropertyDesc();
            abRateDesc = new EDSDK.EdsPropertyDesc();
            flashOutputGroupADesc = new EDSDK.EdsPropertyDesc();
            flashOutputGroupBDesc = new EDSDK.EdsPropertyDesc();
            flashOutputGroupCDesc = new EDSDK.EdsPropertyDesc();
            abFlashCompDesc = new EDSDK.EdsPropertyDesc();

            // Sized from stroboPriorityIDs, so adding an ID to that array is enough to add a
            // priority item.
            stroboPropPriority = new StroboPriorityItem[stroboPriorityIDs.Length];

            for (int i = 0; i < stroboPriorityIDs.Length; i++)
            {
                // The index i becomes the item's priority; for example, kEdsPropID_FlashMode sits
                // at index 1 and gets priority 1.
                stroboPropPriority[i] = new StroboPriorityItem(stroboPriorityIDs[i], i);
            }
        }

        #region *** private/protected method
        /// <summary>
        /// Handles the camera's reply to a request fired by FireStoroboSettingAction and decides
        /// whether to advance, re-enter with a new target, or stop. Any property other than status
        /// data is ignored.
        /// </summary>
        protected override void propertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Empty notifications carry no reply, so the phase machine is left untouched and waits
            // for the next one.
            if ((e.Data == null) || (e.Size == 0)) { return; }

            switch (e.PropertyID)
            {
                // The reply content is read from cameraController.CameraModel.StroboSetting, not
                // from e.Data; e.Data only has to be non-empty.
                case kEdsPropID_UnknownCameraStatus:
                    {
                        // Reacts only while a strobe phase is in progress; a reply arriving in any
                        // other phase goes to ActionForUnknownPhase.
                        if ((CurrentStroboSettingPhase & StroboController.Phase.STROBO_MASK) != 0)
                        {
                            // Any status other than NONE means the camera did not complete the
                            // step as a plain acknowledgement.
                            stroboSettingStatus = GetStroboStatus(cameraController.CameraModel.StroboSetting);

                            // Two outcomes: a status from the camera triggers the target-switch
                            // branch below, and NONE means the step finished and the chain may
                            // advance.
                            if (stroboSettingStatus != EdsCFParse.EdsStroboSettingStatus.STROBO_SETTING_STATUS_NONE)
                            {
                                // Change the connection destination from the camera to the slave flash or vice versa confirmed by the previous operation
                                if (TargetFlash == GetTargetStrobo(cameraController.CameraModel.StroboSetting))
                                {
                                    // ChangeTargetFlash both advances targetFlash for activation
                                    // and reports whether another attempt is possible; its error
                                    // code is kept in StroboLastError for the caller to inspect.
                                    StroboLastError = ChangeTargetFlash();

                                    // Relay from external flash setting processing to built-in flash setting processing
                                    if (StroboLastError == STROBO_ERR_OK)
                                    {
                                        // Repeats the enter step with the phase that was planned
                                        // before the retry, so the operation resumes where it was
                                        // once the new target answers.
                                        EnterExternalStroboSetting(nextStroboSettingPhase);
                                    }
                                    else
                                    {
                                        // The target switch failed, so the chain leaves strobe
                                        // setting and goes straight to unlocking the UI; the break
                                        // skips any further handling.
                                        ExitStroboSetting(StroboController.Phase.UIUNLOCK);
                                        break;
                                    }
                                }
                                else
                                {
                                    // The camera reports a target other than the one this
                                    // controller addressed, which the phase machine has no step
                                    // for.
                                    ActionForUnknownPhase();
                                    break;
                                }
                            }
                            else
                            {
                                /*
                                    Will return to each process of get or set or activate next time
                                    */
                                if (CurrentStroboSettingPhase == StroboController.Phase.STROBO_ENTER || CurrentStroboSettingPhase == StroboController.Phase.STROBO_SET)
                                {
                                    // When the next step is STROBO_SET, the current camera setting
                                    // is about to be overwritten, so it is not captured. For
                                    // example, load-from-file enters with STROBO_SET next and
                                    // skips this, while OP_SET reaches here from STROBO_SET with
                                    // STROBO_EXIT next and records the setting it just wrote.
                                    if (nextStroboSettingPhase != StroboController.Phase.STROBO_SET)
                                    {
                                        // The stored bytes become lastStroboSetting, the source
                                        // that UpdateStroboSetting unpacks into fields.
                                        UpdateLastStroboSetting(cameraController.CameraModel.StroboSetting);
                                    }
                                }
                                // Advances only after the camera acknowledged the step with status
                                // NONE; the step that runs depends on CurrentStroboSettingPhase,
                                // which the previous step set before firing.
                                ExecuteNextPhase(sender, e);
                            }
                        }
                        else
                        {
                            // A status-data reply outside any strobe phase is passed on rather
                            // than treated as part of the chain.
                            ActionForUnknownPhase();
                            break;
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// State table keyed on operation and then on the phase whose reply just arrived. Activate
        /// and get go enter, exit, unlock. Set goes enter, set, exit, unlock. Load-from-file starts
        /// from UILOCK and writes in priority order. Unlisted phases do nothing, so the chain
        /// stalls there.
        /// </summary>
        protected override void ExecuteNextPhase(object sender, PropertyChangedEventArgs e)
        {
            // Activation only connects and disconnects; no values are read or written between
            // enter and exit.
            if (operation == OPERATION.OP_ACTIVATE)
            {
                switch (CurrentStroboSettingPhase)
                {
                    // STROBO_ENTER is acknowledged, so the chain leaves at once and asks for UI
                    // unlock as the following phase.
                    case StroboController.Phase.STROBO_ENTER:
                        {
                            ExitStroboSetting(StroboController.Phase.UIUNLOCK);
                        }
                        break;
                    case StroboController.Phase.STROBO_EXIT:
                        {
                            UIUnlock();
                        }
                        break;
                    default:
                        break;
                }
            }
            else if (operation == OPERATION.OP_GET)
            {
                // Get needs only the enter reply; the reply has already been stored as the last
                // setting by propertyChanged before this runs.
                switch (CurrentStroboSettingPhase)
                {
                    case StroboController.Phase.STROBO_ENTER:
                        {
                            // Passing STROBO_EXIT as the next phase keeps nextStroboSettingPhase
                            // different from STROBO_SET, so the exit reply is also stored as the
                            // last setting.
                            ExitStroboSetting(StroboController.Phase.STROBO_EXIT);
                        }
                        break;
                    case StroboController.Phase.STROBO_EXIT:
                        {
                            UIUnlock();
                        }
                        break;
                    default:
                        break;
                }

            }
            else if (operation == OPERATION.OP_SET)
            {
                switch (CurrentStroboSettingPhase)
                {
                    // Enter was acknowledged, so the fields are packed over the camera's current
                    // setting and sent.
                    case StroboController.Phase.STROBO_ENTER:
                        {
                            SetStroboSetting(StroboController.Phase.STROBO_EXIT);

                        }
                        break;
                    case StroboController.Phase.STROBO_SET:
                        {
                            // The set reply was stored by propertyChanged already; only the exit
                            // step remains.
                            ExitStroboSetting(StroboController.Phase.UIUNLOCK);
                        }
                        break;
                    case StroboController.Phase.STROBO_EXIT:
                        {
                            UIUnlock();
                        }
                        break;
                    default:
                        break;
                }
            }
            else if (operation == OPERATION.OP_LOAD_FROM_FILE)
            {
                switch (CurrentStroboSettingPhase)
                {
                    // Load-from-file starts here while the UI is locked, and enters with
                    // STROBO_SET planned so the old camera setting is not captured.
                    case StroboController.Phase.UILOCK:
                        {

                            EnterExternalStroboSetting(StroboController.Phase.STROBO_SET);
                        }
                        break;
                    case StroboController.Phase.STROBO_ENTER:
                    // Both the enter reply and each set reply lead back here, so
                    // SetStroboSettingWithPriority2 is reached repeatedly until it moves the phase
                    // past STROBO_SET.
                    case StroboController.Phase.STROBO_SET:
                        {
                            // The priority items decide the order in which loaded properties are
                            // written; the step after that is exit.
                            SetStroboSettingWithPriority2(StroboController.Phase.STROBO_EXIT, stroboPropPriority);
                        }
                        break;
                    case StroboController.Phase.STROBO_EXIT:
                        {
                            UIUnlock();

                        }
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Builds one request to the camera: five routing and mode values are written into the
        /// parser, then the status-data property is read back from the parser for the given status
        /// and sent with callback as a "setproperty" action.
        /// </summary>
        protected override void FireStoroboSettingAction(CustomFileParser parser, uint propID, EdsCFParse.EdsStroboSettingStatus status, StroboController.Phase nextPhase, AsyncCallback callback)
        {
            // Stored before the request goes out, because the reply handled by propertyChanged
            // uses this to decide whether to record the setting and where to resume after a target
            // switch.
            nextStroboSettingPhase = nextPhase;

            // These five values are written on every request, including enter and exit, so the
            // camera always sees the current target, firing, modes and wireless function.
            parser.SetProperty(kEdsPropID_Strobo_TargetFlash, 0, (byte)targetFlash);
            parser.SetProperty(kEdsPropID_StroboFiring, 0, stroboFiring);
            parser.SetProperty(kEdsPropID_Strobo_BuiltInFlashMode, 0, builtInFlashMode);
            parser.SetProperty(kEdsPropID_FlashMode, 0, flashMode);
            parser.SetProperty(kEdsPropID_Strobo_WirelessFunc, 0, wirelessFunc);

            int size;
            EDSDK.EdsDataType dataType;
            // The property's size sets the length of the event data that is sent; the data type is
            // fetched but not used.
            parser.GetPropertySize(propID, 0, out dataType, out size);

            byte[] bytes = new byte[size];

            // The status value is passed in the index position, so the parser produces the
            // status-data bytes for enter, set or exit; all other calls in this class use index 0.
            parser.GetProperty(propID, (int)status, out bytes);

            PropertyChangedEventArgs e = new PropertyChangedEventArgs(propID, 0, size, bytes);

            // Sent asynchronously; the reply returns through propertyChanged, not as a result of
            // this call.
            cameraController.actionPerformed("setproperty", e, callback);
        }

        /// <summary>
        /// Marks whether a change to propID must be uploaded to the camera as a strobe setting.
        /// </summary>
        protected override void CheckNeedUploadSetting(uint propID)
        {
            // Both flags are cleared first, so an unlisted ID leaves nothing pending. In this
            // override the wireless flag is never set again.
            bNeedUploadStroboSetting = false;
            bNeedUploadStroboWirelessSetting = false;

            switch (propID)
            {
                case kEdsPropID_FlashMode:
                case kEdsPropID_Strobo_ExecETTL2Mode:
                case kEdsPropID_Strobo_FEB:
                case kEdsPropID_Strobo_FlashComp:
                case kEdsPropID_Strobo_SyncroTiming:
                case kEdsPropID_Strobo_ZoomValue:
                case kEdsPropID_StroboFlashOutput:
                case kEdsPropID_Strobo_FlashOutputLevel:
                case kEdsPropID_Strobo_FlashCount:
                case kEdsPropID_Strobo_FlashFrequency:
                case kEdsPropID_Strobo_ExternalFlashFrequency:
                case kEdsPropID_StroboFiring:
                case kEdsPropID_Strobo_BuiltInFlashMode:
                case kEdsPropID_Strobo_FlashOutputChangeSetting:
                case kEdsPropID_Strobo_Master_Wireless_Flash_OptGroup_A:
                case kEdsPropID_Strobo_Master_Wireless_Flash_OptGroup_B:
                case kEdsPropID_Strobo_Master_Wireless_Flash_OptGroup_C:
                case kEdsPropID_Strobo_WirelessFunc:
                case kEdsPropID_Strobo_MasterFiring:
                case kEdsPropID_Strobo_Channel:
                case kEdsPropID_Strobo_FiringGroup:
                case kEdsPropID_Strobo_ABOptical_Wireless_Transmitting_Rate:
                case kEdsPropID_Strobo_Master_Wireless_Flash_Comp_Group_C:
                case kEdsPropID_Strobo_BuiltInFlashComp:
                case kEdsPropID_Strobo_ExternalFlashComp:
                case kEdsPropID_Strobo_BuiltInExternalOutputRatio:
                case kEdsPropID_Strobo_ExternalOutput:
                    // Every listed strobe property needs the full strobe setting uploaded. Target
                    // flash, setting step and status data are not in the list and leave the flag
                    // false.
                    bNeedUploadStroboSetting = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Unpacks lastStroboSetting into the inherited value fields and their descriptors. The
        /// return value comes only from creating the parser and loading the bytes; a failure in a
        /// single UpdateProperty call does not change it.
        /// </summary>
        protected override uint UpdateStroboSetting()
        {
            byte targetStrobo = 0;
            uint ret = STROBO_ERR_REGISTARION_TO_PARSER_FAILURE;
            // With no stored setting there is nothing to parse, and the registration-failure code
            // is returned without touching any field.
            if (lastStroboSetting == null) { return ret; }

            using (CustomFileParser parser = new CustomFileParser())
            {
                uint modelID = cameraController.CameraModel.ModelID;
                // The parser is created for the connected camera's model ID, and every later parse
                // depends on it; a failure here skips loading and all reads.
                ret = parser.Create(EdsCFParse.TYPE.STB, (int)modelID);

                if (ret == STROBO_ERR_OK)
                {
                    // All values below are read out of this blob, so it must be loaded before any
                    // GetProperty or UpdateProperty call.
                    ret = parser.SetProperty(kEdsPropID_UnknownCameraStatus, 0, lastStroboSetting);
                }

                //Initialize PropertyDesc
                stroboFiringDesc = new EDSDK.EdsPropertyDesc();

                // Each descriptor is read just before its value, and both reads come from the same
                // parser, so the value matches the descriptor from the same snapshot.
                if (ret == STROBO_ERR_OK)
                {
                    // The target flash is read here into a local only, so the TargetFlash state is
                    // not changed by unpacking.
                    GetProperty(parser, kEdsPropID_Strobo_TargetFlash, 0, ref targetStrobo);
                    UpdateProperty(parser, kEdsPropID_Strobo_SettingStep, 0, ref settingStep);
                    UpdateProperty(parser, kEdsPropID_Strobo_SettingStepGroupC, 0, ref settingStepGroupC);

                    UpdatePropertyDesc(parser, kEdsPropID_StroboFiring, ref stroboFiringDesc);
                    UpdateProperty(parser, kEdsPropID_StroboFiring, 0, ref stroboFiring);
                    UpdatePropertyDesc(parser, kEdsPropID_FlashMode, ref flashModeDesc);
                    UpdateProperty(parser, kEdsPropID_FlashMode, 0, ref flashMode);
                    UpdatePropertyDesc(parser, kEdsPropID_Strobo_SyncroTiming, ref syncroTimingDesc);
                    UpdateProperty(parser, kEdsPropID_Strobo_SyncroTiming, 0, ref syncroTiming);
                    UpdatePropertyDesc(parser, kEdsPropID_Strobo_FEB, ref febDesc);
                    UpdateProperty(parser, kEdsPropID_Strobo_FEB, 0, ref feb);
                    UpdatePropertyDesc(parser, kEdsPropID_Strobo_FlashComp, ref flashCompDesc);
                    UpdateProperty(parser, kEdsPropID_Strobo_FlashComp, 0, ref flashComp);
                    UpdatePropertyDesc(parser, kEdsPropID_Strobo_ExecETTL2Mode, ref ettl2Desc);
                    UpdateProperty(parser, kEdsPropID_Strobo_ExecETTL2Mode, 0, ref ettl2);
                    UpdatePropertyDesc(parser, kEdsPropID_Strobo_ZoomValue, ref zoomValueDesc);
                    UpdateProperty(parser, kEdsPropID_Strobo_ZoomValue, 0, ref zoomValue);
                    UpdatePropertyDesc(parser, kEdsPropID_StroboFlashOutput, ref flashOutputDesc);
                    UpdateProperty(parser, kEdsPropID_StroboFlashOutput, 0, ref flashOutput);
                    UpdatePropertyDesc(parser, kEdsPropID_Strobo_FlashOutputLevel, ref flashOutputLevelDesc);
                    UpdateProperty(parser, kEdsPropID_Strobo_FlashOutputLevel, 0, ref flashOutputLevel);
                    UpdatePropertyDesc(parser, kEdsPropID_Strobo_FlashCount, ref flashCountDesc);
                    UpdateProperty(parser, kEdsPropID_Strobo_FlashCount, 0, ref flashCount);
                    UpdatePropertyDesc(parser, kEdsPropID_Strobo_FlashFrequency, ref flashFrequencyDesc);
                    UpdateProperty(parser, kEdsPropID_Strobo_FlashFrequency, 0, ref flashFrequency);
                    UpdatePropertyDesc(parser, kEdsPropID_Strobo_ExternalFlashFrequency, ref flashFrequencyExDesc);
                    UpdateProperty(parser, kEdsPropID_Strobo_ExternalFlashFrequency, 0, ref flashFrequencyEx);
                    UpdatePropertyDesc(parser, kEdsPropID_Strobo_WirelessFunc, ref wirelessFuncDesc);
                    UpdateProperty(parser, kEdsPropID_Strobo_WirelessFunc, 0, ref wirelessFunc);
                    UpdatePropertyDesc(parser, kEdsPropID_Strobo_MasterFiring, ref masterFiringDesc);
                    UpdateProperty(parser, kEdsPropID_Strobo_MasterFiring, 0, ref masterFiring);
                    UpdatePropertyDesc(parser, kEdsPropID_Strobo_Channel, ref channelDesc);
                    UpdateProperty(parser, kEdsPropID_Strobo_Channel, 0, ref channel);
                    UpdatePropertyDesc(parser, kEdsPropID_Strobo_FiringGroup, ref firingGroupDesc);
                    UpdateProperty(parser, kEdsPropID_Strobo_FiringGroup, 0, ref firingGroup);
                    UpdatePropertyDesc(parser, kEdsPropID_Strobo_ABOptical_Wireless_Transmitting_Rate, ref abRateDesc);
                    UpdateProperty(parser, kEdsPropID_Strobo_ABOptical_Wireless_Transmitting_Rate, 0, ref abRate);
                    UpdatePropertyDesc(parser, kEdsPropID_Strobo_Master_Wireless_Flash_Comp_Group_C, ref flashCompGroupCDesc);
                    UpdateProperty(parser, kEdsPropID_Strobo_Master_Wireless_Flash_Comp_Group_C, 0, ref flashCompGroupC);
                    UpdatePropertyDesc(parser, kEdsPropID_Strobo_Master_Wireless_Flash_OptGroup_A, ref flashOutputGroupADesc);
                    UpdateProperty(parser, kEdsPropID_Strobo_Master_Wireless_Flash_OptGroup_A, 0, ref flashOutputGroupA);
                    UpdatePropertyDesc(parser, kEdsPropID_Strobo_Master_Wireless_Flash_OptGroup_B, ref flashOutputGroupBDesc);
                    UpdateProperty(parser, kEdsPropID_Strobo_Master_Wireless_Flash_OptGroup_B, 0, ref flashOutputGroupB);
                    UpdatePropertyDesc(parser, kEdsPropID_Strobo_Master_Wireless_Flash_OptGroup_C, ref flashOutputGroupCDesc);
                    UpdateProperty(parser, kEdsPropID_Strobo_Master_Wireless_Flash_OptGroup_C, 0, ref flashOutputGroupC);
                    UpdatePropertyDesc(parser, kEdsPropID_Strobo_FlashOutputChangeSetting, ref abFlashCompDesc);
                    UpdateProperty(parser, kEdsPropID_Strobo_FlashOutputChangeSetting, 0, ref abFlashComp);
                    UpdatePropertyDesc(parser, kEdsPropID_Strobo_BuiltInFlashComp, ref builtinFlashCompDesc);
                    UpdateProperty(parser, kEdsPropID_Strobo_BuiltInFlashComp, 0, ref builtinFlashComp);
                    UpdatePropertyDesc(parser, kEdsPropID_Strobo_ExternalFlashComp, ref externalFlashCompDesc);
                    UpdateProperty(parser, kEdsPropID_Strobo_ExternalFlashComp, 0, ref externalFlashComp);
                    UpdatePropertyDesc(parser, kEdsPropID_Strobo_BuiltInExternalOutputRatio, ref builtInExternalOutputRatioDesc);
                    UpdateProperty(parser, kEdsPropID_Strobo_BuiltInExternalOutputRatio, 0, ref builtInExternalOutputRatio);
                    UpdatePropertyDesc(parser, kEdsPropID_Strobo_ExternalOutput, ref externalOutputDesc);
                    UpdateProperty(parser, kEdsPropID_Strobo_ExternalOutput, 0, ref externalOutput);

                }
            }
            // STROBO_ERR_OK means the blob was parsed; any other code is from Create or from
            // loading lastStroboSetting.
            return ret;
        }

        /// <summary>
        /// Starts a strobe exchange by sending the enter status.
        /// </summary>
        protected override void EnterExternalStroboSetting(StroboController.Phase nextPhase)
        {
            using (CustomFileParser parser = new CustomFileParser())
            {
                uint modelID = cameraController.CameraModel.ModelID;
                // If the parser cannot be created, nothing is sent and the phase is not changed,
                // so no reply arrives to move the chain on.
                if (parser.Create(EdsCFParse.TYPE.STB, (int)modelID) == STROBO_ERR_OK)
                {
                    // Set before firing, so the reply is matched against STROBO_ENTER in
                    // propertyChanged and ExecuteNextPhase.
                    CurrentStroboSettingPhase = StroboController.Phase.STROBO_ENTER;
                    FireStoroboSettingAction(parser, kEdsPropID_UnknownCameraStatus, EdsCFParse.EdsStroboSettingStatus.STROBO_SETTING_STATUS_ENTER, nextPhase, null);
                }
            }
        }

        /// <summary>
        /// Sends the inherited field values as the new strobe setting, starting from the camera's
        /// current setting bytes.
        /// </summary>
        protected override void SetStroboSetting(StroboController.Phase nextPhase)
        {
            using (CustomFileParser parser = new CustomFileParser())
            {
                uint modelID = cameraController.CameraModel.ModelID;
                // The result of Create is not checked; the SetProperty below is the gate.
                parser.Create(EdsCFParse.TYPE.STB, (int)modelID);

                // The camera's current blob is loaded first and each field below overwrites its
                // own property in it, so parts of the blob that have no matching field keep the
                // camera's values.
                if (parser.SetProperty(kEdsPropID_UnknownCameraStatus, 0, cameraController.CameraModel.StroboSetting) == STROBO_ERR_OK)
                {
                    // Order matters only in that all values must be in the parser before
                    // FireStoroboSettingAction reads the blob.
                    parser.SetProperty(kEdsPropID_StroboFiring, 0, stroboFiring);
                    parser.SetProperty(kEdsPropID_Strobo_BuiltInFlashMode, 0, builtInFlashMode);
                    parser.SetProperty(kEdsPropID_FlashMode, 0, flashMode);
                    parser.SetProperty(kEdsPropID_Strobo_ExecETTL2Mode, 0, ettl2);
                    parser.SetProperty(kEdsPropID_Strobo_FEB, 0, feb);
                    parser.SetProperty(kEdsPropID_Strobo_FlashComp, 0, flashComp);
                    parser.SetProperty(kEdsPropID_Strobo_SyncroTiming, 0, syncroTiming);
                    parser.SetProperty(kEdsPropID_Strobo_ZoomValue, 0, zoomValue);
                    parser.SetProperty(kEdsPropID_StroboFlashOutput, 0, flashOutput);
                    parser.SetProperty(kEdsPropID_Strobo_FlashOutputLevel, 0, flashOutputLevel);
                    parser.SetProperty(kEdsPropID_Strobo_FlashCount, 0, flashCount);
                    parser.SetProperty(kEdsPropID_Strobo_FlashFrequency, 0, flashFrequency);
                    parser.SetProperty(kEdsPropID_Strobo_WirelessFunc, 0, wirelessFunc);
                    parser.SetProperty(kEdsPropID_Strobo_MasterFiring, 0, masterFiring);
                    parser.SetProperty(kEdsPropID_Strobo_Channel, 0, channel);
                    parser.SetProperty(kEdsPropID_Strobo_FiringGroup, 0, firingGroup);
                    parser.SetProperty(kEdsPropID_Strobo_ABOptical_Wireless_Transmitting_Rate, 0, abRate);
                    parser.SetProperty(kEdsPropID_Strobo_Master_Wireless_Flash_Comp_Group_C, 0, flashCompGroupC);
                    parser.SetProperty(kEdsPropID_Strobo_Master_Wireless_Flash_OptGroup_A, 0, flashOutputGroupA);
                    parser.SetProperty(kEdsPropID_Strobo_Master_Wireless_Flash_OptGroup_B, 0, flashOutputGroupB);
                    parser.SetProperty(kEdsPropID_Strobo_Master_Wireless_Flash_OptGroup_C, 0, flashOutputGroupC);
                    parser.SetProperty(kEdsPropID_Strobo_FlashOutputChangeSetting, 0, abFlashComp);
                    parser.SetProperty(kEdsPropID_Strobo_BuiltInFlashComp, 0, builtinFlashComp);
                    parser.SetProperty(kEdsPropID_Strobo_ExternalFlashComp, 0, externalFlashComp);
                    parser.SetProperty(kEdsPropID_Strobo_BuiltInExternalOutputRatio, 0, builtInExternalOutputRatio);
                    parser.SetProperty(kEdsPropID_Strobo_ExternalOutput, 0, externalOutput);
                    parser.SetProperty(kEdsPropID_Strobo_ExternalFlashFrequency, 0, FlashFrequencyEx);

                    // Set before firing so the reply is handled as the set step.
                    CurrentStroboSettingPhase = StroboController.Phase.STROBO_SET;
                    FireStoroboSettingAction(parser, kEdsPropID_UnknownCameraStatus, EdsCFParse.EdsStroboSettingStatus.STROBO_SETTING_STATUS_SET, nextPhase, null);
                }
            }
        }

        /// <summary>
        /// Ends a strobe exchange by sending the exit status; nextPhase says what runs after the
        /// camera replies.
        /// </summary>
        protected override void ExitStroboSetting(StroboController.Phase nextPhase)
        {
            using (CustomFileParser parser = new CustomFileParser())
            {

                uint modelID = cameraController.CameraModel.ModelID;
                uint ret = parser.Create(EdsCFParse.TYPE.STB, (int)modelID);

                // As with enter, a parser failure sends nothing and leaves the phase as it was.
                if (ret == STROBO_ERR_OK)
                {
                    CurrentStroboSettingPhase = StroboController.Phase.STROBO_EXIT;
                    FireStoroboSettingAction(parser, kEdsPropID_UnknownCameraStatus, EdsCFParse.EdsStroboSettingStatus.STROBO_SETTING_STATUS_EXIT, nextPhase, null);
                }
            }
        }

        /// <summary>
        /// Reads the target flash recorded in a status-data blob. If the parser cannot be created
        /// or loaded, the current TargetFlash is returned, so the caller's comparison in
        /// propertyChanged then succeeds.
        /// </summary>
        protected virtual EdsCFParse.EdsStroboTragetFlash GetTargetStrobo(byte[] data)
        {
            uint ret = STROBO_ERR_REGISTARION_TO_PARSER_FAILURE;
            EdsCFParse.EdsStroboTragetFlash target = TargetFlash;

            using (CustomFileParser parser = new CustomFileParser())
            {
                uint modelID = cameraController.CameraModel.ModelID;

                ret = parser.Create(EdsCFParse.TYPE.STB, (int)modelID);
                if (ret == STROBO_ERR_OK)
                {
                    ret = parser.SetProperty(kEdsPropID_UnknownCameraStatus, 0, data);
                }

                if (ret == STROBO_ERR_OK)
                {
                    // t starts at 1, and the cast below uses whatever t holds after the
                    // GetProperty call.
                    byte t = 1;
                    GetProperty(parser, kEdsPropID_Strobo_TargetFlash, 0, ref t);
                    target = (EdsCFParse.EdsStroboTragetFlash)t;
                }
            }
            return target;
        }

        /// <summary>
        /// Moves the target for activation and reports whether another attempt is possible. For
        /// other operations it only reports an error code and leaves targetFlash unchanged.
        /// </summary>
        protected virtual uint ChangeTargetFlash()
        {
            uint ret = STROBO_ERR_OK;

            if (operation == OPERATION.OP_ACTIVATE)
            {
                // Activation steps through targets in a fixed order: internal to external,
                // external to built-in. Any other target stays as it is.
                if (targetFlash == EdsCFParse.EdsStroboTragetFlash.STROBO_TARGET_INTERNAL)
                {
                    targetFlash = EdsCFParse.EdsStroboTragetFlash.STROBO_TARGET_EXTERNAL;
                }
                else if (targetFlash == EdsCFParse.EdsStroboTragetFlash.STROBO_TARGET_EXTERNAL)
                {
                    targetFlash = EdsCFParse.EdsStroboTragetFlash.STROBO_TARGET_BUILTIN;
                }

                // Coming back to the target the exchange started with means every target was
                // tried. For example, with initialTargetFlash external and targetFlash internal,
                // the step yields external and returns NOT_CONNECTED.
                if (targetFlash == initialTargetFlash)
                {
                    ret = STROBO_ERR_NOT_CONNECTED;
                }
            }
            else
            {
                // Outside activation no switch happens. An internal target returns
                // STROBO_ERR_CONNECT_EXTERNAL_FLASH, an external target returns NOT_CONNECTED, and
                // any other target returns OK.
                if (targetFlash == EdsCFParse.EdsStroboTragetFlash.STROBO_TARGET_INTERNAL)
                {
                    ret = STROBO_ERR_CONNECT_EXTERNAL_FLASH;
                }
                else if (targetFlash == EdsCFParse.EdsStroboTragetFlash.STROBO_TARGET_EXTERNAL)
                {
                    ret = STROBO_ERR_NOT_CONNECTED;
                }

            }
            // STROBO_ERR_OK lets propertyChanged re-enter with the new target; any other code
            // makes it exit and unlock the UI.
            return ret;
        }

        #endregion

    }
}
