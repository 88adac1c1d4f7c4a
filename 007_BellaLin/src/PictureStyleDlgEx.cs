/*
 * Runs a settings dialog that edits the camera's picture style and that style's detail values
 * through a CameraController. setCameraController must be called before the form loads: it
 * subscribes updateValue and updateList to the camera model, and Load then asks the controller for
 * the current style and its allowed values while filling the pickers from the model's cached
 * descriptions. Camera events may arrive on any thread and are re-posted to the UI thread, where
 * they refresh picker values, defaults, row visibility and the style combo box. User edits never
 * set picker values directly; each click, default reset or combo choice is sent as a "setproperty"
 * action, and the pickers are refreshed only from the model in update. The model subscriptions are
 * removed again in FormClosing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    public partial class PictureStyleDlgEx : Form
    {
        /// <summary>
        /// Values of the User1 to User3 slots that make setPictureSytleDefault use the slot's
        /// stored parameter data instead of a built-in base style; each slot is compared only
        /// against its own constant.
        /// </summary>
        private const uint PictureStylePC1 = 65;
        private const uint PictureStylePC2 = 66;
        private const uint PictureStylePC3 = 67;

        /// <summary>
        /// Set only by setCameraController. updateValue, update, updatePSUserSettingButton and
        /// setPictureSytleDefault dereference it without a check, so they may only run after that
        /// call.
        /// </summary>
        private CameraController cameraController;
        /// <summary>
        /// Last style reported by a PictureStyle change with Param 0. It stays 0 until the first
        /// such event, and the combo box, the user-setting label and the combo comparison all read
        /// it.
        /// </summary>
        private uint pictureStyleValue;
        /// <summary>
        /// Created lazily by updateList on the first allowed-style list; while it is null,
        /// updatePictureStyleComboBox does nothing.
        /// </summary>
        private PropertyList<uint> pictureStyleList;
        /// <summary>
        /// Created in setCameraController; updatePSUserSettingLabel asks it for the caption of a
        /// user slot.
        /// </summary>
        private PictureStyleCaption ps_caption;

        /// <summary>
        /// Fixed display order of the combo box: allowed styles are added in this order, and an
        /// allowed value missing from this table never appears.
        /// </summary>
        private List<uint> pictureStyleTable = new List<uint> { PictureStyle.Auto, PictureStyle.Standard, PictureStyle.Portrait, PictureStyle.Landscape, PictureStyle.FineDetail, PictureStyle.Neutral, PictureStyle.Faithful, PictureStyle.Monochrome, PictureStyle.User1, PictureStyle.User2, PictureStyle.User3 };

        /// <summary>
        /// Default description for the current style, rebuilt by setPictureSytleDefault and copied
        /// into the pickers' DefaultValue properties.
        /// </summary>
        private EDSDK.EdsPictureStyleDesc defDesc;
        /// <summary>
        /// True while the picture style file dialog is shown modally; it blocks a second dialog and
        /// makes IsContainsMousePoint report true.
        /// </summary>
        protected bool isModalDlgOpen;

        public PictureStyleDlgEx()
        {
            // The designer controls must exist before the ranges, texts and handlers below are set
            // on them.
            InitializeComponent();

            // Only fineness and threshold get the SetRange5 range; the main sharpness picker keeps
            // what the designer gave it.
            sharpFineness.SetRange5();
            sharpThreshold.SetRange5();

            this.Text = StringTable.STR_PICTURESTYLE + " " + StringTable.STR_GENERAL_SETTINGS;

            labelPictureStyle.Text = StringTable.STR_PICTURESTYLE;
            btnPSUserSetting.TextValue = StringTable.STR_PS_REGIST_SHORT;
            sharpness.Text = StringTable.STR_PS_SET_SHARPNESS;
            contrast.Text = StringTable.STR_PS_SET_CONTRAST;
            saturation.Text = StringTable.STR_PS_SET_SATURATION;
            colorTone.Text = StringTable.STR_PS_SET_COLORTONE;
            filterEffect.Text = StringTable.STR_PS_FILTER_EFFECT;
            toningEffect.Text = StringTable.STR_PS_TONING_EFFECT;

            // All eight pickers share one click handler that tells them apart by sender, so a new
            // picker has to be added both here and in picureStylePickerClicked.
            sharpness.ValueChanged += new EventHandler(picureStylePickerClicked);
            contrast.ValueChanged += new EventHandler(picureStylePickerClicked);
            saturation.ValueChanged += new EventHandler(picureStylePickerClicked);
            colorTone.ValueChanged += new EventHandler(picureStylePickerClicked);
            filterEffect.ValueChanged += new EventHandler(picureStylePickerClicked);
            toningEffect.ValueChanged += new EventHandler(picureStylePickerClicked);
            sharpFineness.ValueChanged += new EventHandler(picureStylePickerClicked);
            sharpThreshold.ValueChanged += new EventHandler(picureStylePickerClicked);

            // Focus changes and hover previews likewise go to one shared handler each.
            sharpness.FocusChanged += new EventHandler(picureStylePickerFocused);
            contrast.FocusChanged += new EventHandler(picureStylePickerFocused);
            saturation.FocusChanged += new EventHandler(picureStylePickerFocused);
            colorTone.FocusChanged += new EventHandler(picureStylePickerFocused);
            filterEffect.FocusChanged += new EventHandler(picureStylePickerFocused);
            toningEffect.FocusChanged += new EventHandler(picureStylePickerFocused);
            sharpFineness.FocusChanged += new EventHandler(picureStylePickerFocused);
            sharpThreshold.FocusChanged += new EventHandler(picureStylePickerFocused);

            sharpness.ValuePreview += new EventHandler(picureStylePickerPreview);
            contrast.ValuePreview += new EventHandler(picureStylePickerPreview);
            saturation.ValuePreview += new EventHandler(picureStylePickerPreview);
            colorTone.ValuePreview += new EventHandler(picureStylePickerPreview);
            filterEffect.ValuePreview += new EventHandler(picureStylePickerPreview);
            toningEffect.ValuePreview += new EventHandler(picureStylePickerPreview);
            sharpFineness.ValuePreview += new EventHandler(picureStylePickerPreview);
            sharpThreshold.ValuePreview += new EventHandler(picureStylePickerPreview);

            System.ComponentModel.ComponentResourceManager resources
                    = new System.ComponentModel.ComponentResourceManager(typeof(PictureStyleDesc));
            // Five fixed choices each for the filter and toning pickers, which are shown only when
            // the effective style is Monochrome.
            this.filterEffect.AddRange(
                    new object[]
                        {
                            StringTable.STR_PS_FILTER_NONE,
                            StringTable.STR_PS_FILTER_YELLOW,
                            StringTable.STR_PS_FILTER_ORANGE,
                            StringTable.STR_PS_FILTER_RED,
                            StringTable.STR_PS_FILTER_GREEN
                        });
            this.toningEffect.AddRange(
                    new object[]
                        {
                            StringTable.STR_PS_TONING_NONE,
                            StringTable.STR_PS_TONING_SEPIA,
                            StringTable.STR_PS_TONING_BLUE,
                            StringTable.STR_PS_TONING_PURPLE,
                            StringTable.STR_PS_TONING_GREEN
                        });
        }

        /// <summary>
        /// Must be called before the form loads, because Load fills the pickers only when a
        /// controller is set. The two model subscriptions made here are removed in
        /// PictureStyleDescDlg_FormClosing; calling this twice adds each handler twice.
        /// </summary>
        public void setCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            this.ps_caption = new PictureStyleCaption();
            this.ps_caption.setCameraController(cameraController);
            this.cameraController.CameraModel.PropertyChanged +=
                    new PropertyChangedEventHandler(this.updateValue);
            this.cameraController.CameraModel.PropertyDescChanged +=
                    new PropertyDescChangedEventHandler(this.updateList);
        }

        /// <summary>
        /// Handles model property changes for three properties: the selected picture style, the
        /// detail description of a style, and the AE mode. A call from another thread is re-posted
        /// with BeginInvoke and returns at once, so everything after the first check runs on the UI
        /// thread.
        /// </summary>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(
                        new PropertyChangedEventHandler(this.updateValue),
                        new object[] { sender, e });
                return;
            }

            // Param 0 marks a change of the selected style itself. Defaults are rebuilt first so
            // the reset button matches the new style; only six pickers receive them, filter and
            // toning are not given defaults here.
            if (e.PropertyID == PropertyID.PictureStyle && e.Param == 0)
            {
                // 変更されたのがPictureStyleの値であり
                // 変更されたのがPictureStyleであれば
                uint ps = (uint)e.Data;
                this.pictureStyleValue = ps;

                this.setPictureSytleDefault(ps);
                this.contrast.DefaultValue = this.defDesc.contrast;
                this.sharpness.DefaultValue = this.defDesc.sharpness;
                this.saturation.DefaultValue = this.defDesc.saturation;
                this.colorTone.DefaultValue = this.defDesc.colorTone;
                this.sharpFineness.DefaultValue = this.defDesc.sharpFineness;
                this.sharpThreshold.DefaultValue = this.defDesc.sharpThreshold;

                // A user slot is resolved to the style it is based on only for the visibility
                // choice below; pictureStyleValue keeps the slot value. Example: User2 based on
                // Monochrome shows the filter and toning pickers.
                switch (ps)
                {
                    case PictureStyle.User1:
                        ps = this.cameraController.CameraModel.PictureStyleUser1;
                        break;

                    case PictureStyle.User2:
                        ps = this.cameraController.CameraModel.PictureStyleUser2;
                        break;

                    case PictureStyle.User3:
                        ps = this.cameraController.CameraModel.PictureStyleUser3;
                        break;
                }

                // Monochrome swaps the two lower rows: filter and toning replace saturation and
                // colour tone, labels 7 and 8 take the matching texts, and OnPaint draws the
                // matching icons by checking saturation.Visible.
                this.filterEffect.Visible = ps == PictureStyle.Monochrome;
                this.toningEffect.Visible = ps == PictureStyle.Monochrome;
                this.saturation.Visible = ps != PictureStyle.Monochrome;
                this.colorTone.Visible = ps != PictureStyle.Monochrome;
                this.antiAliasLabel7.Text = this.saturation.Visible ? StringTable.STR_PS_SET_SATURATION : StringTable.STR_PS_FILTER_EFFECT;
                this.antiAliasLabel8.Text = this.saturation.Visible ? StringTable.STR_PS_SET_COLORTONE : StringTable.STR_PS_TONING_EFFECT;

                // update reads the description for the model's PictureStyle, not for the
                // slot-resolved ps above.
                this.update();
            }

            if (e.PropertyID == PropertyID.PictureStyleDesc)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(
                            new PropertyChangedEventHandler(this.updateValue),
                            new object[] { sender, e });
                    return;
                }

                // Param carries the style whose description changed; changes to other styles are
                // ignored so the pickers keep showing the selected style.
                if (e.Param == this.cameraController.CameraModel.PictureStyle)
                {
                    // もし変更されたのが現在のピクチャースタイルならば
                    this.update();
                }
            }

            if (e.PropertyID == EDSDK.PropID_AEMode)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(
                            new PropertyChangedEventHandler(this.updateValue),
                            new object[] { sender, e });
                    return;
                }

                // The dialog closes itself when an AE mode change leaves the model in ImageMode
                // while the form is shown.
                if (this.cameraController.CameraModel.ImageMode && this.Visible)
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Rebuilds the list of styles the camera allows from the PictureStyle property
        /// description, then refreshes the combo box and the registration button. Like updateValue,
        /// it re-posts itself to the UI thread first.
        /// </summary>
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(
                        new PropertyDescChangedEventHandler(this.updateList),
                        new object[] { sender, e });
                return;
            }

            if (e.PropertyID == PropertyID.PictureStyle)
            {
                var li = new List<uint>();
                // Only the first NumElements entries of PropDesc are read; each is taken as a
                // style value.
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    li.Add((uint)e.PropertyDesc.PropDesc[i]);
                }

                if (this.pictureStyleList == null)
                {
                    this.pictureStyleList = new PropertyList<uint>();
                }

                this.pictureStyleList.AvailableList = li;
                // CurrentValue is the last style seen by updateValue, or 0 if no style change has
                // arrived yet.
                this.pictureStyleList.CurrentValue = this.pictureStyleValue;

                this.updatePictureStyleComboBox();
                this.updatePSUserSettingButton();
            }
        }

        /// <summary>
        /// Pushes the cached description of the model's current style into every picker, then
        /// refreshes the combo box and user-setting label. A style that getPictureStyleDesc does
        /// not know sets every picker to 0.
        /// </summary>
        private void update()
        {
            var ps = this.getPictureStyleDesc(this.cameraController.CameraModel.PictureStyle);
            this.sharpness.Value = ps.sharpness;
            // Each slider under the pointer is also passed to setLabelPsValue after its value
            // changes; filter and toning get no such step.
            if (this.sharpness.IsRoleOver)
            {
                this.setLabelPsValue(this.sharpness);
            }

            this.sharpFineness.Value = ps.sharpFineness;
            if (this.sharpFineness.IsRoleOver)
            {
                this.setLabelPsValue(this.sharpFineness);
            }
            this.sharpThreshold.Value = ps.sharpThreshold;
            if (this.sharpThreshold.IsRoleOver)
            {
                this.setLabelPsValue(this.sharpThreshold);
            }

            this.contrast.Value = ps.contrast;
            if (this.contrast.IsRoleOver)
            {
                this.setLabelPsValue(this.contrast);
            }

            this.saturation.Value = ps.saturation;
            if (this.saturation.IsRoleOver)
            {
                this.setLabelPsValue(this.saturation);
            }

            this.colorTone.Value = ps.colorTone;
            if (this.colorTone.IsRoleOver)
            {
                this.setLabelPsValue(this.colorTone);
            }

            this.filterEffect.Value = ps.filterEffect;
            this.toningEffect.Value = ps.toningEffect;

            this.updatePictureStyleComboBox();
            this.updatePSUserSettingLabel();
        }

        /// <summary>
        /// Shows the style combo box in one of three ways by the number of allowed styles: hidden
        /// at 0, one disabled item at 1, an enabled list at 2 or more. Items are cleared first, so
        /// repeated calls rebuild the list rather than append to it.
        /// </summary>
        private void updatePictureStyleComboBox()
        {
            if (this.pictureStyleList != null)
            {
                var li = this.pictureStyleList.AvailableList;
                var count = this.pictureStyleList.AvailableList.Count;

                // 設定可能なプロパティチェック
                this.comboPictureStyle.Items.Clear();
                if (count < 1)
                {
                    // 設定可能なプロパティ数が0の場合
                    // 非表示
                    this.labelPictureStyle.Visible = false;
                    this.comboPictureStyle.Visible = false;
                }
                else if (count < 2)
                {
                    // 設定可能なプロパティが1の場合
                    // 表示して非活性化
                    String name = this.getPictureSytleNameStr(this.pictureStyleValue);
                    // The single item is built from pictureStyleValue rather than from the list's
                    // one entry.
                    this.comboPictureStyle.Items.Add(new myComboBoxItem(this.pictureStyleValue, name));
                    this.comboPictureStyle.Text = name;
                    this.comboPictureStyle.Enabled = false;
                    this.labelPictureStyle.Visible = true;
                    this.comboPictureStyle.Visible = true;
                }
                else
                {
                    // 設定可能な数が2つ以上の場合
                    // 表示して活性化し、値のテーブルを作る
                    foreach (uint k in this.pictureStyleTable)
                    {
                        // Example: an allowed list of Portrait, User1, Standard gives the items
                        // Standard, Portrait, User1 in table order, and Text is set only when
                        // pictureStyleValue is one of them.
                        String name = this.getPictureSytleNameStr(k);
                        if (li.Contains(k) && !this.comboPictureStyle.Items.Contains(name))
                        {
                            this.comboPictureStyle.Items.Add(new myComboBoxItem(k, name));
                            if (k == this.pictureStyleValue)
                            {
                                this.comboPictureStyle.Text = name;
                            }
                        }
                    }
                    this.comboPictureStyle.Enabled = true;
                    this.labelPictureStyle.Visible = true;
                    this.comboPictureStyle.Visible = true;
                }
            }
        }

        /// <summary>
        /// Enabled only when the model reports that a picture style file can be registered;
        /// re-evaluated each time an allowed-style list arrives.
        /// </summary>
        private void updatePSUserSettingButton()
        {
            this.btnPSUserSetting.Enabled = this.cameraController.CameraModel.isEnablePictureStyleFileRegistration();
        }

        /// <summary>
        /// Only style values from 33 to 35 inclusive show the label, as the style name, " : " and
        /// the caption from ps_caption; any other value clears and hides it. Example: 30 or 36
        /// hides the label.
        /// </summary>
        private void updatePSUserSettingLabel()
        {
            var ps = this.pictureStyleValue;
            if (33 <= ps && ps <= 35)
            {
                this.labelPSUserSetting.Text = (this.getPictureSytleNameStr(this.pictureStyleValue) + " : " + this.ps_caption.getPictureSytleCaption(this.pictureStyleValue));
                this.labelPSUserSetting.Visible = true;
            }
            else
            {
                this.labelPSUserSetting.Text = "";
                this.labelPSUserSetting.Visible = false;
            }
        }

        /// <summary>
        /// Callback of the "delay" action started by btnPSUserSetting_Click. It re-posts itself to
        /// the UI thread, then opens the file dialog only when AsyncState converts to 0 and no such
        /// dialog is already open. ShowDialog blocks until the dialog closes, after which the flag
        /// is cleared and using disposes the dialog.
        /// </summary>
        private void showPictureStyleFileDlg(IAsyncResult result)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(
                        new AsyncCallback(this.showPictureStyleFileDlg),
                        new object[] { result });

                return;
            }

            if (Convert.ToUInt32(result.AsyncState) == 0 && !isModalDlgOpen)
            {
                using (var dlg = new PictureStyleFileDlg())
                {
                    isModalDlgOpen = true;
                    dlg.setCameraController(cameraController);

                    dlg.ShowDialog();
                    isModalDlgOpen = false;
                }
            }
        }

        /// <summary>
        /// Maps a style value to the description cached in the camera model; user slots return the
        /// slot's own description. Any value not listed gives a new struct with every field zero.
        /// </summary>
        private EDSDK.EdsPictureStyleDesc getPictureStyleDesc(uint ps)
        {
            EDSDK.EdsPictureStyleDesc desc;
            switch (ps)
            {
                case PictureStyle.Standard:
                    desc = this.cameraController.CameraModel.PictureStyleStandardDesc;
                    break;

                case PictureStyle.Portrait:
                    desc = this.cameraController.CameraModel.PictureStylePortraitDesc;
                    break;

                case PictureStyle.Landscape:
                    desc = this.cameraController.CameraModel.PictureStyleLandscapeDesc;
                    break;

                case PictureStyle.Neutral:
                    desc = this.cameraController.CameraModel.PictureStyleNeutralDesc;
                    break;

                case PictureStyle.Faithful:
                    desc = this.cameraController.CameraModel.PictureStyleFaithfulDesc;
                    break;

                case PictureStyle.Monochrome:
                    desc = this.cameraController.CameraModel.PictureStyleMonochroDesc;
                    break;

                case PictureStyle.User1:
                    desc = this.cameraController.CameraModel.PictureStyleUser1Desc;
                    break;

                case PictureStyle.User2:
                    desc = this.cameraController.CameraModel.PictureStyleUser2Desc;
                    break;

                case PictureStyle.User3:
                    desc = this.cameraController.CameraModel.PictureStyleUser3Desc;
                    break;

                case PictureStyle.Auto:
                    desc = this.cameraController.CameraModel.PictureStyleAutoDesc;
                    break;

                case PictureStyle.FineDetail:
                    desc = this.cameraController.CameraModel.PictureStyleFineDetailDesc;
                    break;

                default:
                    desc = new EDSDK.EdsPictureStyleDesc();
                    break;
            }

            return desc;
        }

        /// <summary>
        /// Rebuilds defDesc for style ps: it first resets a baseline of sharpness 0, fineness 4,
        /// threshold 4 and all other fields 0, then overrides per style. Which table applies
        /// depends on IsAfterEC412.
        /// </summary>
        private void setPictureSytleDefault(uint ps)
        {
            this.defDesc.saturation = 0;
            this.defDesc.contrast = 0;
            this.defDesc.sharpness = 0;
            this.defDesc.sharpFineness = 4;
            this.defDesc.sharpThreshold = 4;
            this.defDesc.saturation = 0;
            this.defDesc.colorTone = 0;
            this.defDesc.filterEffect = 0;
            this.defDesc.toningEffect = 0;

            // Built-in styles take their defaults from PSFileRegister by the model's default type;
            // user slots redirect to whatever they are based on.
            if (cameraController.CameraModel.IsAfterEC412)
            {
                switch (ps)
                {
                    case PictureStyle.Auto:
                    case PictureStyle.Standard:
                    case PictureStyle.Portrait:
                    case PictureStyle.Landscape:
                    case PictureStyle.FineDetail:
                    case PictureStyle.Neutral:
                    case PictureStyle.Faithful:
                    case PictureStyle.Monochrome:
                        BellaLin.View.CameraSetting.PSFileRegister.GetBasePictureStyleDescDefault(ps, ref this.defDesc, cameraController.CameraModel.TypeOfPictureStyleDescDefault);
                        break;

                    // A slot whose value differs from its PC constant is based on a built-in
                    // style, so the call recurses with that style and resets the baseline again; a
                    // slot equal to its PC constant passes its stored parameter on instead.
                    case PictureStyle.User1:
                        if (cameraController.CameraModel.PictureStyleUser1 != PictureStylePC1)
                        {
                            setPictureSytleDefault(cameraController.CameraModel.PictureStyleUser1);
                        }
                        else
                        {
                            setPictureSytleDefault(cameraController.CameraModel.PictureStyleUserParam1);
                        }
                        break;

                    case PictureStyle.User2:
                        if (cameraController.CameraModel.PictureStyleUser2 != PictureStylePC2)
                        {
                            setPictureSytleDefault(cameraController.CameraModel.PictureStyleUser2);
                        }
                        else
                        {
                            setPictureSytleDefault(cameraController.CameraModel.PictureStyleUserParam2);
                        }
                        break;

                    case PictureStyle.User3:
                        if (cameraController.CameraModel.PictureStyleUser3 != PictureStylePC3)
                        {
                            setPictureSytleDefault(cameraController.CameraModel.PictureStyleUser3);
                        }
                        else
                        {
                            setPictureSytleDefault(cameraController.CameraModel.PictureStyleUserParam3);
                        }
                        break;
                }
            }
            else
            {
                // Fixed table where only the listed fields differ from the baseline. Example:
                // Neutral ends with sharpness 0, fineness 2, threshold 2; Standard with 3, 4, 4;
                // FineDetail with 4, 1, 1. A style not listed keeps the baseline.
                switch (ps)
                {
                    case PictureStyle.Standard:
                        this.defDesc.sharpness = 3;
                        break;
                    case PictureStyle.Portrait:
                        this.defDesc.sharpness = 2;
                        break;
                    case PictureStyle.Landscape:
                        this.defDesc.sharpness = 4;
                        break;
                    case PictureStyle.Neutral:
                    case PictureStyle.Faithful:
                        this.defDesc.sharpness = 0;
                        this.defDesc.sharpFineness = 2;
                        this.defDesc.sharpThreshold = 2;
                        break;
                    case PictureStyle.Monochrome:
                        this.defDesc.sharpness = 3;
                        break;
                    // User slots resolve the same way as in the branch above.
                    case PictureStyle.User1:
                        if (cameraController.CameraModel.PictureStyleUser1 != PictureStylePC1)
                        {
                            setPictureSytleDefault(cameraController.CameraModel.PictureStyleUser1);
                        }
                        else
                        {
                            setPictureSytleDefault(cameraController.CameraModel.PictureStyleUserParam1);
                        }
                        break;
                    case PictureStyle.User2:
                        if (cameraController.CameraModel.PictureStyleUser2 != PictureStylePC2)
                        {
                            setPictureSytleDefault(cameraController.CameraModel.PictureStyleUser2);
                        }
                        else
                        {
                            setPictureSytleDefault(cameraController.CameraModel.PictureStyleUserParam2);
                        }
                        break;
                    case PictureStyle.User3:
                        if (cameraController.CameraModel.PictureStyleUser3 != PictureStylePC3)
                        {
                            setPictureSytleDefault(cameraController.CameraModel.PictureStyleUser3);
                        }
                        else
                        {
                            setPictureSytleDefault(cameraController.CameraModel.PictureStyleUserParam3);
                        }
                        break;
                    case PictureStyle.Auto:
                        this.defDesc.sharpness = 3;
                        break;
                    case PictureStyle.FineDetail:
                        this.defDesc.sharpness = 4;
                        this.defDesc.sharpFineness = 1;
                        this.defDesc.sharpThreshold = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// Derives defDesc from user-setting data by writing the data into a new parser for the
        /// camera's model ID and reading a style description back. If Valid is 0, the controller is
        /// null or the write fails, defDesc keeps the baseline the uint overload set before
        /// calling.
        /// </summary>
        private void setPictureSytleDefault(EDSDK.EdsUsersetData data)
        {
            if (data.Valid != 0 && cameraController != null)
            {
                uint modelId = this.cameraController.CameraModel.ModelID;
                using (var psFile = new CustomFileParser())
                {
                    psFile.Create(EdsCFParse.TYPE.PF2, (int)modelId);
                    // A nonzero error code skips the read, leaving the baseline in place.
                    uint err = psFile.SetProperty(0x01000103u, 0, data);
                    if (err == 0)
                    {
                        psFile.GetProperty(PropertyID.PictureStyleDesc, 0, ref this.defDesc);
                        // Sharpness from 8 to 10 is reduced to 7. Example: 9 becomes 7, while 7
                        // and 11 stay as they are.
                        if (8 <= this.defDesc.sharpness && this.defDesc.sharpness <= 10)
                        {
                            this.defDesc.sharpness = 7;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Display name for a style value; any value not listed gives an empty string.
        /// </summary>
        private String getPictureSytleNameStr(uint ps)
        {
            switch (ps)
            {
                case PictureStyle.Standard:
                    return StringTable.STR_PS_STANDARD;

                case PictureStyle.Portrait:
                    return StringTable.STR_PS_PORTRAIT;

                case PictureStyle.Landscape:
                    return StringTable.STR_PS_LANDSCAPE;

                case PictureStyle.FineDetail:
                    return StringTable.STR_PS_FINEDETAIL;

                case PictureStyle.Neutral:
                    return StringTable.STR_PS_NEUTRAL;

                case PictureStyle.Faithful:
                    return StringTable.STR_PS_FAITHFUL;

                case PictureStyle.Monochrome:
                    return StringTable.STR_PS_MONO;

                case PictureStyle.User1:
                    return StringTable.STR_PS_USER1;

                case PictureStyle.User2:
                    return StringTable.STR_PS_USER2;

                case PictureStyle.User3:
                    return StringTable.STR_PS_USER3;

                case PictureStyle.Auto:
                    return StringTable.STR_PS_AUTO;

                default:
                    return "";
            }
        }

        /// <summary>
        /// Forwards sender to setLabelPsValue only while the pointer is over some picker; the six
        /// sliders report this through IsRoleOver, the filter and toning pickers through
        /// IsMouseOver.
        /// </summary>
        private void setLabelPsValueRoleOver(object sender)
        {
            if (this.sharpness.IsRoleOver ||
                this.sharpFineness.IsRoleOver ||
                this.sharpThreshold.IsRoleOver ||
                this.contrast.IsRoleOver ||
                this.saturation.IsRoleOver ||
                this.colorTone.IsRoleOver ||
                this.filterEffect.IsMouseOver ||
                this.toningEffect.IsMouseOver)
            {
                // ピッカーのいずれかの上にマウスがある場合
                this.setLabelPsValue(sender);
            }
        }

        private void setLabelPsValue(object sender)
        {
        }

        private void picureStylePickerPreview(object sender, EventArgs e)
        {
            this.setLabelPsValueRoleOver(sender);
        }

        private void picureStylePickerFocused(object sender, EventArgs e)
        {
            this.setLabelPsValue(sender);
        }

        /// <summary>
        /// Builds a full description from all eight pickers' current values and replaces only the
        /// sender's field with its ClickedValue, so one click changes one field while the rest are
        /// sent unchanged. Picker values are not set here; update sets them when a PictureStyleDesc
        /// change for the current style comes in.
        /// </summary>
        private void picureStylePickerClicked(object sender, EventArgs e)
        {
            var desc = new EDSDK.EdsPictureStyleDesc();
            desc.sharpness = this.sharpness.Value;
            desc.sharpFineness = this.sharpFineness.Value;
            desc.sharpThreshold = this.sharpThreshold.Value;
            desc.contrast = this.contrast.Value;
            desc.saturation = this.saturation.Value;
            desc.colorTone = this.colorTone.Value;
            desc.filterEffect = this.filterEffect.Value;
            desc.toningEffect = this.toningEffect.Value;

            if (sender == this.sharpness)
            {
                desc.sharpness = this.sharpness.ClickedValue;
            }

            if (sender == this.sharpFineness)
            {
                desc.sharpFineness = this.sharpFineness.ClickedValue;
            }

            if (sender == this.sharpThreshold)
            {
                desc.sharpThreshold = this.sharpThreshold.ClickedValue;
            }

            if (sender == this.contrast)
            {
                desc.contrast = this.contrast.ClickedValue;
            }

            if (sender == this.saturation)
            {
                desc.saturation = this.saturation.ClickedValue;
            }

            if (sender == this.colorTone)
            {
                desc.colorTone = this.colorTone.ClickedValue;
            }

            if (sender == this.filterEffect)
            {
                desc.filterEffect = this.filterEffect.ClickedValue;
            }

            if (sender == this.toningEffect)
            {
                desc.toningEffect = this.toningEffect.ClickedValue;
            }

            // Param is the model's current style cast to int, the same value updateValue compares
            // against; the size is that of the marshalled struct.
            if (this.cameraController != null)
            {
                this.cameraController.actionPerformed(
                        "setproperty",
                        new PropertyChangedEventArgs(PropertyID.PictureStyleDesc, (int)this.cameraController.CameraModel.PictureStyle, Marshal.SizeOf(desc), desc));
            }

            this.setLabelPsValue(sender);
        }

        /// <summary>
        /// Sends each picker's DefaultValue. updateValue and Load fill six of them from defDesc;
        /// filter and toning send whatever DefaultValue their pickers already hold.
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            var desc = new EDSDK.EdsPictureStyleDesc();
            desc.sharpness = this.sharpness.DefaultValue;
            desc.sharpFineness = this.sharpFineness.DefaultValue;
            desc.sharpThreshold = this.sharpThreshold.DefaultValue;
            desc.contrast = this.contrast.DefaultValue;
            desc.saturation = this.saturation.DefaultValue;
            desc.colorTone = this.colorTone.DefaultValue;
            desc.filterEffect = this.filterEffect.DefaultValue;
            desc.toningEffect = this.toningEffect.DefaultValue;

            if (this.cameraController != null)
            {
                this.cameraController.actionPerformed(
                        "setproperty",
                        new PropertyChangedEventArgs(PropertyID.PictureStyleDesc, (int)this.cameraController.CameraModel.PictureStyle, Marshal.SizeOf(desc), desc));
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Tells whether the pointer counts as inside the dialog: false once disposed, true while
        /// the file dialog is open, otherwise the screen mouse position converted to client
        /// coordinates is tested against the client area.
        /// </summary>
        protected bool IsContainsMousePoint
        {
            get
            {
                if (this.IsDisposed)
                {
                    return false;
                }

                if (this.isModalDlgOpen)
                {
                    return true;
                }

                Point point = Control.MousePosition;
                point = this.PointToClient(point);
                return this.ClientRectangle.Contains(point);
            }
        }

        /// <summary>
        /// Draws the row icons at fixed client positions over the base painting, then a border with
        /// small corner marks. Magenta pixels of each resource image are made transparent before it
        /// is drawn.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Bitmap icon;
            icon = CameraSettingResource.EU_PS_SHARPNESS;
            icon.MakeTransparent(Color.Magenta);
            e.Graphics.DrawImage(icon, 13, 145, icon.Width, icon.Height);

            icon = CameraSettingResource.EU_PS_SH_STRENGTH;
            icon.MakeTransparent(Color.Magenta);
            e.Graphics.DrawImage(icon, 34, 179, icon.Width, icon.Height);

            // Fineness and threshold icons follow the visibility of their pickers, which Load
            // hides when EvfMode is 2.
            if (this.sharpFineness.Visible)
            {
                icon = CameraSettingResource.EU_PS_SH_FINENESS;
                icon.MakeTransparent(Color.Magenta);
                e.Graphics.DrawImage(icon, 34, 215, icon.Width, icon.Height);
            }

            if (this.sharpThreshold.Visible)
            {
                icon = CameraSettingResource.EU_PS_SH_THRESHOLD;
                icon.MakeTransparent(Color.Magenta);
                e.Graphics.DrawImage(icon, 34, 251, icon.Width, icon.Height);
            }

            icon = CameraSettingResource.EU_PS_CONTRAST;
            icon.MakeTransparent(Color.Magenta);
            e.Graphics.DrawImage(icon, 13, 291, icon.Width, icon.Height);

            // The rows at y 331 and 371 show either saturation and colour tone or filter and
            // toning, matching the swap made in updateValue and Load.
            if (this.saturation.Visible)
            {
                icon = CameraSettingResource.EU_PS_SATURATION;
                icon.MakeTransparent(Color.Magenta);
                e.Graphics.DrawImage(icon, 13, 331, icon.Width, icon.Height);

                icon = CameraSettingResource.EU_PS_COLORTONE;
                icon.MakeTransparent(Color.Magenta);
                e.Graphics.DrawImage(icon, 13, 371, icon.Width, icon.Height);
            }
            else
            {
                icon = CameraSettingResource.EU_PS_FILTEREFFECT;
                icon.MakeTransparent(Color.Magenta);
                e.Graphics.DrawImage(icon, 13, 331, icon.Width, icon.Height);

                icon = CameraSettingResource.EU_PS_TONINGEFFECT;
                icon.MakeTransparent(Color.Magenta);
                e.Graphics.DrawImage(icon, 13, 371, icon.Width, icon.Height);
            }

            using (var pen = new Pen(Color.FromArgb(227, 187, 112)))
            {
                // Width and height are reduced by 1 because DrawRectangle with a one-pixel pen
                // covers one pixel more than the rectangle's size, which would put the right and
                // bottom edges outside the client area.
                Rectangle clientRectangle = this.ClientRectangle;
                clientRectangle.Width -= 1;
                clientRectangle.Height -= 1;

                e.Graphics.DrawRectangle(pen, clientRectangle);
                // Short three-pixel lines mark each of the four corners.
                e.Graphics.DrawLine(pen, 0, 1, 3, 1);
                e.Graphics.DrawLine(pen, 1, 0, 1, 3);
                e.Graphics.DrawLine(pen, 0, clientRectangle.Bottom - 1, 3, clientRectangle.Bottom - 1);
                e.Graphics.DrawLine(pen, 1, clientRectangle.Bottom, 1, clientRectangle.Bottom - 3);
                e.Graphics.DrawLine(pen, clientRectangle.Right, 1, clientRectangle.Right - 3, 1);
                e.Graphics.DrawLine(pen, clientRectangle.Right - 1, 0, clientRectangle.Right - 1, 3);
                e.Graphics.DrawLine(pen, clientRectangle.Right, clientRectangle.Bottom - 1, clientRectangle.Right - 3, clientRectangle.Bottom - 1);
                e.Graphics.DrawLine(pen, clientRectangle.Right - 1, clientRectangle.Bottom, clientRectangle.Right - 1, clientRectangle.Bottom - 3);
            }
        }

        /// <summary>
        /// Asks the controller for the current style and its allowed list, then fills the pickers
        /// at once from the model's cached description so the form does not open empty. Defaults
        /// are set for six pickers, not filter and toning. With no controller set, the pickers keep
        /// their designer values.
        /// </summary>
        private void PictureStyleDescDlg_Load(object sender, EventArgs e)
        {
            if (this.cameraController != null)
            {
                // If the model raises change events for these requests, they are handled by
                // updateValue and updateList.
                this.cameraController.actionPerformed(
                        "getproperty",
                        new PropertyChangedEventArgs(PropertyID.PictureStyle, 0));
                this.cameraController.actionPerformed(
                        "getpropertydesc",
                        new PropertyDescChangedEventArgs(PropertyID.PictureStyle));

                EDSDK.EdsPictureStyleDesc desc;
                uint ps = this.cameraController.CameraModel.PictureStyle;

                this.Text = StringTable.STR_PICTURESTYLE + " " + StringTable.STR_GENERAL_SETTINGS;

                desc = this.getPictureStyleDesc(ps);
                this.sharpness.Value = desc.sharpness;
                this.sharpFineness.Value = desc.sharpFineness;
                this.sharpThreshold.Value = desc.sharpThreshold;
                this.contrast.Value = desc.contrast;
                this.saturation.Value = desc.saturation;
                this.colorTone.Value = desc.colorTone;
                this.filterEffect.Value = desc.filterEffect;
                this.toningEffect.Value = desc.toningEffect;

                this.setPictureSytleDefault(ps);
                this.sharpness.DefaultValue = this.defDesc.sharpness;
                this.sharpFineness.DefaultValue = this.defDesc.sharpFineness;
                this.sharpThreshold.DefaultValue = this.defDesc.sharpThreshold;
                this.contrast.DefaultValue = this.defDesc.contrast;
                this.saturation.DefaultValue = this.defDesc.saturation;
                this.colorTone.DefaultValue = this.defDesc.colorTone;

                // As in updateValue, a user slot is resolved to its base style only to choose
                // which rows are visible.
                switch (ps)
                {
                    case PictureStyle.User1:
                        ps = this.cameraController.CameraModel.PictureStyleUser1;
                        break;

                    case PictureStyle.User2:
                        ps = this.cameraController.CameraModel.PictureStyleUser2;
                        break;

                    case PictureStyle.User3:
                        ps = this.cameraController.CameraModel.PictureStyleUser3;
                        break;
                }

                // EvfMode 2 hides the fineness and threshold rows with their labels; nothing in
                // this class shows them again.
                if (this.cameraController.CameraModel.EvfMode == 2u)
                {
                    this.antiAliasLabel4.Visible = false;
                    this.sharpFineness.Visible = false;
                    this.antiAliasLabel5.Visible = false;
                    this.sharpThreshold.Visible = false;
                }

                this.filterEffect.Visible = ps == PictureStyle.Monochrome;
                this.toningEffect.Visible = ps == PictureStyle.Monochrome;
                this.saturation.Visible = ps != PictureStyle.Monochrome;
                this.colorTone.Visible = ps != PictureStyle.Monochrome;
                this.antiAliasLabel7.Text = this.saturation.Visible ? StringTable.STR_PS_SET_SATURATION : StringTable.STR_PS_FILTER_EFFECT;
                this.antiAliasLabel8.Text = this.saturation.Visible ? StringTable.STR_PS_SET_COLORTONE : StringTable.STR_PS_TONING_EFFECT;
            }
        }

        /// <summary>
        /// Removes the two subscriptions made in setCameraController; new delegates with the same
        /// target and method compare equal, so the removal matches them.
        /// </summary>
        private void PictureStyleDescDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.cameraController != null)
            {
                this.cameraController.CameraModel.PropertyChanged -=
                        new PropertyChangedEventHandler(this.updateValue);
                this.cameraController.CameraModel.PropertyDescChanged -=
                    new PropertyDescChangedEventHandler(this.updateList);
            }
        }

        /// <summary>
        /// Sends the chosen style only when it differs from pictureStyleValue; the combo box is not
        /// rebuilt here but only by updatePictureStyleComboBox.
        /// </summary>
        private void comboPictureStyle_SelectionChangeCommitted(object sender, EventArgs e)
        {
            var val = ((myComboBoxItem)this.comboPictureStyle.SelectedItem).Id;
            if (this.cameraController != null && this.pictureStyleValue != val)
            {
                this.cameraController.actionPerformed(
                            "setproperty",
                            new PropertyChangedEventArgs(PropertyID.PictureStyle, 0, sizeof(uint), val),
                            null);
            }
        }

        /// <summary>
        /// Runs a "delay" action and opens the file dialog from its callback,
        /// showPictureStyleFileDlg, rather than directly.
        /// </summary>
        private void btnPSUserSetting_Click(object sender, EventArgs e)
        {
            if (this.cameraController != null)
            {
                this.cameraController.actionPerformed(
                        "delay",
                        new DelayEventArgs(10),
                        new AsyncCallback(this.showPictureStyleFileDlg));
            }
        }

        /// <summary>
        /// For message code 0x0100, Return or Space on the default button applies the defaults and
        /// stops there, so Return does not also close the form; otherwise Return or Escape closes
        /// the dialog. Example: Space with focus elsewhere falls through to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (msg.Msg == 0x0100)
            {
                if (keyData == Keys.Return || keyData == Keys.Space)
                {
                    if (this.ActiveControl == this.btnDefault)
                    {
                        this.btnDefault_Click(this, System.EventArgs.Empty);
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
