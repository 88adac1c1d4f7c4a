namespace BellaLin
{
    /// <summary>
    /// Command processing type
    /// </summary>
    public enum CommandType
    {
        /// <summary>
        /// No processing
        /// </summary>
        None,

        /// <summary>
        /// Download
        /// </summary>
        Download,

        /// <summary>
        /// Live View image
        /// </summary>
        DownloadEvf,

        /// <summary>
        /// UI lock
        /// </summary>
        UILock,

        /// <summary>
        /// Take picture
        /// </summary>
        TakePicture,

        /// <summary>
        /// Acquire property
        /// </summary>
        GetProperty,

        /// <summary>
        /// Acquire volume information
        /// </summary>
        GetVolumeInfo,

        /// <summary>
        /// Acquisition camera folder structure
        /// </summary>
        DirectoryObject,

        /// <summary>
        /// Release the shutter
        /// </summary>
        ReleaseSwitch,

        /// <summary>
        /// Set property
        /// </summary>
        SetProperty,

        /// <summary>
        /// Get CtG info
        /// </summary>
        GetCtgInfo,

        /// <summary>
        /// Get Display Unit info
        /// </summary>
        GetDispInfo
    };

    /// <summary>
    /// A command runs through execute, and the bool it returns is its only report of success.
    /// </summary>
    public interface ICommand
    {
        bool execute();
    };
}
