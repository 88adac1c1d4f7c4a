/*
 * Shows and edits the accessory-mic audio settings of a camera: recording mode, recording level,
 * wind cut and attenuator. setCameraController subscribes to the model's PropertyChanged and
 * PropertyDescChanged events, hooks the slider and requests current values and option lists.
 * OnLoad and OnFormClosing both dereference cameraController, so setCameraController has to be
 * called first. Replies reach updateValue and updateList, which move onto the UI thread, cache
 * values and option lists in fields and refresh the matching controls. User edits in the combos
 * and the slider go back to the controller as "setproperty" actions. OnLoad takes a UI lock unless
 * the model is a virtual switch, and OnFormClosing unhooks the events and releases the lock.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
	/// <summary>
	/// AudioSetting Acc(アクセサリ) 画面
	/// </summary>
	public class AudioSetting_AccDlg : Form
	{
		/// <summary>
		/// Property IDs passed to the controller in get and set actions and matched against
		/// PropertyID in the change events; they are only compared, never computed.
		/// </summary>
		private const uint PropID_MovieSoundRecord_Acc			= 16778374;
		private const uint PropID_MovieRecVolume_Acc			= 16778379;
		private const uint PropID_WindCut_Acc					= 16778384;
		private const uint PropID_Attenuator_Acc				= 16778389;
		private const uint PropID_MicType						= 16778351;
		private const uint PropID_MicType_3ch4ch				= 16778419;
		private const uint PropID_HeadphoneChannelRecMonitor	= 16778392;

		/// <summary>
		/// Byte size of a 32-bit value, sent as the size argument with every setproperty call.
		/// </summary>
		private const int PropSize32							= 4;

		/// <summary>
		/// Recording-mode values; in updateAudioRecordingLevelSlider only Manual can enable the
		/// level slider.
		/// </summary>
		private const uint MovieSoundRecord_Auto_Acc			= 0;
		private const uint MovieSoundRecord_Manual_Acc			= 1;
		/// <summary>
		/// Compared against both MicType and MicType_3ch4ch when deciding whether level setting is
		/// enabled and which mask label to show.
		/// </summary>
		private const uint MicType_IEM							= 2;

		private CameraController cameraController = null;

		/// <summary>
		/// Last value reported through PropertyChanged for this property; it stays 0 until the
		/// first report, and the combo handlers compare the chosen id with it so that an unchanged
		/// choice sends nothing.
		/// </summary>
		private uint movieSoundRecord_AccValue	= 0;

		private uint windCut_AccValue			= 0;
		private uint attenuator_AccValue		= 0;

		/// <summary>
		/// Option lists built by updateList; while one is null its combo update method does
		/// nothing, so the combo keeps its designer state.
		/// </summary>
		private PropertyList<uint> movieSoundRecord_AccList = null;

		private PropertyList<uint> windCut_AccList			= null;
		private PropertyList<uint> attenuator_AccList		= null;

		/// <summary>
		/// Id of the item just chosen, shared as scratch storage by all three combo handlers.
		/// </summary>
		private uint newComboValue				= 0;

		private IContainer components;
		private Timer timerClose;
		private ComboBox comboSoundRecording;
		private TrackBar sliderAudioRecordingLevel;
		private CustomControl.AntiAliasLabel labelSoundRecording;
		private CustomControl.AntiAliasLabel labelAudioRecordingLevel;
		private CustomControl.AntiAliasLabel labelWindCut;
		private ComboBox comboWindCut;
		private ComboBox comboAttenuator;
		private CustomControl.AntiAliasLabel labelAttenuator;
		private AudioLevelPanel audioLevelPanel1;
		private Label labelAudioRecLevelSettingDisable;
		private Label labelAudioRecLevelMask1;
		private Label labelAudioRecLevelMask2;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <returns>なし</returns>
		public AudioSetting_AccDlg()
		{
			// Sets the message text before any controller exists; initControls sets the same text
			// again.
			InitializeComponent();

			// 初期化
			this.labelAudioRecLevelSettingDisable.Text = StringTable.MSG_AUDIO_REC_LEVEL_SETTING_DISABLE;
		}

		/// <summary>
		/// OnLoad
		/// </summary>
		/// <param name="args">EventArgs</param>
		/// <returns>OnLoad</returns>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The lock request is skipped for a virtual switch model; a nonzero UILock result
			// closes the form, and updateControl below still runs afterwards.
			if (!cameraController.CameraModel.IsVirtualMovieSw) {
				// 仮想Sw以外でロック確認
				UILockedEventArgs args = new UILockedEventArgs();
				if(cameraController.actionPerformedSync("UILock", args) != 0) {
					this.Close();
				}
			}

			// 初期化実行完了
			updateControl();
		}

		/// <summary>
		/// OnFormClosing
		/// </summary>
		/// <param name="args">FormClosingEventArgs</param>
		/// <returns>OnFormClosing</returns>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);

			// Removal with a new delegate instance works because delegate equality compares target
			// and method, not the instance.
			if(this.cameraController != null) {
				this.cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(updateValue);
				this.cameraController.CameraModel.PropertyDescChanged -= new PropertyDescChangedEventHandler(updateList);

				sliderAudioRecordingLevel.Scroll -= new System.EventHandler(sliderAudioRecordingLevel_Scroll);
			}

			// ロック解除処理
			if(cameraController.CameraModel.UILockCount > 0) {
				// Unlock is only attempted while the model reports a positive lock count.
				UILockedEventArgs args = new UILockedEventArgs();
				if(cameraController.actionPerformedSync("UIUnLock", args) != 0) {
					// Cancelling keeps the form open when the unlock action returns nonzero.
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// OnModelUpdate
		/// </summary>
		/// <param name="args">EvfImageEventArgs</param>
		/// <returns>OnModelUpdate</returns>
		public void OnUpdateImage(object sender, EvfImageEventArgs e)
		{
			// Image updates may come from another thread; Invoke blocks until the UI thread has
			// run the handler, and any exception from Invoke is ignored, dropping that update.
			if (this.InvokeRequired) {
				try {
					this.Invoke(new EvfImageEventHandler(OnUpdateImage), sender, e);
				}
				catch {}
				return;
			}

			// Images are forwarded only after the panel has been given a controller in
			// setCameraController.
			if(this.audioLevelPanel1.isSetCameraController() == true) {
				audioLevelPanel1.OnUpdateImage(sender, e);
			}
		}

		/// <summary>
		/// オブジェクト設定
		/// </summary>
		/// <param name="application">コントローラー</param> 
		/// <param name="cameraModel">モデル</param> 
		/// <returns>なし</returns>
		public void setCameraController(CameraController cameraController)
		{
			// The panel gets the controller first; subscriptions come before the requests in
			// initControls, so change events raised while those requests run are already handled.
			this.cameraController = cameraController;
			audioLevelPanel1.setCameraController(cameraController);

			if(this.cameraController != null) {
				this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
				this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(updateList);

				// The slider's Scroll handler is attached here rather than in the designer and
				// detached again in OnFormClosing.
				sliderAudioRecordingLevel.Scroll += new System.EventHandler(sliderAudioRecordingLevel_Scroll);
			}

			initControls();
		}

		/// <summary>
		/// 各コントロールを初期化する
		/// </summary>
		/// <returns>なし</returns>
		private void initControls()
		{
			// 値とリストの更新
			cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropID_MovieSoundRecord_Acc, 0));
			// Seven value requests follow, but only four descriptions; MicType, MicType_3ch4ch and
			// the headphone channel are only read from the model in checks, so they need no option
			// list.
			cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropID_MovieRecVolume_Acc, 0));

			cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropID_WindCut_Acc, 0));
			cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropID_Attenuator_Acc, 0));

			cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropID_MicType, 0));
			cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropID_MicType_3ch4ch, 0));
			cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropID_HeadphoneChannelRecMonitor, 0));

			// Descriptions feed updateList, which builds the option lists for the combos.
			cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(PropID_MovieSoundRecord_Acc));
			cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(PropID_MovieRecVolume_Acc));

			cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(PropID_WindCut_Acc));
			cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(PropID_Attenuator_Acc));

			// ラベルテキスト設定
			// 画面タイトル
			this.Text						= StringTable.STR_SOUND_REC_MIC_ACC;

			// Label texts come from StringTable at run time, replacing whatever the resources
			// applied.
			this.labelSoundRecording.Text		= StringTable.STR_AUDIO_SETTING_REC_MODE;

			this.labelWindCut.Text				= StringTable.STR_AUDIO_SETTING_WIND_FILTER;
			this.labelAttenuator.Text			= StringTable.STR_AUDIO_SETTING_ATTENUATOR;

			this.labelAudioRecordingLevel.Text	= StringTable.STR_AUDIO_SETTING_REC_LEVEL;
			this.labelAudioRecLevelSettingDisable.Text = StringTable.MSG_AUDIO_REC_LEVEL_SETTING_DISABLE;
		}

		/// <summary>
		/// 各コントロールを更新する
		/// </summary>
		/// <returns>なし</returns>
		private void updateControl()
		{
			// Combos first, then the slider, then the panel enable state and the mask labels,
			// which share the same enable check; Invalidate repaints the form.
			updateSoundRecordingComboBox();
			updateWindCutComboBox();
			updateAttenuatorComboBox();

			updateAudioRecordingLevelSlider();

			updateAudioLevelDisable();
			updateAudioLevelMask();

			this.Invalidate();
		}

		/// <summary>
		/// 録音モード(表示文字列)取得
		/// </summary>
		/// <param name="param">プロパティ設定用の数値</param>
		/// <returns>録音モード(表示文字列)</returns>
		private string getSoundRecordingString(uint param)
		{
			// Values other than Auto and Manual give an empty string.
			string dispString = "";
			switch (param)
			{
				case MovieSoundRecord_Auto_Acc:
					dispString = StringTable.STR_AUDIO_RECORDING_AUTO;
					break;

				case MovieSoundRecord_Manual_Acc:
					dispString = StringTable.STR_AUDIO_RECORDING_MANUAL;
					break;
			}
			return dispString;
		}

		/// <summary>
		/// Enable/Disableの設定値に対応する表示文字列を返す
		/// </summary>
		/// <param name="param">設定値</param>
		/// <returns>表示文字列</returns>
		private string getOnOffString(uint param)
		{
			// Maps 0, 1 and 2 to the disable, enable and auto texts; any other value gives an
			// empty string.
			string dispString = "";
			switch (param)
			{
				case 0:
					dispString = StringTable.STR_WIRELESS_FUNCTION_DISABLE;
					break;

				case 1:
					dispString = StringTable.STR_WIRELESS_FUNCTION_ENABLE;
					break;

				case 2:
					dispString = StringTable.STR_AUDIO_RECORDING_AUTO;
					break;
			}
			return dispString;
		}

		/// <summary>
		/// ComoBox「録音モード」更新
		/// </summary>
		/// <returns>なし</returns>
		private void updateSoundRecordingComboBox()
		{
			// Nothing happens until updateList has created the list.
			if(movieSoundRecord_AccList != null) {
				List<uint> tmpList = movieSoundRecord_AccList.AvailableList;
				// Zero options hide label and combo; one option shows a single disabled entry for
				// the cached value; two or more fill the combo from the list.
				int count = movieSoundRecord_AccList.AvailableList.Count;

				// 一旦クリア
				comboSoundRecording.Items.Clear();

				// 現在選択／利用可能なｵﾌﾟｼｮﾝが取得できていなければ無効表示
				if(count < 1) {
					this.labelSoundRecording.Visible	= false;
					this.comboSoundRecording.Visible	= false;
					return;
				}

				// オプションが1つしかなければ無効表示
				if(count < 2) {
					// The single entry is built from the cached current value, not from the list
					// element.
					string strDisp = getSoundRecordingString(movieSoundRecord_AccValue);

					comboSoundRecording.Items.Add(new myComboBoxItem(movieSoundRecord_AccValue, strDisp));//Listに登録

					comboSoundRecording.Text	= strDisp;
					comboSoundRecording.Enabled	= false;		// Disabledで表示
					this.labelSoundRecording.Visible	= true;
					this.comboSoundRecording.Visible	= true;
				}
				else {
					// 現在値更新
					foreach (uint temp in tmpList) {
						string strDisp = getSoundRecordingString(temp);

						if(!comboSoundRecording.Items.Contains(strDisp)) {
							comboSoundRecording.Items.Add(new myComboBoxItem(temp, strDisp));//Listに登録

							if(temp == movieSoundRecord_AccValue) {
								comboSoundRecording.Text = strDisp;
							}
						}
					}
					// Enabled only in the multi-option case, since every path that runs clears and
					// rebuilds the items.
					comboSoundRecording.Enabled	= true;
					this.labelSoundRecording.Visible	= true;
					this.comboSoundRecording.Visible	= true;
				}
			}
		}

		/// <summary>
		/// ComoBox「WindCut」更新
		/// </summary>
		/// <returns>なし</returns>
		private void updateWindCutComboBox()
		{
			if(windCut_AccList != null) {
				List<uint> tmpList = windCut_AccList.AvailableList;
				int count = windCut_AccList.AvailableList.Count;

				// 一旦クリア
				comboWindCut.Items.Clear();

				// 現在選択／利用可能なｵﾌﾟｼｮﾝが取得できていなければ無効表示
				if(count < 1) {
					labelWindCut.Visible	= false;
					comboWindCut.Visible	= false;
					return;
				}

				// オプションが1つしかなければ無効表示
				if(count < 2) {
					// With one option the raw number is shown rather than the getOnOffString text,
					// or an empty string when the value is uint.MaxValue; e.g. value 1 shows "1".
					string strDisp = (windCut_AccValue == uint.MaxValue) ? "" : windCut_AccValue.ToString();

					comboWindCut.Items.Add(new myComboBoxItem(windCut_AccValue, strDisp));//Listに登録

					comboWindCut.Text		= strDisp;
					comboWindCut.Enabled	= false;		// Disabledで表示
					labelWindCut.Visible	= true;
					comboWindCut.Visible	= true;
				}
				else {
					// 現在値更新
					foreach (uint temp in tmpList) {
						// With several options the text comes from getOnOffString; e.g. list {0,
						// 1} with value 0 shows the disable text.
						string strDisp = getOnOffString(temp);

						if(!comboWindCut.Items.Contains(strDisp)) {
							comboWindCut.Items.Add(new myComboBoxItem(temp, strDisp));//Listに登録

							if(temp == windCut_AccValue) {
								comboWindCut.Text = strDisp;
							}
						}
					}
					comboWindCut.Enabled		= true;
					labelWindCut.Visible		= true;
					comboWindCut.Visible		= true;
				}
			}
		}

		/// <summary>
		/// ComoBox「Attenuator」更新
		/// </summary>
		/// <returns>なし</returns>
		private void updateAttenuatorComboBox()
		{
			if(attenuator_AccList != null) {
				List<uint> tmpList = attenuator_AccList.AvailableList;
				int count = attenuator_AccList.AvailableList.Count;

				// 一旦クリア
				comboAttenuator.Items.Clear();

				// 現在選択／利用可能なｵﾌﾟｼｮﾝが取得できていなければ無効表示
				if(count < 1) {
					labelAttenuator.Visible	= false;
					comboAttenuator.Visible	= false;
					return;
				}

				// オプションが1つしかなければ無効表示
				if(count < 2) {
					// Same single-option rule as wind cut: raw number, or empty for uint.MaxValue.
					string strDisp = (attenuator_AccValue == uint.MaxValue) ? "" : attenuator_AccValue.ToString();

					comboAttenuator.Items.Add(new myComboBoxItem(attenuator_AccValue, strDisp));//Listに登録

					comboAttenuator.Text		= strDisp;
					comboAttenuator.Enabled	= false;		// Disabledで表示
					labelAttenuator.Visible		= true;
					comboAttenuator.Visible		= true;
				}
				else {
					// 現在値更新
					foreach (uint temp in tmpList) {
						// Attenuator values share the 0/1/2 text mapping with wind cut.
						string strDisp = getOnOffString(temp);

						if(!comboAttenuator.Items.Contains(strDisp)) {
							comboAttenuator.Items.Add(new myComboBoxItem(temp, strDisp));//Listに登録

							if(temp == attenuator_AccValue) {
								comboAttenuator.Text = strDisp;
							}
						}
					}
					comboAttenuator.Enabled		= true;
					labelAttenuator.Visible		= true;
					comboAttenuator.Visible		= true;
				}
			}
		}

		/// <summary>
		/// Slider「録音レベル」更新
		/// </summary>
		/// <returns>なし</returns>
		private void updateAudioRecordingLevelSlider()
		{
			// 「録音モード＝マニュアル」の場合のみスライダー有効化(入力レベル加味したEnable判定)
			if((cameraController.CameraModel.MovieSoundRecord_Acc == MovieSoundRecord_Manual_Acc) && 
				isEnableAccAudioRecLevelSetting() == true) {
				// Both the mode and the level are read from the model, not from cached fields; the
				// TrackBar range is 0 to 63 from the designer, and setting Value outside it throws
				// ArgumentOutOfRangeException.
				sliderAudioRecordingLevel.Value = (int)cameraController.CameraModel.MovieRecVolume_Acc;

				labelAudioRecordingLevel.Enabled	= true;
				sliderAudioRecordingLevel.Enabled	= true;
			}
			else {
				// 「録音モード＝オート」ではスライダーグレーアウト
				labelAudioRecordingLevel.Enabled	= false;
				// A disabled slider keeps whatever value it last had.
				sliderAudioRecordingLevel.Enabled	= false;
			}
		}

		/// <summary>
		/// Audio関係UI Enable/Disable更新
		/// </summary>
		/// <returns>なし</returns>
		private void updateAudioLevelDisable()
		{
			// IEM時はEnable設定で録音レベル設定有効／無効の判定を行なう
			if(isEnableAccAudioRecLevelSetting() == true) {
				// 入力例 Enable
				this.audioLevelPanel1.Enabled = true;

				// The check is true when MicType equals MicType_IEM and the headphone channel is 0
				// to 3 or 8 to 10, or when MicType_3ch4ch equals it and the channel is 4 to 10.
				this.labelAudioRecLevelSettingDisable.Visible = false;
			}
			else {
				// 入力例 Disable
				AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteAudioSettingErrMonitorCH);

				// Every run that finds level setting disabled raises the analytics flag again,
				// then disables the panel and shows the message.
				this.audioLevelPanel1.Enabled = false;

				this.labelAudioRecLevelSettingDisable.Visible = true;
			}
		}

		/// <summary>
		/// 音声周りの制限注釈更新
		/// </summary>
		/// <returns>なし</returns>
		private void updateAudioLevelMask()
		{
			// Mask labels appear only when level setting is enabled and the headphone channel is 8
			// or 9; e.g. MicType 2, MicType_3ch4ch 0 and channel 8 show Mask2, while both mic
			// types equal to 2 hide both labels.
			if(isEnableAccAudioRecLevelSetting() == true) {
				// 選択しているアクセサリが有効な時のみヘッドフォン出力ﾁｬﾝﾈﾙ取得確認
				if(cameraController.CameraModel.HeadphoneChannelRecMonitor == 8 ||
                    cameraController.CameraModel.HeadphoneChannelRecMonitor == 9)
                {
					// Mask1 when the 1–2ch mic type does not match, so the enable check passed
					// through the 3–4ch side.
					if(cameraController.CameraModel.MicType != MicType_IEM) {
						this.labelAudioRecLevelMask1.Visible	= true;
						this.labelAudioRecLevelMask2.Visible	= false;
					}
					else if(cameraController.CameraModel.MicType_3ch4ch != MicType_IEM) {
						this.labelAudioRecLevelMask1.Visible	= false;
						this.labelAudioRecLevelMask2.Visible	= true;
					}
					else {
						this.labelAudioRecLevelMask1.Visible	= false;
						this.labelAudioRecLevelMask2.Visible	= false;
					}
				}
				else {
					this.labelAudioRecLevelMask1.Visible	= false;
					this.labelAudioRecLevelMask2.Visible	= false;
				}
			}
			else {
				this.labelAudioRecLevelMask1.Visible	= false;
				this.labelAudioRecLevelMask2.Visible	= false;
			}
		}

		/// <summary>
		/// プロパティの値を更新する（モデル変更通知用）
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="args">PropertyChangedEventArgs</param>
		/// <returns>なし</returns>
		private void updateValue(object sender, PropertyChangedEventArgs e)
		{
			// BeginInvoke queues the call and returns at once, unlike OnUpdateImage, which waits
			// on Invoke.
			if (this.InvokeRequired) {
				this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e); 
				return;
			}

			// APIに対応する処理に分岐
			if(e.PropertyID == PropID_MovieSoundRecord_Acc) { // 録音モード
				// e.Data is unboxed as uint, so a boxed value of any other type throws
				// InvalidCastException.
				movieSoundRecord_AccValue = (uint)e.Data;
				updateSoundRecordingComboBox();
				// The slider is rechecked because its enabled state depends on the recording mode.
				updateAudioRecordingLevelSlider();
			}
			else if(e.PropertyID == PropID_MovieRecVolume_Acc) { // 録音レベル
				// The level itself is not cached here; the slider reads it from the model.
				updateAudioRecordingLevelSlider();
			}
			else if(e.PropertyID == PropID_WindCut_Acc) { // WindCut
				windCut_AccValue = (uint)e.Data;
				updateWindCutComboBox();
			}
			else if(e.PropertyID == PropID_Attenuator_Acc) { // Attenuator
				attenuator_AccValue = (uint)e.Data;
				updateAttenuatorComboBox();
			}
			else if(e.PropertyID == PropID_MicType) {
				// 録音レベル更新
				updateAudioRecordingLevelSlider();

				// 音声レベルパネル更新
				updateAudioLevelDisable();
				// The mask depends on MicType, MicType_3ch4ch and the headphone channel together,
				// so each of these three branches reruns the same full refresh.
				updateAudioLevelMask();
			}
			else if(e.PropertyID == PropID_MicType_3ch4ch) {
				// 録音レベル更新
				updateAudioRecordingLevelSlider();

				// 音声レベルパネル更新
				updateAudioLevelDisable();
				updateAudioLevelMask();
			}
			else if(e.PropertyID == PropID_HeadphoneChannelRecMonitor) {
				// 録音レベル更新
				updateAudioRecordingLevelSlider();

				// 音声レベルパネル更新
				updateAudioLevelDisable();
				updateAudioLevelMask();
			}
		}

		/// <summary>
		/// プロパティのリスト値を更新する（モデル変更通知用）
		/// 利用可能な候補値などの変更を更新する
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="args">PropertyDescChangedEventArgs</param>
		/// <returns>なし</returns>
		private void updateList(object sender, PropertyDescChangedEventArgs e)
		{
			if (this.InvokeRequired) {
				// Queued like updateValue, so list and value updates run on the UI thread in the
				// order they were posted.
				this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), sender, e); 
				return;
			}

			// APIに対応する処理に分岐
			if(e.PropertyID == PropID_MovieSoundRecord_Acc) { // 録音モード
				// Copies NumElements entries from PropDesc, casting each to uint.
				List<uint> tmpList = new List<uint>(); 
				for (int i = 0; i < e.PropertyDesc.NumElements; ++i) {
					tmpList.Add((uint)(e.PropertyDesc.PropDesc[i]));
				}
				// The list is created on the first description, letting the combo update tell "no
				// description yet" (null) from "no options" (empty list).
				if(movieSoundRecord_AccList == null) {
					movieSoundRecord_AccList = new PropertyList<uint>();
				}
				movieSoundRecord_AccList.AvailableList = tmpList;
				// CurrentValue takes whatever value is cached at this moment, which is 0 if no
				// value has been reported yet.
				movieSoundRecord_AccList.CurrentValue = movieSoundRecord_AccValue;

				updateSoundRecordingComboBox();
			}
			else if(e.PropertyID == PropID_MovieRecVolume_Acc) { // 録音レベル
				// The level has no option list; its description only rechecks the slider.
				updateAudioRecordingLevelSlider();
			}
			else if(e.PropertyID == PropID_WindCut_Acc) { // WindCut
				List<uint> tmpList = new List<uint>(); 
				for (int i = 0; i < e.PropertyDesc.NumElements; ++i) {
					tmpList.Add((uint)(e.PropertyDesc.PropDesc[i]));
				}
				if(windCut_AccList == null) {
					windCut_AccList = new PropertyList<uint>();
				}
				windCut_AccList.AvailableList = tmpList;
				windCut_AccList.CurrentValue = windCut_AccValue;

				updateWindCutComboBox();
			}
			else if(e.PropertyID == PropID_Attenuator_Acc) { // Attenuator
				List<uint> tmpList = new List<uint>(); 
				for (int i = 0; i < e.PropertyDesc.NumElements; ++i) {
					tmpList.Add((uint)(e.PropertyDesc.PropDesc[i]));
				}
				if(attenuator_AccList == null) {
					attenuator_AccList = new PropertyList<uint>();
				}
				attenuator_AccList.AvailableList = tmpList;
				attenuator_AccList.CurrentValue = attenuator_AccValue;

				updateAttenuatorComboBox();
			}
		}

		/// <summary>
		/// AccessoryMicType判定
		/// </summary>
		/// <returns>AccessoryMicType判定結果
		/// <para>true ：有効</para> 
		/// <para>false：無効</para> 
		/// </returns>
		private bool isEnableAccAudioRecLevelSetting()
		{
			// アクセサリ判定(1〜2ch対象)
			bool isMatch12ch = ( cameraController.CameraModel.MicType == MicType_IEM ) && 
				( (cameraController.CameraModel.HeadphoneChannelRecMonitor == 0) ||
					(cameraController.CameraModel.HeadphoneChannelRecMonitor == 1) ||
				 	(cameraController.CameraModel.HeadphoneChannelRecMonitor == 2) ||
					(cameraController.CameraModel.HeadphoneChannelRecMonitor == 3) ||
					(cameraController.CameraModel.HeadphoneChannelRecMonitor == 8) ||
					(cameraController.CameraModel.HeadphoneChannelRecMonitor == 9) ||
					(cameraController.CameraModel.HeadphoneChannelRecMonitor == 10) );

			// アクセサリ判定(3〜4ch対象)
			bool isMatch34ch = ( cameraController.CameraModel.MicType_3ch4ch == MicType_IEM ) && 
				( (cameraController.CameraModel.HeadphoneChannelRecMonitor == 4) ||
					(cameraController.CameraModel.HeadphoneChannelRecMonitor == 5) ||
				 	(cameraController.CameraModel.HeadphoneChannelRecMonitor == 6) ||
					(cameraController.CameraModel.HeadphoneChannelRecMonitor == 7) ||
					(cameraController.CameraModel.HeadphoneChannelRecMonitor == 8) ||
					(cameraController.CameraModel.HeadphoneChannelRecMonitor == 9) ||
					(cameraController.CameraModel.HeadphoneChannelRecMonitor == 10) );

			// 管理アクセサリ判定結果
			return (isMatch12ch || isMatch34ch);
		}

		// -------- Event処理

		/// <summary>
		/// イベント：Sound Recording ComboBox変更
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="args">EventArgs</param>
		/// <returns>なし</returns>
		private void comboSoundRecording_SelectionChangeCommitted(object sender, EventArgs e) {
			// Throws if SelectedItem is null or not a myComboBoxItem; sends only when the chosen
			// id differs from the cached value.
			newComboValue = ((myComboBoxItem)comboSoundRecording.SelectedItem).Id;
			if (movieSoundRecord_AccValue != newComboValue) {
				cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PropID_MovieSoundRecord_Acc, 0, PropSize32, newComboValue), null);
			}
		}

		/// <summary>
		/// イベント：Wind Cut ComboBox変更
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="args">EventArgs</param>
		/// <returns>なし</returns>
		private void comboWindCut_SelectionChangeCommitted(object sender, EventArgs e) {
			// Same compare-then-send rule as the recording-mode combo, for wind cut.
			newComboValue = ((myComboBoxItem)comboWindCut.SelectedItem).Id;
			if (windCut_AccValue != newComboValue) {
				cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PropID_WindCut_Acc, 0, PropSize32, newComboValue), null);
			}
		}

		/// <summary>
		/// イベント：Attenuator ComboBox変更
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="args">EventArgs</param>
		/// <returns>なし</returns>
		private void comboAttenuator_SelectionChangeCommitted(object sender, EventArgs e) {
			// Same compare-then-send rule, for the attenuator.
			newComboValue = ((myComboBoxItem)comboAttenuator.SelectedItem).Id;
			if (attenuator_AccValue != newComboValue) {
				cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PropID_Attenuator_Acc, 0, PropSize32, newComboValue), null);
			}
		}

		/// <summary>
		/// イベント：Audio Recording Level Slider変更
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="args">EventArgs</param>
		/// <returns>なし</returns>
		private void sliderAudioRecordingLevel_Scroll(object sender, EventArgs e) {
			// Scroll fires for each step of a drag, so every intermediate value is sent, with no
			// comparison against the current level.
			cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PropID_MovieRecVolume_Acc, 0, PropSize32, sliderAudioRecordingLevel.Value));
		}

		/// <summary>
		/// フォームを破棄します
		/// </summary>
		/// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false。</param>
		protected override void Dispose(bool disposing) {
			// components owns the close timer, so disposing it stops that timer as well.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AudioSetting_AccDlg));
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
			// AudioSetting_AccDlg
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
			this.Name = "AudioSetting_AccDlg";
			((System.ComponentModel.ISupportInitialize)(this.sliderAudioRecordingLevel)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
#pragma warning restore 1591
