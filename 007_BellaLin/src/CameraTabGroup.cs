/*
 * Hosts a bitmap tab control whose pages each hold a paged panel: page 0 is a menu list and the
 * other pages are detail setting screens. After construction, setCameraController must be called;
 * it subscribes to camera model events, hands the controller to every tab and screen, shows or
 * hides the strobe tab, and wires menu selections to page switches and each screen's BackToMenu
 * back to the list. Menu handlers store the chosen menu in the tab's Tag so that returning to the
 * list can restore focus to it. Camera events that may arrive off the UI thread are reposted with
 * BeginInvoke. On shutdown the control saves its location and settings and cuts the picture style
 * link.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Management;

namespace BellaLin
{
    using Microsoft.Win32;
	/// <summary>
	/// Summary description for CameraTabGroup.
	/// </summary>
	public partial class CameraTabGroup : System.Windows.Forms.UserControl, INotifyPropertyChanged
	{
		#region FelForm
		/// <summary>
		/// Assigned only by setCameraController; most handlers below dereference it without a null
		/// check, so they rely on that call having happened first.
		/// </summary>
		private CameraController cameraController;
		/// <summary>
		/// Set to true by cameraShutDownEventHandler and sessionClosed.
		/// </summary>
		private bool appTerminate;	//外部からDisposeする場合のマーカー
		/// <summary>
		/// Checked in CloseLinkedPSE; when it is non-null, its link and the linked editor's channel
		/// are cut on shutdown.
		/// </summary>
		private PSLVFitView    psLVFitView;     //PSLV参照
		private NotifyPictureStyleEditor _linkedAppPSE;   //PSE参照
		//Un.4.x ApplicationSettingsのDialog版は作らない

		private ApplicationSettings appSetting;
		private LinkedApplicationController linkedApplication;
		private bool isMinimized;
		private bool isLiveView;
		private LiveViewAdopter lvAdopter;
		private Rectangle rectAllWindow;
		/// <summary>
		/// Tab 4 and its page are built here instead of in the designer, and join the tab control
		/// only when CameraTab4 reports settings to show.
		/// </summary>
		private readonly CameraTab4 CameraTab4 = new CameraTab4();
		private readonly TabPage tabPageCameraTab4 = new TabPage();
		#endregion

		/// <summary>
		/// Raised only by the IsMinimized setter.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The designer fills the image lists from the resource stream; they are cleared and
		/// refilled from CaptureResource in tab order, because each page's ImageIndex (0 to 3)
		/// indexes into these lists. The selected and focused lists share the same _C bitmaps.
		/// </summary>
		public CameraTabGroup()
		{
			// ﾃﾞｻﾞｲﾝ
			InitializeComponent();

			this.imageListTabNormal2.Images.Clear();
			this.imageListTabNormal2.Images.Add(CaptureResource.EU_CAMERA_TAB_1_N);
			this.imageListTabNormal2.Images.Add(CaptureResource.EU_CAMERA_TAB_2_N);
			this.imageListTabNormal2.Images.Add(CaptureResource.EU_CAMERA_TAB_3_N);
			this.imageListTabNormal2.Images.Add(CaptureResource.EU_CAMERA_TAB_4_N);

			this.imageListTabSelected2.Images.Clear();
			this.imageListTabSelected2.Images.Add(CaptureResource.EU_CAMERA_TAB_1_C);
			this.imageListTabSelected2.Images.Add(CaptureResource.EU_CAMERA_TAB_2_C);
			this.imageListTabSelected2.Images.Add(CaptureResource.EU_CAMERA_TAB_3_C);
			this.imageListTabSelected2.Images.Add(CaptureResource.EU_CAMERA_TAB_4_C);

			this.imageListTabFocused2.Images.Clear();
			this.imageListTabFocused2.Images.Add(CaptureResource.EU_CAMERA_TAB_1_C);
			this.imageListTabFocused2.Images.Add(CaptureResource.EU_CAMERA_TAB_2_C);
			this.imageListTabFocused2.Images.Add(CaptureResource.EU_CAMERA_TAB_3_C);
			this.imageListTabFocused2.Images.Add(CaptureResource.EU_CAMERA_TAB_4_C);
		}

		/// <summary>
		/// CameraController設定
		/// </summary>
		/// <param name="controller"></param>
		public void setCameraController(CameraController controller)
		{
			// A null controller leaves the control unwired; nothing below runs.
			if (controller == null) {
				return;
			}
			cameraController = controller;
            // These subscriptions are added on every call, so calling this twice with a controller
            // delivers each camera event twice.
            cameraController.CameraModel.ShutDown += new System.EventHandler(this.cameraShutDownEventHandler);
			cameraController.CameraModel.SessionClosed += new System.EventHandler(sessionClosed);
			cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(cameraPropertyChangedEventHandler);
			cameraController.CameraModel.SpecialPropertyChanged += new SpecialPropertyChangedEventHandler(cameraSpecialPropertyChangedEventHandler);
			cameraController.CameraModel.JobStatusChanged += new StateEventHandler(cameraJobStatusChangedEventHandler);
			cameraController.CameraModel.CaptureClosing += new System.EventHandler(this.cameraCaptrueClosingEventHandler);
			cameraController.CameraModel.AfOnResult += new VirtualCameraEventHandler(this.afOnResult);
			cameraController.CameraModel.DispInfoChanged += new DispInfoChangedEventHandler(updateDispInfo);

			//
			// カメラ1タブに渡すコントローラーを設定
			//
			CameraTab1.SetCameraController(cameraController);

			//
			// カメラ3タブに渡すコントローラーを設定
			//
			CameraTab3.SetCameraController(cameraController);

            // The three picture style screens get the controller only when fine-detail picture
            // style is unsupported; the same test guards their BackToMenu wiring and menu handling
            // below.
            if (!cameraController.CameraModel.IsSupportPictureStyleFineDetail)
            {
                //
				// ピクチャースタイル設定画面に渡すコントローラーを設定
				//
				pictureStyle.setCameraController( cameraController );
                //
				// ピクチャースタイル設定画面(AUTOモード時)に渡すコントローラーを設定
				//
				pictureStyleForAutoModel.setCameraController( cameraController );
                //
				// ユーザー定義ピクチャースタイル一覧に渡すコントローラーを設定
				//
				pictureStyleDesc1.setCameraController( cameraController );
            }
			//
			// JPEG画質設定画面に渡すコントローラーを設定
			//
			jpegQuality.setCameraController( cameraController );

			//
			// 解像度設定画面に渡すコントローラーを設定
			//
			clarity.setCameraController( cameraController );

			//
			// ホワイトバランスシフト設定画面に渡すコントローラーを設定
			//
			whiteBalanceShift.setCameraController( cameraController );

			//
			// ビルトインストロボ 発光モード設定画面にコントローラーを設定
			//
			stroboBuiltinStroboMode.setCameraController(cameraController);

			//
			// ストロボタブをコントローラーに応じて表示/非表示設定する
			//
			if (cameraController.CameraModel.IsSupportStroboSetting)
			{
				// The Contains check keeps a repeated call from adding the strobe page a second
				// time.
				if (!SettingTabContorol.Controls.Contains(tabPageCameraTab2))
				{
					SettingTabContorol.Controls.Add(tabPageCameraTab2);
				}
				//
				// カメラ2タブに渡すコントローラーを設定
				//
				CameraTab2.SetCameraController(cameraController);

				//
				// ビルトインストロボ 発光モード設定画面にコントローラーを設定
				//
				stroboBuiltinStroboMode.setCameraController(cameraController);
			}
			else
			{
				if (SettingTabContorol.Controls.Contains(tabPageCameraTab2))
				{
					SettingTabContorol.Controls.Remove(tabPageCameraTab2);
				}
			}

            if (!cameraController.CameraModel.IsSupportPictureStyleFineDetail)
            {
				//
				// ピクチャースタイル設定画面のCloseButtonイベントを追加
				//
				pictureStyle.BackToMenu += new System.EventHandler(this.returnMenuEvnetHandler);
                //
				// ピクチャースタイル設定画面(AUTOモード時)のCloseButtonイベントを追加
				//
				pictureStyleForAutoModel.BackToMenu += new System.EventHandler(this.returnMenuEvnetHandler);
                //
				// ユーザー定義ピクチャースタイル一覧のCloseButtonイベントを追加
				//
				pictureStyleDesc1.BackToMenu += new System.EventHandler(this.returnMenuEvnetHandler);
            }
			//
			// 解像度・画質設定画面のCloseButtonイベントを追加
			//
			clarity.BackToMenu += new System.EventHandler(this.returnMenuEvnetHandler);

			//
			// JPEG画質設定画面のCloseButtonイベントを追加
			//
			jpegQuality.BackToMenu += new System.EventHandler(this.returnMenuEvnetHandler);
			//
			// ホワイトバランスシフト/ブラケット設定画面のCloseButtonイベントを追加
			//
			whiteBalanceShift.BackToMenu += new System.EventHandler(this.returnMenuEvnetHandler);

			//
			// 解像度設定画面へのフォーカス移行イベントを追加
			//
			this.CameraTab1.SelectMenuChanged += new CameraTab1.SelectMenuChangedEventHandler(this.shootingMenuChangedEventHandler);

			//
			// シャッター音設定/光学補正/NDフィルター設定画面へのフォーカス移行イベントを追加
			//
			this.CameraTab3.SelectMenuChanged += new CameraTab3.SelectMenuChangedEventHandler(this.shootingMenu2ChangedEventHandler);

			//
			// ストロボ画面フォーカス移行イベントを追加
			//
			this.CameraTab2.SelectMenuChanged += new CameraTab2.SelectMenuChangedEventHandler(this.stroboMenuChangedEventHandler);

			//
			// ビルトインストロボ発光モード設定画面のCloseButtonイベントを追加
			//
			stroboBuiltinStroboMode.BackToMenu += new System.EventHandler(this.returnMenuEvnetHandler);

			//
			// ビルトインストロボ設定変更に対する処理追加
			//
			stroboBuiltinStroboMode.BuiltinStroboModeChanged += new EventHandler(BuiltinStroboModeChanged);


			// 各タブのメニューユーザーコントロールの接続を更新する
			updateSettingTabControls();

			// Tab 4 shows only on cameras that have its settings.
			CameraTab4.SetCameraController(cameraController);
			// The Controls.Count test prevents adding CameraTab4 and the page again on a later
			// call. ImageIndex 3 selects the fourth bitmap, and supportCheck passes this page
			// unconditionally.
			if (!CameraTab4.isEmptyTab() && tabPageCameraTab4.Controls.Count == 0)
			{
				tabPageCameraTab4.ImageIndex = 3;
				tabPageCameraTab4.Controls.Add(CameraTab4);
				addTabMenu(tabPageCameraTab4);
			}
		}

		/// <summary>
		/// Silent shutter opens a modal dialog; the built-in strobe item swaps the tab's page to
		/// the strobe mode screen. Either way the chosen menu is stored in Tag for
		/// returnMenuEvnetHandler.
		/// </summary>
		private void stroboMenuChangedEventHandler(object sender, CameraTab2.SelectMenuChangedEventArgs e)
		{
			// サイレントシャッター設定画面表示選択した場合
			if (e.SelectMenu == CameraTab2.MenuList.SilentShutterSetting)
			{
				// The using block disposes the dialog once ShowDialog returns.
				using (SilentShutterSetting form = new SilentShutterSetting())
				{
					// カメラコントローラー設定
					form.setCameraController(cameraController);

					// SelectedItemに対応した画面を表示させる
					CameraTab2 tabPage = (CameraTab2)sender;
					// The position is the sender's top-left plus a fixed vertical offset,
					// converted to screen coordinates through CameraTab2.
					Point loc = this.CameraTab2.PointToScreen(new Point(tabPage.Left, tabPage.Top + 23 + 126));
					form.Left = loc.X;
					form.Top = loc.Y;
					form.ShowDialog();
				}
			}

			// ビルトインストロボ画面表示選択した場合
			if (e.SelectMenu == CameraTab2.MenuList.StroboBuiltinStroboMode)
			{
				//
				// ビルトインストロボ発光モード選択画面を設定する
				//
				stroboBuiltinStroboMode.SetActiveControl(cameraController.CameraModel.BuiltinStroboMode);
				// The current camera strobe mode is pushed into the screen before it is shown, so
				// it opens on the active choice.
				panelCameraTab2.SelectedPage = this.panelStroboBuiltinStroboMode;
			}
			// フォーカスを設定するために一時的にメニュー値を保存する
			this.CameraTab2.Tag = e.SelectMenu;
		}

		/// <summary>
		/// Closes whichever strobe drop-down views are open, the same work as
		/// Close_StroboSettingMenu.
		/// </summary>
		private void BuiltinStroboModeChanged( object sender, EventArgs e)
		{
			// ﾄﾞﾛｯﾌﾟﾀﾞｳﾝﾘｽﾄを閉じる
			if (this.CameraTab2.StroboSettingView != null)
			{
				this.CameraTab2.StroboSettingView.Close();
			}

			// ﾄﾞﾛｯﾌﾟﾀﾞｳﾝﾘｽﾄを閉じる
			if (this.CameraTab2.StroboSettingView2 != null)
			{
				this.CameraTab2.StroboSettingView2.Close();
			}
		}

		/// <summary>
		/// Each if tests a different menu value, so at most one page switch happens per event. The
		/// picture style items are ignored when fine-detail picture style is supported.
		/// </summary>
		private void shootingMenuChangedEventHandler(object sender, CameraTab1.SelectMenuChangedEventArgs e)
		{
			// ピクチャースタイル選択した場合 (the colour-mode layout names it PictureStyleEx)
			if ((e.SelectMenu == CameraTab1.MenuList.PictureStyle || e.SelectMenu == CameraTab1.MenuList.PictureStyleEx) && !cameraController.CameraModel.IsSupportPictureStyleFineDetail)
			{
				// Cameras with AUTO picture style get the AUTO-aware screen; the others get the
				// plain one. Both are first set to the camera's current style.
				if (cameraController.CameraModel.IsSupportPictureStyleAuto)
				{
					//
					// ピクチャースタイル設定画面を表示する(AUTOモード時)
					//

					// ピクチャースタイル設定画面に現在のピクチャースタイルを設定する
					pictureStyleForAutoModel.SetActiveControl(cameraController.CameraModel.PictureStyle);

					panelCameraTab1.SelectedPage = this.panelPictureStyleForAutoModel;
				}
				else
				{
					//
					// ピクチャースタイル設定画面を表示する
					//

					// ピクチャースタイル設定画面に現在のピクチャースタイルを設定する
					pictureStyle.SetActiveControl(cameraController.CameraModel.PictureStyle);

					panelCameraTab1.SelectedPage = this.panelPictureStyle;
				}
			}

            // ユーザー定義ピクチャースタイルリスト選択した場合
            if (e.SelectMenu == CameraTab1.MenuList.PSDesc && !cameraController.CameraModel.IsSupportPictureStyleFineDetail)
            {
                //
                // ユーザー定義ピクチャースタイルリスト画面を表示する
                //
                panelCameraTab1.SelectedPage = this.panelPictureStyleDesc;
            }

			// 画質選択した場合
			if (e.SelectMenu == CameraTab1.MenuList.JpegQuality)
			{
				//
				// 画質設定画面を表示する
				//
				panelCameraTab1.SelectedPage = this.panelJpegQuality;
			}

			// 解像度選択した場合
			if (e.SelectMenu == CameraTab1.MenuList.Clarity)
			{
				//
				// 解像度·画質一括設定画面を表示する
				//
				panelCameraTab1.SelectedPage = this.panelClarity;
			}

			// ホワイトバランスシフト/ブラケット選択した場合
			if (e.SelectMenu == CameraTab1.MenuList.WhiteBalanceShift)
			{
				//
				// ホワイトバランスシフト/ブラケット画面を表示する
				//
				panelCameraTab1.SelectedPage = this.panelWhiteBalanceShift;
				// The white balance shift screen is enabled only while its page is showing;
				// backPanelMenuList disables it again.
				whiteBalanceShift.Enabled = true;
			}

			// フォーカスを設定するために一時的にメニュー値を保存する
			this.CameraTab1.Tag = e.SelectMenu;
		}

		/// <summary>
		/// Tab 3 switches no page here; it only records the menu for focus restoration.
		/// </summary>
		private void shootingMenu2ChangedEventHandler(object sender, CameraTab3.SelectMenuChangedEventArgs e)
		{
			// フォーカスを設定するために一時的にメニュー値を保存する
			this.CameraTab3.Tag = e.SelectMenu;
		}

		/// <summary>
		/// All tabs go back to their list first; then, for the tab currently selected, focus moves
		/// to the recorded menu item and Tag is cleared so a later return does not reuse a stale
		/// entry. The cast assumes Tag holds that tab's own MenuList value.
		/// </summary>
		private void returnMenuEvnetHandler(object sender, EventArgs e)
		{
			// メニューリストが表示されている画面に戻す
			backPanelMenuList();

			// 「カメラ1」タブが表示されている場合、CloseButton時、リストメニューにフォーカスを設定する
			if (this.SettingTabContorol.SelectedTab == this.tabPageCameraTab1)
			{
				if (this.CameraTab1.Tag != null)
				{
					this.CameraTab1.SetFoucs((CameraTab1.MenuList)this.CameraTab1.Tag);
					this.CameraTab1.Tag = null;
				}
			}

			// 「カメラ3」タブが表示されている場合、CloseButton時、リストメニューにフォーカスを設定する
			if (this.SettingTabContorol.SelectedTab == this.tabPageCameraTab3)
			{
				if (this.CameraTab3.Tag != null)
				{
					this.CameraTab3.SetFoucs((CameraTab3.MenuList)this.CameraTab3.Tag);
					this.CameraTab3.Tag = null;
				}
			}

			// 「ストロボ」タブが表示されている場合、CloseButton時、リストメニューにフォーカスを設定する
			if (this.SettingTabContorol.SelectedTab == this.tabPageCameraTab2)
			{
				if (this.CameraTab2.Tag != null)
				{
					this.CameraTab2.SetFoucs((CameraTab2.MenuList)this.CameraTab2.Tag);
					this.CameraTab2.Tag = null;
				}
			}
		}

		/// <summary>
		/// Resets all three tabs, not just the visible one, so switching tabs never reveals a
		/// detail page left open.
		/// </summary>
		private void backPanelMenuList()
		{
			// メニューリストが表示されている画面に戻す
			panelCameraTab1.SelectedPage = this.panelCameraTab1List;
			panelCameraTab2.SelectedPage = this.panelCameraTab2List;
			panelCameraTab3.SelectedPage = this.panelCameraTab3List;
			whiteBalanceShift.Enabled = false;
		}

		private void updateDispInfo(object sender, DispInfoChangedEventArgs e)
		{
			// xは不要なので何もしない
		}

		private void afOnResult(object sender, VirtualCameraEventArgs e)
		{
		}

		private void cameraCaptrueClosingEventHandler(object sender, EventArgs e)
		{
		}

		private void cameraJobStatusChangedEventHandler(object sender, StateEventArgs e)
		{
		}

		//この関数は他のスレッドから呼び出される可能性が高いので
		//各プロパティの変更もコントロールスレッドにDelegateして対象から外す
		private void cameraSpecialPropertyChangedEventHandler(object sender, SpecialPropertyChangedEventArgs e)
		{
            // Off the UI thread, the same handler is queued with the same arguments and this call
            // returns; the queued call then passes this check and does the work. BeginInvoke does
            // not wait.
            if (this.InvokeRequired)
            {
                //コントロールスレッドに継ぎ直して対象から外す
                this.BeginInvoke(new SpecialPropertyChangedEventHandler(cameraSpecialPropertyChangedEventHandler), sender, e);
                return;
            }

            // The sender is cast to CameraModel, so this event must come from the camera model.
            updateTimerButton((CameraModel)sender); //RequestSituationの変更
        }

		//この関数は他のスレッドから呼び出される可能性が高いので
		//各プロパティの変更もコントロールスレッドにDelegateして対象から外す
		private void cameraPropertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
		{
			if (this.InvokeRequired) {
				//コントロールスレッドに継ぎ直して対象から外す
				this.BeginInvoke(new PropertyChangedEventHandler(cameraPropertyChangedEventHandler), sender, e);
				return;
			}
			// Only property ID 2, the body title, is handled; other IDs are ignored.
			switch (e.PropertyID) {
				case 2u: //ボディタイトル表示
					string bodyIDEx = (string)e.Data;
					// The comparison ignores case. Example: "Canon EOS X" matches, and Remove(0,
					// 5) leaves " EOS X" with its leading space.
					if (string.Compare(bodyIDEx.Substring(0, 5), "CANON", true) == 0) {
						bodyIDEx = bodyIDEx.Remove(0, 5);
					}
					this.Text = bodyIDEx;
					this.Invalidate();
					break;
            }
		}

		private void updateTimerButton(CameraModel model)
		{
		}

		private void updatePCMovieButton(CameraModel model)
		{
		}

		private void updateJumpButton(CameraModel model)
		{
		}

        /// <summary>
        /// Marshals to the UI thread, marks termination, and sends "join" to the controller before
        /// the save-and-disconnect step runs.
        /// </summary>
        private void cameraShutDownEventHandler(System.Object sender, System.EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.EventHandler(cameraShutDownEventHandler), sender, e);
                return;
            }
            appTerminate = true;

            if (cameraController != null)
            {
                cameraController.actionPerformed("join", EventArgs.Empty);
                //cameraControllerに対する一度しか使わない操作はここで実施
            }
            try
            {
                // shutDown is queued rather than called, so it runs after this handler returns;
                // any exception from queueing is swallowed and that step is then skipped.
                this.BeginInvoke(new System.EventHandler(shutDown));
            }
            catch
            {
                // ignore
            }
        }

		/// <summary>
		/// Saving comes before the link is cut, so the settings are written even if disconnecting
		/// fails.
		/// </summary>
		private void shutDown(object sender, EventArgs e)
		{
			//Di2.1.x ファイナライズ処理の伝播がめんどくさいのでフォームDisposeの直前はここでやる
			this.ViewClose();
			CloseLinkedPSE();
		}

		/// <summary>
		/// 体裁設定メモリの保存
		/// </summary>
		private void ViewClose()
		{
			//表示中か？
			rectAllWindow = this.GetRectAllWindow();
			// The location is stored only when the control's rectangle lies wholly inside the
			// union of all screens. Example: screens (0,0,1920,1080) and (1920,0,1920,1080) unite
			// to (0,0,3840,1080); a 256x222 control at (3800,10) overhangs the edge, so its
			// location is not saved.
			if (rectAllWindow.Contains(new Rectangle(this.Location, this.Size))) {
				BellaLin.Properties.Settings.Default.CaptureLocation = this.Location;
			}
			// Only AppSettings.Default.Save is called here; the location goes into the separate
			// Properties settings object.
			AppSettings.Default.LvLinkWB = LvWbPanel.LinkCheck;

			AppSettings.Default.Save();

		}

		/// <summary>
		/// モニター配置の全体矩形を取得
		/// </summary>
		/// <returns></returns>
		private Rectangle GetRectAllWindow()
		{
			// Starting from Rectangle.Empty means the union always contains (0,0). Example: a
			// single screen at (100,100,800,600) gives (0,0,900,700).
			Rectangle rect = Rectangle.Empty;
			Screen[] scr = Screen.AllScreens;
			for (int i = 0; i < scr.Length; i++) {
				rect = Rectangle.Union(rect, scr[i].Bounds);
			}
			return rect;
		}
 
        /// <summary>
        /// The editor channel is disconnected only when the live view link exists; with no live
        /// view reference nothing is touched.
        /// </summary>
        private void CloseLinkedPSE()
        {
            //for PSLV
            if (psLVFitView != null)
            {
                psLVFitView.Enabled = false; //チャンネルを切断する
                if (_linkedAppPSE != null)
                {
                    _linkedAppPSE.IF.Connect(false); //チャンネルを切断する
                }
            }
        }

		//この関数も他のスレッドから呼び出される可能性が高いので
		//UI操作自体はコントロールスレッドに投げて対象から外す
		private void sessionClosed(object sender, EventArgs e)
		{
            // Same UI-thread repost as the property handlers, then the termination flag is set.
            if (this.InvokeRequired)
            {
                //コントロールスレッドに継ぎ直して対象から外す
                this.BeginInvoke(new System.EventHandler(sessionClosed), sender, e);
                return;
            }
            appTerminate = true;
		}
 
		/// <summary>
		/// Write-only; the value is only stored.
		/// </summary>
		public ApplicationSettings AppSettingDlg
		{
			set { this.appSetting = value; }
		}

		public LinkedApplicationController LinkedApplication
		{
			set { this.linkedApplication = value; }
		}

		/// <summary>
		/// The setter calls Minimize before storing the value and raises PropertyChanged even when
		/// the value is unchanged.
		/// </summary>
		public bool IsMinimized
		{
			get { return this.isMinimized; }
			set
			{
				Minimize(value);
				this.isMinimized = value;
				if (this.PropertyChanged != null) {
					this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsMinimized"));
				}
			}
		}

		private void Minimize(bool min)
		{

		}

		/// <summary>
		/// タブメニューにタブを追加
		/// </summary>
		/// <param name="tab"></param>
		/// <returns>呼び出し元でこれらのタブ内のコントロールのRefreshを行う必要はない</returns>
		private bool addTabMenu(System.Windows.Forms.Control tab)
		{
			bool result = false;

			if(supportCheck(tab))
			{
				if (!SettingTabContorol.Controls.Contains(tab))
				{
					//Un.0.x 追加するときは ImageList=null + タブの追加 + ImageListの復元 、で
					//並び順を保ったまま
					this.SettingTabContorol.ImageList = null;
					SettingTabContorol.Controls.Add(tab);
					this.SettingTabContorol.ImageList = this.imageListTabNormal2;
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// タブメニューからタブを削除
		/// </summary>
		/// <param name="tab"></param>
		/// <returns>呼び出し元でこれらのタブ内のコントロールのRefreshを行う必要はない</returns>
		private bool removeTabMenu(System.Windows.Forms.Control tab)
		{
			bool result = false;
			if(supportCheck(tab))
			{
				if (SettingTabContorol.Controls.Contains(tab))
				{
					SettingTabContorol.Controls.Remove(tab);
					result = true;
                }
			}
			return result;
		}

		/// <summary>
		/// Only the strobe page depends on the camera; every other control passes.
		/// </summary>
		private bool supportCheck(System.Windows.Forms.Control tab)
		{
			bool result = true;
			if(tab == this.tabPageCameraTab2)
			{
				result = cameraController.CameraModel.IsSupportStroboSetting;
			}
			return result;
		}


        /// <summary>
        /// 設定タブ縮小用
        /// </summary>
        private void updateSettingTabControls()
        {
            CameraModel model = cameraController.CameraModel;

            if (model.ImageMode)
            {
                if (model.IsSupportLensAdjust)
                {
                    // アダプター対応カメラなら、画質画素数、光学補正、ピクチャースタイルタブ表示
                    this.addTabMenu(this.tabPageCameraTab1);   // 1番目
                    this.addTabMenu(this.tabPageCameraTab3);   // 3番目
                }
                else
                {
                    this.removeTabMenu(this.tabPageCameraTab1);
                    this.removeTabMenu(this.tabPageCameraTab3);
                }
            }
            else // X5 動画時
            {
                bool btmp = (model.AEMode == EDSDKLib.EDSDK.AEMode_Movie);
                if (btmp)
                {
                    // プログラムAE時はタブ表示
                    this.addTabMenu(this.tabPageCameraTab1);   // 1番目
                    this.addTabMenu(this.tabPageCameraTab3);   // 3番目
                }
                else
                {
                    this.addTabMenu(this.tabPageCameraTab1);   // 1番目
                    this.addTabMenu(this.tabPageCameraTab3);   // 3番目
                }
            }

            if (this.CameraTab1.isEmptyTab())
            {
                this.removeTabMenu(this.tabPageCameraTab1);
                // Example: if tab 1 is empty, tab 2 moves from index 1 to 0 and tab 3 from 2 to 1;
                // if tab 2 is also empty, tab 3 drops to 0. The decrement does not depend on
                // whether removeTabMenu removed anything.
                this.tabPageCameraTab2.ImageIndex = this.tabPageCameraTab2.ImageIndex - 1;
                this.tabPageCameraTab3.ImageIndex = this.tabPageCameraTab3.ImageIndex - 1;
            }

            if (this.CameraTab2.isEmptyTab())
            {
                this.removeTabMenu(this.tabPageCameraTab2);
                this.tabPageCameraTab3.ImageIndex = this.tabPageCameraTab3.ImageIndex - 1;
            }

            if (this.CameraTab3.isEmptyTab())
            {
                this.removeTabMenu(this.tabPageCameraTab3);
            }
        }

		/// <summary>
		/// 水準器表示をオフにする
		/// </summary>
		private void rollingPitchingLevelOff()
		{
            // The action is sent only to cameras that support the level display; its result
            // arrives in levelCallback.
            if (cameraController.CameraModel.IsSupportRollingPitchingLevel)
            {
                cameraController.actionPerformed("rollingPitchingLevelOff", EventArgs.Empty, new AsyncCallback(levelCallback));
            }
		}

		private void levelCallback(IAsyncResult ar)
		{
			// The async state is converted to an unsigned number and then discarded.
			UInt32 state = Convert.ToUInt32(ar.AsyncState);
		}

		/// <summary>
		/// Any tab switch returns every tab to its menu list and gives focus back to the tab
		/// control.
		/// </summary>
		private void CameraTab1_SelectedIndexChanged(object sender, EventArgs e)
		{
			//
			// メニューリストが表示されている画面に戻す
			//
			backPanelMenuList();
			this.SettingTabContorol.Focus();
		}

		/// <summary>
		/// ストロボ設定画面で表示しているドロップダウンを閉じる
		/// フラッシュモード選択でビルトインストロボ発光モードを更新した場合に表示がおかしくなるため
		/// </summary>
		public void Close_StroboSettingMenu()
		{
			if (this.CameraTab2.StroboSettingView != null)
			{
				this.CameraTab2.StroboSettingView.Close();
			}
			if (this.CameraTab2.StroboSettingView2 != null)
			{
				this.CameraTab2.StroboSettingView2.Close();
			}
		}
	}
}
