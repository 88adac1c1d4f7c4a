/*
 * A TextBox that accepts only the digits 0 to 9 and Backspace from the keyboard, drops Enter, and
 * filters pastes. Typed characters are checked in OnKeyPress. Pasting is caught separately in
 * WndProc on WM_PASTE, because a paste does not pass through key events. Pastable decides whether
 * any paste is allowed at all.
 */
using System.Windows.Forms;

namespace CustomControl
{
	/// <summary>
	/// NumericTextBox の概要の説明です。
	/// </summary>
	internal class NumericTextBox : TextBox
	{
		/// <summary>
		/// Off by default, so every paste is dropped until a caller sets Pastable to true.
		/// </summary>
		private bool pastable = false;

		//============================================================
		// プロパティ
		//============================================================

		public bool Pastable{
			get { return(this.pastable); }
			set { this.pastable = value; }
		}

		//============================================================
		// 構築
		//============================================================

		public NumericTextBox()
		{
		}

		//============================================================
		//============================================================
		protected override void OnKeyPress(KeyPressEventArgs e){

			// 継承先クラスのメソッド呼出
			base.OnKeyPress(e);

			// エンターキーは、ここでは削除
			if(e.KeyChar == '\r'){
				e.Handled = true;
				return;
			}

			// Any key pressed with Ctrl passes, so Ctrl+C, Ctrl+X and Ctrl+V still reach the box;
			// the pasted text itself is then checked in WndProc.
			if( (e.KeyChar != '0') &&
				(e.KeyChar != '1') &&
				(e.KeyChar != '2') &&
				(e.KeyChar != '3') &&
				(e.KeyChar != '4') &&
				(e.KeyChar != '5') &&
				(e.KeyChar != '6') &&
				(e.KeyChar != '7') &&
				(e.KeyChar != '8') &&
				(e.KeyChar != '9') &&
				(e.KeyChar !=  8) &&
				((Control.ModifierKeys & Keys.Control) != Keys.Control )){

				// true:イベント発生時にそれ以降の、処理を抑止
				e.Handled = true;
			}
		}

		//============================================================
		// アプリケーションでwindowsメッセージを処理への対処
		//============================================================

		protected override void WndProc(ref Message m){
			// ペーストはステップ、ラッチの数値のみ可能に
			// ダイアログに貼り付けはキーイベントを飛ばさないので、条件検査が必要
			if(m.Msg == 0x0302 /* WM_PASTE */){
				if(this.Pastable){
					System.Windows.Forms.IDataObject clipboardData = System.Windows.Forms.Clipboard.GetDataObject();
					if(clipboardData.GetDataPresent(System.Windows.Forms.DataFormats.Text)){
						// The pasted text must be all digits: "123" goes through, while "12a" or
						// "-5" is dropped. Clipboard data with no text format falls through to the
						// normal paste.
						if(System.Text.RegularExpressions.Regex.IsMatch(
							(string)clipboardData.GetData(System.Windows.Forms.DataFormats.Text), @"^\d+$") == false) {
							return;
						}
					}
				}else{
					// ペースト不可の場合は無視
					return;
				}
			}
			base.WndProc (ref m);
		}




	}
}
