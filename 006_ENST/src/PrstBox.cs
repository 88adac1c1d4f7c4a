/*
 * Declares the PRST box type bound to the Prst container ID. It defines no data properties of its
 * own, only its type code and container ID.
 */
using static DotnetEdsNIFParse.NIFParseWrap;

namespace ENST
{
    /// <summary>
    /// Picture Style情報ボックス
    /// </summary>
    [System.Serializable]
    public class PrstBox : AbsBox
    {
        /// <summary>
        /// boxType
        /// </summary>
        protected override string boxType
        {
            get { return "PRST"; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PrstBox()
        {
            containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Prst;
        }

    }
}
