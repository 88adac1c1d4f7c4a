/*
 * Shows a column of up to seven shooting-setting items for a connected camera, fills their labels
 * and enabled states from the camera model, and opens a settings dialog when an item is clicked or
 * Return is pressed on it. SetCameraController must run first: it subscribes to the model's
 * PropertyChanged and PropertyDescChanged events, assigns a MenuList tag to each designer slot in
 * a fixed order, and creates the tooltip and caption helper that later handlers use. Camera events
 * are re-posted to the UI thread with BeginInvoke, then either refresh one item's TextValue or
 * recompute enabled states in disableMenu. Selecting an item usually asks the controller for a
 * "UILock" command and opens the dialog in its callback, which sends "UIUnLock" afterwards, while
 * SelectMenuChanged tells listeners which item was chosen.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using EDSDKLib;
using BellaLin.Properties;

namespace BellaLin
{
    /// <summary>
    /// 撮影設定タブ
    /// </summary>
    public partial class CameraTab1 : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Signature for SelectMenuChanged subscribers; the event data carries the MenuList tag of
        /// the item that was chosen.
        /// </summary>
        public delegate void SelectMenuChangedEventHandler(object sender, SelectMenuChangedEventArgs e);

        /// <summary>
        /// Raised at the end of menuItem_Selected after any dialog request for the item has been
        /// issued; it is skipped when nobody has subscribed.
        /// </summary>
        public event SelectMenuChangedEventHandler SelectMenuChanged;
        /// <summary>
        /// Values stored in each menu item's Tag and searched by getMenuItem. Which of them get a
        /// slot depends on the capability checks in SetCameraController, and at most seven can be
        /// shown.
        /// </summary>
        public enum MenuList
        {
            DevelopParam,
            PictureStyle,
            PictureStyleEx,
            Clarity,
            ColorMatrix,
            JpegQuality,
            WhiteBalanceShift,
            PSDesc,
            PSRegist,
            CustomPicture,
            ColorMode,
            ColorFilter,
            MovieFuncSetting,
        }

        /// <summary>
        /// Maps picture style codes reported by the camera to display strings; a code missing from
        /// it leaves the item's previous text unchanged.
        /// </summary>
        private Dictionary<uint, string> pictureStyleDict = new Dictionary<uint, string>();
        /// <summary>
        /// Maps CustomPictureSetting values to the ColorMode item's text; any other value leaves
        /// the text unchanged.
        /// </summary>
        private Dictionary<uint, string> colorModeDict = new Dictionary<uint, string>();

        /// <summary>
        /// Set from the picture style descriptor in propertyDescChangedEventHandler: true when it
        /// offers more than one value. disableMenu reads it only when TypeOfPictureStyleSetting is
        /// 1, and it starts true so nothing is blocked before a descriptor arrives.
        /// </summary>
        private bool IsEnablePictureStyleSetting = true;

        // フォームオブジェクト
        private System.Windows.Forms.Form openForm;
        /// <summary>
        /// The designer items in top-to-bottom slot order, menuItem1 first. SetCameraController
        /// fills them from index 0 upward, which is why isEmptyTab only needs to look at slot 0.
        /// </summary>
        private MenuItemBase[] menus;
        /// <summary>
        /// Null until SetCameraController runs; the event handlers and dialog callbacks dereference
        /// it, so they depend on that call having been made.
        /// </summary>
        private CameraController cameraController;
        
        /// <summary>
        /// Supplies the tooltip caption for the user-defined picture styles; created at the end of
        /// SetCameraController.
        /// </summary>
        private PictureStyleCaption ps_caption;
        /// <summary>
        /// One tooltip shared by all items; every update calls RemoveAll first so at most the
        /// current caption remains.
        /// </summary>
        private ToolTip toolTip;

        /// <summary>
        /// Carries the selected MenuList value; it cannot be changed after construction.
        /// </summary>
        public class SelectMenuChangedEventArgs : EventArgs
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

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CameraTab1()
        {
            //これは、Windows フォーム デザイナで必要です。
            InitializeComponent();

            // The order of this array is the display order of the slots that SetCameraController
            // fills.
            menus = new MenuItemBase[] {menuItem1, menuItem2, menuItem3, menuItem4, menuItem5, menuItem6, menuItem7};

            // Replaces the dictionary created by the field initializer. The keys are the style
            // codes the camera reports; 33, 34 and 35 are the three user entries and are the only
            // codes that get a caption tooltip in ShootingMenu_MouseEnter.
            pictureStyleDict = new Dictionary<uint, string>();
            pictureStyleDict.Add(129u, StringTable.STR_PS_STANDARD);
            pictureStyleDict.Add(130u, StringTable.STR_PS_PORTRAIT);
            pictureStyleDict.Add(131u, StringTable.STR_PS_LANDSCAPE);
            pictureStyleDict.Add(132u, StringTable.STR_PS_NEUTRAL);		
            pictureStyleDict.Add(133u, StringTable.STR_PS_FAITHFUL);		
            pictureStyleDict.Add(134u, StringTable.STR_PS_MONO);		
            pictureStyleDict.Add(33u, StringTable.STR_PS_USER1);
            pictureStyleDict.Add(34u, StringTable.STR_PS_USER2);
            pictureStyleDict.Add(35u, StringTable.STR_PS_USER3);
            pictureStyleDict.Add(135u, StringTable.STR_PS_AUTO);
            pictureStyleDict.Add(136u, StringTable.STR_PS_FINEDETAIL);

            // The same values drive updateCustomPicture: 0 and 2 show no custom picture file
            // there, 1 shows the selected file, and updateColorFilter only enables the filter item
            // for 2.
            colorModeDict = new Dictionary<uint, string>();
            colorModeDict.Add(0u, StringTable.STR_PICTURESTYLE);
            colorModeDict.Add(1u, StringTable.STR_CP_SETTING_TITLE);
            colorModeDict.Add(2u, StringTable.STR_CF_SETTING_TITLE);
        }

        /// <summary>
        /// CameraControllerを設定します。
        /// </summary>
        /// <param name="cameraController">新しいCameraControllerオブジェクト</param>
        public void SetCameraController(CameraController cameraController)
        {
            // Kept for every later handler and dialog; the subscriptions below add a handler pair
            // each time this method is called.
            this.cameraController = cameraController;
            cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(propertyChangedEventHandler);
            cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(propertyDescChangedEventHandler);

            CameraModel cameraModel = cameraController.CameraModel;
            int i;

            // Reset every slot first so slots that no feature claims below stay blank, untagged
            // and disabled; getMenuItem skips untagged slots.
            foreach(MenuItemBase item in menus) {
                item.TextItem = string.Empty;
                item.TextValue = string.Empty;
                item.Tag = null;
                item.Enabled = false;
            }
            // i is the next free slot; each supported feature claims the slot at i and advances
            // it. Example: DevelopParam supported, TypeOfColorModeSetting 0, picture style
            // supported, no custom picture: slot 0 DevelopParam, 1 PictureStyle, 2 PSDesc, 3
            // PSRegist, leaving i at 4 for the later items.
            i = 0;

            if (cameraModel.IsSupportDevelopParam)
            {
				menus[i].Tag = MenuList.DevelopParam;
                menus[i].TextItem = StringTable.STR_DEVPARAM;
                menus[i++].Enabled = true;
            }

            // With TypeOfColorModeSetting 1, ColorMode heads a group whose members
            // (PictureStyleEx, CustomPicture, ColorFilter) are indented by two leading spaces.
            if (cameraModel.TypeOfColorModeSetting == 1)
            {
                menus[i].Tag = MenuList.ColorMode;
                menus[i].TextItem = StringTable.STR_COLOR_MODE_SETTING;
                menus[i++].Enabled = true;
            }
			
            // The picture style block claims one slot in the color-mode layout and three slots
            // otherwise.
            if (cameraModel.IsSupportPictureStyle)
            {
                if (cameraModel.TypeOfColorModeSetting == 1)
                {
                    // In the color-mode layout picture style uses the Ex tag and its own dialog,
                    // and there are no detail or registration items.
                    menus[i].Tag = MenuList.PictureStyleEx;
                    menus[i].TextItem = "  " + StringTable.STR_PICTURESTYLE;
                    // Hovering attaches the user-style caption tooltip, built in
                    // ShootingMenu_MouseEnter.
                    menus[i].MouseEnter += ShootingMenu_MouseEnter;
                    menus[i++].Enabled = true;
                }

                else
                {
                    // Without a color mode group the style item is followed by its detail and
                    // registration items, both indented beneath it.
                    menus[i].Tag = MenuList.PictureStyle;
                    menus[i].TextItem = StringTable.STR_PICTURESTYLE;
                    menus[i].MouseEnter += ShootingMenu_MouseEnter;

                    menus[i++].Enabled = true;

                    menus[i].Tag = MenuList.PSDesc;
                    menus[i].TextItem = "  " + StringTable.STR_PS_DETAIL_SET;
                    menus[i++].Enabled = true;

                    menus[i].Tag = MenuList.PSRegist;
                    menus[i].TextItem = "  " + StringTable.STR_PS_REGIST;
                    menus[i++].Enabled = true;
                }
            }

            // CustomPicture is indented only when it sits inside the color-mode group.
            if (cameraModel.IsSupportCustomPicture)
            {
                menus[i].Tag = MenuList.CustomPicture;
                if(cameraModel.TypeOfColorModeSetting == 1)
                {
                    menus[i].TextItem = "  " + StringTable.STR_CP_SETTING_TITLE;
                }
                else
                {
                    menus[i].TextItem = StringTable.STR_CP_SETTING_TITLE;
                }
                menus[i++].Enabled = true;
            }

            // ColorFilter only exists in the color-mode layout; updateColorFilter enables it when
            // CustomPictureSetting is 2.
            if (cameraModel.TypeOfColorModeSetting == 1)
            {
                menus[i].Tag = MenuList.ColorFilter;
                menus[i].TextItem = "  " + StringTable.STR_CF_SETTING_TITLE;
                menus[i++].Enabled = true;
            }

            // Movie function setting needs both conditions; its enabled state follows
            // MovieParamExDesc in updatemovieFuncSetting and disableMenu.
            if (cameraModel.IsAfter2025Camera && cameraModel.IsSupportMovie)
            {
                menus[i].Tag = MenuList.MovieFuncSetting;
                menus[i].TextItem = StringTable.STR_MOV_FUNC_SETTING;
                menus[i++].Enabled = true;
            }

            if (cameraModel.IsSupportColorMatrix)
            {
                menus[i].Tag = MenuList.ColorMatrix;
                menus[i].TextItem = StringTable.STR_COLOR_MATRIX;
                menus[i++].Enabled = true;
            }

			// WhiteBalanceShift
			if ( cameraModel.IsSupportWhiteBalanceShift && i < menus.Length )
			{
				// From here on each claim also checks i < menus.Length, so these items are dropped
				// when earlier features have already filled all seven slots.
				menus[i].Tag = MenuList.WhiteBalanceShift;
				menus[i].TextItem = StringTable.STR_WB_SHIFT;
				menus[i++].Enabled = true;
			}

            if (cameraModel.IsSupportClarity && i < menus.Length)
            {
                menus[i].Tag = MenuList.Clarity;
                menus[i].TextItem = StringTable.STR_CLARITY;
                menus[i++].Enabled = true;
            }

            if (cameraModel.IsSupportJpegQuality && i < menus.Length)
            {
                menus[i].Tag = MenuList.JpegQuality;
                // The label switches to the JPEG/HEIF string whenever Hdr2gSetting is not
                // uint.MaxValue, which this code treats as the setting being absent.
                menus[i].TextItem = cameraController.CameraModel.Hdr2gSetting != uint.MaxValue ?
                    StringTable.STR_JPEG_HEIF_QUALITY : StringTable.STR_JPEG_QUALITY;
                menus[i++].Enabled = true;
            }
            // Both objects are used by ShootingMenu_MouseEnter and the picture style updates; the
            // caption helper gets the same controller as this control.
            toolTip = new ToolTip();
            ps_caption = new PictureStyleCaption();
            ps_caption.setCameraController(cameraController);
        }
		
        /// <summary>
        /// On hover, clears all tooltips, then only if the current style is 33, 34 or 35 fetches
        /// its caption and attaches it to whichever of the PictureStyle and PictureStyleEx items
        /// exist. Any other style leaves no tooltip.
        /// </summary>
        private void ShootingMenu_MouseEnter(object sender, EventArgs e)
        {
            uint ps_type = cameraController.CameraModel.PictureStyle;
            toolTip.RemoveAll();
            if (ps_type == 33u 
                    || ps_type == 34u 
                    || ps_type == 35u)
            {

                // The caption is looked up for the style read from the model at hover time, not
                // for the item hovered.
                string caption = ps_caption.getPictureSytleCaption(cameraController.CameraModel.PictureStyle);

                foreach (MenuItemBase menu in menus)
                {
                    if (menu.Tag != null)
                    {
                        if ((MenuList)menu.Tag == MenuList.PictureStyle || (MenuList)menu.Tag == MenuList.PictureStyleEx)
                        {
                            toolTip.SetToolTip(menu, caption);
                        }
                    }
                }
            }
        }

		
        /// <summary>
        /// Gives keyboard focus to the item tagged with the given value; does nothing when this
        /// camera has no such item.
        /// </summary>
        public void SetFoucs(MenuList item)
        {
            MenuItemBase menuItem = getMenuItem(item);
            if(menuItem == null)
            {
                return;
            }
            menuItem.Focus();
        }

        /// <summary>
        /// Linear scan of the seven slots returning the first match. Each MenuList value is
        /// assigned at most once in SetCameraController, so the match is unique; null means the
        /// camera has no such item and every caller checks for it.
        /// </summary>
        private MenuItemBase getMenuItem(MenuList item)
        {
            foreach(MenuItemBase menu in menus) {
                if(menu.Tag != null) {
                    if((MenuList)menu.Tag == item) {
                        return menu;
                    }
                }
            }
            return null;
        }

        #region イベントハンドラ

        /// <summary>
        /// CameraModelのPropertyChangedイベントのハンドラです。
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントデータ</param>
        private void propertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
        {
            // Camera events may arrive on another thread; the call is re-posted to the UI thread
            // without waiting and this invocation returns, so the code below only runs on the UI
            // thread.
            if(InvokeRequired) {
                BeginInvoke(new PropertyChangedEventHandler(propertyChangedEventHandler), new object[] {sender, e});
                return;
            }

            // The style value is shown on the Ex item in the color-mode layout and on the plain
            // item otherwise.
            if(e.PropertyID == EDSDK.PropID_PictureStyle) {
                if (cameraController.CameraModel.TypeOfColorModeSetting == 1) {
                    updatePictureStyleEx(sender, e);
                }
                else {
                    updatePictureStyle(sender, e);
                }
            }
            // Evf_Mode also appears in the list below, so one event both refreshes the detail text and
            // re-evaluates enabled states.
            if(e.PropertyID == EDSDK.PropID_PictureStyleDesc || e.PropertyID == EDSDK.PropID_Evf_Mode) {
                updatePictureStyleDesc();
            }
            // This property carries the two white balance shift values as an int array in e.Data.
            if(e.PropertyID == 264u) {
                updateWhiteBalanceShift(sender, e);
            }
            if (e.PropertyID == EDSDK.PropID_ClaritySetting) { 
                updateClarity(sender, e);
            }
            // These properties can change whether items may be used; disableMenu recomputes every
            // enabled state from the model rather than from e.Data.
            if( e.PropertyID == EDSDK.PropID_Evf_OutputDevice
             || e.PropertyID == EDSDK.PropID_AEMode
             || e.PropertyID == EDSDK.PropID_Evf_Mode
             || e.PropertyID == 16777241u
             || e.PropertyID == EDSDK.PropID_PictureStyle
             || e.PropertyID == CameraModel.kEdsPropID_FocusStackingFocusShifting
             || e.PropertyID == CameraModel.kEdsPropID_HDRModeEx
             || e.PropertyID == CameraModel.kEdsPropID_HDR2GMode
             || e.PropertyID == EDSDK.PropID_PreRecSetting
             || e.PropertyID == EDSDK.PropID_CustomPictureSetting)
            {
                disableMenu();
            }
			
			// A change of the recording state also recomputes enabled states; the white balance
			// shift rule for types other than 1 depends on Record.
			switch (e.PropertyID)
			{
                case EDSDK.PropID_Record:
	            	disableMenu() ;
					break;
				default:
					break ;
			}
            
            // CustomPictureSetting decides whether picture style, custom picture or color filter
            // is active, so in the color-mode layout all group items and the ColorMode item are
            // refreshed together.
            if(e.PropertyID == EDSDK.PropID_CustomPictureSetting) {
                updateCustomPicture();
                if (cameraController.CameraModel.TypeOfColorModeSetting == 1) {
                    updateColorMode();
                    updatePictureStyleEx(sender, e);
                    updateColorFilter();
                }
            }
            // Only the custom picture item shows the selected file number, so nothing else needs
            // refreshing.
            if(e.PropertyID == EDSDK.PropID_CPSelectFileNum) {
                updateCustomPicture();
            }
            if(e.PropertyID == EDSDK.PropID_ColorFilter) {
                if (cameraController.CameraModel.TypeOfColorModeSetting == 1) {
                    updateColorFilter();
                }
            }

            // The movie function item is only created for IsAfter2025Camera models, so other
            // models skip the update.
            if(e.PropertyID == EDSDK.PropID_AEModeMovie) {
                if (cameraController.CameraModel.IsAfter2025Camera) {
                    updatemovieFuncSetting();
                }
            }
        }
        /// <summary>
        /// CameraModelのPropertyDescChangedイベントのハンドラです。
        /// </summary>
        /// <param name="sender">イベントのソース</param>
        /// <param name="e">イベントデータ</param>
        private void propertyDescChangedEventHandler(object sender, PropertyDescChangedEventArgs e)
        {
            // Unlike propertyChangedEventHandler, each property branch marshals on its own, so
            // descriptors this handler ignores never cause a re-post.
            if(e.PropertyID == 257u) {
                if(InvokeRequired) {
                    BeginInvoke(new PropertyDescChangedEventHandler(propertyDescChangedEventHandler), new object[] {sender, e});
                    return;
                }
                disableMenu();
            }

            if (e.PropertyID == EDSDK.PropID_ClaritySetting) {
                if (InvokeRequired) {
                    BeginInvoke(new PropertyDescChangedEventHandler(propertyDescChangedEventHandler), new object[] { sender, e });
                    return;
                }
                MenuItemBase menuItem = getMenuItem(MenuList.Clarity);
                if (menuItem != null) {
                    // A descriptor with one value or none offers no choice, so the Clarity item is
                    // disabled.
                    menuItem.Enabled = e.PropertyDesc.NumElements > 1;
                }
            }
            if (e.PropertyID == EDSDK.PropID_PictureStyle) {
                if (InvokeRequired) {
                    BeginInvoke(new PropertyDescChangedEventHandler(propertyDescChangedEventHandler), new object[] { sender, e });
                    return;
                }

                // The flag is stored here and applied by disableMenu, which also considers image
                // mode and AE mode.
                if (e.PropertyDesc.NumElements > 1)
                {
                    IsEnablePictureStyleSetting = true;                    
                }
                else
                {
                    IsEnablePictureStyleSetting = false;
                }

                disableMenu();

            }

            // A new descriptor for this property only changes enabled states; the displayed shift
            // text comes from PropertyChanged.
            if (e.PropertyID == 264u) {
                if (InvokeRequired) {
                    BeginInvoke(new PropertyDescChangedEventHandler(propertyDescChangedEventHandler), new object[] { sender, e });
                    return;
                }
                disableMenu();
            }

            if(e.PropertyID == EDSDK.PropID_CustomPictureSetting) {
                if(InvokeRequired) {
                    BeginInvoke(new PropertyDescChangedEventHandler(propertyDescChangedEventHandler), new object[] {sender, e});
                    return;
                }
                // All three group items depend on the CustomPictureSetting descriptor: ColorMode
                // and CustomPicture for their enabled state, ColorFilter for its text.
                updateColorMode();
                updateCustomPicture();
                updateColorFilter();
            }
            if(e.PropertyID == EDSDK.PropID_CPSelectFileNum) {
                if(InvokeRequired) {
                    BeginInvoke(new PropertyDescChangedEventHandler(propertyDescChangedEventHandler), new object[] {sender, e});
                    return;
                }
                updateCustomPicture();
            }

            if (e.PropertyID == EDSDK.PropID_AEModeMovie)
            {
                if (InvokeRequired) {
                    BeginInvoke(new PropertyDescChangedEventHandler(propertyDescChangedEventHandler), new object[] { sender, e });
                    return;
                }
                // Enabled state follows MovieParamExDesc, read from the model rather than from
                // this event's descriptor.
                updatemovieFuncSetting();
            }
        }

        /// <summary>
        /// Acts only on e.Param 0, where e.Data holds the new style code. The label changes only
        /// for codes in pictureStyleDict, but the detail item is refreshed in every Param 0 case
        /// because its values depend on the current style.
        /// </summary>
        private void updatePictureStyle(object sender, PropertyChangedEventArgs e)
        {
            MenuItemBase menuItem = getMenuItem(MenuList.PictureStyle);
            if(menuItem == null) {
                return;
            }
            if (e.Param == 0) {
                 uint val = (uint)e.Data;

                if (pictureStyleDict.ContainsKey(val))
                {
                    if (val != 33u || val != 34u || val != 35u)
                    {
                        toolTip.RemoveAll();
                    }
                    menuItem.TextValue = pictureStyleDict[val];
                    menuItem.Invalidate();
                }
                updatePictureStyleDesc();
            }
        }

        /// <summary>
        /// Reads the style from the model instead of e.Data because this is also called for
        /// CustomPictureSetting events, whose data is a different property. While
        /// CustomPictureSetting is non-zero the style value is shown as "-".
        /// </summary>
        private void updatePictureStyleEx(object sender, PropertyChangedEventArgs e)
        {
            MenuItemBase menuItem = getMenuItem(MenuList.PictureStyleEx);
            if (menuItem == null)
            {
                return;
            }

            // For PictureStyle events only Param 0 is handled; events of other properties go on
            // whatever their Param is.
            int param = e.Param;
            if (e.PropertyID == EDSDK.PropID_PictureStyle && param != 0)
            {
                return;
            }

            if (cameraController.CameraModel.CustomPictureSetting != 0u) {
                menuItem.TextValue = "-";
            }
            else {
                uint val = cameraController.CameraModel.PictureStyle;
                if (pictureStyleDict.ContainsKey(val)) {
                    if (val != 33u || val != 34u || val != 35u) {
                        toolTip.RemoveAll();
                    }
                    menuItem.TextValue = pictureStyleDict[val];
                }
            }
            menuItem.Invalidate();
        }

        /// <summary>
        /// Builds the PSDesc text "sharpness , [fineness , threshold ,] contrast , saturation ,
        /// tone", or with filter and toning effects in place of the last two for the monochrome
        /// format. Example: sharpness 4, fineness uint.MaxValue, contrast 0, saturation 1, tone 0
        /// gives "4 , 0 , 1 , 0".
        /// </summary>
        private void updatePictureStyleDesc()
        {
            uint psCurPictureStyle = cameraController.CameraModel.PictureStyle;
            MenuItemBase menuItem = getMenuItem(MenuList.PSDesc);
            if(menuItem != null) {
                EDSDKLib.EDSDK.EdsPictureStyleDesc psDesc;
                switch(psCurPictureStyle) {
                    case 129:
                        psDesc = cameraController.CameraModel.PictureStyleStandardDesc;
                        break;
                    case 130:
                        psDesc = cameraController.CameraModel.PictureStylePortraitDesc;
                        break;
                    case 131:
                        psDesc = cameraController.CameraModel.PictureStyleLandscapeDesc;
                        break;
                    case 132:
                        psDesc = cameraController.CameraModel.PictureStyleNeutralDesc;
                        break;
                    case 133:
                        psDesc = cameraController.CameraModel.PictureStyleFaithfulDesc;
                        break;
                    case 134:
                        psDesc = cameraController.CameraModel.PictureStyleMonochroDesc;
                        break;
                    // For the user entries the descriptor of that entry is used and
                    // psCurPictureStyle is replaced by the model's PictureStyleUser value, so the
                    // monochrome check below tests that value rather than 33.
                    case 33:
						psDesc = cameraController.CameraModel.PictureStyleUser1Desc;
                        psCurPictureStyle = cameraController.CameraModel.PictureStyleUser1;
                        break;
                    case 34:
						psDesc = cameraController.CameraModel.PictureStyleUser2Desc;
                        psCurPictureStyle = cameraController.CameraModel.PictureStyleUser2;
                        break;
                    case 35:
						psDesc = cameraController.CameraModel.PictureStyleUser3Desc;
                        psCurPictureStyle = cameraController.CameraModel.PictureStyleUser3;
                        break;
                    case 135:
						psDesc = cameraController.CameraModel.PictureStyleAutoDesc;
                        break;
                    case 136:
						psDesc = cameraController.CameraModel.PictureStyleFineDetailDesc;
                        break;
                    default:
						// Codes without a descriptor fall back to a newly constructed descriptor,
						// so the item is still rewritten rather than keeping old text.
						psDesc = new EDSDKLib.EDSDK.EdsPictureStyleDesc();
                        break;
                }
                string psValue = psDesc.sharpness.ToString() + " , ";
                // A sharpFineness of uint.MaxValue means fineness and threshold are omitted; while
                // EvfMode is 2 they are shown as "*" instead of numbers.
                if (psDesc.sharpFineness != uint.MaxValue) {
                    if (cameraController.CameraModel.EvfMode == 2u) {
                        psValue += "* , * , ";
                    }
                    else {
                        psValue = psValue + psDesc.sharpFineness.ToString() + " , " + psDesc.sharpThreshold.ToString() + " , ";
                    }
                }
                psValue = psValue + psDesc.contrast.ToString() + " , ";
                // Monochrome uses filter and toning abbreviations in place of saturation and color
                // tone.
                if(psCurPictureStyle == 134u) {
					menuItem.TextValue = psValue + FilterEffect(psDesc.filterEffect) + " , " + ToningEffect(psDesc.toningEffect);
                } else {
					menuItem.TextValue = psValue + psDesc.saturation.ToString() + " , " + psDesc.colorTone.ToString();
                }
                menuItem.Invalidate();
            }
        }

        /// <summary>
        /// Enabled when the CustomPictureSetting descriptor offers more than one value; the text is
        /// set only for values found in colorModeDict.
        /// </summary>
        private void updateColorMode()
        {
            MenuItemBase menuItem = getMenuItem(MenuList.ColorMode);
            if(menuItem == null) {
                return;
            }
            menuItem.Enabled = cameraController.CameraModel.CustomPictureSettingDesc.NumElements > 1;

            if (colorModeDict.ContainsKey(cameraController.CameraModel.CustomPictureSetting)) {
                menuItem.TextValue = colorModeDict[cameraController.CameraModel.CustomPictureSetting];
                menuItem.Invalidate();
            }
        }

        /// <summary>
        /// The enabled rule depends on the layout, and the text depends on CustomPictureSetting and
        /// CPSelectFileNum.
        /// </summary>
        private void updateCustomPicture()
        {
            MenuItemBase menuItem = getMenuItem(MenuList.CustomPicture);
            if(menuItem == null) {
                return;
            }

            // Without the color-mode group either descriptor offering a choice enables the item;
            // inside the group only the file number choice counts, because the mode itself is set
            // through the ColorMode item.
            if (cameraController.CameraModel.TypeOfColorModeSetting == 0) {
                menuItem.Enabled = cameraController.CameraModel.CustomPictureSettingDesc.NumElements > 1 || cameraController.CameraModel.CPSelectFileNumDesc.NumElements > 1;
            }
            else {
                menuItem.Enabled = cameraController.CameraModel.CPSelectFileNumDesc.NumElements > 1;
            }

            // Values 0 and 2 mean no custom picture file is in use; other values show "xx".
            switch(cameraController.CameraModel.CustomPictureSetting) {
                case 0:
                case 2:
                    if (cameraController.CameraModel.TypeOfColorModeSetting == 0) {
                        menuItem.TextValue = StringTable.STR_WIRELESS_FUNCTION_DISABLE;
                    }
                    else {
                        menuItem.TextValue = "-";
                    }
                    break;
                case 1:
                    // CPSelectFileNum is zero-based and shown one-based: 0 gives "C1", 2 gives
                    // "C3".
                    menuItem.TextValue = "C" + (cameraController.CameraModel.CPSelectFileNum+1).ToString();
                    break;
                default:
                    menuItem.TextValue = "xx";
                    break;
            }
            menuItem.Invalidate();
        }

        /// <summary>
        /// Enabled only when MovieParamExDesc offers more than one value; disableMenu applies the
        /// same rule.
        /// </summary>
        private void updatemovieFuncSetting()
        {
            MenuItemBase menuItem = getMenuItem(MenuList.MovieFuncSetting);
            if (menuItem == null) {
                return;
            }
            menuItem.Enabled = cameraController.CameraModel.MovieParamExDesc.NumElements > 1;
            menuItem.Invalidate();
        }

        /// <summary>
        /// The filter item is only active while CustomPictureSetting is 2; then codes 1 to 14 map
        /// to filter names and any other code shows "-". Otherwise it is disabled and shows "-".
        /// </summary>
        private void updateColorFilter()
        {
            MenuItemBase menuItem = getMenuItem(MenuList.ColorFilter);
            if(menuItem == null) {
                return;
            }

            if (cameraController.CameraModel.TypeOfColorModeSetting == 1) {
                if (cameraController.CameraModel.CustomPictureSetting == 2u) {
                    menuItem.Enabled = true;
                    switch (cameraController.CameraModel.ColorFilter) {
                        case 1:
                            menuItem.TextValue = StringTable.STR_CF_SETTING_PALE_TEAL_ORANGE;
                            break;
                        case 2:
                            menuItem.TextValue = StringTable.STR_CF_SETTING_RETRO_GREEN;
                            break;
                        case 3:
                            menuItem.TextValue = StringTable.STR_CF_SETTING_SEPIATONE;
                            break;
                        case 4:
                            menuItem.TextValue = StringTable.STR_CF_SETTING_STORY_BLUE;
                            break;
                        case 5:
                            menuItem.TextValue = StringTable.STR_CF_SETTING_STORY_MAGENTA;
                            break;
                        case 6:
                            menuItem.TextValue = StringTable.STR_CF_SETTING_STORY_TEAL_ORANGE; 
                            break;
                        case 7:
                            menuItem.TextValue = StringTable.STR_CF_SETTING_CLEAR_BLUE;
                            break;
                        case 8:
                            menuItem.TextValue = StringTable.STR_CF_SETTING_CLEAR_PURPLE;
                            break;
                        case 9:
                            menuItem.TextValue = StringTable.STR_CF_SETTING_CLEAR_AMBER;
                            break;
                        case 10:
                            menuItem.TextValue = StringTable.STR_CF_SETTING_BRIGHT_WHITE;
                            break;
                        case 11:
                            menuItem.TextValue = StringTable.STR_CF_SETTING_BRIGHT_AMBER;
                            break;
                        case 12:
                            menuItem.TextValue = StringTable.STR_CF_SETTING_TASTY_COOL;
                            break;
                        case 13:
                            menuItem.TextValue = StringTable.STR_CF_SETTING_TASTY_WARM;
                            break;
                        case 14:
                            menuItem.TextValue = StringTable.STR_CF_SETTING_ACCENT_RED;
                            break;
                        default:
                            menuItem.TextValue = "-";
                            break;
                    }
                }
                else {
                    menuItem.Enabled = false;
                    menuItem.TextValue = "-";
                }
            }
            else {
                // Outside the color-mode layout the method returns without repainting.
                return;
            }

            menuItem.Invalidate();
        }

        /// <summary>
        /// Abbreviation for a monochrome toning effect code, e.g. 1 gives "S"; codes above 4 give
        /// an empty string.
        /// </summary>
        private string ToningEffect(uint val)
        {
            switch(val) {
                case 0:
                    return "N";

                case 1:
                    return "S";

                case 2:
                    return "B";
                    
                case 3:
                    return "P";

                case 4:
                    return "G";
                    
                default:
                    return "";
            }
            
        }

        /// <summary>
        /// Abbreviation for a monochrome filter effect code, e.g. 2 gives "Or"; codes above 4 give
        /// an empty string.
        /// </summary>
        private string FilterEffect(uint val)
        {
            switch(val) {
                case 0:
                    return "N";

                case 1:
                    return "Ye";

                case 2:
                    return "Or";

                case 3:
                    return "R";

                case 4:
                    return "G";

                default:
                    return "";
            }
        }

        /// <summary>
        /// Formats the two shift values from e.Data: a negative first value shows "B" and positive
        /// shows "A", a negative second value shows "M" and positive shows "G", each with its
        /// magnitude, and zero shows "0". Example: {-3, 2} gives "B3,G2"; {0, 0} gives "0,0".
        /// </summary>
        private void updateWhiteBalanceShift(object sender, PropertyChangedEventArgs e)
        {
            MenuItemBase menuItem = getMenuItem(MenuList.WhiteBalanceShift);
            if(menuItem == null) {
                return;
            }

			int[] wb = (int[])e.Data;
			// The casts to sbyte keep only the low byte, so values outside -128 to 127 wrap
			// around.
			sbyte shiftBA = (sbyte)wb[0];
			sbyte shiftMG = (sbyte)wb[1];
			
            string dataAB = "0";	// "AB"の文字列
            if(shiftBA < 0) {
				dataAB = string.Format("B{0}", -shiftBA);
            } else if(0 < shiftBA) {
				dataAB = string.Format("A{0}", shiftBA);
            }
            
			string dataMG = "0";	// MG文字列
            if(shiftMG < 0) {
				dataMG = string.Format("M{0}", -shiftMG);
			} else if(0 < shiftMG) {
				dataMG = string.Format("G{0}", shiftMG);
            }

            menuItem.TextValue = dataAB + "," + dataMG;
            menuItem.Invalidate();
        }

        /// <summary>
        /// e.Data is cast to int and shown as its decimal value.
        /// </summary>
        private void updateClarity(object sender, PropertyChangedEventArgs e)
        {
            MenuItemBase menuItem = getMenuItem(MenuList.Clarity);
            if (menuItem == null) {
                return;
            }
            int clarity = (int)e.Data;
            menuItem.TextValue = clarity.ToString();
            menuItem.Invalidate();
        }


        /// <summary>
        /// Return on a focused item acts like a click.
        /// </summary>
        private void menuItem_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return) {
                menuItem_Selected(sender, e);
            }
        }

        /// <summary>
        /// Each branch compares sender with the item currently tagged for one entry. With
        /// IsVirtualMovieSw the dialog opens at once with a ready CommandResult and no lock;
        /// otherwise the "UILock" command is sent and the dialog opens in its callback.
        /// PictureStyle, PictureStyleEx and PSDesc dialogs also require
        /// IsSupportPictureStyleFineDetail.
        /// </summary>
        private void menuItem_Selected(object sender, EventArgs e)
        {
            if (sender == getMenuItem(MenuList.ColorMode) && cameraController != null) {
                if (cameraController.CameraModel.IsVirtualMovieSw)
                {
                    // The dialog callbacks continue only when AsyncState converts to 0, which this
                    // hand-made result is meant to satisfy.
                    showColorModeSettingDlg(new CommandResult(0, true));
                }
                else
                {
                    cameraController.actionPerformed("UILock", new UILockedEventArgs(), new AsyncCallback(showColorModeSettingDlg));
                }
            }
			if( sender == getMenuItem( MenuList.PictureStyle ) && cameraController != null 
                && cameraController.CameraModel.IsSupportPictureStyleFineDetail)
			{
                if (cameraController.CameraModel.IsVirtualMovieSw)
                {
                    showPictureStyleSettingDlg(new CommandResult(0, true));
                }
                else
                {
                    cameraController.actionPerformed("UILock", new UILockedEventArgs(), new AsyncCallback(showPictureStyleSettingDlg));
                }
			}
            if (sender == getMenuItem(MenuList.PictureStyleEx) && cameraController != null
                && cameraController.CameraModel.IsSupportPictureStyleFineDetail) {
                if (cameraController.CameraModel.IsVirtualMovieSw)
                {
                    showPictureStyleSettingDlgEx(new CommandResult(0, true));
                }
                else
                {
                    cameraController.actionPerformed("UILock", new UILockedEventArgs(), new AsyncCallback(showPictureStyleSettingDlgEx));
                }
			}
            if(sender == getMenuItem(MenuList.PSDesc) && cameraController != null
                && cameraController.CameraModel.IsSupportPictureStyleFineDetail) {
                if (cameraController.CameraModel.IsVirtualMovieSw)
                {
                    showPictureStyleDescSettingDlg(new CommandResult(0, true));
                }
                else
                {
                    cameraController.actionPerformed("UILock", new UILockedEventArgs(), new AsyncCallback(showPictureStyleDescSettingDlg));
                }
			}
            if(sender == getMenuItem(MenuList.PSRegist) && cameraController != null) {
                // Registration locks the UI only under this condition and otherwise sends a
                // "delay" command of 10. showPictureStyleFileDlg unlocks under the same condition,
                // so both checks must stay identical for lock and unlock to pair up.
                if(cameraController.CameraModel.MovieSwStatus == 0
                    || (cameraController.CameraModel.IsAfterEC412 && !cameraController.CameraModel.IsVirtualMovieSw)) {
                    cameraController.actionPerformed("UILock", new UILockedEventArgs(1), new AsyncCallback(showPictureStyleFileDlg));
				} else {
                    cameraController.actionPerformed("delay", new DelayEventArgs(10), new AsyncCallback(showPictureStyleFileDlg));
                }
			}
            if(sender == getMenuItem(MenuList.CustomPicture) && cameraController != null) {
                if (cameraController.CameraModel.IsVirtualMovieSw)
                {
                    showCustomPictureSettingDlg(new CommandResult(0, true));
                }
                else
                {
                    cameraController.actionPerformed("UILock", new UILockedEventArgs(), new AsyncCallback(showCustomPictureSettingDlg));
                }
			}
            if(sender == getMenuItem(MenuList.ColorFilter) && cameraController != null) {
                if (cameraController.CameraModel.IsVirtualMovieSw)
                {
                    showColorFilterSettingDlg(new CommandResult(0, true));
                }
                else
                {
                    cameraController.actionPerformed("UILock", new UILockedEventArgs(), new AsyncCallback(showColorFilterSettingDlg));
                }
                
            }
            if (sender == getMenuItem(MenuList.MovieFuncSetting) && cameraController != null) {
                if (cameraController.CameraModel.IsVirtualMovieSw)
                {
                    showMovieFuncSettingDlg(new CommandResult(0, true));
                }
                else
                {
                    cameraController.actionPerformed("UILock", new UILockedEventArgs(), new AsyncCallback(showMovieFuncSettingDlg));
                }
            }

            // The tag of sender is cast to MenuList, so listeners hear about every tagged item,
            // including ones that open no dialog here.
            if(SelectMenuChanged != null) {
                SelectMenuChanged(this, new SelectMenuChangedEventArgs((MenuList)((MenuItemBase)sender).Tag));
            }
        }

        /// <summary>
        /// Shows the custom white balance dialog when the result state is 0, then sends "UIUnLock";
        /// the state is checked before marshalling to the UI thread.
        /// </summary>
        private void showCustomWhiteBalanceDlg(IAsyncResult result)
        {
            if(Convert.ToUInt32(result.AsyncState) == 0u) {
                if(InvokeRequired) {
                    BeginInvoke(new AsyncCallback(showCustomWhiteBalanceDlg), new object[] {result});
                    return;
                }

                CustomWhiteBalanceDlg dlg = new CustomWhiteBalanceDlg(cameraController);
                dlg.ShowDialog();
                dlg.Dispose();

                cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
            }
        }

        /// <summary>
        /// Marshals to the UI thread first, then opens the registration dialog only if the command
        /// result is 0 and no other dialog is open.
        /// </summary>
        private void showPictureStyleFileDlg(IAsyncResult result)
        {
            if(InvokeRequired)
            {
                BeginInvoke(new AsyncCallback(showPictureStyleFileDlg), new object[] { result });
                return;
            }

            // A non-zero state skips both the dialog and the unlock.
            if(Convert.ToUInt32(result.AsyncState) == 0u) {
                // openForm blocks a second dialog while one is shown; if one is open, only the
                // unlock below runs.
                if (openForm == null)
                {
                    using (PictureStyleFileDlg dlg = new PictureStyleFileDlg())
                    {
                        openForm = dlg;
                        dlg.setCameraController(cameraController);
                        dlg.ShowDialog();
                        openForm = null;
                    }
                }
                if (cameraController.CameraModel.MovieSwStatus == 0
                    || (cameraController.CameraModel.IsAfterEC412 && !cameraController.CameraModel.IsVirtualMovieSw))
                {
                    cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
				}
            }
        }

        // ダイアログの表示
        private void showColorModeSettingDlg(IAsyncResult result)
        {
            // Records use of the color mode dialog before the thread check.
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteColorMode);

            if(InvokeRequired) {
                BeginInvoke(new AsyncCallback(showColorModeSettingDlg), new object[] { result });
                return;
            }

            if(Convert.ToUInt32(result.AsyncState) == 0u) {

                if (openForm == null)
                {
                    using (ColorModeDlg dlg = new ColorModeDlg())
                    {
                        // The dialog is placed at the screen position obtained from this control's
                        // Left and Top plus a small downward offset.
                        Point point = this.PointToScreen(new Point(this.Left, this.Top + 2));
                        dlg.Left = point.X;
                        dlg.Top = point.Y;
                        openForm = dlg;
                        dlg.setCameraController(cameraController);
                        dlg.ShowDialog();
                        openForm = null;
                    }
                }
                // Unlock only while a lock is counted, because the IsVirtualMovieSw path reaches
                // this method without having sent "UILock".
                if (cameraController.CameraModel.UILockCount > 0) {
                    cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
                }
            }
        }

        // ダイアログの表示
        private void showPictureStyleSettingDlg(IAsyncResult result)
        {
            if(InvokeRequired) {
                BeginInvoke(new AsyncCallback(showPictureStyleSettingDlg), new object[] { result });
                return;
            }

            if(Convert.ToUInt32(result.AsyncState) == 0u) {

                if (openForm == null)
                {
                    using (PictureStyleDlg dlg = new PictureStyleDlg())
                    {
                        // Same placement as the color mode dialog, with a larger vertical offset.
                        Point point = this.PointToScreen(new Point(this.Left, this.Top + 23));
                        dlg.Left = point.X;
                        dlg.Top = point.Y;
                        openForm = dlg;
                        dlg.setCameraController(cameraController);
                        dlg.ShowDialog();
                        openForm = null;
                    }
                }
                if (cameraController.CameraModel.UILockCount > 0) {
                    cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
                }
            }
        }
        private void showPictureStyleSettingDlgEx(IAsyncResult result)
        {
            if (InvokeRequired) {
                BeginInvoke(new AsyncCallback(showPictureStyleSettingDlgEx), new object[] { result });
                return;
            }

            if (Convert.ToUInt32(result.AsyncState) == 0u) {

                if (openForm == null)
                {
                    // The analytics flag is set only when the dialog is actually opened.
                    AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemotePictureStyle);

                    using (PictureStyleDlgEx dlg = new PictureStyleDlgEx())
                    {
                        Point point = this.PointToScreen(new Point(this.Left, this.Top + 23));
                        dlg.Left = point.X;
                        dlg.Top = point.Y;
                        openForm = dlg;
                        dlg.setCameraController(cameraController);
                        dlg.ShowDialog();
                        openForm = null;
                    }
                }
                if (cameraController.CameraModel.UILockCount > 0) {
                    cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
                }
            }
        }
        private void showPictureStyleDescSettingDlg(IAsyncResult result)
        {
            if (InvokeRequired) {
                BeginInvoke(new AsyncCallback(showPictureStyleDescSettingDlg), new object[] { result });
                return;
            }

            if (Convert.ToUInt32(result.AsyncState) == 0u) {

                if (openForm == null)
                {
                    // Opened at its default position, unlike the picture style dialogs.
                    using (PictureStyleDescDlg dlg = new PictureStyleDescDlg())
                    {
                        openForm = dlg;
                        dlg.setCameraController(cameraController);
                        dlg.ShowDialog();
                        openForm = null;
                    }
                }
                if (cameraController.CameraModel.UILockCount > 0) {
                    cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
                }
            }
        }

        private void showCustomPictureSettingDlg(IAsyncResult result)
        {
            if (InvokeRequired) {
                BeginInvoke(new AsyncCallback(showCustomPictureSettingDlg), new object[] { result });
                return;
            }

            if (Convert.ToUInt32(result.AsyncState) == 0u) {

                if (openForm == null)
                {

                    AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteCustomPicture);
// Disposed explicitly after ShowDialog returns instead of with a using block.
CustomPictureSettingDlg dlg = new CustomPictureSettingDlg();
openForm = dlg;
                    dlg.SetCameraController(cameraController);
                    dlg.ShowDialog();
                    dlg.Dispose();
                    openForm = null;
                }
                cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
            }

        }
        private void showColorFilterSettingDlg(IAsyncResult result)
        {
            if (InvokeRequired) {
                BeginInvoke(new AsyncCallback(showColorFilterSettingDlg), new object[] { result });
                return;
            }

            if (Convert.ToUInt32(result.AsyncState) == 0u) {

                if (openForm == null)
                {
                    // Same open, dispose and reset sequence as the custom picture dialog.
                    ColorFilterSettingDlg dlg = new ColorFilterSettingDlg();
                    openForm = dlg;
                    dlg.SetCameraController(cameraController);
                    dlg.ShowDialog();
                    dlg.Dispose();
                    openForm = null;
                }
                cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
            }

        }
        private void showMovieFuncSettingDlg(IAsyncResult result)
        {
            if (InvokeRequired) {
                BeginInvoke(new AsyncCallback(showMovieFuncSettingDlg), new object[] { result });
                return;
            }

            if (Convert.ToUInt32(result.AsyncState) == 0u) {

                if (openForm == null)
                {
                    // MovieFuncSetting is shown modally and disposed explicitly after it closes.
                    MovieFuncSetting dlg = new MovieFuncSetting();
                    openForm = dlg;
                    dlg.SetCameraController(cameraController);
                    dlg.ShowDialog();
                    dlg.Dispose();
                    openForm = null;
                }
                cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
            }

        }

        #endregion
        
        /// <summary>
        /// Slots are filled from index 0, so an untagged first slot means SetCameraController found
        /// no supported feature.
        /// </summary>
        public bool isEmptyTab()
        {
            return menus[0].Tag == null;
        }

        /// <summary>
        /// Recomputes enabled states for the JPEG quality, white balance shift, picture style,
        /// detail, registration and movie function items from the current model, skipping items the
        /// camera lacks. Clarity, ColorMode, CustomPicture and ColorFilter are set by their own
        /// handlers instead.
        /// </summary>
        private void disableMenu()
        {
            MenuItemBase menuItem = getMenuItem(MenuList.JpegQuality);
            if(menuItem != null) {
                // For type 1 the item is disabled only when all four size descriptors offer fewer
                // than two choices; one size with a choice enables it. Any other type is always
                // enabled.
                if(cameraController.CameraModel.TypeOfJpegQuality == 1
                    && cameraController.CameraModel.JpegQualityDescLarge.NumElements < 2
                    && cameraController.CameraModel.JpegQualityDescMiddle.NumElements < 2
                    && cameraController.CameraModel.JpegQualityDescSmall1.NumElements < 2
                    && cameraController.CameraModel.JpegQualityDescSmall2.NumElements < 2)
                {
                    menuItem.Enabled = false;
                }
                else
                {
                    menuItem.Enabled = true;
                }
            }

            menuItem = getMenuItem(MenuList.WhiteBalanceShift);
            if( menuItem != null )
            {
                // Type 1 also needs a descriptor choice; otherwise Record 4 disables the item.
                // Both rules need ImageMode false and AEMode not 20.
                if( cameraController.CameraModel.TypeOfWhiteBalanceShiftSetting == 1 )
                {
                    menuItem.Enabled = cameraController.CameraModel.WhiteBalanceShiftDesc.NumElements > 1
                        && !cameraController.CameraModel.ImageMode
                        && cameraController.CameraModel.AEMode != 20u;
                }
                else
                {
                    menuItem.Enabled = !cameraController.CameraModel.ImageMode
                        && cameraController.CameraModel.AEMode != 20u
                        && cameraController.CameraModel.Record != 4u;
                }
            }

            menuItem = getMenuItem(MenuList.PictureStyle);
            if(menuItem != null) {
                if (cameraController.CameraModel.TypeOfPictureStyleSetting == 0)
                {
                    // Picture style is enabled outside image mode, or in AEMode 19 when the camera
                    // lacks the basic-plus function. It is never enabled while
                    // IsSelnevelLogDipslay is set. Type 1 also requires the descriptor flag set by
                    // propertyDescChangedEventHandler.
                    menuItem.Enabled = (!cameraController.CameraModel.ImageMode
												|| (cameraController.CameraModel.AEMode == 19u 
													&& !cameraController.CameraModel.IsSupportBasicPlusFunction))
												&& !cameraController.CameraModel.IsSelnevelLogDipslay
												;
                }
                else if (cameraController.CameraModel.TypeOfPictureStyleSetting == 1)
                {
                    menuItem.Enabled = (!cameraController.CameraModel.ImageMode
                                                || (cameraController.CameraModel.AEMode == 19u
                                                    && !cameraController.CameraModel.IsSupportBasicPlusFunction))
                                                && !cameraController.CameraModel.IsSelnevelLogDipslay
                                                && IsEnablePictureStyleSetting
                                                ;
                }
            }
            menuItem = getMenuItem(MenuList.PictureStyleEx);
            if (menuItem != null) {
                if (cameraController.CameraModel.TypeOfPictureStyleSetting == 0)
                {
                    menuItem.Enabled = (!cameraController.CameraModel.ImageMode
                                                || (cameraController.CameraModel.AEMode == 19u
                                                    && !cameraController.CameraModel.IsSupportBasicPlusFunction))
                                                && !cameraController.CameraModel.IsSelnevelLogDipslay
                                                ;
                }
                else if (cameraController.CameraModel.TypeOfPictureStyleSetting == 1)
                {
                    // Same rule as the PictureStyle item above, applied to the Ex item used in the
                    // color-mode layout.
                    menuItem.Enabled = (!cameraController.CameraModel.ImageMode
                                                || (cameraController.CameraModel.AEMode == 19u
                                                    && !cameraController.CameraModel.IsSupportBasicPlusFunction))
                                                && !cameraController.CameraModel.IsSelnevelLogDipslay
                                                && IsEnablePictureStyleSetting
                                                ;
                }
            }

            // The detail item has no AEMode 19 exception: image mode always disables it.
            menuItem = getMenuItem(MenuList.PSDesc);
            if(menuItem != null) {
                if (cameraController.CameraModel.TypeOfPictureStyleSetting == 0)
                {
                    menuItem.Enabled = !cameraController.CameraModel.ImageMode
                                        && !cameraController.CameraModel.IsSelnevelLogDipslay
                                        ;
                }
                else if (cameraController.CameraModel.TypeOfPictureStyleSetting == 1)
                {
                    menuItem.Enabled = !cameraController.CameraModel.ImageMode
                                        && !cameraController.CameraModel.IsSelnevelLogDipslay 
                                        && IsEnablePictureStyleSetting
                                        ;
                }
            }

            menuItem = getMenuItem(MenuList.PSRegist);
            if (menuItem != null) {
                // The registration rule lives in the camera model.
                menuItem.Enabled = cameraController.CameraModel.isEnablePictureStyleFileRegistration();
            }

            menuItem = getMenuItem(MenuList.MovieFuncSetting);
            if (menuItem != null) {
                // Same rule as updatemovieFuncSetting, re-applied whenever enabled states are
                // recomputed.
                menuItem.Enabled = cameraController.CameraModel.MovieParamExDesc.NumElements > 1;
            }
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the component container when it exists and disposing is true, then lets the
            // base control release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

    }
}
