/*
 * Displays the last folder name of the configured save folder, replaced by a proportional progress
 * bar while a camera download reports progress. SetCameraController hooks the model's Progress and
 * DownloadComplete events. Progress above 0 switches OnPaint to the bar, and completion resets it
 * to 0 so the name is drawn again. update re-reads AppSettings.SaveFolder and rebuilds the
 * tooltip; it runs when the controller is attached, on every settings save and after a
 * double-click opens the folder in Explorer. In tether mode the name, the tooltip and the
 * double-click action are all suppressed.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.ComponentModel;
using System.Resources;
using System.Configuration;

namespace BellaLin
{
	/// <summary>
    /// 保存先フォルダラベルクラスです。
	/// </summary>
	class SaveFolderLabel : PictureBox
	{
        /// <summary>
        /// カメラコントローラ
        /// </summary>
        private CameraController cameraController;

        /// <summary>
        /// 保存先フォルダ
        /// </summary>
        private string folderName;

        /// <summary>
        /// 表示テキスト
        /// </summary>
        private string text;

        /// <summary>
        /// フォント
        /// </summary>
        private Font font;

        /// <summary>
        /// 進捗状況
        /// </summary>
        private int progress;

        /// <summary>
        /// プログレスバーイメージ
        /// </summary>
        private Image progressImage;

        /// <summary>
        /// テザー状態
        /// </summary>
        private bool tether;

        /// <summary>
        /// 保存先フォルダのツールチップ
        /// </summary>
        private ToolTip toolTip;

        /// <summary>
        /// ツールチップに表示する文字列
        /// </summary>
        private string toolTipCaption;

        /// <summary>
        /// 保存先フォルダフォント
        /// </summary>
        [Browsable(true)]
        public new Font Font
        {
            get
            {
                // OnPaint draws the text with this field, not with the inherited Control.Font.
                return this.font;
            }

            set
            {
                this.font = value;
            }
        }

        /// <summary>
        /// テザー状態
        /// </summary>
        public bool Tether
        {
            set
            {
                // Also turns the tooltip off while tethered and back on otherwise; it does not
                // repaint, so the name appears or disappears on the next paint.
                this.tether = value;
                this.toolTip.Active = !this.tether;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SaveFolderLabel()
        {
            this.Size           = new System.Drawing.Size( 202, 20 );
            this.BackgroundImage    = CaptureResource.EU_FOLDERNAME_N;
            // Defaults to a 9-point font in the default font family; setting Font replaces it.
            this.font           = new Font(DefaultFont.FontFamily, 9f);

            this.progressImage  = CaptureResource.EU_PROGRESSBAR;

            this.toolTip = new ToolTip();
            // 32 * 1024 - 1 is 32767 ms, about 33 seconds, the time the tooltip stays up before it
            // hides itself.
            this.toolTip.AutoPopDelay = 32 * 1024 - 1;

            //イベントの登録：設定が保存されたとき、ダブルクリックされたとき、クリックされたとき
            AppSettings.Default.SettingsSaving += new System.Configuration.SettingsSavingEventHandler(this.appSettingSavingEventHandler);
            // A double-click opens the folder, and a single click hides the tooltip through click.
            this.DoubleClick                   += new EventHandler(this.openExplore);
            this.Click                         += new EventHandler(this.click);

            // 保存先フォルダをクリア
            this.folderName     = String.Empty;
        }

        /// <summary>
        /// コントローラを設定する
        /// </summary>
        /// <param name="cameraController">カメラコントローラ</param>
        public void SetCameraController( CameraController cameraController )
        {
            // Progress is shown only after this call; the final update fills in the folder name
            // and tooltip from the current settings.
            this.cameraController = cameraController;
            this.cameraController.CameraModel.Progress          += new ProgressEventHandler(this.cameraProgressEventHandler);
            this.cameraController.CameraModel.DownloadComplete  += new DownloadEventHandler(this.cameraDownloadCompleteEventHandler);

            this.update(this, EventArgs.Empty);
        }

        /// <summary>
        /// 描画
        /// </summary>
        /// <param name="pe">描画環境</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            //　進捗がある場合はプログレスバーを表示する
            if( 0 != this.progress )
            {
                // The bar width is ClientRectangle.Width * progress / 100 in integer arithmetic,
                // and the same rectangle serves as source and destination, so the image is cropped
                // rather than stretched. Example: width 202 and progress 50 draw the left 101
                // pixels of the image.
                pe.Graphics.DrawImage(   this.progressImage,
                                        new System.Drawing.Rectangle( 0, 0, this.ClientRectangle.Width * this.progress / 100, this.progressImage.Height ),
                                        new System.Drawing.Rectangle( 0, 0, this.ClientRectangle.Width * this.progress / 100, this.progressImage.Height ),
                                        System.Drawing.GraphicsUnit.Pixel );
            }
            else
            {
                // With progress at 0 the text path runs; the brush is built from TextColor and
                // disposed after drawing.
                using (Brush b = new SolidBrush(this.textColor))
                {
                    using (StringFormat sf = new StringFormat())
                    {
                        // Long names are trimmed with an ellipsis, and LineLimit stops a line that
                        // would only partly fit from being drawn.
                        sf.Trimming = StringTrimming.EllipsisCharacter;
                        sf.Alignment = StringAlignment.Near;
                        sf.LineAlignment = StringAlignment.Center;
                        sf.FormatFlags = StringFormatFlags.LineLimit;

                        // カレントカルチャーがアジアの場合はアンチエイリアスを無効にする
                        pe.Graphics.TextRenderingHint = CurrentCulture.isNotAntiAlias() ? System.Drawing.Text.TextRenderingHint.SystemDefault : System.Drawing.Text.TextRenderingHint.AntiAlias;

                        // The text box is the client area shrunk by 6 pixels on each side
                        // horizontally and by 2 vertically; for the default 202x20 size that is
                        // 190x16 at (6, 2).
                        System.Drawing.Rectangle rt = this.ClientRectangle;
                        rt.Inflate(-6, -2);

                        // In tether mode the background still paints but no name is drawn.
                        if (false == this.tether)
                        {
                            //　文字列を描画
                            pe.Graphics.DrawString(this.text, this.font, b, rt, sf);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 保存先フォルダ名
        /// </summary>
        public string SaveFolderName
        {
            get
            {
                return this.folderName;
            }
            set
            {
                // folderName keeps the full path for Explorer and the tooltip, while text gets
                // only the last component. Example: D:\Pictures\Shoot shows Shoot. An empty value,
                // or a path DirectoryInfo rejects, leaves text at its previous value.
                this.folderName = value;
                if (String.Empty != value)
                {
                    try
                    {
                        DirectoryInfo dir = new DirectoryInfo(value);
                        this.text = dir.Name;
                    }
                    catch
                    { 
                    }
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// テキストの色
        /// </summary>
        [Browsable(true),
        Category("Appearance"),
        Description("文字列の色を設定します。"),
        RefreshProperties(RefreshProperties.Repaint)]
        public Color TextColor
        {
            get
            {
                return this.textColor;
            }

            set
            {
                // Setting the colour does not repaint; it shows on the next paint.
                this.textColor = value;
            }
        }
        /// <summary>
        /// The default text colour is black.
        /// </summary>
        private Color textColor = System.Drawing.Color.Black;

        /// <summary>
        /// 進捗状態の通知
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">画像データ</param>
        private void cameraProgressEventHandler( object sender, ProgressEventArgs e )
        {
            // 親プロセスと違ったスレッドからのコールだったら。。。。。。。
            if( true == this.InvokeRequired )
            {   
                // 親プロセスのスレッドに処理をリクエストする
                this.BeginInvoke(new ProgressEventHandler(this.cameraProgressEventHandler), new object[]{ sender, e });
                return;
            }

            // 進捗は100までに抑える
            int percentDone = e.PercentDone;
            // Values above 100 are capped so the bar never grows past the control's width.
            // Example: 130 becomes 100, a full-width bar.
            if( 100 < percentDone ) percentDone = 100;

            this.progress = percentDone;
            // Refresh repaints synchronously instead of only queuing an invalidation.
            this.Refresh();
        }

        /// <summary>
        /// ダウンロードが終了したときのイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">ダウンロード成否</param>
        private void cameraDownloadCompleteEventHandler( object sender, DownloadEventArgs e )
        {
            // 親プロセスと違ったスレッドからのコールだったら。。。。。。。
            if( true == this.InvokeRequired )
            {
                // 親プロセスのスレッドに処理をリクエストする
                this.BeginInvoke(new DownloadEventHandler(this.cameraDownloadCompleteEventHandler), new object[]{ sender, e });
                return;
            }

            // Resetting to 0 switches OnPaint back to drawing the folder name, whatever the
            // DownloadEventArgs report.
            this.progress = 0;
            this.Refresh();
        }

        /// <summary>
        /// ダブルクリックされたときのイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">起動パラメータ</param>
        private void openExplore( object sender, EventArgs e )
        {
            // テザーの場合は更新しない
            if( true == this.tether ) return;

            // Explore起動
            try
            {
                // Explore実行ファイルの起動
                ProcessStartInfo psi = new ProcessStartInfo();

                // The full folder path with the "explore" verb is passed to Process.Start. Any
                // exception is only written to the debug output, and the label is refreshed either
                // way.
                psi.FileName    = this.folderName;
                psi.Verb        = "explore";

                Process.Start( psi );
            }
            catch ( Exception ex )
            {
                System.Diagnostics.Debug.Print( ex.ToString() ); 
            }

            // 表示更新
            this.update(this, EventArgs.Empty);
        }

        /// <summary>
        /// 設定が保存されたときのイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e"></param>
        private void appSettingSavingEventHandler( object sender, System.ComponentModel.CancelEventArgs e )
        {
            // 表示更新
            this.update(sender, EventArgs.Empty);
        }

        /// <summary>
        /// 更新処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e"></param>
        private void update(object sender, System.EventArgs e)
        {
            // 親プロセスと違ったスレッドからのコールだったら。。。。。。。
            if( true == this.InvokeRequired )
            {
                // 親プロセスのスレッドに処理をリクエストする
                this.BeginInvoke(new EventHandler(this.update), new object[]{ sender, e });
                return;
            }

            // 更新
            this.SaveFolderName = AppSettings.Default.SaveFolder;
            this.Invalidate();

            // tooltip
            this.toolTipCaption = this.SaveFolderName;
            // The tooltip starts with the full path. When DppInterface is not connected and
            // subfolder download is on, a second line with "+" and the subfolder name is appended.
            if( false == DppInterface.ConnectFlag && true == AppSettings.Default.SubFolderDownload )
            {
                this.toolTipCaption += "\n";

                this.toolTipCaption += "+";

                // 設定されたIndexのサブフォルダ名を付ける
                int Index = AppSettings.Default.FolderCustomizeIndex;
                int bou = 0;
                // The loop walks the preset subfolder names. bou ends one past the matching index,
                // or at the preset count when Index is beyond the presets.
                foreach( string str in RenamingService.GetFolderPresetTexts() )
                {
                    if (Index == bou++)
                    {
                        this.toolTipCaption += str;
                        break;
                    }
                }

                // Only when no preset matched does bou equal the preset count, and Index - bou
                // then picks custom folder 1, 2 or 3. Example: with 5 presets, Index 6 gives 6 - 5
                // = 1 and so FolderCustomize2. Index 2 matches a preset and leaves bou at 3, so
                // this block is skipped. An Index past the third custom entry adds nothing after
                // the "+".
                if( Index >= bou )
                {
                    if( ( Index - bou ) == 0 )
                    {
                        // 末尾の|は消す
                        string strCustomize1 = RenamingService.ConvertText( AppSettings.Default.FolderCustomize1 );
                        // Trailing '|' characters are removed from the converted text before it
                        // goes into the tooltip.
                        strCustomize1 = strCustomize1.TrimEnd('|');
                        this.toolTipCaption += strCustomize1;
                    }

                    if( ( Index - bou ) == 1 )
                    {
                        string strCustomize2 = RenamingService.ConvertText( AppSettings.Default.FolderCustomize2 );
                        strCustomize2 = strCustomize2.TrimEnd('|');
                        this.toolTipCaption += strCustomize2;
                    }

                    if( ( Index - bou ) == 2 )
                    {
                        string strCustomize2 = RenamingService.ConvertText( AppSettings.Default.FolderCustomize3 );
                        strCustomize2 = strCustomize2.TrimEnd('|');
                        this.toolTipCaption += strCustomize2;
                    }
                }

            }

            // The caption is set even while the tooltip is inactive in tether mode, so it is
            // already in place when tethering ends.
            this.toolTip.SetToolTip(this, toolTipCaption);
        }

        /// <summary>
        /// クリックされたときのイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e"></param>
        private void click(object sender, System.EventArgs e)
        {
            // Setting the caption again and then hiding the tip lets a click dismiss a visible
            // tooltip while the text stays assigned for the next hover.
            this.toolTip.SetToolTip(this, toolTipCaption);
            this.toolTip.Hide(this);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void InitializeComponent()
        {
            ( ( System.ComponentModel.ISupportInitialize )( this ) ).BeginInit();
            this.SuspendLayout();

            this.Size           = new System.Drawing.Size( 202, 20 );
            ( ( System.ComponentModel.ISupportInitialize )( this ) ).EndInit();
            this.ResumeLayout( false );
        }
	}
}
