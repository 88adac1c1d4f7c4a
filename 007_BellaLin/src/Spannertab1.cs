/*
 * Builds a settings tab of seven buttons whose meaning is assigned at run time from the camera
 * model. SetCameraController stores the controller, fills the buttons through updateMenu and then
 * subscribes to the model's property changes. Each used button's Tag holds its MenuList value, and
 * getMenuItem finds buttons by that Tag, so enabling, focusing and click dispatch all go through
 * the Tag rather than a fixed position. Clicks and the Return key go to menuItem_Selected, which
 * opens modal dialogs guarded by openForm, sometimes only after a UILock request whose callback
 * marshals back to the UI thread and sends UIUnLock, and finally raises SelectMenuChanged.
 */
namespace BellaLin
{
  using System;
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;
  using EDSDKLib;

  public class SpannerTab1 : System.Windows.Forms.UserControl
  {
    #region 定数／列挙型定義

    // メニューのリスト
    public enum MenuList : int
    {
      /// <summary>
      /// These values are stored in a button's Tag, not used as indexes into menus, because
      /// updateMenu packs the supported entries from the first button downward.
      /// </summary>
      LiveView = 0,         // ライブビュー撮影
      LiveViewMovie = 1,    // ライブビュー/動画撮影
      LiveViewResolution = 2,   //ライブビュー/動画撮影    
      RecordFunc = 3,           //記  録 機  能
      VRSetting = 4,            //可変絞り
    };

    #endregion

    #region インスタンス変数定義

    /// <summary>
    /// Carries the MenuList value read from the clicked button's Tag when SelectMenuChanged is
    /// raised.
    /// </summary>
    public class SelectMenuChangedEventArgs : System.EventArgs
    {
      private MenuList menu;
      public SelectMenuChangedEventArgs(MenuList menu)
      {
        this.menu = menu;
      }
      public MenuList SelectMenu
      {
        get { return menu; }
      }
    }

    //---------------------------
    // イベントハンドラ
    public delegate void SelectMenuChangedEventHandler(object sender, SelectMenuChangedEventArgs e);
    /// <summary>
    /// Raised at the end of menuItem_Selected; on the UILock paths it fires right after the lock
    /// request is issued, so the dialog may not have opened yet.
    /// </summary>
    public event SelectMenuChangedEventHandler SelectMenuChanged;

    //---------------------------
    //
    private Form openForm = null;
    /// <summary>
    /// Set together with openForm only while one of the three live-view/movie dialogs is inside
    /// ShowDialog, and null at any other time.
    /// </summary>
    private Form liveViewMovieFuncSettingOpenForm = null;

    private CameraController cameraController;

    /// <summary>
    /// The seven designer buttons in display order; updateMenu fills them from index 0, so
    /// supported entries sit at the top and the rest stay blank and disabled.
    /// </summary>
    private MenuItemBase[] menus;

    /// <summary>
    /// 必要なデザイナ変数です。
    /// </summary>
    private System.ComponentModel.IContainer components;
    private MenuItemBase menuItem1;
    private MenuItemBase menuItem2;
    private MenuItemBase menuItem3;
    private MenuItemBase menuItem4;
    private MenuItemBase menuItem5;
    private MenuItemBase menuItem6;
    private MenuItemBase menuItem7;
    private System.Windows.Forms.ToolTip toolTip;
    #endregion

    #region プロパティ

    /// <summary>
    /// Lets outside code reach the live-view/movie dialog while it is showing; returns null when
    /// none is open.
    /// </summary>
    public Form LiveViewMovieFuncSettingOpenForm
    {
      get { return liveViewMovieFuncSettingOpenForm; }
    }

    #endregion


    public SpannerTab1()
    {
      // この呼び出しは、Windows.Forms フォーム デザイナで必要です。
      InitializeComponent();

      // Built after InitializeComponent, because the button fields are null until the designer
      // code creates them.
      menus = new MenuItemBase[]
      {
        this.menuItem1, this.menuItem2,
        this.menuItem3, this.menuItem4,
        this.menuItem5, this.menuItem6,
        this.menuItem7
      };
    }

    /// <summary>
    /// カメラコントローラ情報設定
    /// </summary>
    /// <param name="cameraController"></param>
    public void SetCameraController(CameraController cameraController)
    {
      // Must be assigned before updateMenu, because updateMenu and disableMenu read this field
      // rather than only the model argument.
      this.cameraController = cameraController;
      CameraModel model = this.cameraController.CameraModel;
      this.updateMenu(model);

      // Subscribing after the first updateMenu means the handler can rely on cameraController
      // already being set.
      this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(propertyChangedEventHandler);
    }

    #region 設定内容設定

    /// <summary>
    /// Clears every button, then assigns entries in a fixed priority order to menus[itemCnt]; an
    /// entry's position depends on which earlier entries were supported. Example: a model without
    /// live view but with recording functions and a matching VR lens gets RecordFunc in menus[0]
    /// and VRSetting in menus[1]. At most four entries can be assigned, which fits in the seven
    /// buttons.
    /// </summary>
    private void updateMenu(CameraModel model)
    {
      foreach (MenuItemBase item in this.menus)
      {
        // Setting Tag to null is what hides a button from getMenuItem and makes isEmptyTab report
        // true when nothing is supported.
        item.TextItem = string.Empty;
        item.TextValue = string.Empty;
        item.Tag = null;
        item.Enabled = false;
      }

      int itemCnt = 0;

      // ライブビュー撮影
      if (model.IsSupportLiveView)
      {
        if (model.IsSupportMovie) //　動静画スイッチありの場合
        {
          // A movie-capable model for which IsAfter2025Camera is true gets no live-view entry at
          // all, so later LiveViewMovie lookups return null.
          if (!model.IsAfter2025Camera)
          {
            // ライブビュー/動画撮影設定
            this.menus[itemCnt].TextItem = StringTable.STR_LIVEVIWMOVIE_SETTING;
            this.menus[itemCnt].Tag = MenuList.LiveViewMovie;
            this.menus[itemCnt].Enabled = true;
            ++itemCnt;
          }
        }
        else
        {
          // ライブビュー撮影設定
          this.menus[itemCnt].Tag = MenuList.LiveView;
          this.menus[itemCnt].TextItem = StringTable.STR_LIVEVIW_SETTING;
          this.menus[itemCnt].Enabled = true;
          ++itemCnt;
        }
      }

      // ライブビュー/動画撮影解像度設定
      if (model.IsSupportLiveView && model.IsSupportLvQualitySetting)
      {
        this.menus[itemCnt].Tag = MenuList.LiveViewResolution;
        this.menus[itemCnt].TextItem = StringTable.STR_LIVEVIEWRESOLUTION_SETTING;

        // Only 2 and 8 set a shown value; for any other stored value, TextValue stays the empty
        // string set in the clearing loop.
        switch (AppSettings.Default.LvResolution)
        {
          case 2:
          this.menus[itemCnt].TextValue = StringTable.STR_LIVEVIEWRESOLUTION_NORMAL;
          break;
          case 8:
          this.menus[itemCnt].TextValue = StringTable.STR_LIVEVIEWRESOLUTION_LOW;
          break;
          default:
          //チャタリング防止などで未定義[0]になる場合があるが、値は維持する。
          break;
        }
        // The resolution entry is enabled here, and disableMenu never changes it.
        this.menus[itemCnt].Enabled = true;
        ++itemCnt;
      }

      //記　録　機　能
      if (this.cameraController.CameraModel.getRecordingFuncDesc(EDSDK.PropID_StillMovieDivideSetting).NumElements > 0)
      {
        // Shown whenever the description has at least one element, but disableMenu enables it only
        // when there is more than one, so a single element gives a visible but disabled entry.
        this.menus[itemCnt].Tag = MenuList.RecordFunc;
        this.menus[itemCnt].TextItem = StringTable.STR_RECORD_FUNC_SETTING;
        this.menus[itemCnt].Enabled = true;
        ++itemCnt;
      }

      //VR機能
      if (VRLensUtilty.IsOliveLens(model) || VRLensUtilty.IsJeepLens(model))
      {
        this.menus[itemCnt].Tag = MenuList.VRSetting;
        this.menus[itemCnt].TextItem = StringTable.STR_VR_SETTING;
        this.menus[itemCnt].Enabled = true;
        ++itemCnt;
      }

      // Applies the current camera state to the Enabled flags of the live-view, record-function
      // and VR entries just assigned.
      disableMenu();
    }

    /// <summary>
    /// Does nothing when the requested entry isn't on the tab, for example LiveViewMovie on an
    /// IsAfter2025Camera model.
    /// </summary>
    public void SetFoucs(MenuList item)
    {
      MenuItemBase menu = getMenuItem(item);

      if (menu == null)
      {
        return;
      }

      // フォーカスを移動
      menu.Focus();
    }

    /// <summary>
    /// Linear search over the seven buttons that returns the first button whose Tag equals item;
    /// the null check skips unassigned buttons before the unboxing cast.
    /// </summary>
    private MenuItemBase getMenuItem(MenuList item)
    {
      foreach (MenuItemBase menu in this.menus)
      {
        if ((menu.Tag != null) && ((MenuList)menu.Tag == item))
        {
          return menu;
        }
      }

      return null;
    }

    //イベントハンドラ
    private void propertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
    {
      // Property changes can arrive off the UI thread, so the handler re-posts itself with
      // BeginInvoke and returns, and the checks below run only on the control's thread.
      if (this.InvokeRequired)
      {
        this.BeginInvoke(new PropertyChangedEventHandler(this.propertyChangedEventHandler), new object[] { sender, e });
        return;
      }

      // These properties only affect which entries are enabled, so disableMenu is enough and the
      // button layout is kept.
      if (e.PropertyID == EDSDK.kEdsPropID_Evf_OutputDevice || e.PropertyID == EDSDK.kEdsPropID_AEMode)
      {
        this.disableMenu();
      }
      if (e.PropertyID == EDSDK.kEdsPropID_Record)
      {
        this.disableMenu();
      }
      if (e.PropertyID == EDSDK.kEdsPropID_Evf_Mode)
      {
        this.disableMenu();
      }
      if (e.PropertyID == EDSDK.PropID_PreRecSetting)
      {
        this.disableMenu();
      }
      if (e.PropertyID == EDSDK.PropID_StillMovieDivideSetting)
      {
        this.disableMenu();
      }
      // This property rebuilds the whole menu rather than calling disableMenu, because it can
      // change which entries exist.
      if (e.PropertyID == 0x010001B2u)
      {
        //フロント・リア切り替えで機能が変わるのでUI更新させます
        this.updateMenu(this.cameraController.CameraModel);
      }
    }

    /// <summary>
    /// Recomputes Enabled from the model for the entries that depend on camera state. Example: on a
    /// movie-capable model, Record 4 disables LiveViewMovie; with Record 0, PreRecSetting 0,
    /// ImageMode false and AEMode equal to AEMode_Movie, it is enabled.
    /// </summary>
    private void disableMenu()
    {
      // An EvfOutputDevice of 0 counts as the LCD case, and IsAfterEC412 models count as LCD
      // whatever the device value.
      bool isEvfDeviceIsLCD = this.cameraController.CameraModel.EvfOutputDevice == 0u;
      if (this.cameraController.CameraModel.IsAfterEC412)
      {
        isEvfDeviceIsLCD = true;
      }
      // Used only for the LiveView entry of models without movie support.
      bool isLiveView = (!this.cameraController.CameraModel.ImageMode &&
                             !this.cameraController.CameraModel.IsMovieWarningOnTFT) && isEvfDeviceIsLCD;

      MenuItemBase menuItem = null;
      if (this.cameraController.CameraModel.IsSupportMovie)
      {
        menuItem = this.getMenuItem(MenuList.LiveViewMovie);
        if (menuItem != null)
        {
          // The branches are tested in order, so the recording and pre-record check wins over
          // ImageMode, AEMode and TypeOfMovieControl.
          if ((this.cameraController.CameraModel.Record == 4u) ||    //JeepRC対応追加
              (this.cameraController.CameraModel.PreRecSetting == 1u))
          {
            // 記録中
            menuItem.Enabled = false;
          }
          else if (this.cameraController.CameraModel.ImageMode) // 静止画記録対象の場合
          {
            if (this.cameraController.CameraModel.IsSupportImageModeLvSetting)
            {
              menuItem.Enabled = true;
            }
            else
            {
              menuItem.Enabled = false; //静止画モード時に動画切替できない機種は操作不可に
            }
          }
          else if (this.cameraController.CameraModel.AEMode == EDSDK.AEMode_Movie)
          {
            menuItem.Enabled = true;
          }
          else if (this.cameraController.CameraModel.TypeOfMovieControl == -1) //対応外
          {
            // Tests EvfOutputDevice directly, so here the IsAfterEC412 override applied to
            // isEvfDeviceIsLCD does not count.
            menuItem.Enabled = (this.cameraController.CameraModel.EvfOutputDevice == 0u);
          }
          else if (this.cameraController.CameraModel.TypeOfMovieControl == 2)
          {
            menuItem.Enabled = true;
          }
          else
          {
            menuItem.Enabled = true;
          }
        }
      }
      else
      {
        menuItem = this.getMenuItem(MenuList.LiveView);
        if (menuItem != null)
        {
          menuItem.Enabled = isLiveView;
        }
      }

      //記　録　機　能-空欄の時はEnable=falseで操作不可。
      menuItem = this.getMenuItem(MenuList.RecordFunc);
      if (menuItem != null)
      {
        // Requires more than one element, plus no recording and no pre-record, before the entry is
        // enabled.
        int funcCount = this.cameraController.CameraModel.getRecordingFuncDesc(EDSDK.PropID_StillMovieDivideSetting).NumElements;
        if ((this.cameraController.CameraModel.Record != 4u) &&    //記録中は操作不可
          (this.cameraController.CameraModel.PreRecSetting != 1u) &&
          funcCount > 1) // 記録機能の設定が無い時はMenuItemのEnableをfalseに
        {
          menuItem.Enabled = true;
        }
        else
        {
          menuItem.Enabled = false;
        }
      }

      //VR
      menuItem = this.getMenuItem(MenuList.VRSetting);
      if (menuItem != null)
      {
        // Re-tests the lens on each call, so the VR entry follows lens changes even without a
        // rebuild.
        if (VRLensUtilty.IsOliveLens(this.cameraController.CameraModel) || VRLensUtilty.IsJeepLens(this.cameraController.CameraModel))
        {
          menuItem.Enabled = true;
        }
        else
        {
          menuItem.Enabled = false;
        }
      }
    }
    #endregion 設定内容設定

    #region メニュー操作

    /// <summary>
    /// Turns the culture's short date pattern into a two-digit year shown after an apostrophe, then
    /// two spaces and 24-hour time. Example: M/d/yyyy becomes M/d/\'yy, giving the format
    /// {0:M/d/\'yy  }{0:HH:mm}. The four-letter forms are reduced first, because otherwise the yy
    /// replacement would hit yyyy twice.
    /// </summary>
    private string dateTimeFormat(DateTime time)
    {
      string format = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
      format = format.Replace("YYYY", "yy");
      format = format.Replace("yyyy", "yy");
      format = format.Replace("yy", "\\'yy");
      format = "{0:" + format + "  }{0:HH:mm}";

      return string.Format(format, time);
    }

    /// <summary>
    /// Return is routed to the same dispatch as a mouse click.
    /// </summary>
    private void menuItem_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        this.menuItem_Selected(sender, e);
      }
    }

    /// <summary>
    /// Ignored while any dialog from this tab is open. The sender is compared with getMenuItem
    /// results, so a button matches an entry only while it carries that MenuList in its Tag.
    /// </summary>
    private void menuItem_Selected(object sender, System.EventArgs e)
    {
      if (this.openForm != null)
      {
        return;
      }

      // ライブビュー撮影の場合
      if ((sender == this.getMenuItem(MenuList.LiveViewMovie))
        && (this.cameraController != null))
      {
        // With MovieSwStatus 0 the dialog opens from the UILock callback, which also unlocks;
        // otherwise it opens directly with no lock.
        if (this.cameraController.CameraModel.MovieSwStatus == 0u)
        {
          this.cameraController.actionPerformed("UILock", new UILockedEventArgs(), new AsyncCallback(showLvMovieSetting));
        }
        else
        {
          this.showLvMovieSetting();
        }
      }

      // ライブビュー/動画撮影解像度設定
      if ((sender == this.getMenuItem(MenuList.LiveViewResolution))
        && (this.cameraController != null))
      {
        // Opened directly, without a UILock request.
        this.showLvResolutionSettingDlg();
      }

      //記録機能
      if ((sender == this.getMenuItem(MenuList.RecordFunc))
        && (this.cameraController != null))
      {
        // Cameras that are not IsVirtualMovieSw get a UILock first, and the dialog opens from
        // showRecordFunc.
        if (!this.cameraController.CameraModel.IsVirtualMovieSw)
        {
          this.cameraController.actionPerformed("UILock", new UILockedEventArgs(), new AsyncCallback(showRecordFunc));
        }
        else
        {
          this.showRecordFuncDlg();
        }
      }

      if (sender == this.getMenuItem(MenuList.VRSetting))
      {
        this.showVRSettingDlg();
      }

      // イベント通知
      if (SelectMenuChanged != null)
      {
        SelectMenuChanged(this, new SelectMenuChangedEventArgs((MenuList)((MenuItemBase)sender).Tag));
      }
    }

    /// <summary>
    /// Chooses the dialog by ModelID: two IDs get their own dialog classes, and every other model
    /// gets LiveViewMovieFuncSettingEx unless IsAfter2025Camera, in which case nothing opens. Both
    /// openForm fields are set only around the modal ShowDialog and cleared before the using block
    /// disposes the form.
    /// </summary>
    private void showLvMovieSetting()
    {
      if (openForm == null)
      {
        AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteLiveViewSetting);

        //特定機種には簡易設定を表示する
        switch (this.cameraController.CameraModel.ModelID)
        {
          case 0x80000418u:
            {
              using (LiveViewMovieFuncSetting LVForm = new LiveViewMovieFuncSetting())
              {
                this.openForm = this.liveViewMovieFuncSettingOpenForm = LVForm;
                LVForm.SetCameraController(this.cameraController);
                LVForm.ShowDialog();
                this.openForm = this.liveViewMovieFuncSettingOpenForm = null;
              }
              break;
            }
          case 0x80000452u:
            {
              using (LiveViewMovieFuncSettingK252 LVForm = new LiveViewMovieFuncSettingK252())
              {
                this.openForm = this.liveViewMovieFuncSettingOpenForm = LVForm;
                LVForm.SetCameraController(this.cameraController);
                LVForm.ShowDialog();
                this.openForm = this.liveViewMovieFuncSettingOpenForm = null;
              }
              break;
            }
          default: //それ以外の機種
            {
              if (!cameraController.CameraModel.IsAfter2025Camera)//2025年以降の機種はコード起動なし
              {
                //通常は最新のライブビューを表示する
                using (LiveViewMovieFuncSettingEx LVForm = new LiveViewMovieFuncSettingEx())
                {
                  this.openForm = this.liveViewMovieFuncSettingOpenForm = LVForm;
                  LVForm.SetCameraController(this.cameraController);
                  LVForm.ShowDialog();
                  this.openForm = this.liveViewMovieFuncSettingOpenForm = null;
                }
              }
              break;
            }
        }
      }
    }

    /// <summary>
    /// True when updateMenu assigned nothing, since entries fill from index 0; it reads menus[0]
    /// only and depends on SetCameraController having run.
    /// </summary>
    public bool isEmptyTab()
    {
      return menus[0].Tag == null;
    }

    /// <summary>
    /// Callback for the UILock request that runs only when AsyncState converts to 0. It marshals
    /// itself to the UI thread, shows the dialog, then sends UIUnLock only if UILockCount is above
    /// 0; any nonzero state skips both the dialog and the unlock.
    /// </summary>
    private void showLvMovieSetting(IAsyncResult result)
    {
      if (System.Convert.ToUInt32(result.AsyncState) == 0)
      {
        if (this.InvokeRequired)
        {
          this.BeginInvoke(new AsyncCallback(this.showLvMovieSetting), new object[] { result });
          return;
        }

        this.showLvMovieSetting();
        if (this.cameraController.CameraModel.UILockCount > 0)
        {
          this.cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
        }
      }
    }

    /// <summary>
    /// If the model lacks the quality setting, stores 2 in LvResolution instead of opening a
    /// dialog; after the dialog, updateMenu runs so the resolution entry shows the newly chosen
    /// value.
    /// </summary>
    private void showLvResolutionSettingDlg()
    {
      if (this.openForm == null)
      {
        AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteLiveViewSetting);
        if (this.cameraController.CameraModel.IsSupportLvQualitySetting)
        {
          using (LiveViewResolutionSettingDlg LVForm = new LiveViewResolutionSettingDlg())
          {
            this.openForm = LVForm;
            LVForm.SetCameraController(this.cameraController);
            LVForm.ShowDialog();
            this.openForm = null;
            this.updateMenu(this.cameraController.CameraModel);
          }
        }
        else
        {
          //L画質固定
          AppSettings.Default.LvResolution = 2u;
        }
      }
    }

    //記録機能
    private void showRecordFunc(IAsyncResult result)
    {
      // Unlike the live-view callback, this one sends UIUnLock after the dialog without checking
      // UILockCount.
      if (System.Convert.ToUInt32(result.AsyncState) == 0)
      {
        if (this.InvokeRequired)
        {
          this.BeginInvoke(new AsyncCallback(this.showRecordFunc), new object[] { result });
          return;
        }

        this.showRecordFuncDlg();

        this.cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
      }
    }

    /// <summary>
    /// When the description has no elements, it writes 2 to LvResolution instead of opening the
    /// record-function dialog.
    /// </summary>
    private void showRecordFuncDlg()
    {
      if (this.openForm == null)
      {
        AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteRecordFuncCard);
        if (this.cameraController.CameraModel.getRecordingFuncDesc(EDSDK.PropID_StillMovieDivideSetting).NumElements > 0)
        {
          using (RecordFuncAndCardFolderSelDlg LVForm = new RecordFuncAndCardFolderSelDlg())
          {
            this.openForm = LVForm;
            LVForm.SetCameraController(this.cameraController);
            LVForm.ShowDialog();
            this.openForm = null;
            this.updateMenu(this.cameraController.CameraModel);
          }
        }
        else
        {
          //L画質固定
          AppSettings.Default.LvResolution = 2u;
        }
      }
    }

    //VRの項目
    private void showVRSettingDlg()
    {
      // The VR dialog is not given the controller; the updateMenu call afterward decides whether
      // the VR entry stays.
      if (this.openForm == null)
      {
        AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteVRLensSetting);
        if (VRLensUtilty.IsOliveLens(this.cameraController.CameraModel) || VRLensUtilty.IsJeepLens(this.cameraController.CameraModel))
        {
          using (VRSettingDlg VRSettingForm = new VRSettingDlg())
          {
            this.openForm = VRSettingForm;
            VRSettingForm.ShowDialog();
            this.openForm = null;
            this.updateMenu(this.cameraController.CameraModel);
          }
        }
      }
    }

    private void showLvResolutionSettingDlg(IAsyncResult result)
    {
      // Same lock-callback pattern as showRecordFunc, applied to the resolution dialog.
      if (System.Convert.ToUInt32(result.AsyncState) == 0)
      {
        if (this.InvokeRequired)
        {
          this.BeginInvoke(new AsyncCallback(this.showLvResolutionSettingDlg), new object[] { result });
          return;
        }

        this.showLvResolutionSettingDlg();

        this.cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
      }
    }

    private void showDateTimeSettingDlg(IAsyncResult result)
    {
      // Picks WorldTimeSettingDlg when IsSupportWorldtime is true, else DateTimeSettingDlg;
      // UIUnLock is sent even when openForm kept either dialog from opening.
      if (System.Convert.ToUInt32(result.AsyncState) == 0)
      {
        if (this.InvokeRequired)
        {
          this.BeginInvoke(new AsyncCallback(this.showDateTimeSettingDlg), new object[] { result });
          return;
        }

        if (this.openForm == null)
        {
          if (this.cameraController.CameraModel.IsSupportWorldtime == true)
          {
            using (WorldTimeSettingDlg LVForm = new WorldTimeSettingDlg(this.cameraController))
            {
              this.openForm = LVForm;
              LVForm.ShowDialog();
              this.openForm = null;
            }
          }
          else
          {
            using (DateTimeSettingDlg LVForm = new DateTimeSettingDlg(this.cameraController))
            {
              this.openForm = LVForm;
              LVForm.ShowDialog();
              this.openForm = null;
            }
          }
        }

        this.cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
      }
    }

    private void showTransferCaptionEditDlg(IAsyncResult result)
    {
      // Sends UIUnLock whether or not the caption dialog was shown.
      if (System.Convert.ToUInt32(result.AsyncState) == 0)
      {
        if (this.InvokeRequired)
        {
          this.BeginInvoke(new AsyncCallback(this.showTransferCaptionEditDlg), new object[] { result });
          return;
        }

        if (this.openForm == null)
        {
          using (WFTCaptionDlg LFForm = new WFTCaptionDlg(this.cameraController))
          {
            this.openForm = LFForm;
            LFForm.ShowDialog();
            this.openForm = null;
          }
        }

        this.cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
      }
    }

    #endregion メニュー操作

    /// <summary>
    /// Clears every tooltip first, so at most the hovered button has one, and sets it to TextValue
    /// only when the button reports that its text overflows.
    /// </summary>
    private void menuItem_MouseEnter(object sender, EventArgs e)
    {
      if (sender is MenuItemBase)
      {
        MenuItemBase menu = sender as MenuItemBase;

        if (menu == null)
        {
          return;
        }

        this.toolTip.RemoveAll();

        if (menu.IsStringOverflow())
        {
          this.toolTip.SetToolTip(menu, menu.TextValue);
        }
      }
    }

    /// <summary>
    /// 使用されているリソースに後処理を実行します。
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Disposing components also disposes the ToolTip, which was created with components as its
      // container.
      if (disposing)
      {
        if (this.components != null)
        {
          this.components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    #region コンポーネント デザイナで生成されたコード
    /// <summary>
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpannerTab1));
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.menuItem7 = new BellaLin.MenuItemBase();
      this.menuItem6 = new BellaLin.MenuItemBase();
      this.menuItem5 = new BellaLin.MenuItemBase();
      this.menuItem4 = new BellaLin.MenuItemBase();
      this.menuItem3 = new BellaLin.MenuItemBase();
      this.menuItem2 = new BellaLin.MenuItemBase();
      this.menuItem1 = new BellaLin.MenuItemBase();
      this.SuspendLayout();
      this.toolTip.AutoPopDelay = 5000;
      this.toolTip.InitialDelay = 100;
      this.toolTip.ReshowDelay = 100;
      //
      // menuItem7
      //
      this.menuItem7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
      this.menuItem7.BackgroundImage = BellaLin.CameraSettingResource.EU_CAM_SE_N_BOTTOM;
      this.menuItem7.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(184)))), ((int)(((byte)(19)))));
      this.menuItem7.ForeColor = System.Drawing.Color.White;
      this.menuItem7.ItemWidth = 140;
      resources.ApplyResources(this.menuItem7, "menuItem7");
      this.menuItem7.Name = "menuItem7";
      this.menuItem7.Click += new System.EventHandler(this.menuItem_Selected);
      this.menuItem7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
      this.menuItem7.MouseEnter += new System.EventHandler(this.menuItem_MouseEnter);
      //
      // menuItem6
      //
      this.menuItem6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
      this.menuItem6.BackgroundImage = BellaLin.CameraSettingResource.EU_CAM_SET_N_LG;
      this.menuItem6.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(184)))), ((int)(((byte)(19)))));
      this.menuItem6.ForeColor = System.Drawing.Color.White;
      this.menuItem6.ItemWidth = 140;
      resources.ApplyResources(this.menuItem6, "menuItem6");
      this.menuItem6.Name = "menuItem6";
      this.menuItem6.Click += new System.EventHandler(this.menuItem_Selected);
      this.menuItem6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
      this.menuItem6.MouseEnter += new System.EventHandler(this.menuItem_MouseEnter);
      //
      // menuItem5
      //
      this.menuItem5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
      this.menuItem5.BackgroundImage = BellaLin.CameraSettingResource.EU_CAM_SET_N_DG;
      this.menuItem5.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(184)))), ((int)(((byte)(19)))));
      this.menuItem5.ForeColor = System.Drawing.Color.White;
      this.menuItem5.ItemWidth = 140;
      resources.ApplyResources(this.menuItem5, "menuItem5");
      this.menuItem5.Name = "menuItem5";
      this.menuItem5.Click += new System.EventHandler(this.menuItem_Selected);
      this.menuItem5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
      this.menuItem5.MouseEnter += new System.EventHandler(this.menuItem_MouseEnter);
      //
      // menuItem4
      //
      this.menuItem4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
      this.menuItem4.BackgroundImage = BellaLin.CameraSettingResource.EU_CAM_SET_N_LG;
      this.menuItem4.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(184)))), ((int)(((byte)(19)))));
      this.menuItem4.ForeColor = System.Drawing.Color.White;
      this.menuItem4.ItemWidth = 140;
      resources.ApplyResources(this.menuItem4, "menuItem4");
      this.menuItem4.Name = "menuItem4";
      this.menuItem4.Click += new System.EventHandler(this.menuItem_Selected);
      this.menuItem4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
      this.menuItem4.MouseEnter += new System.EventHandler(this.menuItem_MouseEnter);
      //
      // menuItem3
      //
      this.menuItem3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
      this.menuItem3.BackgroundImage = BellaLin.CameraSettingResource.EU_CAM_SET_N_DG;
      this.menuItem3.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(184)))), ((int)(((byte)(19)))));
      this.menuItem3.ForeColor = System.Drawing.Color.White;
      this.menuItem3.ItemWidth = 140;
      resources.ApplyResources(this.menuItem3, "menuItem3");
      this.menuItem3.Name = "menuItem3";
      this.menuItem3.Click += new System.EventHandler(this.menuItem_Selected);
      this.menuItem3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
      this.menuItem3.MouseEnter += new System.EventHandler(this.menuItem_MouseEnter);
      //
      // menuItem2
      //
      this.menuItem2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
      this.menuItem2.BackgroundImage = BellaLin.CameraSettingResource.EU_CAM_SET_N_LG;
      this.menuItem2.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(184)))), ((int)(((byte)(19)))));
      this.menuItem2.ForeColor = System.Drawing.Color.White;
      this.menuItem2.ItemWidth = 140;
      resources.ApplyResources(this.menuItem2, "menuItem2");
      this.menuItem2.Name = "menuItem2";
      this.menuItem2.Click += new System.EventHandler(this.menuItem_Selected);
      this.menuItem2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
      this.menuItem2.MouseEnter += new System.EventHandler(this.menuItem_MouseEnter);
      //
      // menuItem1
      //
      this.menuItem1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
      this.menuItem1.BackgroundImage = BellaLin.CameraSettingResource.EU_CAM_SET_N_DG_TOP;
      this.menuItem1.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(184)))), ((int)(((byte)(19)))));
      this.menuItem1.ForeColor = System.Drawing.Color.White;
      this.menuItem1.ItemWidth = 140;
      resources.ApplyResources(this.menuItem1, "menuItem1");
      this.menuItem1.Name = "menuItem1";
      this.menuItem1.Click += new System.EventHandler(this.menuItem_Selected);
      this.menuItem1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
      this.menuItem1.MouseEnter += new System.EventHandler(this.menuItem_MouseEnter);
      //
      // SettingMenu
      //
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.Black;
      this.Controls.Add(this.menuItem7);
      this.Controls.Add(this.menuItem6);
      this.Controls.Add(this.menuItem5);
      this.Controls.Add(this.menuItem4);
      this.Controls.Add(this.menuItem3);
      this.Controls.Add(this.menuItem2);
      this.Controls.Add(this.menuItem1);
      resources.ApplyResources(this, "$this");
      this.Name = "SettingMenu";
      this.ResumeLayout(false);
    }
    #endregion
  }
}
