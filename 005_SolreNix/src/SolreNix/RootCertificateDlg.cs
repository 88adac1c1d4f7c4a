/*
 * Runs a progress dialog that refreshes the root certificates held on a connected camera. On load,
 * if a camera handle was given, a BackgroundWorker works through a fixed chain: check support,
 * list installed and latest certificate components, and fetch additions or updates. It then
 * rereads the installed list, packs the certificate files into a RootCertificateContainer, and
 * writes that image to the camera only when it differs from the camera's current one. Each step
 * runs only while no error is recorded and cancel is not requested, and reports a fixed progress
 * value that the UI-thread handler uses to show errors, change the label or close the dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

using EOS_Web_Service_Register;
using EDSDKLib;
using CA301UI;

namespace SolreNix
{
    public class RootCertificateDlg : Form
    {
        /// <summary>
        /// Must be set before the form loads; Load starts the background work only when it is
        /// non-zero, and every EDSDK call in DoWork uses it.
        /// </summary>
        public IntPtr CameraRef { set { m_camera = value; } }

        /// <summary>
        /// Only WarrantyLatest changes behaviour: in that mode the first four steps clear their
        /// errors instead of stopping the chain. DoWork sets InitRegist at its start.
        /// </summary>
        public enum RootCertificateActionMode : byte
        {
            InitRegist = 0,
            Update = 1,
            WarrantyLatest = 2,
        }

        /// <summary>
        /// Member names must equal the public key OID friendly name, because Enum.Parse turns that
        /// name into this enum. A name with no match throws and is reported as invalid data, and
        /// Unknown falls to the switch default.
        /// </summary>
        public enum SignatureAlgorithmType : byte
        {
            Unknown = 0,
            RSA = 1,
            DSA = 2,
            ECC = 3,
        }

        /// <summary>
        /// Set on the UI thread by button1 and checked by the worker before each step, so a step
        /// that is already running finishes first.
        /// </summary>
        private bool cancelFlag = false;
        /// <summary>
        /// For example "1.2.3.4.5" and "1.2.3.4.9" compare equal, since only the first four parts
        /// count.
        /// </summary>
        private const int AU_VERSION_COMPARE_DIGIT = 4; // アップデートプログラムのバージョン比較対象桁数

        private const uint PropID_RootCertificateSpec = 99;
        private const uint PropID_RootCertificate = 100;

        private enum JudgType : int
        {
            Greater = 0,            // より大きい
            GreaterOrEqual = 1,     // 以上
            Equal = 2,              // と等しい
            LessOrEqual = 3,        // 以下
            Less = 4,               // より小さい
        };

        //メンバ変数
        private UIError _err = new UIError();
        private RootCertificateActionMode _mode;
        private RootCertificateContainer serverRC, cameraRC;
        private List<AUInstalledComponent> lstInstalled;
        private List<AUAction> lstAUAction;
        private List<AULatestComponent> lstLatest;

        //プログレスバー処理用
        private const int progressStart = 0;
        /// <summary>
        /// Steps in DoWork order. Each value is written to progressBar1.Value and matched in the
        /// ProgressChanged switch, so values must be distinct and within the bar's range; 100 is
        /// kept for the final report that closes the dialog.
        /// </summary>
        private const int progressAUCheck = 10;
        private const int progressGetInstalledList = 20;
        private const int progressGetLatestList = 30;
        private const int progressGetAUActionList = 40;
        private const int progressRenew = 50;
        private const int progressExecuteAction = 60;
        private const int progressGetRenewList = 70;
        private const int progressGetUpdateRootCertificateList = 80;
        private const int progressGetCameraData = 90;
        private const int progressRootCertificateCompare = 91;
        private const int progressSetCameraData = 95;

        private IContainer components = null;
        private ProgressBar progressBar1;
        private Label label1;
        private Button button1;
        /// <summary>
        /// ProgressChanged and RunWorkerCompleted run on the UI thread that started the worker,
        /// while DoWork runs on a pool thread and must not touch controls.
        /// </summary>
        private BackgroundWorker backgroundPelneZaRoot;

        //コンストラクタ
        public RootCertificateDlg()
        {
            InitializeComponent();
        }

        private IntPtr m_camera = IntPtr.Zero;
        /// <summary>
        /// Replaced by a new instance when DoWork starts. It is disposed and nulled after the
        /// certificate list is built or when the form closes, whichever comes first, and the null
        /// checks prevent a second Dispose.
        /// </summary>
        private AUManager auManager = new AUManager();

        /// <summary>
        /// AUActionリスト作成処理
        /// </summary>
        private UIError _GetAUActionList(List<AUInstalledComponent> lstInstalled, List<AULatestComponent> lstLatest, out List<AUAction> lstAUAction)
        {
            UIError err = new UIError();
            lstAUAction = new List<AUAction>();
            for (int i = 0; i < lstLatest.Count; i++)
            {
                AUActionID actionID = AUActionID.ADD;
                for (int j = 0; j < lstInstalled.Count; j++)
                {
                    if (lstLatest[i].ComponentID == lstInstalled[j].ComponentID)
                    {
                        actionID = AUActionID.UPDATE;
                        // The arguments are (latest, installed), so this asks whether the
                        // installed version is greater than or equal to the latest.
                        if (IsSupportedVersion(lstLatest[i].Version, lstInstalled[j].Version, AU_VERSION_COMPARE_DIGIT, JudgType.GreaterOrEqual))
                        {
                            actionID = AUActionID.None;
                            break;
                        }
                    }
                }

                if ((actionID == AUActionID.ADD) || (actionID == AUActionID.UPDATE))
                {
                    AUAction ac = new AUAction();
                    ac.ComponentID = lstLatest[i].ComponentID;
                    ac.ActionID = actionID;
                    ac.Version = lstLatest[i].Version;
                    lstAUAction.Add(ac);
                }
            }

            return err;
        }

        /// <summary>
        /// Compares dot-separated integer parts from left to right, up to compLevel parts. The
        /// first unequal part decides the result, and if every compared part is equal it stays
        /// true. A missing or non-numeric part gives false, so "1.2" against "1.2" with compLevel 4
        /// is false because the third part is missing.
        /// </summary>
        private bool IsSupportedVersion(string SupportVer, string realVer, int compLevel, JudgType type)
        {
            bool result = true;
            string[] arrSupportVer = SupportVer.Split('.');
            string[] arrRealVer = realVer.Split('.');
            for (int i = 0; i < compLevel; i++)
            {
                if ((arrSupportVer.Length < (i + 1)) || (arrRealVer.Length < (i + 1)))
                {
                    // 配列長外なら不一致
                    result = false;
                    break;
                }

                int supportBase, realBase;
                try
                {
                    supportBase = int.Parse(arrSupportVer[i]);
                    realBase = int.Parse(arrRealVer[i]);
                }
                catch
                {
                    // 数値に変換できなければ不一致
                    result = false;
                    break;
                }

                if (supportBase == realBase)
                {
                    // 現在のバージョンが等しい場合
                    if ((type == JudgType.Greater || type == JudgType.Less)
                        && !((i + 1) < compLevel && (i + 1) < arrSupportVer.Length && (i + 1) < arrRealVer.Length))
                    {
                        // 次の桁で比較できなければ不一致
                        result = false;
                        break;
                    }
                    continue;
                }
                else if (supportBase < realBase)
                {
                    // Here realVer is the larger one: "1.3" against "1.5" with Greater or
                    // GreaterOrEqual gives true.
                    result = (type == JudgType.Greater || type == JudgType.GreaterOrEqual);
                    break;
                }
                else
                {
                    result = (type == JudgType.Less || type == JudgType.LessOrEqual);
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// バストアップ用ルート証明書作成処理
        /// </summary>
        private UIError _GetUpdateRootCertificateList(List<AUInstalledComponent> lstInstalled, out List<RootCertificateData> lst4Update)
        {
            UIError err = new UIError();
            List<RootCertificateData> _lst4Update = new List<RootCertificateData>();
            // lst4Update stays null on every error return. Only a fully successful pass assigns a
            // copy, so one bad file abandons the whole list.
            lst4Update = null;

            for (int i = 0; i < lstInstalled.Count; i++)
            {
                SignatureAlgorithmType signature_algorithm = SignatureAlgorithmType.Unknown;
                X509Certificate2 x509 = null;
                Byte[] data = null;

                try
                {
                    x509 = new X509Certificate2(lstInstalled[i].InstallPath);
                    // Enum.Parse is case-sensitive here and throws on an unknown name, which the
                    // catch reports as ERROR_INVALID_DATA.
                    signature_algorithm = (SignatureAlgorithmType)Enum.Parse(typeof(SignatureAlgorithmType), x509.PublicKey.Oid.FriendlyName);
                    // The file's own bytes are stored, not a re-export from x509, so the container
                    // carries each file exactly as installed.
                    data = File.ReadAllBytes(lstInstalled[i].InstallPath);
                }
                catch
                {
                    err.SetError(ErrorComponentID.UI, UIErrorID.ERROR_INVALID_DATA);
                    return err;
                }
                
                RootCertificateData rc = new RootCertificateData();

                switch (signature_algorithm)
                {
                    default:
                        err.SetError(ErrorComponentID.UI, UIErrorID.ERROR_INVALID_DATA);
                        return err;
                    case SignatureAlgorithmType.RSA:
                        rc.SignatureAlgorithm = RootCertificateData.AlgorithmType.RSA;
                        break;
                    case SignatureAlgorithmType.DSA:
                        rc.SignatureAlgorithm = RootCertificateData.AlgorithmType.DSA;
                        break;
                    case SignatureAlgorithmType.ECC:
                        rc.SignatureAlgorithm = RootCertificateData.AlgorithmType.EC;
                        break;
                }

                // A non-writable stream over the file bytes; the container uses only its Length
                // and ToArray.
                rc.RawData = new MemoryStream(data, 0, data.Length, false, true);
                _lst4Update.Add(rc);
            }

            lst4Update = new List<RootCertificateData>(_lst4Update);

            return err;
        }
        #region "イベント処理"
        private void RootCertificateDlg_Load(object sender, EventArgs e)
        {
            this.label1.Text = StringTable.MSG_WEB_CONFRMFIRSTTIME1;
            if (m_camera != IntPtr.Zero)
            {
                this.backgroundPelneZaRoot.RunWorkerAsync();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Only raises the flag. The worker stops starting new steps, and the next progress
            // report closes the dialog with Cancel.
            cancelFlag = true;
        }

        private void RootCertificateDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.auManager != null)
            {
                this.auManager.Dispose();
                this.auManager = null;
            }
        }

        #endregion
        #region "バックグランドワーカー処理"

        private void backgroundPelneZaRoot_DoWork(object sender, DoWorkEventArgs e)
        {                        
            // Progress 0 shows the first message. An error set by any step is shown at the next
            // report, and at the latest by the final report of 100.
            backgroundPelneZaRoot.ReportProgress(0);

            _err = new UIError();

            //AUManager 関係の初期化
            auManager = new AUManager();
            _mode = RootCertificateActionMode.InitRegist;

            //カメラが対応しているかどうか
            backgroundPelneZaRoot.ReportProgress(progressAUCheck);
            _err = auManager.IsSupported();
            if (_err.IsError)
            {
                // The specific error is replaced with the generic certificate error, and in
                // WarrantyLatest mode it is cleared so the chain continues.
                _err.SetError(ErrorComponentID.UI, UIErrorID.ERROR_GET_CERTIFICATE);
                if (_mode == RootCertificateActionMode.WarrantyLatest)
                    _err.SetNoError();
            }

            if ((!_err.IsError) && (!cancelFlag))
            {
                backgroundPelneZaRoot.ReportProgress(progressGetInstalledList);
                _err = auManager.GetInstalledList(AUComponentType.rootcertification, out lstInstalled);
                if (_err.IsError)
                {
                    _err.SetError(ErrorComponentID.UI, UIErrorID.ERROR_GET_CERTIFICATE);
                    if (_mode == RootCertificateActionMode.WarrantyLatest)
                        _err.SetNoError();
                }
            }

            if ((!_err.IsError) && (!cancelFlag))
            {
                backgroundPelneZaRoot.ReportProgress(progressGetLatestList);
                _err = auManager.GetLatestList(AUComponentType.rootcertification, out lstLatest);
                if (_err.IsError)
                {
                    // ERROR_WEB_SERVICE_NOT_CONNECTED is kept so getErrorMessage can show its own
                    // message; any other failure becomes the generic certificate error.
                    if (_err.ErrorID != UIErrorID.ERROR_WEB_SERVICE_NOT_CONNECTED)
                    {
                        _err.SetError(ErrorComponentID.UI, UIErrorID.ERROR_GET_CERTIFICATE);
                    }
                    if (_mode == RootCertificateActionMode.WarrantyLatest)
                        _err.SetNoError();
                }
            }

            if ((!_err.IsError) && (!cancelFlag))
            {
                backgroundPelneZaRoot.ReportProgress(progressGetAUActionList);
                _err = _GetAUActionList(lstInstalled, lstLatest, out lstAUAction);
                if (_err.IsError)
                {
                    _err.SetError(ErrorComponentID.UI, UIErrorID.ERROR_GET_CERTIFICATE);
                    if (_mode == RootCertificateActionMode.WarrantyLatest)
                        _err.SetNoError();
                }
            }

            if ((!_err.IsError) && (!cancelFlag))
            {
                // This step only reports progress, which switches the label to the SSL-setting
                // message.
                backgroundPelneZaRoot.ReportProgress(progressRenew);
            }

            if ((!_err.IsError) && (!cancelFlag))
            {
                backgroundPelneZaRoot.ReportProgress(progressExecuteAction);
                if (lstAUAction.Count > 0)
                {
                    // A fresh unsignalled event that is not tied to cancelFlag, so a cancel takes
                    // effect only after ExecuteAction returns.
                    ManualResetEvent stopEvent = new ManualResetEvent(false);
                    _err = auManager.ExecuteAction(AUComponentType.rootcertification, lstAUAction, null, stopEvent, null);
                    if (_err.IsError)
                        _err.SetError(ErrorComponentID.UI, UIErrorID.ERROR_GET_CERTIFICATE);
                }
            }

            if ((!_err.IsError) && (!cancelFlag))
            {
                backgroundPelneZaRoot.ReportProgress(progressGetRenewList);
                // Read again so the container is built from the files as they are after the
                // additions and updates.
                _err = auManager.GetInstalledList(AUComponentType.rootcertification, out lstInstalled);
                if (_err.IsError)
                    _err.SetError(ErrorComponentID.UI, UIErrorID.ERROR_GET_CERTIFICATE);
            }

            if ((!_err.IsError) && (!cancelFlag))
            {
                backgroundPelneZaRoot.ReportProgress(progressGetUpdateRootCertificateList);

                List<RootCertificateData> lst4Update;
                _err = _GetUpdateRootCertificateList(lstInstalled, out lst4Update);
                if (_err.IsError)
                {
                    // A certificate that cannot be loaded or mapped is reported as a
                    // set-certificate failure.
                    _err.SetError(ErrorComponentID.UI, UIErrorID.ERROR_SET_CERTIFICATE);
                }
                else
                {
                    serverRC = new RootCertificateContainer(); 
                    serverRC.RootCertificateList = lst4Update;
                    if (this.auManager != null)
                    {
                        // The remaining steps use only EDSDK, so the update manager is released
                        // here.
                        this.auManager.Dispose();
                        this.auManager = null;
                    }
                }
            }

            uint err;
            byte[] buf;
            if ((!_err.IsError) && (!cancelFlag))
            {
                backgroundPelneZaRoot.ReportProgress(progressGetCameraData);
                // A failed spec read is ignored and leaves _err unchanged.
                err = EDSDK.EdsGetPropertyData(m_camera, PropID_RootCertificateSpec, 0, out buf);

                if (err == EDSDK.EDS_ERR_OK)
                {
                    new RootCertificateSpecContainer
                    {
                        Data = buf,
                    }.WebServiceSpecData.ToString();
                }

                err = EDSDK.EdsGetPropertyData(m_camera, PropID_RootCertificate, 0, out buf);

                // If this read fails, cameraRC stays null and the comparison below treats the
                // camera data as empty, so the server image is written.
                if (err == EDSDK.EDS_ERR_OK)
                {
                    cameraRC = new RootCertificateContainer();
                    cameraRC.Data = buf;
                }
            }

            if ((!_err.IsError) && (!cancelFlag))
            {
                backgroundPelneZaRoot.ReportProgress(progressRootCertificateCompare);
                // Serializes the server list into a fresh container and takes its bytes for both
                // the comparison and the write.
                byte[] serverData = new RootCertificateContainer
                {
                    RootCertificateList = serverRC.RootCertificateList
                }.Data;

                byte[] cameraData = (cameraRC != null) ? cameraRC.Data : new byte[0];

                // A length difference alone triggers an update; otherwise any differing byte does.
                // Example: a 336-byte server image against empty camera data gives 336 ≠ 0, so it
                // is written.
                bool bIsDataUpdate = (serverData.Length != cameraData.Length);

                if (!bIsDataUpdate)
                {
                    for (int i = 0; i < serverData.Length; i++)
                    {
                        if (serverData[i] != cameraData[i])
                        {
                            bIsDataUpdate = true;
                        }
                    }
                }

                backgroundPelneZaRoot.ReportProgress(progressSetCameraData);
                // The && skips EdsSetPropertyData when both images match. A failed write sets
                // ERROR_SET_CERTIFICATE, which the final report then shows.
                if (bIsDataUpdate && EDSDK.EdsSetPropertyData(m_camera, PropID_RootCertificate, 0, serverData.Length, serverData) != EDSDK.EDS_ERR_OK)
                    _err.SetError(ErrorComponentID.UI, UIErrorID.ERROR_SET_CERTIFICATE); 
            }

            // Sent even after an error or a cancel, so every run that does not throw delivers a
            // closing report.
            backgroundPelneZaRoot.ReportProgress(100);
        }

        private void backgroundPelneZaRoot_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Only an exception thrown out of DoWork is handled here, because a normal run has
            // already closed the dialog through the 100 report. It records the generic error and
            // calls the progress handler directly with 100, which shows the message and closes
            // with Cancel.
            if (e.Error == null)
                return;
            _err = new UIError();
            _err.SetError(ErrorComponentID.UI, UIErrorID.ERROR_GET_CERTIFICATE);
            backgroundPelneZaRoot_ProgressChanged(sender, new ProgressChangedEventArgs(100, null));
        }

        private void backgroundPelneZaRoot_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Checks run in a fixed order: error first, then cancel, then the per-step label. An
            // error therefore wins over both a cancel and the completion at 100.
            progressBar1.Value = e.ProgressPercentage;
            string strErr;

            if (_err.IsError)
            {
                strErr = getErrorMessage();
                // getErrorMessage returns an empty string for IDs it does not map, so the generic
                // message plus the error ID is shown instead.
                if (string.IsNullOrEmpty(strErr))
                {
                    MessageBox.Show(StringTable.MSG_ERROR_WEB + _err.ErrorID.ToString());
                }
                else
                {
                    MessageBox.Show(strErr, Application.ProductName);
                }
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            if (cancelFlag)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            switch (e.ProgressPercentage)
            {
                case progressStart:
                    this.label1.Text = StringTable.MSG_WEB_CONFRMFIRSTTIME1; break;
                case progressAUCheck:
                    break;
                case progressGetInstalledList:
                    break;
                case progressGetLatestList:
                    this.label1.Text = StringTable.MSG_WEB_CONFRMFIRSTTIME2; break;
                case progressGetAUActionList:
                    break;
                case progressRenew:
                    this.label1.Text = StringTable.MSG_WEB_SETSSL; break;
                case progressExecuteAction:
                    break;
                case progressGetRenewList:
                    break;
                case progressGetUpdateRootCertificateList:
                    break;
                case progressGetCameraData:
                    break;
                case progressRootCertificateCompare:
                    break;
                case progressSetCameraData:
                    break;
                case 100:
                    DialogResult = DialogResult.OK;
                    Close();
                    break;
            }
        }
        #endregion

        private string getErrorMessage()
        {
            // Maps only the listed error IDs to messages and returns an empty string for others.
            // For cameras flagged by IsChinaCamera, the message goes through ServiceNameReplace.
            string strErr = string.Empty;
            switch (_err.ErrorID)
            {
                case UIErrorID.ERROR_GET_CERTIFICATE:
                    strErr = StringTable.MSG_ERROR_WEB_GET_CERTIFICATE;
                    break;
                case UIErrorID.ERROR_WEB_SERVICE_NOT_CONNECTED:
                    strErr = StringTable.MSG_ERROR_WEB_SERVICE_NOT_CONNECTED;
                    break;
                case UIErrorID.ERROR_WEB_SERVICE_MAINTENANCE:
                    strErr = StringTable.MSG_ERROR_WEB_SERVICE_MAINTENANCE;
                    break;
                case UIErrorID.ERROR_WEB_SERVICE_NOT_AVAILABLE:
                    strErr = StringTable.MSG_ERROR_WEB_SERVICE_NOT_AVAILABLE;
                    break;
                case UIErrorID.ERROR_WEB_SERVICE_NOT_SUPPORTED_ACOUNT:
                    strErr = StringTable.MSG_ERROR_WEB_SERVICE_NOT_SUPPORTED_ACOUNT;
                    break;
                case UIErrorID.ERROR_WEB_SERVICE_NOT_SUPPORTED_AREA:
                    strErr = StringTable.MSG_ERROR_WEB_SERVICE_NOT_SUPPORTED_AREA;
                    break;
                default:
                    break;
            }
            if (WebServiceRegisterDlg.IsChinaCamera)
            {
                strErr = WebServiveLoginDlg.ServiceNameReplace(strErr);
            }
            return strErr;
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only base.Dispose
            // runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls from the form's resources and wires every handler.
        /// WorkerReportsProgress must stay true because DoWork calls ReportProgress; cancellation
        /// uses cancelFlag, not the worker's own cancel support.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RootCertificateDlg));
            this.progressBar1 = new ProgressBar();
            this.label1 = new Label();
            this.button1 = new Button();
            this.backgroundPelneZaRoot = new BackgroundWorker();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // backgroundPelneZaRoot
            // 
            this.backgroundPelneZaRoot.WorkerReportsProgress = true;
            this.backgroundPelneZaRoot.DoWork += new DoWorkEventHandler(this.backgroundPelneZaRoot_DoWork);
            this.backgroundPelneZaRoot.ProgressChanged += new ProgressChangedEventHandler(this.backgroundPelneZaRoot_ProgressChanged);
            this.backgroundPelneZaRoot.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundPelneZaRoot_RunWorkerCompleted);
            // 
            // RootCertificateDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RootCertificateDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.RootCertificateDlg_Load);
            this.FormClosed += new FormClosedEventHandler(this.RootCertificateDlg_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
