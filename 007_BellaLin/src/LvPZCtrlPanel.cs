/*
 * Hosts the power-zoom controls for live view on two tabs, a slide panel and a button-style speed
 * panel, and turns their drive, speed and limit-switch events into camera commands through the
 * CameraController. Camera model events (zoom status, EVF frames carrying the zoom position,
 * property changes) are moved onto the UI thread with BeginInvoke and refresh the enabled state,
 * the PZ/MZ switch labels, the position indicator and the alert text. Methods that reach the
 * camera dereference cameraController without a null check, so setCameraController with a non-null
 * controller must come first. The chosen tab is saved in AppSettings and decides which panel is
 * initialized; closePanel detaches the camera model handlers.
 */
using System;
using System.Windows.Forms;

namespace BellaLin {

	public partial class LvPZCtrlPanel : UserControl {
		CameraController cameraController;
		/// <summary>
		/// Last drive value received from a panel. Zero counts as no drive: it gets no limit bit,
		/// changeLimitSw does not re-send it, and updateControlState resets it to zero when the
		/// controls are disabled.
		/// </summary>
		int direction = 0;
        /// <summary>
        /// Limit switch state; while true, each non-zero drive command has bit 16 ORed in.
        /// </summary>
        bool isLimitSlow = false;
        /// <summary>
        /// Active panel; its integer value is the pza_tab page index (see PZCtrlMode).
        /// </summary>
        PZCtrlMode mode;

		public LvPZCtrlPanel() {
			InitializeComponent();

			// Each state list has two entries, and both are overwritten with the same resource
			// bitmap, so the two tabs differ only by their state image.
			this.imagePZATabFocused.Images[0] = LiveViewResource.EU_PZA_BTN_C;
			this.imagePZATabFocused.Images[1] = LiveViewResource.EU_PZA_BTN_C;
			this.imagePZATabNormal.Images[0] = LiveViewResource.EU_PZA_BTN_N;
			this.imagePZATabNormal.Images[1] = LiveViewResource.EU_PZA_BTN_N;
			this.imagePZATabSelected.Images[0] = LiveViewResource.EU_PZA_BTN_S;
			this.imagePZATabSelected.Images[1] = LiveViewResource.EU_PZA_BTN_S;
			this.imagePZATabDisabled.Images[0] = LiveViewResource.EU_PZA_BTN_D;
			this.imagePZATabDisabled.Images[1] = LiveViewResource.EU_PZA_BTN_D;

			label_alert_mz.Text = StringTable.MSG_PZA_ERR_MZ;
            // The saved mode is only applied to the tab control later, in setCameraController.
            mode = AppSettings.Default.PZSlideMode ? PZCtrlMode.SET_SLIDE : PZCtrlMode.SET_BTN;
		}

		/// <summary>
		/// With null it only stores null. Each call with a controller subscribes every handler
		/// again, so calling it twice with one model delivers each event twice.
		/// </summary>
		public void setCameraController(CameraController cameraController) {
			this.cameraController = cameraController;
			if( this.cameraController != null ) {
				// イベント登録
				this.cameraController.CameraModel.PowerZoomInfoChanged +=
						new StateEventHandler( pzInfoChanged );
				this.cameraController.CameraModel.EvfImageCreated +=
						new EvfImageEventHandler( pzPositionChanged );
				this.cameraController.CameraModel.PropertyChanged +=
						new PropertyChangedEventHandler( propertyChanged );
				this.cameraController.CameraModel.PropertyDescChanged +=
						new PropertyDescChangedEventHandler( pzSpeedDescChanged );

				// カメラ情報取得
				this.cameraController.actionPerformed( "getproperty", new PropertyChangedEventArgs(
						EDSDKLib.EDSDK.PropID_PowerZoomSpeed, 0 ) );
				this.cameraController.actionPerformed( "getpropertyDesc", new PropertyDescChangedEventArgs(
						EDSDKLib.EDSDK.PropID_PowerZoomSpeed ) );

				// 速度・位置情報設定
				speedSetPanel.setCameraController( cameraController );
				slideSetPanel.setCameraController(cameraController);

				speedSetPanel.drivingChanged += new PZActionEventHandler( drivePowerZoom );
				speedSetPanel.speedChanged += new PZActionEventHandler( setPowerZoomSpeed );
                speedSetPanel.limitStateChanged += new StateEventHandler(changeLimitSw);

                slideSetPanel.drivingChanged += new PZActionEventHandler(drivePowerZoom);
			    slideSetPanel.speedChanged += new PZActionEventHandler(setPowerZoomSpeed);
                slideSetPanel.limitStateChanged += new StateEventHandler(changeLimitSw);

				// updateModeCtrl runs again below, after isLimitSlow is read, so the active
				// panel's switch shows the current status whether or not this assignment raised
				// SelectedIndexChanged.
				pza_tab.SelectedIndex = (int)mode;

				// 画面状態設定
                isLimitSlow = PowerZoomStatus.LimitOn(cameraController.CameraModel.PowerZoomStatus);
				updateModeCtrl();
				updateControlState();
			}
		}

		/// <summary>
		/// 拡張キーイベントを受け付け可能かを判定する
		/// </summary>
		/// <returns>外部キーイベントを受け付け可能か</returns>
		public bool isAcceptExternKeyEvent() {
            // A child's Visible is false while its tab page is not shown, so external keys are
            // accepted only in button mode.
            return speedSetPanel.Visible;
		}

		/// <summary>
		/// 拡張キーイベントからキー入力（キー押下時）
		/// </summary>
		/// <remarks>別スレッドからのInvoke禁止</remarks>
		public void ExternKeyDown(object sender, KeyEventArgs e) {
            if( speedSetPanel.Visible ) {
                speedSetPanel.ExternKeyDown(sender, e);
            }
		}

		/// <summary>
		/// 拡張キーイベントからキー入力（キー解放時）
		/// </summary>
		/// <remarks>別スレッドからのInvoke禁止</remarks>
        public void ExternKeyUp(object sender, KeyEventArgs e)
        {
            if (speedSetPanel.Visible == true) {
                speedSetPanel.ExternKeyUp(sender, e);
            }
		}

		/// <return>操作中か</return>
		public bool isOperating() {
            // Only the panel of the current mode is asked.
            if (mode == PZCtrlMode.SET_SLIDE) {
				return slideSetPanel.isOperating();
            }
            return speedSetPanel.isOperating();
		}

		/// <return>速度ComboBoxにフォーカスがあるか</return>
        public bool isSpeedComboBoxFocused()
        {
            // Only the button panel has a speed ComboBox, so slide mode always answers false.
            if (mode == PZCtrlMode.SET_BTN) {
                return speedSetPanel.isSpeedComboBoxFocused();
            }
            return false;
        }

		/// <summary>
        /// 非アクティブになったことを通知する
        /// </summary>
        public void informDeactive()
        {
            // キー操作
            if (speedSetPanel.isOperating()) {
				// Only the button panel has key-driven operation, so it is stopped on deactivation
				// whatever the mode.
				speedSetPanel.stopKeyAction();
            }
		}

		private void updateControlState() {
            uint state = cameraController.CameraModel.PowerZoomStatus;
            bool isDigitalZoom = false;
            // ulong.MaxValue is handled as "no extended parameter", which falls back to MovieParam
            // for the digital-zoom check.
            if (cameraController.CameraModel.MovieParamEx != ulong.MaxValue)
            {
                isDigitalZoom = LiveViewMovieFuncSettingEx.isDigitalZoom_MovieParamEx(cameraController.CameraModel.EvfMode,
                                                                                      cameraController.CameraModel.MovieParamEx);
            }
            else {
                isDigitalZoom = LiveViewMovieFuncSettingEx.isDigitalZoom(cameraController.CameraModel.EvfMode,
                                                                         cameraController.CameraModel.MovieParam);
            }
            // Controls are usable only when the status reports Enable and movie digital zoom is
            // off.
            bool isEnable = PowerZoomStatus.Enable(state) && !isDigitalZoom;

            speedSetPanel.Enabled = isEnable;
            slideSetPanel.Enabled = isEnable;
            pza_tab.Enabled = isEnable;

			// The area is set even when the panel is about to be hidden, so it is current when
			// shown again.
			lvPZPositionPanel.setArea(PowerZoomStatus.CurrentArea(state));
            lvPZPositionPanel.Visible = isEnable;

			updatePzSwState(state, isDigitalZoom);
			updateMessage(state, isDigitalZoom);
			if (!isEnable) {
				// Clearing direction keeps changeLimitSw from re-sending a stale drive after the
				// controls come back.
				direction = 0;
			}
		}

		private void updatePzSwState( uint pzState, bool isDisitalZoom ) {
			bool isPZmode = PowerZoomStatus.PowerMode(pzState);
            // Switch labels show only when unlocked, battery is sufficient, temperature is not
            // high, and digital zoom is off or the camera is in MZ mode. Example: PZ mode with
            // digital zoom hides all three; MZ mode with digital zoom shows them with only the MZ
            // label enabled.
            bool isSwEnable = PowerZoomStatus.Unclocked(pzState)
                   && PowerZoomStatus.Battery(pzState)
                   && !PowerZoomStatus.IsHighTemperture(pzState)
                   && (!PowerZoomStatus.PowerMode(pzState) || !isDisitalZoom);
            label_sw_pz.Enabled = isPZmode;
            label_sw_mz.Enabled = !isPZmode;
			label_sw_mz.Visible = isSwEnable;
			label_sw_pz.Visible = isSwEnable;
			label_sw_divider.Visible = isSwEnable;
		}

		private void updateMessage(uint pzState, bool isDigitalZoom) {
			uint state = cameraController.CameraModel.PowerZoomStatus;
            // Branch order sets priority and the first match wins: with low battery and high
            // temperature, only the battery message shows. If no branch matches, the alert
            // controls keep their previous state.
            if (PowerZoomStatus.Enable(state) && !isDigitalZoom &&
                !PowerZoomStatus.IsMidTemperture(state)) {
				// PZモード有効時
				img_alert.Visible = false;

				label_alert_1.Visible = false;
				label_alert_2.Visible = false;
				label_alert_mz.Visible = false;
			} else if( !PowerZoomStatus.Battery(state) ) {
				// 装着不可（バッテリー残量）
				img_alert.Visible = true;

				label_alert_1.Text = StringTable.MSG_PZA_ERR_DISABLE;
				label_alert_1.Visible = true;
				label_alert_2.Text = StringTable.MSG_PZA_ERR_INVALID_FIT;
				label_alert_2.Visible = true;
				label_alert_mz.Visible = false;
			} else if( PowerZoomStatus.IsHighTemperture(state) ) {
				// 装着不可（カメラ高温）
				img_alert.Visible = true;

				label_alert_1.Text = StringTable.MSG_PZA_ERR_DISABLE;
				label_alert_1.Visible = true;
				label_alert_2.Text = StringTable.MSG_PZA_ERR_TEMP_HIGH;
				label_alert_2.Visible = true;
				label_alert_mz.Visible = false;
			} else if( !PowerZoomStatus.Unclocked(state) ) {
				// 装着不可（ロック機能設定中）
				img_alert.Visible = true;

				label_alert_1.Text = StringTable.MSG_PZA_ERR_DISABLE;
				label_alert_1.Visible = true;
				label_alert_2.Text = StringTable.MSG_PZA_ERR_ZOOMLOCK;
				label_alert_2.Visible = true;
				label_alert_mz.Visible = false;
			} else if( !PowerZoomStatus.PowerMode(state) ) {
				// 装着時にMZモードの場合は装着不可の表示をしない
				img_alert.Visible = false;

				label_alert_1.Visible = false;
				label_alert_2.Visible = false;
				label_alert_mz.Visible = true;
			} else if( isDigitalZoom ) {
				// 装着不可（動画デジタルズーム設定中）
				img_alert.Visible = true;

				label_alert_1.Text = StringTable.MSG_PZA_ERR_DISABLE;
				label_alert_1.Visible = true;
				label_alert_2.Text = StringTable.MSG_PZA_ERR_DIGITAL_ZOOM;
				label_alert_2.Visible = true;
				label_alert_mz.Visible = false;
			} else if( PowerZoomStatus.IsMidTemperture(state) ) {
				// カメラ高温アラート
				img_alert.Visible = true;

				label_alert_1.Text = StringTable.MSG_PZA_ERR_TEMP_MIDDLE;
				label_alert_1.Visible = true;
				label_alert_2.Visible = false;
				label_alert_mz.Visible = false;
			}
		}

		private void pzInfoChanged( object sender, StateEventArgs e ) {
            if( InvokeRequired ) {
                // BeginInvoke queues the call without blocking the camera event thread.
                BeginInvoke( new StateEventHandler( pzInfoChanged ), new object[] { sender, e } );
                return;
            }
			this.updateControlState();
		}

		private void pzPositionChanged( object sender, EvfImageEventArgs e ) {
            if( InvokeRequired ) {
                BeginInvoke( new EvfImageEventHandler( pzPositionChanged ), new object[] { sender, e } );
                return;
            }

			// The three position values from the EVF frame are passed on in order.
			lvPZPositionPanel.updatePosition(e.PowerZoomPosition[0],
					e.PowerZoomPosition[1], e.PowerZoomPosition[2]);
		}

		private void propertyChanged( object sender, PropertyChangedEventArgs e ) {
			// Only these two property IDs refresh the state; all others return at once without
			// marshalling.
			switch( e.PropertyID ) {
				case EDSDKLib.EDSDK.PropID_Evf_AFMode:
				case 16778275u:
					if( InvokeRequired ) {
						BeginInvoke( new PropertyChangedEventHandler( propertyChanged ),
								new object[] { sender, e } );
						return;
					}
					this.updateControlState();
					break;
			}
		}

		private void pzSpeedDescChanged( object sender, PropertyDescChangedEventArgs e ) {
			switch( e.PropertyID ) {
				case EDSDKLib.EDSDK.PropID_PowerZoomSpeed:
					if( InvokeRequired ) {
						BeginInvoke( new PropertyDescChangedEventHandler( pzSpeedDescChanged ),
								new object[] { sender, e } );
						return;
					}
					break;
			}
		}

		/// <summary>
		/// The event argument is cast to PZActionEventArgs, so any other EventArgs type throws
		/// InvalidCastException.
		/// </summary>
		public void drivePowerZoom( object sender, System.EventArgs e ) {
			// Direction is stored before the Enable check, so a request made while disabled is
			// still remembered.
			this.direction = ( (PZActionEventArgs)e ).data;

			if( !PowerZoomStatus.Enable( cameraController.CameraModel.PowerZoomStatus ) ) {
				return;
			}

			int para = this.direction;

			// Example: direction 2 with the limit on sends 18; direction 0 always sends 0, never
			// carrying the bit.
			if( this.isLimitSlow && this.direction != 0 ) {
				para |= 16;
			}

			cameraController.actionPerformed( "SendCommand", new SendCommandEventArgs(
                    269u, para ),
					new System.AsyncCallback( updateCommandDisp ) );
		}

		public void setPowerZoomSpeed( object sender, PZActionEventArgs e ) {
			if( !PowerZoomStatus.Enable( cameraController.CameraModel.PowerZoomStatus ) ) {
				return;
			}

			// The new speed goes out as a 4-byte property value; rollbackSpeed receives the
			// result.
			cameraController.actionPerformed( "setproperty", new PropertyChangedEventArgs(
					EDSDKLib.EDSDK.PropID_PowerZoomSpeed, 0, 4, e.data ),
					new System.AsyncCallback( rollbackSpeed ) );
        }

		private void rollbackSpeed( IAsyncResult ar ) {
			if( this.InvokeRequired ) {
				this.BeginInvoke( new System.AsyncCallback( rollbackSpeed ), new object[] {
						ar
				} );
				return;
			}

            // A non-zero result makes the speed panel redraw from the model's PowerZoomSpeed,
            // undoing the value the user picked; the slide panel is not refreshed here.
            if (Convert.ToUInt32(ar.AsyncState) != 0u)
            {
                if (this.speedSetPanel.Visible) {
                    this.speedSetPanel.updateSpeedLevel(
                            cameraController.CameraModel.PowerZoomSpeed, true);
                }
			}
		}

		public void updateCommandDisp( IAsyncResult ar ) {
			if( this.InvokeRequired ) {
				this.BeginInvoke( new System.AsyncCallback( updateCommandDisp ), new object[] {
						ar
				} );
				return;
			}

            UInt32 errorID = Convert.ToUInt32(ar.AsyncState);
        }

        private void changeLimitSw(object sender, StateEventArgs e) {
            // Only state 1 turns the limit on; every other value turns it off.
            this.isLimitSlow = e.State == 1u;

            // A drive in progress is re-sent so the new limit bit applies at once; e.g. direction
            // 1 with the limit switched on re-sends 17.
            if (this.direction != 0) {
                drivePowerZoom(this, new PZActionEventArgs(this.direction));
            }
        }

		/**
		 * Panel終了処理.
		 */
		public void closePanel() {
			// With no controller nothing happens. Removing newly built delegates works because C#
			// delegates with the same target and method compare equal.
			if( cameraController != null ) {
                speedSetPanel.finalizeCtrlState();
                slideSetPanel.finalizeCtrlState();
				cameraController.CameraModel.PowerZoomInfoChanged -= new StateEventHandler( pzInfoChanged );
				cameraController.CameraModel.EvfImageCreated -= new EvfImageEventHandler( pzPositionChanged );
				cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler( propertyChanged );
				cameraController.CameraModel.PropertyDescChanged -= new PropertyDescChangedEventHandler( pzSpeedDescChanged );
			}
		}

        /// <summary>
        /// The inactive panel is finalized before the active one is initialized and given the limit
        /// state, so only one panel is live.
        /// </summary>
        private void updateModeCtrl() {
            if (mode == PZCtrlMode.SET_BTN) {
                this.slideSetPanel.finalizeCtrlState();

                this.speedSetPanel.initializeCtrlState();
                this.speedSetPanel.setSwState(isLimitSlow);
            } else {
                this.speedSetPanel.finalizeCtrlState();

                this.slideSetPanel.initializeCtrlState();
                this.slideSetPanel.setSwState(isLimitSlow);
            }
        }

        /// <summary>選択中のタブが変化する時のイベント</summary>
        private void pza_tab_SelectedIndexChanged(object sender, EventArgs e) {
            // The mode is read from SelectedIndex, whose page order matches PZCtrlMode; the mode is
            // saved at once so the next panel starts in it.
            this.mode = (PZCtrlMode)pza_tab.SelectedIndex;

		    AppSettings.Default.PZSlideMode = this.mode == PZCtrlMode.SET_SLIDE;
		    AppSettings.Default.Save();

			this.updateModeCtrl();
		}

        /// <summary>タブのアイテムが選択解除される時の前処理</summary>
        private void pza_tab_Deselecting( object sender, TabControlCancelEventArgs e ) {
            // Refusing the tab change during an operation keeps mode, and so isOperating, on the
            // panel that is driving.
            if( this.isOperating() ) {
                e.Cancel = true;
                return ;
            }
        }

        /// <summary>
        /// Values match the pza_tab page order: tab_changable (slide panel) is added first as index
        /// 0, tab_uniform (speed panel) second as index 1.
        /// </summary>
        private enum PZCtrlMode {
            SET_SLIDE = 0,
            SET_BTN = 1,
        }
	}

	/// <summary>
	/// data carries a drive value from drivingChanged or a speed value from speedChanged, depending
	/// on the event that raised it.
	/// </summary>
	public class PZActionEventArgs : System.EventArgs {
		public int data;
		public PZActionEventArgs(int data) {
			this.data = data;
		}
	}
}
