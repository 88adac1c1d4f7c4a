/*
 * Shows a menu of three selectable modes, numbered 0 to 2, that mirrors one camera property held
 * by a CameraController. setCameraController has to run first: it subscribes to the camera model's
 * change events, labels the three buttons and enables them. Value changes then recolour the
 * buttons, and description changes decide which buttons stay enabled. A click sends a setproperty
 * request, and the async callback raises BackToMenu when the returned state is 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using CustomControl;

namespace BellaLin
{
	public class StroboBuiltinStroboMode : UserControl
	{
		private CameraController cameraController;
		/// <summary>
		/// Holds all five menu boxes so they can be reset together; menuItem4 and menuItem5 are
		/// never given text or enabled anywhere here.
		/// </summary>
		private CameraSettingTextBox[] menus;

		private System.ComponentModel.IContainer components = null;
		private CustomControl.AntiAliasLabel labelTitle;
		private CameraSettingTextBox btnReturn;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel1;
		private CameraSettingTextBox menuItem5;
		private CameraSettingTextBox menuItem4;
		private CameraSettingTextBox btnNormalFiring;
		private CameraSettingTextBox btnEasyWireless;
		private CameraSettingTextBox btnCustomWireless;

		public event EventHandler BackToMenu = null;
		public event EventHandler BuiltinStroboModeChanged = null;

		public StroboBuiltinStroboMode()
		{
			InitializeComponent();
			// Fills the array after InitializeComponent, because the designer creates the controls
			// and they are null before that.
			this.menus = new CameraSettingTextBox[]{
				this.btnNormalFiring,
				this.btnEasyWireless,
				this.btnCustomWireless,
				this.menuItem4,
				this.menuItem5,
			};
		}

		public void setCameraController(CameraController cameraController)
		{
			this.cameraController = cameraController;
			this.cameraController.CameraModel.PropertyChanged +=
				new PropertyChangedEventHandler(this.updateValue);
			this.cameraController.CameraModel.PropertyDescChanged +=
				new PropertyDescChangedEventHandler(this.updateList);


			// Clears every entry first so the two spare items stay blank and disabled, and only
			// the three mode buttons are labelled below.
			foreach (CameraSettingTextBox item in this.menus) {
				item.TextValue = String.Empty;
				item.Tag = null;
				item.Enabled = false;
			}

			this.labelTitle.Text = StringTable.STR_STROBO_BUILTIN_STROBO_MODE;

			this.btnNormalFiring.TextValue = StringTable.STR_STROBO_BUILTIN_STROBO_NORMAL_FIRING;
			this.btnNormalFiring.Enabled = true;

			this.btnEasyWireless.TextValue = StringTable.STR_STROBO_BUILTIN_STROBO_EASY_WIRELESS;
			this.btnEasyWireless.Enabled = true;

			this.btnCustomWireless.TextValue = StringTable.STR_STROBO_BUILTIN_STROBO_CUSTOM_WIRELESS;
			this.btnCustomWireless.Enabled = true;
		}

		public void SetActiveControl(UInt32 builtinSetting)
		{
			// Values outside 0 to 2 leave the current focus unchanged.
			switch (builtinSetting) {
				case 0:
					this.ActiveControl = this.btnNormalFiring;
					break;
				case 1:
					this.ActiveControl = this.btnEasyWireless;
					break;
				case 2:
					this.ActiveControl = this.btnCustomWireless;
					break;
			}
		}

		private void updateValue(object sender, PropertyChangedEventArgs e)
		{
			// UIスレッドの場合は false
			if (this.InvokeRequired) {
				PropertyChangedEventHandler pc = new PropertyChangedEventHandler(updateValue);
				this.BeginInvoke(pc, new object[] { sender, e });
				return;
			}

			if (e.PropertyID == 16778292u)
			{
				UInt32 selectedItem = (UInt32)e.Data;

				// Resets every item to white before highlighting the reported value in aqua, so a
				// value outside 0 to 2 leaves nothing highlighted.
				foreach (CameraSettingTextBox item in menus) {
					item.ForeColor = Color.White;
				}

				switch (selectedItem)
				{
					case 0:
						this.btnNormalFiring.ForeColor = Color.Aqua;
						break;

					case 1:
						this.btnEasyWireless.ForeColor = Color.Aqua;
						break;

					case 2:
						this.btnCustomWireless.ForeColor = Color.Aqua;
						break;

				}

				this.Refresh();
			}

			// A change to this other property closes the screen through the same BackToMenu event
			// that the return button uses.
			if (e.PropertyID == 16778517u)
			{
				if (this.BackToMenu != null)
					this.BackToMenu(this, EventArgs.Empty);
			}
		}

		private void updateList(object sender, PropertyDescChangedEventArgs e)
		{
			// Unlike updateValue, this handler checks the property ID before marshalling, so
			// unrelated descriptions are dropped on whatever thread they arrive.
			if (e.PropertyID == 16778292u) {
				// UIスレッドの場合は false
				if (this.InvokeRequired) {
					PropertyDescChangedEventHandler pc = new PropertyDescChangedEventHandler(updateList);
					this.BeginInvoke(pc, new object[] { sender, e });
					return;
				}

				// Disables everything, then re-enables only the listed values; for example, a list
				// of {0, 2} leaves btnEasyWireless disabled.
				foreach(CameraSettingTextBox item in this.menus) {
					if(item != null) {
						item.Enabled = false;
					}
				}

				if (e.PropertyDesc.NumElements != 0) {
					for (int i = 0; i < e.PropertyDesc.NumElements; i++) {
						switch ((UInt32)e.PropertyDesc.PropDesc[i])
						{
							case 0:
								if(this.btnNormalFiring != null)
									this.btnNormalFiring.Enabled = true;
								break;
							case 1:
								if(this.btnEasyWireless != null)
									this.btnEasyWireless.Enabled = true;
								break;
							case 2:
								if(this.btnCustomWireless != null)
									this.btnCustomWireless.Enabled = true;
								break;
						}
					}
				}
				this.Invalidate();
			}
		}

		private void setBuiltinStroboMode(object sender, EventArgs e)
		{
			// The three wired buttons map to 0, 1 and 2; any other sender would fall through and
			// send 0.
			UInt32 selectedItem = 0;

			if (sender == this.btnNormalFiring) {
				selectedItem = 0;
			} else if (sender == this.btnEasyWireless) {
				selectedItem = 1;
			} else if (sender == this.btnCustomWireless) {
				selectedItem = 2;
			}

			// Clicks before setCameraController has run do nothing, and the change event fires
			// before the request is sent, not after it completes.
			if (cameraController != null) {
				if (this.BuiltinStroboModeChanged != null)
					this.BuiltinStroboModeChanged(this, EventArgs.Empty);

				cameraController.actionPerformed(
					"setproperty",
					new PropertyChangedEventArgs(16778292u,
						0, 4, selectedItem),
					new AsyncCallback(this.backMenu));
			}
		}

		private void backMenu(IAsyncResult ar)
		{
			if (this.InvokeRequired) {
				AsyncCallback ac = new AsyncCallback(backMenu);
				this.BeginInvoke(ac, new object[] { ar });
				return;
			}

			// Only an AsyncState of 0 leaves the menu, and any other value keeps this screen open.
			UInt32 value = Convert.ToUInt32(ar.AsyncState);
			if (0 == value) {
				if (this.BackToMenu != null)
					this.BackToMenu(this, EventArgs.Empty);
			}
		}

		private void btnReturn_Click(object sender, EventArgs e)
		{
			if (this.BackToMenu != null)
				this.BackToMenu(this, EventArgs.Empty);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes only the designer's component container; the camera event subscriptions
			// made in setCameraController are not removed here.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StroboBuiltinStroboMode));
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnReturn = new BellaLin.CameraSettingTextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnNormalFiring = new BellaLin.CameraSettingTextBox();
			this.btnEasyWireless = new BellaLin.CameraSettingTextBox();
			this.btnCustomWireless = new BellaLin.CameraSettingTextBox();
			this.menuItem5 = new BellaLin.CameraSettingTextBox();
			this.menuItem4 = new BellaLin.CameraSettingTextBox();
			this.labelTitle = new CustomControl.AntiAliasLabel();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SET__A_BOTTOM;
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Controls.Add(this.btnReturn);
			this.panel2.Name = "panel2";
			// 
			// btnReturn
			// 
			this.btnReturn.BackColor = System.Drawing.Color.Transparent;
			this.btnReturn.DrawEdge = true;
			this.btnReturn.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
			this.btnReturn.ForeColor = System.Drawing.Color.White;
			resources.ApplyResources(this.btnReturn, "btnReturn");
			this.btnReturn.Name = "btnReturn";
			this.btnReturn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
			// 
			// panel1
			// 
			this.panel1.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SET_N_DG;
			this.panel1.Controls.Add(this.btnNormalFiring);
			this.panel1.Controls.Add(this.btnEasyWireless);
			this.panel1.Controls.Add(this.btnCustomWireless);
			this.panel1.Controls.Add(this.menuItem5);
			this.panel1.Controls.Add(this.menuItem4);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// btnNormalFiring
			// 
			this.btnNormalFiring.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
			this.btnNormalFiring.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SET_N_DG;
			this.btnNormalFiring.DrawEdge = false;
			this.btnNormalFiring.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
			resources.ApplyResources(this.btnNormalFiring, "btnNormalFiring");
			this.btnNormalFiring.ForeColor = System.Drawing.Color.White;
			this.btnNormalFiring.Name = "btnNormalFiring";
			this.btnNormalFiring.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnNormalFiring.Click += new System.EventHandler(this.setBuiltinStroboMode);
			// 
			// btnEasyWireless
			// 
			this.btnEasyWireless.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
			this.btnEasyWireless.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SET_N_LG;
			this.btnEasyWireless.DrawEdge = false;
			this.btnEasyWireless.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
			resources.ApplyResources(this.btnEasyWireless, "btnEasyWireless");
			this.btnEasyWireless.ForeColor = System.Drawing.Color.White;
			this.btnEasyWireless.Name = "btnEasyWireless";
			this.btnEasyWireless.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnEasyWireless.Click += new System.EventHandler(this.setBuiltinStroboMode);
			// 
			// btnCustomWireless
			// 
			this.btnCustomWireless.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
			this.btnCustomWireless.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SET_N_DG;
			this.btnCustomWireless.DrawEdge = false;
			this.btnCustomWireless.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
			resources.ApplyResources(this.btnCustomWireless, "btnCustomWireless");
			this.btnCustomWireless.ForeColor = System.Drawing.Color.White;
			this.btnCustomWireless.Name = "btnCustomWireless";
			this.btnCustomWireless.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnCustomWireless.Click += new System.EventHandler(this.setBuiltinStroboMode);
			// 
			// menuItem5
			// 
			this.menuItem5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
			this.menuItem5.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SET_N_DG;
			this.menuItem5.DrawEdge = false;
			this.menuItem5.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
			resources.ApplyResources(this.menuItem5, "menuItem5");
			this.menuItem5.ForeColor = System.Drawing.Color.White;
			this.menuItem5.Name = "menuItem5";
			this.menuItem5.TabStop = false;
			this.menuItem5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// menuItem4
			// 
			this.menuItem4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
			this.menuItem4.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SET_N_LG;
			this.menuItem4.DrawEdge = false;
			this.menuItem4.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
			resources.ApplyResources(this.menuItem4, "menuItem4");
			this.menuItem4.ForeColor = System.Drawing.Color.White;
			this.menuItem4.Name = "menuItem4";
			this.menuItem4.TabStop = false;
			this.menuItem4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelTitle
			// 
			this.labelTitle.ForeColor = System.Drawing.Color.Black;
			this.labelTitle.Image = global::BellaLin.CameraSettingResource.EU_SET_BAR_TITLE;
			resources.ApplyResources(this.labelTitle, "labelTitle");
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.UseCompatibleTextRendering = true;
			this.labelTitle.UseMnemonic = false;
			// 
			// StroboBuiltinStroboMode
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.labelTitle);
			this.Name = "StroboBuiltinStroboMode";
			resources.ApplyResources(this, "$this");
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
