/*
 * Dialog for three camera live-view settings: the mode, the view type and the movie size.
 * SetCameraController must run before the dialog is used. It subscribes to the camera model's
 * events, asks for the mode property's allowed values, copies the current settings and draws the
 * controls. Radio clicks change only pending copies and then re-run updateControl. Camera events
 * overwrite both the stored and pending copies. OK sends only the settings whose pending value
 * differs from the stored one.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace BellaLin
{
    public class LiveViewMovieFuncSetting : System.Windows.Forms.Form
    {
        private CameraController cameraController;
        /// <summary>
        /// Last values read from the camera model or reported by its events; buttonOK_Click
        /// compares against these to decide what to send.
        /// </summary>
        private uint evfMode;
        private uint evfViewType;
        private uint evfMovieSize;

        /// <summary>
        /// Pending values chosen in the dialog; updateControl derives every radio's state from
        /// these, not from the camera.
        /// </summary>
        private uint evfModeValue;
        private uint evfViewTypeValue;
        private uint evfMovieSizeValue;

        /// <summary>
        /// Zero enables the mode and view panels; any other value disables both.
        /// </summary>
        private uint outputDevice;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton radioDisable;
        private System.Windows.Forms.RadioButton radioStillsOnly;
        private System.Windows.Forms.RadioButton radioStillsMovie;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioMovieDisplay;
        private System.Windows.Forms.RadioButton radioExpSim;
        private System.Windows.Forms.RadioButton radioStillDisplay;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton radioVGA;
        private System.Windows.Forms.RadioButton radioFullHD;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label labelMovieSize;
        private System.Windows.Forms.Panel panelMovieSize;
        private System.Windows.Forms.Panel panelLV;
        private System.Windows.Forms.Label labelLVFunc;
        private System.Windows.Forms.Panel panelViewmode;
        private System.Windows.Forms.Label labelView;
        private System.Windows.Forms.Label alertlabel;

        public LiveViewMovieFuncSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The handlers are attached before the description request, so an answer raised during
        /// that call already reaches updateList. After this call, updateControl and Dispose rely on
        /// cameraController being set.
        /// </summary>
        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;

            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
            this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(updateList);

            this.cameraController.actionPerformed("getpropertydesc", (EventArgs)new PropertyDescChangedEventArgs(1281u));

            this.outputDevice = this.cameraController.CameraModel.EvfOutputDevice;
            this.evfMode = this.evfModeValue = this.cameraController.CameraModel.EvfMode;
            this.evfViewType = this.evfViewTypeValue = this.cameraController.CameraModel.EvfViewType;
            this.evfMovieSize = this.evfMovieSizeValue = this.cameraController.CameraModel.EvfMovieSize;

            // On a CameraModelK218 whose FirmVersionNum is below 200 the alert label is hidden;
            // every other model keeps it as laid out.
            if (this.cameraController.CameraModel is CameraModelK218 && (this.cameraController.CameraModel.FirmVersionNum < 200))
            {
                alertlabel.Visible = false;
            }
            updateControl();
        }

        /// <summary>
        /// Rebuilds all radio states from the pending values and the model, so it is called after
        /// every change, whichever side made it.
        /// </summary>
        private void updateControl()
        {
            this.radioDisable.Checked = (this.evfModeValue == 0u);
            this.radioStillsOnly.Checked = (this.evfModeValue == 1u);
            this.radioStillsMovie.Checked = (this.evfModeValue == 2u);

            this.radioStillDisplay.Checked = (this.evfViewTypeValue == 0u);
            this.radioExpSim.Checked = (this.evfViewTypeValue == 1u);
            this.radioMovieDisplay.Checked = (this.evfViewTypeValue == 2u);

            // While the model's ImageMode is true, all three view radios are greyed out but still
            // checked as the pending value says.
            this.radioStillDisplay.Enabled = !cameraController.CameraModel.ImageMode;
            this.radioExpSim.Enabled = !cameraController.CameraModel.ImageMode;
            this.radioMovieDisplay.Enabled = !cameraController.CameraModel.ImageMode;

            // Mode 0 hides every view radio, mode 1 shows still and exposure simulation, and mode
            // 2 also shows movie display.
            this.radioStillDisplay.Visible = (this.evfModeValue >= 1u);
            this.radioExpSim.Visible = (this.evfModeValue >= 1u);
            this.radioMovieDisplay.Visible = (this.evfModeValue == 2u);

            // Keeps a hidden radio from staying selected. For example, pending mode 1 with pending
            // view type 2 falls back to view type 0. Only the pending value changes, so OK would
            // then send view type 0 if the stored value was 2.
            if (this.radioStillsOnly.Checked == true && this.radioMovieDisplay.Checked == true)
            {
                this.radioMovieDisplay.Checked = false;
                this.radioStillDisplay.Checked = true;
                this.evfViewTypeValue = 0u;
            }

            // Only movie sizes 0 and 2 have a radio; any other value leaves both unchecked.
            this.radioFullHD.Checked = (this.evfMovieSizeValue == 0u);
            this.radioVGA.Checked = (this.evfMovieSizeValue == 2u);

            this.panelLV.Enabled = (outputDevice == 0u);
            this.panelViewmode.Enabled = (outputDevice == 0u);
        }

        /// <summary>
        /// Each branch re-posts the same call to the UI thread with BeginInvoke when raised
        /// elsewhere, then handles it there. Updating a field resets both copies, so an unsent
        /// choice for that setting is lost.
        /// </summary>
        private void updateValue(Object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == 1281u)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke((PropertyChangedEventHandler)updateValue, sender, e);
                }
                else
                {
                    this.evfMode = this.evfModeValue = (uint)e.Data;
                    updateControl();
                }
            }

            if (e.PropertyID == 16778515u)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke((PropertyChangedEventHandler)updateValue, sender, e);
                }
                else
                {
                    this.evfViewType = this.evfViewTypeValue = (uint)e.Data; 
                    updateControl();
                }
            }

            if (e.PropertyID == 1280u)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke((PropertyChangedEventHandler)updateValue, sender, e);
                }
                else
                {
                    // Only outputDevice changes here; the pending settings keep their values.
                    this.outputDevice = (uint)e.Data;
                    updateControl();
                }
            }

            if (e.PropertyID == 16778514u)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke((PropertyChangedEventHandler)updateValue, sender, e);
                }
                else
                {
                    this.evfMovieSize = this.evfMovieSizeValue = (uint)e.Data;
                    updateControl();
                }
            }


            // No field is stored for this property; the controls are only redrawn.
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_AEMode)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke((PropertyChangedEventHandler)updateValue, sender, e);
                }
                else
                {
                    updateControl();
                }
            }

            if (e.PropertyID == 1296u)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke((PropertyChangedEventHandler)updateValue, sender, e);
                }
                else
                {
                    // A reported value of 4 closes the dialog; other values are ignored.
                    if ((uint)e.Data == 4u)
                    {
                        this.Close();
                    }
                }
            }

        }

        /// <summary>
        /// Disables all three mode radios, then re-enables each one whose value appears in the
        /// description. Values other than 0, 1 and 2 are ignored, and an empty list leaves every
        /// mode radio disabled.
        /// </summary>
        private void updateList(Object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == 1281u)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke((PropertyDescChangedEventHandler)updateList, sender, e);
                }
                else
                {
                    this.radioDisable.Enabled = false;
                    this.radioStillsOnly.Enabled = false;
                    this.radioStillsMovie.Enabled = false;

                    for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                    {
                        switch ((uint)e.PropertyDesc.PropDesc[i])
                        {
                            case 0u:
                                this.radioDisable.Enabled = true;
                                break;
                            case 1u:
                                this.radioStillsOnly.Enabled = true;
                                break;
                            case 2u:
                                this.radioStillsMovie.Enabled = true;
                                break;
                        }
                    }
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Shared by the three mode radios; it changes only the pending mode and sends nothing
        /// until OK.
        /// </summary>
        private void btnLvSetting_Click(object sender, EventArgs e)
        {
            if (sender == this.radioDisable)
            {
                this.evfModeValue = 0u;
            }
            if (sender == this.radioStillsOnly)
            {
                this.evfModeValue = 1u;
            }
            if (sender == this.radioStillsMovie)
            {
                this.evfModeValue = 2u;
            }

            updateControl();
        }

        /// <summary>
        /// Shared by the three view radios; only the pending view type changes.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            if (sender == this.radioStillDisplay)
            {
                this.evfViewTypeValue = 0u;
            }
            if (sender == this.radioExpSim)
            {
                this.evfViewTypeValue = 1u;
            }
            if (sender == this.radioMovieDisplay)
            {
                this.evfViewTypeValue = 2u;
            }
            updateControl();
        }

        /// <summary>
        /// Only FullHD (0) and VGA (2) can be chosen here.
        /// </summary>
        private void btnMovieSize_Click(object sender, EventArgs e)
        {
            if (sender == this.radioFullHD)
            {
                this.evfMovieSizeValue = 0u;
            }
            if (sender == this.radioVGA)
            {
                this.evfMovieSizeValue = 2u;
            }
            updateControl();
        }



        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (cameraController != null)
            {
                // While the model's Record equals 4, warning 129 is raised and nothing is sent.
                if (this.cameraController.CameraModel.Record == 4u)
                {
                    this.cameraController.actionPerformed("Warning", (EventArgs) new WarningEventArgs(129u));
                    return;
                }

                // Unchanged settings are skipped; changed ones go in the order mode, view type,
                // then movie size. The stored copies are not updated here, so they change only
                // when a camera event or a new SetCameraController call arrives.
                if (this.evfMode != this.evfModeValue)
                {
                    cameraController.actionPerformed("setproperty", (EventArgs)new PropertyChangedEventArgs(1281u, 0, 4, this.evfModeValue), (AsyncCallback)null);
                    // The mode is also written to the model right away; the view type and movie
                    // size are not written there.
                    this.cameraController.CameraModel.EvfMode = this.evfModeValue;
                }

                if (this.evfViewType != this.evfViewTypeValue)
                {
                    cameraController.actionPerformed("setproperty", (EventArgs)new PropertyChangedEventArgs(16778515u, 0, 4, this.evfViewTypeValue), (AsyncCallback)null);
                }

                if (this.evfMovieSize != this.evfMovieSizeValue)
                {
                    cameraController.actionPerformed("setproperty", (EventArgs)new PropertyChangedEventArgs(16778514u, 0, 4, this.evfMovieSizeValue), (AsyncCallback)null);
                }
            }
        }

        /// <summary>
        /// Removing a new delegate built from the same handler works because delegates compare
        /// equal by target and method. This detaches the dialog from the model's events so it stops
        /// receiving them once disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            if (disposing && (this.cameraController != null))
            {
                this.cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(updateValue);
                this.cameraController.CameraModel.PropertyDescChanged -= new PropertyDescChangedEventHandler(updateList);
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Wires every radio's Click to one of the three shared handlers. Each group of radios sits
        /// in its own panel, so selecting one clears only the others in that panel.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LiveViewMovieFuncSetting));
            this.radioDisable = new System.Windows.Forms.RadioButton();
            this.radioMovieDisplay = new System.Windows.Forms.RadioButton();
            this.radioExpSim = new System.Windows.Forms.RadioButton();
            this.radioStillsMovie = new System.Windows.Forms.RadioButton();
            this.radioStillDisplay = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioStillsOnly = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.radioVGA = new System.Windows.Forms.RadioButton();
            this.radioFullHD = new System.Windows.Forms.RadioButton();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelMovieSize = new System.Windows.Forms.Label();
            this.panelMovieSize = new System.Windows.Forms.Panel();
            this.alertlabel = new System.Windows.Forms.Label();
            this.panelLV = new System.Windows.Forms.Panel();
            this.labelLVFunc = new System.Windows.Forms.Label();
            this.panelViewmode = new System.Windows.Forms.Panel();
            this.labelView = new System.Windows.Forms.Label();
            this.panelMovieSize.SuspendLayout();
            this.panelLV.SuspendLayout();
            this.panelViewmode.SuspendLayout();
            this.SuspendLayout();

            resources.ApplyResources(this.radioDisable, "radioDisable");
            this.radioDisable.Name = "radioDisable";
            this.radioDisable.UseVisualStyleBackColor = true;
            this.radioDisable.Click += new System.EventHandler(this.btnLvSetting_Click);

            resources.ApplyResources(this.radioMovieDisplay, "radioMovieDisplay");
            this.radioMovieDisplay.Name = "radioMovieDisplay";
            this.radioMovieDisplay.TabStop = true;
            this.radioMovieDisplay.UseVisualStyleBackColor = true;
            this.radioMovieDisplay.Click += new System.EventHandler(this.btnView_Click);

            resources.ApplyResources(this.radioExpSim, "radioExpSim");
            this.radioExpSim.Name = "radioExpSim";
            this.radioExpSim.TabStop = true;
            this.radioExpSim.UseVisualStyleBackColor = true;
            this.radioExpSim.Click += new System.EventHandler(this.btnView_Click);

            resources.ApplyResources(this.radioStillsMovie, "radioStillsMovie");
            this.radioStillsMovie.Name = "radioStillsMovie";
            this.radioStillsMovie.TabStop = true;
            this.radioStillsMovie.UseVisualStyleBackColor = true;
            this.radioStillsMovie.Click += new System.EventHandler(this.btnLvSetting_Click);

            resources.ApplyResources(this.radioStillDisplay, "radioStillDisplay");
            this.radioStillDisplay.Name = "radioStillDisplay";
            this.radioStillDisplay.TabStop = true;
            this.radioStillDisplay.UseVisualStyleBackColor = true;
            this.radioStillDisplay.Click += new System.EventHandler(this.btnView_Click);

            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;

            resources.ApplyResources(this.radioStillsOnly, "radioStillsOnly");
            this.radioStillsOnly.Name = "radioStillsOnly";
            this.radioStillsOnly.TabStop = true;
            this.radioStillsOnly.UseVisualStyleBackColor = true;
            this.radioStillsOnly.Click += new System.EventHandler(this.btnLvSetting_Click);

            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;

            resources.ApplyResources(this.radioVGA, "radioVGA");
            this.radioVGA.Name = "radioVGA";
            this.radioVGA.TabStop = true;
            this.radioVGA.UseVisualStyleBackColor = true;
            this.radioVGA.Click += new System.EventHandler(this.btnMovieSize_Click);

            resources.ApplyResources(this.radioFullHD, "radioFullHD");
            this.radioFullHD.Name = "radioFullHD";
            this.radioFullHD.TabStop = true;
            this.radioFullHD.UseVisualStyleBackColor = true;
            this.radioFullHD.Click += new System.EventHandler(this.btnMovieSize_Click);

            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);

            resources.ApplyResources(this.labelMovieSize, "labelMovieSize");
            this.labelMovieSize.Name = "labelMovieSize";

            this.panelMovieSize.Controls.Add(this.alertlabel);
            this.panelMovieSize.Controls.Add(this.radioVGA);
            this.panelMovieSize.Controls.Add(this.labelMovieSize);
            this.panelMovieSize.Controls.Add(this.radioFullHD);
            resources.ApplyResources(this.panelMovieSize, "panelMovieSize");
            this.panelMovieSize.Name = "panelMovieSize";

            resources.ApplyResources(this.alertlabel, "alertlabel");
            this.alertlabel.Name = "alertlabel";

            this.panelLV.Controls.Add(this.labelLVFunc);
            this.panelLV.Controls.Add(this.radioDisable);
            this.panelLV.Controls.Add(this.radioStillsMovie);
            this.panelLV.Controls.Add(this.radioStillsOnly);
            resources.ApplyResources(this.panelLV, "panelLV");
            this.panelLV.Name = "panelLV";

            resources.ApplyResources(this.labelLVFunc, "labelLVFunc");
            this.labelLVFunc.Name = "labelLVFunc";

            this.panelViewmode.Controls.Add(this.labelView);
            this.panelViewmode.Controls.Add(this.radioMovieDisplay);
            this.panelViewmode.Controls.Add(this.radioStillDisplay);
            this.panelViewmode.Controls.Add(this.radioExpSim);
            resources.ApplyResources(this.panelViewmode, "panelViewmode");
            this.panelViewmode.Name = "panelViewmode";

            resources.ApplyResources(this.labelView, "labelView");
            this.labelView.Name = "labelView";

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelViewmode);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.panelLV);
            this.Controls.Add(this.panelMovieSize);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBox4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LiveViewMovieFuncSetting";
            this.ShowIcon = false;
            this.panelMovieSize.ResumeLayout(false);
            this.panelMovieSize.PerformLayout();
            this.panelLV.ResumeLayout(false);
            this.panelLV.PerformLayout();
            this.panelViewmode.ResumeLayout(false);
            this.panelViewmode.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
