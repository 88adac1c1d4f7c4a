/*
 * Base for owner-drawn controls that step through a set of values. Arrow keys and the mouse wheel
 * call prev, next, first and last, each only when the matching can-method returns true, and
 * subclasses override both sets. A Status value tracks normal, hover, focus and disabled, and on
 * each set it raises StatusChanged and repaints. Static fields shared by every instance hold the
 * focused item and four navigation buttons. updateButton runs on focus changes and after moves,
 * and it enables those buttons from the focused item's can-methods. Action listeners are handled
 * by a wrapped ActionSource.
 */
using System;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// OLC機能をもつオーナードローコントロールの基底クラスです。
    /// </summary>
    [System.ComponentModel.DesignerCategory("")]
    public class OLCItem : UserControl, IActionSource
    {
        /// <summary>
        /// このコントロールが保持する状態。
        /// </summary>
        public enum ItemStatus
        {
            /// <summary>
            /// 通常の状態。
            /// </summary>
            Normal,

            /// <summary>
            /// フォーカスが当たっている状態。
            /// </summary>
            Focused,

            /// <summary>
            /// カーソルが乗っている状態。
            /// </summary>
            MouseOver,

            /// <summary>
            /// 使用できない状態。
            /// </summary>
            Disable,
        }

        /// <summary>
        /// When true, prev returns at once, hover and clicks do not change Status, and updateButton
        /// disables all four buttons.
        /// </summary>
        protected bool isReadOnly;
        private ItemStatus status;
        /// <summary>
        /// このコントロールが保持する状態を取得・設定します。
        /// </summary>
        public ItemStatus Status
        {
            get { return status; }
            set
            {
                // StatusChanged fires and the control repaints on every set, even when the value
                // does not change.
                status = value;
                if (StatusChanged != null) StatusChanged(this, new EventArgs());
                Invalidate();
            }
        }

        /// <summary>
        /// Hides Control.Enabled with new, so only code holding this type or a subclass gets the
        /// Status update; a set through a Control reference changes base.Enabled alone. Disabling
        /// forces Disable, and re-enabling returns to Normal only from Disable.
        /// </summary>
        public new bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                base.Enabled = value;
                if (!value)
                    Status = ItemStatus.Disable;
                else if (Status == ItemStatus.Disable)
                    Status = ItemStatus.Normal;
            }
        }

        /// <summary>
        /// 状態が変化した時に発生するイベント。
        /// </summary>
        public event EventHandler StatusChanged;

        /// <summary>
        /// マウスホイールの回転方向が逆かどうかを判断します。
        /// </summary>
        protected bool mouseWheelReverse;

        /// <summary>
        /// Created on the first Blink set and reused afterwards.
        /// </summary>
        private Timer blinkTimer;
        private bool bBlink;

        /// <summary>
        /// 点滅用タイマーのタイマーイベント。
        /// </summary>
        public event EventHandler BlinkTimerEventHandler;

        /// <summary>
        /// OLCItemのインスタンスを初期化します。
        /// </summary>
        public OLCItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 選択されている（フォーカスを持つ）コントロールを取得・設定します。
        /// </summary>
        public static Control SelectedCtrl
        {
            get { return ctrlSelected; }
            set { ctrlSelected = value; }
        }

        /// <summary>
        /// 「先頭へ」ボタンのコントロールを取得・設定します。
        /// </summary>
        public static CustomControl.BitmapControl FirstCtrl
        {
            get { return ctrlFirst; }
            set { ctrlFirst = value; }
        }

        /// <summary>
        /// 「最後へ」ボタンのコントロールを取得・設定します。
        /// </summary>
        public static CustomControl.BitmapControl LastCtrl
        {
            get { return ctrlLast; }
            set { ctrlLast = value; }
        }

        /// <summary>
        /// 「一つ次へ」ボタンのコントロールを取得・設定します。
        /// </summary>
        public static CustomControl.BitmapControl NextCtrl
        {
            get { return ctrlNext; }
            set { ctrlNext = value; }
        }

        /// <summary>
        /// 「一つ前へ」ボタンのコントロールを取得・設定します。
        /// </summary>
        public static CustomControl.BitmapControl PrevCtrl
        {
            get { return ctrlPrev; }
            set { ctrlPrev = value; }
        }

        /// <summary>
        /// Static: one selected control and one set of buttons are shared by all instances of every
        /// subclass.
        /// </summary>
        private static Control ctrlSelected;
        private static CustomControl.BitmapControl ctrlFirst;
        private static CustomControl.BitmapControl ctrlLast;
        private static CustomControl.BitmapControl ctrlNext;
        private static CustomControl.BitmapControl ctrlPrev;

        public bool Blink
        {
            get { return bBlink; }
            set
            {
                bBlink = value;
                if (blinkTimer == null)
                {
                    // A Windows Forms timer, so Tick runs on the UI thread every 250 ms while
                    // Blink is true; setting Blink to false stops it but keeps the timer.
                    blinkTimer = new Timer();
                    blinkTimer.Interval = 250;
                    blinkTimer.Tick += new EventHandler(blinkTimer_Tick);
                }
                if (bBlink)
                    blinkTimer.Start();
                else
                    blinkTimer.Stop();
            }
        }

        private void blinkTimer_Tick(object sender, EventArgs e)
        {
            // Forwards the tick with the timer as sender.
            if (BlinkTimerEventHandler != null)
                BlinkTimerEventHandler(sender, e);
        }

        /// <summary>
        /// 方向キーのキー操作を行います。
        /// </summary>
        /// <param name="keyData">処理するキー。</param>
        /// <returns>方向キーを処理した場合は<c>true</c>、それ以外は基底クラスの処理結果。</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // KeyCode masks off modifier bits, so Shift+Left also counts as Left.
            if ((keyData & Keys.KeyCode) == Keys.Left)
            {
                if (canPrev())
                    prev();
                // Returns true even when no move is possible, so the arrow key is consumed and
                // never moves focus to another control.
                return true;
            }
            if ((keyData & Keys.KeyCode) == Keys.Right)
            {
                if (canNext())
                    next();
                return true;
            }
            if ((keyData & Keys.KeyCode) == Keys.Down)
            {
                if (canFirst())
                    first();
                return true;
            }
            if ((keyData & Keys.KeyCode) == Keys.Up)
            {
                if (canLast())
                    last();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// 左矢印のキー操作を行います。
        /// </summary>
        public virtual void prev()
        {
            // The base implementation moves nothing; it only refreshes the navigation buttons
            // unless read-only.
            if (isReadOnly)
                return;
            updateButton();
        }

        /// <summary>
        /// 右矢印のキー操作を行います。
        /// </summary>
        public virtual void next()
        {
        }

        /// <summary>
        /// 下矢印のキー操作を行います。
        /// </summary>
        public virtual void first()
        {
        }

        /// <summary>
        /// 上矢印のキー操作を行います。
        /// </summary>
        public virtual void last()
        {
        }

        /// <summary>
        /// 左矢印にて移動できるかどうか判定します。
        /// </summary>
        /// <returns><c>true</c> 移動可。<c>false</c> 移動不可。</returns>
        public virtual bool canPrev()
        {
            // All four base can-methods return false, so a subclass that overrides none of them
            // keeps every navigation button disabled and ignores arrows and wheel.
            return false;
        }

        /// <summary>
        /// 右矢印にて移動できるかどうか判定します。
        /// </summary>
        /// <returns><c>true</c> 移動可。<c>false</c> 移動不可。</returns>
        public virtual bool canNext()
        {
            return false;
        }

        /// <summary>
        /// 下矢印にて移動できるかどうか判定します。
        /// </summary>
        /// <returns><c>true</c> 移動可。<c>false</c> 移動不可。</returns>
        public virtual bool canFirst()
        {
            return false;
        }

        /// <summary>
        /// 上矢印にて移動できるかどうか判定します。
        /// </summary>
        /// <returns><c>true</c> 移動可。<c>false</c> 移動不可。</returns>
        public virtual bool canLast()
        {
            return false;
        }

        /// <summary>
        /// Called on every click; empty here, so a plain item opens nothing.
        /// </summary>
        public virtual void showSettingDialog()
        {
        }

        /// <summary>
        /// 矢印ボタンのイメージを更新します。
        /// </summary>
        public void updateButton()
        {
            // With no selected control every button is disabled; when another control is selected
            // this call changes nothing, so only the focused item drives the buttons. Each button
            // is null-checked because any of them may be unassigned.
            if (ctrlSelected == null)
            {
                if (ctrlFirst != null)
                    ctrlFirst.Enabled = false;
                if (ctrlLast != null)
                    ctrlLast.Enabled = false;
                if (ctrlNext != null)
                    ctrlNext.Enabled = false;
                if (ctrlPrev != null)
                    ctrlPrev.Enabled = false;
            }
            else if (this == ctrlSelected)
            {
                if (isReadOnly)
                {
                    if (ctrlFirst != null)
                        ctrlFirst.Enabled = false;
                    if (ctrlLast != null)
                        ctrlLast.Enabled = false;
                    if (ctrlNext != null)
                        ctrlNext.Enabled = false;
                    if (ctrlPrev != null)
                        ctrlPrev.Enabled = false;
                }
                else
                {
                    // Each button mirrors one can-method of this item, so they must be refreshed
                    // after every move that can change the position.
                    if (ctrlPrev != null)
                        ctrlPrev.Enabled = this.canPrev();
                    if (ctrlNext != null)
                        ctrlNext.Enabled = this.canNext();
                    if (ctrlFirst != null)
                        ctrlFirst.Enabled = this.canFirst();
                    if (ctrlLast != null)
                        ctrlLast.Enabled = this.canLast();
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Disable and Focused are left alone, so a press on a disabled item keeps it disabled.
            if (this.Status == ItemStatus.Normal || this.Status == ItemStatus.MouseOver)
            {
                if (!isReadOnly)
                    this.Status = ItemStatus.Focused;
            }

            // A right press raises MouseClick here, at press time, only when the base raises none
            // at release, as it does with StandardClick.
            if (e.Button == MouseButtons.Right && !GetStyle(ControlStyles.StandardClick))
                this.OnMouseClick(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Hover only lifts Normal; a focused item stays Focused under the cursor.
            if (this.Status == ItemStatus.Normal && !isReadOnly)
                this.Status = ItemStatus.MouseOver;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Only MouseOver falls back, so leaving a focused item keeps its focus look.
            if (this.Status == ItemStatus.MouseOver)
                this.Status = ItemStatus.Normal;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            // The base handler runs first, so wheel events are still raised even when stepping is
            // turned off by the setting.
            if (AppSettings.Default.MouseWheelInhibit)
                return;

            // ^ binds looser than >, so this is (Delta > 0) XOR reverse. Example: Delta 120 with
            // mouseWheelReverse false steps next; with true it steps prev. A zero Delta goes to
            // prev when not reversed.
            if (e.Delta > 0 ^ mouseWheelReverse)
            {
                if (this.canNext())
                    this.next();
            }
            else
            {
                if (this.canPrev())
                    this.prev();
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Each click opens the item's setting dialog through the overridable hook.
            showSettingDialog();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Enabled here is the hiding property above, which reads base.Enabled.
            if (Enabled)
                this.Status = ItemStatus.Focused;
            #region Macro Key
            // SelectedCtrl must be set before updateButton, which only acts when this equals the
            // selected control.
            SelectedCtrl = this;
            updateButton();
            #endregion
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            if (Enabled)
                this.Status = ItemStatus.Normal;

            #region Macro Key
            // Clearing the selection first makes updateButton disable all four buttons.
            SelectedCtrl = null;
            updateButton();
            #endregion
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Releases the container built in InitializeComponent before the base control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Each instance owns its own ActionSource; the three methods below only forward to it.
        /// </summary>
        private ActionSource actionSource = new ActionSource();

        public void addActionListener(IActionListener listener)
        {
            actionSource.addActionListener(listener);
        }

        public void setActionCommand(string command)
        {
            actionSource.setActionCommand(command);
        }

        public void fireEvent(object arg)
        {
            actionSource.fireEvent(arg);
        }
    }
}
