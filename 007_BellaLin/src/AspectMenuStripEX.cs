/*
 * Builds a context menu of aspect-ratio choices for a camera and keeps it in step with the camera
 * model. SetCameraController subscribes to the model's PropertyChanged and PropertyDescChanged
 * events and seeds the menu from the model's current state. Description events rebuild the list of
 * offered items, and value events move the check mark; both are moved onto the UI thread first. A
 * click sends the item's Tag code to the controller as a set-property action, and the check mark
 * moves only when the model reports the new value back. Dispose removes the two model
 * subscriptions.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace BellaLin
{
    class AspectMenuStripEX : ContextMenuStrip
    {
        /// <summary>
        /// Null until SetCameraController receives a non-null controller. While it is null, clicks
        /// do nothing and Dispose skips unsubscribing.
        /// </summary>
        private CameraController cameraController;

        // メニュー
        private System.Windows.Forms.ToolStripMenuItem item3x2;
        private System.Windows.Forms.ToolStripMenuItem item4x3;
        private System.Windows.Forms.ToolStripMenuItem item16x9;
        private System.Windows.Forms.ToolStripMenuItem item1x1;
        private System.Windows.Forms.ToolStripMenuItem itemCropAPSC;

        public AspectMenuStripEX(System.ComponentModel.IContainer container) : base(container)
        {
            // The five items are created once and kept in fields. Later list rebuilds only re-add
            // these same instances, so their Tag codes and texts are set only here.
            InitInstance();
            // Clicks are handled for the whole strip rather than per item, so setAspect depends on
            // every item's Tag holding its aspect code.
            this.ItemClicked += new ToolStripItemClickedEventHandler(this.setAspect); // アスペクト指示
        }

        /// <summary>
        /// 制御対象のCameraControllerをセットする。
        /// </summary>
        /// <param name="cameraController">コントローラ。</param>
        public void SetCameraController(CameraController cameraController)
        {
            // A null controller is ignored, and any controller already set stays in place.
            if (cameraController == null)
            {
                return;
            }
            this.cameraController = cameraController;

            // イベント登録
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(this.propertyChangedEventHandler);
            this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(this.propertyDescChangedEventHandler);

            // Seeds the list and the check mark from the model's current state so the menu is
            // correct before the first change event arrives.
            updateList(this.cameraController.CameraModel.AspectDesc);
            updateValue(this.cameraController.CameraModel.Aspect);
        }

        protected override void Dispose(bool disposing)
        {
            // Unhooks the model events so the model no longer holds this menu or calls into it
            // after disposal. This is skipped when no controller was ever set.
            if (this.cameraController != null && disposing)
            {
                this.cameraController.CameraModel.PropertyChanged -= this.propertyChangedEventHandler;
                this.cameraController.CameraModel.PropertyDescChanged -= this.propertyDescChangedEventHandler;

            }
            base.Dispose(disposing);

        }


        /// <summary>
        /// アスペクト情報変更
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">引数</param>
        private void setAspect(object sender, ToolStripItemClickedEventArgs e)
        {
            // Tag values are boxed ints set in InitInstance, so they must be unboxed as int. The
            // value is passed on unchanged; for example, the 16:9 item sends 7. The check mark is
            // not touched here and waits for the model's PropertyChanged event.
            int aspect = (int)e.ClickedItem.Tag;
            if (this.cameraController != null)
            {
                PropertyChangedEventArgs args = new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_AspectRatio, 0, 4, aspect);
                this.cameraController.actionPerformed("setproperty", args);
            }
        }

        
        private void propertyChangedEventHandler(object sender, PropertyChangedEventArgs e) 
        {
            if (EDSDKLib.EDSDK.PropID_AspectRatio == e.PropertyID)
            {
                // Model events may arrive on a non-UI thread. BeginInvoke re-posts this same
                // handler with the same arguments to the UI thread without waiting, and on that
                // second pass InvokeRequired is false.
                if (this.InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(propertyChangedEventHandler), sender, e);
                    return;
                }

                // For this property, Data is expected to be a boxed uint.
                uint value = (uint)e.Data;
                updateValue(value);
            }
        }

        /// <summary>
        /// PropertyDescイベントを受け取るハンドラ。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">引数</param>
        private void propertyDescChangedEventHandler(object sender, PropertyDescChangedEventArgs e)
        {
            if (EDSDKLib.EDSDK.PropID_AspectRatio == e.PropertyID)
            {
                if (this.InvokeRequired)
                {
                    // Same UI-thread hand-off as in propertyChangedEventHandler, so the item list
                    // is only rebuilt on the UI thread.
                    BeginInvoke(new PropertyDescChangedEventHandler(propertyDescChangedEventHandler), sender, e);
                    return;
                }

                // The list is rebuilt first. The current value is then re-read from the sender,
                // which must be the CameraModel, so the check mark matches the newly offered
                // items.
                updateList(e.PropertyDesc);

                updateValue(((CameraModel)sender).Aspect);
            }
        }


        /// <summary>
        /// Viewに現在のアスペクトを反映する。
        /// </summary>
        /// <param name="aspect">アスペクト。</param>
        private void updateValue(uint aspect)
        {
            // Every item is unchecked first so that at most one ends up checked; a code not in the
            // switch leaves all of them unchecked. Items not currently in the list still get their
            // Checked state set, because the fields outlive list rebuilds.
            this.item3x2.Checked = false;
            this.item4x3.Checked = false;
            this.item16x9.Checked = false;
            this.item1x1.Checked = false;
            this.itemCropAPSC.Checked = false;
            switch (aspect)
            {
                case 0: // 3:2
                    this.item3x2.Checked = true;
                    break;
                case 2: // 4:3
                    this.item4x3.Checked = true;
                    break;
                case 7: // 16:9
                    this.item16x9.Checked = true;
                    break;
                case 1: // 1:1
                    this.item1x1.Checked = true;
                    break;
                case 13: // Cropped APS-C（4:3）1.6倍切り出し
                    this.itemCropAPSC.Checked = true;
                    break;
                default:
                    break;
            }
            // Forces a repaint so the changed check marks are redrawn.
            this.Invalidate();
        }

        /// <summary>
        /// Viewにリストを更新する。
        /// </summary>
        /// <param name="desc">プロパティの値がセットされたオブジェクト。</param>
        private void updateList(EDSDKLib.EDSDK.EdsPropertyDesc desc)
        {
            // Removing items from the strip does not discard them; the fields keep them for
            // re-adding below.
            this.Items.Clear();
            // An empty description disables the whole menu and leaves it with no items.
            if (0 == desc.NumElements)
            {
                // メニューを使用不可に設定
                this.Enabled = false;

                // 下の処理はスキップ
                return;
            }
            this.Enabled = true;

            // Items appear in the order given by desc.PropDesc, and codes without a matching item
            // are skipped. For example, NumElements 2 with PropDesc {13, 0} puts the crop item
            // above 3:2.
            for (int i = 0; i < desc.NumElements; i++)
            {
                switch (desc.PropDesc[i])
                {
                    case 0: // 3:2
                        this.Items.Add(this.item3x2);
                        break;
                    case 2: // 4:3
                        this.Items.Add(this.item4x3);
                        break;
                    case 7: // 16:9
                        this.Items.Add(this.item16x9);
                        break;
                    case 1: // 1:1
                        this.Items.Add(this.item1x1);
                        break;
                    case 13: // Cropped APS-C（4:3）1.6倍切り出し
                        this.Items.Add(this.itemCropAPSC);
                        break;
                    default:
                        break;
                }
            }
        }


        private void InitInstance()
        {
            this.item3x2 = new ToolStripMenuItem();
            this.item4x3 = new ToolStripMenuItem();
            this.item16x9 = new ToolStripMenuItem();
            this.item1x1 = new ToolStripMenuItem();
            this.itemCropAPSC = new ToolStripMenuItem();
            // 
            // item3x2
            // 
            this.item3x2.Name = "item3x2";
            this.item3x2.Size = new System.Drawing.Size(140, 22);
            this.item3x2.Text = StringTable.STR_ASPECT_3x2;
            // Each Tag is the aspect code that setAspect sends and that the switches in
            // updateValue and updateList match, so all three must agree.
            this.item3x2.Tag = 0;
            // 
            // item4x3
            // 
            this.item4x3.Name = "item4x3";
            this.item4x3.Size = new System.Drawing.Size(140, 22);
            this.item4x3.Text = StringTable.STR_ASPECT_4x3;
            this.item4x3.Tag = 2;
            // 
            // item16x9
            // 
            this.item16x9.Name = "item16x9";
            this.item16x9.Size = new System.Drawing.Size(140, 22);
            this.item16x9.Text = StringTable.STR_ASPECT_16x9;
            this.item16x9.Tag = 7;
            // 
            // item1x1
            // 
            this.item1x1.Name = "item1x1";
            this.item1x1.Size = new System.Drawing.Size(140, 22);
            this.item1x1.Text = StringTable.STR_ASPECT_1x1;
            this.item1x1.Tag = 1;
            // 
            // itemCropAPSC
            // 
            this.itemCropAPSC.Name = "itemCropAPSC";
            this.itemCropAPSC.Size = new System.Drawing.Size(140, 22);
            this.itemCropAPSC.Text = StringTable.STR_ASPECT_CROP_APSC_x1_6;
            this.itemCropAPSC.Tag = 13;

            // All five items are shown until SetCameraController replaces the list with the set
            // the camera offers.
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.item3x2,
            this.item4x3,
            this.item16x9,
            this.item1x1,
            this.itemCropAPSC });
            this.Name = "contextAspect";
        }
    }
}
