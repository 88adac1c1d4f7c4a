/*
 * Code-behind for a settings view that lets the user configure an FTP, FTPS or SFTP connection and
 * browse the server to pick a remote folder. It binds a FtpSettingViewModel and shows or hides
 * input forms as the pickers change, clearing the settings of any section it hides.
 * Entry_Unfocused passes each edited field to the view model for checking. The browse button
 * starts AccessFTPServer on a background task, which lists folders through FtpManager.Instance and
 * shows each list in an action sheet on the main thread. On Decide it writes the chosen path back
 * to the view model. The onInitializing flag stops the pickers' reset calls while the constructor
 * is running, and onFtpConnecting, together with the disabled button, blocks a second browse while
 * one is running.
 */
using DotnetEdsNIFParse;
using ENST.FTPSetting;
using Microsoft.Maui.ApplicationModel;

namespace ENST.FTPSetting;

public partial class FTPSettingMainView : ContentView
{
    /// <summary>
    /// Single view model for this view; it is set as the BindingContext and read directly by every
    /// handler below, so the handlers and the bindings always share the same state.
    /// </summary>
    private readonly FtpSettingViewModel vm = new FtpSettingViewModel();
    /// <summary>
    /// Stays true until the constructor finishes. If a picker change event fires during
    /// InitializeComponent or while the BindingContext is being set, the handlers skip their
    /// view-model reset calls, so the values the view model starts with are not cleared.
    /// </summary>
    private bool onInitializing = true;
    /// <summary>
    /// True while a server browse is in progress; set on the UI thread in OnReferFtpServer and
    /// cleared in AccessFTPServer's finally block after the button is re-enabled.
    /// </summary>
    private bool onFtpConnecting = false;

    private string ENST_Resources_COMMON_Button_Decide = "Decide";
    private string ENST_Resources_COMMON_Button_UpFolder = "Above folder";
    private string ENST_Resources_FTPSetting_Select_CreateNewFolder = "Create new folder";

    /// <summary>
    /// 初期化
    /// </summary>
    public FTPSettingMainView()
    {
        InitializeComponent();
        // Set after InitializeComponent so that the named controls exist before the bindings
        // resolve against vm.
        this.BindingContext = vm;
        onInitializing = false;
    }

    /// <summary>
    /// 保存ボタン押下時
    /// </summary>
    public void OnSave()
    {
        // Delegates to the view model; this view keeps no settings of its own to save.
        vm.Save();
    }

    /// <summary>
    /// キャンセルボタン押下時
    /// </summary>
    public void OnCancel()
    {
        vm.Cancel();
    }

    /// <summary>
    /// FTPサーバへ接続ボタン押下時
    /// </summary>
    private void OnReferFtpServer(object sender, EventArgs e)
    {
        // Ignores repeated clicks while a browse is still running. The flag is cleared only in the
        // finally block of AccessFTPServer.
        if (!onFtpConnecting) {

            onFtpConnecting = true;
            // ボタンを無効化
            FTP_Refer_Button.IsEnabled = false;
            // 接続中表示
            ChangeActivityIndicatorState(true);

            // 非同期でFTPサーバへ接続
            Task.Run(AccessFTPServer);
        }
    }

    /// <summary>
    /// FTPサーバへアクセスする処理
    /// </summary>
    private async Task AccessFTPServer()
    {
        Page mainPage = Application.Current.MainPage;
        FtpManager ftpManager = FtpManager.Instance;

        // 入力値取得
        string serverName = vm.InputFTPServerName;
        // The chosen mode decides the branch below. FTP and FTPS share one loop, and any other
        // value takes the SFTP branch.
        NIFParseWrap.NETWORK_FTPS_MODE_N mode = vm.SelectedFtpm.Value;

        string userName;
        string password;

        try {

            if (mode == NIFParseWrap.NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_FTP ||
                mode == NIFParseWrap.NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_FTPS) {

                // FTP(S)モード時
                userName = vm.InputFtpUserName;
                password = vm.InputFtpUserPass;

                // Each pass rebuilds param from the current serverName, fetches that folder's
                // list, shows it, and acts on the choice. Only Decide breaks out. Cancelling the
                // sheet, or any error, returns from the method instead.
                while (true) {

                    bool selectFinish = false;

                    FtpManager.FtpParam param = new FtpManager.FtpParam();

                    param.serverName = serverName;
                    param.userName = userName;
                    param.password = password;
                    param.ftpMode = mode;

                    // Passive mode is taken from the transfer-mode picker; any value other than
                    // PASSIVE means active mode.
                    if (vm.SelectedFttm.Value == NIFParseWrap.NETWORK_FTP_MODE_N.NETWORK_FTP_MODE_PASSIVE){
                        param.usePassive = true;
                    } else {
                        param.usePassive = false;
                    }

                    // FTPSモード時のみ
                    if (mode == NIFParseWrap.NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_FTPS) {
                        // With trust mode TRUE the server certificate is accepted without a file.
                        // With any other mode and no file chosen, isTrust and certPath stay at
                        // their defaults.
                        if (vm.SelectedFsts.Value == NIFParseWrap.NETWORK_FTPS_TRUST_N.NETWORK_FTPS_TRUST_TRUE) {
                            // 信頼する場合
                            param.isTrust = true;                            
                        } else {
                            if (vm.CertFilePath != null) {
                                // 証明書ファイルパスが有る場合
                                param.isTrust = false;
                                param.certPath = vm.CertFilePath;
                            }
                        }
                    }

                    //// ポート番号を取得
                    string portStr = NetworkCommonUtil.CheckPortNumberStr(vm.InputFTPServerPort);
                    // The port text is only used once CheckPortNumberStr accepts it. The integer
                    // is then parsed from the raw input, not from the string that was returned.
                    if (portStr != null) {

                        param.port = Int32.Parse(vm.InputFTPServerPort);

                    } else {

                        await MainThread.InvokeOnMainThreadAsync(async () =>
                        {
                            // 不正なポート番号が入力されている場合はエラー
                            await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.FTPSetting_Msg_InvalidPortNumber, "", ENST.Resources.COMMON_Button_OK);
                        });

                        return;
                    }

                    // In FTP and FTPS mode only ports 20 and 21 are accepted. Unlike the other
                    // alerts, this one is queued with BeginInvokeOnMainThread, so the method
                    // returns and its finally block runs without waiting for the dialog to close.
                    if (param.port != 20 && param.port != 21) {
                        // FTP(S)でIF番号20と21のみ対応
                        MainThread.BeginInvokeOnMainThread(async () => {

                            await MainThread.InvokeOnMainThreadAsync(async () =>
                            {
                                await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.FTPSetting_Msg_NoGetFolderList, "", ENST.Resources.COMMON_Button_OK);
                            });

                        });

                        return;
                    }

                    // FTP(S)サーバからフォルダリストを取得
                    FtpManager.FtpServerResult folderList = ftpManager.GetFtpFolderList(param);
                    // A null result means the listing itself failed. The alert is shown only when
                    // the current page is PAGE_ACTS; on any other page the method returns
                    // silently.
                    if (folderList == null) {
                        // エラー終了時（処理自体が失敗した時）
                        await MainThread.InvokeOnMainThreadAsync(async () =>
                        {
                            PageManager.PAGE_TYPE page = PageManager.Instance.CurrentPage;
                            if (PageManager.Instance.CurrentPage == PageManager.PAGE_TYPE.PAGE_ACTS) {
                                // 設定確認画面での場合
                                await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.FTPSetting_Msg_NoGetFolderList, "", ENST.Resources.COMMON_Button_OK);
                            }
                        });
                        return;
                    }

                    // 新規にフォルダを作る項目を作成
                    folderList.ItemList.Add("<" + ENST.Resources.FTPSetting_Select_CreateNewFolder + ">");

                    String selectedPath = ENST.Resources.FTPSetting_Msg_SelectingFolder + "\n [" + serverName + "]";
                    String result = "";
                    await MainThread.InvokeOnMainThreadAsync(async () =>
                    {
                        // 結果が返ってきてから以降を処理したいので await つけてます
                        result = await CommonMessageUtil.DisplayActionSheetDialog(
                        selectedPath, 
                        ENST.Resources.COMMON_Button_Decide, ENST.Resources.COMMON_Button_UpFolder,
                        folderList.ItemList.ToArray());
                    });

                    // A null result from the action sheet ends the browse without changing any
                    // setting.
                    if (result == null) return;

                    if (result.Equals(ENST.Resources.COMMON_Button_Decide)) {

                        // 決定の場合終了
                        selectFinish = true;

                    } else if (result.Equals(ENST.Resources.COMMON_Button_UpFolder)) {

                        // ひとつ上のフォルダ
                        if (serverName.Equals(vm.InputFTPServerName)) {
                            // ルートフォルダの場合
                            await MainThread.InvokeOnMainThreadAsync(async () =>
                            {
                                await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.FTPSetting_Msg_NoUpperFolder, "", ENST.Resources.COMMON_Button_OK);
                            });

                        } else {
                            // 一つ上のフォルダに移動する
                            int pos = serverName.LastIndexOf('/');
                            serverName = serverName.Remove(pos);
                        }

                    } else if (result.Equals("<" + ENST.Resources.FTPSetting_Select_CreateNewFolder + ">")) {

                        // 新規にフォルダを作る場合
                        String? inputResult = null;
                        await MainThread.InvokeOnMainThreadAsync(async () =>
                        {
                            // 新しいフォルダ名入力を促す
                            inputResult = await CommonMessageUtil.DisplayPromptDialog(ENST.Resources.FTPSetting_Msg_NewFolderName, ENST.Resources.FTPSetting_Msg_PleaseInputNewFolderName);
                        });

                        // キャンセル時
                        if (inputResult == null || inputResult.Equals("")) continue;

                        //フォルダ名文字列確認 ￥\/:*?"<>|はNG
                        bool nameCheckResult = NetworkCommonUtil.CheckFolderName(inputResult);
                        if (nameCheckResult) {
                            // 新規フォルダ作成
                            ftpManager.CreateFolderOnServer(inputResult, param);

                        } else {
                            // フォルダ名が不正な場合
                            await MainThread.InvokeOnMainThreadAsync(async () =>
                            {
                                await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.FTPSetting_Msg_InvalidFolderName, "", ENST.Resources.COMMON_Button_OK);
                            });
                        }

                    } else {

                        // 選択したフォルダに移動する
                        serverName = serverName + "/" + result;

                        // close→open(再描画)の秒数調整
                        await Task.Delay(50);
                    }

                    // ループ脱出
                    if (selectFinish) break;
                }
                
                // フォルダパス名を取得 フルパスから元のフォルダパス名を削る
                String folderPath = serverName.Replace(vm.InputFTPServerName, "");
                if (folderPath.Equals("")) {
                    // もし何も選択されていない場合は"/"
                    folderPath = "/";
                }

                // フォルダ名文字数上限確認 (UTF8で129文字以上 かつ ASCIIで129文字以上)
                if (folderPath.Length > 128) {
                    await MainThread.InvokeOnMainThreadAsync(async () =>
                    {
                        await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.FTPSetting_Msg_InvalidFolderPath, "", ENST.Resources.COMMON_Button_OK);
                    });
                    return;
                }

                // The chosen path is stored first and then passed through the view model's
                // folder-path check, the same check the folder entry runs when it loses focus.
                vm.InputFtpFolderPath = folderPath;

                // フォルダパスのチェック/再設定処理
                vm.CheckAndSetFTPFolderPath();

            } else {

                // SFTP時
                userName = vm.InputSFTPUserName;
                password = vm.InputSFTPUserPassword;

                // SFTP browsing tracks the path separately in searchPath. It starts empty, so the
                // first request lists the default location, and the home directory is taken from
                // that first reply.
                bool alreadySetRootPath = false;
                String searchPath = "";
                String userRootPath = "";
                bool selectFinish = false;

                while (!selectFinish) {

                    FtpManager.FtpParam param = new FtpManager.FtpParam();

                    param.userName = userName;
                    param.password = password;
                    param.ftpMode = mode;
                    param.searchPath = searchPath;

                    // IPアドレスのみ対応(ホスト名は対応しない)
                    string serverIpAddr = NetworkCommonUtil.CheckAndParseIPv4StrForSFTP(serverName);
                    // CheckAndParseIPv4StrForSFTP returns an empty string when the input is not
                    // accepted, and the browse then stops with an alert. Only an address it
                    // accepts is sent as the server name.
                    if (!serverIpAddr.Equals("")) {
                        param.serverName = serverIpAddr;
                    } else {
                        await MainThread.InvokeOnMainThreadAsync(async () =>
                        {
                            await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.FTPSetting_Msg_NoGetFolderList, "", ENST.Resources.COMMON_Button_OK);
                        });
                        return;
                    }

                    // ポート番号を取得
                    string portStr = NetworkCommonUtil.CheckPortNumberStr(vm.InputFTPServerPort);
                    if (portStr != null) {

                        param.port = Int32.Parse(vm.InputFTPServerPort);

                    } else {

                        await MainThread.InvokeOnMainThreadAsync(async () =>
                        {
                            // 不正なポート番号が入力されている場合はエラー
                            await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.FTPSetting_Msg_InvalidPortNumber, "", ENST.Resources.COMMON_Button_OK);
                        });

                        return;
                    }

                    // SFTPでIF番号22のみ対応
                    if (param.port != 22) {
                        await MainThread.InvokeOnMainThreadAsync(async () =>
                        {
                            await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.FTPSetting_Msg_NoGetFolderList, "", ENST.Resources.COMMON_Button_OK);
                        });
                        return;
                    }

                    // FTPサーバからフォルダリストを取得
                    FtpManager.FtpServerResult folderList = ftpManager.GetFtpFolderList(param);
                    if (folderList == null) {
                        // エラー終了時（処理自体が失敗した時）
                        await MainThread.InvokeOnMainThreadAsync(async () =>
                        {
                            await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.FTPSetting_Msg_NoGetFolderList, "", ENST.Resources.COMMON_Button_OK);
                        });
                        return;
                    }

                    // On the first pass only, the home directory is taken as the first item's
                    // parent. For example, a first item "/home/user/docs" gives userRootPath
                    // "/home/user", and searchPath switches to it for later requests.
                    if (!alreadySetRootPath) {
                        // ユーザのホームディレクトリを抽出(Listに格納される最初の要素はホームディレクトリになる)
                        int pos = folderList.ItemList[0].LastIndexOf('/');
                        userRootPath = folderList.ItemList[0].Remove(pos);
                        searchPath = userRootPath;

                        // ホームディレクトリを抽出済みに設定
                        alreadySetRootPath = true;
                    }

                    // 表示用に格納しているリスト文字列を編集
                    List<String> tmp = new List<String>();
                    // Each item is a full path. The current searchPath plus its trailing '/' is
                    // cut off to leave the display name, so "/home/user/docs" with searchPath
                    // "/home/user" is shown as "docs".
                    int length = searchPath.Length;
                    foreach (String folder in folderList.ItemList) {
                        String editFolder = folder.Remove(0, length + 1);
                        tmp.Add(editFolder);
                    }
                    folderList.ItemList = tmp;

                    // 新規にフォルダを作る項目を作成
                    folderList.ItemList.Add("<" + ENST.Resources.FTPSetting_Select_CreateNewFolder + ">");

                    String selectedPath = ENST.Resources.FTPSetting_Msg_SelectingFolder + "\n [" + searchPath + "]";
                    String result = "";
                    await MainThread.InvokeOnMainThreadAsync(async () =>
                    {
                        // 結果が返ってきてから以降を処理したいので await つけてます
                        result = await CommonMessageUtil.DisplayActionSheetDialog(
                        selectedPath,
                        ENST.Resources.COMMON_Button_Decide, ENST.Resources.COMMON_Button_UpFolder,
                        folderList.ItemList.ToArray());
                    });

                    if (result == null) return;

                    if (result.Equals(ENST.Resources.COMMON_Button_Decide)) {

                        // 決定の場合終了
                        selectFinish = true;

                    } else if (result.Equals(ENST.Resources.COMMON_Button_UpFolder)) {

                        // ひとつ上のフォルダ
                        if (searchPath.Equals("") || searchPath.Equals(userRootPath)) {
                            // ルートフォルダの場合
                            await MainThread.InvokeOnMainThreadAsync(async () =>
                            {
                                await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.FTPSetting_Msg_NoUpperFolder, "", ENST.Resources.COMMON_Button_OK);
                            });
                        } else {
                            // 一つ上のフォルダに移動する
                            int pos = searchPath.LastIndexOf('/');
                            // Removes the last segment, for example "/home/user/docs" becomes
                            // "/home/user".
                            searchPath = searchPath.Remove(pos);
                        }

                    } else if (result.Equals("<" + ENST.Resources.FTPSetting_Select_CreateNewFolder + ">")) {

                        // 新規にフォルダを作る場合
                       	String? inputResult = null;
                        await MainThread.InvokeOnMainThreadAsync(async () =>
                        {
                            // 新しいフォルダ名入力を促す
                            inputResult = await CommonMessageUtil.DisplayPromptDialog(ENST.Resources.FTPSetting_Msg_NewFolderName, ENST.Resources.FTPSetting_Msg_PleaseInputNewFolderName);
                        });

                        // キャンセル時
                        if (inputResult == null || inputResult.Equals("")) continue;

                        //フォルダ名文字列確認 ￥\/:*?"<>|はNG
                        bool nameCheckResult = NetworkCommonUtil.CheckFolderName(inputResult);
                        if (nameCheckResult) {
                            // 新規フォルダ作成
                            String folderPath = searchPath + "/" + inputResult;
                            ftpManager.CreateFolderOnServer(folderPath, param);

                        } else {
                            // フォルダ名が不正な場合
                            await MainThread.InvokeOnMainThreadAsync(async () =>
                            {
                                await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.FTPSetting_Msg_InvalidFolderName, "", ENST.Resources.COMMON_Button_OK);
                            });
                        }

                    } else {
                        // 選択したフォルダに移動する
                        searchPath = searchPath + "/" + result;
                    }
                }

                int userRootEndLoc = userRootPath.Length;

                // ユーザッルートパス名を削り、フォルダパスを得る
                searchPath = searchPath.Substring(userRootEndLoc);
                if (searchPath.Equals("")) {
                    // もし何も選択されていない場合は"/"
                    searchPath = "/";
                }

                // フォルダ名文字数上限確認 (UTF8で129文字以上 かつ ASCIIで129文字以上)
                if (searchPath.Length > 128) {
                    await MainThread.InvokeOnMainThreadAsync(async () =>
                    {
                        await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.FTPSetting_Msg_InvalidFolderPath, "", ENST.Resources.COMMON_Button_OK);
                    });
                    return;
                }

                vm.InputFtpFolderPath = searchPath;

                // フォルダパスのチェック/再設定処理
                vm.CheckAndSetFTPFolderPath();
            }

        } finally {
            // ボタンを無効化解除
            await MainThread.InvokeOnMainThreadAsync(() => {
                ChangeActivityIndicatorState(false);
                FTP_Refer_Button.IsEnabled = true;
            });

            onFtpConnecting = false;
        }
    }

    /// <summary>
    /// ActivityIndicatorの状態変更
    /// </summary>
    /// <param name="isRunning">true:アクティブ/false非アクティブ</param>
    private void ChangeActivityIndicatorState(bool isRunning)
    {
        // Running state and visibility are always set together, so the indicator is never left
        // visible but stopped. This touches UI controls, so callers must be on the main thread.
        if (isRunning) {
            FTP_ActivityIndicator.IsRunning = true;
            FTP_ActivityIndicator.IsVisible = true;
        } else {
            FTP_ActivityIndicator.IsRunning = false;
            FTP_ActivityIndicator.IsVisible = false;
        }
    }

    /// <summary>
    /// FTPS証明書ファイル参照ボタン押下時 
    /// </summary>
    private async void OnReferCertFile(object sender, EventArgs e)
    {
        FileManager fm = new FileManager();
        String certFilepath = "";

        // Only a successful pick replaces vm.CertFilePath. On cancel or error the path chosen
        // earlier is kept. The FTPS branch of AccessFTPServer uses this path when trust mode is
        // not TRUE.
        FileManager.FMReturn fmret = await fm.FilepathForCert(null);
        switch (fmret.error.ErrorCode) {
            case ENSTError.ERROR_CODE.ENST_ERROR_OK:
                certFilepath = fmret.selectedPath;
                vm.CertFilePath = certFilepath;
                break;
            case ENSTError.ERROR_CODE.ENST_ERROR_FILE_CANCEL:
                break;
            default:
                await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.TopFile_Msg_ReadFileErr, "", ENST.Resources.COMMON_Button_OK);
                break;
        }
    }

    /// <summary>
    /// FTPユーザー認証方法変更時
    /// </summary>
    private void Picker_LoginMethodChanged(object sender, EventArgs e)
    {
        // The choice is recognised by comparing its display name with the anonymous-login resource
        // string. For anonymous login the user name and password forms are hidden.
        if (vm.SelectedLoginMethod.Name.Equals(ENST.Resources.FTPSetting_Choice_Annonymous)) {
            FTP_UserName_Form.IsVisible = false;
            FTP_UserPass_Form.IsVisible = false;
        } else {
            FTP_UserName_Form.IsVisible = true;
            FTP_UserPass_Form.IsVisible = true;
        }

        // Every change after construction clears the FTP user name and password, including a
        // switch between two non-anonymous methods.
        if (!onInitializing) {
            vm.ResetFTPUserSetting();
        }
    }

    /// <summary>
    /// FTPモード選択時
    /// </summary>
    private void Picker_FtpModeChanged(object sender, EventArgs e)
    {
        // Each mode shows its own forms and resets the view-model settings of every section it
        // hides, so settings from a hidden section are cleared. A value outside these three cases
        // leaves the visibility unchanged.
        switch (vm.SelectedFtpm.Value) {
            case NIFParseWrap.NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_FTP:
                // パッシブモード・認証方法・FTPプロキシ設定の表示
                FTP_PassiveMode_Form.IsVisible = true;
                FTP_UserSetting_Form.IsVisible = true;
                FTP_ProxySetting_Form.IsVisible = true;

                // 信頼設定の非表示と設定初期化
                FTPS_TrustConfirm_Form.IsVisible = false;
                vm.ResetFTPSSetting();

                // SFTPユーザ名・パスワード入力欄の非表示
                SFTP_UserName_Form.IsVisible = false;
                SFTP_UserPass_Form.IsVisible = false;
                vm.ResetSFTPSetting();
                break;

            case NIFParseWrap.NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_FTPS:
                // パッシブモード・認証方法・信頼設定の表示
                FTP_PassiveMode_Form.IsVisible = true;
                FTP_UserSetting_Form.IsVisible = true;

                // FTPプロキシ設定の非表示と設定初期化
                FTP_ProxySetting_Form.IsVisible = false; // FTPSのみ
                // Proxy settings are cleared as their form is hidden in FTPS mode; the trust
                // setting, not reset in this mode, becomes visible.
                vm.ResetFTPProxySetting();
                FTPS_TrustConfirm_Form.IsVisible = true;

                // SFTPユーザ名・パスワード入力欄の非表示
                SFTP_UserName_Form.IsVisible = false;
                SFTP_UserPass_Form.IsVisible = false;
                vm.ResetSFTPSetting();
                break;
            case NIFParseWrap.NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_SFTP:
                // パッシブモードの非表示と設定初期化
                FTP_PassiveMode_Form.IsVisible = false;
                // SFTP hides the passive-mode, user-setting, proxy and trust sections and clears
                // each one. Only the SFTP user name and password forms stay visible.
                vm.ResetFTPPassiveMode();

                // 認証方法の非表示と設定初期化
                FTP_UserSetting_Form.IsVisible = false;
                vm.ResetFTPUserSetting();

                // FTPプロキシ設定の非表示と設定初期化
                FTP_ProxySetting_Form.IsVisible = false;
                vm.ResetFTPProxySetting();

                // 信頼設定の非表示と設定初期化
                FTPS_TrustConfirm_Form.IsVisible = false;
                vm.ResetFTPSSetting();

                // SFTPユーザ名・パスワード入力欄の表示
                SFTP_UserName_Form.IsVisible = true;
                SFTP_UserPass_Form.IsVisible = true;
                break;
        }

        // After construction, any mode change resets the port, even when the mode value falls
        // outside the three cases above.
        if (!onInitializing) {
            vm.ResetPortSetting();
        }
    }

    /// <summary>
    /// FTPS証明書の信頼認証方法選択時
    /// </summary>
    private void Picker_FtpsTrustChanged(object sender, EventArgs e)
    {
        switch (vm.SelectedFsts.Value) {
            case NIFParseWrap.NETWORK_FTPS_TRUST_N.NETWORK_FTPS_TRUST_TRUE:
                // Only trust mode FALSE (checked against a CA file) shows the certificate picker. Other values leave the
                // visibility as it was.
                FTPS_CertReferButton.IsVisible = false;
                FTPS_CertFileName.IsVisible = false;
                break;
            case NIFParseWrap.NETWORK_FTPS_TRUST_N.NETWORK_FTPS_TRUST_FALSE:
                FTPS_CertReferButton.IsVisible = true;
                FTPS_CertFileName.IsVisible = true;
                break;
        }
    }

    /// <summary>
    /// FTPプロキシ設定 設定値選択時
    /// </summary>
    private void OnSelectFtpProxySetting(object sender, EventArgs e)
    {
        // Any value other than USE hides the proxy server and port forms and clears the proxy
        // settings each time it is chosen.
        if (vm.SelectedFpss.Value == NIFParseWrap.NETWORK_PROXY_SERVER_N.NETWORK_PROXY_SERVER_USE) {

            FTP_ProxyServerName_Form.IsVisible = true;
            FTP_ProxyPortNumber_Form.IsVisible = true;

        } else {
            FTP_ProxyServerName_Form.IsVisible = false;
            FTP_ProxyPortNumber_Form.IsVisible = false;
            vm.ResetFTPProxySetting();
        }
    }

    /// <summary>
    /// フォーカスが外れた場合の入力チェック
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Entry_Unfocused(object sender, FocusEventArgs e)
    {
        // The handler is shared by several Entry controls. The direct cast means a sender that is
        // not an Entry throws here, so the null check below only catches a null sender.
        Entry entry = (Entry)sender;

        // The field is identified by comparing StyleId with each named entry, so every entry needs
        // a distinct StyleId. An entry that matches none of them is ignored. Each match calls the
        // view model check for that field.
        if (entry == null) {
            // nullなら何もしない
        } else if (entry.StyleId.Equals(SFTPUserName_Entry.StyleId)) {
            vm.CheckAndSetSFTPUserName();
        } else if (entry.StyleId.Equals(SFTPUserPass_Entry.StyleId)) {
            vm.CheckAndSetSFTPUserPass();
        } else if (entry.StyleId.Equals(FTPServerName_Entry.StyleId)) {
            vm.CheckAndSetFTPServerName();
        } else if (entry.StyleId.Equals(FTPServerPort_Entry.StyleId)) {
            vm.CheckAndSetFTPServerPort();
        } else if (entry.StyleId.Equals(FTPFolderPath_Entry.StyleId)) {
            vm.CheckAndSetFTPFolderPath();
        } else if (entry.StyleId.Equals(FTPUserName_Entry.StyleId)) {
            vm.CheckAndSetFTPUserName();
        } else if (entry.StyleId.Equals(FTPUserPass_Entry.StyleId)) {
            vm.CheckAndSetFTPUserPass();
        } else if (entry.StyleId.Equals(FTPProxyServerName_Entry.StyleId)) {
            vm.CheckAndSetFTPProxyServerName();
        } else if (entry.StyleId.Equals(FTPProxyPortNumber_Entry.StyleId)) {
            vm.CheckAndSetFTPProxyPortNumber();
        }
    }
}
