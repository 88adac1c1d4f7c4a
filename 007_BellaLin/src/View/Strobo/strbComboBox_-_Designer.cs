/*
 * Fixes the box to DropDownList style so only listed items can be chosen, and wires DropDown and
 * SelectedIndexChanged to the base handlers that tell user picks from selections set by code.
 */
namespace BellaLin.View.Strobo
{
    partial class strbComboBox
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // strbComboBox
            // 
            this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SelectedIndexChanged += new System.EventHandler(this.strbComboBox_SelectedIndexChanged);
            this.DropDown += new System.EventHandler(this.strbComboBox_DropDown);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
