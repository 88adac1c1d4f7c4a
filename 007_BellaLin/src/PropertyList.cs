using System.Collections.Generic;

namespace BellaLin
{
    /// <summary>
    /// The values a camera property may take (AvailableList, from its description) and the
    /// current one. The step methods move CurrentValue through the list and return the new value;
    /// a cyclic list wraps at its ends. A current value outside the list counts as before the first.
    /// </summary>
    public class PropertyList<T>
    {
        private List<T> availableList = new List<T>();

        public List<T> AvailableList
        {
            get { return availableList; }
            set { availableList = value ?? new List<T>(); }
        }

        public T CurrentValue { get; set; }

        public bool IsCyclic { get; set; }

        /// <summary>Index of value in AvailableList, -1 when absent.</summary>
        public int find(T value)
        {
            return availableList.IndexOf(value);
        }

        private int index
        {
            get { return find(CurrentValue); }
        }

        public bool canPrev()
        {
            return IsCyclic ? availableList.Count > 1 : index > 0;
        }

        public bool canNext()
        {
            return IsCyclic ? availableList.Count > 1 : index < availableList.Count - 1;
        }

        public bool canFirst()
        {
            return index != 0 && availableList.Count > 0;
        }

        public bool canLast()
        {
            return index != availableList.Count - 1 && availableList.Count > 0;
        }

        public T prev()
        {
            int i = index - 1;
            if (i < 0)
            {
                i = IsCyclic ? availableList.Count - 1 : 0;
            }
            return moveTo(i);
        }

        public T next()
        {
            int i = index + 1;
            if (i >= availableList.Count)
            {
                i = IsCyclic ? 0 : availableList.Count - 1;
            }
            return moveTo(i);
        }

        public T first()
        {
            return moveTo(0);
        }

        public T last()
        {
            return moveTo(availableList.Count - 1);
        }

        private T moveTo(int i)
        {
            if (i >= 0 && i < availableList.Count)
            {
                CurrentValue = availableList[i];
            }
            return CurrentValue;
        }
    }
}
