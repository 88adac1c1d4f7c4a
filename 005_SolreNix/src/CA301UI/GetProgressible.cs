/*
 * Plain public-field holders for update actions, components and progress; their string fields
 * start empty rather than null.
 */
using System;
using AUForCWDC8;
using CA301UI;

namespace CA301UI
{
	public class AUAction
	{
        public AUActionID ActionID;
        public string     ComponentID = string.Empty;
        public string     Version = string.Empty;
	}
	public class AUComponent
	{
        public string    ComponentID = string.Empty;
        public string    Version     = string.Empty;
	}
	public class AUInstalledComponent : AUComponent
	{
        public string InstallPath = string.Empty;
	}
	public class AULatestComponent : AUComponent
	{
    }
	/// <summary>
	/// CurrentID starts null, and the counters and sums are stored as given with no range check.
	/// </summary>
	public class AUProgressData
	{
        public AUActionType ActionType;
        public uint Percentage;
        public string CurrentID;
        public uint  CurrentNum;
        public uint  TotalNum;
        public ulong CurrentSum;
        public ulong TotalSum;
	}
}
