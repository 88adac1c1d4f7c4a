/*
 * A button built on PresentationControl that keeps a single ButtonStatus and chooses the image and
 * text color for that status. Mouse and focus events move the status between Normal, MouseOver,
 * Focused, Clicked and Disable. Each change made through Status sets the inherited frameChenged
 * flag and invalidates. The overrides GetCurrentImage, textColor, GetFlashColor and the is...
 * predicates report the current status back to PresentationControl. The per-state images and
 * colors are optional: a missing image falls back to Image, and an unset color stays Color.Empty.
 * OnMouseMove is emptied, so MouseMove handlers on this control are not raised. IButtonControl
 * lets a form use it as its accept or cancel button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace CustomControl
{
	/// <summary>
	/// PresentationButton の概要の説明です。
	/// </summary>
	public class PresentationButton : PresentationControl, IButtonControl
	{
		/// <summary>
		/// None is not assigned anywhere in this class; it maps to Color.Empty text.
		/// </summary>
		public enum ButtonStatus{
			None				=0,
			Normal			=1,
			Focused			=2,
			Clicked			=3,
			MouseOver			=4,
			Disable			=5
		}

		/// <summary>
		/// Optional images for each state. When one is null, GetCurrentImage falls back to the base
		/// Image.
		/// </summary>
		private System.Drawing.Image imageFocused;
		private System.Drawing.Image imageMouseOver;
		private System.Drawing.Image imageDisabled;
		private System.Drawing.Image imageClicked;

		/// <summary>
		/// Handed to the base through GetFlashColor. Until it is set it holds default(Color), which
		/// equals Color.Empty.
		/// </summary>
		private System.Drawing.Color textFlashColor;
		/// <summary>
		/// Text colors for each status, all Color.Empty until set; GetCurrentTextColor picks one by
		/// status.
		/// </summary>
		private System.Drawing.Color textColorNormal=Color.Empty;
		private System.Drawing.Color textColorClicked=Color.Empty;
		private System.Drawing.Color textColorFocused=Color.Empty;
		private System.Drawing.Color textColorMouseOver=Color.Empty;
		private System.Drawing.Color textColorDisabled=Color.Empty;

		/// <summary>
		/// When true, releasing the mouse while the control lacks focus keeps the current status
		/// instead of returning to Normal (see OnMouseUp).
		/// </summary>
		private bool isPressed=false;
		private bool isDrawFocusRectangle=false;
		/// <summary>
		/// Written by NotifyDefault when a form makes this button its default button or stops doing
		/// so.
		/// </summary>
		private bool isDefault=false;
		private DialogResult dialogResult;

		ButtonStatus status=ButtonStatus.Normal;

		public PresentationButton(IContainer container) : base(container) {
			// Without Selectable the control cannot take focus and CanSelect stays false.
			// PerformClick would then never raise Click, and the Focused state would never be
			// reached.
			SetStyle(ControlStyles.Selectable, true);
		}
		//============================================================
		// インタフェース
		//============================================================
		protected internal bool IsDefault {
			// Protected internal, so only derived types and this assembly see it; NotifyDefault is
			// the public way to change it.
			get {
				return isDefault;
			}
			set {
				isDefault = value;
			}
		}
		//============================================================
		/// <summary>インタフェース</summary>
		//============================================================
		public bool Enabled {
			get {

				return base.Enabled;
			}
			// This property hides Control.Enabled instead of overriding it, so the status update
			// below runs only when it is set through a PresentationButton reference. Enabling
			// always returns the button to Normal, even if it has focus or the mouse is over it.
			set {
				base.Enabled = value;
				if(!value){
					Status=ButtonStatus.Disable;
				}else{
					Status=ButtonStatus.Normal;
				}
			}
		}
		//------------------------------------------------------------
		//テキストカラー取得を宣言
		//ボタンステータスはinvisibleを与えられないため
		//ここでは例外処理を行わない
		//------------------------------------------------------------
		protected Color GetCurrentTextColor(ButtonStatus bs){
			// Example: with status Focused and TextColorFocused never set, this returns
			// Color.Empty.
			Color c=Color.Empty;

			switch(bs){
				case ButtonStatus.None:
					c=Color.Empty;
					break;
				case ButtonStatus.Normal:
					c=textColorNormal;
					break;
				case ButtonStatus.Clicked:
					c=textColorClicked;
					break;
				case ButtonStatus.Focused:
					c=textColorFocused;
					break;
				case ButtonStatus.MouseOver:
					c=textColorMouseOver;
					break;
				case ButtonStatus.Disable:
					c=textColorDisabled;
					break;

			}
			return c;
		}
		//------------------------------------------------------------
		//現在テキストカラーを取得する
		//------------------------------------------------------------
		protected override Color textColor	{
			get{
				// Recomputed from status on every read, so it follows status changes without extra
				// bookkeeping.
				return GetCurrentTextColor(this.status);
			}
		}
		//============================================================
		/// <summary>PresentationControlのメソッドをオーバーライド</summary>
		//============================================================
		protected override System.Drawing.Color GetFlashColor(){
			// The same flash color is returned in every status.
			return this.TextFlashColor;
		}
		//============================================================
		/// <summary>OriginalMethod</summary>
		//============================================================
		//------------------------------------------------------------
		// 対象ボタンが押下状態かどうか取得する
		//------------------------------------------------------------
		[Browsable(true)]
		[Category("Appearance")]
		[Description("プレスボタンの場合はtureを設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool IsPressed	{
			get{
				return isPressed;
			}
			set{
				isPressed = value;
			}
		}
		//------------------------------------------------------------
		// 対象ボタンが矩形を描画する状態かどうか取得する
		//------------------------------------------------------------
		[Browsable(true)]
		[Category("Appearance")]
		[Description("フォーカス時に矩形を描画するか設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool IsDrawFocusRectangle	{
			get{
				return isDrawFocusRectangle;
			}
			set{
				isDrawFocusRectangle = value;
			}
		}
		//------------------------------------------------------------
		//マウスオーバー時のIMAGEを作る
		//------------------------------------------------------------
		[Browsable(true)]
		[Category("Appearance")]
		[Description("ボタンがマウスオーバーされたときのイメージを設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public System.Drawing.Image ImageMouseOver{
			get{
				return this.imageMouseOver;
			}
			set{
				this.imageMouseOver = value;
			}
		}
		//------------------------------------------------------------
		//マウスクリック時のIMAGEを作る
		//------------------------------------------------------------
		[Browsable(true)]
		[Category("Appearance")]
		[Description("ボタンがマウスオーバーされたときのイメージを設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public System.Drawing.Image ImageMouseClicked{
			get{
				return this.imageClicked;
			}
			set{
				this.imageClicked = value;
			}
		}
		//------------------------------------------------------------
		//フォーカスイメージ
		//------------------------------------------------------------
		[Browsable(true)]
		[Category("Appearance")]
		[Description("ボタンがフォーカスされたときのイメージリストを設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public System.Drawing.Image ImageFocused{
			get{
				return this.imageFocused;
			}
			set{
				this.imageFocused = value;
			}
		}
		//------------------------------------------------------------
		//ディスエーブルイメージ
		//------------------------------------------------------------
		[Browsable(true)]
		[Category("Appearance")]
		[Description("ボタンが無効のときのイメージリストを設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public System.Drawing.Image ImageDisabled{
			get{
				return this.imageDisabled;
			}
			set{
				this.imageDisabled = value;
			}
		}
		//============================================================
		// テキストカラー関連
		//============================================================
		//------------------------------------------------------------
		//マウスオーバー時のフラッシュカラー
		//------------------------------------------------------------
		[Browsable(true)]
		[Category("Appearance")]
		[Description("ボタンがマウスオーバーされたときのテキスト背景を光らせる色を指定します")]
		[DefaultValueAttribute("Color.Black")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public System.Drawing.Color TextFlashColor{
			get{
				return this.textFlashColor;
			}
			set{
				this.textFlashColor = value;
			}
		}
		//------------------------------------------------------------
		//マウスオーバー時のテキストカラー
		//------------------------------------------------------------
		[Browsable(true)]
		[Category("Appearance")]
		[Description("ボタンがマウスオーバーされたときの色を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public System.Drawing.Color TextColorMouseOver{
			get{
				return this.textColorMouseOver;
			}
			set{
				this.textColorMouseOver = value;
			}
		}
		//------------------------------------------------------------
		//フォーカス時のテキストカラー
		//------------------------------------------------------------
		[Browsable(true)]
		[Category("Appearance")]
		[Description("ボタンがフォーカスされたときの色を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public System.Drawing.Color TextColorFocused{
			get{
				return this.textColorFocused;
			}
			set{
				this.textColorFocused= value;
			}
		}
		//------------------------------------------------------------
		//クリック時のテキストカラー
		//------------------------------------------------------------
		[Browsable(true)]
		[Category("Appearance")]
		[Description("ボタンがクリックされたときの色を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public System.Drawing.Color TextColorClicked{
			get{
				return this.textColorClicked;
			}
			set{
				this.textColorClicked= value;
			}
		}
		//------------------------------------------------------------
		//ディスエーブル時のテキストカラー
		//------------------------------------------------------------
		[Browsable(true)]
		[Category("Appearance")]
		[Description("ボタンが無効状態のときの色を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public System.Drawing.Color TextColorDisabled {
			get{
				return this.textColorDisabled;
			}
			set{
				this.textColorDisabled= value;
			}
		}
		//------------------------------------------------------------
		//デフォルトのテキストカラー
		//------------------------------------------------------------
		[Browsable(true)]
		[Category("Appearance")]
		[Description("ボタンが通常状態のときの色を設定します")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public System.Drawing.Color TextColorNormal {
			get{
				return this.textColorNormal;
			}
			set{
				this.textColorNormal= value;
			}
		}
		#region ボタンの状態
		//============================================================
		/// <summary>ボタンの状態を取得するためのプロパティ。</summary>
		/// <remarks>
		/// <p>ボタンの状態が変わったら、frameChenged=ture,Invalidate()を</p>
		/// <p>呼び出し、再描画を行う</p>
		/// </remarks>
		//============================================================
		private ButtonStatus Status	{
			// Every write sets frameChenged and invalidates, even when the new value equals the
			// old one.
			set{
				this.status = value;
				this.frameChenged = true;
				this.Invalidate();
			}
			get{
				return this.status;
			}
		}
		//============================================================
		/// <summary>各イベントの処理で状態を変更するときのプロパティ</summary>
		//============================================================
		private ButtonStatus BtnStatus{
			// Unlike Status, this writes the status and invalidates without setting frameChenged.
			set{
				this.status=value;
				this.Invalidate();
			}
			get{
				return this.status;
			}
		}
		#endregion
		//============================================================
		// Original Method
		//============================================================
		//------------------------------------------------------------
		// マウスオーバー状態かどうか
		//------------------------------------------------------------
		protected override bool isMouseOver(){
				return Status==ButtonStatus.MouseOver;
		}
		//------------------------------------------------------------
		// フォーカス状態かどうか
		//------------------------------------------------------------
		protected override bool isFocused(){
				// Status-based, so a button that has input focus but is in Clicked reports false
				// here.
				return Status==ButtonStatus.Focused;
		}
		//------------------------------------------------------------
		// クリック状態かどうか
		//------------------------------------------------------------
		protected override bool isClicked(){
					return this.status==ButtonStatus.Clicked;
		}
		//============================================================
		/// <summary>マウスイベント処理</summary>
		/// <param name="e"></param>
		//============================================================
		protected override void OnMouseDown(MouseEventArgs e){
			// 継承先クラスのメソッド呼出
			base.OnMouseDown(e);

			// Focus() can fire OnGotFocus, which sets Focused. The check below then turns Normal,
			// MouseOver or Focused into Clicked, while Disable stays as it is. Example: hovering
			// gives MouseOver, and pressing then gives Focused and then Clicked.
			Focus();
			if( Status==ButtonStatus.Normal ||
				Status==ButtonStatus.MouseOver ||
				Status==ButtonStatus.Focused){
				Status = ButtonStatus.Clicked;
			}
		}
		//============================================================
		/// <summary>マウスイベント処理</summary>
		/// <param name="e"></param>
		//============================================================
		protected override void OnMouseUp(MouseEventArgs e){
			// 継承先クラスのメソッド呼出
			base.OnMouseUp(e);

			// Focused here is the control's input-focus flag, not the status. A focused button
			// returns to Focused, and an unfocused one returns to Normal unless IsPressed keeps
			// its current status.
			if(Focused){
				Status = ButtonStatus.Focused;
			}else {
				if(!isPressed)Status = ButtonStatus.Normal;
			}
		}

		//============================================================
		/// <summary>マウスイベント処理</summary>
		/// <param name="e"></param>
		//============================================================
		protected override void OnMouseEnter(EventArgs e){
			// 継承先クラスのメソッド呼出
			base.OnMouseEnter(e);
			// Only Normal moves to MouseOver, so a focused or clicked button keeps its look while
			// the mouse is over it.
			if(Status==ButtonStatus.Normal){
				Status = ButtonStatus.MouseOver;
			}
		}
		//============================================================
		/// <summary>マウスイベント処理</summary>
		/// <param name="e"></param>
		//============================================================
		protected override void OnMouseLeave(EventArgs e){
			// 継承先クラスのメソッド呼出
			base.OnMouseLeave(e);
			// Only MouseOver falls back to Normal; leaving while Focused or Clicked keeps that
			// status.
			if(Status==ButtonStatus.MouseOver){
				Status = ButtonStatus.Normal;
			}
		}
		//============================================================
		//============================================================
		protected override void OnMouseMove(MouseEventArgs mevent){
			// スーパークラスのmouse moveはメモリ使いすぎ。Overrideして中身をやめる。
		}
		//============================================================
		/// <summary>OnFocus</summary>
		//============================================================
		protected override void OnGotFocus(EventArgs e){
			// 継承先クラスのメソッド呼出
			base.OnGotFocus(e);
			// Gaining focus replaces MouseOver or Clicked with Focused, while a disabled button
			// keeps Disable.
			if(Enabled){
				Status=ButtonStatus.Focused;
			}
		}
		//============================================================
		/// <summary>OnLostFocus</summary>
		//============================================================
		protected override void OnLostFocus(EventArgs e){
			// 継承先クラスのメソッド呼出
			base.OnLostFocus(e);
			// Losing focus returns an enabled button to Normal, even while the mouse is still over
			// it.
			if(Enabled){
				Status=ButtonStatus.Normal;
			}
		}


		//============================================================
		/// <summary>OriginalMethod</summary>
		//============================================================
		//------------------------------------------------------------
		// 現在の状態に合ったイメージを返す
		//------------------------------------------------------------
		protected override System.Drawing.Image GetCurrentImage(){
			// Starts from the base Image and swaps in the per-state image only when one is set, so
			// Normal always draws Image. Example: Focused with ImageFocused null gives Image.
			Image img = Image;
			if(Status == ButtonStatus.Focused){
				if(ImageFocused!=null){
					img=ImageFocused;
				}
			}else if(Status == ButtonStatus.MouseOver){
				if(ImageMouseOver!=null){
					img=ImageMouseOver;
				}
			}else if(Status == ButtonStatus.Clicked){
				if(ImageMouseClicked!=null){
					img=ImageMouseClicked;
				}
			}else if(Status == ButtonStatus.Disable){
				if(ImageDisabled!= null){
					img=ImageDisabled;
				}
			}
			return img;
		}


		public DialogResult DialogResult{
			set{
				this.dialogResult = value;
			}
			get{
				return this.dialogResult;
			}
		}

		public void NotifyDefault(bool value){
			// Writes only when the default state actually changes; no repaint is requested here.
			if (this.IsDefault != value) {
				this.IsDefault = value;
			}
		}

		public void PerformClick() {
			// CanSelect is false while the control is hidden or disabled, so a PerformClick from
			// the form's Enter or Escape handling is ignored then. Otherwise Click is raised
			// through OnClick.
			if (this.CanSelect) {
				this.OnClick(System.EventArgs.Empty);
			}
		}
	}
}
