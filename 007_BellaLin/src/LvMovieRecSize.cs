/*
 * Draws a 170×24 strip of live-view movie icons onto the control's BackgroundImage: recording size
 * at x 0, slow/fast frame rate at x 40, frame rate at x 84 and compression structure at x 128.
 * setCameraController subscribes updateValue to the camera model's PropertyChanged event. Each
 * relevant property is moved onto the UI thread, stored in a field, and followed by update, which
 * redraws every region and invalidates the control. The Load handler asks for the starting values
 * through actionPerformed("getproperty"), so the replies come back through the same updateValue
 * path. Those requests are sent only if setCameraController ran before Load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    class LvMovieRecSize : UserControl
    {
        /// <summary>
        /// Stays null until setCameraController gets a non-null controller; every drawing method
        /// reads the camera model through it.
        /// </summary>
        private CameraController cameraController;
        /// <summary>
        /// Size code that picks the icon in updateMovieSizeIcon. The property event sets it, but
        /// when TypeOfMovieParam is 1 it is overwritten from the decoded movie parameter.
        /// </summary>
        private uint movieSize;
        /// <summary>
        /// Last value received for property 16778275u. It is decoded only when the model's
        /// MovieParamEx equals UInt64.MaxValue.
        /// </summary>
        private uint MovieParam;
        /// <summary>
        /// Last value received for PropID_MovieParamEx. It is decoded whenever the model's
        /// MovieParamEx is not UInt64.MaxValue.
        /// </summary>
        private ulong MovieParamEx;
        /// <summary>
        /// Crop, Super35 and 4K HQ flags choose icon variants. They are derived from decoded mode
        /// 8, 13 and 16; the 4K HQ flag is also set by the Movie4KHQMode property.
        /// </summary>
        private bool movieCrop;
        private bool movieSuper35;
        private bool movie4KHQ;

        /// <summary>
        /// Maps a decoded framerate code to its slow/fast icon. It is filled once in the
        /// constructor and only read after that.
        /// </summary>
        private Dictionary<uint, Image> SlowFastIconDict = new Dictionary<uint, Image>();


        /// <summary>
        /// LiveViewでMovieRecSizeを表示するコンポーネントを初期化する
        /// </summary>
        public LvMovieRecSize()
        {
            // Sets the background image that every update method draws into, so it must come
            // before any drawing.
            InitializeComponent();

            // Fills the dictionary before setCameraController can subscribe and make
            // updateSlowAndFastIcon look values up.
            createFileFramerateValueList();
        }

        public void setCameraController(CameraController cameraController)
        {
            // A null argument is ignored, so the control keeps whatever controller it had before,
            // or none.
            if (cameraController == null) return;
            this.cameraController = cameraController;
            // Nothing here removes this subscription, so calling this twice with the same model
            // makes each change reach updateValue twice.
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
            // Sets the starting visibility from movie support; a later Evf_Mode event replaces it.
            this.Visible = cameraController.CameraModel.IsSupportMovie;
        }


        /// <summary>
        /// Each branch matches one property ID. If the call comes from another thread, the branch
        /// posts the same call to the UI thread with BeginInvoke and returns at once, so fields and
        /// drawing only change on the UI thread.
        /// </summary>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == 16778514u)
            {
                if (this.InvokeRequired) { this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e }); return; }
                // When TypeOfMovieParam is 1 this value does not last: updateMovieSizeIcon
                // replaces it with the decoded size before drawing.
                movieSize = (uint)e.Data;
                this.update();
            }
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_Evf_Mode)
            {
                if (this.InvokeRequired) { this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e }); return; }
                // Only the TFT output device (1) shows the strip; every other value hides it. No
                // redraw is needed because the icons stay in the background image.
                this.Visible = ((uint)e.Data == (uint)EdsEvfOutputDevice.TFT);
            }
            if (e.PropertyID == 16778275u)
            {
                if (this.InvokeRequired) { this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e }); return; }
                MovieParam = (uint)e.Data;
                this.update();
            }
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_MovieParamEx)
            {
                if (this.InvokeRequired) { this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e }); return; }
                // The data is unboxed as ulong here, while the other branches unbox uint.
                MovieParamEx = (ulong)e.Data;
                this.update();
            }
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_Movie4KHQMode)
            {
                if (this.InvokeRequired) { this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e }); return; }

                // A value that is neither ON nor OFF leaves movie4KHQ unchanged, but the strip is
                // still redrawn.
                if ((uint)e.Data == (uint)EdsMovie4KHQMode.ON)
                {
                    movie4KHQ = true;
                }
                else if ((uint)e.Data == (uint)EdsMovie4KHQMode.OFF)
                {
                    movie4KHQ = false;
                }
                this.update();
            }
        }

        /// <summary>
        /// 画像の更新を行う
        /// </summary>
        private void update()
        {
            // Each method clears and draws its own separate horizontal slice, so their order does
            // not change the result. Only the size icon is drawn whatever TypeOfMovieParam is.
            this.updateMovieSizeIcon();
            this.updateFrameRateIcon();
            this.updateStructureIcon();
            this.updateSlowAndFastIcon();
            // Drawing into the background image does not repaint the control by itself; Invalidate
            // makes the new icons appear.
            this.Invalidate();
        }

        /// <summary>
        /// ムービーサイズを表示する
        /// </summary>
        private void updateMovieSizeIcon()
        {
            Point point = new Point(0, 0);
            Graphics g = Graphics.FromImage(this.BackgroundImage);
            // Clears the 38-pixel size slot first. A size code with no case below leaves it blank
            // instead of showing the old icon.
            g.FillRectangle(new SolidBrush(this.BackColor), new Rectangle(point.X, point.Y, 38, 24));
            // For TypeOfMovieParam 1 the size and flags come from the decoded parameter. For any
            // other type, movieSize stays as received from property 16778514u and the flags keep
            // their earlier values.
            if (cameraController.CameraModel.TypeOfMovieParam == 1)
            {
                // The model's MovieParamEx decides which decoder runs, but the value decoded is
                // this control's cached field.
                if (cameraController.CameraModel.MovieParamEx != UInt64.MaxValue)
                {
                    this.movieSize = LiveViewMovieFuncSettingEx.decodeMovieParamEx(this.MovieParamEx).size;
                    movieCrop = (LiveViewMovieFuncSettingEx.decodeMovieParamEx(this.MovieParamEx).mode == 8u);
                    movieSuper35 = (LiveViewMovieFuncSettingEx.decodeMovieParamEx(this.MovieParamEx).mode == 13u);
                    // The mode only overrides movie4KHQ when TypeOfMovie4KHQMode is 2; otherwise
                    // the Movie4KHQMode property event alone sets it.
                    if (cameraController.CameraModel.TypeOfMovie4KHQMode == 2)
                    {
                        movie4KHQ = (LiveViewMovieFuncSettingEx.decodeMovieParamEx(this.MovieParamEx).mode == 16u);
                    }
                }
                else
                {
                    this.movieSize = LiveViewMovieFuncSettingEx.decodeMovieParam(this.MovieParam).size;
                    movieCrop = (LiveViewMovieFuncSettingEx.decodeMovieParam(this.MovieParam).mode == 8u);
                    movieSuper35 = (LiveViewMovieFuncSettingEx.decodeMovieParam(this.MovieParam).mode == 13u);
                    if (cameraController.CameraModel.TypeOfMovie4KHQMode == 2)
                    {
                        movie4KHQ = (LiveViewMovieFuncSettingEx.decodeMovieParam(this.MovieParam).mode == 16u);
                    }
                }
                
            }
            // Codes with no case, such as 4, 6, 12 and 15, leave the cleared slot empty.
            switch (this.movieSize)
            {
                case 0:
                    // With custom picture support, 4K HQ wins over crop, and crop wins over
                    // Super35/1920. Without it, only the Super35 flag is checked.
                    if (cameraController.CameraModel.IsSupportCustomPicture)
                    {
                        if (movie4KHQ)
                        {
                            g.DrawImage(LiveViewResource.EU_LV_MOVIE_SIZE_FHD_FINE_N, point);
                        }
                        else if (movieCrop)
                        {
                            g.DrawImage(LiveViewResource.EU_LV_MOVIE_SIZE_FHD_CROP_N, point);
                        }
                        else
                        {
                            g.DrawImage((movieSuper35) ? LiveViewResource.EU_LV_MOVIE_SIZE_S35 : LiveViewResource.EU_LV_MOVIE_SIZE_1920, point);
                        }
                    }
                    else
                    {
                        g.DrawImage((movieSuper35) ? LiveViewResource.EU_LV_MOVIE_SIZE_S35 : LiveViewResource.EU_LV_MOVIE_SIZE_1920, point);
                    }
                    break;
                case 1:
                    g.DrawImage(LiveViewResource.EU_LV_MOVIE_SIZE_1280, point);
                    break;
                case 2:
                    // Only the crop flag matters for size 2.
                    if (movieCrop)
                    {
                        g.DrawImage(LiveViewResource.EU_LV_MOVIE_SIZE_Crop_640, point);
                    }
                    else
                    {
                        g.DrawImage(LiveViewResource.EU_LV_MOVIE_SIZE_640, point);
                    }
                    break;
                case 3:
                    // Precedence is 4K HQ, then crop, then plain. For example, 4K HQ with
                    // TypeOfMovie4KHQMode 2 and TypeOfMovieRecSizeIcon 0 draws 4K_D_FINE, and
                    // TypeOfMovie4KHQMode 0 falls back to 4K_D.
                    if (movie4KHQ)
                    {
                        if (cameraController.CameraModel.TypeOfMovie4KHQMode != 0)
                        {
                            if (cameraController.CameraModel.TypeOfMovieRecSizeIcon != 0)
                                g.DrawImage(LiveViewResource.EU_LV_MOVIE_SIZE_4K_FINE, point);
                            else
                                g.DrawImage(LiveViewResource.EU_LV_MOVIE_SIZE_4K_D_FINE, point);
                        }
                        else
                            g.DrawImage(LiveViewResource.EU_LV_MOVIE_SIZE_4K_D, point);
                    }
                    else if (movieCrop)
                    {
                        if (cameraController.CameraModel.TypeOfMovieRecSizeIcon != 0)
                            g.DrawImage(LiveViewResource.EU_LV_MOVIE_SIZE_4K_D_CROP, point);
                        else
                            g.DrawImage(LiveViewResource.EU_LV_MOVIE_SIZE_4K_D, point);
                    }
                    else
                    {
                        g.DrawImage(LiveViewResource.EU_LV_MOVIE_SIZE_4K_D, point);
                    }
                    break;
                case 5:
                    // Same precedence as case 3, plus one more step: with neither 4K HQ nor crop,
                    // TypeOfMovieRecSizeIcon 2 picks the 4K2K icon instead of 4K_U.
                    if (movie4KHQ)
                    {
                        if (cameraController.CameraModel.TypeOfMovie4KHQMode != 0)
                        {
                            if (cameraController.CameraModel.TypeOfMovieRecSizeIcon != 0)
                                g.DrawImage(LiveViewResource.EU_LV_MOVIE_SIZE_4K_FINE, point);
                            else
                                g.DrawImage(LiveViewResource.EU_LV_MOVIE_SIZE_4K_U_FINE, point);
                        }
                        else
                            g.DrawImage(LiveViewResource.EU_LV_MOVIE_SIZE_4K_U, point);
                    }
                    else if (movieCrop)
                    {
                        if (cameraController.CameraModel.TypeOfMovieRecSizeIcon != 0)
                            g.DrawImage(LiveViewResource.EU_LV_MOVIE_SIZE_4K_CROP, point);
                        else
                        {
                            g.DrawImage(LiveViewResource.EU_LV_MOVIE_SIZE_4K_U, point);
                        }
                    }
                    else if (cameraController.CameraModel.TypeOfMovieRecSizeIcon == 2)
                    {
                        g.DrawImage(LiveViewResource.EU_LV_MOVIE_SIZE_4K2K, point);
                    }
                    else
                    {
                        g.DrawImage(LiveViewResource.EU_LV_MOVIE_SIZE_4K_U, point);
                    }
                    break;
                case 7:
                    // 4K HQ wins over crop for size 7, and neither depends on camera type values.
                    if (movie4KHQ)
                    {
                        g.DrawImage(LiveViewResource.EU_LV_MOVIE_SIZE_2K_DCI_FINE_N, point);
                    }
                    else if (movieCrop)
                    {
                        g.DrawImage(LiveViewResource.EU_LV_MOVIE_SIZE_2K_DCI_CROP_N, point);
                    }
                    else
                    {
                        g.DrawImage(LiveViewResource.EU_LV_MOVIE_SIZE_2K_DCI_N, point);
                    }
                    break;
                case 8:
                    g.DrawImage(LiveViewResource.EU_LV_MOVIE_SIZE_8K_D, point);
                    break;
                case 9:
                    g.DrawImage(LiveViewResource.EU_LV_MOVIE_SIZE_8K_U, point);
                    break;
                case 10:
                    // Without custom picture support, size 10 leaves the slot empty.
                    if (cameraController.CameraModel.IsSupportCustomPicture)
                    {
                        g.DrawImage(LiveViewResource.EU_LV_MOVIE_SIZE_RAW_N, point);
                    }
                    break;
                case 11:
                    g.DrawImage(LiveViewResource.EU_LV_MOVIE_SIZE_SRAW_N, point);
                    break;
                case 13:
                // Codes 13 and 16 share one icon.
                case 16:
                    g.DrawImage(LiveViewResource.EU_LV_MOVIE_SIZE_OPENGATE_MP4_N, point);
                    break;
                case 14:
                    g.DrawImage(LiveViewResource.EU_LV_MOVIE_SIZE_OPENGATE_RAW_N, point);
                    break;
            }
            // The Graphics object is created per call and disposed here; drawing after this line
            // would throw.
            g.Dispose();
        }

        /// <summary>
        /// FrameRateを表示する
        /// </summary>
        private void updateFrameRateIcon()
        {
            // The frame rate slot is only cleared and redrawn for TypeOfMovieParam 1. For other
            // types it keeps whatever the background image already holds.
            if (cameraController.CameraModel.TypeOfMovieParam == 1)
            {
                Point point = new Point(84, 0);
                Graphics g = Graphics.FromImage(this.BackgroundImage);
                g.FillRectangle(new SolidBrush(this.BackColor), new Rectangle(point.X, point.Y, 42, 24));
                UInt32 framerate = 0;
                if (cameraController.CameraModel.MovieParamEx != UInt64.MaxValue)
                {
                    // The extended decoding gives the fileframerate field, while the basic
                    // decoding gives framerate, so the same switch reads two different fields.
                    framerate = LiveViewMovieFuncSettingEx.decodeMovieParamEx(this.MovieParamEx).fileframerate;
                }
                else
                {
                    framerate = LiveViewMovieFuncSettingEx.decodeMovieParam(this.MovieParam).framerate;
                }
                // Codes 0 to 2 share the first icon; codes above 13 leave the 42-pixel slot blank.
                switch (framerate)
                {
                    case 0:
                    case 1:
                    case 2:
                        g.DrawImage(LiveViewResource.EU_LV_MOVIE_FRAMERATE_2398, point);
                        break;
                    case 3:
                        g.DrawImage(LiveViewResource.EU_LV_MOVIE_FRAMERATE_2400, point);
                        break;
                    case 4:
                        g.DrawImage(LiveViewResource.EU_LV_MOVIE_FRAMERATE_2500, point);
                        break;
                    case 5:
                        g.DrawImage(LiveViewResource.EU_LV_MOVIE_FRAMERATE_3000, point);
                        break;
                    case 6:
                        g.DrawImage(LiveViewResource.EU_LV_MOVIE_FRAMERATE_5000, point);
                        break;
                    case 7:
                        g.DrawImage(LiveViewResource.EU_LV_MOVIE_FRAMERATE_6000, point);
                        break;
                    case 8:
                        g.DrawImage(LiveViewResource.EU_LV_MOVIE_FRAMERATE_10000, point);
                        break;
                    case 9:
                        g.DrawImage(LiveViewResource.EU_LV_MOVIE_FRAMERATE_11988, point);
                        break;
                    case 10:
                        g.DrawImage(LiveViewResource.EU_LV_MOVIE_FRAMERATE_15000, point);
                        break;
                    case 11:
                        g.DrawImage(LiveViewResource.EU_LV_MOVIE_FRAMERATE_17982, point);
                        break;
                    case 12:
                        g.DrawImage(LiveViewResource.EU_LV_MOVIE_FRAMERATE_20000, point);
                        break;
                    case 13:
                        g.DrawImage(LiveViewResource.EU_LV_MOVIE_FRAMERATE_23976, point);
                        break;
                    default:
                        break;
                }

                g.Dispose();
            }
        }

        /// <summary>
        /// 記録形式を表示する
        /// </summary>
        private void updateStructureIcon()
        {
            // Runs only for TypeOfMovieParam 1, like the frame rate slot, and draws at x 128.
            if (cameraController.CameraModel.TypeOfMovieParam == 1)
            {
                Point point = new Point(128, 0);
                Graphics g = Graphics.FromImage(this.BackgroundImage);
                g.FillRectangle(new SolidBrush(this.BackColor), new Rectangle(point.X, point.Y, 42, 24));
                UInt32 structure = 0;
                if (cameraController.CameraModel.MovieParamEx != UInt64.MaxValue)
                {
                    structure = LiveViewMovieFuncSettingEx.decodeMovieParamEx(this.MovieParamEx).structure;
                }
                else
                {
                    structure = LiveViewMovieFuncSettingEx.decodeMovieParam(this.MovieParam).structure;
                }
                // Codes 1 and 3 choose the compression or structure icon set by custom picture
                // support; 4 and 7 have one icon each, and every other code leaves the slot blank.
                switch (structure)
                {
                    case 1:
                        if (cameraController.CameraModel.IsSupportCustomPicture)
                        {
                            g.DrawImage(LiveViewResource.EU_LV_MOVIE_COMPRESSION_INTRA_N, point);
                        }
                        else
                        {
                            g.DrawImage(LiveViewResource.EU_LV_MOVIE_STRUCTURE_ALL_I, point);
                        }
                        break;
                    case 3:
                        if (cameraController.CameraModel.IsSupportCustomPicture)
                        {
                            g.DrawImage(LiveViewResource.EU_LV_MOVIE_COMPRESSION_LGOP_N, point);
                        }
                        else
                        {
                            g.DrawImage(LiveViewResource.EU_LV_MOVIE_STRUCTURE_IPB, point);
                        }
                        break;
                    case 7:
                        g.DrawImage(LiveViewResource.EU_LV_MOVIE_STRUCTURE_RAW, point);
                        break;
                    case 4:
                        g.DrawImage(LiveViewResource.EU_LV_MOVIE_STRUCTURE_MJPEG, point);
                        break;
                    default:
                        break;
                }

                g.Dispose();
            }
        }

        /// <summary>
        /// Draws the slow/fast frame rate icon at x 40 for TypeOfMovieParam 1, after clearing the
        /// slot.
        /// </summary>
        private void updateSlowAndFastIcon()
        {
            if (cameraController.CameraModel.TypeOfMovieParam == 1)
            {
                Graphics g = Graphics.FromImage(this.BackgroundImage);
                Point point = new Point(40, 0);
                g.FillRectangle(new SolidBrush(this.BackColor), new Rectangle(point.X, point.Y, 42, 24));
                // The icon is drawn only at mode dial position 201 when the extended parameter is
                // available, and it is decoded straight from the model's MovieParamEx, not this
                // control's copy.
                if (cameraController.CameraModel.ModeDialPosition == 201u && cameraController.CameraModel.MovieParamEx != UInt64.MaxValue)
                {
                    // The decoded framerate must be one of the keys added in
                    // createFileFramerateValueList, because the Dictionary indexer throws
                    // KeyNotFoundException for any other value. For example, code 120 gives the
                    // 12000 icon.
                    Image slowAndFastIconImage = SlowFastIconDict[LiveViewMovieFuncSettingEx.decodeMovieParamEx(cameraController.CameraModel.MovieParamEx).framerate];
                    g.DrawImage(slowAndFastIconImage, point);
                }
                g.Dispose();
            }
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so each code appears once across both groups,
        /// and this may run only once per instance.
        /// </summary>
        private void createFileFramerateValueList()
        {
            // HFR
            SlowFastIconDict.Add(180, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_18000);
            SlowFastIconDict.Add(175, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_17500);
            SlowFastIconDict.Add(168, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_16800);
            SlowFastIconDict.Add(150, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_15000);
            SlowFastIconDict.Add(144, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_14400);
            SlowFastIconDict.Add(125, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_12500);
            SlowFastIconDict.Add(96, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_9600);
            SlowFastIconDict.Add(90, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_9000);
            SlowFastIconDict.Add(75, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_7500);
            SlowFastIconDict.Add(72, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_7200);
            SlowFastIconDict.Add(58, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_5800);
            SlowFastIconDict.Add(56, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_5600);
            SlowFastIconDict.Add(54, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_5400);
            SlowFastIconDict.Add(52, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_5200);
            SlowFastIconDict.Add(48, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_4800);
            SlowFastIconDict.Add(46, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_4600);
            SlowFastIconDict.Add(44, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_4400);
            SlowFastIconDict.Add(42, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_4200);
            SlowFastIconDict.Add(40, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_4000);
            SlowFastIconDict.Add(38, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_3800);
            SlowFastIconDict.Add(36, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_3600);
            SlowFastIconDict.Add(34, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_3400);
            SlowFastIconDict.Add(32, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_3200);
            SlowFastIconDict.Add(28, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_2800);
            SlowFastIconDict.Add(26, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_2600);
            SlowFastIconDict.Add(24, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_2400);
            SlowFastIconDict.Add(23, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_2300);
            SlowFastIconDict.Add(22, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_2200);
            SlowFastIconDict.Add(21, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_2100);
            SlowFastIconDict.Add(20, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_2000);
            SlowFastIconDict.Add(19, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_1900);
            SlowFastIconDict.Add(18, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_1800);
            SlowFastIconDict.Add(17, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_1700);
            SlowFastIconDict.Add(16, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_1600);
            SlowFastIconDict.Add(15, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_1500);
            SlowFastIconDict.Add(5, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_500);

            // More Slow
            SlowFastIconDict.Add(120, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_12000);
            SlowFastIconDict.Add(100, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_10000);
            SlowFastIconDict.Add(60, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_6000);
            SlowFastIconDict.Add(50, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_5000);
            SlowFastIconDict.Add(30, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_3000);
            SlowFastIconDict.Add(25, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_2500);
            SlowFastIconDict.Add(12, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_1200);
            SlowFastIconDict.Add(6, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_600);
            SlowFastIconDict.Add(3, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_300);
            SlowFastIconDict.Add(2, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_200);
            SlowFastIconDict.Add(1, LiveViewResource.EU_LV_MOVIE_SLOWFAST_FRAMERATE_100);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LvMovieRecSize
            // 
            this.BackgroundImage = LiveViewResource.EU_LV_MOVIE_BACK;
            this.Name = "LvMovieRecSize";
            this.Size = new System.Drawing.Size(170, 24);
            this.Load += new System.EventHandler(this.LvViewModeDisp_Load);
            this.ResumeLayout(false);
        }
        #endregion




        #region フォームロードと各プロパティ更新

        /// <summary>
        /// Runs when the control first loads. It hides the strip and asks the camera for each
        /// property the strip shows; each reply arrives through updateValue.
        /// </summary>
        private void LvViewModeDisp_Load(object sender, EventArgs e)
        {
            if (cameraController != null)
            {
                // Hidden until the Evf_Mode reply decides visibility, so the strip does not show
                // for the wrong output device.
                this.Hide();
                cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_Evf_Mode));
                cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(16778514u));
                // The two movie parameter properties are only requested for TypeOfMovieParam 1,
                // the only type whose drawing decodes them.
                if (cameraController.CameraModel.TypeOfMovieParam == 1)
                {
                    cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(16778275u));
                    cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_MovieParamEx));
                }
                cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_Movie4KHQMode));
            }
        }
        #endregion
    
        /// <summary>
        /// Local copies of the values that updateValue compares against e.Data.
        /// </summary>
        private enum EdsEvfOutputDevice : uint { TFT = 1 }
        private enum EdsMovie4KHQMode : uint { OFF = 0, ON = 1 }
    }
}
