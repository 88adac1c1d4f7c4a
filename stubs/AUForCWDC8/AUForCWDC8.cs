// Stand-in for AUForCWDC8, the types of the component update library (LaunchChecker.dll) that
// AUManager exchanges with it; the library itself is stubs/LaunchChecker/LaunchChecker.c, which
// returns these error numbers and calls the progress callback with these action numbers.
namespace AUForCWDC8
{
    public enum AUErrorID : int
    {
        SUCCESS = 0,
        UNSUPPORTED_OS,
        UNSUPPORTED_ADMIN,
        DIFF_APP_INSTALLED,
        ERROR_GET_MANAGEMENTINFO,
        LATEST_NO_CERTIFICATED_LIB,
        INVALID_PUBLICKEY,
        ERROR_SEVERAL_INSTANCES,
        ERROR_WEBSERVICE_COMM,
        WEBSERVICE_SERVER_COMM_ERROR,
        INTERNAL_AUW_ERROR,
        COMMON_INTERNAL_ERROR,
    }

    // The action being done, numbered as CA301UI.AUActionType (into which AUManager copies it).
    public enum AUWActionType : int
    {
    }

    // Returns false to stop the update.
    public delegate bool AUWComponentsProgressCB(AUWActionType type, uint progress, string currentID,
                                                 uint currentNum, uint totalNum, ulong currentSum, ulong totalSum);
}
