using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

namespace BellaLin
{
    partial class OlcStrbRatio
    {
        private OLCWindow<int> olc;
        private PropertyList<int> propertyList;
        private OLCItem.ItemStatus normal = OLCItem.ItemStatus.Normal;
        private OLCItem.ItemStatus mouseOver = OLCItem.ItemStatus.MouseOver;
        private OLCItem.ItemStatus focused = OLCItem.ItemStatus.Focused;
        private OLCItem.ItemStatus disable = OLCItem.ItemStatus.Disable;
        private string title = string.Empty;

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion Component Designer generated code
    }
}
