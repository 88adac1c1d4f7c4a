/*
 * Three PSFileRegister editors, one per tab, let the user register picture style files into three
 * user-defined slots through one shared camera controller. The constructor only localizes
 * captions; setCameraController must be called next, since it binds the editors, picks the
 * starting tab, decides whether OK is enabled and subscribes updateValue to the camera model's
 * PropertyChanged. OK applies all three editors and, if any reports a modification, disables the
 * form until a picture style property change closes it. Certain other camera property changes
 * close the dialog at any time, and Dispose removes the subscription.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BellaLin.Properties;
using BellaLin.View.CameraSetting;

namespace BellaLin
{
    /// <summary>
    /// Picture Style file registration dialog.
    /// </summary>
    public class PictureStyleFileDlg : Form
    {
        #region Public Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="PictureStyleFileDlg"/> class.
        /// </summary>
        public PictureStyleFileDlg()
        {
            InitializeComponent();
            // Captions come from StringTable after InitializeComponent, so they replace any text
            // the resource file applied.
            this.Text = StringTable.STR_PS_FILE_REGIST;
            tabPage1.Text = StringTable.STR_PS_USER1;
            tabPage2.Text = StringTable.STR_PS_USER2;
            tabPage3.Text = StringTable.STR_PS_USER3;
            btnOK.Text = StringTable.STR_OK;
            btnCancel.Text = StringTable.STR_CANCEL;
        }
        #endregion

        #region Private Methods
        private CameraController cameraController;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private BellaLin.View.CameraSetting.PSFileRegister userDef1UI;
        private BellaLin.View.CameraSetting.PSFileRegister userDef2UI;
        private BellaLin.View.CameraSetting.PSFileRegister userDef3UI;
        /// <summary>
        /// Sets the camera controller.
        /// </summary>
        /// <param name="cameraController">The camera controller.</param>
        public void setCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;

            // Each editor gets the same controller with its own slot number, 1 to 3, matching the
            // order of the tabs.
            userDef1UI.setCameraController(this.cameraController, 1);
            userDef2UI.setCameraController(this.cameraController, 2);
            userDef3UI.setCameraController(this.cameraController, 3);

            // Any picture style other than the three user styles leaves the tab at index 0, as set
            // in InitializeComponent.
            switch (this.cameraController.CameraModel.PictureStyle)
            {
                case PictureStyle.User1:
                    tabControl1.SelectTab(0);
                    break;
                case PictureStyle.User2:
                    tabControl1.SelectTab(1);
                    break;
                case PictureStyle.User3:
                    tabControl1.SelectTab(2);
                    break;
            }
            // This check runs first, so for the models named below its result is overwritten by
            // the metering mode check.
            if (this.cameraController.CameraModel.IsSupportRemoteShooting)
            {
                this.btnOK.Enabled = this.cameraController.CameraModel.PictureStyleDesc.NumElements > 1;
            }

            if (this.cameraController.CameraModel is CameraModelK404 || this.cameraController.CameraModel is CameraModelK422 || this.cameraController.CameraModel is CameraModelK432)
            {
                this.btnOK.Enabled = this.cameraController.CameraModel.MeteringModeDesc.NumElements != 0;
            }

            // The handler is attached only once a controller exists; Dispose detaches it only if
            // cameraController is non-null, so a dialog never given a controller skips that step.
            this.cameraController.CameraModel.PropertyChanged += updateValue;
        }

        /// <summary>
        /// Updates the value.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // Property events may arrive off the UI thread; each branch re-posts the whole call
            // through BeginInvoke and returns, so the checks below only run on the UI thread.
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_AEMode)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }

                // The dialog closes for one particular AE mode value or whenever the camera model
                // reports ImageMode.
                if ((uint)e.Data == 20 || this.cameraController.CameraModel.ImageMode)
                {

                    this.Close();
                }

            }
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_Evf_OutputDevice)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }

                // Any nonzero output device value closes the dialog; zero leaves it open.
                if ((uint)e.Data != 0)
                {
                    this.Close();
                }
            }
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_PictureStyle)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }

                // A picture style change closes the dialog only when some editor reports
                // IsModified; otherwise it stays open and usable.
                if (userDef1UI.IsModified || userDef2UI.IsModified || userDef3UI.IsModified)
                {
                    // btnOK_Click disabled the form; Mono does not close a disabled form.
                    this.Enabled = true;
                    this.Close();
                }

            }
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_Record)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }

                // Only one record state value closes the dialog.
                if ((uint)e.Data == 4)
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the btnOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //Settings
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.CamSetPictureStyleRegister);
            // All three editors are applied, not just the one on the visible tab, before any
            // IsModified check.
            userDef1UI.Apply();
            userDef2UI.Apply();
            userDef3UI.Apply();

            // With a pending modification the form stays open but disabled, so no further input is
            // taken until updateValue sees a picture style change, re-enables it and closes it;
            // with none, it closes at once.
            if (userDef1UI.IsModified || userDef2UI.IsModified || userDef3UI.IsModified)
            {
                this.Enabled = false;
                return;
            }
            this.Close();
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Detaching first stops the camera model from calling updateValue on a form that is
            // being torn down.
            if (disposing && this.cameraController != null)
            {
                this.cameraController.CameraModel.PropertyChanged -= updateValue;
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PictureStyleFileDlg));
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.userDef1UI = new BellaLin.View.CameraSetting.PSFileRegister();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.userDef2UI = new BellaLin.View.CameraSetting.PSFileRegister();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.userDef3UI = new BellaLin.View.CameraSetting.PSFileRegister();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.userDef1UI);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // userDef1UI
            // 
            resources.ApplyResources(this.userDef1UI, "userDef1UI");
            this.userDef1UI.Name = "userDef1UI";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.userDef2UI);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // userDef2UI
            // 
            resources.ApplyResources(this.userDef2UI, "userDef2UI");
            this.userDef2UI.Name = "userDef2UI";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.userDef3UI);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // userDef3UI
            // 
            resources.ApplyResources(this.userDef3UI, "userDef3UI");
            this.userDef3UI.Name = "userDef3UI";
            // 
            // PictureStyleFileDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PictureStyleFileDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
