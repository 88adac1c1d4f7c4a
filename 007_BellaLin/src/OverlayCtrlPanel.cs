/*
 * Loads an image file chosen by the user as an overlay, scales it to fit a base size, and keeps
 * zoom, rotation and transparency in step across sliders, numeric boxes and fields. Control
 * handlers pass values through the UpdateAvailable*Value helpers and MakeResizedImage, then
 * SendOverlayImageEvent packs the resized image and current values into an OverlayImageEventArgs
 * for overlayImgInfoChanged subscribers. Sliders hold integers: zoom in percent, rotation in
 * tenths of a degree and alpha in percent, while the fields hold zoom and alpha as fractions and
 * rotation in degrees. Settings are saved to AppSettings when the control is disposed and read
 * back by StateRestore.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using EDSDKLib;

namespace BellaLin
{
    public partial class OverlayCtrlPanel : UserControl
    {
        /// <summary>
        /// Defaults are in the numeric boxes' units: zoom in percent, rotation in degrees, alpha in
        /// percent.
        /// </summary>
        private const float defaultZoomRate = 100.0f;
        private const float defaultRotation = 0.0f;
        private const float defaultAlpha = 50.0f;

        /// <summary>
        /// Image scaled once at load time to fit baseImageSize; null while no overlay is loaded.
        /// MakeResizedImage always starts from this copy, so repeated zooming does not compound
        /// scaling loss.
        /// </summary>
        private Image originalImage;
        /// <summary>
        /// Zoom as a fraction of the fitted size, e.g. slider 150 gives 1.5.
        /// </summary>
        private float zoomRate;
        private float alpha;
        private float rotateValue;
        /// <summary>
        /// Passed to EdsImageTools.GetImage when raw or HIF files are read.
        /// </summary>
        private UInt32 viewAssistType;

        private Size baseImageSize;

        /// <summary>
        /// Copy of originalImage scaled by zoomRate; this object is what each event hands to
        /// subscribers.
        /// </summary>
        private Image resizedImage;

        public OverlayCtrlPanel()
        {
            InitializeComponent();
            // Default base size until the host assigns BaseImageSize.
            baseImageSize = new System.Drawing.Size(1024, 682);

            // Assigning Value raises ValueChanged when the number differs, and the handler then
            // also updates the field and slider.
            zoomValueUpDown.Value = (decimal)defaultZoomRate;
            zoomValueUpDown.Increment = (decimal)1.0;
            zoomValueUpDown.Minimum = Convert.ToDecimal(zoomSlider.Minimum);
            zoomValueUpDown.Maximum = Convert.ToDecimal(zoomSlider.Maximum);
            zoomValueUpDown.Leave += new EventHandler(numericLeave);

            rotateValueUpDown.DecimalPlaces = 1;
            rotateValueUpDown.Value = (decimal)defaultRotation;
            rotateValueUpDown.Increment = (decimal)0.1;
            // Slider range -1800..1800 divided by 10 gives a box range of -180..180 degrees.
            rotateValueUpDown.Minimum = Convert.ToDecimal(rotateSlider.Minimum / 10);
            rotateValueUpDown.Maximum = Convert.ToDecimal(rotateSlider.Maximum / 10);
            // DecimalPlaces 1 and Increment 0.1 above match the slider's tenth-of-a-degree step.
            rotateValueUpDown.Leave += new EventHandler(numericLeave);
            
            alphaValueUpDown.Value = (decimal)defaultAlpha;
            alphaValueUpDown.Increment = (decimal)1.0;
            alphaValueUpDown.Minimum = Convert.ToDecimal(alphaSlider.Minimum);
            alphaValueUpDown.Maximum = Convert.ToDecimal(alphaSlider.Maximum);
            alphaValueUpDown.Leave += new EventHandler(numericLeave);

            originalImage = null;
            resizedImage = null;

            // Saves slider integers rather than the fractional fields, so StateRestore divides
            // them again, e.g. rotation 125 becomes 12.5 degrees.
            this.Disposed += (sender, args) =>
            {
                AppSettings.Default.OverlayDisp = overlayOn.Checked;
                AppSettings.Default.OverlayFilePath = openFileDialog1.FileName;
                AppSettings.Default.OverlayZoomRate = zoomSlider.Value;
                AppSettings.Default.OverlayRotateValue = rotateSlider.Value;
                AppSettings.Default.OverlayAlpha = alphaSlider.Value;
                AppSettings.Default.Save();
            };

        }

        /// <summary>
        /// Restores the overlay only when the saved path is non-empty, the file exists and
        /// doOverlayImage loads it; every other case sends a Reset event instead.
        /// </summary>
        public void StateRestore()
        {
            bool bReset = true;

            if (!string.IsNullOrEmpty(AppSettings.Default.OverlayFilePath))
            {
                if (File.Exists(AppSettings.Default.OverlayFilePath))
                {
                    openFileDialog1.FileName = AppSettings.Default.OverlayFilePath;

                    if (doOverlayImage())
                    {
                        // overlayOn is checked after the image is loaded, so CheckedChanged finds
                        // OriginalImage set and does not open the file dialog.
                        overlayOn.Checked = AppSettings.Default.OverlayDisp;
                        zoomSlider.Value = AppSettings.Default.OverlayZoomRate;
                        rotateSlider.Value = AppSettings.Default.OverlayRotateValue;
                        alphaSlider.Value = AppSettings.Default.OverlayAlpha;

                        // Setting a slider's Value does not raise Scroll, so the boxes and fields
                        // are copied by hand here.
                        zoomValueUpDown.Value = (decimal)zoomSlider.Value;
                        rotateValueUpDown.Value = (decimal)rotateSlider.Value/(decimal)10.0;
                        alphaValueUpDown.Value = (decimal)alphaSlider.Value;

                        zoomRate = zoomSlider.Value / 100.0f;
                        rotateValue = rotateSlider.Value / 10.0f;
                        alpha = alphaSlider.Value / 100.0f;

                        bReset = false;
                    }
                }
            }

            if(bReset)
            {
                SendOverlayImageEvent(OverlayImageEventArgs.OverlayEventMode.Reset);
            }
        }

        /// <summary>
        /// When a box is emptied and focus leaves, its default text is restored: zoom "100",
        /// rotation "0", alpha "50".
        /// </summary>
        private void numericLeave(object sender, EventArgs e)
        {
            if (((NumericUpDown)sender).Text == "")
            {
                if (zoomValueUpDown == sender)
                {
                    zoomValueUpDown.Text = defaultZoomRate.ToString();
                }
                else if (rotateValueUpDown == (NumericUpDown)sender)
                {
                    rotateValueUpDown.Text = defaultRotation.ToString();
                }
                else if (alphaValueUpDown == sender)
                {
                    alphaValueUpDown.Text = defaultAlpha.ToString();
                }
            }
        }

        #region properties

        #region read only
        public bool IsOverlayDraw {
            get { return this.overlayOn.Checked; }
        }

        public Image OriginalImage
        {
            get { return this.originalImage; }
        }

        public float ZoomRate
        {
            get { return this.zoomRate; }
        }

        public float Alpha
        {
            get { return this.alpha; }
        }

        public float RotateValue
        {
            get { return this.rotateValue; }
        }

        /// <summary>
        /// Cleared by updateControlEnable whenever the overlay is off or no file is shown.
        /// </summary>
        public bool IsOverlayMoving
        {
            get { return this.MoveOverlayImg.Checked; }
        }

        #endregion

        #region r/w

        public uint ViewAssistType
        {
            get { return this.viewAssistType; }
            set { this.viewAssistType = value; }
        }

        /// <summary>
        /// Only a real change rebuilds the resized image; originalImage keeps its old fitted size,
        /// but MakeResizedImage recomputes the fit against the new base size.
        /// </summary>
        public System.Drawing.Size BaseImageSize
        {
            set
            {
                if (this.baseImageSize != value)
                {
                    this.baseImageSize = value;
                    this.MakeResizedImage();
                    this.SendOverlayImageEvent(OverlayImageEventArgs.OverlayEventMode.ChangeImage);
                }
            }
            get { return this.baseImageSize; }
        }

        #endregion

        #endregion

        #region methods

        #region public

        /// <summary>
        /// Clamps to ±180 through UpdateAvailableRotateValue and returns the stored degrees. For
        /// 200 the helper stores 180 without moving the controls; writing 180 to the box then
        /// raises ValueChanged, which moves the slider to 1800 and sends ChangeRotate.
        /// </summary>
        public float SetNormalizedRotateValue(float value)
        {
            this.UpdateAvailableRotateValue(value);
            this.rotateValueUpDown.Value = (decimal)rotateValue;

            return this.RotateValue;
        }

        /// <summary>
        /// Takes a fraction, converts it to percent with Convert.ToInt32 and clamps it to the
        /// slider range 25..200: 0.1 gives 10, then 25, so 0.25 is returned; 3.0 gives 200 and 2.0.
        /// A box change can also fire ValueChanged, so one call may send two zoom events.
        /// </summary>
        public float SetNormalizedZoomValue(float value)
        {
            int roundValue = Convert.ToInt32(value * 100.0f);
            if(roundValue < zoomSlider.Minimum)
            {
                roundValue = zoomSlider.Minimum;
            }
            if(roundValue > zoomSlider.Maximum)
            {
                roundValue = zoomSlider.Maximum;
            }

            zoomValueUpDown.Value = (decimal)roundValue;
            this.UpdateAvailableZoomValue((float)zoomValueUpDown.Value);
            this.MakeResizedImage();
            this.SendOverlayImageEvent(OverlayImageEventArgs.OverlayEventMode.ChangeZoomValue);

            return this.ZoomRate;
        }
        #endregion

        #region private

        /// <summary>
        /// Does nothing without an image; otherwise it builds a new bitmap that fits baseImageSize,
        /// keeps the aspect ratio, and is then multiplied by zoomRate.
        /// </summary>
        private void MakeResizedImage()
        {
            if (this.OriginalImage == null)
            {
                return;
            }

            float scale;
            // Comparing cross products avoids dividing aspect ratios. Base 1024x682 with a
            // 1024x1024 original: 1024*1024 > 682*1024, so the height decides, scale is 682/1024,
            // and at zoom 1.5 the result is 1023x1023.
            if (baseImageSize.Width * this.OriginalImage.Height > this.BaseImageSize.Height * this.OriginalImage.Width)
            {
                scale = (float)this.BaseImageSize.Height / (float)this.OriginalImage.Height;
            }
            else
            {
                scale = (float)this.BaseImageSize.Width / (float)this.OriginalImage.Width;
            }

            Bitmap newImage = new Bitmap((int)(this.OriginalImage.Width * scale * this.ZoomRate),
                                        (int)(this.OriginalImage.Height * scale * this.ZoomRate));
            if (newImage != null)
            {
                Graphics g = Graphics.FromImage(newImage);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;

                g.DrawImage(this.OriginalImage, 0, 0,
                            newImage.Width, newImage.Height);
            }
            this.resizedImage = newImage;
            
        }

        /// <summary>
        /// Every editing control is enabled only when the overlay is checked and a file name is
        /// shown; the delete button needs only the file name.
        /// </summary>
        private void updateControlEnable()
        {
            btnDelete.Enabled = this.overlayImgName.Text != "";

            zoomSlider.Enabled = (this.overlayOn.Checked & this.overlayImgName.Text != "");
            MoveOverlayImg.Enabled = (this.overlayOn.Checked & this.overlayImgName.Text != "");
            rotateSlider.Enabled = (this.overlayOn.Checked & this.overlayImgName.Text != "");
            alphaSlider.Enabled = (this.overlayOn.Checked & this.overlayImgName.Text != "");

            zoomValueUpDown.Enabled = (this.overlayOn.Checked & this.overlayImgName.Text != "");
            rotateValueUpDown.Enabled = (this.overlayOn.Checked & this.overlayImgName.Text != "");
            alphaValueUpDown.Enabled = (this.overlayOn.Checked & this.overlayImgName.Text != "");
            btnSetup.Enabled = (this.overlayOn.Checked & this.overlayImgName.Text != "");

            resetOverlay.Enabled = (this.overlayOn.Checked & this.overlayImgName.Text != "");

            label1.Enabled = (this.overlayOn.Checked & this.overlayImgName.Text != "");
            label2.Enabled = (this.overlayOn.Checked & this.overlayImgName.Text != "");
            label3.Enabled = (this.overlayOn.Checked & this.overlayImgName.Text != "");

            // A disabled move toggle is also forced off, and the event that follows tells
            // listeners the moving state that results.
            MoveOverlayImg.Checked = (this.MoveOverlayImg.Checked & this.overlayOn.Checked & this.overlayImgName.Text != "");

            this.SendOverlayImageEvent(OverlayImageEventArgs.OverlayEventMode.ChangeMovingState);
        }

        /// <summary>
        /// The test ignores case and looks only at the extension, including its dot: "a.Jpg" gives
        /// ".JPG" and passes, and a name with no extension gives "" and fails.
        /// </summary>
        private bool checkAllowOverlayFileType(string path)
        {
            bool bRet = false;

            switch (System.IO.Path.GetExtension(path).ToUpper())
            {
            case ".CR3": bRet = true; break;
            case ".CR2": bRet = true; break;
            case ".JPEG": bRet = true; break;
            case ".JPG": bRet = true; break;
            case ".BMP": bRet = true; break;
            case ".TIFF": bRet = true; break;
            case ".TIF": bRet = true; break;
            case ".GIF": bRet = true; break;
            case ".HIF": bRet = true; break;
            default: break;
            }

            return bRet;
        }
        
         #endregion

        #region eventhandler
     
        /// <summary>
        /// Checking the box with no image loaded opens the file dialog. If it fails or is cancelled
        /// the box is unchecked, which runs this handler again with Checked false, so the dialog
        /// does not open twice.
        /// </summary>
        private void overlayOn_CheckedChanged(object sender, EventArgs e)
        {
            if (this.OriginalImage == null && this.overlayOn.Checked)
            {
                bool isOverlayOpenSuccess = openOverlyaImage();
                this.overlayOn.Checked = isOverlayOpenSuccess;
            }
            
            updateControlEnable();
        }

        private bool openOverlyaImage()
        {
            bool bOpenSuccess = false;
            // The analytics flag is set on every attempt, including cancelled ones.
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.LvOverlayDisp);

            // リセットしてもファイルの種類の選択が変わらないよう、
            // FilterとFilterIndexだけ退避させる。
            string filter = this.openFileDialog1.Filter;
            int filterIndex = this.openFileDialog1.FilterIndex;
            
            // Reset clears the previous FileName along with the other dialog settings.
            this.openFileDialog1.Reset();
            this.openFileDialog1.Filter = filter;
            this.openFileDialog1.FilterIndex = filterIndex;

            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                bOpenSuccess = doOverlayImage();
            }
            return bOpenSuccess;
        }

        /// <summary>
        /// Reads the path from openFileDialog1.FileName, so callers set it first. Returns true only
        /// when the image loaded, was fitted and was announced with ChangeImage; every failure
        /// leaves FileName empty.
        /// </summary>
        private bool doOverlayImage()
        {
            bool bOpenSuccess = false;

            if( !this.checkAllowOverlayFileType(openFileDialog1.FileName) ) {
                // 非画像ファイルの場合ここでＮＧ
                this.openFileDialog1.FileName = string.Empty;
                // A rejected extension returns before the wait cursor is set, so no cursor needs
                // restoring.
                MessageBox.Show(this, StringTable.MSG_NOT_SUPPORT_FILE_TYPE, "EOS Utility", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return bOpenSuccess;
            }

            Image image = null;

            // Repaints first so the panel is drawn before the blocking load under the wait cursor.
            this.Refresh();
          
            Cursor lastCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                Bitmap loadBitmap = null;
                uint error;

                // CR2/CR3/HIFの場合はEdsImageToolsでサムネイルを回転させる
                if ((Path.GetExtension(this.openFileDialog1.FileName).ToUpper() == ".CR2")
                    || (Path.GetExtension(this.openFileDialog1.FileName).ToUpper() == ".CR3")
                    || (Path.GetExtension(this.openFileDialog1.FileName).ToUpper() == ".HIF"))
                {
                    // The embedded preview is tried first; for this one error code the camera name
                    // is shown and the load is abandoned, and any other error retries with the
                    // full-size image.
                    error = EdsImageTools.GetImage(this.openFileDialog1.FileName, EDSDK.EdsImageSource.Preview, true, viewAssistType, out loadBitmap);
                    if (error == 0x000000F3) {
                        // The format string holds literal \n sequences, and Replace turns them
                        // into real line breaks.
                        MessageBox.Show((string.Format(StringTable.MSG_HDRPQ_OVAELAY_OPEN_ERROR, EdsImageTools.GetCameraName(this.openFileDialog1.FileName))).Replace(@"\n", "\n"), "EOS Utility");
                        this.openFileDialog1.FileName = string.Empty;
                        return false;
                    } else if(error != EDSDK.EDS_ERR_OK) {
                        error = EdsImageTools.GetImage(this.openFileDialog1.FileName, EDSDK.EdsImageSource.FullView, true, viewAssistType, out loadBitmap);
                    }
                }
                else
                {
                    this.getImage(this.openFileDialog1.FileName, true, out loadBitmap);
                }

                // Fits the loaded bitmap to the base size the same way MakeResizedImage does. Base
                // 1024x682 with a 6000x4000 photo: 4,096,000 > 4,092,000, so scale is 682/4000 and
                // the copy is 1023x682.
                if (baseImageSize.Width * loadBitmap.Height > this.BaseImageSize.Height * loadBitmap.Width)
                {
                    // 基準サイズより横長の場合は高さに収まるように。
                    float scale = (float)this.BaseImageSize.Height / (float)loadBitmap.Height;
                    image = new Bitmap(loadBitmap, (int)(loadBitmap.Width * scale), (int)(loadBitmap.Height * scale));
                    // The scaled copy is a new bitmap, so the source can be released right away.
                    loadBitmap.Dispose();
                }
                else
                {
                    //基準サイズより縦長に場合は幅制限で。
                    float scale = (float)this.BaseImageSize.Width / (float)loadBitmap.Width;
                    image = new Bitmap(loadBitmap, (int)(loadBitmap.Width * scale), (int)(loadBitmap.Height * scale));
                    loadBitmap.Dispose();
                }
                
                this.originalImage = image;

                this.MakeResizedImage();
                this.SendOverlayImageEvent(OverlayImageEventArgs.OverlayEventMode.ChangeImage);

                bOpenSuccess = true;
            }
            catch
            {
                // Any exception during load, rotation or scaling ends here with bOpenSuccess still
                // false.
                MessageBox.Show(this, StringTable.MSG_NOT_SUPPORT_FILE_TYPE, "EOS Utility", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                this.Cursor = lastCursor;
                if (bOpenSuccess)
                {
                    // ファイル名表記部の更新
                    this.overlayImgName.Text = Path.GetFileName(this.openFileDialog1.FileName);
                    // The box shows only the file name, and the tooltip holds the full path.
                    this.toopTipFileName.SetToolTip(this.overlayImgName, this.openFileDialog1.FileName);
                }
            }

            // 読み込みに失敗した場合はここでファイル名をクリア
            if (!bOpenSuccess) {
                this.openFileDialog1.FileName = string.Empty;
            }
            
            return bOpenSuccess;
        }

        /// <summary>
        /// 画像はビューワー回転情報付けてないため、向き情報みて回転
        /// </summary>
        /// <param name="path"></param>
        /// <param name="bAutoRotete"></param>
        /// <param name="bmp"></param>
        private void getImage(string path, bool bAutoRotete, out Bitmap bmp)
        {
            // Opens the dialog's current file. For each property item with id 0x112, the first
            // value byte chooses the rotation named in the case labels, and other values leave the
            // bitmap as it is. A 90 or 270 turn swaps width and height before the caller fits the
            // image.
            bmp = new Bitmap(openFileDialog1.FileName);
            if (bAutoRotete) {
                PropertyItem[] pi = bmp.PropertyItems;
                foreach (PropertyItem p in pi) {
                    if (p.Id == 0x112) {
                        switch (p.Value[0]) {
                            case 3:	// 180
                                bmp.RotateFlip(RotateFlipType.Rotate180FlipNone);
                                break;
                            case 6:	// 90
                                bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);
                                break;
                            case 8:	// 270
                                bmp.RotateFlip(RotateFlipType.Rotate270FlipNone);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }
                
        #region ctrlPanel

        /// <summary>
        /// After a successful load the checkbox is set; because OriginalImage is now present,
        /// CheckedChanged only refreshes the enabled states.
        /// </summary>
        private void openOverlayImg_Click(object sender, EventArgs e)
        {
            if (openOverlyaImage())
            {
                this.overlayOn.Checked = true;
                this.updateControlEnable();
            }
        }

        #endregion

        #region sliders

        /// <summary>
        /// When a file was set before the control loaded, the boxes and fields are brought back in
        /// line with the slider positions.
        /// </summary>
        private void OverlayCtrlPanel_Load(object sender, EventArgs e)
        {
            if (this.openFileDialog1.FileName != "")
            {
                this.zoomValueUpDown.Value = (decimal)zoomSlider.Value;
                this.rotateValueUpDown.Value = (decimal)rotateSlider.Value / 10;
                this.alphaValueUpDown.Value = (decimal)alphaSlider.Value;

                zoomRate = zoomSlider.Value / 100.0f;
                rotateValue = rotateSlider.Value / 10.0f;
                alpha = alphaSlider.Value / 100.0f;
            }
            this.updateControlEnable();
        }

        #region zoomParam
        /// <summary>
        /// Scroll fires only on user input; writing the box then raises ValueChanged when the
        /// number differs, which repeats the update.
        /// </summary>
        private void zoomSlider_Scroll(object sender, EventArgs e)
        {
            zoomRate = zoomSlider.Value / 100.0f;
            this.zoomValueUpDown.Value = (decimal)zoomSlider.Value;

            MakeResizedImage();

            this.SendOverlayImageEvent(OverlayImageEventArgs.OverlayEventMode.ChangeZoomValue);
        }
        
        /// <summary>
        /// Values above 200 or below 10 percent store the limit as a fraction and leave the
        /// controls alone. Otherwise the value is rounded half up, e.g. 149.6 gives 150 and
        /// zoomRate 1.5, while the slider gets the value cut to an integer.
        /// </summary>
        private void UpdateAvailableZoomValue(float value)
        {
            if (value > 200)
            {
                zoomRate = 2.0f;
                return;
            }
            else if (value < 10)
            {
                zoomRate = 0.1f;
                return;
            }

            decimal decValue = (decimal)value + (decimal)0.5;
            decimal dFloor = System.Math.Floor(decValue);
            float fFloor = (float)dFloor; 

            zoomRate = fFloor / 100.0f;
            zoomSlider.Value = (int)value;
            // Writing the same value back raises no ValueChanged, so this does not loop.
            this.zoomValueUpDown.Value = (decimal)value;
        }

        /// <summary>
        /// Any exception from the update is discarded, and then no event is sent.
        /// </summary>
        private void zoomValueUpDown_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.UpdateAvailableZoomValue((float)zoomValueUpDown.Value);
                this.MakeResizedImage();

                this.SendOverlayImageEvent(OverlayImageEventArgs.OverlayEventMode.ChangeZoomValue);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs the same update, rebuild and event as the ValueChanged handler.
        /// </summary>
        private void zoomValueUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.UpdateAvailableZoomValue((float)zoomValueUpDown.Value);
                this.MakeResizedImage();
                this.SendOverlayImageEvent(OverlayImageEventArgs.OverlayEventMode.ChangeZoomValue);
            }
            catch
            {
            }
        }
        #endregion

        #region transparentRate
        /// <summary>
        /// Alpha needs no image rebuild because the event carries the alpha value, e.g. slider 35
        /// sends 0.35.
        /// </summary>
        private void transparentRate_Scroll(object sender, EventArgs e)
        {
            alpha = alphaSlider.Value / 100.0f;
            alphaValueUpDown.Value = (decimal)alphaSlider.Value;

            this.SendOverlayImageEvent(OverlayImageEventArgs.OverlayEventMode.ChangeAlpha);
        }

        /// <summary>
        /// In range, the percent is rounded half up and stored as a fraction, e.g. 49.5 gives 50
        /// and 0.5, and the slider and box follow.
        /// </summary>
        private void UpdateAvailableAlphaValue(float value)
        {
            if (value > 100)
            {
                alpha = 100.0f;
                return;
            }
            else if (value < 0)
            {
                alpha = 0.0f;
                return;
            }

            decimal decValue = (decimal)value + (decimal)0.5;
            decimal dFloor = System.Math.Floor(decValue);
            float fFloor = (float)dFloor; 

            alpha = fFloor / 100.0f;
            alphaSlider.Value = (int)value;
            alphaValueUpDown.Value = (decimal)value;
            
        }

        /// <summary>
        /// Exceptions are discarded, and then no ChangeAlpha event is sent.
        /// </summary>
        private void alphaValueUpDown_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.UpdateAvailableAlphaValue((float)alphaValueUpDown.Value);
                this.MakeResizedImage();
                this.SendOverlayImageEvent(OverlayImageEventArgs.OverlayEventMode.ChangeAlpha);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs the same update, rebuild and event as the ValueChanged handler.
        /// </summary>
        private void alphaValueUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.UpdateAvailableAlphaValue((float)alphaValueUpDown.Value);
                this.MakeResizedImage();
                this.SendOverlayImageEvent(OverlayImageEventArgs.OverlayEventMode.ChangeAlpha);
            }
            catch
            {
            }
        }
        #endregion

        #region rotateValue
        /// <summary>
        /// Slider tenths become degrees, e.g. -455 gives -45.5.
        /// </summary>
        private void rotateSlider_Scroll(object sender, EventArgs e)
        {
            rotateValue = rotateSlider.Value / 10.0f;
            this.rotateValueUpDown.Value = (decimal)rotateValue;

            this.SendOverlayImageEvent(OverlayImageEventArgs.OverlayEventMode.ChangeRotate);
        }

        /// <summary>
        /// Outside ±180 the limit is stored and the controls are left alone. Otherwise the slider
        /// gets value*10 rounded half up, e.g. 12.35 gives 124 and -12.35 gives -123, while
        /// rotateValue keeps the unrounded degrees.
        /// </summary>
        private void UpdateAvailableRotateValue(float value)
        {
            if (value > 180)
            {
                rotateValue = 180f;
                return;
            }
            else if (value < -180)
            {
                rotateValue = -180f;
                return;
            }

            decimal decValue = (decimal)value * 10 + (decimal)0.5;
            decimal dFloor = System.Math.Floor(decValue);
            float fFloor = (float)dFloor;

            rotateValue = value;
            rotateSlider.Value = Convert.ToInt32(fFloor);
            rotateValueUpDown.Value = (decimal)value;
        }

        /// <summary>
        /// Exceptions are discarded, and then no ChangeRotate event is sent.
        /// </summary>
        private void rotateValueUpDown_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateAvailableRotateValue((float)rotateValueUpDown.Value);
                MakeResizedImage();
                SendOverlayImageEvent(OverlayImageEventArgs.OverlayEventMode.ChangeRotate);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs the same update, rebuild and event as the ValueChanged handler.
        /// </summary>
        private void rotateValueUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                UpdateAvailableRotateValue((float)rotateValueUpDown.Value);
                MakeResizedImage();
                SendOverlayImageEvent(OverlayImageEventArgs.OverlayEventMode.ChangeRotate);
            }
            catch
            {
            }
        }
        #endregion

        #endregion

        #region events
        /// <summary>
        /// Raised on the calling thread; any change made before a handler subscribes is not
        /// replayed.
        /// </summary>
        public event OverlayImageEventHandler overlayImgInfoChanged;

        /// <summary>
        /// 変動があったら、変動がわかるイベントデータを送る
        /// </summary>
        /// <param name="mode">イベント種別</param>
        private void SendOverlayImageEvent(OverlayImageEventArgs.OverlayEventMode mode)
        {
            // Every event carries the full current state, whatever its mode, so subscribers can
            // use any field. The image is the same object this control holds, and it is replaced,
            // not altered, on each rebuild.
            if (this.overlayImgInfoChanged != null)
            {
                OverlayImageEventArgs args = new OverlayImageEventArgs();
                args.EventMode = mode;
                args.OverlayImage = this.resizedImage;
                args.ZoomValue = this.ZoomRate;
                args.Alpha = this.Alpha;
                args.RotateValue = this.RotateValue;
                args.IsMoving = this.IsOverlayMoving;

                this.overlayImgInfoChanged(this, args);
            }
        }

        /// <summary>
        /// 移動ボタンのクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MoveOverlayImg_Click(object sender, EventArgs e)
        {
            // The event reads IsOverlayMoving from the toggle's Checked state.
            this.SendOverlayImageEvent(OverlayImageEventArgs.OverlayEventMode.ChangeMovingState);
        }

        #endregion
        #endregion
        #endregion

        private void label3_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The helpers also move the sliders and boxes, and each box change can send its own event
        /// before the final Reset. Zoom gets its default in percent (100), which the helper turns
        /// into 1.0.
        /// </summary>
        private void resetOverlay_Click(object sender, EventArgs e)
        {
             this.UpdateAvailableRotateValue(defaultRotation);
            this.UpdateAvailableZoomValue(defaultZoomRate);
            this.UpdateAvailableAlphaValue(defaultAlpha);
            
            this.MakeResizedImage();

            this.SendOverlayImageEvent(OverlayImageEventArgs.OverlayEventMode.Reset);
        }

        private void clearOverlay_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.FileName = string.Empty;
            this.overlayImgName.Text = string.Empty;
            // Images are cleared before the reset so MakeResizedImage returns early and the Reset
            // event carries a null image; the emptied name also makes updateControlEnable disable
            // the controls.
            this.originalImage = null;
            this.resizedImage = null;
            this.overlayOn.Checked = false;

            resetOverlay_Click(sender, e);
        }

        /// <summary>
        /// Places the setup dialog so its right edge meets the form's client right edge and its
        /// bottom lines up with this panel's bottom, then shows it modally.
        /// </summary>
        private void bitmapButton1_Click(object sender, EventArgs e)
        {
            OverlaySetupDlg setupDlg = new OverlaySetupDlg();
            setupDlg.Location = this.PointToScreen(this.ClientRectangle.Location);
            Rectangle ownerRect = this.FindForm().RectangleToScreen(this.FindForm().ClientRectangle);
            setupDlg.Location = new Point(ownerRect.Right - setupDlg.Width, setupDlg.Top + (this.ClientRectangle.Height - setupDlg.Size.Height));
            setupDlg.ShowDialog();
        }

        /// <summary>
        /// Return toggles the checkbox, which follows the same CheckedChanged path as a click.
        /// </summary>
        private void overlayOn_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return)
            {
                this.overlayOn.Checked = !(this.overlayOn.Checked);
            }
        }
    }
}
