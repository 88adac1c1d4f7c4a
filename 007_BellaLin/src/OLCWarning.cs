/*
 * Shows one warning message at a time in a small panel with an icon, driven by events from the
 * camera model. setCameraController subscribes to the model's warning, property, special-property,
 * shutdown and capture-closing events. Each handler first re-posts itself to the UI thread with
 * BeginInvoke when needed, then sets or clears a flag in warningStatus. updateText scans the flags
 * in enum order, puts the message of the first set flag into the label and raises
 * WarningStatusChanged. Flags raised by warning codes are cleared together by a 2-second timer
 * that each warning event restarts, while property-driven flags follow the property values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using CustomControl;

namespace BellaLin
{
    /// <summary>
    /// Omni Live Display警告表示
    /// </summary>
    class OLCWarning : UserControl
    {
        /// <summary>
        /// WARNING
        /// </summary>
        private enum Warning
        {
            /// <summary>
            /// The order of these values is the display priority: updateText shows the message of
            /// the lowest-numbered flag that is set, so DeviceDisconnected outranks every other
            /// warning and PreRecOnWarning yields to all of them.
            /// </summary>
            DeviceDisconnected,
            CaptureClosing,
            Busy,
            FocusFailed,
            ReleaseFailed,
            CardWriteProtected,
            Bulb,
            Dep,
            Crop,
            SelfTimer,
            MirrorUp,
            Silent,
            SensorCleaning,
            NoCard,
            PMAWarning,
            AvailableShots0,
            LowBattery,
            LowBatteryWft,
            ErrorNoDisp,
            StrobeBusy,
            ConnectedDPP4,             
            ModeSwitchFailure,
            PreRecOnWarning,
            /// <summary>
            /// MaxLength is not a warning. It equals the number of values before it, sizes
            /// warningStatus, and is where updateText's loop stops.
            /// </summary>
            MaxLength,
        };

        /// <summary>
        /// セルフタイマーのプロパティID
        /// </summary>
        private const uint PropertyIdSelfTimer = 1025;

        /// <summary>
        /// 撮影可能枚数のプロパティID
        /// </summary>
        private const uint PropertyIdAvailableShots = 1034;

        /// <summary>
        /// バッテリーレベルのプロパティID
        /// </summary>
        private const uint PropertyIdBatteryLevel = 8;

        /// <summary>
        /// WFTバッテリーレベルのプロパティID
        /// </summary>
        private const uint PropertyIdBatteryLevelWft = 37;

        /// <summary>
        /// ムービーモードのプロパティID
        /// </summary>
        private const uint PropertyIdMovieMode = 1280;

        /// <summary>
        /// エラー情報のプロパティID
        /// </summary>
        private const uint PropertyIdErrorInfo = 16777236;

        /// <summary>
        /// ストロボ状態のプロパティID
        /// </summary>
        private const uint PropertyIdStrobeStatus = 16778290;

        /// <summary>
        /// メッセージをマッピング
        /// </summary>
        private Dictionary<Warning, string> messageMap;

        /// <summary>
        /// ワーニング状態
        /// </summary>
        private bool[] warningStatus;

        /// <summary>
        /// ワーニング表示ラベル
        /// </summary>
        private CustomControl.AntiAliasLabel label;

        /// <summary>
        /// ワーニング解除タイマー
        /// </summary>
        private System.Windows.Forms.Timer timer;

        /// <summary>
        /// ワーニングアイコン
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;

        /// <summary>
        /// 背景パネル
        /// </summary>
        private System.Windows.Forms.Panel panel;

        /// <summary>
        /// コンポーネント
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// レリーズの種類
        /// </summary>
        private int typeOfRelease;

        /// <summary>
        /// カメラコントローラ
        /// </summary>
        private CameraController cameraController;

        /// <summary>
        /// ワーニング状態が変化したときのイベント
        /// </summary>
        public event EventHandler WarningStatusChanged;

        /// <summary>
        /// 現在のワーニング状態
        /// </summary>
        public bool IsWarning
        {
            // True when at least one flag in warningStatus is set, whatever its priority; it looks
            // at neither messageMap nor the label text.
            get
            {
                bool ret = false;

                foreach (bool w in this.warningStatus)
                {
                    if (true == w)
                    {
                        ret = true;
                        break;
                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OLCWarning()
        {
            // InitializeComponent builds the panel, icon, label and 2000 ms timer before any flag
            // can be set; the size is then set again to match the 161x66 panel.
            this.InitializeComponent();
            this.Size = new Size(161, 66);
            
            // フラグの初期化
            warningStatus = new bool[(int)Warning.MaxLength];

            // マップを管理する
            messageMap = new Dictionary<Warning, string>();
            // Every warning except Crop gets an entry here, because updateText reads
            // messageMap[(Warning)i] for whichever flag it finds first, and a Dictionary indexer
            // throws on a missing key; Crop is added later in setCameraController.
            messageMap.Add(Warning.DeviceDisconnected, StringTable.STR_DEVICE_DISCONNECTED);
            messageMap.Add(Warning.CaptureClosing, StringTable.STR_APP_CLOSING);
            messageMap.Add(Warning.Busy, StringTable.STR_DEVICE_BUSY);
            messageMap.Add(Warning.FocusFailed, StringTable.STR_FOCUS_FAILED);
            messageMap.Add(Warning.ReleaseFailed, StringTable.STR_RELEASE_FAILED);
            // Both battery warnings share one message, but their separate flags let the main and
            // WFT battery readings be tracked independently, so one reading does not clear the
            // other's warning.
            messageMap.Add(Warning.LowBattery, StringTable.STR_LOW_BATTERY);
            messageMap.Add(Warning.LowBatteryWft, StringTable.STR_LOW_BATTERY);
            messageMap.Add(Warning.AvailableShots0, StringTable.STR_AVAILABLESHOTS_ZERO);
            // Entries mapped to String.Empty blank the label when their flag is the first one set.
            messageMap.Add(Warning.Bulb, String.Empty);
            messageMap.Add(Warning.Dep, String.Empty);
            messageMap.Add(Warning.SelfTimer, StringTable.STR_SELF_TIMER);
            messageMap.Add(Warning.MirrorUp, StringTable.STR_MIRROR_UP);
            messageMap.Add(Warning.CardWriteProtected, StringTable.STR_CARD_WRITE_PRTECTED);
            messageMap.Add(Warning.Silent, StringTable.STR_SILENT);
            messageMap.Add(Warning.SensorCleaning, String.Empty);
            // ErrorNoDisp starts empty; the error-info branch of updateValue overwrites this entry
            // with "Err " and the reported number each time that property arrives.
            messageMap.Add(Warning.ErrorNoDisp, String.Empty);
            messageMap.Add(Warning.StrobeBusy, StringTable.STR_STROBE_BUSY);
            messageMap.Add(Warning.ConnectedDPP4, StringTable.STR_CONNECTED_DPP4);
            messageMap.Add(Warning.NoCard, StringTable.STR_NO_CARD);
            messageMap.Add(Warning.PMAWarning, StringTable.STR_PMA_WARNING);
            messageMap.Add(Warning.ModeSwitchFailure, StringTable.STR_MODE_SWITCH_FAILED);
            messageMap.Add(Warning.PreRecOnWarning, StringTable.STR_PREREC_ON_SHORT_WARNING);
        }

        /// <summary>
        /// コントローラを設定する
        /// </summary>
        /// <param name="cameraController">カメラコントローラ</param>
        public void setCameraController( CameraController cameraController )
        {
            // Call this once after construction: it stores the controller, hooks six model events
            // and caches TypeOfRelease. Until it runs, no handler fires and every flag stays
            // false.
            this.cameraController = cameraController;
            this.cameraController.CameraModel.Warning           += new WarningEventHandler(this.updateWarning);
            this.cameraController.CameraModel.ShutDown          += new EventHandler(this.cameraShutDownEventHandler);
            this.cameraController.CameraModel.PropertyChanged   += new PropertyChangedEventHandler(this.updateValue);
            this.cameraController.CameraModel.CaptureClosing    += new EventHandler(this.captureCloseingEventHandler);
            this.cameraController.CameraModel.CaptureClosed     += new EventHandler(this.captureClosedEventHandler);
            this.cameraController.CameraModel.SpecialPropertyChanged += new SpecialPropertyChangedEventHandler(this.specialPropertyEventHandler);
            // Only this cached copy is used for the Silent rule, while the mirror-up rules read
            // cameraModel.TypeOfRelease afresh on every event.
            this.typeOfRelease  = this.cameraController.CameraModel.TypeOfRelease;
			// Crop has no entry in the constructor. Only these three values add it, and Add throws
			// if this method runs a second time with one of them. Without an entry, no Crop flag
			// is set.
			switch ( this.cameraController.CameraModel.TypeOfPhotoInMovieFailerMsg )
			{
			case CameraModel.phtoInMovieFailerMsg.Crop:
				messageMap.Add(Warning.Crop, StringTable.STR_MOVIE_CROPING);
				break;
			case CameraModel.phtoInMovieFailerMsg.DSZoom:
				messageMap.Add(Warning.Crop, StringTable.STR_MOVIE_DIGITAL_ZOOM);
				break;
			case CameraModel.phtoInMovieFailerMsg.Ready:
				messageMap.Add(Warning.Crop, StringTable.STR_MOVIE_MODE_READY);
				break;
			}
		}

        /// <summary>
        /// キャプチャクローズが開始したときのイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">フラグ</param>
        private void captureCloseingEventHandler( object sender, EventArgs e )
        {
            // 親プロセスと違ったスレッドからのコールだったら。。。。。。。
            if( true == this.InvokeRequired )
            {
                // 親プロセスのスレッドに処理をリクエストする
                this.BeginInvoke(new EventHandler(this.captureCloseingEventHandler), new object[]{ sender, e });
                // Returning here means flag changes and label updates happen only on the UI
                // thread; the re-posted call runs the rest of this method there.
                return;
            }

            // CaptureClosing is not cleared anywhere in this class, so once set it stays active;
            // only DeviceDisconnected outranks it.
            this.warningStatus[(int)Warning.CaptureClosing] = true;
            this.updateText();
        }

        /// <summary>
        /// キャプチャがクローズしたときのイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">フラグ</param>
        private void captureClosedEventHandler( object sender, EventArgs e )
        {
            // 親プロセスと違ったスレッドからのコールだったら。。。。。。。
            if( true == this.InvokeRequired )
            {
                // 親プロセスのスレッドに処理をリクエストする
                this.BeginInvoke(new EventHandler(this.captureClosedEventHandler), new object[]{ sender, e });
                // After marshalling nothing else happens: the closed event changes no flag and
                // leaves the label as it is.
                return;
            }
        }

        /// <summary>
        /// カメラシャットアウトのイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">フラグ</param>
        private void cameraShutDownEventHandler(object sender, EventArgs e)
        {
            // 親プロセスと違ったスレッドからのコールだったら。。。。。。。
            if (true == this.InvokeRequired)
            {
                // 親プロセスのスレッドに処理をリクエストする
                this.BeginInvoke(new EventHandler(this.cameraShutDownEventHandler), new object[] { sender, e });
                return;
            }

            // DeviceDisconnected is cleared neither by the timer nor by any other handler here,
            // and as index 0 it takes the label over from every other warning.
            this.warningStatus[(int)Warning.DeviceDisconnected] = true;
            this.updateText();
        }

        /// <summary>
        /// ワーニングを更新する
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">ワーニング</param>
        private void updateWarning( object sender, WarningEventArgs e)
        {
            // 親プロセスと違ったスレッドからのコールだったら。。。。。。。
            if( true == this.InvokeRequired )
            {
                // 親プロセスのスレッドに処理をリクエストする
                this.BeginInvoke(new WarningEventHandler(this.updateWarning), new object[]{ sender, e });
                return;
            }

            // Each known code sets one flag; a code not listed changes no flag but still reaches
            // the text update and timer restart below. Example: code 36097 sets FocusFailed, the
            // label shows its message unless a higher-priority flag is set, and the timer clears
            // it 2 seconds later.
            switch( ( int )e.WarningCode )
            {
                // ビジー
                case 129:
                {
                    this.warningStatus[(int)Warning.Busy] = true;
                }
                break;

                // フォーカスウォーニング
                case 36097:
                {
                    this.warningStatus[(int)Warning.FocusFailed] = true;
                }
                break;

                // カードライトプロテクト
                case 36104:
                {
                    this.warningStatus[(int)Warning.CardWriteProtected] = true;
                }
                break;

				// クロップ
				case 36105:
				{
					// This check keeps the rule that a set flag always has a message: without a
					// Crop entry, updateText's dictionary lookup would throw once Crop became the
					// first set flag.
					if (this.messageMap.ContainsKey(Warning.Crop))
						this.warningStatus[(int)Warning.Crop] = true;
				}
				break;

                // ストロボ
                case 36106:
                {
                    // StrobeBusy can also be set by the strobe-status property; the timer does not
                    // clear it, and only a strobe status other than 2 does.
                    this.warningStatus[(int)Warning.StrobeBusy] = true;
                }
                break;

                // DPP4接続中にStill画像を転送した場合Warningが発生する
                case 65728:
                {
                    this.warningStatus[(int) Warning.ConnectedDPP4] = true;
                }
                break;

                // レリーズ失敗
                case 36098:
                case 36099:
                case 36100:
                case 36101:
                case 36102:
                case 36103:
                case 36107:
                case 36108:
                case 36109:
                case 36110:
                case 36111:
                {
                    // Eleven codes share the ReleaseFailed flag and message, so which of them
                    // arrived is not kept.
                    this.warningStatus[(int)Warning.ReleaseFailed] = true;
                }
                break;

                // カードなし                
                case 65729:
                {
                    this.warningStatus[(int)Warning.NoCard] = true;
                }
                break;

                // モードスイッチ失敗
                case 65732:
                {
                    this.warningStatus[(int)Warning.ModeSwitchFailure] = true;
                }
                break;

                // PreRec on showing warning when performing any useless commends
                case 65733:
                {
                    this.warningStatus[(int)Warning.PreRecOnWarning] = true;
                }
                break;

                // 状態クリア
                case 0:
                {
                    // Code 0 only clears FocusFailed. When FocusFailed is not set, the early
                    // return skips the text update, timer restart and repaint, so a clear code
                    // does not extend the life of other transient warnings.
                    if( false == this.warningStatus[(int)Warning.FocusFailed] )
                    {
                        return;
                    }

                    this.warningStatus[ (int)Warning.FocusFailed ] = false;
                }
                break;
            }

            this.updateText();

            // タイマーの起動
            this.timer.Enabled = false;
            // Disabling and then re-enabling restarts the 2000 ms interval, so timer_Tick clears
            // the transient flags 2 seconds after the last warning event, not the first. Example:
            // warnings at 0 s and 1.5 s are both cleared at 3.5 s.
            this.timer.Enabled = true;

            //　更新
            this.Invalidate();
        }

        /// <summary>
        /// プロパティ値を更新する
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">プロパティデータ</param>
        private void updateValue( object sender, PropertyChangedEventArgs e )
        {
            // Each property branch checks InvokeRequired on its own, so property IDs this class
            // ignores return at once without a BeginInvoke round trip.
            if( PropertyIdSelfTimer == e.PropertyID )
            {
                // 親プロセスと違ったスレッドからのコールだったら。。。。。。。
                if( true == this.InvokeRequired )
                {
                    // 親プロセスのスレッドに処理をリクエストする
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[]{ sender, e });
                    return;
                }

				// When the model supports remote self-timer shooting, this branch leaves SelfTimer
				// and Silent untouched, whatever the value.
				if( false == this.cameraController.CameraModel.IsSupportRemoteSelfTimerShooting )
				{
					uint value = ( uint )e.Data;

					// セルフタイマー
					this.warningStatus[ (int)Warning.SelfTimer ]  = false;
					// Both flags are cleared first so that the value alone decides them. 16, 17 or
					// 7 set SelfTimer; 6 sets Silent only when the cached release type is 0; any
					// other value leaves both off. Example: value 6 with typeOfRelease 1 shows
					// neither.
					this.warningStatus[ (int)Warning.Silent ]     = false;

					// セルフタイマーのチェック
					if( 16 == value || 17 == value || 7 == value )
					{
						// セルフタイマー
						this.warningStatus[ (int)Warning.SelfTimer ]  = true;
					}
					else if( 6 == value && 0 == this.typeOfRelease )
					{
						// サイレント
						this.warningStatus[ (int)Warning.Silent ]     = true;
					}

					// 表示を更新する
					this.updateText();

					//　更新
					this.Invalidate();
				}
			}
            else if( PropertyIdAvailableShots == e.PropertyID )
            {
                // 親プロセスと違ったスレッドからのコールだったら。。。。。。。
                if( true == this.InvokeRequired )
                {
                    // 親プロセスのスレッドに処理をリクエストする
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[]{ sender, e });
                    return;
                }

                // Only a count of 0 raises a warning, and a nonzero count clears both zero-count
                // flags, whichever of them was set.
                uint value = ( uint )e.Data;

                // 撮影可能枚数が0
                if( 0 == value )
                {
                    // Which warning a count of 0 raises depends on the model: AEMode 51 together
                    // with SaveTo 2 selects PMAWarning, and any other combination selects
                    // AvailableShots0.
                    if( 51 == this.cameraController.CameraModel.AEMode && 2 == this.cameraController.CameraModel.SaveTo )
                    {
                        this.warningStatus[ (int)Warning.PMAWarning ]        = true;
                    }
                    else
                    {
                        this.warningStatus[ (int)Warning.AvailableShots0 ]   = true;
                    }
                }
                else
                {
                    this.warningStatus[ (int)Warning.AvailableShots0 ]       = false;
                    this.warningStatus[ (int)Warning.PMAWarning ]            = false;
                }

                // 表示を更新する
                this.updateText();

                //　更新
                this.Invalidate();
            }
            else if( PropertyIdBatteryLevel == e.PropertyID )
            {
                // 親プロセスと違ったスレッドからのコールだったら。。。。。。。
                if( true == this.InvokeRequired )
                {
                    // 親プロセスのスレッドに処理をリクエストする
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[]{ sender, e });
                    return;
                }

                // 更新
                uint value                  = ( uint )e.Data;
                // sender must be the CameraModel itself, since it is cast directly to read
                // BatterySegment; any other sender makes the cast throw.
                CameraModel cameraModel     = ( CameraModel )sender;
                uint batteryThreshold       = 10;

                // Fewer than four battery segments raise the threshold from 10 to 31. Example: a
                // level of 25 sets LowBattery when BatterySegment is 3 (25 < 31), but clears it
                // when BatterySegment is 4 or more (25 >= 10).
                if ( cameraModel.BatterySegment < 4 )
                {
                    batteryThreshold        = 31;
                }

                if ( value < batteryThreshold )
                {
                    this.warningStatus[ (int)Warning.LowBattery ]       = true;
                }
                else
                {
                    this.warningStatus[ (int)Warning.LowBattery ]       = false;
                }

                // 表示を更新する
                this.updateText();

                //　更新
                this.Invalidate();
            }
            else if( PropertyIdBatteryLevelWft == e.PropertyID )
            {
                // 親プロセスと違ったスレッドからのコールだったら。。。。。。。
                if( true == this.InvokeRequired )
                {
                    // 親プロセスのスレッドに処理をリクエストする
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[]{ sender, e });
                    return;
                }

                // 更新
                uint value                  = ( uint )e.Data;
                CameraModel cameraModel     = ( CameraModel )sender;
                uint batteryThreshold       = 10;

                // Same threshold rule as the main battery, but it drives LowBatteryWft, so the two
                // flags rise and clear independently.
                if ( cameraModel.BatterySegment < 4 )
                {
                    batteryThreshold        = 31;
                }

                if ( value < batteryThreshold )
                {
                    this.warningStatus[ (int)Warning.LowBatteryWft ]    = true;
                }
                else
                {
                    this.warningStatus[ (int)Warning.LowBatteryWft ]    = false;
                }

                // 表示を更新する
                this.updateText();

                //　更新
                this.Invalidate();
            }
            else if (PropertyIdMovieMode == e.PropertyID)
            {
                // 親プロセスと違ったスレッドからのコールだったら。。。。。。。
                if (true == this.InvokeRequired)
                {
                    // 親プロセスのスレッドに処理をリクエストする
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[] { sender, e });
                    return;
                }

                //　更新
                CameraModel cameraModel = (CameraModel)sender;
                // Mirror-up is reported only while the model's current TypeOfRelease is 0;
                // otherwise the flag is forced off. The special-property handler applies the same
                // rule, so either event refreshes it.
                this.warningStatus[(int)Warning.MirrorUp] = 0 == cameraModel.TypeOfRelease ? cameraModel.IsMirrorUp : false;

                // 表示を更新する
                this.updateText();
            }
            else if (PropertyIdErrorInfo == e.PropertyID)
            {
                // 親プロセスと違ったスレッドからのコールだったら。。。。。。。
                if (true == this.InvokeRequired)
                {
                    // 親プロセスのスレッドに処理をリクエストする
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[] { sender, e });
                    return;
                }

                // 更新
                uint value = (uint)e.Data;

                // Err No Dispの場合は何もしない
                if (255 == value)
                {
                    // A value of 255 is ignored entirely: the message, the flag and the label all
                    // keep their previous state.
                    return;
                }

                // メッセージを設定
                messageMap[Warning.ErrorNoDisp] = "Err " + value.ToString();

                // 0の場合以外はワーニングを発生させる。
                if (0 != value)
                {
                    // The message is rewritten even for 0, but with the flag cleared it is not
                    // shown. Example: value 12 shows "Err 12" unless a higher-priority flag is
                    // set, and a following 0 clears the flag.
                    this.warningStatus[(int)Warning.ErrorNoDisp] = true;
                }
                else
                {
                    this.warningStatus[(int)Warning.ErrorNoDisp] = false;
                }

                // 表示を更新する
                this.updateText();
            }
            else if(PropertyIdStrobeStatus == e.PropertyID)
            {
                // 親プロセスと違ったスレッドからのコールだったら。。。。。。。
                if (true == this.InvokeRequired)
                {
                    // 親プロセスのスレッドに処理をリクエストする
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[] { sender, e });
                    return;
                }

                // 更新
                uint value = (uint)e.Data;
                
                // Only status 2 sets StrobeBusy; every other value clears it, including a flag
                // that warning code 36106 set.
                if(2 == value)
                {
                    this.warningStatus[(int)Warning.StrobeBusy] = true;
                }
                else
                {
                    this.warningStatus[(int)Warning.StrobeBusy] = false;
                }

                // 表示を更新する
                this.updateText();
            }
        }

        /// <summary>
        /// Handles named special properties; only "mirrorup", compared case-insensitively, is acted
        /// on, and it uses the same mirror-up rule as the movie-mode branch of updateValue.
        /// </summary>
        private void specialPropertyEventHandler( object sender, SpecialPropertyChangedEventArgs e )
        {
            // 親プロセスと違ったスレッドからのコールだったら。。。。。。。
            if (true == this.InvokeRequired)
            {
                // 親プロセスのスレッドに処理をリクエストする
                this.BeginInvoke(new SpecialPropertyChangedEventHandler(this.specialPropertyEventHandler), new object[] { sender, e });
                return;
            }

            if ( 0 == string.Compare( e.SpecialProperty, "mirrorup", true ) )
            {
                //　更新
                CameraModel cameraModel     = ( CameraModel )sender;
                this.warningStatus[(int)Warning.MirrorUp] = ( 0 == cameraModel.TypeOfRelease ) ? cameraModel.IsMirrorUp : false;

                // 表示を更新する
                this.updateText();
            }
        }

        /// <summary>
        /// タイマー制御
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">フラグ</param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // カウンタを止める
            this.timer.Enabled = false;

            // すべてのフラグを失くす。
            this.warningStatus[(int)Warning.Busy] = false;
            // These flags, together with Busy above, are the nine raised by warning codes.
            // Property-driven flags, StrobeBusy, CaptureClosing and DeviceDisconnected keep their
            // state. Clearing Crop touches only the flag array, so it works with or without a Crop
            // message.
            this.warningStatus[(int)Warning.FocusFailed] = false;
            this.warningStatus[(int)Warning.ReleaseFailed] = false;
            this.warningStatus[(int)Warning.CardWriteProtected] = false;
			this.warningStatus[(int)Warning.Crop] = false;
            this.warningStatus[(int)Warning.ConnectedDPP4] = false;
            this.warningStatus[(int)Warning.NoCard] = false;
            this.warningStatus[(int)Warning.ModeSwitchFailure] = false;
            this.warningStatus[(int)Warning.PreRecOnWarning] = false;

            // 表示を更新する
            this.updateText();
        }

        /// <summary>
        /// テキストを更新する
        /// </summary>
        private void updateText()
        {
            // ワーニングを表示する
            for( int i = 0; i < (int)Warning.MaxLength; i++ )
            {
                // ワーニングを発生させているか。。。。。。。
                if( true == this.warningStatus[i])
                {
                    // 文字列テーブルから探す
                    this.label.Text = this.messageMap[ ( Warning )i ];

                    // ループを抜ける
                    break;
                }
            }

            //
            // 通知にも吐き出す 
            //
            if (this.WarningStatusChanged != null)
            {
                // The event fires on every update, whether or not the shown text changed, and
                // listeners read IsWarning to learn the state. When no flag is set the loop finds
                // nothing and the label keeps its last text.
                this.WarningStatusChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel = new System.Windows.Forms.Panel();
            this.label = new CustomControl.AntiAliasLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = 2000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::BellaLin.CaptureResource.EU_1OLC_WARN;
            this.pictureBox1.Location = new System.Drawing.Point(5, 22);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 22);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.panel_Click);
            // 
            // panel
            // 
            this.panel.BackgroundImage = global::BellaLin.CaptureResource.EU_1OLC_WARN_PANEL;
            this.panel.Controls.Add(this.pictureBox1);
            this.panel.Controls.Add(this.label);
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(161, 66);
            this.panel.TabIndex = 3;
            this.panel.Click += new System.EventHandler(this.panel_Click);
            // 
            // label
            // 
            this.label.BackColor = System.Drawing.Color.Transparent;
            this.label.ForeColor = System.Drawing.Color.Red;
            this.label.Location = new System.Drawing.Point(33, 10);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(125, 49);
            this.label.TabIndex = 1;
            this.label.Text = "text";
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label.UseCompatibleTextRendering = true;
            this.label.Click += new System.EventHandler(this.panel_Click);
            // 
            // OLCWarning
            // 
            this.BackColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 15 ) ) ) ), ( ( int )( ( ( byte )( 15 ) ) ) ), ( ( int )( ( ( byte )( 15 ) ) ) ) );
            this.Controls.Add(this.panel);
            this.Name = "OLCWarning";
            this.Size = new System.Drawing.Size(161, 66);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Panelがクリックされたときのイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void panel_Click( object sender, EventArgs e)
        {
            // 親にイベント通知
            this.OnClick( e );
        }
    }
}
