/*
 * Lets the user switch live view guide lines on or off and place two vertical and two horizontal
 * lines as values from 0.0 to 100.0. The constructor loads these from AppSettings into the
 * controls. Each control's Tag holds a TAG_GUIDELINE value, so shared handlers know which setting
 * to write back before raising guideLineSettingChanged. The settings button opens LvGuideRateDlg.
 * If the dialog's ratio changed, all four positions are recomputed from the image size returned by
 * the static getGuideLineImaheSize callback.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using EDSDKLib;

namespace BellaLin
{
	public partial class LvGuideLineCtrlPanel : UserControl
	{
		/// <summary>
		/// 1000 with scale 1 gives 100.0, and minVal is 0.0; updateGuideLineDispValue clamps to
		/// this range.
		/// </summary>
		static decimal maxVal = new decimal(1000, 0, 0, false, 1);
		static decimal minVal = new decimal(0, 0, 0, false, 1);

		/// <summary>
		/// Raised with the original sender after any checkbox, position or dialog change; null
		/// means no listener.
		/// </summary>
		public EventHandler guideLineSettingChanged = null;
		/// <summary>
		/// Fills a Size by ref; if it is null or leaves the size empty, the dialog's ratio change
		/// moves no lines.
		/// </summary>
		public static GetPixelSizeHandler getGuideLineImaheSize = null;

		public enum TAG_GUIDELINE : uint
		{
			LINE_DISP = 0,
			LINE_V1,
			LINE_V2,
			LINE_H1,
			LINE_H2,
			LINE_COLOR,
			LINE_WIDTH,
			CUSTOM
		};

		/// <summary>
		/// Created on the first settings click and reused afterwards.
		/// </summary>
		private LvGuideRateDlg lvGuideCustomDlg = null;

		public LvGuideLineCtrlPanel()
		{
			// Tags must be set before the values are loaded, because loading fires ValueChanged,
			// whose handler unboxes Tag.
			InitializeComponent();
			// Tagの初期化
			this.guideLineOn.Tag = TAG_GUIDELINE.LINE_DISP;
			this.numericUpDown_v1.Tag = TAG_GUIDELINE.LINE_V1;
			this.numericUpDown_v2.Tag = TAG_GUIDELINE.LINE_V2;
			this.numericUpDown_h1.Tag = TAG_GUIDELINE.LINE_H1;
			this.numericUpDown_h2.Tag = TAG_GUIDELINE.LINE_H2;
			this.btnSetting.Tag = TAG_GUIDELINE.CUSTOM;

			// ガイドライン表示
			this.guideLineOn.Checked = AppSettings.Default.LvGuideLineDisp;
			// The analytics flag is raised here only when the guide lines start out shown.
			if( this.guideLineOn.Checked )
			{
				AnalyticsManager.Instance.FlagOn( AnalyticsManager.AnalyticsLabel.LvGuideDisp );
			}
			// 座標情報初期化
			this.numericUpDown_v1.Value = AppSettings.Default.LvGuideLinePos_v1;
			this.numericUpDown_v2.Value = AppSettings.Default.LvGuideLinePos_v2;
			this.numericUpDown_h1.Value = AppSettings.Default.LvGuideLinePos_h1;
			this.numericUpDown_h2.Value = AppSettings.Default.LvGuideLinePos_h2;
			// 「ガイドライン補助表示 : ON」なら、座標詳細設定情報を表示する
			updateControlEnable( this.guideLineOn.Checked );
			// 縦:横比率を表示
			updateRateDisp();
		}

		/// <summary>
		/// Also runs for programmatic changes, such as the Enter key toggle. The analytics flag is
		/// raised for both on and off.
		/// </summary>
		private void guideLineOn_CheckedChanged(object sender, EventArgs e)
		{
			AnalyticsManager.Instance.FlagOn( AnalyticsManager.AnalyticsLabel.LvGuideDisp );
			AppSettings.Default.LvGuideLineDisp = this.guideLineOn.Checked;
			AppSettings.Default.Save();
			updateControlEnable( this.guideLineOn.Checked );

			if( guideLineSettingChanged != null )
			{
				guideLineSettingChanged(sender, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The checkbox itself stays enabled, so the user can always turn the details back on.
		/// </summary>
		private void updateControlEnable(bool enable)
		{
			horizontalLabel.Enabled = enable;
			verticalLabel.Enabled = enable;
			h1Label.Enabled = enable;
			h2Label.Enabled = enable;
			v1Label.Enabled = enable;
			v2Label.Enabled = enable;
			numericUpDown_h1.Enabled = enable;
			numericUpDown_h2.Enabled = enable;
			numericUpDown_v1.Enabled = enable;
			numericUpDown_v2.Enabled = enable;
			btnSetting.Enabled = enable;
			disp_rate.Enabled = enable;
		}

		/// <summary>
		/// Only changes the in-memory settings; Save is left to the checkbox, the settings dialog
		/// and EnabledChanged. Tags other than the four line positions are ignored.
		/// </summary>
		private void updateSettingDefault(TAG_GUIDELINE tag)
		{
			switch( tag )
			{
			case TAG_GUIDELINE.LINE_V1:
				AppSettings.Default.LvGuideLinePos_v1 = this.numericUpDown_v1.Value;
				break;
			case TAG_GUIDELINE.LINE_V2:
				AppSettings.Default.LvGuideLinePos_v2 = this.numericUpDown_v2.Value;
				break;
			case TAG_GUIDELINE.LINE_H1:
				AppSettings.Default.LvGuideLinePos_h1 = this.numericUpDown_h1.Value;
				break;
			case TAG_GUIDELINE.LINE_H2:
				AppSettings.Default.LvGuideLinePos_h2 = this.numericUpDown_h2.Value;
				break;
			}
		}

		// カスタムボタンで「外部から値を更新」するメソッド
		// このイベントはNumericUpDownコントロールの値を更新するが、ここで行う処理によって
		// ValueChangedイベントを発生させないように注意する！
		public void updateGuideLineDispValue( TAG_GUIDELINE tag, decimal value )
		{
			// Textの入力値チェック
			if( value > maxVal ) value = maxVal;
			else if( value < minVal ) value = minVal;

			// 小数点第二位以下を四捨五入
			value = Math.Round(value, 1, MidpointRounding.AwayFromZero);

			// Example: 123.45 is clamped to 100.0, and 12.35 rounds to 12.4.
			NumericUpDown updown = null;
			switch( tag )
			{
			case TAG_GUIDELINE.LINE_V1: updown = this.numericUpDown_v1; break;
			case TAG_GUIDELINE.LINE_V2: updown = this.numericUpDown_v2; break;
			case TAG_GUIDELINE.LINE_H1: updown = this.numericUpDown_h1; break;
			case TAG_GUIDELINE.LINE_H2: updown = this.numericUpDown_h2; break;
			// Other tags return before any setting is written.
			default: return;
			}

			if( updown != null )
			{
				// Detaching the handler stops each programmatic update from raising
				// guideLineSettingChanged; the caller raises it once afterwards.
				updown.ValueChanged -= new System.EventHandler(this.numericLineInfo_ValueChanged);
				updown.Value = value;
				updown.ValueChanged += new System.EventHandler(this.numericLineInfo_ValueChanged);
			}
			// Needed because the detached handler did not write the setting.
			updateSettingDefault( tag );
		}

		private void updateRateDisp()
		{
			// Shows the width and height rates from settings in brackets after the string table
			// label.
			this.disp_rate.Text = StringTable.STR_GUIDE_RATE_LABEL
				+ "[" + AppSettings.Default.LvGuideLineWRate.ToString()
				+ " : " + AppSettings.Default.LvGuideLineHRate.ToString() + "]";

			this.disp_rate.Visible = AppSettings.Default.LvGuideLineRateOn;
		}

		// 座標情報を編集
		private void numericLineInfo_ValueChanged(object sender, EventArgs e)
		{
			// sender must be one of the four NumericUpDown controls; their Tags were set in the
			// constructor.
			TAG_GUIDELINE tag = (TAG_GUIDELINE)((Control)sender).Tag;
			updateSettingDefault(tag);

			if( guideLineSettingChanged != null )
			{
				guideLineSettingChanged(sender, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Only digits, Backspace and '.' reach the control; every other character is marked
		/// handled and dropped.
		/// </summary>
		private void numericUpdown_KeyPress(object sender, KeyPressEventArgs e)
		{
			// 0～9 以外の読み込みをはじく,Back と . を許可する
			if((e.KeyChar < '0' || e.KeyChar > '9')
				&& (e.KeyChar != (char)Keys.Back && e.KeyChar != '.')){
				e.Handled = true;
			}
		}

		private void LvGuideLineCtrlPanel_EnabledChanged(object sender, EventArgs e)
		{
			// Persists position edits, which are otherwise held only in memory.
			AppSettings.Default.Save();
		}

		// 数値の入力誤りチェック
		private void numericUpDown_Leave(object sender, EventArgs e)
		{
			// 数値指定部分にフォーカスがあたった状態で、表示タブの格子の設定ボタンを押した場合
            // （メニューからの設定ではなく、表示タブ再度押し）にエラーになっていた。
            // それによって数値を無理やり有効にするロジックを導入した。（2017/08/14）
			NumericUpDown updown = (NumericUpDown)sender;
			// A cleared text box is refilled from the last valid Value.
			if( updown.Text == string.Empty )
			{
				updown.Text = updown.Value.ToString();
			}
		}

		private void btnSetting_Click(object sender, EventArgs e)
		{
			if( this.lvGuideCustomDlg == null )
			{
				this.lvGuideCustomDlg = new LvGuideRateDlg();
			}

			Point offsetPt = this.PointToScreen(ClientRectangle.Location);
			this.lvGuideCustomDlg.Location = offsetPt;
			// ダイアログはLiveViewTabのタブエリアの上部に重なるように表示する
			Rectangle parentRect = this.FindForm().RectangleToScreen(this.FindForm().ClientRectangle);
			// The first Location is overwritten. X aligns the dialog's right edge with the form's
			// client right edge, and Y keeps the control's screen top.
			this.lvGuideCustomDlg.Location = new System.Drawing.Point( parentRect.Right - this.lvGuideCustomDlg.Width, this.lvGuideCustomDlg.Top);

			this.lvGuideCustomDlg.ShowDialog(this);
			if( this.lvGuideCustomDlg.DialogResult == DialogResult.OK )
			{
				if( this.lvGuideCustomDlg.IsChangeRate )
				{
					decimal calcTheWidth; decimal calcTheHeight;
					Size imageSize = Size.Empty;
					if( getGuideLineImaheSize != null )
					{
						getGuideLineImaheSize( ref imageSize );
					}
					if( imageSize.IsEmpty == false )
					{
						// 基準となるアスペクト比
						decimal baseWidth = (decimal)imageSize.Width;
						decimal baseHeight = (decimal)imageSize.Height;
						// Example: a 6000×4000 image with rate 16:9.
						decimal baseAsRatio = AppSettings.Default.LvGuideLineWRate / AppSettings.Default.LvGuideLineHRate;

						// 基準サイズの80％をベースにして、計算する。100％(baseWidth,baseHeight)
						// だと次の計算処理で小数点以下が０にならないので、マジックだがこの値を使う。
						calcTheWidth = baseWidth * (decimal)(0.8);
						// Example: width 4800 gives height 2700, and 4000−2700=1300 > 0, so this
						// branch runs.
						calcTheHeight = calcTheWidth / baseAsRatio;
						decimal calcAmount = baseHeight - calcTheHeight;
						if( calcAmount > 0 )
						{
							// 何故、この値にしているかは上記のコメント参照
							updateGuideLineDispValue( TAG_GUIDELINE.LINE_V1, (decimal)10.0 );
							updateGuideLineDispValue( TAG_GUIDELINE.LINE_V2, (decimal)90.0 );

							// Example: 100×650/4000 = 16.25, so H1 is 16.3 and H2 is 83.75,
							// rounded to 83.8.
							decimal huge = 100 * (calcAmount/2) / baseHeight;
							updateGuideLineDispValue( TAG_GUIDELINE.LINE_H1, (decimal)huge );
							updateGuideLineDispValue( TAG_GUIDELINE.LINE_H2, (decimal)(100-huge) );
						}
						else
						{
							// Example: rate 1:1 on 6000×4000 gives a square of 3200, a width
							// margin of 2800, V1 23.3 and V2 76.7.
							calcTheHeight = baseHeight * (decimal)(0.8);
							calcTheWidth = calcTheHeight * baseAsRatio;
							calcAmount = baseWidth - calcTheWidth;
							if( calcAmount > 0 )
							{
								decimal huge = 100 * (calcAmount/2) / baseWidth;
								updateGuideLineDispValue( TAG_GUIDELINE.LINE_V1, (decimal)huge );
								updateGuideLineDispValue( TAG_GUIDELINE.LINE_V2, (decimal)(100-huge) );

								updateGuideLineDispValue( TAG_GUIDELINE.LINE_H1, (decimal)10.0 );
								updateGuideLineDispValue( TAG_GUIDELINE.LINE_H2, (decimal)90.0 );
							}
						}

						AppSettings.Default.Save();
					}
				}

				// Raised after any OK, even if the ratio was not changed.
				if( guideLineSettingChanged != null )
				{
					guideLineSettingChanged(sender, EventArgs.Empty);
				}
				// ＯＫが押された場合は比率テキストを書き換える。
				// ON/OFFの反映の前に更新をすると、ONの場合にバックパネルの更新が遅れるため、ON/OFF反映後に更新する。
				updateRateDisp();
			}
		}

		// Enterキー押下でチェックを切り替える
		private void guideLineOn_KeyDown(object sender, KeyEventArgs e)
		{
			// Toggling Checked fires CheckedChanged, which saves and notifies.
			if(e.KeyCode == Keys.Return){	// Enterキーを押す
				this.guideLineOn.Checked = !(this.guideLineOn.Checked);
			}
		}
	}
}
