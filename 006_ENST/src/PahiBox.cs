/*
 * Declares the PAHI box type and sets its container ID to Past_Pahi. No data properties are
 * defined, so the box carries only this type code and container ID.
 */
using static DotnetEdsNIFParse.NIFParseWrap;

namespace ENST
{
    /// <summary>
    /// アパーチャ値情報ボックス
    /// </summary>
    [System.Serializable]
    public class PahiBox : AbsBox
    {
        /// <summary>
        /// boxType
        /// </summary>
        protected override string boxType
        {
            get { return "PAHI"; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PahiBox()
        {
            containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Past_Pahi;
        }

    }
}
