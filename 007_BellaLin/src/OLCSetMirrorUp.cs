/*
 * Shows a popup of up to seven bitmap buttons for choosing a mirror lockup setting, and sends the
 * choice to a camera controller. The constructor builds the button array and an image table keyed
 * by the same display strings the caller passes as items. Callers must call SetCameraController
 * and SetItemValueState before the form is shown, because Load, OnPaint and updateButtonsImage
 * read the controller and itemList. Clicking the focused button, or pressing Enter, runs upload,
 * which maps the button's string to a controller action. Camera model events are marshalled onto
 * the UI thread and may close the form; FormClosing detaches those handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using CustomControl;

namespace BellaLin
{
	public class OLCSetMirrorUp : OLCSetBase
	{
		/// <summary>
		/// Set by SetCameraController; its CameraModel events drive updateValue, updateList and the
		/// special-property handler until the form closes.
		/// </summary>
		private CameraController		cameraController;
		/// <summary>
		/// Enables the plain (non-checkbox) button in updateButtonsImage.
		/// </summary>
		private bool					downButtonEnable;
		/// <summary>
		/// Display strings for the visible buttons; each is a key into images and also becomes the
		/// Tag and Text of the button at the same index.
		/// </summary>
		private string[]				itemList;
		/// <summary>
		/// String of the currently selected entry; starts empty so no Tag matches until
		/// SetItemValueState or upload sets it.
		/// </summary>
		private string					itemChecked		= "";
		/// <summary>
		/// Holds the last value received with the "mirrorup" special property.
		/// </summary>
		private int						mirrorUpCFN;
		/// <summary>
		/// Fixed order of the seven designer buttons; index i shows itemList[i], so itemList may
		/// hold at most seven entries.
		/// </summary>
		private BitmapButton[]			buttons;
		/// <summary>
		/// Image sets per display string; updateButtonsImage looks up each itemList entry here, and
		/// an entry that is not a key makes the indexer throw KeyNotFoundException.
		/// </summary>
		private Dictionary<string, MirrorUpImage>	images;
		/// <summary>
		/// The button that most recently raised Enter, recorded by onEnter; mouseDown compares
		/// against it to tell a confirming click from a first click.
		/// </summary>
		private object					active;
		/// <summary>
		/// Passed to each actionPerformed call; mouseDown and ProcessCmdKey set it to closeWindow
		/// just before upload runs.
		/// </summary>
		private AsyncCallback			callback;

		enum ImageType 
		{
			NORMAL,
			MOUSEOVER,
			FOCUSED,
			DISABLE
		}

		// ボタンの種類
		enum MupButtonType
		{
			NORMAL_BUTTON,		// 普通のボタン
			CHECK_BOX			// チェックボックス
		}

		/// <summary>
		/// Holds two image sets for one button: the plain set, used when a checkbox entry is
		/// selected or for a normal button, and the CheckOff set, used for unselected checkbox
		/// entries. The constructor's third and seventh arguments go into Clicked and
		/// Clicked_CheckOff, which updateButtonsImage applies as the focused image.
		/// </summary>
		struct MirrorUpImage
		{
			public MupButtonType	Type;
			public Image			Normal;
			public Image			Normal_CheckOff;
			public Image			RollOver;
			public Image			RollOver_CheckOff;
			public Image			Clicked;
			public Image			Clicked_CheckOff;
			public Image			Disable;
			public Image			Disable_CheckOff;

			public MirrorUpImage(MupButtonType type, 
								 Image normal, Image rollOver, Image closeUp, Image disable,
								 Image normal_CheckOff, Image rollOver_CheckOff, Image closeUp_CheckOff, Image disable_CheckOff)
			{
				Type				= type;
				Normal				= normal;
				Normal_CheckOff		= normal_CheckOff;
				RollOver			= rollOver;
				RollOver_CheckOff	= rollOver_CheckOff;
				Clicked				= closeUp;
				Clicked_CheckOff	= closeUp_CheckOff;
				Disable				= disable;
				Disable_CheckOff	= disable_CheckOff;
			}
		}


		public OLCSetMirrorUp()
		{
			InitializeComponent();

			// Order here fixes which button shows which itemList entry.
			this.buttons = new BitmapButton[]{
				this.btnMirrorUp_0,
				this.btnMirrorUp_1,
				this.btnMirrorUp_2,
				this.btnMirrorUp_3,
				this.btnMirrorUp_4,
				this.btnMirrorUp_5,
				this.btnMirrorUp_6
			};

			this.images = new Dictionary<string, MirrorUpImage>();

			// For checkbox entries the selected set uses the _C image for all four states, while
			// the unselected set uses _N for normal and disabled and _R for mouse-over and
			// focused.
			this.images.Add(StringTable.STR_MIRROR_LOCKUP_DISABLE,
						new MirrorUpImage(MupButtonType.CHECK_BOX,
									CaptureResource.EU_MIRROR_SET_OFF_C,
									CaptureResource.EU_MIRROR_SET_OFF_C,
									CaptureResource.EU_MIRROR_SET_OFF_C,
									CaptureResource.EU_MIRROR_SET_OFF_C,
									CaptureResource.EU_MIRROR_SET_OFF_N,
									CaptureResource.EU_MIRROR_SET_OFF_R,
									CaptureResource.EU_MIRROR_SET_OFF_R,
									CaptureResource.EU_MIRROR_SET_OFF_N));

			this.images.Add(StringTable.STR_MIRROR_LOCKUP_ENABLE,
						new MirrorUpImage(MupButtonType.CHECK_BOX,
									CaptureResource.EU_MIRROR_SET_ON_C,
									CaptureResource.EU_MIRROR_SET_ON_C,
									CaptureResource.EU_MIRROR_SET_ON_C,
									CaptureResource.EU_MIRROR_SET_ON_C,
									CaptureResource.EU_MIRROR_SET_ON_N,
									CaptureResource.EU_MIRROR_SET_ON_R,
									CaptureResource.EU_MIRROR_SET_ON_R,
									CaptureResource.EU_MIRROR_SET_ON_N));

			this.images.Add(StringTable.STR_MIRROR_LOCKUP_SET_DOWN,
						new MirrorUpImage(MupButtonType.CHECK_BOX,
									CaptureResource.EU_MIRROR_SET_DOWNSET_C,
									CaptureResource.EU_MIRROR_SET_DOWNSET_C,
									CaptureResource.EU_MIRROR_SET_DOWNSET_C,
									CaptureResource.EU_MIRROR_SET_DOWNSET_C,
									CaptureResource.EU_MIRROR_SET_DOWNSET_N,
									CaptureResource.EU_MIRROR_SET_DOWNSET_R,
									CaptureResource.EU_MIRROR_SET_DOWNSET_R,
									CaptureResource.EU_MIRROR_SET_DOWNSET_N));

			// The plain button uses the same images whether or not it is selected, and has its own
			// disabled image.
			this.images.Add(StringTable.STR_MIRROR_DOWN,
						new MirrorUpImage(MupButtonType.NORMAL_BUTTON,
									CaptureResource.EU_SET_MIRRORUP_BTN_N,
									CaptureResource.EU_SET_MIRRORUP_BTN_R,
									CaptureResource.EU_SET_MIRRORUP_BTN_R,
									CaptureResource.EU_SET_MIRRORUP_BTN_D,
									CaptureResource.EU_SET_MIRRORUP_BTN_N,
									CaptureResource.EU_SET_MIRRORUP_BTN_R,
									CaptureResource.EU_SET_MIRRORUP_BTN_R,
									CaptureResource.EU_SET_MIRRORUP_BTN_D));

			this.images.Add(StringTable.STR_MIRROR_LOCKUP_ENABLE_1_8S,
						new MirrorUpImage(MupButtonType.CHECK_BOX,
									CaptureResource.EU_MIRROR_SET_ON_1_8_C,
									CaptureResource.EU_MIRROR_SET_ON_1_8_C,
									CaptureResource.EU_MIRROR_SET_ON_1_8_C,
									CaptureResource.EU_MIRROR_SET_ON_1_8_C,
									CaptureResource.EU_MIRROR_SET_ON_1_8_N,
									CaptureResource.EU_MIRROR_SET_ON_1_8_R,
									CaptureResource.EU_MIRROR_SET_ON_1_8_R,
									CaptureResource.EU_MIRROR_SET_ON_1_8_N));

			this.images.Add(StringTable.STR_MIRROR_LOCKUP_ENABLE_1_4S,
						new MirrorUpImage(MupButtonType.CHECK_BOX,
									CaptureResource.EU_MIRROR_SET_ON_1_4_C,
									CaptureResource.EU_MIRROR_SET_ON_1_4_C,
									CaptureResource.EU_MIRROR_SET_ON_1_4_C,
									CaptureResource.EU_MIRROR_SET_ON_1_4_C,
									CaptureResource.EU_MIRROR_SET_ON_1_4_N,
									CaptureResource.EU_MIRROR_SET_ON_1_4_R,
									CaptureResource.EU_MIRROR_SET_ON_1_4_R,
									CaptureResource.EU_MIRROR_SET_ON_1_4_N));

			this.images.Add(StringTable.STR_MIRROR_LOCKUP_ENABLE_1_2S,
						new MirrorUpImage(MupButtonType.CHECK_BOX,
									CaptureResource.EU_MIRROR_SET_ON_1_2_C,
									CaptureResource.EU_MIRROR_SET_ON_1_2_C,
									CaptureResource.EU_MIRROR_SET_ON_1_2_C,
									CaptureResource.EU_MIRROR_SET_ON_1_2_C,
									CaptureResource.EU_MIRROR_SET_ON_1_2_N,
									CaptureResource.EU_MIRROR_SET_ON_1_2_R,
									CaptureResource.EU_MIRROR_SET_ON_1_2_R,
									CaptureResource.EU_MIRROR_SET_ON_1_2_N));

			this.images.Add(StringTable.STR_MIRROR_LOCKUP_ENABLE_1S,
						new MirrorUpImage(MupButtonType.CHECK_BOX,
									CaptureResource.EU_MIRROR_SET_ON_1_C,
									CaptureResource.EU_MIRROR_SET_ON_1_C,
									CaptureResource.EU_MIRROR_SET_ON_1_C,
									CaptureResource.EU_MIRROR_SET_ON_1_C,
									CaptureResource.EU_MIRROR_SET_ON_1_N,
									CaptureResource.EU_MIRROR_SET_ON_1_R,
									CaptureResource.EU_MIRROR_SET_ON_1_R,
									CaptureResource.EU_MIRROR_SET_ON_1_N));

			this.images.Add(StringTable.STR_MIRROR_LOCKUP_ENABLE_2S,
						new MirrorUpImage(MupButtonType.CHECK_BOX,
									CaptureResource.EU_MIRROR_SET_ON_2_C,
									CaptureResource.EU_MIRROR_SET_ON_2_C,
									CaptureResource.EU_MIRROR_SET_ON_2_C,
									CaptureResource.EU_MIRROR_SET_ON_2_C,
									CaptureResource.EU_MIRROR_SET_ON_2_N,
									CaptureResource.EU_MIRROR_SET_ON_2_R,
									CaptureResource.EU_MIRROR_SET_ON_2_R,
									CaptureResource.EU_MIRROR_SET_ON_2_N));
		}

		public void SetCameraController(CameraController cameraController)
		{
			this.cameraController = cameraController;

			this.cameraController.CameraModel.SpecialPropertyChanged += new SpecialPropertyChangedEventHandler(cameraSpecialPropertyChangedEventHandler);
			this.cameraController.CameraModel.PropertyChanged +=
				new PropertyChangedEventHandler(updateValue);
			this.cameraController.CameraModel.PropertyDescChanged +=
				new PropertyDescChangedEventHandler(updateList);
		}

		/// <summary>
		/// Stores the entries, the selected entry and the plain button's enabled state, then lays
		/// the buttons out at once; the images are applied later by Load.
		/// </summary>
		public void SetItemValueState(string[] list, string check, bool downenable)
		{
			itemList = list;
			itemChecked = check;
			downButtonEnable = downenable;

			setMirrorUpButtonLayout();
		}

		private void setMirrorUpButtonLayout()
		{
			// Starting from the current height keeps the form's size unchanged for counts with no
			// case below (1, 3 or 5 entries).
			int top = this.Height;

			// Clears every button first so buttons left over from a longer earlier list are hidden
			// and untagged.
			for (int i=0; i<this.buttons.Length; i++)
			{
				this.buttons[i].Visible = false;
				this.buttons[i].Tag = null;
			}

			// More than seven entries would index past the end of buttons.
			for (int i=0; i<this.itemList.Length; i++)
			{
				this.buttons[i].Visible = true;
				this.buttons[i].Tag = this.itemList[i];
			}

			// Fixed form heights per entry count, for example two entries give 112 and six give
			// 256; seven keeps the full designer height.
			switch(this.itemList.Length)
			{
				case 2:
					top = 112;
					break;
				case 4:
					// With four entries the fourth button is set to 26 pixels high with centered
					// text.
					this.btnMirrorUp_3.Height = 26;
					this.btnMirrorUp_3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
					top = 184;
					break;						
				case 6:
					top = 256;
					break;
				case 7:
					top = this.Height;
					break;
			}

			// 高さを調整する。
			this.Height = top;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			// The separator lines are drawn only for layouts of two or four entries.
			if(this.itemList.Length != 2 && this.itemList.Length != 4) return;

			int left	= this.btnMirrorUp_3.Location.X;					// left
			int right	= this.btnMirrorUp_3.Location.X 
							+ this.btnMirrorUp_3.Size.Width;				// right
			// Lines sit 3 pixels above the fourth button's top and 2 pixels below its bottom,
			// spanning its full width.
			int top		= this.btnMirrorUp_3.Location.Y - 3;				// top
			int bottom	= this.btnMirrorUp_3.Bottom + 2;					// bottom

			Pen pen = new Pen(Color.Gray);
			e.Graphics.DrawLine(pen, left, top, right, top);
			e.Graphics.DrawLine(pen, left, bottom, right, bottom);
		}

		private void OLCSetMirrorUp_Load(object sender, System.EventArgs e)
		{
			// Default font.
			this.antiAliasLabel1.Font = new Font(Control.DefaultFont.FontFamily, 9);
			this.antiAliasLabel1.Text = StringTable.STR_MIRROR_LOCKUP;

			// Without a controller the form stops here: no repositioning, focus, Enter hooks or
			// images are set up.
			if (this.cameraController == null)
				return;
				
			foreach (BitmapButton button in buttons)
			{
				if (button.Tag != null && (string)button.Tag == itemChecked)
				{
					// Shifts the form by the selected button's offset so that button lands where
					// the form was placed; a form at (300,200) with the button at (10,40) moves to
					// (290,160).
					this.Location = new Point(this.Location.X-button.Location.X, this.Location.Y-button.Location.Y);
					this.ActiveControl = button;
				}
			}

			// Starts the form's timer.
			this.timer.Enabled = true;

			foreach (BitmapButton button in buttons) 
			{
				// Enter hooks record the last focused button in active, which mouseDown relies on.
				button.Enter += new EventHandler(onEnter);
			}

			this.updateState();

			// If updateState disabled the selected button, focus falls back to the fourth button.
			if (!this.ActiveControl.Enabled)
				this.ActiveControl = btnMirrorUp_3;
		}

		private void cameraSpecialPropertyChangedEventHandler(object sender, SpecialPropertyChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new SpecialPropertyChangedEventHandler(cameraSpecialPropertyChangedEventHandler), new object[]{sender, e});
				return;
			}

			// Matches the property name case-insensitively.
			if( String.Compare(e.SpecialProperty, "mirrorup", true) == 0)
			{
				mirrorUpCFN = (int)e.Data;
				// Closes only when the base's IsContainsMousePoint is true.
				if (this.IsContainsMousePoint)
				{
					Close();
				}
			}
		}

		///////////////////////////////////////////
		// Methods
		///////////////////////////////////////////

		private void updateState()
		{
			updateButtonsImage();
		}

		/// <summary>
		/// Detaches onEnter while focusing the selected button so the programmatic Focus does not
		/// overwrite active, then reattaches it; the loop stops at the first matching Tag.
		/// </summary>
		private void updateButtonsCheck()
		{
			foreach (BitmapButton button in buttons) 
			{
				if (button.Tag != null && (string)button.Tag == itemChecked) 
				{
					button.Enter -= new EventHandler(onEnter);
					button.Focus();
					button.Enter += new EventHandler(onEnter);
					return;
				}
			}
		}

		private void updateButtonsImage()
		{
			// For each entry, finds the button whose Tag equals it and applies that entry's images
			// and enabled state.
			foreach (string imageID in itemList)
			{
				MirrorUpImage mirrorUpImage = images[imageID];

				Image normal	= mirrorUpImage.Normal;
				Image roll		= mirrorUpImage.RollOver;
				Image down		= mirrorUpImage.Clicked;
				Image disable	= mirrorUpImage.Disable;
				for(int i=0; i<this.buttons.Length; i++)
				{
					if((String)buttons[i].Tag == imageID)
					{
						if (mirrorUpImage.Type == MupButtonType.NORMAL_BUTTON)
						{
							// The plain button's enabled state comes only from the flag given to
							// SetItemValueState.
							this.buttons[i].Enabled = this.downButtonEnable;
						}
						else if (mirrorUpImage.Type == MupButtonType.CHECK_BOX)
						{
							// An unselected checkbox entry swaps in all four CheckOff images.
							if (this.itemChecked != imageID)
							{
								normal	= mirrorUpImage.Normal_CheckOff;
								roll	= mirrorUpImage.RollOver_CheckOff;
								down	= mirrorUpImage.Clicked_CheckOff;
								disable	= mirrorUpImage.Disable_CheckOff;
							}

							// Checkbox buttons are disabled whenever the model's MirrorUpStetus
							// equals 2.
							this.buttons[i].Enabled = !( this.cameraController.CameraModel.MirrorUpStetus == 2 );
						}

						buttons[i].Text			= imageID;
						buttons[i].ImageNormal	= normal;
						buttons[i].ImageMouseOver = roll;
						buttons[i].ImageFocused = down;
						buttons[i].ImageDisabled = disable;
						buttons[i].Visible		= true;
						buttons[i].Invalidate();
					}
				}
			}
		}

		// EOS Controllerからプロパティが変更になったら呼ばれて画面と値を合わせる
		private void updateValue(object sender, PropertyChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[]{sender, e});
				return;
			}

			// Any change to either of these two properties closes the popup; other changes close
			// it too when IsContainsMousePoint is false.
			if (e.PropertyID == 16778273
				|| e.PropertyID == EDSDKLib.EDSDK.PropID_Evf_OutputDevice)
			{
				this.Close();
			}

			if (!this.IsContainsMousePoint)
			{
				Close();
			}
		}

		// EOS Controllerからプロパティリストが変更になったら呼ばれて画面と値を合わせる
		private void updateList(object sender, PropertyDescChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[]{sender, e});
				return;
			}

			// 今の値が有効な値では無くなった。
			if (e.PropertyID == EDSDKLib.EDSDK.PropID_MirrorUpSetting)
			{
				this.Close();
			}
		}

		protected void mouseDown(object sender, MouseEventArgs e)
		{
			// ともかく右クリックは無視
			if (e.Button == MouseButtons.Right)
				return;

			this.callback = new AsyncCallback(this.closeWindow);

			// A press on the button that already has focus sends its setting; a press on any other
			// button closes the form without sending.
			if (this.active == sender) 
			{
				this.upload(sender, EventArgs.Empty);
			} 
			else 
			{		
				Close();
			}
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel (e);
			// Wheel rotation toward the user (negative Delta) moves focus forward, and away from
			// the user moves it back, wrapping at either end.
			this.SelectNextControl(this.ActiveControl, (e.Delta < 0), true, true, true);
		}

		private void onEnter(object sender, EventArgs e) 
		{
			this.active = sender;
		}

		private void upload(object sender, EventArgs e)
		{
			if (this.cameraController == null)
				return;

			BitmapButton btn = (BitmapButton)sender;

			if (btn.Tag == null)
				return;

			String key = (String)btn.Tag;

			if(cameraController != null)
			{
				// 古い機種 MirrorUp設定を上げる。
				if( this.cameraController.CameraModel.TypeOfMirrorUpSetting == 0)
				{
					if (key == StringTable.STR_MIRROR_DOWN)
					{
						this.cameraController.actionPerformed("resetMirrorUpState", EventArgs.Empty, this.callback);
					}
					else if (key == StringTable.STR_MIRROR_LOCKUP_DISABLE)
					{
						this.cameraController.actionPerformed("SetSpecialProperty", new SpecialPropertyChangedEventArgs("mirrorup", 4, 0), callback);
					}
					else if (key == StringTable.STR_MIRROR_LOCKUP_ENABLE)
					{
						this.cameraController.actionPerformed("SetSpecialProperty", new SpecialPropertyChangedEventArgs("mirrorup", 4, 1), callback);
					}
					else if (key == StringTable.STR_MIRROR_LOCKUP_SET_DOWN)
					{
						this.cameraController.actionPerformed("SetSpecialProperty", new SpecialPropertyChangedEventArgs("mirrorup", 4, 2), callback);
					}
				}
				// 新しい機種 Timerを設定する。
				else
				{
					// Otherwise the choice sets PropID_MirrorUpSetting, with values 0 to 7 for
					// off, on, set-down and the 1/8 s, 1/4 s, 1/2 s, 1 s and 2 s entries.
					if (key == StringTable.STR_MIRROR_DOWN)
					{
						this.cameraController.actionPerformed("resetMirrorUpState", EventArgs.Empty, this.callback);
					}
					else if (key == StringTable.STR_MIRROR_LOCKUP_DISABLE)
					{
						this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_MirrorUpSetting, 0, 4, 0), callback);
					}
					else if (key == StringTable.STR_MIRROR_LOCKUP_ENABLE)
					{
						this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_MirrorUpSetting, 0, 4, 1), callback);
					}
					else if (key == StringTable.STR_MIRROR_LOCKUP_SET_DOWN)
					{
						this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_MirrorUpSetting, 0, 4, 2), callback);
					}
					else if (key == StringTable.STR_MIRROR_LOCKUP_ENABLE_1_8S)
					{
						this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_MirrorUpSetting, 0, 4, 3), callback);
					}
					else if (key == StringTable.STR_MIRROR_LOCKUP_ENABLE_1_4S)
					{
						this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_MirrorUpSetting, 0, 4, 4), callback);
					}
					else if (key == StringTable.STR_MIRROR_LOCKUP_ENABLE_1_2S)
					{
						this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_MirrorUpSetting, 0, 4, 5), callback);
					}
					else if (key == StringTable.STR_MIRROR_LOCKUP_ENABLE_1S)
					{
						this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_MirrorUpSetting, 0, 4, 6), callback);
					}
					else if (key == StringTable.STR_MIRROR_LOCKUP_ENABLE_2S)
					{
						this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_MirrorUpSetting, 0, 4, 7), callback);
					}
				}
			}

			// Records the key as selected once the button has a Tag, whether or not an action
			// matched it.
			itemChecked = key;
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// 0x100 is the Win32 WM_KEYDOWN message; Return sends the focused button's setting,
			// and returning true stops further key handling.
			if (msg.Msg == 0x100 && keyData == Keys.Return)
			{
				this.callback = new AsyncCallback(this.closeWindow);
				upload(this.ActiveControl, EventArgs.Empty);
				return true;
			}
			return base.ProcessCmdKey (ref msg, keyData);
		}

		private void OLCSetMirrorUp_Closing(object sender, FormClosingEventArgs e)
		{
			// Removing freshly built delegates works because delegate equality compares target and
			// method, so the handlers added in SetCameraController are detached.
			if (cameraController != null) 
			{
				cameraController.CameraModel.SpecialPropertyChanged -= new SpecialPropertyChangedEventHandler(cameraSpecialPropertyChangedEventHandler);
				this.cameraController.CameraModel.PropertyChanged -=
					new PropertyChangedEventHandler(updateValue);
				this.cameraController.CameraModel.PropertyDescChanged -=
					new PropertyDescChangedEventHandler(updateList);
			}
		}
		#region Component Designer generated code
        /// <summary>
        /// Disposes the designer component container when disposing is true, then defers to the
        /// base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OLCSetMirrorUp));
            this.antiAliasLabel1 = new CustomControl.AntiAliasLabel();
            this.btnMirrorUp_2 = new CustomControl.BitmapButton();
            this.btnMirrorUp_0 = new CustomControl.BitmapButton();
            this.btnMirrorUp_1 = new CustomControl.BitmapButton();
            this.btnMirrorUp_3 = new CustomControl.BitmapButton();
            this.btnMirrorUp_4 = new CustomControl.BitmapButton();
            this.btnMirrorUp_5 = new CustomControl.BitmapButton();
            this.btnMirrorUp_6 = new CustomControl.BitmapButton();
            this.SuspendLayout();
            // 
            // antiAliasLabel1
            // 
            resources.ApplyResources(this.antiAliasLabel1, "antiAliasLabel1");
            this.antiAliasLabel1.ForeColor = System.Drawing.Color.White;
            this.antiAliasLabel1.Name = "antiAliasLabel1";
            this.antiAliasLabel1.UseCompatibleTextRendering = true;
            // 
            // btnMirrorUp_2
            // 
            this.btnMirrorUp_2.BackColor = System.Drawing.Color.Black;
            this.btnMirrorUp_2.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnMirrorUp_2, "btnMirrorUp_2");
            this.btnMirrorUp_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.btnMirrorUp_2.ImageClicked = null;
            this.btnMirrorUp_2.ImageDisabled = null;
            this.btnMirrorUp_2.ImageFocused = null;
            this.btnMirrorUp_2.ImageMask = null;
            this.btnMirrorUp_2.ImageMouseOver = null;
            this.btnMirrorUp_2.ImageNormal = null;
            this.btnMirrorUp_2.Name = "btnMirrorUp_2";
            this.btnMirrorUp_2.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMirrorUp_2.TransparentColor = System.Drawing.Color.Empty;
            this.btnMirrorUp_2.UseVisualStyleBackColor = false;
            this.btnMirrorUp_2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            // 
            // btnMirrorUp_0
            // 
            this.btnMirrorUp_0.BackColor = System.Drawing.Color.Black;
            this.btnMirrorUp_0.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnMirrorUp_0, "btnMirrorUp_0");
            this.btnMirrorUp_0.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.btnMirrorUp_0.ImageClicked = null;
            this.btnMirrorUp_0.ImageDisabled = null;
            this.btnMirrorUp_0.ImageFocused = null;
            this.btnMirrorUp_0.ImageMask = null;
            this.btnMirrorUp_0.ImageMouseOver = null;
            this.btnMirrorUp_0.ImageNormal = null;
            this.btnMirrorUp_0.Name = "btnMirrorUp_0";
            this.btnMirrorUp_0.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMirrorUp_0.TransparentColor = System.Drawing.Color.Empty;
            this.btnMirrorUp_0.UseVisualStyleBackColor = false;
            this.btnMirrorUp_0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            // 
            // btnMirrorUp_1
            // 
            this.btnMirrorUp_1.BackColor = System.Drawing.Color.Black;
            this.btnMirrorUp_1.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnMirrorUp_1, "btnMirrorUp_1");
            this.btnMirrorUp_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.btnMirrorUp_1.ImageClicked = null;
            this.btnMirrorUp_1.ImageDisabled = null;
            this.btnMirrorUp_1.ImageFocused = null;
            this.btnMirrorUp_1.ImageMask = null;
            this.btnMirrorUp_1.ImageMouseOver = null;
            this.btnMirrorUp_1.ImageNormal = null;
            this.btnMirrorUp_1.Name = "btnMirrorUp_1";
            this.btnMirrorUp_1.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMirrorUp_1.TransparentColor = System.Drawing.Color.Empty;
            this.btnMirrorUp_1.UseVisualStyleBackColor = false;
            this.btnMirrorUp_1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            // 
            // btnMirrorUp_3
            // 
            this.btnMirrorUp_3.BackColor = System.Drawing.Color.Black;
            this.btnMirrorUp_3.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnMirrorUp_3, "btnMirrorUp_3");
            this.btnMirrorUp_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.btnMirrorUp_3.ImageClicked = null;
            this.btnMirrorUp_3.ImageDisabled = null;
            this.btnMirrorUp_3.ImageFocused = null;
            this.btnMirrorUp_3.ImageMask = null;
            this.btnMirrorUp_3.ImageMouseOver = null;
            this.btnMirrorUp_3.ImageNormal = null;
            this.btnMirrorUp_3.Name = "btnMirrorUp_3";
            this.btnMirrorUp_3.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMirrorUp_3.TransparentColor = System.Drawing.Color.Empty;
            this.btnMirrorUp_3.UseVisualStyleBackColor = false;
            this.btnMirrorUp_3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            // 
            // btnMirrorUp_4
            // 
            this.btnMirrorUp_4.BackColor = System.Drawing.Color.Black;
            this.btnMirrorUp_4.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnMirrorUp_4, "btnMirrorUp_4");
            this.btnMirrorUp_4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.btnMirrorUp_4.ImageClicked = null;
            this.btnMirrorUp_4.ImageDisabled = null;
            this.btnMirrorUp_4.ImageFocused = null;
            this.btnMirrorUp_4.ImageMask = null;
            this.btnMirrorUp_4.ImageMouseOver = null;
            this.btnMirrorUp_4.ImageNormal = null;
            this.btnMirrorUp_4.Name = "btnMirrorUp_4";
            this.btnMirrorUp_4.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMirrorUp_4.TransparentColor = System.Drawing.Color.Empty;
            this.btnMirrorUp_4.UseVisualStyleBackColor = false;
            this.btnMirrorUp_4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            // 
            // btnMirrorUp_5
            // 
            this.btnMirrorUp_5.BackColor = System.Drawing.Color.Black;
            this.btnMirrorUp_5.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnMirrorUp_5, "btnMirrorUp_5");
            this.btnMirrorUp_5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.btnMirrorUp_5.ImageClicked = null;
            this.btnMirrorUp_5.ImageDisabled = null;
            this.btnMirrorUp_5.ImageFocused = null;
            this.btnMirrorUp_5.ImageMask = null;
            this.btnMirrorUp_5.ImageMouseOver = null;
            this.btnMirrorUp_5.ImageNormal = null;
            this.btnMirrorUp_5.Name = "btnMirrorUp_5";
            this.btnMirrorUp_5.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMirrorUp_5.TransparentColor = System.Drawing.Color.Empty;
            this.btnMirrorUp_5.UseVisualStyleBackColor = false;
            this.btnMirrorUp_5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            // 
            // btnMirrorUp_6
            // 
            this.btnMirrorUp_6.BackColor = System.Drawing.Color.Black;
            this.btnMirrorUp_6.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnMirrorUp_6, "btnMirrorUp_6");
            this.btnMirrorUp_6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.btnMirrorUp_6.ImageClicked = null;
            this.btnMirrorUp_6.ImageDisabled = null;
            this.btnMirrorUp_6.ImageFocused = null;
            this.btnMirrorUp_6.ImageMask = null;
            this.btnMirrorUp_6.ImageMouseOver = null;
            this.btnMirrorUp_6.ImageNormal = null;
            this.btnMirrorUp_6.Name = "btnMirrorUp_6";
            this.btnMirrorUp_6.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMirrorUp_6.TransparentColor = System.Drawing.Color.Empty;
            this.btnMirrorUp_6.UseVisualStyleBackColor = false;
            this.btnMirrorUp_6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            // 
            // OLCSetMirrorUp
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.antiAliasLabel1);
            this.Controls.Add(this.btnMirrorUp_6);
            this.Controls.Add(this.btnMirrorUp_5);
            this.Controls.Add(this.btnMirrorUp_4);
            this.Controls.Add(this.btnMirrorUp_2);
            this.Controls.Add(this.btnMirrorUp_0);
            this.Controls.Add(this.btnMirrorUp_1);
            this.Controls.Add(this.btnMirrorUp_3);
            this.DoubleBuffered = true;
            this.Name = "OLCSetMirrorUp";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OLCSetMirrorUp_Closing);
            this.Load += new System.EventHandler(this.OLCSetMirrorUp_Load);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Designer-created controls; the constructor gathers the seven buttons into buttons in
        /// index order.
        /// </summary>
        private IContainer components;
        private BitmapButton btnMirrorUp_3;
        private BitmapButton btnMirrorUp_1;
        private BitmapButton btnMirrorUp_0;
        private BitmapButton btnMirrorUp_2;
        private AntiAliasLabel antiAliasLabel1;
        private BitmapButton btnMirrorUp_4;
        private BitmapButton btnMirrorUp_5;
        private BitmapButton btnMirrorUp_6;
    }
}
