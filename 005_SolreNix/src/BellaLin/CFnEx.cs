namespace BellaLin
{
    //Extended properties
    public enum CFnEx
    {
        //4.5.18.17 Extended properties   
        GROUP_EXPOSURE                  = 0x0001,
        GROUP_IMAGE_FLASH_DISP          = 0x0002,
        GROUP_AF_DRIVE                  = 0x0003,
        GROUP_OPERATION_OTHERS          = 0x0004,

        /// <summary>
        /// Masks differ only in the high byte, so up to 255 functions fit under each one without
        /// overlapping the next mask.
        /// </summary>
        MASK_EXPOSURE                   = 0x0100,                               // Function group mask
        MASK_IMAGE                      = 0x0200,                               // Function group mask
        MASK_FLASHEXP                   = 0x0300,                               // Function group mask
        MASK_DISP                       = 0x0400,                               // Function group mask
        MASK_AF                         = 0x0500,                               // Function group mask
        MASK_DRIVE                      = 0x0600,                               // Function group mask
        MASK_OPERATION                  = 0x0700,                               // Function group mask
        MASK_OTHERS                     = 0x0800,                               // Function group mask

        //Exposure
        EXPOSURE_LEVEL_INCREMENTS       = (MASK_EXPOSURE + 1),                  // The Tv, Av dial for setting adjustment value and the EXPOSURE_STANDARD_ADJUSTMENT interval
        ISOSPEED_SETTING_INCREMENTS     = (MASK_EXPOSURE + 2),                  // ISO speed interval
        SET_ISO_SPEED_RANGE             = (MASK_EXPOSURE + 3),                  // Auto ISO speed setting range
        BRACKETING_AUTO_CANCEL          = (MASK_EXPOSURE + 4),                  // Auto cancellation of Auto Exposure Bracketing
        BRACKETING_SEQUENCE             = (MASK_EXPOSURE + 5),                  // Sequence of Auto Exposure bracketing
        NUMBER_OF_BRACKETED_SHOTS       = (MASK_EXPOSURE + 6),                  // Number of bracketed shots
        SPOT_METER_LINK_TO_AF_POINT     = (MASK_EXPOSURE + 7),                  // Spot metering link to AF point
        SAFETY_SHIFT                    = (MASK_EXPOSURE + 8),                  // Safety shift
        SELECT_USABLE_SHOOTING_MODES    = (MASK_EXPOSURE + 9),                  // Selecting usable shooting modes
        SELECT_USABLE_METERING_MODES    = (MASK_EXPOSURE + 10),                 // Select usable metering modes
        EXPOSURE_MODE_IN_MANUAL_EXPO    = (MASK_EXPOSURE + 11),                 // Exposure mode in manual exposure
        SET_SHUTTER_SPEED_RANGE         = (MASK_EXPOSURE + 12),                 // Shutter speed setting range
        SET_APERTURE_VALUE_RANGE        = (MASK_EXPOSURE + 13),                 // Aperture Value setting range
        APPLY_SHOOTING_METERING_MODE    = (MASK_EXPOSURE + 14),                 // Apply Shooting /metering mode
        FLASH_SYNC_SPEED_IN_AV_MODE     = (MASK_EXPOSURE + 15),                 // Flash Sync. Speed in Av mode
        EXPOSURE_STANDARD_ADJUSTMENT    = (MASK_EXPOSURE + 16),                 // Standard exposure adjustment     
        FLASH_EXPO_STANDARD_ADJUST      = (MASK_EXPOSURE + 17),                 // Flash exposure standard adjustment


        //Image/Flash/Disp
        LONG_EXP_NOISE_REDUCTION        = (MASK_IMAGE + 1),                     // Long exposure noise reduction
        HIGH_ISO_SPEED_NOISE_REDUCTION  = (MASK_IMAGE + 2),                     // High ISO speed noise reduction
        HIGHLIGHT_TONE_PRIORITY         = (MASK_IMAGE + 3),                     // Highlight tone priority
        IMAGE_BRIGHTNESS_AUTO_CORR      = (MASK_IMAGE + 4),                     // Adjust brightness in auto image corrections
        /// <summary>
        /// The Image/Flash/Disp section mixes three masks. These entries use MASK_FLASHEXP
        /// (0x0300), so ETTL_II_FLASH_METERING is 0x0304, not 0x0204.
        /// </summary>
        ETTL_II_FLASH_METERING          = (MASK_FLASHEXP + 4),                  // E-TTL ll flash metering
        SHUTTER_CURTAIN_SYNC            = (MASK_FLASHEXP + 5),                  // Shutter curtain sync
        FLASH_FIRING                    = (MASK_FLASHEXP + 6),                  // Flash firing

        /// <summary>
        /// Display ids start at offset 7 (0x0407), not 1, so they are not contiguous with the other
        /// groups.
        /// </summary>
        VIEWFINDER_INFO_DURING_EXP      = (MASK_DISP + 7),                      // Viewfinder information during exposure
        LCD_PANEL_ILLUMI_DURING_BULB    = (MASK_DISP + 8),                      // LCD panel illumination during BULB             
        INFO_BUTTON_WHEN_SHOOTING       = (MASK_DISP + 9),                      // INFO Button when shooting
        WARNINGS_IN_VIEWFINDER          = (MASK_DISP + 10),                     // Shown warnings in viewfinder
        LV_SHOOTING_AREA_DISPLAY        = (MASK_DISP + 11),                     // Live View shooting area display


        //AF/Drive
        USM_LENS_ELECTRONIC_MF          = (MASK_AF + 1),                        // AF, MF electronic manual focus attached to a USM lens
        AI_SERVO_TRACKING_SENSITIVITY   = (MASK_AF + 2),                        // AI Servo tracking sensitivity
        AI_SERVO_1ST_2ND_IMG_PRIORITY   = (MASK_AF + 3),                        // AI Servo 1st/2nd image priority
        AI_SERVO_AF_TRACKING_METHOD     = (MASK_AF + 4),                        // AI Servo AF tracking method
        LENS_DRIVE_WHEN_AF_IMPOSSIBLE   = (MASK_AF + 5),                        // Lens drive when AF impossible
        LENS_AF_STOP_BUTTON_FUNCTION    = (MASK_AF + 6),                        // Lens AF stop button function switch
        AF_MICROADJUSTMENT              = (MASK_AF + 7),                        // AF microadjustment
        AF_EXPANSION_WSELECTED_PT       = (MASK_AF + 8),                        // AF expansion of the selected point with AI Servo
        SELECTABLE_AF_POINT             = (MASK_AF + 9),                        // Selectable AF points
        AF_POINT_AUTO_SELECTION         = (MASK_AF + 10),                       // AF point auto selection conditions in AI Servo
        SWITCH_TO_REGISTERED_AF_POINT   = (MASK_AF + 11),                       // Switch to registered AF point
        AF_POINT_DISPLAY_DURING_FOCUS   = (MASK_AF + 12),                       // AF point defocus display during focusing
        AF_POINT_BRIGHTNESS             = (MASK_AF + 13),                       // AF point brightness
        AF_ASSIST_BEAM_FIRING           = (MASK_AF + 14),                       // AF assist beam firing 
        /// <summary>
        /// AF_FLAME_SELECT_METHOD and AF_AREA_SELECTION_METHOD share a comment but have different
        /// values, 0x050F and 0x051B.
        /// </summary>
        AF_FLAME_SELECT_METHOD          = (MASK_AF + 15),                       // AF area selection mode    
        DISPLAY_SUPERIMPOSE             = (MASK_AF + 16),                       // Display superimpose
        AF_DURING_LIVE_VIEW_SHOOTING    = (MASK_AF + 17),                       // AF during live view shooting
        SELECT_AF_AREA_SELEC_MODE       = (MASK_AF + 18),                       // Select AF area selection mode
        MANUAL_AF_PT_SELECT_PATTERN     = (MASK_AF + 19),                       // Manual AF point selection pattern
        DISPLAY_AF_POINTS_POSITION      = (MASK_AF + 20),                       // Display AF points
        FOCUS_CONFIRMATION_IN_MF        = (MASK_AF + 21),                       // Focus confirmation in MF
        ORIENTATION_LINKED_AF_POINT     = (MASK_AF + 22),                       // Orientation linked AF point
        MULTI_CONTROLLER_WHILE_METER    = (MASK_AF + 23),                       // Multi-controller while metering
        ACCELE_DECEL_TRACKING           = (MASK_AF + 24),                       // Acceleration/deceleration tracking
        AI_SERVO_1ST_IMAGE_PRIORITY     = (MASK_AF + 25),                       // AI Servo 1st image priority
        AI_SERVO_2ND_IMAGE_PRIORITY     = (MASK_AF + 26),                       // AI Servo 2nd image priority
        AF_AREA_SELECTION_METHOD        = (MASK_AF + 27),                       // AF area selection mode
 
        //Drive
        MIRROR_LOCKUP                   = (MASK_DRIVE + 15),                    // Mirror lock-up
        CONTINUOUS_SHOOTING_SPEED       = (MASK_DRIVE + 16),                    // Continuous shooting speed
        LIMIT_CONTINUOUS_COUNT          = (MASK_DRIVE + 17),                    // Limiting the number of shots in a continuous sequence
        RESTRICT_DRIVE_MODES            = (MASK_DRIVE + 18),                    // Restricting drive modes


        //Operation/Others
        SHUTTER_BUTTON_AF_ON_BUTTON     = (MASK_OPERATION + 1),                 // Shutter button/AF-ON button
        AF_ON_AE_LOCK_BUTTON_SWITCH     = (MASK_OPERATION + 2),                 // AF-ON/AE lock button switch
        QUICK_CONTROL_DIAL_IN_METER     = (MASK_OPERATION + 3),                 // Quick control dial in metering
        SET_BUTTON_WHEN_SHOOTING        = (MASK_OPERATION + 4),                 // SET button when shooting
        TV_AV_SETTING_FOR_MANUAL_EXP    = (MASK_OPERATION + 5),                 // Tv/Av dial setting for manual exposure
        DIAL_DIRECTION_DURING_TV_AV     = (MASK_OPERATION + 6),                 // Dial direction during Tv/Av
        AV_SETTING_WITHOUT_LENS         = (MASK_OPERATION + 7),                 // Av setting without lens
        WB_MEDIA_IMAGE_SIZE_SETTING     = (MASK_OPERATION + 8),                 // WB/Media/Image  size setting
        PROTECT_MIC_BUTTON_FUNCTION     = (MASK_OPERATION + 9),                 // Protect/MIC button function
        BUTTON_FUNCTION_WHEN_SUB_OFF    = (MASK_OPERATION + 10),                // Button function when sub dial is turned off
        FUNCTION_BUTTON_SETTING         = (MASK_OPERATION + 11),                // Function button setting
        CUSTOM_CONTROLS                 = (MASK_OPERATION + 12),                // Customize Controls
        START_MOVIE_SHOOTING            = (MASK_OPERATION + 13),                // Start movie shooting
        POPUP_BUTTON_SETTING            = (MASK_OPERATION + 14),                // Pop Up Button setting
        MULTI_FUNCTION_LOCK             = (MASK_OPERATION + 15),                // Multi-function lock
        DOWN_BUTTON_WHEN_SHOOTING       = (MASK_OPERATION + 16),                // Down button when shooting
        NON_LENS_RELEASE                = (MASK_OPERATION + 17),                // Release shutter without lens

        
        //Lens/Others
        FOCUSING_SCREEN                 = (MASK_OTHERS + 11),                   // Focusing screen type selection
        TIMER_LENGTH_FOR_TIMER          = (MASK_OTHERS + 12),                   // Time length for condensation of clock
        SHORTENED_RELEASE_TIME_LAG      = (MASK_OTHERS + 13),                   // Shortened release time lag
        ADD_ASPECT_RATIO_INFORMATION    = (MASK_OTHERS + 14),                   // Add aspect ratio information
        ADD_ORIGINAL_DECISION_DATA      = (MASK_OTHERS + 15),                   // Add original decision data
        LIVE_VIEW_EXPOSURE_SIMULATION   = (MASK_OTHERS + 16),                   // Live View exposure simulation
        LCD_DISPLAY_WHEN_POWER_ON       = (MASK_OTHERS + 17),                   // LCD display when power turned on
        MEMO_AUDIO_QUALITY              = (MASK_OTHERS + 18),                   // Memo audio quality
        DEFAULT_ERASE_OPTION            = (MASK_OTHERS + 19)                    // Default erase option
        //End 4.5.18.17 Extended properties   
    };
}
