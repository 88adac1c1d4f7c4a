/*
 * Shows an on/off check image as a 164 by 20 owner-drawn control, using an OLCWindow with row 0
 * for the off images and row 1 for the on images. Property events update the value held in olc and
 * propertyList on the UI thread and trigger a repaint. showSettingDialog opens no dialog: it flips
 * the value and sends it through setProperty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace BellaLin
{
    /// <summary>
    /// OLCでストロボ点灯設定を実現するクラス
    /// </summary>
    class OlcStrbFiring : OlcStrbItem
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
        /// コンストラクタ
        /// </summary>
        public OlcStrbFiring()
        {
            Initialize();
        }

        /// <summary>
        /// 初期化関数
        /// </summary>
        private void Initialize()
        {
            // Size is set before setOlcSize reads it, and a single child location at (0, 0) is
            // registered.
            this.Size = new Size(164, 20);
            this.propertyList = new PropertyList<Int32>();
            this.olc = new OLCWindow<Int32>();
            this.StatusChanged += new EventHandler(this.olc.StatusChanged);
            this.olc.addChildLocation(new Point(0, 0));
            this.olc.setOlcSize(this.Size);

            OLCItem.ItemStatus    normal      = OLCItem.ItemStatus.Normal;
            OLCItem.ItemStatus    mouseOver   = OLCItem.ItemStatus.MouseOver;
            OLCItem.ItemStatus    focused     = OLCItem.ItemStatus.Focused;
            OLCItem.ItemStatus    disable     = OLCItem.ItemStatus.Disable;

            Int32 rowIndex = 0;
            // Row 0 gets the OFF check images and row 1 the ON ones, one for each status in N, R,
            // C, D order.
            olc.add(this, normal,     rowIndex, new KeyValuePair<Int32,Image>(0, StroboResource.EU_FLASH_CHECK_OFF_N ));
            olc.add(this, mouseOver,  rowIndex, new KeyValuePair<Int32,Image>(0, StroboResource.EU_FLASH_CHECK_OFF_R));
            olc.add(this, focused,    rowIndex, new KeyValuePair<Int32,Image>(0, StroboResource.EU_FLASH_CHECK_OFF_C ));
            olc.add(this, disable,    rowIndex, new KeyValuePair<Int32,Image>(0, StroboResource.EU_FLASH_CHECK_OFF_D ));

            rowIndex = 1;
            olc.add(this, normal,     rowIndex, new KeyValuePair<Int32,Image>(0, StroboResource.EU_FLASH_CHECK_ON_N ));
            olc.add(this, mouseOver,  rowIndex, new KeyValuePair<Int32,Image>(0, StroboResource.EU_FLASH_CHECK_ON_R ));
            olc.add(this, focused,    rowIndex, new KeyValuePair<Int32,Image>(0, StroboResource.EU_FLASH_CHECK_ON_C ));
            olc.add(this, disable,    rowIndex, new KeyValuePair<Int32,Image>(0, StroboResource.EU_FLASH_CHECK_ON_D ));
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
                    // When called from another thread, the handler reposts itself via BeginInvoke
                    // with the same arguments and returns; the reposted call does the work.
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                    return;
                }

                // The cast requires e.Data to be a boxed Int32. olc's value selects the row that
                // OnPaint draws, and Invalidate schedules that repaint.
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

                // Builds a fresh list from the first NumElements entries of PropDesc and replaces
                // the stored list; with 0 elements the list is empty.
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
                // Only olc's images are drawn; this control paints no caption of its own.
                olc.OnPaint(this, e);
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
            // Nothing is sent while cameraController is null.
            if (this.cameraController != null)
            {
                // Flips the value: a current value of 0 sends 1, and any other value, including 1,
                // sends 0. olc is left unchanged here; it changes only when updateValue receives
                // the new value.
                Int32 value = this.olc.CurrentValue == 0 ? 1 : 0;
                this.setProperty(this.propertyID, value);
            }
        }
    }
}
