/*
 * This dialog edits two camera settings: the live view mode (disable or stills only) and the movie
 * size (full, HD or VGA). Each setting keeps two copies, the value the camera last reported and a
 * pending value that the radio buttons change. buttonOK sends a setproperty action only for a
 * setting whose copies differ. SetCameraController must run before the form is used, because it
 * subscribes to the model's events, asks for the allowed live view modes and seeds both copies.
 * Camera events are marshaled to the UI thread and refresh the controls. They also close the form
 * when recording starts, or when the model is in ImageMode after an AE mode change.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using EDSDKLib;
using System.Drawing;

namespace BellaLin
{
    public class LiveViewMovieFuncSettingK252 : Form
    {
        /// <summary>
        /// The movie size property ID. It is used both to match incoming changes and to write the
        /// new size on OK.
        /// </summary>
        private const uint PropID_EvfMovieSize = 0x01000512;
        /// <summary>
        /// These values are compared against the EvfMode, EvfMovieSize, AEMode, EvfOutputDevice and
        /// Record properties. Warning_NotSupport_Execute is the code sent when settings are changed
        /// during recording.
        /// </summary>
        private const uint EvfMode_Disable = 0;
        private const uint EvfMode_StillsOnly = 1;
        private const uint EvfMovieSize_Full = 0;
        private const uint EvfMovieSize_HD = 1;
        private const uint EvfMovieSize_VGA = 2;
        private const uint AEMode_Movie = 20;
        private const uint EvfOutputDevice_None = 0;
        private const uint Record_Start = 4;
        private const uint Warning_NotSupport_Execute = 129;

        private CameraController cameraController;
        /// <summary>
        /// evfMode and evfMovieSize hold what the camera last reported, and the fields ending in
        /// Value hold the pending choice. A camera change event overwrites both copies, which
        /// discards any pending choice.
        /// </summary>
        private uint evfMode;
        private uint evfMovieSize;
        private uint evfModeValue;
        private uint evfMovieSizeValue;
        /// <summary>
        /// The output device as last reported. The live view panel is usable only while this equals
        /// EvfOutputDevice_None.
        /// </summary>
        private uint outputDevice;

        public LiveViewMovieFuncSettingK252()
        {
            InitializeComponent();
        }

        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            // The handlers are subscribed before the request below, so a description change raised
            // by that request reaches updateList.
            this.cameraController.CameraModel.PropertyChanged += updateValue;
            this.cameraController.CameraModel.PropertyDescChanged += updateList;
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_Evf_Mode));
            outputDevice = this.cameraController.CameraModel.EvfOutputDevice;
            // Both copies get the same value, so OK sends nothing unless the user picks a
            // different radio.
            evfMode = evfModeValue = this.cameraController.CameraModel.EvfMode;
            evfMovieSize = evfMovieSizeValue = this.cameraController.CameraModel.EvfMovieSize;

            updateControl();
        }

        /// <summary>
        /// Derives every radio and panel state from the fields. Order matters here: panelLV reads
        /// panelMovieSize.Enabled, so the movie panel must be set first. For example, AE mode 20
        /// enables the movie size panel and so disables the live view panel.
        /// </summary>
        private void updateControl()
        {
            radioDisable.Checked = (evfModeValue == EvfMode_Disable);
            radioStillsOnly.Checked = (evfModeValue == EvfMode_StillsOnly);

            radioFullHD.Checked = (evfMovieSizeValue == EvfMovieSize_Full);
            radio720p.Checked = (evfMovieSizeValue == EvfMovieSize_HD);
            radioVGA.Checked = (evfMovieSizeValue == EvfMovieSize_VGA);

            panelMovieSize.Enabled = (cameraController.CameraModel.AEMode == AEMode_Movie);
            panelLV.Enabled = (outputDevice == EvfOutputDevice_None) && !cameraController.CameraModel.ImageMode && !panelMovieSize.Enabled;
        }

        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // Each branch checks InvokeRequired on its own. When the call is off the UI thread,
            // the branch re-posts the whole call and returns, and the re-posted call runs the same
            // matching branch on the UI thread.
            if (e.PropertyID == EDSDK.PropID_Evf_Mode)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }

                // The pending choice is replaced as well, so the form shows the camera's actual
                // state.
                evfMode = evfModeValue = (uint)e.Data;

                updateControl();
            }

            if (e.PropertyID == EDSDK.PropID_Evf_OutputDevice)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }

                outputDevice = (uint)e.Data;

                updateControl();
            }

            if (e.PropertyID == PropID_EvfMovieSize)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }

                evfMovieSize = evfMovieSizeValue = (uint)e.Data;

                updateControl();
            }

            if (e.PropertyID == EDSDK.PropID_AEMode)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }

                // An AE mode change that leaves the model in ImageMode closes the form. Otherwise
                // the panels are recomputed for the new mode.
                if (cameraController.CameraModel.ImageMode)
                {
                    Close();
                }

                updateControl();
            }

            if (e.PropertyID == EDSDK.PropID_Record)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }

                // The form closes once recording starts, so the settings cannot be edited while
                // recording.
                if ((uint)e.Data == Record_Start)
                {
                    Close();
                }
            }
        }

        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == EDSDK.PropID_Evf_Mode)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                    return;
                }

                // Both radios start disabled, and only the modes listed in the description are
                // re-enabled. Listed values other than 0 and 1 are ignored.
                radioDisable.Enabled = false;
                radioStillsOnly.Enabled = false;
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    switch ((uint)e.PropertyDesc.PropDesc[i])
                    {
                        case EvfMode_Disable:
                            radioDisable.Enabled = true;
                            break;

                        case EvfMode_StillsOnly:
                            radioStillsOnly.Enabled = true;
                            break;
                    }
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// Changes only the pending value. Nothing is sent to the camera until OK.
        /// </summary>
        private void btnLvSetting_Click(object sender, EventArgs e)
        {
            if (sender == radioDisable)
            {
                evfModeValue = EvfMode_Disable;
            }
            if (sender == radioStillsOnly)
            {
                evfModeValue = EvfMode_StillsOnly;
            }
            updateControl();
        }

        private void btnMovieSize_Click(object sender, EventArgs e)
        {
            if (sender == radioFullHD)
            {
                evfMovieSizeValue = EvfMovieSize_Full;
            }
            if (sender == radio720p)
            {
                evfMovieSizeValue = EvfMovieSize_HD;
            }
            if (sender == radioVGA)
            {
                evfMovieSizeValue = EvfMovieSize_VGA;
            }
            updateControl();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (cameraController != null)
            {
                // While recording, a warning action is sent instead, and neither property is
                // written.
                if (cameraController.CameraModel.Record == Record_Start)
                {
					// "撮影中は設定変更できません、
					// まずは撮影を中止してください。"
                    cameraController.actionPerformed("Warning", new WarningEventArgs(Warning_NotSupport_Execute));
                    return;
                }

                //EvfMode
                if (evfMode != evfModeValue)
                {
                    // Marshal.SizeOf of a uint is 4, which is the size passed along with the
                    // value.
                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_Evf_Mode, 0, Marshal.SizeOf(evfModeValue), evfModeValue), null);
                }
                //EvfMovieSize
                if (evfMovieSize != evfMovieSizeValue)
                {
                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PropID_EvfMovieSize, 0, Marshal.SizeOf(evfMovieSizeValue), evfMovieSizeValue), null);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Detaches from the model so that it no longer calls back into a disposed form.
            if (disposing && cameraController != null)
            {
                cameraController.CameraModel.PropertyChanged -= updateValue;
                cameraController.CameraModel.PropertyDescChanged -= updateList;
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LiveViewMovieFuncSettingK252));
            this.radioDisable = new System.Windows.Forms.RadioButton();
            this.radioStillsOnly = new System.Windows.Forms.RadioButton();
            this.radioVGA = new System.Windows.Forms.RadioButton();
            this.radioFullHD = new System.Windows.Forms.RadioButton();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelMovieSize = new System.Windows.Forms.Label();
            this.panelMovieSize = new System.Windows.Forms.Panel();
            this.radio720p = new System.Windows.Forms.RadioButton();
            this.panelLV = new System.Windows.Forms.Panel();
            this.labelLVFunc = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panelMovieSize.SuspendLayout();
            this.panelLV.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioDisable
            // 
            this.radioDisable.AccessibleDescription = null;
            this.radioDisable.AccessibleName = null;
            resources.ApplyResources(this.radioDisable, "radioDisable");
            this.radioDisable.BackgroundImage = null;
            this.radioDisable.Font = null;
            this.radioDisable.Name = "radioDisable";
            this.radioDisable.UseVisualStyleBackColor = true;
            this.radioDisable.Click += new System.EventHandler(this.btnLvSetting_Click);
            // 
            // radioStillsOnly
            // 
            this.radioStillsOnly.AccessibleDescription = null;
            this.radioStillsOnly.AccessibleName = null;
            resources.ApplyResources(this.radioStillsOnly, "radioStillsOnly");
            this.radioStillsOnly.BackgroundImage = null;
            this.radioStillsOnly.Font = null;
            this.radioStillsOnly.Name = "radioStillsOnly";
            this.radioStillsOnly.TabStop = true;
            this.radioStillsOnly.UseVisualStyleBackColor = true;
            this.radioStillsOnly.Click += new System.EventHandler(this.btnLvSetting_Click);
            // 
            // radioVGA
            // 
            this.radioVGA.AccessibleDescription = null;
            this.radioVGA.AccessibleName = null;
            resources.ApplyResources(this.radioVGA, "radioVGA");
            this.radioVGA.BackgroundImage = null;
            this.radioVGA.Font = null;
            this.radioVGA.Name = "radioVGA";
            this.radioVGA.TabStop = true;
            this.radioVGA.UseVisualStyleBackColor = true;
            this.radioVGA.Click += new System.EventHandler(this.btnMovieSize_Click);
            // 
            // radioFullHD
            // 
            this.radioFullHD.AccessibleDescription = null;
            this.radioFullHD.AccessibleName = null;
            resources.ApplyResources(this.radioFullHD, "radioFullHD");
            this.radioFullHD.BackgroundImage = null;
            this.radioFullHD.Font = null;
            this.radioFullHD.Name = "radioFullHD";
            this.radioFullHD.TabStop = true;
            this.radioFullHD.UseVisualStyleBackColor = true;
            this.radioFullHD.Click += new System.EventHandler(this.btnMovieSize_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.AccessibleDescription = null;
            this.buttonOK.AccessibleName = null;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.BackgroundImage = null;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Font = null;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelMovieSize
            // 
            this.labelMovieSize.AccessibleDescription = null;
            this.labelMovieSize.AccessibleName = null;
            resources.ApplyResources(this.labelMovieSize, "labelMovieSize");
            this.labelMovieSize.Font = null;
            this.labelMovieSize.Name = "labelMovieSize";
            // 
            // panelMovieSize
            // 
            this.panelMovieSize.AccessibleDescription = null;
            this.panelMovieSize.AccessibleName = null;
            resources.ApplyResources(this.panelMovieSize, "panelMovieSize");
            this.panelMovieSize.BackgroundImage = null;
            this.panelMovieSize.Controls.Add(this.radio720p);
            this.panelMovieSize.Controls.Add(this.radioVGA);
            this.panelMovieSize.Controls.Add(this.labelMovieSize);
            this.panelMovieSize.Controls.Add(this.radioFullHD);
            this.panelMovieSize.Font = null;
            this.panelMovieSize.Name = "panelMovieSize";
            // 
            // radio720p
            // 
            this.radio720p.AccessibleDescription = null;
            this.radio720p.AccessibleName = null;
            resources.ApplyResources(this.radio720p, "radio720p");
            this.radio720p.BackgroundImage = null;
            this.radio720p.Font = null;
            this.radio720p.Name = "radio720p";
            this.radio720p.TabStop = true;
            this.radio720p.UseVisualStyleBackColor = true;
            this.radio720p.Click += new System.EventHandler(this.btnMovieSize_Click);
            // 
            // panelLV
            // 
            this.panelLV.AccessibleDescription = null;
            this.panelLV.AccessibleName = null;
            resources.ApplyResources(this.panelLV, "panelLV");
            this.panelLV.BackgroundImage = null;
            this.panelLV.Controls.Add(this.labelLVFunc);
            this.panelLV.Controls.Add(this.radioDisable);
            this.panelLV.Controls.Add(this.radioStillsOnly);
            this.panelLV.Font = null;
            this.panelLV.Name = "panelLV";
            // 
            // labelLVFunc
            // 
            this.labelLVFunc.AccessibleDescription = null;
            this.labelLVFunc.AccessibleName = null;
            resources.ApplyResources(this.labelLVFunc, "labelLVFunc");
            this.labelLVFunc.Font = null;
            this.labelLVFunc.Name = "labelLVFunc";
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Font = null;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // LiveViewMovieFuncSettingK252
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.panelLV);
            this.Controls.Add(this.panelMovieSize);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LiveViewMovieFuncSettingK252";
            this.ShowIcon = false;
            this.panelMovieSize.ResumeLayout(false);
            this.panelMovieSize.PerformLayout();
            this.panelLV.ResumeLayout(false);
            this.panelLV.PerformLayout();
            this.ResumeLayout(false);
        }
        private System.Windows.Forms.RadioButton radioDisable;
        private System.Windows.Forms.RadioButton radioStillsOnly;
        private System.Windows.Forms.RadioButton radioVGA;
        private System.Windows.Forms.RadioButton radioFullHD;
        /// <summary>
        /// The button has DialogResult OK, and its Click handler writes any changed properties.
        /// </summary>
        private System.Windows.Forms.Button buttonOK;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelMovieSize;
        private System.Windows.Forms.Panel panelMovieSize;
        private System.Windows.Forms.Panel panelLV;
        private System.Windows.Forms.Label labelLVFunc;
        private System.Windows.Forms.RadioButton radio720p;
        private System.Windows.Forms.GroupBox groupBox2;

        #endregion
    }
}
