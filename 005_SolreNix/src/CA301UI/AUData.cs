using System;
using System.Collections.Generic;

namespace CA301UI
{
    // Define Action Id
    public enum AUActionID
        : int
    {
        None = 0,
        /// <summary>
        /// Values count up from None = 0, so the order of members fixes the numbers that are stored
        /// or passed.
        /// </summary>
        ADD,
        DELETE,
        UPDATE
    };

    // Define Component type
    public enum AUComponentType
        : int
    {
        Unknown = 0,
        /// <summary>
        /// The lowercase name is kept as it stands, since the member name is what Enum.ToString and
        /// parsing see.
        /// </summary>
        rootcertification
    };

    // Function Action type
    public enum AUActionType
        : int
    {
        Unknown = 0,
        /// <summary>
        /// Numbering starts at 1 after Unknown, so a zeroed AUProcessData or AUProgressData reads
        /// as Unknown.
        /// </summary>
        Download,
        Extract,
        Uninstall,
        Update,
        Install
    };

    public struct AUProcessInfo
    {
        public string inputfilename;
        public string inputfilepath;
    };

    public struct AUFunctionInfoExtract
    {
        public string outputfilename;
        public string outputpath;
    }

    public struct AUFunctionInfoUninstall
    {
        public string inputfilename;
        public string outputfilename;
        public AUComponentType type;
    }

    public struct AUFunctionInfoInstall
    {
        public string inputfilename;
        public AUComponentType type;
    }

    public struct AUProcessInfoGroup
    {
        /// <summary>
        /// A default instance has a null list, so it must be assigned before items are added.
        /// </summary>
        public List<AUProcessInfo> processinfo;
    }

    public struct AUFunctionInfo
    {
        /// <summary>
        /// A default instance has a null array.
        /// </summary>
        public IntPtr[] pSessionInfo;
        public AUFunctionInfoExtract extract;
        public AUFunctionInfoUninstall uninstall;
        public AUFunctionInfoInstall install;
    };

    public struct AUProcessData
    {
        /// <summary>
        /// Commands
        /// </summary>
        public AUActionID actionID;

        /// <summary>
        /// Component Type
        /// </summary>
        public AUComponentType componentType;

        /// <summary>
        /// Processing Content Type
        /// </summary>
        public AUActionType actionType;

        /// <summary>
        /// Command Processing Future Information
        /// </summary>
        public AUFunctionInfo funcinfo;

        /// <summary>
        /// Processint file information
        /// </summary>
        public AUProcessInfo procinfo;
    }

    // Left out of the build: AUManager fills the AUProgressData class of GetProgressible.cs.
#if AU_PROGRESS_STRUCT
    public struct AUProgressData
    {
        public AUActionType actionType;

        public AUComponentType componentType;

        public AUActionID actionID;

        /// <summary>
        /// processID, phaseNum and step default to zero in an uninitialised instance.
        /// </summary>
        public int processID;

        public int phaseNum;

        public int step;
    };
#endif

}
