/*
 * Wraps one NSET box as the child of the root DATA container and otherwise holds nothing of its
 * own. Nset's getter reads the stored NsetBox back through GetDeserializedData under the NSET
 * container ID, and its setter stores a value with SetNewData. IsValid, the three description
 * properties and PrepareNsetBox each read the stored set again and delegate to it. PrepareNsetBox
 * hands that set to DataManager and then asks it to load its NWST and ACTS children.
 */
using DotnetEdsNIFParse;
using System;

namespace ENST
{
    [Serializable]
    public class DataBox : AbsBox
    {
        private NsetBox nset;

        /// <summary>
        /// Tag that identifies this box kind to AbsBox.
        /// </summary>
        protected override string boxType
        {
            get { return "DATA"; }
        }

        public DataBox()
        {
            containerId = NIFParseWrap.ContainerID.kEdsContainerID_Root_Data;
        }

        /// <summary>
        /// This constructor sets containerId like the parameterless one and stores the given set.
        /// </summary>
        public DataBox(NsetBox inNset) : this()
        {
            this.nset = inNset;
            // Assigning through the property is what puts the set into stored data; Nset, IsValid
            // and the descriptions read only that stored copy.
            Nset = inNset;
        }

        public NsetBox Nset
        {
            get
            {
                return (NsetBox)GetDeserializedData(NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset, typeof(NsetBox));
            }
            set
            {
                SetNewData(NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset, value);
            }
        }

        /// <summary>
        /// Hides the base IsValid; it is false whenever no stored NSET data exists.
        /// </summary>
        public new bool IsValid
        {
            get
            {

                // Read once into a local so the null check and the IsValid call use the same
                // deserialized object.
                NsetBox stored = Nset;
                if (stored != null)
                {
                    return base.IsValid && stored.IsValid;
                }
                return false;
            }

        }

        public void PrepareNsetBox()
        {
            // DATA * NSET
            NsetBox nset = (NsetBox)GetDeserializedData(NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset, typeof(NsetBox));
            if (nset != null)
            {
                // The set is registered with DataManager before its children are prepared; when no
                // set is stored, neither step happens.
                DataManager.Instance.SavedNset = nset;
                nset.PrepareNwstAndActsBox();
            }

        }

        public override string Description
        {
            get
            {
                NsetBox nset = (NsetBox)GetDeserializedData(NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset, typeof(NsetBox));
                if (nset != null)
                {
                    return nset.Description;
                }
                else
                {
                    // Same fallback text as DescriptionTag and DescriptionData return when no set
                    // is stored.
                    return "nset : not found.";
                }
            }
        }

        public string DescriptionTag
        {
            get
            {
                NsetBox nset = (NsetBox)GetDeserializedData(NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset, typeof(NsetBox));
                if (nset != null)
                {
                    return nset.DescriptionTag;
                }
                else
                {
                    return "nset : not found.";
                }
            }
        }

        public string DescriptionData
        {
            get
            {
                NsetBox nset = (NsetBox)GetDeserializedData(NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset, typeof(NsetBox));
                if (nset != null)
                {
                    return nset.DescriptionData;
                }
                else
                {
                    return "nset : not found.";
                }
            }
        }

        public static bool IsMatchBox(DataBox box1, DataBox box2)
        {
            // Two DATA boxes match exactly when their stored sets match; nothing else in the boxes
            // is compared.
            bool ret = NsetBox.IsMatchBox(box1.Nset, box2.Nset);

            return ret;
        }

    }
}
