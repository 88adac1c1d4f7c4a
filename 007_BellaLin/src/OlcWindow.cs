/*
 * Builds and paints the image of one on-screen control whose picture depends on a value of type T
 * and on an item status (Normal, Focused, MouseOver, Disable). Images come from two tables per
 * status: bitmaps composed up front by add(), and recipes registered by addNormal, addFocused,
 * addMouseOver and addDisable, which getImageRes renders on demand from resources and text.
 * Recipes refer to drawing positions by the index string that addChildLocation returns, and the
 * rendered bitmap takes its size from setOlcSize, so both must be set before rendering. Setting
 * CurrentValue or Blink, or calling StatusChanged, picks the current image through UpdateList, and
 * OnPaint draws it at the control's origin.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;

using System.Drawing;
using System.Windows.Forms;

using System.Drawing.Imaging;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// T serves as a dictionary key and is compared through ToString in Blink, so its values need
    /// consistent equality and text.
    /// </summary>
    class OLCWindow <T> {
        /// <summary>
        /// Drawing positions, addressed by index in recipes and in the pairs passed to add().
        /// </summary>
        private List<Point> imageLocation = new List<Point>();
        /// <summary>
        /// The image OnPaint draws; it is replaced by UpdateList, Blink or setOlcImage.
        /// </summary>
        private Image image;
        Dictionary<T, Image> imageListNormal = new Dictionary<T, Image>();
        Dictionary<T, Image> imageListFocused = new Dictionary<T, Image>();
        Dictionary<T, Image> imageListMouseOver = new Dictionary<T, Image>();
        Dictionary<T, Image> imageListDisabled = new Dictionary<T, Image>();

        /// <summary>
        /// Recipes are flat arrays of pairs (location index, then a resource key or a "Text:"
        /// string), with one table per status.
        /// </summary>
        Dictionary<T, string[]> ResListNormal = new Dictionary<T, string[]>();
        Dictionary<T, string[]> ResListFocused = new Dictionary<T, string[]>();
        Dictionary<T, string[]> ResListMouseOver = new Dictionary<T, string[]>();
        Dictionary<T, string[]> ResListDisable = new Dictionary<T, string[]>();
        /// <summary>
        /// Selects which tables UpdateList and getImageRes read; it is changed only by
        /// StatusChanged.
        /// </summary>
        private OLCItem.ItemStatus status;
        private T currentValue;
        private Size size;
        private bool bBlink = false;
        private T panelOnlyDispValue;
        Assembly assembly;
        ResourceManager rm;

        /// <summary>FontAutoSizeMode values.</summary>
        public static class AutoSizeMode { public const int None = 0, AutoSizeWidth = 1; }

        /// <summary>TypeOfMirrorUpSetting of the models that keep mirror lock-up in a custom function (read as a special property).</summary>
        public static class TransactionType { public const int Special = 0; }

        /// <summary>
        /// getImageRes compares this with 1, the AutoSizeWidth value, to switch long text to
        /// another font.
        /// </summary>
        int fontAutoSizeMode = 0;
        public int FontAutoSizeMode {
            set {
                this.fontAutoSizeMode = value;
            }
        }

        /// <summary>
        /// Loads the BellaLin.CaptureResource resources from this class's assembly; getImageRes
        /// calls it lazily while rm is still null, unless Resource has already been assigned.
        /// </summary>
        private void InitOlcResource() {
            assembly = this.GetType().Assembly;
            rm = new ResourceManager("BellaLin.CaptureResource", assembly);
        }

        public bool Blink {
            get {
                return bBlink;
            }
            set {
                bBlink = value;
                // While blinking, the panel-only value is drawn in place of the current one when
                // their strings differ, which needs a recipe for panelOnlyDispValue under the
                // current status. Turning blink off, or equal values, restore the normal image
                // through UpdateList.
                if(bBlink && panelOnlyDispValue.ToString() != currentValue.ToString()) {
                    image = getImageRes(panelOnlyDispValue);
                }
                else {
                    UpdateList();
                }
            }
        }

        public T PanelOnlyDispValue {
            get {
                return panelOnlyDispValue;
            }
            set {
                panelOnlyDispValue = value;
            }
        }

        public ResourceManager Resource {
            get {
                return rm;
            }
            set {
                this.rm = value;
            }
        }


        public event EventHandler UpdateImageFromCurrentVal;

        public T CurrentValue {
            get {
                return currentValue;
            }
            set {
                currentValue = value;
                UpdateList();
            }
        }
        /// <summary>
        /// Returns the new position's index as text, ready for use in recipe arrays; the third
        /// call, for example, returns "2".
        /// </summary>
        public string addChildLocation(Point location) {
            imageLocation.Add(location);
            return (imageLocation.Count - 1).ToString();
        }
        public void clearChildLocation() {
            imageLocation.Clear();
        }

        public void setOlcSize(Size size) {
            this.size = size;
        }
        public void setOlcImage(Image img) {
            image = img;
        }

        public void addNormal(T key, params string[] res_strs) {
            // Registering a key again replaces its recipe instead of letting Add throw on the
            // duplicate.
            if(ResListNormal.ContainsKey(key)) ResListNormal.Remove(key);
            ResListNormal.Add(key, res_strs);
        }
        public void addFocused(T key, params string[] res_strs) {
            if(ResListFocused.ContainsKey(key)) ResListFocused.Remove(key);
            ResListFocused.Add(key, res_strs);
        }
        public void addMouseOver(T key, params string[] res_strs) {
            if(ResListMouseOver.ContainsKey(key)) ResListMouseOver.Remove(key);
            ResListMouseOver.Add(key, res_strs);
        }
        public void addDisable(T key, params string[] res_strs) {
            if(ResListDisable.ContainsKey(key)) ResListDisable.Remove(key);
            ResListDisable.Add(key, res_strs);
        }

        /// <summary>
        /// Any status other than the four listed yields null.
        /// </summary>
        private Dictionary<T, string[]> getResList() {
            if(status == OLCItem.ItemStatus.Normal) {
                return ResListNormal;
            }
            else if(status == OLCItem.ItemStatus.Focused) {
                return ResListFocused;
            }
            else if(status == OLCItem.ItemStatus.MouseOver) {
                return ResListMouseOver;
            }
            else if(status == OLCItem.ItemStatus.Disable) {
                return ResListDisable;
            }
            return null;
        }

        private Bitmap getImageRes(T key) {
            // The canvas size comes from setOlcSize, not from the control.
            Bitmap bitmap = new Bitmap(this.size.Width, this.size.Height);
            // Throws KeyNotFoundException if the key has no recipe for the current status.
            string[] target = getResList()[key];
            if(rm == null) {
                InitOlcResource();
            }
            using(Graphics g = Graphics.FromImage((Image)bitmap)) {
                // The index advances twice per pass, consuming one location/resource pair; for
                // example {"0", "frame", "1", "Text:ABC"} draws the frame resource at position 0
                // and then ABC at position 1.
                for(int i = 0; i < target.Length; ) {
                    Point p = imageLocation[int.Parse(target[i++])];
                    string resKey = target[i++];
                    // Only keys longer than five characters count as text, so a bare "Text:" is
                    // looked up as a resource.
                    if(resKey.Length>5 && resKey.Substring(0, 5) == "Text:") {
                        String txt = resKey.Substring(5);
                        // Disabled items use their own text and shadow colours.
                        Color txtColor = (status == OLCItem.ItemStatus.Disable) ? Color.FromArgb(0x58, 0x5d, 0x56) : Color.FromArgb(0x22, 0x22, 0x22);
                        Color txtShadowColor = (status == OLCItem.ItemStatus.Disable) ? Color.FromArgb(0x72, 0x79, 0x6e) : Color.FromArgb(0x55, 0x55, 0x55);
                        using(Brush brush = new SolidBrush(txtColor)) {
                            using(Brush brushShadow = new SolidBrush(txtShadowColor)) {
                                Font target_font = MainMenu.conpaneFont;
                                // In AutoSizeWidth mode, text longer than five characters, such as
                                // ABCDEF, switches to MainMenu.iso6Font and moves 13 pixels right
                                // and 2 pixels down.
                                if(txt.Length > 5 && this.fontAutoSizeMode == 1) {
                                    target_font = MainMenu.iso6Font;
                                    p = new Point(p.X + 13, p.Y + 2);
                                }

                                g.TextRenderingHint = CurrentCulture.isNotAntiAlias() ? System.Drawing.Text.TextRenderingHint.SystemDefault : System.Drawing.Text.TextRenderingHint.AntiAlias;
                                // The shadow is drawn first, one pixel down and to the right, so
                                // the main text lands on top of it.
                                g.DrawString(txt, target_font, brushShadow, new PointF(p.X + 1, p.Y + 1));
                                g.DrawString(txt, target_font, brush, p);
                            }
                        }
                    }
                    else {
                        // Resources that come back null are skipped, leaving that area of the new
                        // bitmap transparent.
                        Bitmap bm=(Bitmap)rm.GetObject(resKey);
                        if(bm != null) {
                            g.DrawImage(bm, p.X, p.Y, bm.Width , bm.Height );
                        }
                    }
                }
            }
            return bitmap;

        }
        protected virtual Image getImageFromCurrentValue() {
            return null;
        }

        Dictionary<T, Image> getImageList(OLCItem.ItemStatus itemStatus) {
            if(itemStatus == OLCItem.ItemStatus.Normal) {
                return imageListNormal;
            }
            else
                if(itemStatus == OLCItem.ItemStatus.Focused) {
                return imageListFocused;
            }
            else
                if(itemStatus == OLCItem.ItemStatus.MouseOver) {
                return imageListMouseOver;
            }
            else
                if(itemStatus == OLCItem.ItemStatus.Disable) {
                return imageListDisabled;
            }
            return null;
        }

        /// <summary>
        /// Composes the pairs into one bitmap the size of parent and caches it under key, replacing
        /// any earlier entry; each pair's Key is an index into imageLocation, and statuses outside
        /// the four are ignored.
        /// </summary>
        public void add(Control parent, OLCItem.ItemStatus itemStatus, T key, params KeyValuePair<int, Image>[] pairs) {
            Dictionary<T, Image> list = getImageList(itemStatus);
            if(list != null) {
                if(list.ContainsKey(key)) list.Remove(key);
                if(list.ContainsKey(key) == false) {
                    Bitmap bitmap = new Bitmap(parent.Width, parent.Height);
                    using(Graphics g = Graphics.FromImage((Image)bitmap)) {
                        for(int i = 0; i < pairs.Length; i++) {
                            KeyValuePair<int, Image> pair = pairs[i];
                            Point p = imageLocation[pair.Key];
                            Image image = pair.Value;
                            g.DrawImage(image, p.X, p.Y, image.Width, image.Height);
                        }
                    }
                    list.Add(key, bitmap);
                }
            }
        }

        /// <summary>
        /// Lookup order: a cached bitmap from add() wins, then a recipe rendered anew on every
        /// call, and only when neither exists is UpdateImageFromCurrentVal raised so subscribers
        /// can supply an image through setOlcImage. With no subscriber the previous image stays.
        /// </summary>
        public void UpdateList() {
            Dictionary<T, Image> list = getImageList(status);
            if(list.ContainsKey(currentValue)) {
                image = list[currentValue];
            }
            else
                if(getResList().ContainsKey(currentValue)) {
                image = getImageRes(currentValue);
            }
            else
                if(UpdateImageFromCurrentVal != null) {
                UpdateImageFromCurrentVal(this, EventArgs.Empty);
            }
        }

        public void StatusChanged(object sender, EventArgs e) {
            // Senders of other types leave status unchanged, but the image is still refreshed.
            if(sender is OLCItem) status = ((OLCItem)sender).Status;
            if(sender is OlcStrbItem) status = ((OlcStrbItem)sender).Status;
            UpdateList();
        }

        /// <summary>
        /// Matches the PaintEventHandler signature and draws nothing until an image has been
        /// chosen.
        /// </summary>
        public void OnPaint(object sender, PaintEventArgs e) {
            if(image != null) {
                e.Graphics.DrawImage(image, 0, 0);
            }
        }

        /// <summary>
        /// Clears recipes and cached bitmaps for every status, but keeps the positions,
        /// currentValue and the current image, so the last image keeps painting until the next
        /// refresh.
        /// </summary>
        public void ClearResList() {
            ResListNormal.Clear();
            ResListDisable.Clear();
            ResListFocused.Clear();
            ResListMouseOver.Clear();

            imageListNormal.Clear();
            imageListDisabled.Clear();
            imageListFocused.Clear();
            imageListMouseOver.Clear();
        }
    }
    
}
