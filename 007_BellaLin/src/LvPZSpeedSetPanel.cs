/*
 * Drives a power zoom from the Wide/Tele buttons, the T/W keys and Enter, and picks its speed from
 * a combo box filled with the camera's allowed values. Mouse, key and Enter input all go through
 * requestBtnAction, which records the operator and direction, swaps button images, enables or
 * disables buttons from the lens area, and raises drivingChanged with 1 for wide, 2 for tele or 0
 * for stop. Camera model events, marshalled to the UI thread, keep the buttons and the speed list
 * current. setCameraController must run before initializeCtrlState; finalizeCtrlState stops any
 * drive and unsubscribes.
 */
using EDSDKLib;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    ///  パワーズーム駆動に関するユーザコントロール
    /// </summary>
    public partial class LvPZSpeedSetPanel : UserControl
    {
        #region プロパティ
        // カメラコントローラ
        private CameraController cameraController;

        // ボタン操作状況
        private int direction = 0;
        /// <summary>
        /// Which input started the current drive, NONE when idle; direction beside it holds 0
        /// (stopped), 1 (wide) or 2 (tele).
        /// </summary>
        private OPERATOR oprt = OPERATOR.NONE;

        // パワーズーム駆動速度のプロパティID
        private const uint PROPID_PZ_SPEED = 0x00000444;

        /// <summary>ボタン操作の種類</summary>
        private enum OPERATOR
        {
            /// <summary>
            /// MOUSE ends on mouse-up, TW_KEY on release of the same T or W key, and ENTER_KEY on
            /// release of Enter while a drive button has focus.
            /// </summary>
            NONE = 0x00,
            MOUSE = 0x01,
            TW_KEY = 0x02,
            ENTER_KEY = 0x03,
        }

        #region ボタンロック状態
        /// <summary>
        /// Set from a T or W key-down until its key-up, so key auto-repeat cannot restart a drive
        /// and isOperating stays true while a key is held.
        /// </summary>
        private bool isTKeyLock = false;
        private bool isWKeyLock = false;
        #endregion
        #endregion

        /// <summary>
        /// Win32 call that releases mouse capture held by a window of this thread; updateBtnEnable
        /// uses it while the lens is between the ends.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        private static extern bool ReleaseCapture();

        #region イベントハンドラ
        /// <summary>
        /// Wide/Teleボタン操作イベント
        /// </summary>
        public event PZActionEventHandler drivingChanged;

        /// <summary>
        /// 駆動速度変更イベント
        /// </summary>
        public event PZActionEventHandler speedChanged;

        /// <summary>
        /// ｽｰﾊﾟｰ低速変更イベント
        /// </summary>
        public event StateEventHandler limitStateChanged;
        #endregion

        #region コンストラクタ
        public LvPZSpeedSetPanel()
        {
            InitializeComponent();

            // Relays the inner lvPZlimitSwBtn switch to limitStateChanged through swChanged.
            lvPZlimitSwBtn.swChanged += new StateEventHandler(swChanged);
        }
        #endregion

        #region public関数
        /// <summary>
        ///  カメラコントローラを設定する。
        /// </summary>
        /// <param name="cameraController">カメラコントローラ</param>
        public void setCameraController(CameraController cameraController)
        {
            // Needed before initializeCtrlState, finalizeCtrlState or any drive request, all of
            // which dereference it without a null check.
            this.cameraController = cameraController;
        }

        /// <summary>
        ///  コントロールの表示状態を決める。
        /// </summary>
        public void initializeCtrlState()
        {
            cameraController.CameraModel.PowerZoomInfoChanged += new StateEventHandler(pzInfoChanged);
            cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(pzSpeedChanged);
            cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(pzSpeedDescChanged);

            // Pulls the current status and speed descriptor once, since the subscriptions above
            // only deliver later changes.
            pzInfoChanged(this, new StateEventArgs(cameraController.CameraModel.PowerZoomStatus));
            updateSpeedDescList(cameraController.CameraModel.PowerZoomSpeedDesc);
        }

        /// <summary>
        ///  終了処理
        /// </summary>
        public void finalizeCtrlState()
        {
            // A drive in progress is stopped first, so listeners get drivingChanged(0) before
            // teardown.
            if (oprt != OPERATOR.NONE)
            {
                requestBtnAction(oprt, 0);
            }
            // Clearing the selection first makes SelectedIndexChanged see a null item and return,
            // so nothing is sent or saved.
            comboBox.SelectedItem = null;
            comboBox.Items.Clear();

            // Removing a newly created delegate works because delegates with the same target and
            // method compare equal.
            cameraController.CameraModel.PowerZoomInfoChanged -= new StateEventHandler(pzInfoChanged);
            cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(pzSpeedChanged);
            cameraController.CameraModel.PropertyDescChanged -= new PropertyDescChangedEventHandler(pzSpeedDescChanged);
        }

        /// <summary>
        ///  現在設定可能な速度を確認する
        /// </summary>
        private void updateSpeedDescList(EDSDK.EdsPropertyDesc desc)
        {
            // An empty descriptor empties the list; later updateSpeedLevel calls then return early
            // because Count is 0.
            if (desc.NumElements <= 0)
            {
                comboBox.Items.Clear();
                return;
            }

            int[] descArr = desc.PropDesc;
            bool isChanged = false;

            // 項目数に差異がある場合の処理
            if (desc.NumElements != comboBox.Items.Count)
            {
                // A different count rebuilds the list in reverse: PropDesc {10, 20, 30} becomes
                // items 30, 20, 10, so the last item is PropDesc[0].
                comboBox.Items.Clear();
                isChanged = true;

                // 列挙された値と表示内容の順序を揃えるために列挙時と逆順に格納する
                for (int i = (desc.NumElements - 1); 0 <= i; i--)
                {
                    comboBox.Items.Add(descArr[i]);
                }
            }
            // 項目数に差異が無い場合の処理
            else
            {
                // 列挙された値と表示内容の順序を揃えるための比較
                for (int i = (desc.NumElements - 1); 0 <= i; i--)
                {
                    // Same count: PropDesc[i] is compared with the reversed position N-1-i, and
                    // only mismatching items are overwritten.
                    if (descArr[i] != (int)comboBox.Items[(desc.NumElements - 1) - i])
                    {
                        isChanged = true;
                        comboBox.Items[(desc.NumElements - 1) - i] = descArr[i];
                    }
                }
            }

            // 表示内容が変わった場合の処理
            if (isChanged)
            {
                // Any change reapplies the saved or fallback speed, which may select an item and
                // raise speedChanged.
                if (comboBox.Items.Count > 0)
                {
                    setDefaultSpeed();
                }

                // リストが表示中の場合は閉じる
                if (comboBox.DroppedDown)
                {
                    // Closes an open drop-down after its items changed.
                    comboBox.DroppedDown = false;
                }
            }
        }

        /// <summary>
        ///  駆動速度を更新する。
        /// </summary>
        /// <param name="speed">駆動速度</param>
        /// <param name="isErrRollback">ロールバックフラグ</param>
        public void updateSpeedLevel(uint speed, bool isErrRollback)
        {
            // Displays the camera's reported speed in the combo box without sending it back out.
            int tmpSpeed = (int)speed;
            //取りうる値の情報を持っていない場合は変更不要
            if (comboBox.Items.Count == 0)
            {
                // No descriptor yet, so there is nothing to match against.
                return;
            }
            //通知された値に該当項目が無い
            if (!comboBox.Items.Contains(tmpSpeed))
            {
                //エラーを起因としたロールバック以外は駆動速度の設定変更
                if (!isErrRollback)
                {
                    //設定値から直近の値に強制変更
                    setDefaultSpeed();
                    return;
                }
                //設定値の変更に失敗した場合はアプリ側の現在設定値を取得し設定し直す
                else
                {
                    // After a failed change, falls back to the last item, which is PropDesc[0]
                    // because of the reversed order.
                    tmpSpeed = (int)comboBox.Items[comboBox.Items.Count - 1];
                }
            }

            // The handler is detached around the assignment so showing the reported value raises
            // neither drivingChanged nor speedChanged, and the camera's own value is not echoed
            // back and saved.
            comboBox.SelectedIndexChanged -= new System.EventHandler(comboBox_SelectedIndexChanged);
            comboBox.SelectedItem = tmpSpeed;          // 速度設定コンボボックスに表示
            comboBox.SelectedIndexChanged += new System.EventHandler(comboBox_SelectedIndexChanged);
        }

        /// <summary>
        ///  キーDown時の処理を行う
        /// </summary>
        public void ExternKeyDown(object sender, KeyEventArgs e)
        {
            // Any drive already running, whatever started it, blocks a new one.
            if (oprt != OPERATOR.NONE)
            {
                return;
            }

            // T drives tele (2) and W drives wide (1), each only when its button is enabled and
            // its key is not already held; focus moves to the matching button.
            switch (e.KeyValue)
            {
                case 'T':
                case 't':
                    if (btn_tele.Enabled && !isTKeyLock)
                    {
                        isTKeyLock = true;
                        btn_tele.Focus();
                        requestBtnAction(OPERATOR.TW_KEY, 2);
                    }
                    break;
                case 'W':
                case 'w':
                    if (btn_wide.Enabled && !isWKeyLock)
                    {
                        isWKeyLock = true;
                        btn_wide.Focus();
                        requestBtnAction(OPERATOR.TW_KEY, 1);
                    }
                    break;
                default:
                    // Enter drives toward whichever drive button has focus; with neither focused
                    // it does nothing.
                    if (e.KeyCode == Keys.Enter)
                    {
                        if (btn_tele.Focused)
                        {
                            requestBtnAction(OPERATOR.ENTER_KEY, 2);
                        }
                        else if (btn_wide.Focused)
                        {
                            requestBtnAction(OPERATOR.ENTER_KEY, 1);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        ///  キーUp時の処理を行う
        /// </summary>
        public void ExternKeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                case 'T':
                case 't':
                    // Releasing a key always clears its lock but stops only a drive that key
                    // started: W released during a T tele drive leaves tele running.
                    isTKeyLock = false;
                    if (oprt == OPERATOR.TW_KEY && direction == 2)
                    {
                        requestBtnAction(OPERATOR.TW_KEY, 0);
                    }
                    break;
                case 'W':
                case 'w':
                    isWKeyLock = false;
                    if (oprt == OPERATOR.TW_KEY && direction == 1)
                    {
                        requestBtnAction(OPERATOR.TW_KEY, 0);
                    }
                    break;
            }

            // Enter release stops an Enter drive only while a drive button still has focus;
            // otherwise it runs until stopKeyAction, finalizeCtrlState or reaching an end stops
            // it.
            if (oprt == OPERATOR.ENTER_KEY && e.KeyCode == Keys.Enter)
            {
                if (btn_tele.Focused || btn_wide.Focused)
                {
                    requestBtnAction(OPERATOR.ENTER_KEY, 0);
                }
            }
        }

        /// <summary>
        ///  driving操作中や自身が動作中か判別
        /// </summary>
        public bool isOperating()
        {
            // True while any drive runs or a T/W key is still held, even after reaching an end
            // stopped the drive.
            if (isKeyLocked() || oprt != OPERATOR.NONE)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// キー操作の受付を停止
        /// </summary>
        public void stopKeyAction()
        {
            // Ends only key-started drives; a mouse drive continues until mouse-up.
            if (oprt == OPERATOR.ENTER_KEY || oprt == OPERATOR.TW_KEY)
            {
                requestBtnAction(oprt, 0);
            }
        }

        /// <summary>
        /// 速度を選択するコンボボックスにフォーカス中か判別
        /// </summary>
        public bool isSpeedComboBoxFocused()
        {
            return comboBox.Focused;
        }
        #endregion

        #region 内部処理
        /// <summary>
        ///  キーロック中か判別
        /// </summary>
        private bool isKeyLocked()
        {
            return (isTKeyLock || isWKeyLock);
        }

        /// <summary>
        ///  ボタンのEnable状態を描画状態に応じて変更する。
        /// </summary>
        /// <param name="currentArea">描画範囲</param>
        private void updateBtnEnable(PowerZoomStatus.PZArea currentArea)
        {
            // At the tele end only wide is pressable; a running tele drive is stopped, and
            // requestBtnAction(NONE, 0) raises drivingChanged(0) and re-enters here with direction
            // 0, landing in this branch without further recursion.
            if (currentArea == PowerZoomStatus.PZArea.END_TELE)
            {
                btn_tele.Enabled = false;
                btn_wide.Enabled = true;

                // Teleへの駆動中にTele端へ到達した場合
                if (direction == 2)
                {
                    resetOperateState();
                    requestBtnAction(OPERATOR.NONE, 0);
                }
            }
            else if (currentArea == PowerZoomStatus.PZArea.END_WIDE)
            {
                // The wide end mirrors the tele case.
                btn_tele.Enabled = true;
                btn_wide.Enabled = false;

                // Wideへの駆動中にWide端へ到達した場合
                if (direction == 1)
                {
                    resetOperateState();
                    requestBtnAction(OPERATOR.NONE, 0);
                }
            }
            else
            {
                // Between the ends, capture is released and the opposite button is disabled while
                // driving: direction 1 disables tele, 2 disables wide, 0 enables both.
                ReleaseCapture();

                btn_tele.Enabled = (direction != 1);
                btn_wide.Enabled = (direction != 2);
            }
        }

        /// <summary>
        ///  ボタンのタブを移動中に変える。其の上で駆動リクエストを通知する。
        /// </summary>
        /// <param name="inOperator">ボタン操作の種類</param>
        /// <param name="inDirection">ボタン操作の方向</param>
        private void requestBtnAction(OPERATOR inOperator, int inDirection)
        {
            // 操作方法の更新
            oprt = (inDirection == 0) ? OPERATOR.NONE : inOperator;

            // 駆動方向の更新
            direction = inDirection;

            // ボタンの画像更新
            changeBtnImage(inDirection);

            // 他ボタンを操作不能に。端到達なら有効ボタンを操作不能に。
            updateBtnEnable(PowerZoomStatus.CurrentArea(cameraController.CameraModel.PowerZoomStatus));

            // 域開始/停止イベントの通知
            if (null != drivingChanged)
            {
                // Every start and stop passes here, so listeners get 1, 2 or 0; oprt and direction
                // are set before updateBtnEnable above because it reads direction to choose which
                // button to disable.
                drivingChanged(this, new PZActionEventArgs(inDirection));
            }
        }

        /// <summary>
        ///  操作の状態を初期化する。
        /// </summary>
        private void resetOperateState()
        {
            // Clears state without raising drivingChanged; callers needing a stop notice call
            // requestBtnAction afterwards.
            direction = 0;
            oprt = OPERATOR.NONE;
        }

        /// <summary>
        ///  駆動速度を変える。
        /// </summary>
        private void setDefaultSpeed()
        {
            //直近の駆動速度を取得
            uint speedValue = AppSettings.Default.PZsetSpeedLv;

            //アプリからの設定不要（アプリ側では値を認識している）の場合
            if (speedValue == cameraController.CameraModel.PowerZoomSpeed && comboBox.Items.Contains((int)speedValue))
            {
                // Saved speed already equals the camera's and is listed, so it is only displayed,
                // with events suppressed inside updateSpeedLevel.
                updateSpeedLevel(cameraController.CameraModel.PowerZoomSpeed, false);
            }
            //値の設定が必要な場合
            else
            {
                if (comboBox.Items.Contains((int)speedValue))
                {
                    // Selecting here raises SelectedIndexChanged when the index changes, which
                    // announces a stop, saves the value and raises speedChanged.
                    comboBox.SelectedItem = (int)speedValue;
                }
                else
                {
                    // Saved speed not offered: falls back to the last item, PropDesc[0]; for
                    // example saved 40 with items 30, 20, 10 selects 10.
                    comboBox.SelectedItem = comboBox.Items[comboBox.Items.Count - 1];
                }
            }
        }

        /// <summary>
        ///  方向に応じた操作アイコン画像に変更する。
        /// </summary>
        /// <param name="inDirection">ボタン操作の方向</param>
        private void changeBtnImage(int inDirection)
        {
            // While driving, the active button's focused image becomes its clicked image; stopping
            // restores both focused images.
            switch (inDirection)
            {
                case 1:
                    btn_wide.ImageFocused = LiveViewResource.EU_PZA_BTN_WIDE_C;
                    break;

                case 2:
                    btn_tele.ImageFocused = LiveViewResource.EU_PZA_BTN_TELE_C;
                    break;

                default:
                    btn_wide.ImageFocused = LiveViewResource.EU_PZA_BTN_WIDE_F;
                    btn_tele.ImageFocused = LiveViewResource.EU_PZA_BTN_TELE_F;
                    break;
            }
        }
        #endregion

        #region プロパティの変更時のイベントハンドラ
        /// <summary>
        ///  パワーズーム情報が変更された時の処理
        /// </summary>
        /// <param name="sender">パワーズーム情報</param>
        /// <param name="e">パワーズーム情報</param>
        private void pzInfoChanged(object sender, StateEventArgs e)
        {
            // Model events can arrive off the UI thread, so the call is re-queued with BeginInvoke
            // before controls are touched.
            if (this.InvokeRequired)
            {
                BeginInvoke(new StateEventHandler(pzInfoChanged), new object[] { sender, e });
                return;
            }

            updateBtnEnable(PowerZoomStatus.CurrentArea(cameraController.CameraModel.PowerZoomStatus));
        }
        /// <summary>
        ///  駆動速度が変更された時の処理
        /// </summary>
        private void pzSpeedChanged(object sender, PropertyChangedEventArgs e)
        {
            // Filtering by property ID before marshalling avoids queuing UI work for unrelated
            // properties.
            if (e.PropertyID == PROPID_PZ_SPEED)
            {
                if (this.InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(pzSpeedChanged), new object[] { sender, e });
                    return;
                }
                updateSpeedLevel((uint)e.Data, false);
            }
        }
        /// <summary>
        ///  速度可変域が変更された時の処理
        /// </summary>
        private void pzSpeedDescChanged(object sender, PropertyDescChangedEventArgs e)
        {
            // Same filter; a new descriptor rebuilds or patches the speed list.
            if (e.PropertyID == PROPID_PZ_SPEED)
            {
                if (this.InvokeRequired)
                {
                    BeginInvoke(new PropertyDescChangedEventHandler(pzSpeedDescChanged), new object[] { sender, e });
                    return;
                }
                updateSpeedDescList(e.PropertyDesc);
            }
        }
        #endregion


        #region 内部コントロールのイベントハンドラ
        /// <summary>
        ///  ボタンを押下したイベントの処理（駆動開始）
        /// </summary>
        /// <param name="sender">クリックされたボタン</param>
        /// <param name="e">動作情報</param>
        private void btn_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drive, and not while another drive runs.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            if (oprt != OPERATOR.NONE)
            {
                return;
            }
            // Any sender other than btn_wide counts as tele (2).
            int dir = (sender == btn_wide) ? 1 : 2;

            requestBtnAction(OPERATOR.MOUSE, dir);
        }

        /// <summary>
        ///  ボタンを開放した時の処理（駆動停止）
        /// </summary>
        /// <param name="sender">開放されたボタン</param>
        /// <param name="e">動作情報</param>
        private void btn_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a mouse-started drive stops here, so releasing the mouse does not end a key
            // drive.
            if (oprt != OPERATOR.MOUSE)
            {
                return;
            }

            requestBtnAction(OPERATOR.MOUSE, 0);
        }

        /// <summary>
        ///  リストボックスの値変更時の処理
        /// </summary>
        /// <param name="sender">リストボックスのインスタンス</param>
        /// <param name="e">動作情報</param>
        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null selection occurs while the list is cleared and is ignored.
            if (comboBox.SelectedItem == null)
            {
                return;
            }
            // A stop (0) is announced before the new speed; oprt and direction are not changed
            // here.
            if (null != drivingChanged)
            {
                drivingChanged(this, new PZActionEventArgs(0));
            }

            // The choice is saved to AppSettings as the next default only when speedChanged has a
            // listener.
            if (null != speedChanged)
            {
                int speedLevel = (int)comboBox.SelectedItem;
                //設定値の記録
                AppSettings.Default.PZsetSpeedLv = (uint)speedLevel;
                AppSettings.Default.Save();

                speedChanged(sender, new PZActionEventArgs(speedLevel));
            }
        }

        /// <summary>
        ///  タブ等で駆動ボタンからフォーカスが移る前に呼ばれる
        /// </summary>
        /// <param name="sender">操作されたボタン</param>
        /// <param name="e">動作情報</param>
        private void btn_tw_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Marking Enter as an input key lets the button receive it rather than the form
            // treating it as a dialog key; Tab is kept only during a drive, so focus cannot leave
            // the button mid-drive.
            if (e.KeyCode == Keys.Enter)
            {
                e.IsInputKey = true;
            }
            else if (e.KeyCode == Keys.Tab && oprt != OPERATOR.NONE)
            {
                e.IsInputKey = true;
            }
        }

        /// <summary>
        ///  スーパー低速状態を供給する
        /// </summary>
        public void setSwState(bool isSlow)
        {
            lvPZlimitSwBtn.updateSwDisp(isSlow);
        }

        /// <summary>
        ///  スーパー低速ボタンの状態変更イベント
        /// </summary>
        /// <param name="sender">操作されたボタン</param>
        /// <param name="e">オプション情報</param>
        private void swChanged(object sender, StateEventArgs e)
        {
            // Forwards with the inner switch as sender.
            if (null != limitStateChanged)
            {
                limitStateChanged(sender, e);
            }
        }
        #endregion

        #region マウス、キーボードを離した段階の画像反映
        /// <summary>
        /// Wide 有効状態変更時の画像再設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_wide_EnabledChanged(object sender, EventArgs e)
        {
            // Replaces any clicked image set by changeBtnImage, so a button disabled mid-drive
            // shows its normal focused look again.
            btn_wide.ImageFocused = LiveViewResource.EU_PZA_BTN_WIDE_F;
        }

        /// <summary>
        /// Tele 有効状態変更時の画像再設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_tele_EnabledChanged(object sender, EventArgs e)
        {
            btn_tele.ImageFocused = LiveViewResource.EU_PZA_BTN_TELE_F;
        }
        #endregion

        /// <summary>
        /// 制御対象の有効状態変更時に呼ばれるイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LvPZSpeedSetPanel_EnabledChanged(object sender, EventArgs e)
        {
            // Enabling re-derives button states from the zoom area; disabling drops the operation
            // state without raising drivingChanged(0).
            if (Enabled)
            {
                updateBtnEnable(PowerZoomStatus.CurrentArea(cameraController.CameraModel.PowerZoomStatus));
            }
            else
            {
                resetOperateState();
            }
        }
    }
}
