/*
 * Wraps a drop-down-list ComboBox in a UserControl that tracks a numeric choice, draws its own
 * focus and mouse-over borders, and raises ValueChanged, ValuePreview and FocusChanged events. The
 * Value setter moves the combo's SelectedIndex, and the IsUpdateIndexOnly flag keeps that
 * programmatic move from raising ValueChanged. A KeyUp or DropDown on the combo clears the flag,
 * so later index changes count as user edits. Mouse and focus events from the child combo are
 * forwarded to the control's own overrides, so border drawing follows the combo. Left and Right
 * keys step the value without going through the combo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BellaLin
{
    /**
     * <summary>Ex MonoDescから使用する場合はこちらを使用</summary>
     */
    public partial class PSExMonoDescPicker : UserControl
    {
        /// <summary>
        /// Set on the first OnGotFocus and cleared in OnLostFocus; it also stops the saved
        /// background colour being overwritten by repeated focus calls.
        /// </summary>
        private bool drawFocus = false; // focus drawing
        private Bitmap pointF = null;   // pointer 
        private Bitmap pointR = null;   // pointer 
        // Values
        private uint valueN = 0;
        /// <summary>
        /// Last picked value. 0x7FFFFFFF marks it as "use valueN" in ClickedValue, and 0 is written
        /// on mouse up and mouse leave.
        /// </summary>
        private uint valueF = 0;
        /// <summary>
        /// Cleared on mouse leave and copied into valueF on mouse down only when nonzero.
        /// </summary>
        private uint valueR = 0;
        // Tab行ったり来たりするのためのフラグ
        private bool IsTabOnEvent = false;

        /** <summary>値が変化したときの処理</summary> */
        public event EventHandler ValueChanged = null;
        /** <summary>値が一時的に変化したときの処理</summary> */
        public event EventHandler ValuePreview = null;
        /** <summary>フォーカスが変わったときの処理</summary> */
        public event EventHandler FocusChanged = null;

        /** <summary>コントロールにマウスが乗っているかどうか</summary> */
        public bool IsMouseOver
        {
            get { return (drawMouseOver); }
        }

        #region / / / Private Methods / / /

        /// <summary>
        /// Backing store for the overridden Text property, so the base Control text is not set by
        /// it.
        /// </summary>
        private string text = null;
        private bool drawMouseOver = false;
        Color oldColor = Color.Empty;
        /// <summary>
        /// Starts true, so the first index change is treated as programmatic and raises no
        /// ValueChanged.
        /// </summary>
        private bool IsUpdateIndexOnly = true;

        #endregion

        #region / / / Control Events / / /
        public PSExMonoDescPicker()
        {
            InitializeComponent();
            // Must follow InitializeComponent because it reconfigures comboBox1, which only exists
            // after that call.
            comboBoxSetting();
        }

        public override string ToString()
        {
            // Joins the caption with the visible item text, e.g. "Mode,Auto".
            return Text + "," + comboBox1.Text;
        }

        public void AddRange(object[] items)
        {
            comboBox1.Items.AddRange(items);
        }

        #endregion

        #region / / / Properties / / /

        /** <summary>マウスオーバーポインタ画像</summary> */
        [Browsable(true), Category("Appearance"), Description("マウスオーバーのポイントの画像を設定します"),
        RefreshPropertiesAttribute(RefreshProperties.Repaint)]
        public Bitmap PointMouseOver
        {
            get { return (pointR); }
            set { pointR = value; }
        }

        /** <summary>クリックポインタ画像</summary> */
        [Browsable(true), Category("Appearance"), Description("クリックされたときのポイントの画像を設定します"),
        RefreshPropertiesAttribute(RefreshProperties.Repaint)]
        public Bitmap PointClick
        {
            get { return (pointF); }
            set { pointF = value; }
        }

        /** <summary>値</summary> */
        [Browsable(true), Category("Appearance"), Description("値を設定します"), 
        RefreshPropertiesAttribute(RefreshProperties.Repaint)]
        public uint Value
        {
            get { return (valueN); }
            set
            {
                try
                {
                    if (comboBox1.Items.Count != 0)
                    {
                        // SelectedIndex -1 means nothing is shown yet, so the index is written
                        // even when the value matches.
                        if (comboBox1.SelectedIndex != (int)value || comboBox1.SelectedIndex == -1)
                        {
                            IsUpdateIndexOnly = true;
                            // An index at or beyond Items.Count throws here before valueN is
                            // assigned, so the catch leaves valueN unchanged.
                            comboBox1.SelectedIndex = (int)value;
                        }
                    }
                    // Runs even with an empty list, so the value is kept and only the combo stays
                    // unsynchronised.
                    valueN = value;
                }
                catch
                {
                    Console.WriteLine("### NG ##");
                }
            }
        }

        /** <summary>初期値</summary> */
        public uint DefaultValue
        {
            get { return (0); }
        }

        /** <summary>値</summary> */
        [Browsable(true), Category("Appearance"), Description("テキスト"), 
        RefreshPropertiesAttribute(RefreshProperties.Repaint)]
        public override string Text
        {
            get { return (text); }
            set { text = value; }
        }

        /** <summary>クリック値</summary> */
        [Browsable(false)]
        public uint ClickedValue
        {
            get
            {
                // After a Left or Right key valueF holds 0x7FFFFFFF, so the stepped valueN is
                // returned; otherwise valueF is returned as is, including 0 after a mouse up.
                if (valueF == 0x7fffffff) return (valueN);
                return (valueF);
            }
        }
        #endregion

        #region / / / Methods / / /

        private void comboBoxSetting()
        {
            // ドロップダウンリスト文字縦位置
            this.comboBox1.DrawMode = DrawMode.OwnerDrawFixed;
            // Fixed 15-pixel rows; DrawItem centres the text vertically within this height.
            this.comboBox1.ItemHeight = 15;
            this.comboBox1.DrawItem += new DrawItemEventHandler(comboBox1_DrawItem);
        }

        private void comboBox1_DrawItem(object sender, DrawItemEventArgs e)
        {
            // 背景の描画
            e.DrawBackground();
            ComboBox comboBox = (ComboBox)sender;

            // アイテムごとにItemStringが違うので、一応分岐
            string itemString = (e.Index > -1) ? comboBox.Items[e.Index].ToString() : comboBox.Text;

            Brush brush = new SolidBrush(e.ForeColor);

            // ItemStringの描画位置を算出
            float itemStringX = e.Bounds.X;
            // Centres the text vertically, e.g. bounds Y=0, Height=15 and text height 12 give Y =
            // 0 + (15 - 12) / 2 = 1.5.
            float itemStringY = e.Bounds.Y + (e.Bounds.Height - e.Graphics.MeasureString(
                        itemString, comboBox.Font).Height) / 2;
            // ItemStringの描画
            e.Graphics.DrawString(itemString, comboBox.Font, brush, itemStringX, itemStringY);
            brush.Dispose();
            // フォーカスされているアイテムの描画
            e.DrawFocusRectangle();
        }

        /**
        * <summary>描画</summary>
        */
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            if (drawFocus == true)
            {
                using (Pen pen = new Pen(Color.FromArgb(133, 102, 47), 2.0f))
                {
                    Rectangle rc = this.ClientRectangle;
                    pe.Graphics.DrawRectangle(pen, rc);
                }
            }
            // Drawn after the focus border on the same rectangle, so the lighter mouse-over frame
            // covers it when both flags are set.
            if (drawMouseOver == true)
            {
                using (Pen pen = new Pen(Color.FromArgb(220, 175, 70), 2.0f))
                {
                    Rectangle rc = this.ClientRectangle;
                    pe.Graphics.DrawRectangle(pen, rc);
                }
            }
        }

        /**
        * <summary>マウスが乗ったときの処理</summary>
        */
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Does not invalidate; the border appears on the next OnMouseMove repaint.
            drawMouseOver = true;
        }

        /**
        * <summary>マウスが離れたときの処理</summary>
        */
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            drawMouseOver = false;

            valueR = 0;
            valueF = 0;
            // Previewers are told after valueF is reset, so they see the hover preview cleared.
            if (ValuePreview != null) ValuePreview(this, EventArgs.Empty);
            this.Invalidate();
        }

        /**
        * <summary>クリック時の処理</summary>
        */
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (valueR != 0) valueF = valueR;

            // Treats a click as gaining focus, so the border and black background show even when
            // no Enter event arrives.
            OnGotFocus(EventArgs.Empty);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // After a release ClickedValue reports 0 until a key press sets the sentinel again.
            valueF = 0;
        }

        /**
        * <summary>ドラッグ時の処理</summary>
        */
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Raised on every move, with a repaint, so listeners can track hover feedback
            // continuously.
            if (ValuePreview != null) ValuePreview(this, EventArgs.Empty);
            this.Invalidate();
        }

        /**
        * <summary>フォーカスを得たときの処理</summary>
        */
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // The guard keeps the original colour: a second call would otherwise save Black as
            // oldColor and the colour could never be restored.
            if (drawFocus == false)
            {
                // set flag
                drawFocus = true;
                // 色保存
                oldColor = this.BackColor;
                // 背景色：黒に
                this.BackColor = Color.Black;
                // イベント呼出
                if (FocusChanged != null) FocusChanged(this, EventArgs.Empty);
                // redraw
                this.Invalidate();
            }
        }

        /**
        * <summary>フォーカスを失ったときの処理</summary>
        */
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            drawFocus = false;
            // 色戻す
            if (oldColor != Color.Empty)
            {
                this.BackColor = oldColor;
                oldColor = Color.Empty;
            }
            // redraw
            this.Invalidate();
        }

        /**
        * <summary>キーが押されたときの処理：対応していない様子</summary>
        */
        protected override void OnKeyDown(KeyEventArgs e)
        {
        }

        /**
        * <summary>特殊キーが押されたときの処理：左右キーで選択</summary>
        */
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Lfet
            if ((keyData & Keys.KeyCode) == Keys.Left)
            {
                // value changed?
                if (ValueChanged != null)
                {
                    // calc
                    if (valueN > DefaultValue)
                    {
                        // copy value
                        valueF = valueN -= 1;
                        // event
                        ValueChanged(this, EventArgs.Empty);
                    }
                }
                // The key is always consumed, even with no handler or at the lower bound, and the
                // sentinel makes ClickedValue fall back to valueN.
                valueF = 0x7FFFFFFF;
                return (true);
            }
            // Right
            if ((keyData & Keys.KeyCode) == Keys.Right)
            {
                // value changed?
                if (ValueChanged != null)
                {
                    // calc
                    if (valueN + 1 <= 4)
                    {
                        // copy value
                        valueF = valueN += 1;
                        // event
                        ValueChanged(this, EventArgs.Empty);
                    }
                }
                valueF = 0x7FFFFFFF;
                return (true);
            }

            if ((keyData & Keys.KeyCode) == Keys.Tab)
            {
                // Marks that focus is moving by Tab so the next mouse-leave from the combo is
                // ignored; the key is still passed to the base for normal tab navigation.
                IsTabOnEvent = true;
            }

            return (base.ProcessDialogKey(keyData));
        }

        #endregion

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is compared with the uint valueN after both are widened, so -1 never
            // matches and always enters the branch.
            if (ValueChanged != null && comboBox1.SelectedIndex != valueN)
            {
                valueF = (uint)comboBox1.SelectedIndex;

                if (IsUpdateIndexOnly)
                {
                    // Consumes the programmatic change once; the next index change raises
                    // ValueChanged unless the Value setter sets the flag again.
                    IsUpdateIndexOnly = false;
                    return;
                }

                ValueChanged(this, EventArgs.Empty);
            }
        }

        private void comboBox1_KeyUp(object sender, KeyEventArgs e)
        {
            // A key release on the combo marks the following index changes as user input.
            IsUpdateIndexOnly = false;
        }

        private void comboBox1_DropDown(object sender, EventArgs e)
        {
            IsUpdateIndexOnly = false;
        }

        private void comboBox1_MouseEnter(object sender, EventArgs e)
        {
            OnMouseEnter(EventArgs.Empty);
        }

        private void comboBox1_MouseLeave(object sender, EventArgs e)
        {
            // Skips one leave that follows a Tab, then resets the flag so later leaves are handled
            // normally.
            if (!IsTabOnEvent)
            {
                OnMouseLeave(EventArgs.Empty);
            }
            IsTabOnEvent = false;
        }

        private void comboBox1_MouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(e);
        }

        private void comboBox1_Enter(object sender, EventArgs e)
        {
            // Routes the child's Enter into the guarded OnGotFocus so the border and FocusChanged
            // fire once per focus.
            OnGotFocus(EventArgs.Empty);
        }

        private void comboBox1_Leave(object sender, EventArgs e)
        {
            OnLostFocus(EventArgs.Empty);
        }
    }
}
