/*
 * Shows the camera's image-quality setting as a single image button and steps it through a fixed
 * set of quality codes. Each quality is six byte-sized fields packed into one long by ArrayToLong.
 * That long is the key both for the per-status images registered with the OLCWindow and for the
 * PropertyList position. ImageQuality events from the handlers attached in setCameraController are
 * marshalled to the UI thread, packed, and pushed into both olc and propertyList. Navigation
 * (prev, next, first, last) goes the other way: the list yields a long, olc shows it, LongToArray
 * unpacks it and the camera controller receives it as a setproperty action, so setCameraController
 * must be called before navigating.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin {
    internal class OLCImageQualityK175 : OLCItem {
        /// <summary>
        /// Draws the current value: each packed quality long maps to one image per item status, and
        /// CurrentValue selects which set is painted.
        /// </summary>
        private OLCWindow<long> olc;
        /// <summary>
        /// Holds the ordered qualities the user can step through and the current position; it is
        /// filled once in Initialize with a fixed list, not from camera descriptions.
        /// </summary>
        private PropertyList<long> propertyList;
        /// <summary>
        /// Set only by setCameraController and null until then; the navigation methods dereference
        /// it without a check.
        /// </summary>
        private CameraController cameraController;

        #region Functions

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Releases the components container only on explicit disposal, when disposing is true, and
        /// then lets the base control release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OLCImageQualityK175() {
            Initialize();
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        private void Initialize() {
            // UI初期化
            this.Size = new Size(101, 27);
            // proeprtyList
            propertyList = new PropertyList<long>();
            propertyList.IsCyclic = true;
            // OLC
            olc = new OLCWindow<long>();
            // Forwards this item's status changes to olc, so that the Normal, MouseOver, Focused
            // or Disable image registered below is the one drawn.
            StatusChanged += olc.StatusChanged;
            // Registers a single drawing position at the control's origin, 0,0, sized by the 101 x
            // 27 set above.
            olc.addChildLocation(new Point(0, 0));
            // Each code packs mainSize, mainType, mainQuality, subSize, subType and subQuality
            // into the low 48 bits. For example, (0, 6, 4, 0, 1, 3) gives 0x000604000103, and
            // QUALITY_OTHER puts 0xFF in subSize and subQuality with 0 between them.
            long QUALITY_OTHER = ArrayToLong(0, 6, 4, 0xFF, 0, 0xFF);
            long QUALITY_RAW = ArrayToLong(0, 6, 4, 0, 1, 3);
            long QUALITY_RAW_M = ArrayToLong(0, 6, 4, 1, 1, 3);
            long QUALITY_RAW_S = ArrayToLong(0, 6, 4, 2, 1, 3);
            long QUALITY_RAW_F = ArrayToLong(0, 6, 4, 0, 1, 2);
            long QUALITY_RAW_F_M = ArrayToLong(0, 6, 4, 1, 1, 2);
            long QUALITY_RAW_F_S = ArrayToLong(0, 6, 4, 2, 1, 2);

            // These codes all carry 0xFF, 0, 0xFF in the sub fields and differ only in the first
            // and third fields, so each long is distinct. For example, (0, 1, 3, 0xFF, 0, 0xFF)
            // packs to 0x000103FF00FF.
            long QUALITY_LF = ArrayToLong(0, 1, 3, 0xFF, 0, 0xFF);
            long QUALITY_MF = ArrayToLong(1, 1, 3, 0xFF, 0, 0xFF);
            long QUALITY_SF = ArrayToLong(2, 1, 3, 0xFF, 0, 0xFF);
            long QUALITY_LN = ArrayToLong(0, 1, 2, 0xFF, 0, 0xFF);
            long QUALITY_MN = ArrayToLong(1, 1, 2, 0xFF, 0, 0xFF);
            long QUALITY_SN = ArrayToLong(2, 1, 2, 0xFF, 0, 0xFF);
            // Each of the thirteen codes is registered with four images, one per ItemStatus, so
            // every value placed in availList below has a full image set.
            olc.add(this, OLCItem.ItemStatus.Normal, QUALITY_OTHER, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_N));
            olc.add(this, OLCItem.ItemStatus.MouseOver, QUALITY_OTHER, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_R));
            olc.add(this, OLCItem.ItemStatus.Focused, QUALITY_OTHER, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_C));
            olc.add(this, OLCItem.ItemStatus.Disable, QUALITY_OTHER, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_D));
            olc.add(this, OLCItem.ItemStatus.Normal, QUALITY_RAW, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_LF_N));
            olc.add(this, OLCItem.ItemStatus.MouseOver, QUALITY_RAW, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_LF_R));
            olc.add(this, OLCItem.ItemStatus.Focused, QUALITY_RAW, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_LF_C));
            olc.add(this, OLCItem.ItemStatus.Disable, QUALITY_RAW, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_LF_D));
            olc.add(this, OLCItem.ItemStatus.Normal, QUALITY_RAW_M, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_MF_N));
            olc.add(this, OLCItem.ItemStatus.MouseOver, QUALITY_RAW_M, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_MF_R));
            olc.add(this, OLCItem.ItemStatus.Focused, QUALITY_RAW_M, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_MF_C));
            olc.add(this, OLCItem.ItemStatus.Disable, QUALITY_RAW_M, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_MF_D));
            olc.add(this, OLCItem.ItemStatus.Normal, QUALITY_RAW_S, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_SF_N));
            olc.add(this, OLCItem.ItemStatus.MouseOver, QUALITY_RAW_S, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_SF_R));
            olc.add(this, OLCItem.ItemStatus.Focused, QUALITY_RAW_S, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_SF_C));
            olc.add(this, OLCItem.ItemStatus.Disable, QUALITY_RAW_S, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_SF_D));

            // The _F codes differ from their counterparts above only in the last field, 2 instead
            // of 3, and are paired with the _LN, _MN and _SN images.
            olc.add(this, OLCItem.ItemStatus.Normal, QUALITY_RAW_F, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_LN_N));
            olc.add(this, OLCItem.ItemStatus.MouseOver, QUALITY_RAW_F, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_LN_R));
            olc.add(this, OLCItem.ItemStatus.Focused, QUALITY_RAW_F, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_LN_C));
            olc.add(this, OLCItem.ItemStatus.Disable, QUALITY_RAW_F, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_LN_D));
            olc.add(this, OLCItem.ItemStatus.Normal, QUALITY_RAW_F_M, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_MN_N));
            olc.add(this, OLCItem.ItemStatus.MouseOver, QUALITY_RAW_F_M, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_MN_R));
            olc.add(this, OLCItem.ItemStatus.Focused, QUALITY_RAW_F_M, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_MN_C));
            olc.add(this, OLCItem.ItemStatus.Disable, QUALITY_RAW_F_M, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_MN_D));
            olc.add(this, OLCItem.ItemStatus.Normal, QUALITY_RAW_F_S, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_SN_N));
            olc.add(this, OLCItem.ItemStatus.MouseOver, QUALITY_RAW_F_S, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_SN_R));
            olc.add(this, OLCItem.ItemStatus.Focused, QUALITY_RAW_F_S, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_SN_C));
            olc.add(this, OLCItem.ItemStatus.Disable, QUALITY_RAW_F_S, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_RAW_SN_D));

            olc.add(this, OLCItem.ItemStatus.Normal, QUALITY_LF, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_LF_N));
            olc.add(this, OLCItem.ItemStatus.MouseOver, QUALITY_LF, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_LF_R));
            olc.add(this, OLCItem.ItemStatus.Focused, QUALITY_LF, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_LF_C));
            olc.add(this, OLCItem.ItemStatus.Disable, QUALITY_LF, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_LF_D));
            olc.add(this, OLCItem.ItemStatus.Normal, QUALITY_MF, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_MF_N));
            olc.add(this, OLCItem.ItemStatus.MouseOver, QUALITY_MF, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_MF_R));
            olc.add(this, OLCItem.ItemStatus.Focused, QUALITY_MF, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_MF_C));
            olc.add(this, OLCItem.ItemStatus.Disable, QUALITY_MF, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_MF_D));
            olc.add(this, OLCItem.ItemStatus.Normal, QUALITY_SF, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_SF_N));
            olc.add(this, OLCItem.ItemStatus.MouseOver, QUALITY_SF, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_SF_R));
            olc.add(this, OLCItem.ItemStatus.Focused, QUALITY_SF, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_SF_C));
            olc.add(this, OLCItem.ItemStatus.Disable, QUALITY_SF, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_SF_D));

            olc.add(this, OLCItem.ItemStatus.Normal, QUALITY_LN, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_LN_N));
            olc.add(this, OLCItem.ItemStatus.MouseOver, QUALITY_LN, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_LN_R));
            olc.add(this, OLCItem.ItemStatus.Focused, QUALITY_LN, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_LN_C));
            olc.add(this, OLCItem.ItemStatus.Disable, QUALITY_LN, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_LN_D));
            olc.add(this, OLCItem.ItemStatus.Normal, QUALITY_MN, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_MN_N));
            olc.add(this, OLCItem.ItemStatus.MouseOver, QUALITY_MN, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_MN_R));
            olc.add(this, OLCItem.ItemStatus.Focused, QUALITY_MN, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_MN_C));
            olc.add(this, OLCItem.ItemStatus.Disable, QUALITY_MN, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_MN_D));
            olc.add(this, OLCItem.ItemStatus.Normal, QUALITY_SN, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_SN_N));
            olc.add(this, OLCItem.ItemStatus.MouseOver, QUALITY_SN, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_SN_R));
            olc.add(this, OLCItem.ItemStatus.Focused, QUALITY_SN, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_SN_C));
            olc.add(this, OLCItem.ItemStatus.Disable, QUALITY_SN, new KeyValuePair<int, Image>(0, CaptureResource.EU_IMG_SN_D));
            // Sets the initial display before any camera data arrives. propertyList's current
            // value is not set here, so the list position is first synchronised by an ImageQuality
            // event in updateValue.
            olc.CurrentValue = QUALITY_RAW;

            // This order is the one propertyList receives, rather than the registration order
            // above: LF, LN, MF, MN, SF, SN, then the six RAW variants, then QUALITY_OTHER.
            List<long> availList = new List<long>();
            availList.Add(QUALITY_LF);
            availList.Add(QUALITY_LN);
            availList.Add(QUALITY_MF);
            availList.Add(QUALITY_MN);
            availList.Add(QUALITY_SF);
            availList.Add(QUALITY_SN);
            availList.Add(QUALITY_RAW);
            availList.Add(QUALITY_RAW_F);
            availList.Add(QUALITY_RAW_M);
            availList.Add(QUALITY_RAW_F_M);
            availList.Add(QUALITY_RAW_S);
            availList.Add(QUALITY_RAW_F_S);
            availList.Add(QUALITY_OTHER);
            // Assigned once; updateList never replaces it, so camera description changes do not
            // narrow these thirteen choices.
            propertyList.AvailableList = availList;

        }

        /// <summary>
        /// CameraControllerをセットする
        /// </summary>
        /// <param name="cameraController"></param>
        public void setCameraController(CameraController cameraController) {
            // Subscribes to camera model events. Calling this a second time adds the handlers
            // again, so each event would then be handled twice.
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(this.updateValue);
            this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(this.updateList);
        }

        /// <summary>
        /// 各要素からlongに変換する
        /// </summary>
        /// <returns></returns>
        private long ArrayToLong(long mainSize, long mainType, long mainQuality, long subSize, long subType, long subQuality) {
            // 0x FF FF FF FF FF FF FF FF
            // →  FF FF FF FF FF FF
            // mainSize mainType mainQuality subSize subType subQeaity
            mainSize = (mainSize & 0xFF) << 40;
            // Each argument is cut to its low byte before shifting, so 0x1FF becomes 0xFF and -1
            // becomes 0xFF. The fields therefore never overlap, and the result stays below 2^48.
            mainType = (mainType & 0xFF) << 32;
            mainQuality = (mainQuality & 0xFF) << 24;
            subSize = (subSize & 0xFF) << 16;
            subType = (subType & 0xFF) << 8;
            subQuality = (subQuality & 0xFF);
            // Because the fields occupy separate bytes, OR combines them without carries; the byte
            // order from high to low matches LongToArray's element order.
            return mainSize | mainType | mainQuality | subSize | subType | subQuality;
        }
        /// <summary>
        /// Reverses ArrayToLong for values under 2^48: 0x000604000103 gives {0, 6, 4, 0, 1, 3}.
        /// Bits above bit 47 are dropped.
        /// </summary>
        private uint[] LongToArray(long value) {
            return new uint[6] {
                (uint)((value & 0xFF0000000000)>>40), (uint)((value & 0xFF00000000)>>32), (uint)((value & 0xFF000000)>>24),
                (uint)((value & 0xFF0000)>>16),       (uint)((value & 0xFF00)>>8),        (uint)((value & 0xFF))
            };
        }

        /// <summary>
        /// 各コントロールの値が変更されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void updateValue(object sender, PropertyChangedEventArgs e) {
            // Only ImageQuality events are handled; events for any other property ID return
            // without work.
            if (e.PropertyID == SelnevelSDK.PropertyID.ImageQuality) {
                // Camera events may arrive off the UI thread, and WinForms controls must be
                // touched on their own thread. The handler re-posts itself with the same arguments
                // and returns, so the code below runs only on the UI thread.
                if (InvokeRequired) {
                    BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new Object[] { sender, e });
                    return;
                }
                // Expects e.Data to be an int array of at least six entries, in ArrayToLong's
                // field order.
                int[] curValue = (int[])e.Data;
                long value = ArrayToLong(curValue[0], curValue[1], curValue[2], curValue[3], curValue[4], curValue[5]);
                olc.CurrentValue = value;
                // olc and propertyList receive the same packed value, so the drawn image and the
                // navigation position agree.
                propertyList.CurrentValue = value;
                updateButton();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Reacts to ImageQuality description changes only by repainting, on the UI thread; the
        /// available list stays the fixed one built in Initialize.
        /// </summary>
        private void updateList(object sender, PropertyDescChangedEventArgs e) {
            if (e.PropertyID == SelnevelSDK.PropertyID.ImageQuality) {
                if (InvokeRequired) {
                    BeginInvoke(new PropertyDescChangedEventHandler(this.updateList), new Object[] { sender, e });
                    return;
                }
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e) {
            // Base painting runs first, so olc's image is drawn over it.
            base.OnPaint(e);
            //UIの初期化が終わってなければ中断
            if (olc != null) {
                olc.OnPaint(this, e);
            }
        }

        /// <summary>
        /// Every navigation method follows the same order: move propertyList, show the value in
        /// olc, request a repaint, unpack the value to six bytes, send it to the camera as a
        /// setproperty action, then call updateButton. The display changes before the camera
        /// answers, and any later ImageQuality event overwrites it with the camera's value.
        /// </summary>
        public override void prev() {
            long value = propertyList.prev();
            olc.CurrentValue = value;
            this.Invalidate();
            // The uint array from LongToArray, in the same six-field order used when packing, is
            // the payload of the setproperty request.
            uint[] cpa = LongToArray(value);
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(SelnevelSDK.PropertyID.ImageQuality, 0, 4, cpa));
            updateButton();
        }

        public override void next() {
            long value = propertyList.next();
            olc.CurrentValue = value;
            this.Invalidate();
            uint[] cpa = LongToArray(value);
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(SelnevelSDK.PropertyID.ImageQuality, 0, 4, cpa));
            updateButton();
        }

        public override void first() {
            long value = propertyList.first();
            olc.CurrentValue = value;
            this.Invalidate();
            uint[] cpa = LongToArray(value);
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(SelnevelSDK.PropertyID.ImageQuality, 0, 4, cpa));
            updateButton();
        }

        public override void last() {
            long value = propertyList.last();
            olc.CurrentValue = value;
            this.Invalidate();
            uint[] cpa = LongToArray(value);
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(SelnevelSDK.PropertyID.ImageQuality, 0, 4, cpa));
            updateButton();
        }

        /// <summary>
        /// The can* methods only delegate to propertyList, so their answers depend on the fixed
        /// list from Initialize and on the position set by updateValue and navigation.
        /// </summary>
        public override bool canPrev() {
            return propertyList.canPrev();
        }

        public override bool canNext() {
            return propertyList.canNext();
        }

        public override bool canFirst() {
            return propertyList.canFirst();
        }

        public override bool canLast() {
            return propertyList.canLast();
        }

        /// <summary>
        /// コントロールにキーが押されたとき呼び出される
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns>処理できた場合はtrue、できなかった場合はfalse</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            // Enter on key-down opens the setting dialog and is reported as handled; every other
            // key goes to the base handling.
            if (msg.Msg == WM_KEYDOWN && keyData == Keys.Return) {
                showSettingDialog();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion
    
        /// <summary>
        /// The Win32 WM_KEYDOWN message code, compared with msg.Msg in ProcessCmdKey.
        /// </summary>
        private const int WM_KEYDOWN = 0x100;
    }
}
