/*
 * Shows a download confirmation dialog with a system warning icon and two messages, and records
 * the user's answer in IsDownload before closing. Call SetCameraController before the dialog is
 * shown so that OnLoad can set the first button state. After that call, property and job-status
 * events from the camera model re-run UpdateButton, first moving to the form's thread with
 * BeginInvoke when needed. Dispose removes those subscriptions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BellaLin
{
    #region using

    using BellaLin;

    #endregion using

    /// <summary>  
    /// Download確認ダイアログ  
    /// </summary> 
    public class DownloadMessageDlg : Form
    {
        #region Winapi
        /// <summary>
        /// Resource ID for LoadIcon; with an instance handle of 0 it selects a predefined system
        /// icon instead of one stored in a module.
        /// </summary>
        private IntPtr IDI_WARNING_ID = (IntPtr)32515;

        /// <summary>
        /// Returns an icon handle that the constructor turns into a bitmap for pictureBox1.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr LoadIcon(
            int hinst,
            IntPtr name);
        #endregion Winapi

        #region Property
        /// <summary>
        /// Starts false and becomes true only through the Download button, so Cancel and any other
        /// way of closing both read as false.
        /// </summary>
        public bool IsDownload
        {
            get { return isDownload; }
        }
        #endregion Property

        #region MemberVariables
        /// <summary>
        /// Null until SetCameraController runs; OnLoad and Dispose both check for null before using
        /// it.
        /// </summary>
        private CameraController cameraController;

        private bool isDownload;
        #endregion MemberVariables

        #region Controls
        private IContainer components;
        private PictureBox pictureBox1;
        private Label label1;
        private Button btnDownload;
        private Button btnCancel;
        private Label label2;
        #endregion Controls

        #region PublicMethod
        /// <summary>  
        /// コンストラクタ  
        /// </summary> 
        public DownloadMessageDlg()
        {
            InitializeComponent();

            // アイコンイメージの設定
            Icon icon = Icon.FromHandle(LoadIcon(0, IDI_WARNING_ID));
            this.pictureBox1.Image = icon.ToBitmap();
            
            this.label1.Text = BellaLin.StringTable.MSG_MOVIE_NOT_DOWNLOADED_FILES;
            this.label2.Text = BellaLin.StringTable.MSG_DOWNLOADED_FILES_SAVE_TO_CAMERA;
        }

        /// <summary>  
        /// OnLoad  
        /// </summary> 
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // 現在の値を使ってダイアログボックスの値を初期化
            if (cameraController != null)
            {
                // Sets the starting button state; the event handlers only react to later changes.
                UpdateButton(cameraController.CameraModel);
            }
        }

        /// <summary>  
        /// カメラコントローラの設定  
        /// </summary> 
        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;

            // Dispose later unsubscribes through cameraController, so the model must not be
            // swapped out after this call.
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(this.updateValue);
            this.cameraController.CameraModel.JobStatusChanged += new StateEventHandler(this.cameraJobStatusChangedEventHandler);
        }

        #endregion PublicMethod

        #region PrivateMethod
        /// <summary>
        /// プロパティ変更通知処理 
        /// </summary>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            uint propertyId = e.PropertyID;

            // Only property ID 0x510 causes a refresh; every other property change is ignored.
            switch (propertyId)
            {                   
                case 0x510:
                    // Events can arrive on a non-UI thread; BeginInvoke queues the same call on
                    // the form's thread without blocking the sender, and there the else branch
                    // runs.
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[] { sender, e });
                    }
                    else
                    {
                        CameraModel model = (CameraModel)sender;
                        UpdateButton(model);
                    }    
                    break;             
            }
        }

        /// <summary>
        /// Jobステータス変更通知処理
        /// </summary>
        private void cameraJobStatusChangedEventHandler(object sender, StateEventArgs e)
        {
            // Uses the same thread hand-off as updateValue; every job-status change causes a
            // refresh.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new StateEventHandler(this.cameraJobStatusChangedEventHandler), new object[] { sender, e });   
            }
            else
            {
                CameraModel model = (CameraModel)sender;
                UpdateButton(model);
            }   
        }

        /// <summary>
        /// ボタンの状態更新 
        /// </summary>
        private void UpdateButton(CameraModel model)
        {
            // Both buttons follow one rule: enabled only when JobStatus is 0 and Record is not 4.
            // For example, JobStatus 0 with Record 4 disables both. Because ControlBox is false,
            // the user then has no way to close the dialog until the state changes.
            uint jobstatus = model.JobStatus;
            bool isMakingUnconverted = (model.Record == 4);
            this.btnDownload.Enabled = (jobstatus == 0 && isMakingUnconverted == false);
            this.btnCancel.Enabled = (jobstatus == 0 && isMakingUnconverted == false);
        }

        /// <summary>
        /// ダウンロード実行  
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            // The caller reads this result through IsDownload after the dialog closes.
            this.isDownload = true;
            this.Close();
        }

        /// <summary>
        /// キャンセル  
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.isDownload = false;
            this.Close();
        }
        #endregion PrivateMethod

        #region Designer
        protected override void Dispose(bool disposing)
        {
            // Unsubscribes first so the model's events stop holding delegates to this disposed
            // form.
            if (disposing && (this.cameraController != null))
            {
                this.cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(this.updateValue);
                this.cameraController.CameraModel.JobStatusChanged -= new StateEventHandler(this.cameraJobStatusChangedEventHandler);
            }
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DownloadMessageDlg));
            this.pictureBox1 = new PictureBox();
            this.label1 = new Label();
            this.btnDownload = new Button();
            this.btnCancel = new Button();
            this.label2 = new Label();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.btnDownload, "btnDownload");
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new EventHandler(this.btnDownload_Click);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadMessageDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Designer
    }
}
