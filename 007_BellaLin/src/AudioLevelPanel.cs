/*
 * Draws a two-row stereo audio level meter and relabels its rows from camera settings. Level
 * events reach OnUpdateImage, possibly off the UI thread, and are marshalled onto it. The first
 * event with a nonzero DataType builds 22 segments per row through preparePanel, and every event
 * then repaints each segment into a bitmap held by AudioLevelArea. setCameraController must run
 * before that first event: it stores the controller that updateLabelLR reads and subscribes
 * updateValue to property changes, which relabel the rows. The segment lists and the bitmap are
 * built once and then only drawn over.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    public class AudioLevelPanel : UserControl
    {
        /// <summary>
        /// Source of the CameraModel settings that updateLabelLR reads; stays null until
        /// setCameraController is called, and isSetCameraController reports whether it has been.
        /// </summary>
        private CameraController cameraController;

        private System.ComponentModel.IContainer components = null;
        private CustomControl.AntiAliasLabel antiAliasLabel1;
        private CustomControl.AntiAliasLabel unitLabelSeg0;
        private CustomControl.AntiAliasLabel unitLabelSeg7;
        private CustomControl.AntiAliasLabel unitLabelSeg21;
        private PictureBox AudioLevelArea;
        private CustomControl.AntiAliasLabel LabelR;
        private CustomControl.AntiAliasLabel LabelL;
        private PictureBox unitPointSeg21;
        private PictureBox unitPointSeg0;
        private PictureBox unitPointSeg7;
        private CustomControl.AntiAliasLabel unitLabelSeg4;
        private PictureBox unitPointSeg4;
        private CustomControl.AntiAliasLabel unitLabelSeg11;
        private PictureBox unitPointSeg11;
        private CustomControl.AntiAliasLabel unitLabelSeg15;
        private PictureBox unitPointSeg15;
        private CustomControl.AntiAliasLabel unitLabelSeg19;
        private PictureBox unitPointSeg19;

        /// <summary>
        /// One meter cell: segValue is its level index (21 at the quiet left end down to 0 at the
        /// loud right end), pos is the top-left corner where it is drawn in the AudioLevelArea
        /// bitmap, and img is the lit image used when the level or the peak reaches it.
        /// </summary>
        private struct levelSeg
        {
            public int segValue;
            public Point pos;
            public bool disp;
            public Image img;

            public levelSeg(int inSegValue, Point position, bool display, Image image)
            {
                segValue = inSegValue;
                pos = position;
                disp = display;
                img = image;
            }
        }

        /// <summary>
        /// Segment rows in left-to-right order, filled once by preparePanel; an empty R list is the
        /// signal that the panel has not been prepared yet.
        /// </summary>
        List<levelSeg> audioLevelL = new List<levelSeg>();
        List<levelSeg> audioLevelR = new List<levelSeg>();

        #region 初期化
        public AudioLevelPanel()
        {
            InitializeComponent();

            audioLevelL.Clear();
            audioLevelR.Clear();
        }
        #endregion

        #region イベント受け取り
        /// <summary>
        /// レベル変化で呼び出されるイベント
        /// </summary>
        public void OnUpdateImage(object sender, EvfImageEventArgs e)
        {
            // The segment lists are built only once, from the first event whose DataType is not 0.
            // The scale chosen then stays fixed even if a later DataType differs. This runs before
            // the first draw, only on the UI thread, and it ends by reading cameraController, so the
            // controller must be set before that first event.
            if ((audioLevelR.Count == 0) && (e.Audio.DataType != 0) && !this.InvokeRequired)
            {
                preparePanel(e);
            }

            if (this.InvokeRequired)
            {
                try
                {
                    // Invoke blocks the event thread until the UI thread has re-entered this
                    // method and finished drawing; any exception from the call, such as one raised
                    // once the control's handle is gone, is swallowed and that frame is skipped.
                    this.Invoke(new EvfImageEventHandler(OnUpdateImage), new object[] { sender, e });
                }
                catch { }
            }
            else
            {
                if (AudioLevelArea.Image == null)
                {
                    // Created lazily at the picture box's size at the time of the first draw; a
                    // later resize doesn't replace it.
                    AudioLevelArea.Image = new Bitmap(AudioLevelArea.Width, AudioLevelArea.Height);
                }
                // Only the segment cells are redrawn; the rest of the bitmap keeps whatever was
                // drawn before.
                Graphics gr = Graphics.FromImage(AudioLevelArea.Image);
                // Lower segValue means louder: a segment is lit when its index is at or above
                // LevelL. With LevelL = 15, segments 21 down to 15 (the seven leftmost) are lit
                // and 14 down to 0 are drawn disabled.
                foreach (levelSeg ls in audioLevelL)
                {
                    // DataType 0 greys out every segment, so a meter that was built earlier goes
                    // fully dark.
                    if (e.Audio.DataType == 0)
                    {
                        gr.DrawImage(LiveViewResource.EU_AUDIO_POINT_DISABLE, ls.pos);
                    }
                    else if (ls.segValue >= e.Audio.LevelL)
                    {
                        gr.DrawImage(ls.img, ls.pos);
                    }
                    else
                    {
                        // The peak index lights one extra segment past the level bar; with LevelL
                        // 15 and PeakL 10, segment 10 at x = 120 is also lit while 14 to 11 stay
                        // dark.
                        if (ls.segValue == e.Audio.PeakL)
                        {
                            gr.DrawImage(ls.img, ls.pos);
                        }
                        else
                        {
                            gr.DrawImage(LiveViewResource.EU_AUDIO_POINT_DISABLE, ls.pos);
                        }
                    }
                }
                // Same rule for the right row, against LevelR and PeakR.
                foreach (levelSeg rs in audioLevelR)
                {
                    if (e.Audio.DataType == 0)
                    {
                        gr.DrawImage(LiveViewResource.EU_AUDIO_POINT_DISABLE, rs.pos);
                    }
                    else if (rs.segValue >= e.Audio.LevelR)
                    {
                        gr.DrawImage(rs.img, rs.pos);
                    }
                    else
                    {
                        if (rs.segValue == e.Audio.PeakR)
                        {
                            gr.DrawImage(rs.img, rs.pos);
                        }
                        else
                        {
                            gr.DrawImage(LiveViewResource.EU_AUDIO_POINT_DISABLE, rs.pos);
                        }
                    }
                }
                gr.Dispose();
                // Drawing into the Image does not repaint the PictureBox by itself; Invalidate
                // schedules that repaint.
                AudioLevelArea.Invalidate();
            }
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// Runs for every property change of the subscribed camera model and relabels the rows only
        /// for two property IDs.
        /// </summary>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // BeginInvoke only queues the call and returns, so the camera's event thread is not
            // held up; the queued call re-enters this method on the UI thread.
            if (this.InvokeRequired)
            {
                //コントロールの作成元のスレッド以外からのアクセスであれば
                //Invokeを介してコントロールを操作する
                // A closed window's panel stays subscribed but has no handle left: the change is dropped.
                try { this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e }); }
                catch { }
                return;
            }

            // Both checks lead to the same relabel; updateLabelLR reads every setting again, so
            // the new value carried in e is not used.
            if (e.PropertyID == 0x0100046F)
            {
                updateLabelLR();
            }
            if (e.PropertyID == EDSDKLib.EDSDK.PropID_HeadphoneChannelRecMonitor)
            {
                updateLabelLR();
            }
        }
        #endregion

        #region 関数
        /// <summary>
        /// カメラコントローラがセットされているか
        /// </summary>
        public bool isSetCameraController()
        {
            return (this.cameraController != null);
        }

        /// <summary>
        /// カメラコントローラをセット
        /// </summary>
        public void setCameraController(CameraController cameraController)
        {
            // Passing null clears the field without subscribing; the handler is attached once per
            // non-null call, so setting the same controller twice makes updateValue run twice per
            // change.
            this.cameraController = cameraController;
            if (this.cameraController != null)
            {
                this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
            }
        }

        /// <summary>
        /// Builds both rows left to right from index 21 down to 0 and sets the scale marks for the
        /// DataType of the given event; called once, from OnUpdateImage on the UI thread.
        /// </summary>
        private void preparePanel(EvfImageEventArgs e)
        {
            // Cells are 10 px apart starting 10 px in, so segValue n sits at x = 10 + (21 - n) *
            // 10: segValue 21 at x = 10, segValue 10 at p12 = 120, segValue 0 at p22 = 220.
            int wp = 10;
            int margin = 10;

            int p2 = margin + wp;
            int p3 = p2 + wp;
            int p4 = p3 + wp;
            int p5 = p4 + wp;
            int p6 = p5 + wp;
            int p7 = p6 + wp;
            int p8 = p7 + wp;
            int p9 = p8 + wp;
            int p10 = p9 + wp;
            int p11 = p10 + wp;
            int p12 = p11 + wp;
            int p13 = p12 + wp;
            int p14 = p13 + wp;
            int p15 = p14 + wp;
            int p16 = p15 + wp;
            int p17 = p16 + wp;
            int p18 = p17 + wp;
            int p19 = p18 + wp;
            int p20 = p19 + wp;
            int p21 = p20 + wp;
            int p22 = p21 + wp;

            // Top edge of the left row.
            int h1 = 7;
            //L
            audioLevelL.Add(new levelSeg(21, new Point(margin, h1), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));        //margin
            audioLevelL.Add(new levelSeg(20, new Point(p2, h1), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));        //音量小↓  
            audioLevelL.Add(new levelSeg(19, new Point(p3, h1), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));
            audioLevelL.Add(new levelSeg(18, new Point(p4, h1), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));
            audioLevelL.Add(new levelSeg(17, new Point(p5, h1), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));
            audioLevelL.Add(new levelSeg(16, new Point(p6, h1), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));
            audioLevelL.Add(new levelSeg(15, new Point(p7, h1), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));
            audioLevelL.Add(new levelSeg(14, new Point(p8, h1), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));
            audioLevelL.Add(new levelSeg(13, new Point(p9, h1), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));
            audioLevelL.Add(new levelSeg(12, new Point(p10, h1), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));
            audioLevelL.Add(new levelSeg(11, new Point(p11, h1), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));
            audioLevelL.Add(new levelSeg(10, new Point(p12, h1), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));
            audioLevelL.Add(new levelSeg(9, new Point(p13, h1), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));
            audioLevelL.Add(new levelSeg(8, new Point(p14, h1), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));
            // Image bands by index: 21 to 8 normal, 7 to 5 middle, 4 to 1 middle or higher
            // depending on DataType, and 0 alone uses the HI image.
            audioLevelL.Add(new levelSeg(7, new Point(p15, h1), false, LiveViewResource.EU_AUDIO_POINT_MIDDLE));
            audioLevelL.Add(new levelSeg(6, new Point(p16, h1), false, LiveViewResource.EU_AUDIO_POINT_MIDDLE));
            audioLevelL.Add(new levelSeg(5, new Point(p17, h1), false, LiveViewResource.EU_AUDIO_POINT_MIDDLE));
            // DataType 1 keeps 4 to 1 in the middle image, so only segment 0 stands out; any other
            // nonzero DataType gives them the higher image.
            if ((int)e.Audio.DataType == 1)
            {
                audioLevelL.Add(new levelSeg(4, new Point(p18, h1), false, LiveViewResource.EU_AUDIO_POINT_MIDDLE));
                audioLevelL.Add(new levelSeg(3, new Point(p19, h1), false, LiveViewResource.EU_AUDIO_POINT_MIDDLE));
                audioLevelL.Add(new levelSeg(2, new Point(p20, h1), false, LiveViewResource.EU_AUDIO_POINT_MIDDLE));
                audioLevelL.Add(new levelSeg(1, new Point(p21, h1), false, LiveViewResource.EU_AUDIO_POINT_MIDDLE));
            }
            else
            {
                audioLevelL.Add(new levelSeg(4, new Point(p18, h1), false, LiveViewResource.EU_AUDIO_POINT_HIGHER));
                audioLevelL.Add(new levelSeg(3, new Point(p19, h1), false, LiveViewResource.EU_AUDIO_POINT_HIGHER));
                audioLevelL.Add(new levelSeg(2, new Point(p20, h1), false, LiveViewResource.EU_AUDIO_POINT_HIGHER));
                audioLevelL.Add(new levelSeg(1, new Point(p21, h1), false, LiveViewResource.EU_AUDIO_POINT_HIGHER));
            }
            audioLevelL.Add(new levelSeg(0, new Point(p22, h1), false, LiveViewResource.EU_AUDIO_POINT_HI));      //音量大↑  

            // Top edge of the right row, 13 px below the left one; the same 22 indices, x
            // positions and images follow.
            int h2 = 20;

            //R
            audioLevelR.Add(new levelSeg(21, new Point(margin, h2), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));        //margin
            audioLevelR.Add(new levelSeg(20, new Point(p2, h2), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));        //音量小↓  
            audioLevelR.Add(new levelSeg(19, new Point(p3, h2), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));
            audioLevelR.Add(new levelSeg(18, new Point(p4, h2), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));
            audioLevelR.Add(new levelSeg(17, new Point(p5, h2), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));
            audioLevelR.Add(new levelSeg(16, new Point(p6, h2), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));
            audioLevelR.Add(new levelSeg(15, new Point(p7, h2), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));
            audioLevelR.Add(new levelSeg(14, new Point(p8, h2), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));
            audioLevelR.Add(new levelSeg(13, new Point(p9, h2), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));
            audioLevelR.Add(new levelSeg(12, new Point(p10, h2), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));
            audioLevelR.Add(new levelSeg(11, new Point(p11, h2), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));
            audioLevelR.Add(new levelSeg(10, new Point(p12, h2), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));
            audioLevelR.Add(new levelSeg(9, new Point(p13, h2), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));
            audioLevelR.Add(new levelSeg(8, new Point(p14, h2), false, LiveViewResource.EU_AUDIO_POINT_NORMAL));
            audioLevelR.Add(new levelSeg(7, new Point(p15, h2), false, LiveViewResource.EU_AUDIO_POINT_MIDDLE));
            audioLevelR.Add(new levelSeg(6, new Point(p16, h2), false, LiveViewResource.EU_AUDIO_POINT_MIDDLE));
            audioLevelR.Add(new levelSeg(5, new Point(p17, h2), false, LiveViewResource.EU_AUDIO_POINT_MIDDLE));
            if ((int)e.Audio.DataType == 1)
            {
                audioLevelR.Add(new levelSeg(4, new Point(p18, h2), false, LiveViewResource.EU_AUDIO_POINT_MIDDLE));
                audioLevelR.Add(new levelSeg(3, new Point(p19, h2), false, LiveViewResource.EU_AUDIO_POINT_MIDDLE));
                audioLevelR.Add(new levelSeg(2, new Point(p20, h2), false, LiveViewResource.EU_AUDIO_POINT_MIDDLE));
                audioLevelR.Add(new levelSeg(1, new Point(p21, h2), false, LiveViewResource.EU_AUDIO_POINT_MIDDLE));
            }
            else
            {
                audioLevelR.Add(new levelSeg(4, new Point(p18, h2), false, LiveViewResource.EU_AUDIO_POINT_HIGHER));
                audioLevelR.Add(new levelSeg(3, new Point(p19, h2), false, LiveViewResource.EU_AUDIO_POINT_HIGHER));
                audioLevelR.Add(new levelSeg(2, new Point(p20, h2), false, LiveViewResource.EU_AUDIO_POINT_HIGHER));
                audioLevelR.Add(new levelSeg(1, new Point(p21, h2), false, LiveViewResource.EU_AUDIO_POINT_HIGHER));
            }
            audioLevelR.Add(new levelSeg(0, new Point(p22, h2), false, LiveViewResource.EU_AUDIO_POINT_HI));      //音量大↑  

            // The scale marks follow the same DataType: DataType 1 hides the 4, 11, 15 and 19
            // marks and relabels the left end as "-dB40" at x = 11; any other value shows them,
            // hides the segment-21 point and uses "-dB" at x = 20. The DataType 1 branch leaves
            // unitPointSeg21's visibility as the designer set it.
            if ((int)e.Audio.DataType == 1)
            {
                unitLabelSeg4.Visible = false;
                unitPointSeg4.Visible = false;
                unitLabelSeg11.Visible = false;
                unitPointSeg11.Visible = false;
                unitLabelSeg15.Visible = false;
                unitPointSeg15.Visible = false;
                unitLabelSeg19.Visible = false;
                unitPointSeg19.Visible = false;
                unitLabelSeg21.Text = "-dB40";

                Point p = new Point(11, 3);
                unitLabelSeg21.Location = p;
            }
            else
            {
                unitLabelSeg4.Visible = true;
                unitPointSeg4.Visible = true;
                unitLabelSeg11.Visible = true;
                unitPointSeg11.Visible = true;
                unitLabelSeg15.Visible = true;
                unitPointSeg15.Visible = true;
                unitLabelSeg19.Visible = true;
                unitPointSeg19.Visible = true;
                unitPointSeg21.Visible = false;
                unitLabelSeg21.Text = "-dB";

                Point p = new Point(20, 3);
                unitLabelSeg21.Location = p;
            }

            // Row labels depend on camera settings, not on DataType, so they are set here once and
            // afterwards only through updateValue.
            updateLabelLR();
        }

        /// <summary>
        /// L/Rのラベル変更
        /// </summary>
        private void updateLabelLR()
        {
            // Three layouts in priority order: TypeOfAudioSetting 1 picks channel names from the
            // headphone monitor setting, otherwise MicType 3 or 4 gives CH1/CH2, otherwise plain
            // L/R.
            if (this.cameraController.CameraModel.TypeOfAudioSetting == 1)
            {
                // Monitor values 0 to 3 map to CH1/CH2, 4 to 7 to CH3/CH4, 8 and 9 to mixed pairs,
                // 10 to 1/3 and 2/4; any other value keeps the previous text but still gets the
                // position and font below.
                switch (this.cameraController.CameraModel.HeadphoneChannelRecMonitor)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                        LabelL.Text = "CH1:";
                        LabelR.Text = "CH2:";
                        break;
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                        LabelL.Text = "CH3:";
                        LabelR.Text = "CH4:";
                        break;
                    case 8:
                        LabelL.Text = "CH1:";
                        LabelR.Text = "CH3:";
                        break;
                    case 9:
                        LabelL.Text = "CH2:";
                        LabelR.Text = "CH4:";
                        break;
                    case 10:
                        LabelL.Text = "1/3:";
                        LabelR.Text = "2/4:";
                        break;
                }

                // Channel names are longer than L/R, so they start at x = 0 with an 8.25 pt font,
                // while L/R sit at x = 5, one pixel higher, at 9 pt.
                LabelL.Location = new Point(0, 23);
                LabelR.Location = new Point(0, 39);

                // A new Font is created on every call, even when the text is unchanged.
                LabelL.Font = new Font("Consolas", 8.25F, FontStyle.Bold);
                LabelR.Font = new Font("Consolas", 8.25F, FontStyle.Bold);

            }
            else if (this.cameraController.CameraModel.MicType == 3
                || this.cameraController.CameraModel.MicType == 4)
            {
                LabelL.Text = "CH1:";
                LabelR.Text = "CH2:";

                LabelL.Location = new Point(0, 23);
                LabelR.Location = new Point(0, 39);

                LabelL.Font = new Font("Consolas", 8.25F, FontStyle.Bold);
                LabelR.Font = new Font("Consolas", 8.25F, FontStyle.Bold);
            }
            else
            {
                LabelL.Text = "L:";
                LabelR.Text = "R:";

                LabelL.Location = new Point(5, 22);
                LabelR.Location = new Point(5, 38);

                LabelL.Font = new Font("Consolas", 9F, FontStyle.Bold);
                LabelR.Font = new Font("Consolas", 9F, FontStyle.Bold);
            }
        }
        #endregion

        #region コンポーネント デザイナーで生成されたコード
        /// <summary>
        /// components stays null here, so only base.Dispose runs, and it disposes the child
        /// controls held in the Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Positions, sizes and texts come from the resource file through ApplyResources; the code
        /// sets only images, colours and names. AudioLevelArea gets no image, which is why
        /// OnUpdateImage creates its bitmap. Controls added earlier sit higher in z-order, so the
        /// row labels and scale marks are drawn over AudioLevelArea.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AudioLevelPanel));
            this.unitPointSeg7 = new PictureBox();
            this.unitPointSeg0 = new PictureBox();
            this.unitPointSeg21 = new PictureBox();
            this.AudioLevelArea = new PictureBox();
            this.unitLabelSeg0 = new CustomControl.AntiAliasLabel();
            this.unitLabelSeg7 = new CustomControl.AntiAliasLabel();
            this.unitLabelSeg21 = new CustomControl.AntiAliasLabel();
            this.LabelR = new CustomControl.AntiAliasLabel();
            this.LabelL = new CustomControl.AntiAliasLabel();
            this.antiAliasLabel1 = new CustomControl.AntiAliasLabel();
            this.unitLabelSeg4 = new CustomControl.AntiAliasLabel();
            this.unitPointSeg4 = new PictureBox();
            this.unitLabelSeg11 = new CustomControl.AntiAliasLabel();
            this.unitPointSeg11 = new PictureBox();
            this.unitLabelSeg15 = new CustomControl.AntiAliasLabel();
            this.unitPointSeg15 = new PictureBox();
            this.unitLabelSeg19 = new CustomControl.AntiAliasLabel();
            this.unitPointSeg19 = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.unitPointSeg7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitPointSeg0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitPointSeg21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AudioLevelArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitPointSeg4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitPointSeg11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitPointSeg15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitPointSeg19)).BeginInit();
            this.SuspendLayout();
            // 
            // unitPointSeg7
            // 
            this.unitPointSeg7.Image = LiveViewResource.EU_AUDIO_POINT_MIDDLE_LEVEL;
            resources.ApplyResources(this.unitPointSeg7, "unitPointSeg7");
            this.unitPointSeg7.Name = "unitPointSeg7";
            this.unitPointSeg7.TabStop = false;
            // 
            // unitPointSeg0
            // 
            this.unitPointSeg0.Image = LiveViewResource.EU_AUDIO_POINT_NORMAL;
            resources.ApplyResources(this.unitPointSeg0, "unitPointSeg0");
            this.unitPointSeg0.Name = "unitPointSeg0";
            this.unitPointSeg0.TabStop = false;
            // 
            // unitPointSeg21
            // 
            this.unitPointSeg21.Image = LiveViewResource.EU_AUDIO_POINT_NORMAL;
            resources.ApplyResources(this.unitPointSeg21, "unitPointSeg21");
            this.unitPointSeg21.Name = "unitPointSeg21";
            this.unitPointSeg21.TabStop = false;
            // 
            // AudioLevelArea
            // 
            resources.ApplyResources(this.AudioLevelArea, "AudioLevelArea");
            this.AudioLevelArea.Name = "AudioLevelArea";
            this.AudioLevelArea.TabStop = false;
            // 
            // unitLabelSeg0
            // 
            resources.ApplyResources(this.unitLabelSeg0, "unitLabelSeg0");
            this.unitLabelSeg0.BackColor = Color.Transparent;
            this.unitLabelSeg0.ForeColor = Color.White;
            this.unitLabelSeg0.Name = "unitLabelSeg0";
            this.unitLabelSeg0.UseCompatibleTextRendering = true;
            // 
            // unitLabelSeg7
            // 
            resources.ApplyResources(this.unitLabelSeg7, "unitLabelSeg7");
            this.unitLabelSeg7.BackColor = Color.Transparent;
            this.unitLabelSeg7.ForeColor = Color.White;
            this.unitLabelSeg7.Name = "unitLabelSeg7";
            this.unitLabelSeg7.UseCompatibleTextRendering = true;
            // 
            // unitLabelSeg21
            // 
            resources.ApplyResources(this.unitLabelSeg21, "unitLabelSeg21");
            this.unitLabelSeg21.BackColor = Color.Transparent;
            this.unitLabelSeg21.ForeColor = Color.White;
            this.unitLabelSeg21.Name = "unitLabelSeg21";
            this.unitLabelSeg21.UseCompatibleTextRendering = true;
            // 
            // LabelR
            // 
            resources.ApplyResources(this.LabelR, "LabelR");
            this.LabelR.BackColor = Color.Transparent;
            this.LabelR.ForeColor = Color.White;
            this.LabelR.Name = "LabelR";
            this.LabelR.UseCompatibleTextRendering = true;
            // 
            // LabelL
            // 
            resources.ApplyResources(this.LabelL, "LabelL");
            this.LabelL.BackColor = Color.Transparent;
            this.LabelL.ForeColor = Color.White;
            this.LabelL.Name = "LabelL";
            this.LabelL.UseCompatibleTextRendering = true;
            // 
            // antiAliasLabel1
            // 
            resources.ApplyResources(this.antiAliasLabel1, "antiAliasLabel1");
            this.antiAliasLabel1.Name = "antiAliasLabel1";
            this.antiAliasLabel1.UseCompatibleTextRendering = true;
            // 
            // unitLabelSeg4
            // 
            resources.ApplyResources(this.unitLabelSeg4, "unitLabelSeg4");
            this.unitLabelSeg4.BackColor = Color.Transparent;
            this.unitLabelSeg4.ForeColor = Color.White;
            this.unitLabelSeg4.Name = "unitLabelSeg4";
            this.unitLabelSeg4.UseCompatibleTextRendering = true;
            // 
            // unitPointSeg4
            // 
            this.unitPointSeg4.Image = LiveViewResource.EU_AUDIO_POINT_NORMAL;
            resources.ApplyResources(this.unitPointSeg4, "unitPointSeg4");
            this.unitPointSeg4.Name = "unitPointSeg4";
            this.unitPointSeg4.TabStop = false;
            // 
            // unitLabelSeg11
            // 
            resources.ApplyResources(this.unitLabelSeg11, "unitLabelSeg11");
            this.unitLabelSeg11.BackColor = Color.Transparent;
            this.unitLabelSeg11.ForeColor = Color.White;
            this.unitLabelSeg11.Name = "unitLabelSeg11";
            this.unitLabelSeg11.UseCompatibleTextRendering = true;
            // 
            // unitPointSeg11
            // 
            this.unitPointSeg11.Image = LiveViewResource.EU_AUDIO_POINT_NORMAL;
            resources.ApplyResources(this.unitPointSeg11, "unitPointSeg11");
            this.unitPointSeg11.Name = "unitPointSeg11";
            this.unitPointSeg11.TabStop = false;
            // 
            // unitLabelSeg15
            // 
            resources.ApplyResources(this.unitLabelSeg15, "unitLabelSeg15");
            this.unitLabelSeg15.BackColor = Color.Transparent;
            this.unitLabelSeg15.ForeColor = Color.White;
            this.unitLabelSeg15.Name = "unitLabelSeg15";
            this.unitLabelSeg15.UseCompatibleTextRendering = true;
            // 
            // unitPointSeg15
            // 
            this.unitPointSeg15.Image = LiveViewResource.EU_AUDIO_POINT_NORMAL;
            resources.ApplyResources(this.unitPointSeg15, "unitPointSeg15");
            this.unitPointSeg15.Name = "unitPointSeg15";
            this.unitPointSeg15.TabStop = false;
            // 
            // unitLabelSeg19
            // 
            resources.ApplyResources(this.unitLabelSeg19, "unitLabelSeg19");
            this.unitLabelSeg19.BackColor = Color.Transparent;
            this.unitLabelSeg19.ForeColor = Color.White;
            this.unitLabelSeg19.Name = "unitLabelSeg19";
            this.unitLabelSeg19.UseCompatibleTextRendering = true;
            // 
            // unitPointSeg19
            // 
            this.unitPointSeg19.Image = LiveViewResource.EU_AUDIO_POINT_NORMAL;
            resources.ApplyResources(this.unitPointSeg19, "unitPointSeg19");
            this.unitPointSeg19.Name = "unitPointSeg19";
            this.unitPointSeg19.TabStop = false;
            // 
            // AudioLevelPanel
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(27, 27, 27);
            this.Controls.Add(this.LabelL);
            this.Controls.Add(this.LabelR);
            this.Controls.Add(this.unitPointSeg19);
            this.Controls.Add(this.unitLabelSeg19);
            this.Controls.Add(this.unitPointSeg15);
            this.Controls.Add(this.unitLabelSeg15);
            this.Controls.Add(this.unitPointSeg11);
            this.Controls.Add(this.unitLabelSeg11);
            this.Controls.Add(this.unitPointSeg4);
            this.Controls.Add(this.unitLabelSeg4);
            this.Controls.Add(this.unitPointSeg7);
            this.Controls.Add(this.unitPointSeg0);
            this.Controls.Add(this.unitPointSeg21);
            this.Controls.Add(this.unitLabelSeg0);
            this.Controls.Add(this.unitLabelSeg7);
            this.Controls.Add(this.unitLabelSeg21);
            this.Controls.Add(this.AudioLevelArea);
            this.Controls.Add(this.antiAliasLabel1);
            resources.ApplyResources(this, "$this");
            this.ForeColor = Color.Black;
            this.Name = "AudioLevelPanel";
            ((System.ComponentModel.ISupportInitialize)(this.unitPointSeg7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitPointSeg0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitPointSeg21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AudioLevelArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitPointSeg4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitPointSeg11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitPointSeg15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitPointSeg19)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
