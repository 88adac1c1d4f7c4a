/*
 * Shows and edits a camera's external-microphone audio settings: the input mode, wind filter and
 * attenuator combo boxes, a recording-level slider, and a live level panel with a "setting
 * unavailable" message and two mask labels. setCameraController must run before the form loads. It
 * subscribes to the camera model's value and descriptor events and requests the current values and
 * candidate lists. Those events arrive on any thread and are re-posted to the UI thread, where
 * they update the cached fields and candidate lists and rebuild the matching controls. User
 * choices go out as "setproperty" actions, and the cached values change only when the camera
 * reports the new value back. OnLoad takes a UI lock, and OnFormClosing detaches the handlers and
 * releases the lock.
 */
using CustomControl;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// 外部マイク設定画面
    /// </summary>
    public class AudioSetting_ExtMicDlg : Form
    {
        #region 定義

        /// <summary>
        /// [m]マイク入力 プロパティID
        /// </summary>
        private const uint PropID_MovieSoundRecord_ExtMic = 0x01000485;

        /// <summary>
        /// [m]録音レベル プロパティID
        /// </summary>
        private const uint PropID_MovieRecVolume_ExtMic = 0x0100048A;

        /// <summary>
        /// [m]風切り音低減機能 プロパティID
        /// </summary>
        private const uint PropID_WindCut_ExtMic = 0x0100048F;

        /// <summary>
        /// [m]アッテネーター プロパティID
        /// </summary>
        private const uint PropID_Attenuator_ExtMic = 0x01000494;

        /// <summary>
        /// マイクの種別 プロパティID
        /// </summary>
        private const uint PropID_MicType = 0x0100046F;

        /// <summary>
        /// マイクの種別(3ch/4ch) プロパティID
        /// </summary>
        private const uint PropID_MicType_3ch4ch = 0x010004B3;

        /// <summary>
        /// モニター出力チャンネル プロパティID
        /// </summary>
        private const uint PropID_HeadphoneChannelRecMonitor = 0x01000498;

        #endregion

        #region private変数


        /// <summary>
        /// EOS制御クラス
        /// </summary>
        private CameraController cameraController;

        /// <summary>
        /// [m]マイク入力
        /// </summary>
        private uint movieSoundRecord_ExtMicValue;

        /// <summary>
        /// [m]風切り音低減機能
        /// </summary>
        private uint windCut_ExtMicValue;

        /// <summary>
        /// [m]アッテネーター
        /// </summary>
        private uint attenuator_ExtMicValue;


        /// <summary>
        /// [m]マイク入力候補リスト
        /// </summary>
        private PropertyList<uint> movieSoundRecord_ExtMicList;

        /// <summary>
        /// [m]風切り音低減機能候補リスト
        /// </summary>
        private PropertyList<uint> windCut_ExtMicList;

        /// <summary>
        /// [m]アッテネーター候補リスト
        /// </summary>
        private PropertyList<uint> attenuator_ExtMicList;

        /// <summary>
        /// 選択された値
        /// </summary>
        private uint newComboValue;


        #endregion

        #region Designer


        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 自動クローズタイマ
        /// </summary>
        private System.Windows.Forms.Timer timerClose;

        /// <summary>
        /// マイク入力コンボボックス
        /// </summary>
        private System.Windows.Forms.ComboBox comboSoundRecording;

        /// <summary>
        /// 録音レベルスライダ
        /// </summary>
        private System.Windows.Forms.TrackBar sliderAudioRecordingLevel;

        /// <summary>
        /// マイク入力ラベル
        /// </summary>
        private CustomControl.AntiAliasLabel labelSoundRecording;

        /// <summary>
        /// 録音レベルラベル
        /// </summary>
        private CustomControl.AntiAliasLabel labelAudioRecordingLevel;

        /// <summary>
        /// 風切り音低減機能ラベル
        /// </summary>
        private CustomControl.AntiAliasLabel labelWindCut;

        /// <summary>
        /// 風切り音低減機能コンボボックス
        /// </summary>
        private System.Windows.Forms.ComboBox comboWindCut;

        /// <summary>
        /// アッテネーターコンボボックス
        /// </summary>
        private System.Windows.Forms.ComboBox comboAttenuator;

        /// <summary>
        /// アッテネーターラベル
        /// </summary>
        private CustomControl.AntiAliasLabel labelAttenuator;

        /// <summary>
        /// Level panel that gets the same camera controller and receives the EVF image updates
        /// forwarded by OnUpdateImage; it is enabled or disabled together with the message label
        /// below.
        /// </summary>
        private AudioLevelPanel audioLevelPanel1;
        /// <summary>
        /// Shown instead of an active level panel whenever isEnableExtMicAudioRecLevelSetting
        /// returns false.
        /// </summary>
        private Label labelAudioRecLevelSettingDisable;
        /// <summary>
        /// Mask labels over the level area: updateAudioLevelMask shows at most one of the two,
        /// chosen from the mic type flags.
        /// </summary>
        private Label labelAudioRecLevelMask1;
        private Label labelAudioRecLevelMask2;

        #endregion

        #region ユーザー定義関数
        /// <summary>
        /// アプリケーション制御共通関数
        /// </summary>
        public AudioSetting_ExtMicDlg()
        {
            // Controls do not exist until InitializeComponent has run, so the label text can only
            // be assigned after it.
            InitializeComponent();
            
            // 音声レベル設定無効時はメッセージを表示
            labelAudioRecLevelSettingDisable.Text = StringTable.MSG_AUDIO_REC_LEVEL_SETTING_DISABLE;
            
        }

        /// <summary>
        /// OnLoadイベント
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            // The base call raises the Load event first; the lock request and the first screen
            // refresh follow it.
            base.OnLoad(e);
            // With IsVirtualMovieSw set, no UI lock is requested and the dialog goes straight to
            // the refresh.
            if (!cameraController.CameraModel.IsVirtualMovieSw)
            {
                // UIロック開始
                if (cameraController.actionPerformedSync(
                     "UILock"
                    , new UILockedEventArgs()) != EDSDK.EDS_ERR_OK)
                {
                    // Closing inside OnLoad does not return early, so updateControl below still
                    // runs on a form that is shutting down.
                    this.Close();
                }
            }

            // 画面更新
            updateControl();
        }

        /// <summary>
        /// Detaches the camera handlers so the model no longer calls into this form, then releases
        /// the UI lock if the model reports one held.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Subscribers to FormClosing run first; the cleanup below happens after them.
            base.OnFormClosing(e);
            // EOSデータ受信イベントを受け取るかの設定
            if (cameraController != null)
            {
                // A new delegate built from the same target and method compares equal to the one
                // added in setCameraController, so this removes that subscription.
                cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(updateValue);
                cameraController.CameraModel.PropertyDescChanged -= new PropertyDescChangedEventHandler(updateList);
				// The slider's Scroll handler is attached in setCameraController rather than in
				// the designer, so it is detached here alongside the model events.
				sliderAudioRecordingLevel.Scroll -= new System.EventHandler(sliderAudioRecordingLevel_Scroll);
            }

            // UIロック解除
            if (cameraController.CameraModel.UILockCount > 0)
            {
                // The unlock is attempted whenever the model's lock count is above zero, not only
                // when this dialog took the lock.
                if (cameraController.actionPerformedSync(
                     "UIUnLock"
                    , new UILockedEventArgs()) != EDSDK.EDS_ERR_OK)
                {
                    // A failed unlock cancels the close and keeps the dialog open.
                    e.Cancel = true;
                }
            }
        }

		/// <summary>
		/// 画像データ更新通知受取処理
		/// </summary>
		/// <param name="sender">送信元</param>
		/// <param name="e">引数</param>
		public void OnUpdateImage(object sender, EvfImageEventArgs e)
		{
			// 別スレッドから呼ばれたか
			if (this.InvokeRequired)
			{
				// Invokeで呼びなおす
				try
				{
					// Invoke blocks the calling thread until the UI thread has handled the frame.
					// Any exception from the marshalled call is swallowed, so that frame is
					// dropped.
					this.Invoke(new EvfImageEventHandler(OnUpdateImage), new object[] { sender, e });
				}
				catch { }

				return;
			}

			// Frames are forwarded only after setCameraController has given the panel its
			// controller.
			if (audioLevelPanel1.isSetCameraController())
			{
				// EVF画像、再生モード画像を更新する
				audioLevelPanel1.OnUpdateImage(sender, e);
			}
		}
        #endregion

        #region User functions

        /// <summary>
        /// EOS制御クラスを設定
        /// </summary>
        /// <param name="cameraController">EOS制御クラス</param>
        public void setCameraController(CameraController cameraController)
        {
            // Order matters here: store the controller, hand it to the level panel, subscribe to
            // the model events, then send the get requests in initControls. Any PropertyChanged or
            // PropertyDescChanged raised in reply to those requests therefore reaches this form.
            this.cameraController = cameraController;

            // 音声レベル取得部分
            audioLevelPanel1.setCameraController(cameraController);

            if (this.cameraController != null)
            {   // nullチェック
                this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
                this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(updateList);
                // Each Scroll of the slider sends the new position straight to the camera. A
                // programmatic change to TrackBar.Value does not raise Scroll, so
                // updateAudioRecordingLevelSlider does not echo values back.
                sliderAudioRecordingLevel.Scroll += new System.EventHandler(sliderAudioRecordingLevel_Scroll);
            }
            // 各コントロールの初期化
            initControls();
        }

        #endregion

        #region User functions

        /// <summary>
        /// 各コントロールの初期化
        /// </summary>
        private void initControls()
        {
            // Requests the current values of all seven properties. Mic type, the 3ch/4ch mic type
            // and the monitor channel get no descriptor request, because they only feed the enable
            // and mask decisions and are read back from the camera model.
            cameraController.actionPerformed(
                  "getproperty"
                , new PropertyChangedEventArgs(PropID_MovieSoundRecord_ExtMic, 0));
            cameraController.actionPerformed(
                  "getproperty"
                , new PropertyChangedEventArgs(PropID_MovieRecVolume_ExtMic, 0));
            cameraController.actionPerformed(
                  "getproperty"
                , new PropertyChangedEventArgs(PropID_WindCut_ExtMic, 0));
            cameraController.actionPerformed(
                  "getproperty"
                , new PropertyChangedEventArgs(PropID_Attenuator_ExtMic, 0));
            cameraController.actionPerformed(
                  "getproperty"
                , new PropertyChangedEventArgs(PropID_MicType, 0));
            cameraController.actionPerformed(
                  "getproperty"
                , new PropertyChangedEventArgs(PropID_MicType_3ch4ch, 0));
            cameraController.actionPerformed(
                  "getproperty"
                , new PropertyChangedEventArgs(PropID_HeadphoneChannelRecMonitor, 0));

            // Descriptor requests supply the candidate lists. For the recording volume no list is
            // kept; updateList only refreshes the slider, whose range is fixed in the designer.
            cameraController.actionPerformed(
                  "getpropertydesc"
                , new PropertyDescChangedEventArgs(PropID_MovieSoundRecord_ExtMic));
            cameraController.actionPerformed(
                  "getpropertydesc"
                , new PropertyDescChangedEventArgs(PropID_MovieRecVolume_ExtMic));
            cameraController.actionPerformed(
                  "getpropertydesc"
                , new PropertyDescChangedEventArgs(PropID_WindCut_ExtMic));
            cameraController.actionPerformed(
                  "getpropertydesc"
                , new PropertyDescChangedEventArgs(PropID_Attenuator_ExtMic));

            //
            // 画面名
            //
            this.Text = StringTable.STR_SOUND_REC_MIC_EXT;

            //
            // コンボボックス
            //
            // マイク入力
            labelSoundRecording.Text = StringTable.STR_AUDIO_SETTING_REC_MODE;
            // 風切り音低減機能
            labelWindCut.Text = StringTable.STR_AUDIO_SETTING_WIND_FILTER;
            // アッテネーター
            labelAttenuator.Text = StringTable.STR_AUDIO_SETTING_ATTENUATOR;
            // スライダー
            labelAudioRecordingLevel.Text = StringTable.STR_AUDIO_SETTING_REC_LEVEL;

            // 音声レベル設定無効時はメッセージを表示
            labelAudioRecLevelSettingDisable.Text = StringTable.MSG_AUDIO_REC_LEVEL_SETTING_DISABLE;
        }

        /// <summary>
        /// 画面更新
        /// </summary>
        private void updateControl()
        {
            // 各コンボボックスの内容を更新
            updateSoundRecordingComboBox();
            // Each combo update returns at once while its candidate list is still null, so on load
            // only the combos whose descriptors have already arrived are rebuilt.
            updateWindCutComboBox();
            updateAttenuatorComboBox();
            // スライダ
            updateAudioRecordingLevelSlider();
            // 音声レベル設定無効
            updateAudioLevelDisable();

            // 音声設定描画領域のマスク表示
            updateAudioLevelMask();

            // 再描画
            this.Invalidate();
        }

        /// <summary>
        /// マイク入力コンボボックスを更新する
        /// </summary>
        private void updateSoundRecordingComboBox()
        {
            // The list stays null until the first descriptor event for this property; until then
            // the combo is left as it is.
            if (movieSoundRecord_ExtMicList == null) return;
            System.Collections.Generic.List<uint> availableList = movieSoundRecord_ExtMicList.AvailableList;
            // The candidate count picks one of three layouts: 0 hides label and combo, 1 shows the
            // current value disabled, and 2 or more lists every candidate and enables the combo.
            int max = movieSoundRecord_ExtMicList.AvailableList.Count;

            // Clearing first keeps repeated rebuilds from piling up entries. In the zero-candidate
            // case the combo stays empty as well as hidden.
            comboSoundRecording.Items.Clear();
            if (max < 1)
            {	// 候補リスト取得失敗
                // 非表示
                labelSoundRecording.Visible = false;
                comboSoundRecording.Visible = false;
            }
            else if (max < 2)
            {   // 候補リスト１つ
                // 現在値のみ
                string str = getSoundRecordingString(movieSoundRecord_ExtMicValue);
                // The single entry uses the cached current value, not the one candidate; if they
                // differ, the text of the current value is what is shown.
                comboSoundRecording.Items.Add(new myComboBoxItem(movieSoundRecord_ExtMicValue, str));
                comboSoundRecording.Text = str;
                // 設定不可
                comboSoundRecording.Enabled = false;
                // 表示
                labelSoundRecording.Visible = true;
                comboSoundRecording.Visible = true;
            }
            else
            {	// 候補リストから候補を抽出
                foreach (uint item in availableList)
                {
                    string str = getSoundRecordingString(item);
                    if (comboSoundRecording.Items.Contains(str) == false)
                    {	// 重複してない場合
                        // Each entry carries the raw camera value as its Id, which the selection
                        // handler sends back unchanged. Setting Text is how the entry equal to the
                        // cached current value becomes the shown one.
                        comboSoundRecording.Items.Add(new myComboBoxItem(item, str));
                        if (item == movieSoundRecord_ExtMicValue)
                        {	// 値が一致した場合
                            comboSoundRecording.Text = str;
                        }
                    }
                }
                // 設定可
                comboSoundRecording.Enabled = true;
                // 表示
                labelSoundRecording.Visible = true;
                comboSoundRecording.Visible = true;
            }
        }

        /// <summary>
        /// 風切り音低減機能コンボボックスを更新する
        /// </summary>
        private void updateWindCutComboBox()
        {
            // Same three-layout rule as the input-mode combo, driven by the wind-filter list and
            // cached value.
            if (windCut_ExtMicList == null) return;
            System.Collections.Generic.List<uint> availableList = windCut_ExtMicList.AvailableList;
            int max = windCut_ExtMicList.AvailableList.Count;

            comboWindCut.Items.Clear();
            if (max < 1)
            {	// 候補リスト取得失敗
                // 非表示
                labelWindCut.Visible = false;
                comboWindCut.Visible = false;
            }
            else if (max < 2)
            {   // 候補リスト１つ
                // 現在値のみ
                string str = (windCut_ExtMicValue == 0xFFFFFFFF) ? "" : windCut_ExtMicValue.ToString();
                // In the single-candidate case the value is shown as a plain decimal number rather
                // than on/off text, and 0xFFFFFFFF shows as an empty string. For example, a cached
                // value of 1 shows "1".
                comboWindCut.Items.Add(new myComboBoxItem(windCut_ExtMicValue, str));
                comboWindCut.Text = str;
                // 設定不可
                comboWindCut.Enabled = false;
                // 表示
                labelWindCut.Visible = true;
                comboWindCut.Visible = true;
            }
            else
            {	// 候補リストから候補を抽出
                foreach (uint item in availableList)
                {
                    // With two or more candidates the text comes from getOnOffString, so a value
                    // outside its three cases gets an empty label.
                    string str = getOnOffString(item);
                    if (comboWindCut.Items.Contains(str) == false)
                    {	// 重複してない場合
                        comboWindCut.Items.Add(new myComboBoxItem(item, str));
                        if (item == windCut_ExtMicValue)
                        {	// 値が一致した場合
                            comboWindCut.Text = str;
                        }
                    }
                }
                // 設定可
                comboWindCut.Enabled = true;
                // 表示
                labelWindCut.Visible = true;
                comboWindCut.Visible = true;
            }
        }

        /// <summary>
        /// アッテネーターコンボボックスを更新する
        /// </summary>
        private void updateAttenuatorComboBox()
        {
            // Same three-layout rule as the wind-filter combo, driven by the attenuator list and
            // cached value.
            if (attenuator_ExtMicList == null) return;
            System.Collections.Generic.List<uint> availableList = attenuator_ExtMicList.AvailableList;
            int max = attenuator_ExtMicList.AvailableList.Count;

            comboAttenuator.Items.Clear();
            if (max < 1)
            {	// 候補リスト取得失敗
                // 非表示
                labelAttenuator.Visible = false;
                comboAttenuator.Visible = false;
            }
            else if (max < 2)
            {   // 候補リスト１つ
                // 現在値のみ
                string str = (attenuator_ExtMicValue == 0xFFFFFFFF) ? "" : attenuator_ExtMicValue.ToString();
                // Same single-candidate display as the wind filter: decimal text, or empty for
                // 0xFFFFFFFF.
                comboAttenuator.Items.Add(new myComboBoxItem(attenuator_ExtMicValue, str));
                comboAttenuator.Text = str;
                // 設定不可
                comboAttenuator.Enabled = false;
                // 表示
                labelAttenuator.Visible = true;
                comboAttenuator.Visible = true;
            }
            else
            {	// 候補リストから候補を抽出
                foreach (uint item in availableList)
                {
                    string str = getOnOffString(item);
                    if (comboAttenuator.Items.Contains(str) == false)
                    {	// 重複してない場合
                        comboAttenuator.Items.Add(new myComboBoxItem(item, str));
                        if (item == attenuator_ExtMicValue)
                        {	// 値が一致した場合
                            comboAttenuator.Text = str;
                        }
                    }
                }
                // 設定可
                comboAttenuator.Enabled = true;
                // 表示
                labelAttenuator.Visible = true;
                comboAttenuator.Visible = true;
            }
        }

        /// <summary>
        /// 録音レベルスライダ―を更新する
        /// </summary>
        private void updateAudioRecordingLevelSlider()
        {
            // マイク入力が有効で、マイクの種別とモニター出力チャンネルの組み合わせが
            // 録音レベル設定可能な場合は設定可能。
            if ((cameraController.CameraModel.MovieSoundRecord_ExtMic == EDSDK.ExtMic.Enable) && isEnableExtMicAudioRecLevelSetting())
            {
                // Reads the volume from the camera model rather than from a field of this form.
                // The value must lie within the slider's 0..63 range set in the designer, because
                // TrackBar throws on values outside Minimum..Maximum.
                sliderAudioRecordingLevel.Value = (int)cameraController.CameraModel.MovieRecVolume_ExtMic;
                labelAudioRecordingLevel.Enabled = true;
                sliderAudioRecordingLevel.Enabled = true;
            }
            else
            {
                // When disabled, the slider keeps whatever position it last had.
                labelAudioRecordingLevel.Enabled = false;
                sliderAudioRecordingLevel.Enabled = false;
            }
        }

        /// <summary>
        /// 音声レベル設定無効を更新する
        /// </summary>
        private void updateAudioLevelDisable()
        {
            // Uses the same mic-type and channel test as the slider, but does not look at the
            // input mode.
            if (isEnableExtMicAudioRecLevelSetting())
            {
                audioLevelPanel1.Enabled = true;
                labelAudioRecLevelSettingDisable.Visible = false;
            }
            else
            {
                // グレーアウトしているプロパティありモード変更時
                AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteAudioSettingErrMonitorCH);

                // The analytics flag above is raised on every pass through this branch: on load
                // and on each mic type or channel change that leaves the setting unavailable.
                audioLevelPanel1.Enabled = false;
                labelAudioRecLevelSettingDisable.Visible = true;
            }
        }


        /// <summary>
        /// 音声設定描画領域のマスク表示を更新する
        /// </summary>
        private void updateAudioLevelMask()
        {
            // 録音レベル設定可能で、モニター出力チャンネルが8bit/10bitの時は
            // マイクの種別に応じてマスクを表示する。
            if (isEnableExtMicAudioRecLevelSetting())
            {
                // Masks apply only when the level setting is possible and the monitor channel is
                // 8bit or 10bit. For example, MicType T4ch with MicType_3ch4ch not T4ch and
                // Rec8bit passes the enable test through its first branch and shows mask 2.
                if (cameraController.CameraModel.HeadphoneChannelRecMonitor == EDSDK.ChannelRecMonitor.Rec8bit ||
                    cameraController.CameraModel.HeadphoneChannelRecMonitor == EDSDK.ChannelRecMonitor.Rec10bit)
                {
                    // MicType not T4ch shows mask 1. Under an 8bit/10bit channel the enable test
                    // can then pass only because MicType_3ch4ch is T4ch.
                    if (cameraController.CameraModel.MicType != EDSDK.MicType.T4ch)
                    {
                        labelAudioRecLevelMask1.Visible = true;
                        labelAudioRecLevelMask2.Visible = false;
                        return;
                    }

                    // Reached only when MicType is T4ch; mask 2 shows if the 3ch/4ch type is not
                    // also T4ch. When both are T4ch, execution falls through and both masks are
                    // hidden.
                    if (cameraController.CameraModel.MicType_3ch4ch != EDSDK.MicType.T4ch)
                    {
                        labelAudioRecLevelMask1.Visible = false;
                        labelAudioRecLevelMask2.Visible = true;
                        return;
                    }
                }
            }
            // Default when the setting is unavailable, when the channel is neither 8bit nor 10bit,
            // or when both mic types are T4ch.
            labelAudioRecLevelMask1.Visible = false;
            labelAudioRecLevelMask2.Visible = false;
        }

        /// <summary>
        /// 値状態取得
        /// </summary>
        /// <param name="param">パラメータ</param>
        /// <returns>パラメータ文字列</returns>
        private string getSoundRecordingString(uint param)
        {
            string ret = "";
            // Only the Auto and Manual values have text; any other value maps to an empty string.
            switch (param)
            {
                case EDSDK.SoundRecord.Auto:
                    ret = StringTable.STR_AUDIO_RECORDING_AUTO;
                    break;
                case EDSDK.SoundRecord.Manual:
                    ret = StringTable.STR_AUDIO_RECORDING_MANUAL;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// 値状態取得
        /// </summary>
        /// <param name="param">パラメータ</param>
        /// <returns>パラメータ文字列</returns>
        private string getOnOffString(uint param)
        {
            string ret = "";
            // Three values have text, and the Auto case reuses the recording-mode "auto" string.
            // Any other value gives an empty string.
            switch (param)
            {
                case EDSDK.ExtMicOnOff.Disable:
                    ret = StringTable.STR_WIRELESS_FUNCTION_DISABLE;
                    break;
                case EDSDK.ExtMicOnOff.Enable:
                    ret = StringTable.STR_WIRELESS_FUNCTION_ENABLE;
                    break;
                case EDSDK.ExtMicOnOff.Auto:
                    ret = StringTable.STR_AUDIO_RECORDING_AUTO;
                    break;
            }
            return ret;
        }


        #region PropertyChanged

        /// <summary>
        /// プロパティの値を変更する
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">引数</param>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // 別スレッドから呼ばれたか
            if (this.InvokeRequired)
            {
                // Invokeで呼びなおす
                this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                // BeginInvoke queues the call and returns at once, unlike OnUpdateImage's blocking
                // Invoke. Events are then handled on the UI thread in the order they were posted.
                return;
            }

            // Only the seven IDs this dialog requested are acted on; any other property change is
            // ignored.
            switch (e.PropertyID)
            {
                case PropID_MovieSoundRecord_ExtMic:
                    // The cached value is what the combo rebuild and the selection handlers
                    // compare against. It changes only here, when the camera reports the value.
                    movieSoundRecord_ExtMicValue = (uint)e.Data;
                    // The slider is refreshed as well, because it is enabled only while the
                    // model's input mode is Enable.
                    updateSoundRecordingComboBox();
                    // 音声レベル設定
                    updateAudioRecordingLevelSlider();
                    break;

                case PropID_MovieRecVolume_ExtMic:
                    // No field is cached for the volume; the slider reads it from the camera
                    // model.
                    updateAudioRecordingLevelSlider();
                    break;

                case PropID_WindCut_ExtMic:
                    // Only the cache and combo are updated here; the PropertyList's CurrentValue
                    // changes only when a descriptor arrives.
                    windCut_ExtMicValue = (uint)e.Data;
                    updateWindCutComboBox();
                    break;

                case PropID_Attenuator_ExtMic:
                    // Only the cache and combo are updated here; the PropertyList's CurrentValue
                    // changes only when a descriptor arrives.
                    attenuator_ExtMicValue = (uint)e.Data;
                    updateAttenuatorComboBox();
                    break;

                // A mic type change can flip the enable test, so the slider, the disabled message
                // and the masks are all re-evaluated.
                case PropID_MicType:
                    // 音声レベル設定
                    updateAudioRecordingLevelSlider();
                    // 音声レベル表示無効
                    updateAudioLevelDisable();

                    // 音声レベル更新
                    updateAudioLevelMask();
                    break;

                // The 3ch/4ch mic type feeds the second half of the enable test and the mask
                // choice, so the same three refreshes run.
                case PropID_MicType_3ch4ch:
                    // 音声レベル設定
                    updateAudioRecordingLevelSlider();
                    // 音声レベル表示無効
                    updateAudioLevelDisable();

                    // 音声レベル更新
                    updateAudioLevelMask();
                    break;

                // The monitor channel is tested in both halves of the enable test and in the mask
                // choice, so the same three refreshes run.
                case PropID_HeadphoneChannelRecMonitor:

                    // 音声レベル設定
                    updateAudioRecordingLevelSlider();
                    // 音声レベル表示無効
                    updateAudioLevelDisable();

                    // 音声レベル更新
                    updateAudioLevelMask();
                    break;
            }
        }

        #endregion


        #region PropertyListChanged

        /// <summary>
        /// プロパティリストを変更する
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">引数</param>
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            // 別スレッドから呼ばれたか
            if (this.InvokeRequired)
            {
                // Invokeで呼びなおす
                this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                // Re-posted to the UI thread the same way as updateValue.
                return;
            }
            switch (e.PropertyID)
            {
                case PropID_MovieSoundRecord_ExtMic:
                    // Copies the first NumElements entries of PropDesc into a fresh list, casting
                    // each to uint. For example, NumElements 2 gives two candidates, so the combo
                    // is rebuilt enabled with two entries.
                    System.Collections.Generic.List<uint> availableList1 = new System.Collections.Generic.List<uint>();
                    for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                    {
                        availableList1.Add((uint)e.PropertyDesc.PropDesc[i]);
                    }
                    if (movieSoundRecord_ExtMicList == null)
                    {
                        // The PropertyList is created on the first descriptor and reused after
                        // that; only its AvailableList is replaced.
                        movieSoundRecord_ExtMicList = new PropertyList<uint>();
                    }
                    movieSoundRecord_ExtMicList.AvailableList = availableList1;
                    // If the descriptor arrives before the value, the cached field still holds its
                    // default of 0.
                    movieSoundRecord_ExtMicList.CurrentValue = movieSoundRecord_ExtMicValue;
                    updateSoundRecordingComboBox();
                    break;

                // The volume descriptor carries no list that is kept; it only triggers a slider
                // refresh.
                case PropID_MovieRecVolume_ExtMic:
                    // 音声レベル
                    updateAudioRecordingLevelSlider();
                    break;

                case PropID_WindCut_ExtMic:
                    // Same copy-and-replace as the input-mode descriptor, for the wind filter.
                    System.Collections.Generic.List<uint> availableList2 = new System.Collections.Generic.List<uint>();
                    for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                    {
                        availableList2.Add((uint)e.PropertyDesc.PropDesc[i]);
                    }
                    if (windCut_ExtMicList == null)
                    {
                        windCut_ExtMicList = new PropertyList<uint>();
                    }
                    windCut_ExtMicList.AvailableList = availableList2;
                    windCut_ExtMicList.CurrentValue = windCut_ExtMicValue;
                    updateWindCutComboBox();
                    break;

                case PropID_Attenuator_ExtMic:
                    // Same copy-and-replace as the input-mode descriptor, for the attenuator.
                    System.Collections.Generic.List<uint> availableList3 = new System.Collections.Generic.List<uint>();
                    for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                    {
                        availableList3.Add((uint)e.PropertyDesc.PropDesc[i]);
                    }
                    if (attenuator_ExtMicList == null)
                    {
                        attenuator_ExtMicList = new PropertyList<uint>();
                    }
                    attenuator_ExtMicList.AvailableList = availableList3;
                    attenuator_ExtMicList.CurrentValue = attenuator_ExtMicValue;
                    updateAttenuatorComboBox();
                    break;
            }
        }
        #endregion

        /// <summary>
        /// 録音レベル設定が可能か判断
        /// </summary>
        /// <returns>設定可能時：true、設定不可能時：false</returns>
        bool isEnableExtMicAudioRecLevelSetting()
        {
            // マイクの種別とモニター出力チャンネルの組み合わせで設定可能か判断する。

            bool isMageEnable6ch = ((cameraController.CameraModel.MicType == EDSDK.MicType.T4ch) &&
                                    ((cameraController.CameraModel.HeadphoneChannelRecMonitor == EDSDK.ChannelRecMonitor.Rec2Ch) ||
                                    (cameraController.CameraModel.HeadphoneChannelRecMonitor == EDSDK.ChannelRecMonitor.Rec2chStereo) ||
                                    (cameraController.CameraModel.HeadphoneChannelRecMonitor == EDSDK.ChannelRecMonitor.Wide) ||
                                    (cameraController.CameraModel.HeadphoneChannelRecMonitor == EDSDK.ChannelRecMonitor.Dubbing) ||
                                    (cameraController.CameraModel.HeadphoneChannelRecMonitor == EDSDK.ChannelRecMonitor.Rec8bit) ||
                                    (cameraController.CameraModel.HeadphoneChannelRecMonitor == EDSDK.ChannelRecMonitor.Rec10bit) ||
                                    (cameraController.CameraModel.HeadphoneChannelRecMonitor == EDSDK.ChannelRecMonitor.Wide6ch)));

            // 3ch4chモード時
            bool isMageEnable4ch = ((cameraController.CameraModel.MicType_3ch4ch == EDSDK.MicType.T4ch) &&
                                    ((cameraController.CameraModel.HeadphoneChannelRecMonitor == EDSDK.ChannelRecMonitor.Wide4ch) ||
                                    (cameraController.CameraModel.HeadphoneChannelRecMonitor == EDSDK.ChannelRecMonitor.Wide34ch) ||
                                    (cameraController.CameraModel.HeadphoneChannelRecMonitor == EDSDK.ChannelRecMonitor.WideBch34ch) ||
                                    (cameraController.CameraModel.HeadphoneChannelRecMonitor == EDSDK.ChannelRecMonitor.WideAch34ch) ||
                                    (cameraController.CameraModel.HeadphoneChannelRecMonitor == EDSDK.ChannelRecMonitor.Rec8bit) ||
                                    (cameraController.CameraModel.HeadphoneChannelRecMonitor == EDSDK.ChannelRecMonitor.Rec10bit) ||
                                    (cameraController.CameraModel.HeadphoneChannelRecMonitor == EDSDK.ChannelRecMonitor.Wide6ch)));

            // True when either mic type flag is T4ch and the channel is in that flag's set;
            // Rec8bit, Rec10bit and Wide6ch are in both sets. For example, MicType not T4ch,
            // MicType_3ch4ch T4ch and Rec2Ch fail both halves, giving false: slider off, panel
            // disabled and message shown.
            return isMageEnable6ch || isMageEnable4ch;
        }

        #endregion

        #region UIコントロールイベント

        /// <summary>
        /// マイク入力変更
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">引数</param>
        private void comboSoundRecording_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            // The committed item's Id is the raw camera value. A request is sent only when it
            // differs from the cached value, and the display changes once the camera reports the
            // new value through updateValue.
            newComboValue = (comboSoundRecording.SelectedItem as myComboBoxItem).Id;
            if (movieSoundRecord_ExtMicValue != newComboValue)
            {
                // The trailing arguments are passed as given; the cached value is not touched
                // here.
                cameraController.actionPerformed(
                      "setproperty"
                    , new PropertyChangedEventArgs(PropID_MovieSoundRecord_ExtMic, 0
                                            , 4, newComboValue), null);
            }
        }

        /// <summary>
        /// 風切り音低減機能変更
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">引数</param>
        private void comboWindCut_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            // Same compare-then-send pattern as the input mode, against the cached wind-filter
            // value.
            newComboValue = (comboWindCut.SelectedItem as myComboBoxItem).Id;
            if (windCut_ExtMicValue != newComboValue)
            {
                cameraController.actionPerformed(
                      "setproperty"
                    , new PropertyChangedEventArgs(PropID_WindCut_ExtMic, 0
                                            , 4, newComboValue), null);
            }
        }

        /// <summary>
        /// アッテネーター変更
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">引数</param>
        private void comboAttenuator_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            // Same compare-then-send pattern as the input mode, against the cached attenuator
            // value.
            newComboValue = (comboAttenuator.SelectedItem as myComboBoxItem).Id;
            if (attenuator_ExtMicValue != newComboValue)
            {
                cameraController.actionPerformed(
                      "setproperty"
                    , new PropertyChangedEventArgs(PropID_Attenuator_ExtMic, 0
                                            , 4, newComboValue), null);
            }
        }

        /// <summary>
        /// 録音レベルの調整
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">引数</param>
        private void sliderAudioRecordingLevel_Scroll(object sender, System.EventArgs e)
        {
            // プロパティ変更
            cameraController.actionPerformed(
                      "setproperty"
                    , new PropertyChangedEventArgs(PropID_MovieRecVolume_ExtMic, 0
                                            , 4, sliderAudioRecordingLevel.Value));
        }
        #endregion

        /// <summary>
        /// Disposes the designer container, which owns timerClose; the base Form call disposes the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AudioSetting_ExtMicDlg));
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.comboSoundRecording = new System.Windows.Forms.ComboBox();
            this.sliderAudioRecordingLevel = new System.Windows.Forms.TrackBar();
            this.comboWindCut = new System.Windows.Forms.ComboBox();
            this.labelWindCut = new CustomControl.AntiAliasLabel();
            this.labelAudioRecordingLevel = new CustomControl.AntiAliasLabel();
            this.labelSoundRecording = new CustomControl.AntiAliasLabel();
            this.comboAttenuator = new System.Windows.Forms.ComboBox();
            this.labelAttenuator = new CustomControl.AntiAliasLabel();
            this.audioLevelPanel1 = new BellaLin.AudioLevelPanel();
            this.labelAudioRecLevelSettingDisable = new System.Windows.Forms.Label();
            this.labelAudioRecLevelMask1 = new System.Windows.Forms.Label();
            this.labelAudioRecLevelMask2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.sliderAudioRecordingLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // timerClose
            // 
            this.timerClose.Interval = 200;
            // 
            // comboSoundRecording
            // 
            this.comboSoundRecording.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboSoundRecording, "comboSoundRecording");
            this.comboSoundRecording.FormattingEnabled = true;
            this.comboSoundRecording.Name = "comboSoundRecording";
            this.comboSoundRecording.SelectionChangeCommitted += new System.EventHandler(this.comboSoundRecording_SelectionChangeCommitted);
            // 
            // sliderAudioRecordingLevel
            // 
            this.sliderAudioRecordingLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            resources.ApplyResources(this.sliderAudioRecordingLevel, "sliderAudioRecordingLevel");
            this.sliderAudioRecordingLevel.Maximum = 63;
            this.sliderAudioRecordingLevel.Name = "sliderAudioRecordingLevel";
            this.sliderAudioRecordingLevel.TickFrequency = 16;
            // 
            // comboWindCut
            // 
            this.comboWindCut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboWindCut, "comboWindCut");
            this.comboWindCut.FormattingEnabled = true;
            this.comboWindCut.Name = "comboWindCut";
            this.comboWindCut.SelectionChangeCommitted += new System.EventHandler(this.comboWindCut_SelectionChangeCommitted);
            // 
            // labelWindCut
            // 
            resources.ApplyResources(this.labelWindCut, "labelWindCut");
            this.labelWindCut.ForeColor = System.Drawing.Color.White;
            this.labelWindCut.Name = "labelWindCut";
            this.labelWindCut.UseCompatibleTextRendering = true;
            // 
            // labelAudioRecordingLevel
            // 
            resources.ApplyResources(this.labelAudioRecordingLevel, "labelAudioRecordingLevel");
            this.labelAudioRecordingLevel.ForeColor = System.Drawing.Color.White;
            this.labelAudioRecordingLevel.Name = "labelAudioRecordingLevel";
            this.labelAudioRecordingLevel.UseCompatibleTextRendering = true;
            // 
            // labelSoundRecording
            // 
            resources.ApplyResources(this.labelSoundRecording, "labelSoundRecording");
            this.labelSoundRecording.ForeColor = System.Drawing.Color.White;
            this.labelSoundRecording.Name = "labelSoundRecording";
            this.labelSoundRecording.UseCompatibleTextRendering = true;
            // 
            // comboAttenuator
            // 
            this.comboAttenuator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboAttenuator, "comboAttenuator");
            this.comboAttenuator.FormattingEnabled = true;
            this.comboAttenuator.Name = "comboAttenuator";
            this.comboAttenuator.SelectionChangeCommitted += new System.EventHandler(this.comboAttenuator_SelectionChangeCommitted);
            // 
            // labelAttenuator
            // 
            resources.ApplyResources(this.labelAttenuator, "labelAttenuator");
            this.labelAttenuator.ForeColor = System.Drawing.Color.White;
            this.labelAttenuator.Name = "labelAttenuator";
            this.labelAttenuator.UseCompatibleTextRendering = true;
            // 
            // audioLevelPanel1
            // 
            this.audioLevelPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            resources.ApplyResources(this.audioLevelPanel1, "audioLevelPanel1");
            this.audioLevelPanel1.ForeColor = System.Drawing.Color.Black;
            this.audioLevelPanel1.Name = "audioLevelPanel1";
            this.audioLevelPanel1.TabStop = false;
            // 
            // labelAudioRecLevelSettingDisable
            // 
            this.labelAudioRecLevelSettingDisable.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelAudioRecLevelSettingDisable, "labelAudioRecLevelSettingDisable");
            this.labelAudioRecLevelSettingDisable.Name = "labelAudioRecLevelSettingDisable";
            // 
            // labelAudioRecLevelMask1
            // 
            this.labelAudioRecLevelMask1.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelAudioRecLevelMask1, "labelAudioRecLevelMask1");
            this.labelAudioRecLevelMask1.Name = "labelAudioRecLevelMask1";
            // 
            // labelAudioRecLevelMask2
            // 
            this.labelAudioRecLevelMask2.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelAudioRecLevelMask2, "labelAudioRecLevelMask2");
            this.labelAudioRecLevelMask2.Name = "labelAudioRecLevelMask2";
            // 
            // AudioSetting_ExtMicDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelAudioRecLevelMask2);
            this.Controls.Add(this.labelAudioRecLevelMask1);
            this.Controls.Add(this.labelAudioRecLevelSettingDisable);
            this.Controls.Add(this.audioLevelPanel1);
            this.Controls.Add(this.comboAttenuator);
            this.Controls.Add(this.labelAttenuator);
            this.Controls.Add(this.comboWindCut);
            this.Controls.Add(this.labelWindCut);
            this.Controls.Add(this.labelAudioRecordingLevel);
            this.Controls.Add(this.labelSoundRecording);
            this.Controls.Add(this.sliderAudioRecordingLevel);
            this.Controls.Add(this.comboSoundRecording);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AudioSetting_ExtMicDlg";
            ((System.ComponentModel.ISupportInitialize)(this.sliderAudioRecordingLevel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
