/*
 * Keeps one process-wide table of usage statistics keyed by AnalyticsLabel. Each label holds a
 * boxed int counter, a boxed bool flag, or any other object. Every accessor goes through getItem,
 * which creates the entry on first touch, so even reading a label adds it to the table. The three
 * label-group properties sort labels by the runtime type of their stored data. Clear empties the
 * table for a new round of collection.
 */
using System;
using System.Collections.Generic;

namespace BellaLin
{
    class AnalyticsManager
    {
        public enum AnalyticsLabel
        {
            AppUpdateCheck,
            LaunchApp,
            StartPairing,
            AutoLaunchSetting,
            AutoLaunchModelID,
            AutoLaunchModelName
        }

        /// <summary>
        /// Created eagerly when the type is first used; the private constructor leaves Instance as
        /// the only way to reach the table.
        /// </summary>
        private static AnalyticsManager _singleInstance = new AnalyticsManager();
        /// <summary>
        /// Holds at most one entry per label, in the order labels were first touched; getItem keeps
        /// that uniqueness.
        /// </summary>
        private List<SurveyItem> surveyList;

        public AnalyticsLabel[] ObjectTypeLabels
        {
            get
            {
                List<AnalyticsLabel> ret = new List<AnalyticsLabel>();
                foreach (SurveyItem item in surveyList)
                {
                    // An entry whose data is neither a boxed int nor a boxed bool lands here,
                    // including one that was only read and still holds null. Example:
                    // GetCount(LaunchApp) on an empty table creates a null entry, so LaunchApp
                    // appears here, not in CountTypeLabels.
                    if ((item.Data as int? == null) && (item.Data as bool? == null))
                    {
                        ret.Add(item.Name);
                    }
                }
                return ret.ToArray();
            }
        }

        public AnalyticsLabel[] CountTypeLabels
        {
            get
            {
                List<AnalyticsLabel> ret = new List<AnalyticsLabel>();
                foreach (SurveyItem item in surveyList)
                {
                    // The as int? conversion yields a value only for a boxed int, so flags and
                    // other objects are skipped.
                    if (item.Data as int? != null)
                    {
                        ret.Add(item.Name);
                    }
                }
                return ret.ToArray();
            }
        }

        public AnalyticsLabel[] FlagTypeLabels
        {
            get
            {
                List<AnalyticsLabel> ret = new List<AnalyticsLabel>();
                foreach (SurveyItem item in surveyList)
                {
                    if (item.Data as bool? != null)
                    {
                        ret.Add(item.Name);
                    }
                }
                return ret.ToArray();
            }
        }

        class SurveyItem
        {
            public SurveyItem(AnalyticsLabel name)
            {
                this.name = name;
            }

            AnalyticsLabel name;
            object data;

            public AnalyticsLabel Name
            {
                get { return name; }
                set { name = value; }
            }

            /// <summary>
            /// Reads 0 for an empty entry; any stored type other than a boxed int makes the cast
            /// throw, so a label should keep one kind of data.
            /// </summary>
            public int Count
            {
                get { return data == null ? 0 : (int)data; }
                set { data = value; }
            }

            public bool Flag
            {
                get { return data == null ? false : (bool)data; }
                set { data = value; }
            }

            public object Data
            {
                get { return data; }
                set { data = value; }
            }
        }

        private AnalyticsManager()
        {
            surveyList = new List<SurveyItem>();
        }

        public static AnalyticsManager Instance
        {
            get
            {
                return _singleInstance;
            }
        }

        /// <summary>
        /// Stores a boxed true; only SetData or Clear can later change or remove it.
        /// </summary>
        public void FlagOn(AnalyticsLabel name)
        {
            SurveyItem item = getItem(name);
            item.Flag = true;
        }

        public bool GetFlag(AnalyticsLabel name)
        {
            SurveyItem item = getItem(name);
            return item.Flag;
        }

        public void CountUp(AnalyticsLabel name)
        {
            SurveyItem item = getItem(name);
            // Reads through Count and writes back a new boxed int. Example: a fresh label reads 0
            // and stores 1; the next call stores 2.
            item.Count++;
        }

        public int GetCount(AnalyticsLabel name)
        {
            SurveyItem item = getItem(name);
            return item.Count;
        }

        public object GetData(AnalyticsLabel name)
        {
            SurveyItem item = getItem(name);
            return item.Data;
        }

        /// <summary>
        /// Replaces whatever the label held, so the label's group in the label-group properties
        /// follows the new value's type.
        /// </summary>
        public void SetData(AnalyticsLabel name, object data)
        {
            SurveyItem item = getItem(name);
            item.Data = data;
        }

        private SurveyItem getItem(AnalyticsLabel name)
        {
            // Linear search by label equality; with no match a new empty entry is appended, so
            // every public accessor, even a getter, can grow the list.
            SurveyItem item = surveyList.Find(n => n.Name.Equals(name));
            if (item == null)
            {
                item = new SurveyItem(name);
                surveyList.Add(item);
            }
            return item;
        }

        public void Clear()
        {
            surveyList.Clear();
        }

        /// <summary>
        /// Counts distinct labels touched since the last Clear, not the sum of their counters.
        /// </summary>
        public int Count
        {
            get
            {
                return surveyList.Count;
            }
        }

        public void debugOutputAllAppTag()
        {
        }
    }
}
