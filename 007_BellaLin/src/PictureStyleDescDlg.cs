/*
 * Shows a borderless dialog of pickers for the detail values (sharpness, fineness, threshold,
 * contrast, saturation, color tone, filter and toning) of the camera's current picture style, and
 * sends each change to the camera controller. After setCameraController the dialog listens to
 * CameraModel.PropertyChanged. The Load handler fills the pickers from the current style's
 * descriptor and works out per-style defaults in defDesc, and updateValue repeats this when the
 * style or its descriptor changes. Picker clicks and the default button send a complete
 * EdsPictureStyleDesc as a "setproperty" action, while picker values are refreshed by update when
 * a descriptor notification for the current style arrives. A timer closes the dialog once the
 * mouse is outside and no keyboard opening is pending, and the handler is detached on closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Drawing;
using EDSDKLib;

namespace BellaLin
{
	/// <summary>
	/// ピクチャスタイル詳細設定ダイアログクラス
	/// </summary>
	public partial class PictureStyleDescDlg : Form
	{
		/// <summary>
		/// Property IDs that updateValue compares with PropertyChangedEventArgs.PropertyID;
		/// PROPID_PICTURE_STYLE_DESC is also the ID sent with every descriptor, and
		/// PROPID_PF2_STORE_AUTO is only used with CustomFileParser.
		/// </summary>
		private const uint PROPID_PICTURE_STYLE = 0x114;
		private const uint PROPID_PICTURE_STYLE_DESC = 0x115;
		private const uint PROPID_AE_MODE = 0x400;
		private const uint PROPID_PF2_STORE_AUTO = 0x01000103;

		/// <summary>
		/// Style codes as carried in PROPID_PICTURE_STYLE data. For a user slot PS_USERn,
		/// CameraModel.PictureStyleUsern holds the style it is based on; when that equals
		/// PS_USER_BASEn, defaults come from the slot's PictureStyleUserParamn data instead.
		/// </summary>
		private const uint PS_USER1 = 0x21;
		private const uint PS_USER2 = 0x22;
		private const uint PS_USER3 = 0x23;
		private const uint PS_USER_BASE1 = 0x41;
		private const uint PS_USER_BASE2 = 0x42;
		private const uint PS_USER_BASE3 = 0x43;
		private const uint PS_STANDARD = 0x81;
		private const uint PS_PORTRAIT = 0x82;
		private const uint PS_LANDSCAPE = 0x83;
		private const uint PS_NEUTRAL = 0x84;
		private const uint PS_FAITHFUL = 0x85;
		private const uint PS_MONOCHROME = 0x86;
		private const uint PS_AUTO = 0x87;
		private const uint PS_FINEDETAIL = 0x88;

		/// <summary>
		/// Null until setCameraController runs; Load, both click handlers and FormClosing test for
		/// null, while updateValue and update only run through this controller's event.
		/// </summary>
		private CameraController cameraController;
		/// <summary>
		/// True when the mouse was outside the dialog at Load; it stops timer_Tick from closing the
		/// dialog until the mouse has entered once, at which point the tick clears it.
		/// </summary>
		protected bool keybordEnter = false;
		/// <summary>
		/// Default descriptor for the current style. Both setPictureSytleDefault overloads write it
		/// in place instead of returning a value, and its fields are then copied into the pickers'
		/// DefaultValue, which btnDefault_Click sends.
		/// </summary>
		private EDSDK.EdsPictureStyleDesc defDesc;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PictureStyleDescDlg()
			: base()
		{
			// Must come first, since every picker field used below is created by the designer
			// code.
			InitializeComponent();

			// Both fine-tuning pickers are switched to SetRange5 before Load writes any camera
			// value into them.
			sharpFineness.SetRange5();
			sharpThreshold.SetRange5();

			this.sharpness.Text = StringTable.STR_PS_SET_SHARPNESS;
			this.contrast.Text = StringTable.STR_PS_SET_CONTRAST;
			this.saturation.Text = StringTable.STR_PS_SET_SATURATION;
			this.colorTone.Text = StringTable.STR_PS_SET_COLORTONE;
			this.filterEffect.Text = StringTable.STR_PS_FILTER_EFFECT;
			this.toningEffect.Text = StringTable.STR_PS_TONING_EFFECT;

			// All eight pickers share these three handlers, which tell them apart by comparing
			// sender; adding a picker also means adding it to update, Load, btnDefault_Click and
			// the sender branches in picureStylePickerClicked.
			this.sharpness.ValueChanged += new EventHandler(picureStylePickerClicked);
			this.contrast.ValueChanged += new EventHandler(picureStylePickerClicked);
			this.saturation.ValueChanged += new EventHandler(picureStylePickerClicked);
			this.colorTone.ValueChanged += new EventHandler(picureStylePickerClicked);
			this.filterEffect.ValueChanged += new EventHandler(picureStylePickerClicked);
			this.toningEffect.ValueChanged += new EventHandler(picureStylePickerClicked);
			this.sharpFineness.ValueChanged += new EventHandler(picureStylePickerClicked);
			this.sharpThreshold.ValueChanged += new EventHandler(picureStylePickerClicked);

			this.sharpness.FocusChanged += new EventHandler(picureStylePickerFocused);
			this.contrast.FocusChanged += new EventHandler(picureStylePickerFocused);
			this.saturation.FocusChanged += new EventHandler(picureStylePickerFocused);
			this.colorTone.FocusChanged += new EventHandler(picureStylePickerFocused);
			this.filterEffect.FocusChanged += new EventHandler(picureStylePickerFocused);
			this.toningEffect.FocusChanged += new EventHandler(picureStylePickerFocused);
			this.sharpFineness.FocusChanged += new EventHandler(picureStylePickerFocused);
			this.sharpThreshold.FocusChanged += new EventHandler(picureStylePickerFocused);

			this.sharpness.ValuePreview += new EventHandler(picureStylePickerPreview);
			this.contrast.ValuePreview += new EventHandler(picureStylePickerPreview);
			this.saturation.ValuePreview += new EventHandler(picureStylePickerPreview);
			this.colorTone.ValuePreview += new EventHandler(picureStylePickerPreview);
			this.filterEffect.ValuePreview += new EventHandler(picureStylePickerPreview);
			this.toningEffect.ValuePreview += new EventHandler(picureStylePickerPreview);
			this.sharpFineness.ValuePreview += new EventHandler(picureStylePickerPreview);
			this.sharpThreshold.ValuePreview += new EventHandler(picureStylePickerPreview);

			// The two description labels stay empty until setLabelPsValue fills them on focus,
			// hover or click.
			SettingType.Text = "";
			antiAliasLabel2.Text = "";

			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PictureStyleDesc));

			this.filterEffect.AddRange(new object[] {
				StringTable.STR_PS_FILTER_NONE,
				StringTable.STR_PS_FILTER_YELLOW,
				StringTable.STR_PS_FILTER_ORANGE,
				StringTable.STR_PS_FILTER_RED,
				StringTable.STR_PS_FILTER_GREEN
				});

			this.toningEffect.AddRange(new object[] {
				StringTable.STR_PS_TONING_NONE,
				StringTable.STR_PS_TONING_SEPIA,
				StringTable.STR_PS_TONING_BLUE,
				StringTable.STR_PS_TONING_PURPLE,
				StringTable.STR_PS_TONING_GREEN
				});
		}

		/// <summary>
		/// コントローラー設定メソッド
		/// </summary>
		/// <param name="cameraController">カメラコントローラー参照</param>
		public void setCameraController(CameraController cameraController)
		{
			// Must be called before the dialog loads, because Load only fills the pickers when
			// cameraController is non-null; FormClosing removes this same handler again.
			this.cameraController = cameraController;
			cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
		}

		/// <summary>
		/// プロパティ変更時通知メソッド
		/// </summary>
		/// <param name="sender">通知元オブジェクト</param>
		/// <param name="e">通知された引数</param>
		private void updateValue(object sender, PropertyChangedEventArgs e)
		{
			// Notifications can arrive off the UI thread; the call is re-posted to the UI thread
			// with the same arguments and returns at once, so all later checks run on the UI
			// thread.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
				return;
			}
			// A style change with Param 0 refreshes, in this order, the title, defDesc and the six
			// DefaultValues, the mono layout, and all values. setPictureSytleDefault must run
			// before the DefaultValue copies because it rewrites defDesc; filter and toning
			// defaults are not touched here.
			if (e.PropertyID == PROPID_PICTURE_STYLE && e.Param == 0)
			{
				uint ps = (uint)e.Data;
				labelTitle.Text = getPictureSytleNameStr(ps) + " " + StringTable.STR_PS_DETAIL_SET;
				this.setPictureSytleDefault(ps);

				contrast.DefaultValue = defDesc.contrast;
				sharpness.DefaultValue = defDesc.sharpness;
				saturation.DefaultValue = defDesc.saturation;
				colorTone.DefaultValue = defDesc.colorTone;
				sharpFineness.DefaultValue = defDesc.sharpFineness;
				sharpThreshold.DefaultValue = defDesc.sharpThreshold;

				// For a user slot the style it is based on decides the layout: PS_USER2 based on
				// PS_MONOCHROME shows filter and toning instead of saturation and color tone. ps
				// is replaced only after the title and defaults have used the slot code.
				switch (ps)
				{
					case PS_USER1:
						ps = cameraController.CameraModel.PictureStyleUser1;
						break;
					case PS_USER2:
						ps = cameraController.CameraModel.PictureStyleUser2;
						break;
					case PS_USER3:
						ps = cameraController.CameraModel.PictureStyleUser3;
						break;
					default:
						break;
				}
				// These Visible flags also drive OnPaint, which checks saturation.Visible to
				// choose which title bitmaps to draw.
				bool isMono = (ps == PS_MONOCHROME);
				filterEffect.Visible = isMono;
				toningEffect.Visible = isMono;
				saturation.Visible = !isMono;
				colorTone.Visible = !isMono;
				antiAliasLabel7.Text = saturation.Visible ? StringTable.STR_PS_SET_SATURATION : StringTable.STR_PS_FILTER_EFFECT;
				antiAliasLabel8.Text = saturation.Visible ? StringTable.STR_PS_SET_COLORTONE : StringTable.STR_PS_TONING_EFFECT;

				update();
			}
			// Only a descriptor for the selected style refreshes the pickers: with PictureStyle
			// PS_PORTRAIT, an event whose Param is PS_STANDARD is ignored.
			if (e.PropertyID == PROPID_PICTURE_STYLE_DESC)
			{
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
					return;
				}
				if (e.Param == (long)cameraController.CameraModel.PictureStyle)
				{
					this.update();
				}
			}
			// On an AE mode change the dialog closes itself when CameraModel.ImageMode is true and
			// the dialog is visible.
			if (e.PropertyID == PROPID_AE_MODE)
			{
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
					return;
				}
				bool enabled = cameraController.CameraModel.ImageMode;
				if (enabled && this.Visible)
				{
					this.Close();
				}
			}
		}

		/// <summary>
		/// データ更新メソッド
		/// </summary>
		private void update()
		{
			// Copies the current style's descriptor into all eight pickers. For the six scale
			// pickers, a picker under the mouse (IsRoleOver) has the description labels rewritten
			// so they show its new value; filter and toning never refresh the labels here.
			EDSDK.EdsPictureStyleDesc desc = this.getPictureStyleDesc(cameraController.CameraModel.PictureStyle);

			this.sharpness.Value = desc.sharpness;
			if (sharpness.IsRoleOver)
			{
				setLabelPsValue(sharpness);
			}
			this.sharpFineness.Value = desc.sharpFineness;
			if (sharpFineness.IsRoleOver)
			{
				setLabelPsValue(sharpFineness);
			}
			this.sharpThreshold.Value = desc.sharpThreshold;
			if (sharpThreshold.IsRoleOver)
			{
				setLabelPsValue(sharpThreshold);
			}
			this.contrast.Value = desc.contrast;
			if (contrast.IsRoleOver)
			{
				setLabelPsValue(contrast);
			}
			this.saturation.Value = desc.saturation;
			if (saturation.IsRoleOver)
			{
				setLabelPsValue(saturation);
			}
			this.colorTone.Value = desc.colorTone;
			if (colorTone.IsRoleOver)
			{
				setLabelPsValue(colorTone);
			}
			this.filterEffect.Value = desc.filterEffect;
			this.toningEffect.Value = desc.toningEffect;
		}

		/// <summary>
		/// ピクチャースタイル詳細設定取得メソッド
		/// </summary>
		/// <param name="ps">取得対象ピクチャースタイル</param>
		/// <returns>ピクチャースタイル詳細設定</returns>
		private EDSDK.EdsPictureStyleDesc getPictureStyleDesc(uint ps)
		{
			// Maps a style code to the matching cached descriptor in CameraModel; any other code,
			// including the PS_USER_BASEn values, gives a default-initialised struct, so every
			// picker receives zero.
			EDSDK.EdsPictureStyleDesc retDesc;
			switch (ps)
			{
				case PS_STANDARD:
					retDesc = cameraController.CameraModel.PictureStyleStandardDesc;
					break;
				case PS_PORTRAIT:
					retDesc = cameraController.CameraModel.PictureStylePortraitDesc;
					break;
				case PS_LANDSCAPE:
					retDesc = cameraController.CameraModel.PictureStyleLandscapeDesc;
					break;
				case PS_NEUTRAL:
					retDesc = cameraController.CameraModel.PictureStyleNeutralDesc;
					break;
				case PS_FAITHFUL:
					retDesc = cameraController.CameraModel.PictureStyleFaithfulDesc;
					break;
				case PS_MONOCHROME:
					retDesc = cameraController.CameraModel.PictureStyleMonochroDesc;
					break;
				case PS_USER1:
					retDesc = cameraController.CameraModel.PictureStyleUser1Desc;
					break;
				case PS_USER2:
					retDesc = cameraController.CameraModel.PictureStyleUser2Desc;
					break;
				case PS_USER3:
					retDesc = cameraController.CameraModel.PictureStyleUser3Desc;
					break;
				case PS_AUTO:
					retDesc = cameraController.CameraModel.PictureStyleAutoDesc;
					break;
				case PS_FINEDETAIL:
					retDesc = cameraController.CameraModel.PictureStyleFineDetailDesc;
					break;
				default:
					retDesc = new EDSDK.EdsPictureStyleDesc();
					break;
			}
			return retDesc;
		}

		/// <summary>
		/// ピクチャースタイルデフォルト取得メソッド
		/// </summary>
		/// <param name="ps">取得対象ピクチャースタイル</param>
		private void setPictureSytleDefault(uint ps)
		{
			// Resets defDesc to a baseline before each lookup; a user slot's recursive call resets
			// it again, so the innermost call decides the result. Codes in neither switch keep
			// this baseline.
			defDesc.saturation = 0;
			defDesc.contrast = 0;
			defDesc.sharpness = 0;
			defDesc.sharpFineness = 4;
			defDesc.sharpThreshold = 4;
			defDesc.saturation = 0;
			defDesc.colorTone = 0;
			defDesc.filterEffect = 0;
			defDesc.toningEffect = 0;

			// With CameraModel.IsAfterEC412 set, the eight built-in styles take defaults from
			// PSFileRegister, also keyed by TypeOfPictureStyleDescDefault; otherwise the fixed
			// table in the else branch applies.
			if (cameraController.CameraModel.IsAfterEC412)
			{
				switch (ps)
				{
					case PS_STANDARD:
					case PS_PORTRAIT:
					case PS_LANDSCAPE:
					case PS_NEUTRAL:
					case PS_FAITHFUL:
					case PS_MONOCHROME:
					case PS_AUTO:
					case PS_FINEDETAIL:
						View.CameraSetting.PSFileRegister.GetBasePictureStyleDescDefault(ps,
							ref defDesc, cameraController.CameraModel.TypeOfPictureStyleDescDefault);
						break;
					case PS_USER1:
						if (cameraController.CameraModel.PictureStyleUser1 != PS_USER_BASE1)
						{	// ベーススタイルで再帰呼び出し
							setPictureSytleDefault(cameraController.CameraModel.PictureStyleUser1);
						}
						else
						{	// LVユーザー設定デフォルト
							this.setPictureSytleDefault(cameraController.CameraModel.PictureStyleUserParam1);
						}
						break;
					case PS_USER2:
						if (cameraController.CameraModel.PictureStyleUser2 != PS_USER_BASE2)
						{	// ベーススタイルで再帰呼び出し
							setPictureSytleDefault(cameraController.CameraModel.PictureStyleUser2);
						}
						else
						{	// LVユーザー設定デフォルト
							this.setPictureSytleDefault(cameraController.CameraModel.PictureStyleUserParam2);
						}
						break;
					case PS_USER3:
						if (cameraController.CameraModel.PictureStyleUser3 != PS_USER_BASE3)
						{	// ベーススタイルで再帰呼び出し
							setPictureSytleDefault(cameraController.CameraModel.PictureStyleUser3);
						}
						else
						{	// LVユーザー設定デフォルト
							this.setPictureSytleDefault(cameraController.CameraModel.PictureStyleUserParam3);
						}
						break;
				}
			}
			else
			{
				// Fixed table: only sharpness, fineness and threshold differ from the baseline.
				// Example: PS_PORTRAIT gives sharpness 2, fineness 4, threshold 4, everything else
				// 0; PS_NEUTRAL gives 0, 2, 2.
				switch (ps)
				{
					case PS_STANDARD:
						defDesc.sharpness = 3;
						break;
					case PS_PORTRAIT:
						defDesc.sharpness = 2;
						break;
					case PS_LANDSCAPE:
						defDesc.sharpness = 4;
						break;
					case PS_NEUTRAL:
					case PS_FAITHFUL:
						defDesc.sharpness = 0;
						defDesc.sharpFineness = 2;
						defDesc.sharpThreshold = 2;
						break;
					case PS_MONOCHROME:
						defDesc.sharpness = 3;
						break;
					case PS_USER1:
						if (cameraController.CameraModel.PictureStyleUser1 != PS_USER_BASE1)
						{	// ベーススタイルで再帰呼び出し
							setPictureSytleDefault(cameraController.CameraModel.PictureStyleUser1);
						}
						else
						{	// LVユーザー設定デフォルト
							this.setPictureSytleDefault(cameraController.CameraModel.PictureStyleUserParam1);
						}
						break;
					case PS_USER2:
						if (cameraController.CameraModel.PictureStyleUser2 != PS_USER_BASE2)
						{	// ベーススタイルで再帰呼び出し
							setPictureSytleDefault(cameraController.CameraModel.PictureStyleUser2);
						}
						else
						{	// LVユーザー設定デフォルト
							this.setPictureSytleDefault(cameraController.CameraModel.PictureStyleUserParam2);
						}
						break;
					case PS_USER3:
						if (cameraController.CameraModel.PictureStyleUser3 != PS_USER_BASE3)
						{	// ベーススタイルで再帰呼び出し
							setPictureSytleDefault(cameraController.CameraModel.PictureStyleUser3);
						}
						else
						{	// LVユーザー設定デフォルト
							this.setPictureSytleDefault(cameraController.CameraModel.PictureStyleUserParam3);
						}
						break;
					case PS_AUTO:
						defDesc.sharpness = 3;
						break;
					case PS_FINEDETAIL:
						defDesc.sharpness = 4;
						defDesc.sharpFineness = 1;
						defDesc.sharpThreshold = 1;
						break;
				}
			}
		}

		/// <summary>
		/// ピクチャースタイルデフォルト取得メソッド
		/// </summary>
		/// <param name="data">ピクチャスタイル全パラメーター</param>
		private void setPictureSytleDefault(EDSDK.EdsUsersetData data)
		{
			// Invalid data (Valid 0) or no controller leaves defDesc as the baseline the caller
			// just wrote.
			if (0 == data.Valid || cameraController == null)
			{
				return;
			}
			uint modelID = cameraController.CameraModel.ModelID;
			// A PF2 parser for this camera model takes the user-set data; only if that store
			// returns EDS_ERR_OK is a descriptor read back into defDesc, otherwise the baseline
			// stays. The using block disposes the parser on every path.
			using (CustomFileParser cfParse = new CustomFileParser())
			{

				cfParse.Create(EdsCFParse.TYPE.PF2, (int)modelID);

				if (EDSDK.EDS_ERR_OK == cfParse.SetProperty(PROPID_PF2_STORE_AUTO, 0, data))
				{
					cfParse.GetProperty(PROPID_PICTURE_STYLE_DESC, 0, ref defDesc);
					// A read sharpness of 8, 9 or 10 is lowered to 7; other values pass through,
					// so 10 becomes 7 and 6 stays 6.
					if (8 <= defDesc.sharpness && defDesc.sharpness <= 10)
					{
						defDesc.sharpness = 7;
					}
				}

			}
		}

		/// <summary>
		/// ピクチャスタイル名取得メソッド
		/// </summary>
		/// <param name="ps">現在ピクチャスタイル</param>
		/// <returns>ピクチャスタイル名</returns>
		private string getPictureSytleNameStr(uint ps)
		{
			// Returns the localized name for the title; unknown codes, including the PS_USER_BASEn
			// values, give an empty name, so the title then starts with a space.
			switch (ps)
			{
				case PS_STANDARD:
					return StringTable.STR_PS_STANDARD;
				case PS_PORTRAIT:
					return StringTable.STR_PS_PORTRAIT;
				case PS_LANDSCAPE:
					return StringTable.STR_PS_LANDSCAPE;
				case PS_FINEDETAIL:
					return StringTable.STR_PS_FINEDETAIL;
				case PS_NEUTRAL:
					return StringTable.STR_PS_NEUTRAL;
				case PS_FAITHFUL:
					return StringTable.STR_PS_FAITHFUL;
				case PS_MONOCHROME:
					return StringTable.STR_PS_MONO;
				case PS_USER1:
					return StringTable.STR_PS_USER1;
				case PS_USER2:
					return StringTable.STR_PS_USER2;
				case PS_USER3:
					return StringTable.STR_PS_USER3;
				case PS_AUTO:
					return StringTable.STR_PS_AUTO;
				default:
					return "";
			}
		}


		/// <summary>
		/// ピクチャスタイルポイント説明表示処理メソッド
		/// </summary>
		/// <param name="sender">通知元オブジェクト</param>
		private void setLabelPsValueRoleOver(object sender)
		{

			// The condition covers all eight pickers, not only sender: the sender's text is shown
			// whenever any picker is hovered, with the scale pickers reporting IsRoleOver and
			// filter and toning IsMouseOver. Otherwise both labels are cleared.
			if (sharpness.IsRoleOver ||
				sharpFineness.IsRoleOver ||
				sharpThreshold.IsRoleOver ||
				contrast.IsRoleOver ||
				saturation.IsRoleOver ||
				colorTone.IsRoleOver ||
				filterEffect.IsMouseOver ||
				toningEffect.IsMouseOver)
			{
				setLabelPsValue(sender);	// ROLL OVER表示
			}
			else
			{
				SettingType.Text = "";	// 説明消去
				antiAliasLabel2.Text = "";	// 説明消去
			}
		}

		/// <summary>
		/// ピクチャスタイルポイント説明表示処理メソッド
		/// </summary>
		/// <param name="sender">通知元オブジェクト</param>
		private void setLabelPsValue(object sender)
		{

			// Expects the picker's ToString to be "name,value": "Contrast,+2" puts "Contrast:" in
			// SettingType and "+2" in antiAliasLabel2. A string without a comma makes strs[1]
			// throw IndexOutOfRangeException.
			string[] strs = sender.ToString().Split(',');

			SettingType.Text = strs[0] + ":";
			antiAliasLabel2.Text = strs[1];

		}

		/// <summary>
		/// ROLL OVERイベント
		/// </summary>
		/// <param name="sender">通知元オブジェクト</param>
		/// <param name="e">追加引数</param>
		private void picureStylePickerPreview(object sender, EventArgs e)
		{
			setLabelPsValueRoleOver(sender);
		}

		/// <summary>
		/// FOCUS時のイベント
		/// </summary>
		/// <param name="sender">通知元オブジェクト</param>
		/// <param name="e">追加引数</param>
		private void picureStylePickerFocused(object sender, EventArgs e)
		{
			setLabelPsValue(sender);
		}

		/// <summary>
		/// クリック時のイベント
		/// </summary>
		/// <param name="sender">通知元オブジェクト</param>
		/// <param name="e">追加引数</param>
		private void picureStylePickerClicked(object sender, EventArgs e)
		{
			// Starts from the current Value of every picker so the camera receives a complete
			// descriptor in which only the clicked field differs. Example: clicking contrast at 1
			// while sharpness shows 3 sends sharpness 3 and contrast 1.
			EDSDK.EdsPictureStyleDesc ClickedValue = new EDSDK.EdsPictureStyleDesc();
			ClickedValue.sharpness = this.sharpness.Value;
			ClickedValue.sharpFineness = this.sharpFineness.Value;
			ClickedValue.sharpThreshold = this.sharpThreshold.Value;
			ClickedValue.contrast = this.contrast.Value;
			ClickedValue.saturation = this.saturation.Value;
			ClickedValue.colorTone = this.colorTone.Value;
			ClickedValue.filterEffect = this.filterEffect.Value;
			ClickedValue.toningEffect = this.toningEffect.Value;
			if (sender == sharpness)
			{
				ClickedValue.sharpness = this.sharpness.ClickedValue;
			}
			if (sender == sharpFineness)
			{
				ClickedValue.sharpFineness = this.sharpFineness.ClickedValue;
			}
			if (sender == sharpThreshold)
			{
				ClickedValue.sharpThreshold = this.sharpThreshold.ClickedValue;
			}
			if (sender == contrast)
			{
				ClickedValue.contrast = this.contrast.ClickedValue;
			}
			if (sender == saturation)
			{
				ClickedValue.saturation = this.saturation.ClickedValue;
			}
			if (sender == colorTone)
			{
				ClickedValue.colorTone = this.colorTone.ClickedValue;
			}
			if (sender == filterEffect)
			{
				ClickedValue.filterEffect = this.filterEffect.ClickedValue;
			}
			if (sender == toningEffect)
			{
				ClickedValue.toningEffect = this.toningEffect.ClickedValue;
			}

			// Param is the current style code and the size comes from Marshal.SizeOf, so the
			// descriptor is applied to the style being edited.
			if (cameraController != null)
			{
				cameraController.actionPerformed("setproperty",
						new PropertyChangedEventArgs(PROPID_PICTURE_STYLE_DESC,
						(int)cameraController.CameraModel.PictureStyle,
						System.Runtime.InteropServices.Marshal.SizeOf(ClickedValue), ClickedValue));
			}
			setLabelPsValue(sender);
		}

		/// <summary>
		///  デフォルト値 ボタンイベントメソッド
		/// </summary>
		/// <param name="sender">通知元オブジェクト</param>
		/// <param name="e">追加引数</param>
		private void btnDefault_Click(object sender, EventArgs e)
		{
			// Sends every picker's DefaultValue as one descriptor for the current style. Load and
			// updateValue set DefaultValue for the six scale pickers only, so filter and toning
			// send whatever their own DefaultValue holds.
			EDSDK.EdsPictureStyleDesc ClickedValue = new EDSDK.EdsPictureStyleDesc();
			ClickedValue.sharpness = this.sharpness.DefaultValue;
			ClickedValue.sharpFineness = this.sharpFineness.DefaultValue;
			ClickedValue.sharpThreshold = this.sharpThreshold.DefaultValue;
			ClickedValue.contrast = this.contrast.DefaultValue;
			ClickedValue.saturation = this.saturation.DefaultValue;
			ClickedValue.colorTone = this.colorTone.DefaultValue;
			ClickedValue.filterEffect = this.filterEffect.DefaultValue;
			ClickedValue.toningEffect = this.toningEffect.DefaultValue;

			if (cameraController != null)
			{
				cameraController.actionPerformed("setproperty",
						new PropertyChangedEventArgs(PROPID_PICTURE_STYLE_DESC,
						(int)cameraController.CameraModel.PictureStyle,
						System.Runtime.InteropServices.Marshal.SizeOf(ClickedValue), ClickedValue));
			}
		}



		/// <summary>
		/// Closes when the mouse is outside and no keyboard opening is pending; a mouse inside
		/// clears keybordEnter, so a dialog opened from the keyboard stays open until the mouse has
		/// entered and left again.
		/// </summary>
		private void timer_Tick(object sender, EventArgs e)
		{
			if (!IsContainsMousePoint && !keybordEnter)
			{
				this.Close();
			}
			else if (IsContainsMousePoint)
			{
				keybordEnter = false;
			}
		}

		/// <summary>
		/// マウス座標取得プロパティ
		/// </summary>
		protected bool IsContainsMousePoint
		{
			get
			{
				// A disposed form counts as not containing the mouse.
				if (this.IsDisposed)
				{
					return false;
				}

				Point p = Control.MousePosition;	// 画面上のマウス座標を取得  
				Point mp = this.PointToClient(p);	// 画面上の座標をクライアント座標に変換

				// While a ComboBox is the active control, the property reports true wherever the
				// mouse is, so timer_Tick never closes the dialog then.
				if (this.ActiveControl != null && this.ActiveControl is System.Windows.Forms.ComboBox)
				{
					ComboBox comboBox = (ComboBox)this.ActiveControl;

					Rectangle rect;
					if (!comboBox.DroppedDown)
					{
						// ドロップダウンしていない場合はコンボボックス領域
						rect = new Rectangle(comboBox.Bounds.Location, comboBox.Bounds.Size);
					}
					else
					{
						//ドロップダウン内への矩形
						rect = new Rectangle(comboBox.Bounds.Location, new Size(comboBox.DropDownWidth, comboBox.DropDownHeight));
					}
					return true;
				}
				else
				{
					// Otherwise the screen position is tested in client coordinates against the
					// dialog's client area.
					return this.ClientRectangle.Contains(mp);
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{

			base.OnPaint(e);

			// Title bitmaps are drawn at fixed positions beside the pickers, with Magenta made
			// transparent; fineness and threshold titles follow their pickers' Visible, and the
			// rows at 225 and 265 show saturation and color tone or filter and toning depending on
			// saturation.Visible.
			Bitmap bitmap = CameraSettingResource.EU_PS_SHARPNESS;
			bitmap.MakeTransparent(Color.Magenta);
			e.Graphics.DrawImage(bitmap, 13, 39, bitmap.Width, bitmap.Height);

			bitmap = CameraSettingResource.EU_PS_SH_STRENGTH;
			bitmap.MakeTransparent(Color.Magenta);
			e.Graphics.DrawImage(bitmap, 34, 73, bitmap.Width, bitmap.Height);

			if (sharpFineness.Visible)
			{
				bitmap = CameraSettingResource.EU_PS_SH_FINENESS;
				bitmap.MakeTransparent(Color.Magenta);
				e.Graphics.DrawImage(bitmap, 34, 109, bitmap.Width, bitmap.Height);
			}

			if (sharpThreshold.Visible)
			{
				bitmap = CameraSettingResource.EU_PS_SH_THRESHOLD;
				bitmap.MakeTransparent(Color.Magenta);
				e.Graphics.DrawImage(bitmap, 34, 145, bitmap.Width, bitmap.Height);
			}

			bitmap = CameraSettingResource.EU_PS_CONTRAST;
			bitmap.MakeTransparent(Color.Magenta);
			e.Graphics.DrawImage(bitmap, 13, 185, bitmap.Width, bitmap.Height);

			if (saturation.Visible)
			{
				bitmap = CameraSettingResource.EU_PS_SATURATION;
				bitmap.MakeTransparent(Color.Magenta);
				e.Graphics.DrawImage(bitmap, 13, 225, bitmap.Width, bitmap.Height);

				bitmap = CameraSettingResource.EU_PS_COLORTONE;
				bitmap.MakeTransparent(Color.Magenta);
				e.Graphics.DrawImage(bitmap, 13, 265, bitmap.Width, bitmap.Height);
			}
			else
			{
				bitmap = CameraSettingResource.EU_PS_FILTEREFFECT;
				bitmap.MakeTransparent(Color.Magenta);
				e.Graphics.DrawImage(bitmap, 13, 225, bitmap.Width, bitmap.Height);

				bitmap = CameraSettingResource.EU_PS_TONINGEFFECT;
				bitmap.MakeTransparent(Color.Magenta);
				e.Graphics.DrawImage(bitmap, 13, 265, bitmap.Width, bitmap.Height);
			}

			using (Pen pen = new Pen(Color.FromArgb(227, 187, 112)))
			{
				Rectangle bounds = this.ClientRectangle;
				// DrawRectangle covers Width+1 by Height+1 pixels, so without these decrements the
				// right and bottom edges would fall outside the client area.
				bounds.Width -= 1;
				bounds.Height -= 1;

				// 全体枠線描画
				e.Graphics.DrawRectangle(pen, bounds);
				// 四隅(L字)の描画
				e.Graphics.DrawLine(pen, 0, 1, 3, 1);
				e.Graphics.DrawLine(pen, 1, 0, 1, 3);
				e.Graphics.DrawLine(pen, 0, bounds.Bottom - 1, 3, bounds.Bottom - 1);
				e.Graphics.DrawLine(pen, 1, bounds.Bottom, 1, bounds.Bottom - 3);
				e.Graphics.DrawLine(pen, bounds.Right, 1, bounds.Right - 3, 1);
				e.Graphics.DrawLine(pen, bounds.Right - 1, 0, bounds.Right - 1, 3);
				e.Graphics.DrawLine(pen, bounds.Right, bounds.Bottom - 1, bounds.Right - 3, bounds.Bottom - 1);
				e.Graphics.DrawLine(pen, bounds.Right - 1, bounds.Bottom, bounds.Right - 1, bounds.Bottom - 3);
			}
			using (Pen pen = new Pen(Color.FromArgb(143, 143, 143)))
			{
				// Two grey divider lines, one above and one below the picker rows.
				e.Graphics.DrawLine(pen, 13, 29, 353, 29);
				e.Graphics.DrawLine(pen, 13, 297, 353, 297);
			}
		}

		private void PictureStyleDescDlg_Load(object sender, EventArgs e)
		{
			// keybordEnter is true if the pointer is outside at open time, so the first ticks do
			// not close the dialog before the mouse arrives.
			timer1.Start();
			keybordEnter = !IsContainsMousePoint;

			if (cameraController != null)
			{
				uint ps = cameraController.CameraModel.PictureStyle;
				labelTitle.Text = getPictureSytleNameStr(ps) + " " + StringTable.STR_PS_DETAIL_SET;

				// Load copies values directly instead of calling update, so the description labels
				// are not refreshed at open.
				EDSDK.EdsPictureStyleDesc desc = this.getPictureStyleDesc(cameraController.CameraModel.PictureStyle);

				sharpness.Value = desc.sharpness;
				sharpFineness.Value = desc.sharpFineness;
				sharpThreshold.Value = desc.sharpThreshold;
				contrast.Value = desc.contrast;
				saturation.Value = desc.saturation;
				colorTone.Value = desc.colorTone;
				filterEffect.Value = desc.filterEffect;
				toningEffect.Value = desc.toningEffect;

				// ps is still the slot code here, so user slots get their defaults through the
				// slot lookup; the switch below replaces ps only for the mono layout.
				setPictureSytleDefault(ps);

				sharpness.DefaultValue = defDesc.sharpness;
				sharpFineness.DefaultValue = defDesc.sharpFineness;
				sharpThreshold.DefaultValue = defDesc.sharpThreshold;
				contrast.DefaultValue = defDesc.contrast;
				saturation.DefaultValue = defDesc.saturation;
				colorTone.DefaultValue = defDesc.colorTone;

				// LV(EvfMode==2)時にはｼｬｰﾌﾟﾈｽﾞ(STIL画細部)とﾒﾘﾊﾘ(STILｼｬｰﾌﾟﾈｽ反映強さ）
				if (cameraController.CameraModel.EvfMode == 2)
				{
					// With EvfMode 2 the fineness and threshold pickers and their labels are
					// hidden, and OnPaint skips their title bitmaps. This is decided only at Load;
					// updateValue does not change it.
					antiAliasLabel4.Visible = false;
					sharpFineness.Visible = false;
					antiAliasLabel5.Visible = false;
					sharpThreshold.Visible = false;
				}
				switch (ps)
				{
					case PS_USER1:
						ps = cameraController.CameraModel.PictureStyleUser1;
						break;
					case PS_USER2:
						ps = cameraController.CameraModel.PictureStyleUser2;
						break;
					case PS_USER3:
						ps = cameraController.CameraModel.PictureStyleUser3;
						break;
					default:
						break;
				}

				bool isMono = (ps == PS_MONOCHROME);
				filterEffect.Visible = isMono;
				toningEffect.Visible = isMono;
				saturation.Visible = !isMono;
				colorTone.Visible = !isMono;
				antiAliasLabel7.Text = saturation.Visible ? StringTable.STR_PS_SET_SATURATION : StringTable.STR_PS_FILTER_EFFECT;
				antiAliasLabel8.Text = saturation.Visible ? StringTable.STR_PS_SET_COLORTONE : StringTable.STR_PS_TONING_EFFECT;
			}
		}

		private void PictureStyleDescDlg_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (cameraController != null)
			{
				// A new delegate with the same target and method removes the handler added in
				// setCameraController; without it the closed dialog would keep receiving camera
				// notifications.
				cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(updateValue);
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (msg.Msg == 0x0100)	// WM_KEYDOWN
			{
				// Return or Space on the default button sends the defaults and returns before the
				// close check, so the dialog stays open. Return with focus elsewhere, or Escape,
				// closes it; all other input goes to the base class.
				if (keyData == Keys.Return || keyData == Keys.Space)
				{
					if (this.ActiveControl == btnDefault)
					{
						btnDefault_Click(this, EventArgs.Empty);
						return true;
					}
				}

				if (keyData == Keys.Return || keyData == Keys.Escape)
				{
					this.Close();
					return true;
				}
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

	}
}
