/*
 * Declares the ISIF box type and binds it to the Isst_Isif container ID. It defines no data
 * properties, so only its type code and container ID are set.
 */
using static DotnetEdsNIFParse.NIFParseWrap;

namespace ENST
{
    /// <summary>
    /// ISO_Speed情報ボックス
    /// </summary>
    [System.Serializable]
    public class IsifBox : AbsBox
    {
        /// <summary>
        /// boxType
        /// </summary>
        protected override string boxType
        {
            get { return "ISIF"; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IsifBox()
        {
            containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Isst_Isif;
        }

    }
}
