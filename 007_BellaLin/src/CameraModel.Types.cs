using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// Names the model classes use for the custom function property, the type numbers they
    /// report and the result codes they compare with.
    /// </summary>
    public partial class CameraModel
    {
        protected const int TYPE_0 = 0, TYPE_1 = 1, TYPE_2 = 2, TYPE_3 = 3, TYPE_4 = 4, TYPE_5 = 5, TYPE_99 = 99;
        protected const uint EDS_ERR_OK = EDSDK.EDS_ERR_OK;
        protected const uint PropID_CFn = EDSDK.PropID_CFn;
        protected const uint PROP_CUSTOM_FUNC = EDSDK.PropID_CFn;

        /// <summary>Only these models (and the ones deferring to it) reach web services through the camera's wireless unit.</summary>
        public virtual bool IsSupportWebServise { get { return true; } }

        protected static class Defines { public const uint EDS_ERR_OK = EDSDK.EDS_ERR_OK; }
        protected static class DevicePropertyDesc
        {
            public const int PROPDESC_TYPE_F0 = 0, PROPDESC_TYPE_F1 = 1, PROPDESC_TYPE_F2 = 2, PROPDESC_TYPE_F3 = 3, PROPDESC_TYPE_F4 = 4, PROPDESC_TYPE_F5 = 5;
        }
        protected static class PropID { public const uint CFn = EDSDK.PropID_CFn, CustomFunc = EDSDK.PropID_CFn, Special = EDSDK.PropID_CFn; }
        protected static class PropertyIDEx { public const uint CameraFunctionSetting = EDSDK.PropID_CFn, CameraSettings = EDSDK.PropID_CFn; }
        protected static class ModelProperty { public const uint CUSTOM_FUNC = EDSDK.PropID_CFn; }
        protected static class PropConstEx { public const uint PropID_EC = EDSDK.PropID_CFn; }
        protected static class MyEDSDK { public static class PropertyID { public const uint CustomFunction = EDSDK.PropID_CFn; } }
        protected static class EDS_K428_ID
        {
            public const uint CustomFunc = EDSDK.PropID_CFn;
            public static class NormalCamera
            {
                public const int ADD_ASPECT_RATIO_INFORMATION = (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION;
                public const int ADD_IPTC_INFORMATION = (int)CFnEx.ADD_IPTC_INFORMATION;
                public const int BRACKETING_SEQUENCE = (int)CFnEx.BRACKETING_SEQUENCE;
                public const int EXPOSURE_LEVEL_INCREMENTS = (int)CFnEx.EXPOSURE_LEVEL_INCREMENTS;
                public const int NUMBER_OF_BRACKETED_SHOTS = (int)CFnEx.NUMBER_OF_BRACKETED_SHOTS;
            }
        }
        /// <summary>The support query that tells whether the camera reaches web services.</summary>
        protected enum FunctionalID : uint { SolreNix = EDSDK.EdsCameraSupport.CameraSupportID_IPTransfer }

        // Type numbers as the neighbouring models of EC811/EC812 report them.
        protected enum WFTDrive { No = 0 }
        protected enum ReleaseType { EC = 2 }
        protected enum MovieParamType { EOS = 1 }
        protected enum MovieFrameStatusType { EOS = 1 }
        protected enum ZoomStatusType { EOS = 1 }
        protected enum AspectSettingType { EOS = 1 }
        protected enum PhotoInMovieFailerMsgType { EOS = 1 }
        protected enum UserPictureStyleType { EOS = 1 }
        protected enum HdrSettingType { Type2 = 2 }
        protected enum HighLightTonePriority { EOS = 1 }
        protected static class EvfAFStringType { public const int EOS = 1; }
        protected static class AFButtonSwapMessageType { public const int EOS = 1; }
        protected enum MirrorDriveOption { Off = 0 }
        /// <summary>Entries of the custom controls function: the button that a slot carries.</summary>
        protected enum CustomControl { SHUTTER_BUTTON_AF_ON_BUTTON = 3, SET_BUTTON_WHEN_SHOOTING = 7 }
        protected enum SBAFONBtn { DRIVE_AF = 0 }
    }
}
