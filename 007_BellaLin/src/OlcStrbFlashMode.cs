/*
 * Shows the current flash mode of an OlcStrbItem as an image drawn by a child OLCWindow, and opens
 * a dialog to change it. Initialize sizes the control, sets five child drawing positions and
 * registers four images per flash mode value. These cover the normal, mouse-over, focused and
 * disabled states, for values 0–6, 8 and 9. updateValue and updateList keep the current value and
 * the allowed list in step with the camera, moving each call to the UI thread first. OnPaint hands
 * drawing to the child window. showSettingDialog opens a dialog seeded from this state and sends a
 * new value only when it changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// フラッシュモード用オンライン連動コントロール
    /// </summary>
    class OlcStrbFlashMode : OlcStrbItem
    {
        /// <summary>
        /// 子ＯＬＣ
        /// </summary>
        OLCWindow<Int32> olc;

        /// <summary>
        /// フラッシュプロパティリスト
        /// </summary>
        PropertyList<Int32> propertyList;

        /// <summary>
        /// コンポーネント定義
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// コンポーネント初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// フラッシュモード用オンライン連動コントロール
        /// </summary>
        public OlcStrbFlashMode()
        {
            this.Initialize();
        }

        /// <summary>
        /// OLCの初期化
        /// </summary>
        private void Initialize()
        {
            this.Size = new Size(109, 32);

            this.propertyList = new PropertyList<Int32>();
            this.olc = new OLCWindow<Int32>();
            // Status changes of this control are forwarded to the child window, which is how it
            // learns whether to draw the normal, mouse-over, focused or disabled image.
            this.StatusChanged += new EventHandler(this.olc.StatusChanged);

            // Five child positions with x offsets 0, 8, 23, 38 and 45 px inside the 109×32 area,
            // all at y 0.
            this.olc.addChildLocation(new Point(00, 0));
            this.olc.addChildLocation(new Point(08, 0));
            this.olc.addChildLocation(new Point(23, 0));
            this.olc.addChildLocation(new Point(38, 0));
            this.olc.addChildLocation(new Point(45, 0));

            // Called after the Size assignment above, so the child window gets the 109×32 size.
            this.olc.setOlcSize(Size);

            OLCItem.ItemStatus status_n = OLCItem.ItemStatus.Normal;
            OLCItem.ItemStatus status_r = OLCItem.ItemStatus.MouseOver;
            OLCItem.ItemStatus status_c = OLCItem.ItemStatus.Focused;
            OLCItem.ItemStatus status_d = OLCItem.ItemStatus.Disable;
            // Each add call pairs a status with a flash mode value, the third argument, and an
            // image. Every KeyValuePair here uses key 0.
            this.olc.add(this, status_n, 0, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_ETTLII_N));
            this.olc.add(this, status_r, 0, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_ETTLII_R));
            this.olc.add(this, status_c, 0, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_ETTLII_C));
            this.olc.add(this, status_d, 0, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_ETTLII_D));

            this.olc.add(this, status_n, 1, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_M_N));
            this.olc.add(this, status_r, 1, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_M_R));
            this.olc.add(this, status_c, 1, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_M_C));
            this.olc.add(this, status_d, 1, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_M_D));

            this.olc.add(this, status_n, 2, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_MULTI_N));
            this.olc.add(this, status_r, 2, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_MULTI_R));
            this.olc.add(this, status_c, 2, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_MULTI_C));
            this.olc.add(this, status_d, 2, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_MULTI_D));

            this.olc.add(this, status_n, 3, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_TTL_N));
            this.olc.add(this, status_r, 3, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_TTL_R));
            this.olc.add(this, status_c, 3, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_TTL_C));
            this.olc.add(this, status_d, 3, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_TTL_D));

            this.olc.add(this, status_n, 4, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_AUTO_EXTFLASH_N));
            this.olc.add(this, status_r, 4, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_AUTO_EXTFLASH_R));
            this.olc.add(this, status_c, 4, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_AUTO_EXTFLASH_C));
            this.olc.add(this, status_d, 4, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_AUTO_EXTFLASH_D));

            this.olc.add(this, status_n, 5, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_M_EXTFLASH_N));
            this.olc.add(this, status_r, 5, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_M_EXTFLASH_R));
            this.olc.add(this, status_c, 5, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_M_EXTFLASH_C));
            this.olc.add(this, status_d, 5, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_M_EXTFLASH_D));

            this.olc.add(this, status_n, 6, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_CSP_N));
            this.olc.add(this, status_r, 6, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_CSP_R));
            this.olc.add(this, status_c, 6, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_CSP_C));
            this.olc.add(this, status_d, 6, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_CSP_D));

            // After value 6, images are registered for values 8 and 9, in the same four-status
            // pattern.
            this.olc.add(this, status_n, 8, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_Gr_N));
            this.olc.add(this, status_r, 8, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_Gr_R));
            this.olc.add(this, status_c, 8, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_Gr_C));
            this.olc.add(this, status_d, 8, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_Gr_D));

            this.olc.add(this, status_n, 9, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_NON_N));
            this.olc.add(this, status_r, 9, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_NON_R));
            this.olc.add(this, status_c, 9, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_NON_C));
            this.olc.add(this, status_d, 9, new KeyValuePair<Int32, Image>(0, StroboResource.EU_FLASH_MODE_NON_D));
        }

        /// <summary>
        /// 値の更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to this control's own property ID are handled. BeginInvoke re-enters
            // this method on the UI thread, and the early return stops the off-thread call from
            // touching the controls.
            if (e.PropertyID == this.propertyID)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(
                        new PropertyChangedEventHandler(this.updateValue),
                        sender,
                        e
                        );
                    return;
                }
                // The value is stored both in the child window, which picks the image to draw, and
                // in propertyList, which feeds the settings dialog.
                this.olc.CurrentValue = (Int32)e.Data;
                this.propertyList.CurrentValue = (Int32)e.Data;
                this.Invalidate();
            }
        }

        /// <summary>
        /// リストの更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == this.propertyID)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(
                        new PropertyDescChangedEventHandler(this.updateList),
                        sender,
                        e
                        );
                    return;
                }
                // Copies the first NumElements entries of PropDesc into a new list, which becomes
                // the allowed values passed to the dialog. If NumElements is 0, the list is empty.
                List<Int32> list = new List<Int32>();
                for (int index = 0; index < e.PropertyDesc.NumElements; index++)
                {
                    list.Add(e.PropertyDesc.PropDesc[index]);
                }
                this.propertyList.AvailableList = list;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 再描画
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The null check covers paint requests that arrive before Initialize has created the
            // child window.
            if (this.olc != null)
            {
                this.olc.OnPaint(this, e);
            }
        }

        /// <summary>
        /// クリック時のダイアログ
        /// </summary>
        public override void showSettingDialog()
        {
            using (SetOlcStrbFlashMode dialog = new SetOlcStrbFlashMode())
            {
                dialog.SetAvailableList(this.propertyList.AvailableList);
                dialog.CurrentValue = CurrentValue;
                // コントロールの位置を求める
                Point pt = this.Parent.PointToScreen(new Point(this.Left, this.Top));

                dialog.Left = pt.X;
                dialog.Top = pt.Y;
                dialog.ShowDialog(this.ParentForm);
                // setProperty is only called when the dialog's value differs from currentValue, so
                // closing the dialog without a change sends nothing to the camera.
                if (dialog.CurrentValue != this.currentValue)
                {
                    setProperty(propertyID, dialog.CurrentValue);
                }
            }
        }
    }
}
