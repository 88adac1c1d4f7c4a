/*
 * Shows the camera's download menu: two buttons that hand their clicks to the owning MainMenu, a
 * hover hint area, and a label that summarises the saved auto-download settings. The owner sets
 * mainMenu and calls SetCameraController, which subscribes to the camera model's shutdown and
 * volume-info events, requests volume info and refreshes the label. Volume-info events enable or
 * disable the download button, depending on whether any card is usable. Camera events that arrive
 * off the UI thread are re-posted with BeginInvoke before they touch controls or IsReturn.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
	/// <summary>
	/// The `Press the download button on the camera` screen.
	/// </summary>
	public class MainMenuDownloadPanel : UserControl
	{
		/// <summary>
		/// Stays null until SetCameraController runs; updateDlSettingTextBox checks for null, but
		/// dlSettingBtn_Click passes the field on as it is.
		/// </summary>
		private CameraController cameraController;
		/// <summary>
		/// Starts false and is set to true only by cameraShutDownEventHandler; it is public so the
		/// owner can read it.
		/// </summary>
		public bool IsReturn;
		private MainMenu mMainMenu;
		/// <summary>
		/// Win32 extended style that paints all descendants bottom-to-top with double buffering;
		/// CreateParams adds it only on OS major version 6.
		/// </summary>
		private const int WS_EX_COMPOSITED = 0x02000000;
		private System.ComponentModel.IContainer components;
		private CustomControl.PresentationView cameraMenuView;
		private CustomControl.PresentationButton selectDownloadButton;
		private CustomControl.PresentationButton downloadButton;
		private CustomControl.Panels panels;
		private Panel panelCameraMenu;
		private Timer timer1;
		private CustomControl.AntiAliasLabel messageAreaLabel;
		private CustomControl.ColorButton dlSettingBtn;
		private CustomControl.AntiAliasLabel dlSettingLabel;

		public MainMenuDownloadPanel()
		{
			// Must come before InitializeComponent, which sets BackColor to Transparent; without
			// this style a control does not accept a transparent back color.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.IsReturn = false;
			this.InitializeComponent();

			// Starts empty so hint text appears only while a button is hovered.
			this.messageAreaLabel.Text = "";
		}

		/// <summary>
		/// To access `MainMenu` class.
		/// </summary>
		public MainMenu mainMenu
		{
			// startDownload and showSelectAndDownload use this without a null check, so it must be
			// set before either button can be clicked.
			get { return mMainMenu; }
			set { mMainMenu = value; }
		}

		/// <summary>
		/// To Set `CameraController` class.
		/// </summary>
		/// <param name="cameraController">An instance of the class that acquires the taken images and controls the camera.</param>
		public void SetCameraController(CameraController cameraController)
		{
			// Handlers are subscribed before the volume-info request, so any VolumeInfoChanged the
			// request raises already reaches cameraVolumeInfoChangedEventHandler.
			this.cameraController = cameraController;
			//Specify the external event handler 
			this.cameraController.CameraModel.ShutDown += new EventHandler(cameraShutDownEventHandler);
			this.cameraController.CameraModel.VolumeInfoChanged += new VolumeInfoChangedEventHandler(cameraVolumeInfoChangedEventHandler);
			//Acquires the total capacity of storage media in the camera 
			this.cameraController.actionPerformed("getVolumeInfo", EventArgs.Empty);
			// Refreshed here because IsDoubleMediaInCamera can only be read once a controller is
			// set; the Load-time call may run without one.
			this.updateDlSettingTextBox();
		}

		/// <summary>
		/// To set focus to Button control when MainMenu starts.
		/// </summary>
		public void SetButtonFocus()
		{
			downloadButton.Focus();
		}

		/// <summary>
		///  Starting animation.
		/// </summary>
		private void startCameraAnimation()
		{
			this.downloadButton.FadeIn();
			this.selectDownloadButton.FadeIn();
			this.cameraMenuView.Start();
			this.cameraMenuView.Invalidate();
			this.panels.ShowPage = panelCameraMenu;
		}

		/// <summary>
		/// The base parameters are copied and adjusted; other OS versions keep the default styles.
		/// </summary>
		protected override CreateParams CreateParams 
		{ 
			get 
			{ 
				CreateParams cp = base.CreateParams; 
				if (Environment.OSVersion.Version.Major == 6) 
					cp.ExStyle |= WS_EX_COMPOSITED; 
				return cp; 
			} 
		}

		/// <summary>
		/// Rebuilds dlSettingLabel from AppSettings and resizes it, moving selectDownloadButton so
		/// the label never overlaps it.
		/// </summary>
		private void updateDlSettingTextBox()
		{
			bool isMultiMedia = false;
			// Load can run before SetCameraController, so without a controller the single-media
			// layout is used.
			if (this.cameraController != null)
			{
				if (this.cameraController.CameraModel.IsDoubleMediaInCamera)
				{
					isMultiMedia = true;
				}
			}

			// A stored value that matches no case leaves the label's previous text in place before
			// the layout step.
			DownloadSettingDlg.autoDownloadSetting ads = (DownloadSettingDlg.autoDownloadSetting)AppSettings.Default.DownloadSource;
			switch (ads)
			{
			case DownloadSettingDlg.autoDownloadSetting.AUTO_DOWNLOAD_NOT_DL:
				this.dlSettingLabel.Text = StringTable.STR_AUTO_DOWNLOAD_NOT_DL;
				break;
			case DownloadSettingDlg.autoDownloadSetting.AUTO_DOWNLOAD_ALL_DL:
				this.dlSettingLabel.Text = StringTable.STR_AUTO_DOWNLOAD_ALL_DL;
				break;
			case DownloadSettingDlg.autoDownloadSetting.AUTO_DOWNLOAD_PRINT:
				this.dlSettingLabel.Text = StringTable.STR_AUTO_DOWNLOAD_PRINT;
				break;
			case DownloadSettingDlg.autoDownloadSetting.AUTO_DOWNLOAD_PROTECT:
				this.dlSettingLabel.Text = StringTable.STR_AUTO_DOWNLOAD_PROTECT;
				break;
			case DownloadSettingDlg.autoDownloadSetting.AUTO_DOWNLOAD_RATING:
                    // Example: ratings 1 and 3 on a single-media camera give
                    // STR_AUTO_DOWNLOAD_RATING + "\n   [*] [***] "; with two media the indent is
                    // eight spaces, to line up with the nested layout built below.
                    String str = "";
                    if (isMultiMedia)
                    {
                        str = StringTable.STR_AUTO_DOWNLOAD_RATING + "\n        ";
                    }
                    else
                    {
                        str = StringTable.STR_AUTO_DOWNLOAD_RATING + "\n   ";
                    }
					if (AppSettings.Default.AutoDownloadRating1)
					{
						str += "[*] ";
					}
					if (AppSettings.Default.AutoDownloadRating2)
					{
						str += "[**] ";
					}
					if (AppSettings.Default.AutoDownloadRating3)
					{
						str += "[***] ";
					}
					if (AppSettings.Default.AutoDownloadRating4)
					{
						str += "[****] ";
					}
					if (AppSettings.Default.AutoDownloadRating5)
					{
						str += "[*****] ";
					}
				this.dlSettingLabel.Text = str;
				break;
			}
			if (isMultiMedia)
			{
                // Two-media layout: the label grows from 32 to 72 px high, and the button moves 38
                // px down (202 to 240) to make room.
                dlSettingLabel.Size = new Size(408, 72);
                selectDownloadButton.Location = new Point(69, 240);
				// Result: the settings heading, the mode text indented on the next line, then the
				// slot heading; the chosen slot line is appended below.
				this.dlSettingLabel.Text = StringTable.STR_AUTO_DOWNLOAD_SETTINGS + "\n     " + this.dlSettingLabel.Text + "\n" + StringTable.STR_AUTO_DOWNLOAD_TARGET_SLOT_SETTING;
				switch ((DownloadSettingDlg.cardSlotDownloadSetting)AppSettings.Default.CardSlotOption)
				{
					case DownloadSettingDlg.cardSlotDownloadSetting.CARD_SLOT_ALL:
						this.dlSettingLabel.Text += "\n     " + StringTable.STR_AUTO_DOWNLOAD_TARGET_SLOT_CARD_BOTH;
						break;
					case DownloadSettingDlg.cardSlotDownloadSetting.CARD_SLOT_ONLY1:
						this.dlSettingLabel.Text += "\n     " + StringTable.STR_AUTO_DOWNLOAD_TARGET_SLOT_CARD1;
						break;
					case DownloadSettingDlg.cardSlotDownloadSetting.CARD_SLOT_ONLY2:
						this.dlSettingLabel.Text += "\n     " + StringTable.STR_AUTO_DOWNLOAD_TARGET_SLOT_CARD2;
						break;
					// An unrecognised slot option leaves the slot heading with no value line under
					// it.
					default:
						break;
				}
			}
			else
			{
                // Single-media layout restores the short label and the original button position,
                // undoing a previous two-media layout.
                dlSettingLabel.Size = new Size(408, 32);
                selectDownloadButton.Location = new Point(69, 202);
            }
		}

		/// <summary>
		/// `Load` event handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CameraDownloadMenu_Load(object sender, EventArgs e)
		{
			// Starts the fade-in and shows the menu page, then fills the settings label.
			this.startCameraAnimation();
			this.updateDlSettingTextBox();
		}

		/// <summary>
		/// Event sent when the connected camera is shutdown 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cameraShutDownEventHandler(object sender, EventArgs e)
		{
			// Camera events may come from another thread; BeginInvoke re-posts the call to the UI
			// thread and returns at once.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new EventHandler(cameraShutDownEventHandler), new object[] { sender, e });
				return;
			}
			this.IsReturn = true;
		}

		delegate void ButtonUpdateDelegate(Control button, bool enabled);
		/// <summary>
		/// Only a PresentationButton is changed; a control of any other type is left as it is.
		/// </summary>
		private void buttonUpdate(Control button, bool enabled)
		{
			CustomControl.PresentationButton b = button as CustomControl.PresentationButton;
			if (b != null)
				b.Enabled = enabled;
		}

		/// <summary> 
		/// To check that there is space in the media.
		/// </summary> 
		/// <param name="sender"></param> 
		/// <param name="e"></param>
		private void cameraVolumeInfoChangedEventHandler(object sender, VolumeInfoChangedEventArgs e)
		{
			bool hasCapacity = false;
			// Re-posts itself to the UI thread with the same sender and arguments before reading
			// or changing the button.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new VolumeInfoChangedEventHandler(cameraVolumeInfoChangedEventHandler), new object[] { sender, e });
				return;
			}
			// Any single volume that is not in the error state and has MaxCapacity > 0 is enough.
			// Example: one volume in error and one with capacity 0 leave hasCapacity false, and an
			// empty list also disables the button.
			for (int index = 0; index < e.VoumeInfo.Count; index++)
			{
				// If it is recognized that it is not an error and there is capacity 
				if (e.VoumeInfo[index].Access != EDSDKLib.EDSDK.EdsAccess.Error && e.VoumeInfo[index].MaxCapacity > 0)
				{
					hasCapacity = true;
				}
			}
			// Button control
			if (hasCapacity)
			{
				//Enable the download button 
				if (!downloadButton.Enabled)
					buttonUpdate(downloadButton, true);
			}
			else
			{
				//Disable the download button 
				if (downloadButton.Enabled)
					buttonUpdate(downloadButton, false);
			}
		}

		/// <summary>
		/// To start download
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void startDownload(object sender, EventArgs e)
		{
			// Forwards the click; throws NullReferenceException if mainMenu was never set.
			mainMenu.startDownload(sender, e);
		}

		/// <summary>
		///  Opens `Select and download` dialog.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void showSelectAndDownload(object sender, EventArgs e)
		{
			// Same forwarding rule as startDownload: mainMenu must already be set.
			mainMenu.showSelectAndDownload(sender, e);
		}

		/// <summary>
		/// Shows description of `Download only` button on `messageAreaLabel`.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void downloadButton_MouseEnter(object sender, EventArgs e)
		{
			messageAreaLabel.Text = StringTable.STR_DOWNLOAD_EXPLANATION;
		}

		/// <summary>
		/// Shows description about `Select and download` button on `messageAreaLabel`.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void selectDownloadButton_MouseEnter(object sender, EventArgs e)
		{
			messageAreaLabel.Text = StringTable.STR_SELECT_DOWNLOAD_EXPLANATION;
		}

		/// <summary>
		/// Erases the description of button which is shown on `messageAreaLabel`.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void downloadButton_MouseLeave(object sender, EventArgs e)
		{
			// Both MouseLeave handlers clear the hint, so the area stays blank between hovers.
			messageAreaLabel.Text = "";
		}

		/// <summary>
		/// Erases the description of button which is shown on `messageAreaLabel`.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void selectDownloadButton_MouseLeave(object sender, EventArgs e)
		{
			messageAreaLabel.Text = "";
		}

		/// <summary>
		/// Opens automatic download dialog.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dlSettingBtn_Click(object sender, EventArgs e)
		{
			// The dialog gets the same controller, which may still be null if none was set.
			DownloadSettingDlg dsd = new DownloadSettingDlg();
			dsd.SetCameraController(this.cameraController);
			// ShowDialog blocks until the modal dialog closes, so the refresh below sees any
			// settings saved in it.
			dsd.ShowDialog();
			this.updateDlSettingTextBox();
		}

		/// <summary>
		/// Releases the resources used by the control.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// components holds timer1 and both PresentationButtons, so disposing it releases them
			// with this control.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets the position of the controls.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainMenuDownloadPanel));
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.panels = new CustomControl.Panels();
			this.panelCameraMenu = new System.Windows.Forms.Panel();
			this.cameraMenuView = new CustomControl.PresentationView();
			this.dlSettingBtn = new CustomControl.ColorButton();
			this.dlSettingLabel = new CustomControl.AntiAliasLabel();
			this.messageAreaLabel = new CustomControl.AntiAliasLabel();
			this.selectDownloadButton = new CustomControl.PresentationButton(this.components);
			this.downloadButton = new CustomControl.PresentationButton(this.components);
			this.panels.SuspendLayout();
			this.panelCameraMenu.SuspendLayout();
			this.cameraMenuView.SuspendLayout();
			this.SuspendLayout();
			// 
			// timer1
			// 
			this.timer1.Interval = 2000;
			// 
			// panels
			// 
			this.panels.BackColor = System.Drawing.Color.Transparent;
			this.panels.Controls.Add(this.panelCameraMenu);
			resources.ApplyResources(this.panels, "panels");
			this.panels.Name = "panels";
			this.panels.Pages.AddRange(new System.Windows.Forms.Panel[] {
            this.panelCameraMenu});
			this.panels.SelectedIndex = 0;
			// 
			// panelCameraMenu
			// 
			this.panelCameraMenu.BackColor = System.Drawing.Color.Transparent;
			this.panelCameraMenu.Controls.Add(this.cameraMenuView);
			resources.ApplyResources(this.panelCameraMenu, "panelCameraMenu");
			this.panelCameraMenu.Name = "panelCameraMenu";
			// 
			// cameraMenuView
			// 
			this.cameraMenuView.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.cameraMenuView, "cameraMenuView");
			this.cameraMenuView.Controls.Add(this.dlSettingBtn);
			this.cameraMenuView.Controls.Add(this.dlSettingLabel);
			this.cameraMenuView.Controls.Add(this.messageAreaLabel);
			this.cameraMenuView.Controls.Add(this.selectDownloadButton);
			this.cameraMenuView.Controls.Add(this.downloadButton);
			this.cameraMenuView.Name = "cameraMenuView";
			// 
			// dlSettingBtn
			// 
			this.dlSettingBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
			this.dlSettingBtn.ColorClicked = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			this.dlSettingBtn.ColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(36)))), ((int)(((byte)(36)))));
			this.dlSettingBtn.ColorFocused = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
			this.dlSettingBtn.ColorMouseOver = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
			this.dlSettingBtn.ColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
			this.dlSettingBtn.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this.dlSettingBtn, "dlSettingBtn");
			this.dlSettingBtn.ForeColor = System.Drawing.Color.Transparent;
			this.dlSettingBtn.Name = "dlSettingBtn";
			this.dlSettingBtn.TextColor = System.Drawing.Color.Transparent;
			this.dlSettingBtn.TextColorClicked = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(145)))), ((int)(((byte)(40)))));
			this.dlSettingBtn.TextColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
			this.dlSettingBtn.TextColorFocused = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(175)))), ((int)(((byte)(70)))));
			this.dlSettingBtn.TextColorMouseOver = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.dlSettingBtn.TextColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.dlSettingBtn.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
			this.dlSettingBtn.TransparentColor = System.Drawing.Color.Empty;
			this.dlSettingBtn.UseVisualStyleBackColor = true;
			this.dlSettingBtn.Click += new System.EventHandler(this.dlSettingBtn_Click);
			// 
			// dlSettingLabel
			// 
			this.dlSettingLabel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.dlSettingLabel, "dlSettingLabel");
			this.dlSettingLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.dlSettingLabel.Name = "dlSettingLabel";
			this.dlSettingLabel.UseCompatibleTextRendering = true;
			// 
			// messageAreaLabel
			// 
			this.messageAreaLabel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.messageAreaLabel, "messageAreaLabel");
			this.messageAreaLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.messageAreaLabel.Name = "messageAreaLabel";
			this.messageAreaLabel.UseCompatibleTextRendering = true;
			// 
			// selectDownloadButton
			// 
			this.selectDownloadButton.AppearBlendScenario = ((System.Collections.Generic.List<float>)(resources.GetObject("selectDownloadButton.AppearBlendScenario")));
			this.selectDownloadButton.BackColor = System.Drawing.Color.Transparent;
			this.selectDownloadButton.BlendStep = 0.2F;
			this.selectDownloadButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.selectDownloadButton.DisappearBlendScenario = ((System.Collections.Generic.List<float>)(resources.GetObject("selectDownloadButton.DisappearBlendScenario")));
			resources.ApplyResources(this.selectDownloadButton, "selectDownloadButton");
			this.selectDownloadButton.ForeColor = System.Drawing.Color.White;
			this.selectDownloadButton.Image = null;
			this.selectDownloadButton.ImageDisabled = null;
			this.selectDownloadButton.ImageFocused = null;
			this.selectDownloadButton.ImageLocation = new System.Drawing.Point(0, 0);
			this.selectDownloadButton.ImageMouseClicked = null;
			this.selectDownloadButton.ImageMouseOver = null;
			this.selectDownloadButton.IsDrawFocusRectangle = false;
			this.selectDownloadButton.IsPressed = false;
			this.selectDownloadButton.IsTextFlashColor = false;
			this.selectDownloadButton.MotionMode = CustomControl.PresentationControl.Motion.None;
			this.selectDownloadButton.Name = "selectDownloadButton";
			this.selectDownloadButton.PlayingDelay = 5;
			this.selectDownloadButton.Repeatable = false;
			this.selectDownloadButton.TextColorClicked = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(145)))), ((int)(((byte)(40)))));
			this.selectDownloadButton.TextColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
			this.selectDownloadButton.TextColorFocused = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(175)))), ((int)(((byte)(70)))));
			this.selectDownloadButton.TextColorMouseOver = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.selectDownloadButton.TextColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.selectDownloadButton.TextFlashColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(180)))), ((int)(((byte)(255)))));
			this.selectDownloadButton.TextLocation = new System.Drawing.Point(0, 0);
			this.selectDownloadButton.TransparentColor = System.Drawing.Color.Fuchsia;
			this.selectDownloadButton.Click += new System.EventHandler(this.showSelectAndDownload);
			this.selectDownloadButton.MouseEnter += new System.EventHandler(this.selectDownloadButton_MouseEnter);
			this.selectDownloadButton.MouseLeave += new System.EventHandler(this.selectDownloadButton_MouseLeave);
			// 
			// downloadButton
			// 
			this.downloadButton.AppearBlendScenario = ((System.Collections.Generic.List<float>)(resources.GetObject("downloadButton.AppearBlendScenario")));
			this.downloadButton.BackColor = System.Drawing.Color.Transparent;
			this.downloadButton.BlendStep = 0.2F;
			this.downloadButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.downloadButton.DisappearBlendScenario = ((System.Collections.Generic.List<float>)(resources.GetObject("downloadButton.DisappearBlendScenario")));
			resources.ApplyResources(this.downloadButton, "downloadButton");
			this.downloadButton.ForeColor = System.Drawing.Color.White;
			this.downloadButton.Image = null;
			this.downloadButton.ImageDisabled = null;
			this.downloadButton.ImageFocused = null;
			this.downloadButton.ImageLocation = new System.Drawing.Point(0, 0);
			this.downloadButton.ImageMouseClicked = null;
			this.downloadButton.ImageMouseOver = null;
			this.downloadButton.IsDrawFocusRectangle = false;
			this.downloadButton.IsPressed = false;
			this.downloadButton.IsTextFlashColor = false;
			this.downloadButton.MotionMode = CustomControl.PresentationControl.Motion.None;
			this.downloadButton.Name = "downloadButton";
			this.downloadButton.PlayingDelay = 5;
			this.downloadButton.Repeatable = false;
			this.downloadButton.TextColorClicked = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(145)))), ((int)(((byte)(40)))));
			this.downloadButton.TextColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
			this.downloadButton.TextColorFocused = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(175)))), ((int)(((byte)(70)))));
			this.downloadButton.TextColorMouseOver = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.downloadButton.TextColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
			this.downloadButton.TextFlashColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(180)))), ((int)(((byte)(255)))));
			this.downloadButton.TextLocation = new System.Drawing.Point(0, 0);
			this.downloadButton.TransparentColor = System.Drawing.Color.Fuchsia;
			this.downloadButton.Click += new System.EventHandler(this.startDownload);
			this.downloadButton.MouseEnter += new System.EventHandler(this.downloadButton_MouseEnter);
			this.downloadButton.MouseLeave += new System.EventHandler(this.downloadButton_MouseLeave);
			// 
			// MainMenuDownloadPanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.panels);
			this.DoubleBuffered = true;
			resources.ApplyResources(this, "$this");
			this.Name = "MainMenuDownloadPanel";
			this.Load += new System.EventHandler(this.CameraDownloadMenu_Load);
			this.panels.ResumeLayout(false);
			this.panelCameraMenu.ResumeLayout(false);
			this.cameraMenuView.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
