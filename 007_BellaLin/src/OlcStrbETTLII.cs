/*
 * Draws a 110 by 32 owner-drawn control. Its background images come from an OLCWindow, and its
 * centred bold caption is one of three string-table texts, chosen by the current value. Initialize
 * registers the images and picks, once, the largest font from 12 down to 6 points that fits the
 * longest caption. updateValue and updateList receive property events, move them onto the UI
 * thread, store the value or list in olc and propertyList, and repaint. showSettingDialog opens a
 * modal picker seeded from that state and sends back a changed value through setProperty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

 namespace BellaLin
{
    /// <summary>
    /// OLCでストロボ調光補正設定を実現するクラス
    /// </summary>
    class OlcStrbETTLII : OlcStrbItem
    {
        /// <summary>
        /// OLCウィンドウオブジェクト
        /// </summary>
        private OLCWindow<Int32> olc;

        /// <summary>
        /// プロパティリスト
        /// </summary>
        private PropertyList<Int32> propertyList;

        /// <summary>
        /// Caption font chosen once in Initialize and shared by OnPaint and the settings dialog; it
        /// stays null until the sizing loop in Initialize runs.
        /// </summary>
        private Font textFont = null;

        #region デザイナで自動追加されたメンバ
        /// コンポーネント デザイナで使われます。
        private System.ComponentModel.IContainer components = null;

        /// コンストラクタで InitializeComponent メソッド呼び出しの説明
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OlcStrbETTLII()
        {
            Initialize();
        }

        /// <summary>
        /// 初期化関数
        /// </summary>
        private void Initialize()
        {
            // Size is set first because setOlcSize and the text area used for font sizing both
            // read it.
            this.Size = new Size(110, 32);
            this.propertyList = new PropertyList<Int32>();
            this.olc = new OLCWindow<Int32>();
            // Subscribes olc's StatusChanged handler to this control's StatusChanged event, so olc
            // hears of every status change raised here.
            this.StatusChanged += new EventHandler(this.olc.StatusChanged);
            this.olc.addChildLocation(new Point(0, 0));
            this.olc.addChildLocation(new Point(8, 0));
            this.olc.addChildLocation(new Point(23, 0));
            this.olc.addChildLocation(new Point(38, 0));
            this.olc.addChildLocation(new Point(45, 0));
            this.olc.setOlcSize(this.Size);

            OLCItem.ItemStatus    normal      = OLCItem.ItemStatus.Normal;
            OLCItem.ItemStatus    mouseOver   = OLCItem.ItemStatus.MouseOver;
            OLCItem.ItemStatus    focused     = OLCItem.ItemStatus.Focused;
            OLCItem.ItemStatus    disable     = OLCItem.ItemStatus.Disable;

            Int32 rowIndex = 0;
            // Each call passes this control, a status, a row index and a pair holding key 0 and an
            // image; the four statuses get the N, R, C and D image variants in that order.
            olc.add(this, normal,     rowIndex, new KeyValuePair<Int32,Image>(0, StroboResource.EU_ETTLII_N ));
            olc.add(this, mouseOver,  rowIndex, new KeyValuePair<Int32,Image>(0, StroboResource.EU_ETTLII_R ));
            olc.add(this, focused,    rowIndex, new KeyValuePair<Int32,Image>(0, StroboResource.EU_ETTLII_C ));
            olc.add(this, disable,    rowIndex, new KeyValuePair<Int32,Image>(0, StroboResource.EU_ETTLII_D ));

            rowIndex = 1;
            // Row 1 receives exactly the same four images as row 0.
            olc.add(this, normal,     rowIndex, new KeyValuePair<Int32,Image>(0, StroboResource.EU_ETTLII_N ));
            olc.add(this, mouseOver,  rowIndex, new KeyValuePair<Int32,Image>(0, StroboResource.EU_ETTLII_R ));
            olc.add(this, focused,    rowIndex, new KeyValuePair<Int32,Image>(0, StroboResource.EU_ETTLII_C ));
            olc.add(this, disable,    rowIndex, new KeyValuePair<Int32,Image>(0, StroboResource.EU_ETTLII_D ));

            SizeF textSize = SizeF.Empty;
            // The sizing text is the caption with the most characters: the longer of the
            // evaluative and average texts (average on a tie), replaced by the face text only if
            // that one is strictly longer. Length counts characters, not drawn width.
            string sizeString = (StringTable.STR_FLASH_ETTLII_EVALUATIVE.Length > StringTable.STR_FLASH_ETTLII_AVERAGE.Length) ? StringTable.STR_FLASH_ETTLII_EVALUATIVE : StringTable.STR_FLASH_ETTLII_AVERAGE;
            if (sizeString.Length < StringTable.STR_FLASH_ETTLII_EVALUATIVE_FACE.Length)
            {
                sizeString = StringTable.STR_FLASH_ETTLII_EVALUATIVE_FACE;
            }
            // The caption must fit strictly inside Width-6 by Height-12, which is 104 by 20 pixels
            // for this control.
            SizeF drawSpace = new SizeF(this.Width - 6, this.Height - 12);
            Graphics g = this.CreateGraphics();
            // Tries bold sizes 12, 11, down to 6 and stops at the first whose measured size fits.
            // If none fits, the loop ends holding the 6-point font, so textFont is never null
            // afterwards. Example: if 12 measures 110 wide and 11 measures 100 by 18, the 11-point
            // font is kept.
            for (Int32 i = 12; 5 < i; i--)
            {
                textFont = new Font(Control.DefaultFont.FontFamily, i, FontStyle.Bold);
                textSize = g.MeasureString(sizeString, textFont);
                if ((drawSpace.Height > textSize.Height) && (drawSpace.Width > textSize.Width)) break;
            }
        }

        /// <summary>
        /// currentValueを更新
        /// </summary>
        protected override void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // 同じプロパティが対象の時
            if (e.PropertyID == this.propertyID)
            {
                // スレッド競合回避
                if (this.InvokeRequired)
                {
                    // When called from another thread, the handler reposts itself with the same
                    // sender and event to the control's thread and returns. The reposted call then
                    // passes the InvokeRequired check and runs the update below.
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }

                // e.Data must be a boxed Int32, or the cast throws InvalidCastException. The value
                // goes both to olc, which OnPaint reads, and to propertyList; Invalidate queues
                // the repaint.
                this.olc.CurrentValue = (Int32)e.Data;
                this.propertyList.CurrentValue = (Int32)e.Data;
                this.Invalidate();
            }
        }

        /// <summary>
        /// プロパティの使用可能状態変更時の動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            // 同じプロパティが対象の時
            if (e.PropertyID == this.propertyID)
            {
                // スレッド競合回避
                if (this.InvokeRequired)
                {
                    BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                    return;
                }

                // Copies the first NumElements entries of PropDesc into a new list. A NumElements
                // of 0 gives an empty list, and the old list is replaced, not merged.
                List<Int32> availableList = new List<Int32>();
                for (Int32 i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    availableList.Add(e.PropertyDesc.PropDesc[i]);
                }
                this.propertyList.AvailableList = availableList;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 描画
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Nullチェック
            if (this.olc != null)
            {
                // olc paints the background images first, so the caption drawn afterwards lands on
                // top of them.
                olc.OnPaint(this, e);

                SizeF textSize = SizeF.Empty;
                Color drawColor = Color.Black;
                string text = string.Empty;
                // Values 0 and 3 both show the evaluative text, 1 shows the average text and 2 the
                // face text. Any other value leaves text empty, so no caption is drawn.
                switch (this.olc.CurrentValue)
                {
                    case 0:
                        text = StringTable.STR_FLASH_ETTLII_EVALUATIVE;
                        break;
                    case 1:
                        text = StringTable.STR_FLASH_ETTLII_AVERAGE;
                        break;
                    case 2:
                        text = StringTable.STR_FLASH_ETTLII_EVALUATIVE_FACE;
                        break;
                    case 3:
                        text = StringTable.STR_FLASH_ETTLII_EVALUATIVE;
                        break;
                }
                SizeF drawSpace = new SizeF(this.Width - 6, this.Height - 12);
                textSize = e.Graphics.MeasureString(text, textFont);
                // Centres the caption using integer division. Example: a width of 110 and a
                // measured width of 60.7, truncated to 60, give x = 25.
                Point textPoint = new Point((this.Width - (int)textSize.Width) / 2, (this.Height - (int)textSize.Height) / 2);
                // Uses SystemDefault when CurrentCulture.isNotAntiAlias() is true, otherwise
                // AntiAlias; the settings dialog gets the same choice below.
                e.Graphics.TextRenderingHint = CurrentCulture.isNotAntiAlias() ? System.Drawing.Text.TextRenderingHint.SystemDefault : System.Drawing.Text.TextRenderingHint.AntiAlias;
                e.Graphics.DrawString(text, textFont, new SolidBrush(drawColor), textPoint);
            }
        }

        /// <summary>
        /// 設定ダイアログ
        /// </summary>
        public override void showSettingDialog()
        {
            // The using block disposes the dialog once ShowDialog has returned.
            using (SetOlcStrbETTLII olcSetDialog = new SetOlcStrbETTLII())
            {
                olcSetDialog.SetAvailableList(propertyList.AvailableList);
                olcSetDialog.CurrentValue = this.CurrentValue;
                // Left and Top are in the parent's client coordinates, so the parent converts them
                // to screen coordinates and the dialog opens over this control.
                Point ppnt = this.Parent.PointToScreen(new Point(this.Left, this.Top));
                olcSetDialog.Left = ppnt.X;
                olcSetDialog.Top = ppnt.Y;
                olcSetDialog.TextFont = textFont;
                olcSetDialog.TextRendering = CurrentCulture.isNotAntiAlias() ? System.Drawing.Text.TextRenderingHint.SystemDefault : System.Drawing.Text.TextRenderingHint.AntiAlias;
                // ShowDialog is modal, so the comparison below runs only after the dialog closes.
                olcSetDialog.ShowDialog(this.ParentForm);
                // setProperty is called only when the picked value differs from currentValue, so
                // closing without a change sends nothing.
                if (olcSetDialog.CurrentValue != this.currentValue)
                {
                    this.setProperty(this.propertyID, olcSetDialog.CurrentValue);
                }
            }
        }
    }
}
