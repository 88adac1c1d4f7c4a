/*
 * Describes an error as a pair: where it arose (ErrorComponentID, one byte) and what went wrong
 * (UIErrorID, two bytes), held in the mutable UIError struct. The constructor and SetError write
 * both fields at once, and SetNoError resets them to NONE and OK. IsError reports true unless both
 * fields hold those zero values. Because UIError is a struct, a default instance already reads as
 * no error, and setting fields on a copy leaves the original unchanged.
 */
using System;

namespace CA301UI
{
    //// *******************************
    //// *** Variable declaration 
    ////********************************
    //// Not Use native enum in .net 20110922 -->
    // Define Error Component Id
    public enum ErrorComponentID : byte
    {
        /// <summary>
        /// NONE is 0 and the rest count up by one, so UI is 1 and AU is 7; inserting a member
        /// renumbers every later one.
        /// </summary>
        NONE = 0x00,
        UI,
        CARP,
        CAMERA,
        SYSTEM,
        MDP,
        CCL,
        AU,
    }

    // Define UI Error Id
    public enum UIErrorID : ushort
    {
        // General Error
        OK = 0x0000,
        /// <summary>
        /// Numbering runs on from OK = 0 with no other explicit values, so UNIMPLEMENTED is 1 and
        /// INVALID_PARAMETER is 12; adding or removing a member above shifts all later numbers.
        /// </summary>
        UNIMPLEMENTED,
        INTERNAL_ERROR,
        MEM_ALLOC_FAILED,
        MEM_FREE_FAILED,
        OPERATION_CANCELLED,
        INCOMPATIBLE_VERSION,
        NOT_SUPPORTED,
        UNEXPECTED_EXCEPTION,
        PROTECTION_VIOLATION,
        MISSING_SUBCOMPONENT,
        SELECTION_UNAVAILABLE,
        INVALID_PARAMETER,
        INVALID_HANDLE,
        INVALID_FN_CALL,
        WAIT_TIMEOUT_ERROR,
        INSUFFICIENT_BUFFER,
        EVENT_CALLBACK_EXIST,

        // WIN32 User defined error code
        ERROR_ACCESS_DENIED,
        /// <summary>
        /// Despite their names, these members just take the next sequential values:
        /// ERROR_ACCESS_DENIED is 18 and this one 19, not numbers from any other table.
        /// </summary>
        ERROR_DUP_NAME,
        ERROR_CANNOT_MAKE,
        ERROR_ALREADY_ASSIGNED,
        ERROR_ALREADY_EXISTS,
        ERROR_ALREADY_REGISTERED,
        ERROR_INVALID_ENVIRONMENT,
        ERROR_SERVICE_SPECIFIC_ERROR,
        ERROR_UNSUPPORTED_TYPE,
        ERROR_INVALID_DATA,
        ERROR_BAD_PATHNAME,
        ERROR_SERVICE_ALREADY_RUNNING,
        ERROR_PROCESS_ABORTED,
        ERROR_NOT_FOUND,
        ERROR_CONTINUE,
        ERROR_INVALID_INDEX,
        ERROR_ALREADY_INITIALIZED,
        ERROR_FUNCTION_NOT_CALLED,
        ERROR_DATATYPE_MISMATCH,

        // Common Error
        ERROR,
        /// <summary>
        /// Group headings leave no gaps: ERROR above is 37 and this member 38, so each group starts
        /// where the previous one ended.
        /// </summary>
        ERROR_HAS_ALREADY_STARTED_SAME_EXE,
        ERROR_HAS_ALREADY_STARTED_OTHER_EXE,
        ERROR_STARTING_ALONE_IS_FAULT,
        ERROR_CUSTOMIZE_NOT_SUPPORT,
        ERROR_DISCONNECT,
        ERROR_LAUNCH_NOT_SUPPORTED,
        ERROR_WIRELESS_NOT_SUPPORT_FUNCTION,

        // Attribute Change
        ERROR_ROTATE_PROTECT_SOME_IMAGES,
        ERROR_ROTATE_MAX_IMAGES,
        ERROR_ROTATE_NOT_SUPPORTED,
        ERROR_ROTATE_NOT_SUPPORTED_SOME_IMAGES,
        ERROR_ROTATE_ERROR,

        // Delete
        ERROR_DELETE_CONFIRM,
        ERROR_DELETE_PROTECT_SOME_IMAGES,
        ERROR_DELETE_ERROR,
        ERROR_DELETE_PROTECT_NOT_SUPPORTED,
        ERROR_DELETE_PROTECT_NOT_SUPPORTED_SOME_IMAGES,

        // Protect
        ERROR_PROTECT_MAX_IMAGES,
        ERROR_PROTECT_ERROR,

        // Upload
        ERROR_UPLOAD_SAME_IMAGE,
        ERROR_UPLOAD_NO_SPACE,
        ERROR_UPLOAD_NOT_SUPPORTED,
        ERROR_UPLOAD_ERROR,

        // Transfer
        ERROR_TRANSFER_NO_SPACE,
        ERROR_AUTO_TRANSFER_NO_CARD,
        ERROR_AUTO_TRANSFER_NO_UN_TRANS,
        ERROR_AUTO_TRANSFER_NO_IMAGES,
        ERROR_TRANSFER_OVER_COUNT,
        ERROR_TRANSFER_ERROR,
        ERROR_TRANSFER_FOLDER_NOT_EXISTED,

        // Disp
        ERROR_DISP_NO_SPACE,

        // Muy
        ERROR_MUY_MAX_IMAGES,
        ERROR_MUY_SOME_IMAGES,
        ERROR_MUY_NOT_SUPPORTED_IMAGES,
        ERROR_MUY_EXEC_ERROR,
        ERROR_MUY_NO_SPACE_SOME_IMAGES,
        ERROR_MUY_NO_SPACE_NO_IMAGE,
        ERROR_MUY_TRANS_ERROR_SOME_IMAGES,
        ERROR_MUY_TRANS_ERROR_NO_IMAGE,

        // Camera
        ERROR_CUSTOMIZE_NOT_SUPPORTED_DATA,
        ERROR_CUSTOMIZE_NO_AUDIO_DEVICE,
        ERROR_CUSTOMIZE_NO_DATA,
        ERROR_CUSTOMIZE_TOO_LONG_FILENAME,
        ERROR_CUSTOMIZE_CANNOT_PLAY_SOUND,
        ERROR_SETTING_TRANS_FOLDER_NOT_SUPORTED,
        ERROR_SETTING_TRANS_FOLDER_TOO_LONG_PATH,
        ERROR_SETTING_TRANS_FOLDER_ACCESS_ERROR,

        // GPS
        ERROR_GPS_LOGFILE_TRANSFER_ERROR,
        ERROR_GPS_LOGFILE_TRANSFER_ERROR_LAUNCH_EXCLUSION,
        ERROR_GPS_LOGFILE_DELETE_ERROR,
        ERROR_GPS_LOGFILE_DELETE_ERROR_PROTECT,
        ERROR_GPS_LOGFILE_DELETE_ERROR_SOME_FILES,
        ERROR_GPS_LOGFILE_TRANSFER_ERROR_NUM_OVER,

        // FaceDictionary
        ERROR_FACE_DICT_GET_DATA,
        ERROR_FACE_DICT_SET_DATA,
        ERROR_FACE_DICT_LAUNCH_EXCLUSION,

        // Erase
        ERROR_BATTERY_LOW,
        ERROR_MEMORY_CARD_NOT_EXIST,
        ERROR_MEMORY_CARD_NO_SPACE,
        ERROR_MEMORY_CARD_PROTECT,

        // FirmUpdate
        ERROR_FIRM_UPLOAD_EXIST_FILE,
        ERROR_FIRM_UPLOAD_TRANSFER,

        // FirmDownload
        ERROR_FIRM_INFO_MODEL_NAME,
        ERROR_FIRM_INFO_NOT_EXIST,
        ERROR_FIRM_INFO_INVALID_FILE,
        ERROR_FIRM_INFO_NEWER,

        // WebService
        ERROR_WEB_SERVICE_NOT_SUPPORTED_AREA,
        ERROR_WEB_SERVICE_INVALID_DATA_IN_CAMERA,
        ERROR_WEB_SERVICE_UPDATE_ACCOUNT_INFO_IN_CAMERA,
        ERROR_WEB_SERVICE_LOGIN_ERROR,
        ERROR_WEB_SERVICE_NOT_CONNECTED,
        ERROR_WEB_SERVICE_MAINTENANCE,
        ERROR_WEB_SERVICE_NOT_AVAILABLE,
        ERROR_WEB_SERVICE_NOT_SUPPORTED_ACOUNT,
        ERROR_WEB_SERVICE_OVER_COUNT_SERVICE,
        ERROR_WEB_SERVICE_OVER_COUNT_ACOUNT,
        ERROR_WEB_SERVICE_GET_ERROR,
        ERROR_WEB_SERVICE_SET_ERROR,
        ERROR_WEB_SERVICE_DELETE_ERROR,
        ERROR_WEB_SERVICE_ALREADY_SETTED,
        ERROR_WEB_SERVICE_TANDC,

        /// <summary>
        /// Certificate errors follow the web service group directly under no heading, continuing
        /// the same sequence.
        /// </summary>
        ERROR_GET_CERTIFICATE,
        /// <summary>
        /// Last member, 120 when counted from OK = 0, well inside the ushort range.
        /// </summary>
        ERROR_SET_CERTIFICATE,
    }


    /// <summary>
    /// 外部に返却するエラー情報。
    /// </summary>
    // Not Use native enum in .net 20110922
    public struct UIError
    {
        // エラー情報
        private ErrorComponentID m_componentID;
        /// <summary>
        /// Together with m_componentID this is the whole state; both read as zero, meaning no
        /// error, in default(UIError).
        /// </summary>
        private UIErrorID m_errorID;

        //// *******************************
        //// *** Constructor 
        ////********************************
        /// <summary>
        /// ＵＩエラーオブジェクトを初期化し、保持するエラー情報を設定します。
        /// </summary>
        /// <param name="_componentID"> 構成要素IDを指定します。
        ///  </param>
        /// <param name="_errorID"> エラーIDを指定します。
        ///  </param>
        public UIError(ErrorComponentID _componentID, UIErrorID _errorID)
        {
            // No check is made that the component and error belong together; any combination is
            // stored as given.
            m_componentID = _componentID;
            m_errorID = _errorID;
        }

        //// *******************************
        //// *** Accessor 
        ////********************************

        /// <summary>
        /// エラーなし以外の場合TRUE
        /// 0x0000:NONE
        /// 0x0000:OK
        /// </summary>
        public Boolean IsError
        {
            // True when either field is nonzero: (UI, OK) counts as an error, and so does (NONE,
            // INVALID_PARAMETER). Only (NONE, OK), which is also default(UIError), gives false.
            get { return (!((ErrorComponentID.NONE == m_componentID) && (UIErrorID.OK == m_errorID))); }
        }

        /// <summary>
        /// 構成要素IDを取得/設定。
        /// どこで起こったエラーなのかをCommonUt.h：UICOMPONENT_IDで
        /// 保持する。
        /// </summary>
        public ErrorComponentID ComponentID
        {
            get { return m_componentID; }
            // Setting only one part can leave a mixed pair; for example, ComponentID = UI with
            // ErrorID still OK makes IsError true.
            set { m_componentID = value; }
        }

        /// <summary>
        /// エラーIDを取得/設定。
        /// 保持するエラーIDはCommonUt.h：UIERRORにて定義する。
        /// </summary>
        public UIErrorID ErrorID
        {
            get { return m_errorID; }
            // As UIError is a value type, assigning this on a copy, such as one returned from a
            // method, leaves the original unchanged.
            set { m_errorID = value; }
        }

        //// *******************************
        //// *** Method 
        ////********************************

        /// <summary>
        /// エラー構造体に有効な値を設定します。
        /// </summary>
        /// <param name="componentID">
        /// 構成要素ID：CommonUt.h：UICOMPONENT_IDで定義する。
        ///  </param>
        /// <param name="errorID">
        /// エラーID：CommonUt.h：UIERRORで定義する。
        ///  </param>
        public void SetError(ErrorComponentID componentID, UIErrorID errorID)
        {
            // Replaces both fields together, so nothing from the previous error survives; same
            // result as building a new UIError with these arguments.
            m_componentID = componentID;
            m_errorID = errorID;
        }

        /// <summary>
        /// エラー構造体に無効な値を設定します。
        /// エラーが起こっていない事を示します。
        /// </summary>
        public void SetNoError()
        {
            // Restores the zero pair that IsError treats as success, matching default(UIError).
            m_componentID = ErrorComponentID.NONE;
            m_errorID = UIErrorID.OK;
        }
    };
}
