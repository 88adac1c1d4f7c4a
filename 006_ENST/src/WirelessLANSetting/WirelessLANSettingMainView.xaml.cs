/*
 * Runs a wireless LAN settings form that binds a view model and shows or hides its sections
 * according to the connection type in EditingItem.Wset.Ctyp. For infrastructure and manual micro
 * AP types, it then chains into the authentication and encryption handlers, which decide whether
 * the key index and password fields appear and which password entry style applies on each
 * platform. The onInitializing flag is true only while the constructor runs, and it stops those
 * handlers from clearing the stored password during the first layout. Save validates and commits
 * through the view model before popping the page, and cancel restores the values before popping.
 * SSID search shows the networks it finds in a dialog and starts again on retry.
 */
using static DotnetEdsNIFParse.NIFParseWrap;

namespace ENST.WirelessLANSetting;

public partial class WirelessLANSettingMainView : ContentView
{
    /// <summary>
    /// Created once per view and used as BindingContext, so every handler reads and writes the same
    /// EditingItem that the bindings display.
    /// </summary>
    private WirelessLanSettingViewModel wirelessLanSettingViewModel = new WirelessLanSettingViewModel();

    // 画面の初期化中処理かを示すフラグ
    private bool onInitializing = true;

    // 保存ボタン押下フラグ
    public bool isSaved = false;


    /// <summary>
    /// Constructor
    /// </summary>
    public WirelessLANSettingMainView()
    {
        // Must run before InitializeFormVisible, because the named forms and entries it touches
        // are created here.
        InitializeComponent();

        // BindingContext(ViewModelのインスタンスをBindingContextに設定)
        BindingContext = wirelessLanSettingViewModel;

        // 表示制御
        InitializeFormVisible();



        // 初期化完了
        onInitializing = false;

    }

    /// <summary>
    /// 入力項目フォームの初期化表示制御を行います。
    /// </summary>
    private void InitializeFormVisible()
    {
        // 管理モード
        if (NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_INFRASTRUCTURE == wirelessLanSettingViewModel.EditingItem.Wset.Ctyp)
        {
            SSID_Form.IsVisible = true;
            Channel_Form.IsVisible = false;
            // Auth_Form has to be visible before OnChangeAuth is called below, because that
            // handler returns at once while the authentication section is hidden.
            Auth_Form.IsVisible = true;

            // Encryption, key index and password start hidden here, and OnChangeAuth then reveals
            // whichever of them the saved authentication type needs.
            Encryption_Form.IsVisible = false;
            PassFormat_Form.IsVisible = false;
            KeyIndex_Form.IsVisible = false;
            Pass_Form.IsVisible = false;

            // The null arguments are never read, so this is a plain refresh driven by the saved
            // Wnau value, and onInitializing keeps the password intact.
            OnChangeAuth(null, null);
        }
        // アドホック(GO) 
        else if (NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_MICRO_AP_MANUAL == wirelessLanSettingViewModel.EditingItem.Wset.Ctyp)
        {
            SSID_Form.IsVisible = true;
            // This branch has no authentication section, so encryption is the only choice that
            // decides whether a password field appears.
            SSID_Button_Search.IsVisible = false;       // SSID サーチは無し。プレフィックスのみ入力
            Channel_Form.IsVisible = true;
            Auth_Form.IsVisible = false;

            // Encryption_Form is made visible before OnChangeEncryption runs, because that handler
            // does nothing while it is hidden.
            Encryption_Form.IsVisible = true;
            KeyIndex_Form.IsVisible = false;
            Pass_Form.IsVisible = false;

            // With Ctyp set to manual micro AP, OnChangeEncryption shows the password field only
            // when the selected encryption is TKIP_AES_MIXED.
            OnChangeEncryption(null, null);
        }
        // P2P クライアント
        else if (NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_MICRO_AP_AUTO == wirelessLanSettingViewModel.EditingItem.Wset.Ctyp)
        {
            // Only the SSID prefix is asked for, and no security fields are shown for this
            // connection type.
            SSID_Form.IsVisible = true;
            SSID_Button_Search.IsVisible = false;       // SSID サーチは無し。プレフィックスのみ入力
            Channel_Form.IsVisible = false;
            Auth_Form.IsVisible = false;

            Encryption_Form.IsVisible = false;
            PassFormat_Form.IsVisible = false;
            KeyIndex_Form.IsVisible = false;
            Pass_Form.IsVisible = false;
        }
        else
        {
            // Any other connection type, including an unset one, hides every section, so the page
            // shows only its buttons.
            SSID_Form.IsVisible = false;
            Channel_Form.IsVisible = false;
            Auth_Form.IsVisible = false;

            Encryption_Form.IsVisible = false;
            PassFormat_Form.IsVisible = false;
            KeyIndex_Form.IsVisible = false;
            Pass_Form.IsVisible = false;
        }

    }

    /// <summary>
    /// 無線LAN設定画面 - キャンセルボタンのイベント
    /// </summary>
    private void OnCancelButtonClicked(object sender, EventArgs e)
    {
        // 編集中のデータをリセットするため、「PreEditedItem」で上書き
        wirelessLanSettingViewModel.OnCancel();

        // 遷移先用に、ページ管理クラスにページ名をセットしておく
        PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_NWST;

        // 前画面に戻る
        Navigation.PopAsync();
    }

    /// <summary>
    /// 無線LAN設定画面 - 適用ボタンのイベント
    /// </summary>
    private async void OnSaveButtonClicked(object sender, EventArgs e)
    {
        // Save commits only when CheckData passes, and isSaved becomes true only on that path, so
        // it stays false after a cancel or a failed save.
        bool isValid = false;

        // 入力項目の整合性チェックを行う
        isValid = wirelessLanSettingViewModel.CheckData();

        // 保存OKの場合
        if (isValid)
        {
            // 編集中のアイテムを編集済みアイテムに値設定
            wirelessLanSettingViewModel.OnSave();

            // 保存ボタンフラグ
            isSaved = true;

            // 遷移先用に、ページ管理クラスにページ名をセットしておく
            PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_NWST;

            // 前画面に戻る
            Navigation.PopAsync();

            // Returning here keeps the cannot-save alert below from appearing after a successful
            // save.
            return;
        }

        // NGの場合
        await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.COMMON_Msg_CannotSaveTitle, ENST.Resources.COMMON_Msg_CannotSaveMsg, ENST.Resources.COMMON_Button_OK);
        // After a failed check the page stays open with the edited values untouched, so the user
        // can correct them.
        return;
    }

    /// <summary>
    /// SSIDサーチボタン押下イベント
    /// </summary>
    private async void OnSearchSSID(object sender, EventArgs e)
    {
        var content = Application.Current.MainPage; // ContentPageであると想定してください。

        //LAN探索処理を実行
        WifiConnection wifiConnection = new WifiConnection();
        // The scan runs before any dialog opens, and each retry calls this method again, which
        // scans afresh.
        var ssids = wifiConnection.GetSSIDs();

        // 結果が1件以上の場合
        if (ssids.Count != 0)
        {
            string action = "";

            // action receives the text of the pressed button or the chosen SSID, and it stays null
            // if the sheet is dismissed without a choice.
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                // リスト化して、選択ダイアログ表示
                action = await CommonMessageUtil.DisplayActionSheetDialog(ENST.Resources.WirelessLANSetting_Msg_NearSSID, ENST.Resources.COMMON_Button_SearchRetry, ENST.Resources.COMMON_Button_Close, ssids.ToArray());
            });

            // キャンセルの場合
            if (null == action)
            {
                //他に閉じる方法がなかった・・
                return;
            }
            //再検索
            else if (action.Equals(ENST.Resources.COMMON_Button_SearchRetry))
            {
                // 連続操作対策で少しだけディレイ
                await Task.Delay(50);

                // The retry starts a new scan and a new dialog, and this call ends once that call
                // reaches its first await, so repeated retries do not stack their results.
                OnSearchSSID(sender, e);

            }
            //復帰処理
            else if (action.Equals(ENST.Resources.COMMON_Button_Close))
            {
                // 何もしない
            }
            //
            else
            {
                // SSIDラベル変更
                wirelessLanSettingViewModel.InputSSIDText = action;
            }


        }
        // 0の場合
        else
        {
            // When no SSIDs are found, the alert's accept button is the retry label, so true means
            // search again.
            bool nw_result = false;

            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                // The message argument is empty, and the title alone tells the user the search
                // found nothing.
                nw_result = await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.WirelessLANSetting_Msg_NearSSID, "", ENST.Resources.COMMON_Button_SearchRetry, ENST.Resources.COMMON_Button_Close);

            });
            //再検索
            if (nw_result)
            {
                // 連続操作対策で少しだけディレイ
                await Task.Delay(50);

                OnSearchSSID(sender, e);

            }
            //復帰処理
            else
            {
                // 何もしない
            }

        }

    }

    /// <summary>
    /// 認証のコンボボックスが変更された場合のイベント
    /// </summary>
    private void OnChangeAuth(object sender, EventArgs e)
    {
        // 画面表示が無い場合は何もしない
        if (Auth_Form.IsVisible == false)
        {
            // The authentication choice matters only for infrastructure mode, and for other types
            // this handler leaves the layout unchanged.
            return;
        }

        // 画面初期化時かどうかの判定（画面初期化時はパスワード値の初期化を行わない）
        if (!onInitializing)
        {
            // パスワード値の初期化を行う
            wirelessLanSettingViewModel.ResetInputPassword();
        }

        // ※下の処理は暗号化との絡みで複雑なので、modelの方で処理しておく
        // 有効になっているパスワードを有効にしておく
        wirelessLanSettingViewModel.SetEncryption();

        // Each case first sets Encryption_Form and then calls OnChangeEncryption, so the
        // encryption handler sees the visibility that this case chose.
        switch (wirelessLanSettingViewModel.EditingItem.Wset.Wnau)
        {
            case NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_OPEN:
                // 画面項目の表示制御
                Encryption_Form.IsVisible = true;
                OnChangeEncryption(null, null);     // OnChangeEncryptionで可視化しなくても良い項目を非表示にする等の処理を行う(ボタンの名称やパラメータの非表示等)
                // For OPEN with WEP, the call above shows KeyIndex_Form, this line hides it, and
                // the next call shows it again, so WEP ends up with a key index and a password
                // field and any other encryption ends with both hidden.
                KeyIndex_Form.IsVisible = false;
                OnChangeEncryption(sender, e);      // OnChangeEncryptionで可視化しなくても良い項目を非表示にする等の処理を行う(ボタンの名称やパラメータの非表示等)

                break;

            case NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_SHARED:
                // 画面項目の表示制御
                Encryption_Form.IsVisible = false;
                // Encryption_Form was just hidden, so this call returns at its first check and
                // changes nothing. The same holds in the cases below.
                OnChangeEncryption(null, null);     // OnChangeEncryptionで可視化しなくても良い項目を非表示にする等の処理を行う(ボタンの名称やパラメータの非表示等)

                KeyIndex_Form.IsVisible = true;
                // Shared authentication always shows the key index and the password, with the 26
                // style. Windows and every platform other than Mac use the Win variant.
                Pass_Form.IsVisible = true;

                if (DeviceInfo.Current.Platform == DevicePlatform.WinUI)
                {
                    Pass_Entry.Style = Application.Current.Resources["entryPassword26Win"] as Style;
                }
                else if (DeviceInfo.Current.Platform == DevicePlatform.MacCatalyst
                            || DeviceInfo.Current.Platform == DevicePlatform.macOS)
                {
                    Pass_Entry.Style = Application.Current.Resources["entryPassword26Mac"] as Style;
                }
                else
                {
                    Pass_Entry.Style = Application.Current.Resources["entryPassword26Win"] as Style;
                }

                break;

            case NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_WPA2_PSK:
                // 画面項目の表示制御
                Encryption_Form.IsVisible = false;
                OnChangeEncryption(null, null);     // OnChangeEncryptionで可視化しなくても良い項目を非表示にする等の処理を行う(ボタンの名称やパラメータの非表示等)
                KeyIndex_Form.IsVisible = false;

                // WPA2-PSK shows a password with the 64 style and no key index.
                Pass_Form.IsVisible = true;

                if (DeviceInfo.Current.Platform == DevicePlatform.WinUI)
                {
                    Pass_Entry.Style = Application.Current.Resources["entryPassword64Win"] as Style;
                }
                else if (DeviceInfo.Current.Platform == DevicePlatform.MacCatalyst
                            || DeviceInfo.Current.Platform == DevicePlatform.macOS)
                {
                    Pass_Entry.Style = Application.Current.Resources["entryPassword64Mac"] as Style;
                }
                else
                {
                    Pass_Entry.Style = Application.Current.Resources["entryPassword64Win"] as Style;
                }

                break;

            case NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_WPA_WPA2_EAP:
                // 画面項目の表示制御
                Encryption_Form.IsVisible = false;
                OnChangeEncryption(null, null);     // OnChangeEncryptionで可視化しなくても良い項目を非表示にする等の処理を行う(ボタンの名称やパラメータの非表示等)
                KeyIndex_Form.IsVisible = false;

                // The EAP types, and the two OPEN variants below, hide every credential field.
                Pass_Form.IsVisible = false;

                break;

            case NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_WPA3_EAP_192BIT:
                // 画面項目の表示制御
                Encryption_Form.IsVisible = false;
                OnChangeEncryption(null, null);     // OnChangeEncryptionで可視化しなくても良い項目を非表示にする等の処理を行う(ボタンの名称やパラメータの非表示等)

                KeyIndex_Form.IsVisible = false;

                Pass_Form.IsVisible = false;

                break;

            case NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_ENHANCEDOPEN:           // OPEN(隠蔽)
                // 画面項目の表示制御
                Encryption_Form.IsVisible = false;
                OnChangeEncryption(null, null);     // OnChangeEncryptionで可視化しなくても良い項目を非表示にする等の処理を行う(ボタンの名称やパラメータの非表示等)
                KeyIndex_Form.IsVisible = false;

                Pass_Form.IsVisible = false;

                break;

            case NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_OPEN_NONE:          // OPEN(無効)
                // 画面項目の表示制御
                Encryption_Form.IsVisible = false;
                OnChangeEncryption(null, null);     // OnChangeEncryptionで可視化しなくても良い項目を非表示にする等の処理を行う(ボタンの名称やパラメータの非表示等)
                KeyIndex_Form.IsVisible = false;

                Pass_Form.IsVisible = false;
                break;

            // An unknown authentication value leaves the current visibility as it is, but the
            // password has already been reset at this point if the page is not initializing.
            default:
                // 何もしない
                break;
        }

    }

    /// <summary>
    /// 暗号化識別のコンボボックスが変更された場合のイベント
    /// </summary>
    private void OnChangeEncryption(object sender, EventArgs e)
    {
        // 画面表示が無い場合は何もしない
        if (Encryption_Form.IsVisible == false)
        {
            // Callers that hide Encryption_Form depend on this early return so that nothing is
            // reset or shown.
            return;
        }

        // 管理モード
        if (wirelessLanSettingViewModel.EditingItem.Wset.Ctyp == NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_INFRASTRUCTURE)
        {
            // Auth:OPENかつ、暗号化が「WEP」、
            if (wirelessLanSettingViewModel.EditingItem.Wset.Wnau == NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_OPEN
                && wirelessLanSettingViewModel.EditingItem.Wset.Wnab.Crtp == NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_WEP)
            {
                // 画面項目の表示制御
                KeyIndex_Form.IsVisible = true;
                // In infrastructure mode, the WEP fields appear only when authentication is OPEN
                // and the stored encryption is WEP.
                Pass_Form.IsVisible = true;

                if (DeviceInfo.Current.Platform == DevicePlatform.WinUI)
                {
                    Pass_Entry.Style = Application.Current.Resources["entryPassword26Win"] as Style;
                }
                else if (DeviceInfo.Current.Platform == DevicePlatform.MacCatalyst
                            || DeviceInfo.Current.Platform == DevicePlatform.macOS)
                {
                    Pass_Entry.Style = Application.Current.Resources["entryPassword26Mac"] as Style;
                }
                else
                {
                    Pass_Entry.Style = Application.Current.Resources["entryPassword26Win"] as Style;
                }
            }
            else
            {
                // 画面項目の表示制御
                KeyIndex_Form.IsVisible = false;
                // Any other combination hides both fields and clears the password, so a value
                // typed for WEP is not kept.
                Pass_Form.IsVisible = false;

                //カレントアイテムの値をリセット
                if (!onInitializing)
                {
                    // Skipped during construction, so a password loaded with the settings is not
                    // cleared before the user changes anything.
                    wirelessLanSettingViewModel.ResetInputPassword();
                }

            }

        }
        // 無線LAN設定（アドホック(GO)）
        else if (wirelessLanSettingViewModel.EditingItem.Wset.Ctyp == NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_MICRO_AP_MANUAL)
        {
            // 暗号化識別が「WPA-PSK」の場合
            if (wirelessLanSettingViewModel.SelectedWirelessEncryptionChoice.Value == NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_TKIP_AES_MIXED)
            {
                // 画面項目の表示制御
                Pass_Form.IsVisible = true;
                // TKIP_AES_MIXED shows a password entry with the entryPassword8 style, and no
                // platform-specific variant is chosen.
                Pass_Entry.Style = Application.Current.Resources["entryPassword8"] as Style;
            }
            else
            {
                // 画面項目の表示制御
                Pass_Form.IsVisible = false;

                // Like the other reset branches, this one is skipped during startup.
                if (!onInitializing)
                {
                    // パスワード値の初期化を行う
                    wirelessLanSettingViewModel.ResetInputPassword();
                }
            }
        }

    }

    /// <summary>
    /// SSID、パスワードのフォーカスが離れた場合のハンドル処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Entry_Unfocused(object sender, FocusEventArgs e)
    {
        // The explicit cast throws if the sender is not an Entry, so the null check covers only a
        // null sender.
        Entry entry = (Entry)sender;
        if (null == entry)
        {
            return;
        }

        // SSIDテキストボックスのフォーカスが離れた時
        if (entry.StyleId.Equals(SSID_Entry.StyleId))
        {
            // The SSID is checked and stored only when focus leaves, not on each keystroke.
            wirelessLanSettingViewModel.CheckAndSetSSID();

        }
        // パスワードテキストボックスのフォーカスが離れた時
        else if (entry.StyleId.Equals(Pass_Entry.StyleId))
        {
            // The password check runs in the view model on focus loss, just like the SSID check.
            wirelessLanSettingViewModel.CheckAndSetPass();
        }
    }

    /// <summary>
    /// チャンネルプルダウンの変更通知
    /// </summary>
    private void ChannelSelectedIndexChanged(object sender, EventArgs e)
    {
        // On a 6 GHz channel, the encryption section is hidden and the password field is shown
        // whatever encryption is stored.
        if (wirelessLanSettingViewModel.is6GHz)     // 6GHzだと認証が強制的に選択肢がなくなる(暗号化の項目が非表示となる)
        {
            // 画面項目の表示制御
            Encryption_Form.IsVisible = false;
            // The password entry's style and stored value are not changed here, only its
            // visibility.
            Pass_Form.IsVisible = true;
        }
        else    // それ以外のチャンネルだとそのまま   ※通常（２．４GHz、３．６GHz、５．２GHz、５．８GHz）
        {
            // 画面項目の表示制御
            Encryption_Form.IsVisible = true;

            // Below 6 GHz, a password field appears only when the stored encryption is
            // TKIP_AES_MIXED. For example, switching back from 6 GHz with WEP stored hides the
            // password again.
            if (wirelessLanSettingViewModel.EditingItem.Wset.Wnab.Crtp == NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_TKIP_AES_MIXED)
            {
                // 画面項目の表示制御
                Pass_Form.IsVisible = true;
            }
            else
            {
                // 画面項目の表示制御
                Pass_Form.IsVisible = false;
            }
        }

    }

}
