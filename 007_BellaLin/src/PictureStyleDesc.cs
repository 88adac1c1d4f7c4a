/*
 * Shows and edits the detail parameters of the camera's current picture style, such as sharpness,
 * contrast, saturation, color tone, filter effect and toning effect. After setCameraController
 * attaches the controller, updateValue listens to model property changes, moves the work onto the
 * UI thread, and fills the pickers from the model's per-style descriptor through update and
 * getPictureStyleDesc. When the style changes, it also recomputes per-style defaults into defDesc
 * and swaps the color pickers for the monochrome ones. Picker clicks and the default button send a
 * whole descriptor back to the camera through actionPerformed. Hover and focus events write the
 * picker's text into the two bottom labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using EDSDKLib;
using System.Runtime.InteropServices;
using CustomControl;


namespace BellaLin
{
    /// <summary>
    /// ピクチャースタイルの細かい設定を行う画面
    /// </summary>
    public partial class PictureStyleDesc : UserControl
    {
		/// <summary>
		/// Null until setCameraController runs; updateValue, update and the default lookups read it
		/// without a null check, which holds because model notifications are only subscribed in
		/// setCameraController.
		/// </summary>
		private CameraController cameraController;	// カメラのコントールラ

        //デフォルト情報
        private EDSDK.EdsPictureStyleDesc defDesc;
        #region Event Hndler

        /// <summary>
        /// メニューに戻るボタンを押した場合のイベント
        /// </summary>
        public event System.EventHandler BackToMenu;

        #endregion
        /// <summary>
        /// Designer setup must run first, because every statement below touches controls it
        /// creates.
        /// </summary>
        public PictureStyleDesc()
        {
            InitializeComponent();

            // 各ピッカーにタイトルを設置
            sharpness.Text = StringTable.STR_PS_SET_SHARPNESS;
            // All six pickers share the same three handlers, and each handler tells them apart
            // through the sender argument.
            contrast.Text = StringTable.STR_PS_SET_CONTRAST;
            saturation.Text = StringTable.STR_PS_SET_SATURATION;
            colorTone.Text = StringTable.STR_PS_SET_COLORTONE;
            filterEffect.Text = StringTable.STR_PS_FILTER_EFFECT;
            toningEffect.Text = StringTable.STR_PS_TONING_EFFECT;

            // 各ピッカーのイベントハンドラの登録
            sharpness.ValueChanged += new EventHandler(this.picureStylePickerClicked);
            contrast.ValueChanged += new EventHandler(this.picureStylePickerClicked);
            saturation.ValueChanged += new EventHandler(this.picureStylePickerClicked);
            colorTone.ValueChanged += new EventHandler(this.picureStylePickerClicked);
            filterEffect.ValueChanged += new EventHandler(this.picureStylePickerClicked);
            toningEffect.ValueChanged += new EventHandler(this.picureStylePickerClicked);

            // フォーカスリスナ
            sharpness.FocusChanged += new EventHandler(picureStylePickerFocused);
            contrast.FocusChanged += new EventHandler(picureStylePickerFocused);
            saturation.FocusChanged += new EventHandler(picureStylePickerFocused);
            colorTone.FocusChanged += new EventHandler(picureStylePickerFocused);
            filterEffect.FocusChanged += new EventHandler(picureStylePickerFocused);
            toningEffect.FocusChanged += new EventHandler(picureStylePickerFocused);

            //マウスオーバー值表示
            sharpness.ValuePreview += new EventHandler(this.picureStylePickerPreview);
            contrast.ValuePreview += new EventHandler(this.picureStylePickerPreview);
            saturation.ValuePreview += new EventHandler(this.picureStylePickerPreview);
            colorTone.ValuePreview += new EventHandler(this.picureStylePickerPreview);
            filterEffect.ValuePreview += new EventHandler(this.picureStylePickerPreview);
            toningEffect.ValuePreview += new EventHandler(this.picureStylePickerPreview); ;

            //初期化
            SettingType.Text = "";
            antiAliasLabel2.Text = "";
        }

        #region インタフェース

        /// <summary>
        /// カメラコントローラを設置する
        /// </summary>
		public void setCameraController( CameraController cameraController )
		{
			// Must be called once, before the control is used: each call adds another
			// PropertyChanged subscription and appends the five filter and five toning entries
			// again.
			this.cameraController = cameraController;

			// ピクチャースタイル関連のプロパティ変更通知を受け取る
            cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler( this.updateValue );

            // モノクロピクチャースタイルのフィルター効果を設定
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PictureStyleDesc));
            
            // Five choices each for the filter and toning pickers, listed in the order below; the
            // pickers' uint Value selects among them.
            this.filterEffect.AddRange ( new object[] {
                                            StringTable.STR_PS_FILTER_NONE,
                                            StringTable.STR_PS_FILTER_YELLOW,
                                            StringTable.STR_PS_FILTER_ORANGE,
                                            StringTable.STR_PS_FILTER_RED,
                                            StringTable.STR_PS_FILTER_GREEN
                                        } );
            this.toningEffect.AddRange ( new object[] {
                                             StringTable.STR_PS_TONING_NONE,
                                             StringTable.STR_PS_TONING_SEPIA,
                                             StringTable.STR_PS_TONING_BLUE,
                                             StringTable.STR_PS_TONING_PURPLE,
                                             StringTable.STR_PS_TONING_GREEN
                                         } );

		}
        #endregion

		#region プロパティ変更通知リスナ

        /// <summary>
        /// プロパティの変更通知に対するリスナ
        /// </summary>
        private void updateValue ( Object sender, PropertyChangedEventArgs e )
        {
            //ピクチャースタイル情報更新
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_PictureStyle)
            {
                // このリスナは非同期で呼ばれる場合があるらしい・・・
                if (this.InvokeRequired)
                {
                    // Re-posts this same call with the same arguments to the UI thread and
                    // returns, so the code below only ever touches controls on that thread.
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new Object[] { sender, e });
                    return;
                }

                // Only notifications whose Param is 0 are handled here; e.Data holds the new style
                // number.
                if (e.Param == 0)
                {
                    // 呼び出し側がGUIスレッドかもしれない。
                    // ラベル名の変更・・・
                    uint PictureStyle = (uint)e.Data;
                    labelTitle.Text = StringTable.STR_PS_DETAIL_SET + " : " + getPictureSytleNameStr(PictureStyle);

                    // Defaults are computed from the selected style number, so the user styles go
                    // through their own branch in setPictureSytleDefault. The results are copied
                    // into the pickers so btnDefault_Click can send them back later.
                    setPictureSytleDefault (PictureStyle) ;
                    contrast.DefaultValue = defDesc.contrast;
                    sharpness.DefaultValue = defDesc.sharpness;
                    saturation.DefaultValue = defDesc.saturation;
                    colorTone.DefaultValue = defDesc.colorTone;

                    // For a user style the model's PictureStyleUserN value replaces the number,
                    // and only this resolved value decides the layout below. For example, if User1
                    // resolves to Monochrome, the filter and toning pickers are shown and
                    // saturation and color tone are hidden.
                    switch ( PictureStyle )
                    {
                        case EDSDK.PictureStyle_User1:
                            PictureStyle = cameraController.CameraModel.PictureStyleUser1;
                            break;
                        case EDSDK.PictureStyle_User2:
                            PictureStyle = cameraController.CameraModel.PictureStyleUser2;
                            break;
                        case EDSDK.PictureStyle_User3:
                            PictureStyle = cameraController.CameraModel.PictureStyleUser3;
                            break;
                    }

                    bool monochro = (PictureStyle == EDSDK.PictureStyle_Monochrome);

                    filterEffect.Visible = monochro;
                    toningEffect.Visible = monochro;
                    saturation.Visible = !monochro;
                    colorTone.Visible = !monochro;
                    // モデルから各値を取得して画面を更新
                    update();
                }
            }

            //バリュー情報更新
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_PictureStyleDesc)
            {
                // このリスナは非同期で呼ばれる場合があるらしい・・・
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new Object[] { sender, e });
                    return;
                }
                // Param carries the style the new descriptor belongs to; a change to any other
                // style's descriptor is ignored, because the screen shows only the current style.
                if (e.Param == cameraController.CameraModel.PictureStyle)
                {
                    // モデルから各値を取得して画面を更新
                    update();
                }
            }
            //Bulb撮影が有効になった場合に画面を閉じる
            if ( e.PropertyID == EDSDK.PropID_AEMode )
            {
                // このリスナは非同期で呼ばれる場合があるらしい・・・
                if ( this.InvokeRequired )
                {
                    this.BeginInvoke( new PropertyChangedEventHandler( this.updateValue ), new Object[] { sender, e } );
                    return;
                }
                // On an AE mode change, when the model's ImageMode is true and this screen is
                // visible, it leaves exactly as the return button would, by raising BackToMenu.
                if ( cameraController.CameraModel.ImageMode && this.Visible == true )
                {
                    btnReturn_Click( this, EventArgs.Empty );
                }
            }
        }

        /// <summary>
        /// ピクチャースタイル情報をモデルから更新する
        /// </summary>
        private void update ()
        {
            // Reloads all six picker values from the model's descriptor for the current style; an
            // unknown style yields an all-zero descriptor.
            EDSDK.EdsPictureStyleDesc desc = getPictureStyleDesc(cameraController.CameraModel.PictureStyle);
                
            sharpness.Value = desc.sharpness;
            // If the pointer is over this picker, its preview labels are refreshed at once so they
            // show the new value. The filter and toning pickers below get no such refresh.
            if ( sharpness.IsRoleOver ) setLabelPsValue( sharpness ); 
			
            contrast.Value = desc.contrast;
            if ( contrast.IsRoleOver ) setLabelPsValue( contrast );

            saturation.Value = desc.saturation;
            if ( saturation.IsRoleOver ) setLabelPsValue( saturation );

            colorTone.Value = desc.colorTone;
            if ( colorTone.IsRoleOver ) setLabelPsValue( colorTone );

            filterEffect.Value = desc.filterEffect;
            toningEffect.Value = desc.toningEffect;
        }

		/// <summary>
		/// カメラモデルから該当のピクチャースタイルを取得する
		/// </summary>
        private EDSDK.EdsPictureStyleDesc getPictureStyleDesc(uint ps)
        {
            // Maps each known style number to its descriptor property on the model, including
            // User1–User3 and Auto.
            switch (ps)
            {
                case EDSDK.PictureStyle_Standard:
                    return cameraController.CameraModel.PictureStyleStandardDesc;
                case EDSDK.PictureStyle_Portrait:
                    return cameraController.CameraModel.PictureStylePortraitDesc;
                case EDSDK.PictureStyle_Landscape:
                    return cameraController.CameraModel.PictureStyleLandscapeDesc;
                case EDSDK.PictureStyle_Neutral:
                    return cameraController.CameraModel.PictureStyleNeutralDesc;
                case EDSDK.PictureStyle_Faithful:
                    return cameraController.CameraModel.PictureStyleFaithfulDesc;
                case EDSDK.PictureStyle_Monochrome:
                    return cameraController.CameraModel.PictureStyleMonochroDesc;
                case EDSDK.PictureStyle_User1:
                    return cameraController.CameraModel.PictureStyleUser1Desc;
                case EDSDK.PictureStyle_User2:
                    return cameraController.CameraModel.PictureStyleUser2Desc;
                case EDSDK.PictureStyle_User3:
                    return cameraController.CameraModel.PictureStyleUser3Desc;
                case EDSDK.PictureStyle_Auto:
                    return cameraController.CameraModel.PictureStyleAutoDesc;
            }
            // Any other style number falls through to a freshly constructed descriptor, so callers
            // never get null.
            EDSDK.EdsPictureStyleDesc emp = new EDSDK.EdsPictureStyleDesc();
            
            return emp;
        }

        /// <summary>
        /// ピーチャースタイル初期値設定
        /// </summary>
        private void setPictureSytleDefault(uint ps)
        {
            // Every field is reset first, so any style not handled by the switch, and any user-set
            // path that fails, leaves all defaults at 0.
            defDesc.saturation = 0;
            defDesc.contrast   = 0;
            defDesc.sharpness  = 0;
            defDesc.saturation = 0;
            defDesc.colorTone  = 0;
            defDesc.filterEffect = 0;
            defDesc.toningEffect = 0;
            // Only sharpness differs from 0 among the preset styles: Standard, Monochrome and Auto
            // get 3, Portrait 2, Landscape 4, and Neutral and Faithful 0.
            switch (ps)
            {
                case EDSDK.PictureStyle_Standard:
                    defDesc.sharpness = 3;
                    break;
                case EDSDK.PictureStyle_Portrait:
                    defDesc.sharpness = 2;
                    break;
                case EDSDK.PictureStyle_Landscape:
                    defDesc.sharpness = 4;
                    break;
                case EDSDK.PictureStyle_Neutral:
                case EDSDK.PictureStyle_Faithful :
                    defDesc.sharpness = 0;
                    break;
                case EDSDK.PictureStyle_Monochrome:
                    defDesc.sharpness = 3;
                    break;
                case EDSDK.PictureStyle_User1:
                    // When User1's stored value is not 0x41u, that value is treated as a style
                    // number and the method recurses on it, so defaults follow the style it refers
                    // to. When it equals 0x41u, PictureStyleUserParam1 is passed to the matching
                    // overload instead.
                    if (cameraController.CameraModel.PictureStyleUser1 != 0x41u)
                    {
                        setPictureSytleDefault(cameraController.CameraModel.PictureStyleUser1);
                        break;
                    }
                    setPictureSytleDefault(cameraController.CameraModel.PictureStyleUserParam1);
                    break;
                // Same as User1, using 0x42u, PictureStyleUser2 and PictureStyleUserParam2.
                case EDSDK.PictureStyle_User2:
                    if (cameraController.CameraModel.PictureStyleUser2 != 0x42u)
                    {
                        setPictureSytleDefault(cameraController.CameraModel.PictureStyleUser2);
                        break;
                    }
                    setPictureSytleDefault(cameraController.CameraModel.PictureStyleUserParam2);
                    break;
                // Same as User1, using 0x43u, PictureStyleUser3 and PictureStyleUserParam3.
                case EDSDK.PictureStyle_User3:
                    if (cameraController.CameraModel.PictureStyleUser3 != 0x43u)
                    {
                        setPictureSytleDefault(cameraController.CameraModel.PictureStyleUser3);
                        break;
                    }
                    setPictureSytleDefault(cameraController.CameraModel.PictureStyleUserParam3);
                    break;
                case EDSDK.PictureStyle_Auto:
                    defDesc.sharpness = 3;
                    break;
            }
        }
        /// <summary>
        /// Obtains defaults for a user-set data block by having a CustomFileParser for the camera's
        /// model ID read the block and return its descriptor. If Valid is 0, if no controller is
        /// set, or if SetProperty does not return EDS_ERR_OK, defDesc keeps the zeros written by
        /// the caller.
        /// </summary>
        private void setPictureSytleDefault(EDSDK.EdsUsersetData data)
        { 
            if (data.Valid != 0 && cameraController != null)
            {
                uint model = cameraController.CameraModel.ModelID;
                // The parser is disposed by the using block even when SetProperty fails.
                using (CustomFileParser p = new CustomFileParser())
                {
                    p.Create(EdsCFParse.TYPE.PF2, (int)model);
                    if (p.SetProperty(0x01000203u, 0, data) == EDSDK.EDS_ERR_OK)
                    {
                        // GetProperty writes straight into defDesc by reference, so every field it
                        // returns replaces the zero defaults.
                        p.GetProperty(EDSDK.PropID_PictureStyleDesc, 0, ref defDesc);
                        // A sharpness of 8, 9 or 10 read from the block is stored as 7; for
                        // example, 9 becomes 7 and 6 is kept as it is.
                        if (8 <= defDesc.sharpness && defDesc.sharpness <= 10)//ノーマル扱いの瑜?
                        {
                            defDesc.sharpness = 7;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// ピクチャースタイル名（文字列化）
        /// </summary>
        private string getPictureSytleNameStr(uint ps)
        {
            // Builds the title suffix; an unknown style gives an empty string, so the title ends
            // with " : ".
            switch (ps)
            {
                case EDSDK.PictureStyle_Standard:
                    return StringTable.STR_PS_STANDARD;
                case EDSDK.PictureStyle_Portrait:
                    return StringTable.STR_PS_PORTRAIT;
                case EDSDK.PictureStyle_Landscape:
                    return StringTable.STR_PS_LANDSCAPE;
                case EDSDK.PictureStyle_Neutral:
                    return StringTable.STR_PS_NEUTRAL;
                case EDSDK.PictureStyle_Faithful:
                    return StringTable.STR_PS_FAITHFUL;
                case EDSDK.PictureStyle_Monochrome:
                    return StringTable.STR_PS_MONO;
                case EDSDK.PictureStyle_User1:
                    return StringTable.STR_PS_USER1;
                case EDSDK.PictureStyle_User2:
                    return StringTable.STR_PS_USER2;
                case EDSDK.PictureStyle_User3:
                    return StringTable.STR_PS_USER3;
                case EDSDK.PictureStyle_Auto:
                    return StringTable.STR_PS_AUTO;
            }
            return "";
        }
        /// <summary>
        /// ピーッカープレビュー表示
        /// </summary>
        private void setLabelPsValueRoleOver( object sender )
        {
            // Shows the sender's text while any picker is hovered; the four tone pickers report
            // this through IsRoleOver and the two monochrome pickers through IsMouseOver. When
            // none is hovered, both labels are cleared.
            if (sharpness.IsRoleOver || contrast.IsRoleOver || saturation.IsRoleOver || colorTone.IsRoleOver||filterEffect.IsMouseOver||toningEffect.IsMouseOver)
            {
                setLabelPsValue ( sender );
                return;
            }
            SettingType.Text = "";
            antiAliasLabel2.Text = "";
        }
        /// <summary>
        /// ピーッカープレビュー表示
        /// </summary>
        private void setLabelPsValue(object sender)
        {
            // Requires the sender's ToString() to contain at least one comma: "A,B" puts "A:" in
            // SettingType and "B" in antiAliasLabel2. Without a comma, message[1] throws
            // IndexOutOfRangeException. Text after a second comma is dropped.
            string[] message = sender.ToString().Split(',');
            SettingType.Text = message[0]+":";
            antiAliasLabel2.Text = message[1];
        }
        /// <summary>
        /// Hover preview; the labels are cleared when the pointer leaves every picker.
        /// </summary>
        private void picureStylePickerPreview(object sender, EventArgs e)
        {
            setLabelPsValueRoleOver(sender);
        }
        /// <summary>
        /// Focus always shows the focused picker's text, whether or not any picker is hovered.
        /// </summary>
        private void picureStylePickerFocused(object sender, EventArgs e)
        {
            setLabelPsValue(sender);
        }
        /// <summary>
        /// ピッカーのクリックに対するハンドラ
        /// </summary>
        private void picureStylePickerClicked(object sender, EventArgs e)
        {
            
            // Starts from every picker's current value because the whole descriptor is sent at
            // once; fields not clicked are resent unchanged.
            EDSDK.EdsPictureStyleDesc desc;
            desc = new EDSDK.EdsPictureStyleDesc();
            desc.sharpness   = sharpness.Value;
            desc.contrast    = contrast.Value;
            desc.saturation  = saturation.Value;
            desc.colorTone   = colorTone.Value;
            desc.filterEffect= filterEffect.Value;
            desc.toningEffect= toningEffect.Value;
            // Only the picker that raised the event contributes its ClickedValue, the value just
            // chosen, in place of its still-unchanged Value.
            if (sender == sharpness) desc.sharpness   = sharpness.ClickedValue;
            if (sender == contrast ) desc.contrast    = contrast.ClickedValue;
            if (sender == saturation) desc.saturation = saturation.ClickedValue;
            if (sender == colorTone) desc.colorTone   = colorTone.ClickedValue;
            if (sender == filterEffect) desc.filterEffect = filterEffect.ClickedValue;
            if (sender == toningEffect) desc.toningEffect = toningEffect.ClickedValue;
            // Writes the descriptor for the current style number, which updateValue compares
            // against Param. The pickers are not set here; update sets them when that
            // PictureStyleDesc notification arrives.
            if (cameraController != null)
			{
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_PictureStyleDesc ,(int)cameraController.CameraModel.PictureStyle, Marshal.SizeOf(desc), desc));
            }
            // Shows the clicked picker's text in the labels right away.
            setLabelPsValue ( sender );
        }
        #endregion

        #region GUIイベント

        /// <summary>
        /// メニューの戻りボタンをクリックした場合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReturn_Click(object sender, EventArgs e)
        {
            // Also called from updateValue when the AE mode change closes the screen; nothing
            // happens if no handler is attached.
            if (BackToMenu != null)
            {
                BackToMenu(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// メニューのデフォルトボタンをクリックした場合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Sends one descriptor built from the pickers' DefaultValue fields. For the four tone
            // pickers these were copied from defDesc when the style last changed in updateValue.
            EDSDK.EdsPictureStyleDesc desc;
            desc = new EDSDK.EdsPictureStyleDesc();
            desc.sharpness   = sharpness.DefaultValue;
            desc.contrast    = contrast.DefaultValue;
            desc.saturation  = saturation.DefaultValue;
            desc.colorTone   = colorTone.DefaultValue;
            desc.filterEffect= filterEffect.DefaultValue;
            desc.toningEffect= toningEffect.DefaultValue;
            if (cameraController != null)
			{
                // Same call as a picker click; the screen shows the defaults once the model
                // reports the change for the current style.
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_PictureStyleDesc ,(int)cameraController.CameraModel.PictureStyle, Marshal.SizeOf(desc), desc));

            }
        }
        
        #endregion

        
    }
}
