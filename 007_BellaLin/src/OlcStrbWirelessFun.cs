/*
 * Draws a 107 by 21 control showing a background image from an OLCWindow and a centred caption
 * looked up in labels by the current value, for values 0 to 8. Initialize fills labels, registers
 * images for each row, and picks, once, the largest regular font from 12 down to 6 points that
 * fits the longest label. Property events are moved onto the UI thread and stored in olc and
 * propertyList before a repaint. StroboSetting2 changes the caption for value 0 and is passed to
 * the modal settings dialog, whose changed value is sent with setProperty.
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
    class OlcStrbWirelessFun : OlcStrbItem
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
        /// Caption font picked once in Initialize and used by OnPaint for every value.
        /// </summary>
        private Font textFont = null;

        private const int textX = 3;

        private const int textY = 2;

        /// <summary>
        /// ストロボ設定2の仕様かどうか
        /// (有効時は値0の表示を"OFF"にする)
        /// </summary>
        private bool stroboSetting2 = false;
        /// <summary>
        /// Write-only property. Setting true replaces the label for value 0 with "OFF"; Remove
        /// comes first because Dictionary.Add throws on an existing key. Setting false leaves
        /// labels as they are, so once set, value 0 keeps showing "OFF".
        /// </summary>
        public bool StroboSetting2
        {
            set
            {
                stroboSetting2 = value;
                // The font was sized in the constructor, before this setter can run, so "OFF" is
                // never part of that measurement.
                if (stroboSetting2)
                {
                    labels.Remove(0);
                    labels.Add(0, "OFF");
                }
            }

        }
        /// <summary>
        /// Caption for each value, with keys 0 to 8. OnPaint indexes it directly with
        /// olc.CurrentValue, and its key set also drives which rows get images in Initialize.
        /// </summary>
        private Dictionary<Int32, string> labels;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OlcStrbWirelessFun()
        {
            Initialize();
        }

        /// <summary>
        /// 初期化関数
        /// </summary>
        private void Initialize()
        {
            // Size is set before setOlcSize and the text-area calculation read it.
            this.Size = new Size(107, 21);
            this.propertyList = new PropertyList<Int32>();
            this.olc = new OLCWindow<Int32>();
            this.StatusChanged += new EventHandler(this.olc.StatusChanged);
            this.olc.addChildLocation(new Point(0, 0));
            this.olc.setOlcSize(this.Size);

            OLCItem.ItemStatus    normal      = OLCItem.ItemStatus.Normal;
            OLCItem.ItemStatus    mouseOver   = OLCItem.ItemStatus.MouseOver;
            OLCItem.ItemStatus    focused     = OLCItem.ItemStatus.Focused;
            OLCItem.ItemStatus    disable     = OLCItem.ItemStatus.Disable;

            // Only keys 0 and 1 have text; keys 2 to 8 hold empty strings, so those values draw no
            // visible caption.
            labels = new Dictionary<int, string>();
            labels.Add(0, StringTable.STR_WIRELESS_FUNCTION_DISABLE);
            labels.Add(1, StringTable.STR_WIRELESS_FUNCTION_ENABLE);
            labels.Add(2, "");
            labels.Add(3, "");
            labels.Add(4, "");
            labels.Add(5, "");
            labels.Add(6, "");
            labels.Add(7, "");
            labels.Add(8, "");

            SizeF textSize = SizeF.Empty;
            string sizeString = string.Empty;

            // For every key from 0 to 8, registers the combo images under that row index, with
            // focused reusing the R image. It also keeps the label with the most characters as the
            // sizing text; since rows 2 to 8 are empty, that is the longer of the two function
            // labels.
            foreach (Int32 rowIndex in labels.Keys)
            {
                olc.add(this, normal,     rowIndex, new KeyValuePair<Int32,Image>(0, StroboResource.EU_WIRELESS_COMBO_N ));
                olc.add(this, mouseOver,  rowIndex, new KeyValuePair<Int32,Image>(0, StroboResource.EU_WIRELESS_COMBO_R));
                olc.add(this, focused,    rowIndex, new KeyValuePair<Int32,Image>(0, StroboResource.EU_WIRELESS_COMBO_R ));
                olc.add(this, disable,    rowIndex, new KeyValuePair<Int32,Image>(0, StroboResource.EU_WIRELESS_COMBO_D ));

                if (sizeString.Length < labels[rowIndex].Length)
                {
                    sizeString = labels[rowIndex];
                }
            }

            // Rows 2 to 8 then get a second round of add calls, each with its own image set, after
            // the combo images from the loop; focused again reuses each set's R image.
            Int32 rowInd = 2;
            olc.add(this, normal, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_EXT_IN_N));
            olc.add(this, mouseOver, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_EXT_IN_R));
            olc.add(this, focused, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_EXT_IN_R));
            olc.add(this, disable, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_EXT_IN_D));

            rowInd = 3;
            olc.add(this, normal, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_EXT_N));
            olc.add(this, mouseOver, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_EXT_R));
            olc.add(this, focused, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_EXT_R));
            olc.add(this, disable, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_EXT_D));

            rowInd = 4;
            olc.add(this, normal, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_ABC_N));
            olc.add(this, mouseOver, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_ABC_R));
            olc.add(this, focused, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_ABC_R));
            olc.add(this, disable, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_ABC_D));

            rowInd = 5;
            olc.add(this, normal, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_EXT_AND_IN_N));
            olc.add(this, mouseOver, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_EXT_AND_IN_R));
            olc.add(this, focused, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_EXT_AND_IN_R));
            olc.add(this, disable, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_EXT_AND_IN_D));


            rowInd = 6;
            olc.add(this, normal, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_ABC_IN_N));
            olc.add(this, mouseOver, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_ABC_IN_R));
            olc.add(this, focused, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_ABC_IN_R));
            olc.add(this, disable, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_ABC_IN_D));


            rowInd = 7;
            olc.add(this, normal, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_Optical_pulse_N));
            olc.add(this, mouseOver, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_Optical_pulse_R));
            olc.add(this, focused, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_Optical_pulse_R));
            olc.add(this, disable, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_Optical_pulse_D));


            rowInd = 8;
            olc.add(this, normal, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_Radio_transmission_N));
            olc.add(this, mouseOver, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_Radio_transmission_R));
            olc.add(this, focused, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_Radio_transmission_R));
            olc.add(this, disable, rowInd, new KeyValuePair<Int32, Image>(0, StroboResource.EU_WIRELESS_Radio_transmission_D));


            // The fit area is Width-6 by Height-4, which is 101 by 17 pixels for this control.
            SizeF drawSpace = new SizeF(this.Width - 6, this.Height - 4);
            Graphics g = this.CreateGraphics();
            // Tries regular sizes 12 down to 6 and keeps the first whose measured text fits
            // strictly inside that area; if none fits, textFont ends at 6 points.
            for (Int32 i = 12; 5 < i; i--)
            {
                textFont = new Font(Control.DefaultFont.FontFamily, i);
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
                    // When called from another thread, the handler reposts itself to the UI thread
                    // with the same arguments and returns.
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }

                // e.Data must be a boxed Int32; OnPaint later uses the stored value as a key into
                // labels.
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

                // Replaces the available list with the first NumElements entries of PropDesc; zero
                // elements give an empty list.
                List<Int32> availableList = new List<int>();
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
                // Images are painted first, so the caption drawn below lands on top of them.
                olc.OnPaint(this, e);

                SizeF textSize = SizeF.Empty;
                Color drawColor = Color.Black;
                // CurrentValue must be a key of labels (0 to 8); the Dictionary indexer throws
                // KeyNotFoundException for any other value.
                string text = labels[this.olc.CurrentValue];

                SizeF drawSpace = new SizeF(this.Width - 6, this.Height - 4);
                textSize = e.Graphics.MeasureString(text, textFont);
                // Centres the caption using integer division. Example: width 107 and a measured
                // text width of 41.5, truncated to 41, give x = 33; height 21 and a text height of
                // 15 give y = 3.
                Point textPoint = new Point((this.Width - (int)textSize.Width) / 2, (this.Height - (int)textSize.Height) / 2);
                // Uses SystemDefault rendering when CurrentCulture.isNotAntiAlias() is true,
                // otherwise AntiAlias.
                e.Graphics.TextRenderingHint = CurrentCulture.isNotAntiAlias() ? System.Drawing.Text.TextRenderingHint.SystemDefault : System.Drawing.Text.TextRenderingHint.AntiAlias;
                e.Graphics.DrawString(text, textFont, new SolidBrush(drawColor), textPoint);
            }
        }
        /// <summary>
        /// Passes mouse-down events on to the base OnMouseDown.
        /// </summary>
        public void OlcStrbFiring_MouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        /// <summary>
        /// 設定ダイアログ
        /// </summary>
        public override void showSettingDialog()
        {
            // No dialog opens while cameraController is null.
            if (this.cameraController != null)
            {
                // The dialog receives stroboSetting2 through its constructor, and the using block
                // disposes the dialog after it closes.
                using (SetOlcStrbWirelessFunc olcSetDialog = new SetOlcStrbWirelessFunc(stroboSetting2))
                {
                    olcSetDialog.SetAvailableList(propertyList.AvailableList);
                    olcSetDialog.CurrentValue = this.CurrentValue;
                    // The parent converts this control's parent-relative Left and Top to screen
                    // coordinates, so the dialog opens at the control's position.
                    Point ppnt = this.Parent.PointToScreen(new Point(this.Left, this.Top));
                    olcSetDialog.Left = ppnt.X;
                    olcSetDialog.Top = ppnt.Y;
                    olcSetDialog.ShowDialog(this.ParentForm);
                    // ShowDialog is modal, so this check runs after the dialog closes; only a
                    // value different from currentValue is sent with setProperty.
                    if (olcSetDialog.CurrentValue != this.currentValue)
                    {
                        this.setProperty(this.propertyID, olcSetDialog.CurrentValue);
                    }
                }
            }
        }
    }
}
