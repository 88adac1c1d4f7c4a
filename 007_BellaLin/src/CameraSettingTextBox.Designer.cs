namespace BellaLin
{
    partial class CameraSettingTextBox
    {
        #region This method Added by overriding it.
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated code

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CameraSettingTextBox
            // 
            this.Name = "CameraSettingTextBox";
            this.Size = new System.Drawing.Size(229, 26);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
