/*
 * Extends the image button with an on/off state that chooses between two sets of images. Six
 * checked and unchecked images are stored here. update copies the set for the current Checked
 * value into the inherited ImageNormal, ImageMouseOver and ImageFocused, so the base class's
 * status logic and painting work unchanged. Each image setter and the Checked setter call update.
 * When AutoToggle is on, OnClick flips Checked before raising Click. The clicked and disabled
 * images belong to neither set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace CustomControl
{
    /// <summary>
    /// オンオフ状態を持つBitmapButtonクラスです。
    /// 
    /// 方法はまず、
    /// 1. AutoToggle = falseにする
    /// 2. ImageNormalChecked〜, ImageNormalUnChecked〜のいずれかにセット
    /// 3. 必要に応じて、Functionを使って、Checkedにセット
    /// とします。ClickするとAutoToggleによって自動的にOn/Offします。
    /// ユーザ側でON/OFFするには、Functionを使ってセットしてください。
    /// </summary>
    public class BitmapToggleButton : BitmapButton
    {
        /// <summary>
        /// Images for the on and off states. update copies the trio that matches check into the
        /// base properties.
        /// </summary>
        private Image imageNormalChecked = null;
        private Image imageFocusedChecked = null;
        private Image imageMouseOverChecked = null;
        private Image imageNormalUnChecked = null;
        private Image imageFocusedUnChecked = null;
        private Image imageMouseOverUnChecked = null;
        /// <summary>
        /// Starts false, so images assigned before Checked is set fill the base properties from the
        /// unchecked set.
        /// </summary>
        private bool check = false;
        private bool autoToggle = true;


        /// <summary>
        /// [追加プロパティのImageNormal]
        /// </summary>
        [Browsable(false)]
        new public Image ImageNormal
        {
            // Hidden from the designer because update overwrites this with the checked or
            // unchecked image. A value set here directly lasts only until the next update.
            get { return base.ImageNormal; }
            set { base.ImageNormal = value; }
        }
        /// <summary>
        /// [追加プロパティのImageMouseOver]
        /// </summary>
        [Browsable(false)]
        new public Image ImageMouseOver
        {
            get { return base.ImageMouseOver; }
            set { base.ImageMouseOver = value; }
        }
        /// <summary>
        /// [追加プロパティのImageFocused]
        /// </summary>
        [Browsable(false)]
        new public Image ImageFocused
        {
            get { return base.ImageFocused; }
            set { base.ImageFocused = value; }
        }
        /// <summary>
        /// [追加プロパティのImageClicked]
        /// </summary>
        [Browsable(false)]
        new public Image ImageClicked
        {
            // update does not swap this image. While it is null, the pressed state falls back to
            // ImageFocused, which is the focused image of the active set.
            get { return base.ImageClicked; }
            set { base.ImageClicked = value; }
        }

        #region ImageNormalChecked
        /// <summary>
        /// [追加プロパティのImageNormalChecked]
        /// </summary>
        [
                Browsable(true),
                Category("Appearance"),
                Description("トグルON 通常状態のイメージを設定します"),
                RefreshPropertiesAttribute(RefreshProperties.Repaint)
        ]
        public Image ImageNormalChecked
        {
            get { return this.imageNormalChecked; }
            // Calls update with the current state, so the change shows at once if the image
            // belongs to the active set. An image for the inactive set is only stored until
            // Checked changes.
            set { this.imageNormalChecked = value; 
                  update(this.check);}
        }
        #endregion

        #region ImageFocusedChecked
        /// <summary>
        /// [追加プロパティのImageFocusedChecked]
        /// </summary>
        [
                Browsable(true),
                Category("Appearance"),
                Description("トグルON フォーカス状態のイメージを設定します"),
                RefreshPropertiesAttribute(RefreshProperties.Repaint)
        ]
        public Image ImageFocusedChecked
        {
            get { return this.imageFocusedChecked; }
            set { this.imageFocusedChecked = value;
                  update(this.check);
            }
        }
        #endregion

        #region ImageMouseOverChecked
        /// <summary>
        /// [追加プロパティのImageMouseOverChecked]
        /// </summary>
        [
                Browsable(true),
                Category("Appearance"),
                Description("トグルON マウスオーバ状態のイメージを設定します"),
                RefreshPropertiesAttribute(RefreshProperties.Repaint)
        ]
        public Image ImageMouseOverChecked
        {
            get { return this.imageMouseOverChecked; }
            set { this.imageMouseOverChecked = value;
                  update(this.check);
            }
        }
        #endregion

        #region ImageNormalUnChecked
        /// <summary>
        /// [追加プロパティのImageNormalUnChecked]
        /// </summary>
        [
                Browsable(true),
                Category("Appearance"),
                Description("トグルOFF 通常状態のイメージを設定します"),
                RefreshPropertiesAttribute(RefreshProperties.Repaint)
        ]
        public Image ImageNormalUnChecked
        {
            get { return this.imageNormalUnChecked; }
            set { this.imageNormalUnChecked = value;
                  update(this.check);
            }
        }
        #endregion

        #region ImageFocusedUnChecked
        /// <summary>
        /// [追加プロパティのImageFocusedUnChecked]
        /// </summary>
        [
                Browsable(true),
                Category("Appearance"),
                Description("トグルOFF フォーカス状態のイメージを設定します"),
                RefreshPropertiesAttribute(RefreshProperties.Repaint)
        ]
        public Image ImageFocusedUnChecked
        {
            get { return this.imageFocusedUnChecked; }
            set { this.imageFocusedUnChecked = value;
                  update(this.check);
            }
        }
        #endregion

        #region ImageMouseOverUnChecked
        /// <summary>
        /// [追加プロパティのImageMouseOverUnChecked]
        /// </summary>
        [
                Browsable(true),
                Category("Appearance"),
                Description("トグルOFF マウスオーバ状態のイメージを設定します"),
                RefreshPropertiesAttribute(RefreshProperties.Repaint)
        ]
        public Image ImageMouseOverUnChecked
        {
            get { return this.imageMouseOverUnChecked; }
            set { this.imageMouseOverUnChecked = value;
                  update(this.check);
            }
        }
        #endregion

        #region Checked
        /// <summary>
        /// [追加プロパティのChecked]
        /// </summary>
        [
                Browsable(true),
                Category("Appearance"),
                Description("トグル状態設定します"),
                RefreshPropertiesAttribute(RefreshProperties.Repaint)
        ]
        public bool Checked
        {
            get { return this.check; }
            set { 
                // Runs update even when the value has not changed, which recopies the images and
                // repaints.
                this.check = value;
                update(value);
            }
        }
        #endregion

        #region AutoToggle
        /// <summary>
        /// [追加プロパティのAutoToggle]
        /// イベント発生直前に切り替えるので、
        /// 切り替え中に色を変えることが出来ないので注意
        /// </summary>
        [
                Browsable(true),
                Category("Appearance"),
                Description("トグルを自動的にOn/Offさせます"),
                RefreshPropertiesAttribute(RefreshProperties.Repaint)
        ]
        public bool AutoToggle
        {
            // Defaults to true, so a click toggles unless a caller turns this off.
            get { return this.autoToggle; }
            set { this.autoToggle = value; }
        }
        #endregion

        private void update(bool ch)
        {
            if(ch)
            {
                // The active set is copied even when an image is null. This clears the base image
                // for that status and lets GetCurrentImage fall back to ImageNormal.
                this.ImageNormal = this.ImageNormalChecked;
                this.ImageMouseOver = this.ImageMouseOverChecked;
                this.ImageFocused = this.ImageFocusedChecked;
            }
            else
            {
                this.ImageNormal = this.ImageNormalUnChecked;
                this.ImageMouseOver = this.ImageMouseOverUnChecked;
                this.ImageFocused = this.ImageFocusedUnChecked;
            }

            // Invalidate only schedules a repaint. OnClick forces an immediate one with Refresh.
            this.Invalidate();
        }

        protected override void OnClick(EventArgs e)
        {
            // Toggling before base.OnClick means Click handlers read the new Checked value.
            // Refresh paints the new state before those handlers run.
            if (this.autoToggle)
            {
                this.Checked = !this.Checked;
                this.Refresh();
            }
            base.OnClick(e);
        }
    }
}
