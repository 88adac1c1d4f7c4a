namespace BellaLin
{
    partial class MainMenuSetupPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainMenuSetupPanel));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelCameraMenu = new System.Windows.Forms.Panel();
            this.cameraMenuView = new CustomControl.PresentationView();
            this.btnSetup_8 = new CustomControl.PresentationButton(this.components);
            this.btnSetup_7 = new CustomControl.PresentationButton(this.components);
            this.messageAreaLabel = new CustomControl.AntiAliasLabel();
            this.btnSetup_5 = new CustomControl.PresentationButton(this.components);
            this.btnSetup_4 = new CustomControl.PresentationButton(this.components);
            this.btnSetup_6 = new CustomControl.PresentationButton(this.components);
            this.btnSetup_3 = new CustomControl.PresentationButton(this.components);
            this.btnSetup_2 = new CustomControl.PresentationButton(this.components);
            this.btnSetup_1 = new CustomControl.PresentationButton(this.components);
            this.btnSetup_0 = new CustomControl.PresentationButton(this.components);
            this.btnSetup_Special = new CustomControl.PresentationButton(this.components);
            this.panelCameraMenu.SuspendLayout();
            this.cameraMenuView.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 2000;
            // 
            // panelCameraMenu
            // 
            this.panelCameraMenu.Controls.Add(this.cameraMenuView);
            resources.ApplyResources(this.panelCameraMenu, "panelCameraMenu");
            this.panelCameraMenu.Name = "panelCameraMenu";
            this.panelCameraMenu.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDownEventHandler);
            // 
            // cameraMenuView
            // 
            resources.ApplyResources(this.cameraMenuView, "cameraMenuView");
            this.cameraMenuView.Controls.Add(this.btnSetup_Special);
            this.cameraMenuView.Controls.Add(this.btnSetup_8);
            this.cameraMenuView.Controls.Add(this.btnSetup_7);
            this.cameraMenuView.Controls.Add(this.messageAreaLabel);
            this.cameraMenuView.Controls.Add(this.btnSetup_5);
            this.cameraMenuView.Controls.Add(this.btnSetup_4);
            this.cameraMenuView.Controls.Add(this.btnSetup_6);
            this.cameraMenuView.Controls.Add(this.btnSetup_3);
            this.cameraMenuView.Controls.Add(this.btnSetup_2);
            this.cameraMenuView.Controls.Add(this.btnSetup_1);
            this.cameraMenuView.Controls.Add(this.btnSetup_0);
            this.cameraMenuView.Name = "cameraMenuView";
            // 
            // btnSetup_8
            // 
            this.btnSetup_8.AppearBlendScenario = ((System.Collections.Generic.List<float>)(resources.GetObject("btnSetup_8.AppearBlendScenario")));
            this.btnSetup_8.BackColor = System.Drawing.Color.Transparent;
            this.btnSetup_8.BlendStep = 0.2F;
            this.btnSetup_8.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSetup_8.DisappearBlendScenario = ((System.Collections.Generic.List<float>)(resources.GetObject("btnSetup_8.DisappearBlendScenario")));
            resources.ApplyResources(this.btnSetup_8, "btnSetup_8");
            this.btnSetup_8.ForeColor = System.Drawing.Color.White;
            this.btnSetup_8.Image = null;
            this.btnSetup_8.ImageDisabled = null;
            this.btnSetup_8.ImageFocused = null;
            this.btnSetup_8.ImageLocation = new System.Drawing.Point(0, 0);
            this.btnSetup_8.ImageMouseClicked = null;
            this.btnSetup_8.ImageMouseOver = null;
            this.btnSetup_8.IsDrawFocusRectangle = false;
            this.btnSetup_8.IsPressed = false;
            this.btnSetup_8.IsTextFlashColor = false;
            this.btnSetup_8.MotionMode = CustomControl.PresentationControl.Motion.None;
            this.btnSetup_8.Name = "btnSetup_8";
            this.btnSetup_8.PlayingDelay = 5;
            this.btnSetup_8.Repeatable = false;
            this.btnSetup_8.TextColorClicked = System.Drawing.Color.FromArgb(190, 145, 40);
            this.btnSetup_8.TextColorDisabled = System.Drawing.Color.FromArgb(96, 96, 96);
            this.btnSetup_8.TextColorFocused = System.Drawing.Color.FromArgb(220, 175, 70);
            this.btnSetup_8.TextColorMouseOver = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btnSetup_8.TextColorNormal = System.Drawing.Color.FromArgb(200, 200, 200);
            this.btnSetup_8.TextFlashColor = System.Drawing.Color.FromArgb(65, 180, 255);
            this.btnSetup_8.TextLocation = new System.Drawing.Point(0, 0);
            this.btnSetup_8.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // btnSetup_7
            // 
            this.btnSetup_7.AppearBlendScenario = ((System.Collections.Generic.List<float>)(resources.GetObject("btnSetup_7.AppearBlendScenario")));
            this.btnSetup_7.BackColor = System.Drawing.Color.Transparent;
            this.btnSetup_7.BlendStep = 0.2F;
            this.btnSetup_7.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSetup_7.DisappearBlendScenario = ((System.Collections.Generic.List<float>)(resources.GetObject("btnSetup_7.DisappearBlendScenario")));
            resources.ApplyResources(this.btnSetup_7, "btnSetup_7");
            this.btnSetup_7.ForeColor = System.Drawing.Color.White;
            this.btnSetup_7.Image = null;
            this.btnSetup_7.ImageDisabled = null;
            this.btnSetup_7.ImageFocused = null;
            this.btnSetup_7.ImageLocation = new System.Drawing.Point(0, 0);
            this.btnSetup_7.ImageMouseClicked = null;
            this.btnSetup_7.ImageMouseOver = null;
            this.btnSetup_7.IsDrawFocusRectangle = false;
            this.btnSetup_7.IsPressed = false;
            this.btnSetup_7.IsTextFlashColor = false;
            this.btnSetup_7.MotionMode = CustomControl.PresentationControl.Motion.None;
            this.btnSetup_7.Name = "btnSetup_7";
            this.btnSetup_7.PlayingDelay = 5;
            this.btnSetup_7.Repeatable = false;
            this.btnSetup_7.TextColorClicked = System.Drawing.Color.FromArgb(190, 145, 40);
            this.btnSetup_7.TextColorDisabled = System.Drawing.Color.FromArgb(96, 96, 96);
            this.btnSetup_7.TextColorFocused = System.Drawing.Color.FromArgb(220, 175, 70);
            this.btnSetup_7.TextColorMouseOver = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btnSetup_7.TextColorNormal = System.Drawing.Color.FromArgb(200, 200, 200);
            this.btnSetup_7.TextFlashColor = System.Drawing.Color.FromArgb(65, 180, 255);
            this.btnSetup_7.TextLocation = new System.Drawing.Point(0, 0);
            this.btnSetup_7.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // messageAreaLabel
            // 
            this.messageAreaLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.messageAreaLabel, "messageAreaLabel");
            this.messageAreaLabel.ForeColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.messageAreaLabel.Name = "messageAreaLabel";
            this.messageAreaLabel.UseCompatibleTextRendering = true;
            // 
            // btnSetup_5
            // 
            this.btnSetup_5.AppearBlendScenario = ((System.Collections.Generic.List<float>)(resources.GetObject("btnSetup_5.AppearBlendScenario")));
            this.btnSetup_5.BackColor = System.Drawing.Color.Transparent;
            this.btnSetup_5.BlendStep = 0.2F;
            this.btnSetup_5.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSetup_5.DisappearBlendScenario = ((System.Collections.Generic.List<float>)(resources.GetObject("btnSetup_5.DisappearBlendScenario")));
            resources.ApplyResources(this.btnSetup_5, "btnSetup_5");
            this.btnSetup_5.ForeColor = System.Drawing.Color.White;
            this.btnSetup_5.Image = null;
            this.btnSetup_5.ImageDisabled = null;
            this.btnSetup_5.ImageFocused = null;
            this.btnSetup_5.ImageLocation = new System.Drawing.Point(0, 0);
            this.btnSetup_5.ImageMouseClicked = null;
            this.btnSetup_5.ImageMouseOver = null;
            this.btnSetup_5.IsDrawFocusRectangle = false;
            this.btnSetup_5.IsPressed = false;
            this.btnSetup_5.IsTextFlashColor = false;
            this.btnSetup_5.MotionMode = CustomControl.PresentationControl.Motion.None;
            this.btnSetup_5.Name = "btnSetup_5";
            this.btnSetup_5.PlayingDelay = 5;
            this.btnSetup_5.Repeatable = false;
            this.btnSetup_5.TextColorClicked = System.Drawing.Color.FromArgb(190, 145, 40);
            this.btnSetup_5.TextColorDisabled = System.Drawing.Color.FromArgb(96, 96, 96);
            this.btnSetup_5.TextColorFocused = System.Drawing.Color.FromArgb(220, 175, 70);
            this.btnSetup_5.TextColorMouseOver = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btnSetup_5.TextColorNormal = System.Drawing.Color.FromArgb(200, 200, 200);
            this.btnSetup_5.TextFlashColor = System.Drawing.Color.FromArgb(65, 180, 255);
            this.btnSetup_5.TextLocation = new System.Drawing.Point(0, 0);
            this.btnSetup_5.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // btnSetup_4
            // 
            this.btnSetup_4.AppearBlendScenario = ((System.Collections.Generic.List<float>)(resources.GetObject("btnSetup_4.AppearBlendScenario")));
            this.btnSetup_4.BackColor = System.Drawing.Color.Transparent;
            this.btnSetup_4.BlendStep = 0.2F;
            this.btnSetup_4.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSetup_4.DisappearBlendScenario = ((System.Collections.Generic.List<float>)(resources.GetObject("btnSetup_4.DisappearBlendScenario")));
            resources.ApplyResources(this.btnSetup_4, "btnSetup_4");
            this.btnSetup_4.ForeColor = System.Drawing.Color.White;
            this.btnSetup_4.Image = null;
            this.btnSetup_4.ImageDisabled = null;
            this.btnSetup_4.ImageFocused = null;
            this.btnSetup_4.ImageLocation = new System.Drawing.Point(0, 0);
            this.btnSetup_4.ImageMouseClicked = null;
            this.btnSetup_4.ImageMouseOver = null;
            this.btnSetup_4.IsDrawFocusRectangle = false;
            this.btnSetup_4.IsPressed = false;
            this.btnSetup_4.IsTextFlashColor = false;
            this.btnSetup_4.MotionMode = CustomControl.PresentationControl.Motion.None;
            this.btnSetup_4.Name = "btnSetup_4";
            this.btnSetup_4.PlayingDelay = 5;
            this.btnSetup_4.Repeatable = false;
            this.btnSetup_4.TextColorClicked = System.Drawing.Color.FromArgb(190, 145, 40);
            this.btnSetup_4.TextColorDisabled = System.Drawing.Color.FromArgb(96, 96, 96);
            this.btnSetup_4.TextColorFocused = System.Drawing.Color.FromArgb(220, 175, 70);
            this.btnSetup_4.TextColorMouseOver = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btnSetup_4.TextColorNormal = System.Drawing.Color.FromArgb(200, 200, 200);
            this.btnSetup_4.TextFlashColor = System.Drawing.Color.FromArgb(65, 180, 255);
            this.btnSetup_4.TextLocation = new System.Drawing.Point(0, 0);
            this.btnSetup_4.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // btnSetup_6
            // 
            this.btnSetup_6.AppearBlendScenario = ((System.Collections.Generic.List<float>)(resources.GetObject("btnSetup_6.AppearBlendScenario")));
            this.btnSetup_6.BackColor = System.Drawing.Color.Transparent;
            this.btnSetup_6.BlendStep = 0.2F;
            this.btnSetup_6.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSetup_6.DisappearBlendScenario = ((System.Collections.Generic.List<float>)(resources.GetObject("btnSetup_6.DisappearBlendScenario")));
            resources.ApplyResources(this.btnSetup_6, "btnSetup_6");
            this.btnSetup_6.ForeColor = System.Drawing.Color.White;
            this.btnSetup_6.Image = null;
            this.btnSetup_6.ImageDisabled = null;
            this.btnSetup_6.ImageFocused = null;
            this.btnSetup_6.ImageLocation = new System.Drawing.Point(0, 0);
            this.btnSetup_6.ImageMouseClicked = null;
            this.btnSetup_6.ImageMouseOver = null;
            this.btnSetup_6.IsDrawFocusRectangle = false;
            this.btnSetup_6.IsPressed = false;
            this.btnSetup_6.IsTextFlashColor = false;
            this.btnSetup_6.MotionMode = CustomControl.PresentationControl.Motion.None;
            this.btnSetup_6.Name = "btnSetup_6";
            this.btnSetup_6.PlayingDelay = 5;
            this.btnSetup_6.Repeatable = false;
            this.btnSetup_6.TextColorClicked = System.Drawing.Color.FromArgb(190, 145, 40);
            this.btnSetup_6.TextColorDisabled = System.Drawing.Color.FromArgb(96, 96, 96);
            this.btnSetup_6.TextColorFocused = System.Drawing.Color.FromArgb(220, 175, 70);
            this.btnSetup_6.TextColorMouseOver = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btnSetup_6.TextColorNormal = System.Drawing.Color.FromArgb(200, 200, 200);
            this.btnSetup_6.TextFlashColor = System.Drawing.Color.FromArgb(65, 180, 255);
            this.btnSetup_6.TextLocation = new System.Drawing.Point(0, 0);
            this.btnSetup_6.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // btnSetup_3
            // 
            this.btnSetup_3.AppearBlendScenario = ((System.Collections.Generic.List<float>)(resources.GetObject("btnSetup_3.AppearBlendScenario")));
            this.btnSetup_3.BackColor = System.Drawing.Color.Transparent;
            this.btnSetup_3.BlendStep = 0.2F;
            this.btnSetup_3.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSetup_3.DisappearBlendScenario = ((System.Collections.Generic.List<float>)(resources.GetObject("btnSetup_3.DisappearBlendScenario")));
            resources.ApplyResources(this.btnSetup_3, "btnSetup_3");
            this.btnSetup_3.ForeColor = System.Drawing.Color.White;
            this.btnSetup_3.Image = null;
            this.btnSetup_3.ImageDisabled = null;
            this.btnSetup_3.ImageFocused = null;
            this.btnSetup_3.ImageLocation = new System.Drawing.Point(0, 0);
            this.btnSetup_3.ImageMouseClicked = null;
            this.btnSetup_3.ImageMouseOver = null;
            this.btnSetup_3.IsDrawFocusRectangle = false;
            this.btnSetup_3.IsPressed = false;
            this.btnSetup_3.IsTextFlashColor = false;
            this.btnSetup_3.MotionMode = CustomControl.PresentationControl.Motion.None;
            this.btnSetup_3.Name = "btnSetup_3";
            this.btnSetup_3.PlayingDelay = 5;
            this.btnSetup_3.Repeatable = false;
            this.btnSetup_3.TextColorClicked = System.Drawing.Color.FromArgb(190, 145, 40);
            this.btnSetup_3.TextColorDisabled = System.Drawing.Color.FromArgb(96, 96, 96);
            this.btnSetup_3.TextColorFocused = System.Drawing.Color.FromArgb(220, 175, 70);
            this.btnSetup_3.TextColorMouseOver = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btnSetup_3.TextColorNormal = System.Drawing.Color.FromArgb(200, 200, 200);
            this.btnSetup_3.TextFlashColor = System.Drawing.Color.FromArgb(65, 180, 255);
            this.btnSetup_3.TextLocation = new System.Drawing.Point(0, 0);
            this.btnSetup_3.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // btnSetup_2
            // 
            this.btnSetup_2.AppearBlendScenario = ((System.Collections.Generic.List<float>)(resources.GetObject("btnSetup_2.AppearBlendScenario")));
            this.btnSetup_2.BackColor = System.Drawing.Color.Transparent;
            this.btnSetup_2.BlendStep = 0.2F;
            this.btnSetup_2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSetup_2.DisappearBlendScenario = ((System.Collections.Generic.List<float>)(resources.GetObject("btnSetup_2.DisappearBlendScenario")));
            resources.ApplyResources(this.btnSetup_2, "btnSetup_2");
            this.btnSetup_2.ForeColor = System.Drawing.Color.White;
            this.btnSetup_2.Image = null;
            this.btnSetup_2.ImageDisabled = null;
            this.btnSetup_2.ImageFocused = null;
            this.btnSetup_2.ImageLocation = new System.Drawing.Point(0, 0);
            this.btnSetup_2.ImageMouseClicked = null;
            this.btnSetup_2.ImageMouseOver = null;
            this.btnSetup_2.IsDrawFocusRectangle = false;
            this.btnSetup_2.IsPressed = false;
            this.btnSetup_2.IsTextFlashColor = false;
            this.btnSetup_2.MotionMode = CustomControl.PresentationControl.Motion.None;
            this.btnSetup_2.Name = "btnSetup_2";
            this.btnSetup_2.PlayingDelay = 5;
            this.btnSetup_2.Repeatable = false;
            this.btnSetup_2.TextColorClicked = System.Drawing.Color.FromArgb(190, 145, 40);
            this.btnSetup_2.TextColorDisabled = System.Drawing.Color.FromArgb(96, 96, 96);
            this.btnSetup_2.TextColorFocused = System.Drawing.Color.FromArgb(220, 175, 70);
            this.btnSetup_2.TextColorMouseOver = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btnSetup_2.TextColorNormal = System.Drawing.Color.FromArgb(200, 200, 200);
            this.btnSetup_2.TextFlashColor = System.Drawing.Color.FromArgb(65, 180, 255);
            this.btnSetup_2.TextLocation = new System.Drawing.Point(0, 0);
            this.btnSetup_2.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // btnSetup_1
            // 
            this.btnSetup_1.AppearBlendScenario = ((System.Collections.Generic.List<float>)(resources.GetObject("btnSetup_1.AppearBlendScenario")));
            this.btnSetup_1.BackColor = System.Drawing.Color.Transparent;
            this.btnSetup_1.BlendStep = 0.2F;
            this.btnSetup_1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSetup_1.DisappearBlendScenario = ((System.Collections.Generic.List<float>)(resources.GetObject("btnSetup_1.DisappearBlendScenario")));
            resources.ApplyResources(this.btnSetup_1, "btnSetup_1");
            this.btnSetup_1.ForeColor = System.Drawing.Color.White;
            this.btnSetup_1.Image = null;
            this.btnSetup_1.ImageDisabled = null;
            this.btnSetup_1.ImageFocused = null;
            this.btnSetup_1.ImageLocation = new System.Drawing.Point(0, 0);
            this.btnSetup_1.ImageMouseClicked = null;
            this.btnSetup_1.ImageMouseOver = null;
            this.btnSetup_1.IsDrawFocusRectangle = false;
            this.btnSetup_1.IsPressed = false;
            this.btnSetup_1.IsTextFlashColor = false;
            this.btnSetup_1.MotionMode = CustomControl.PresentationControl.Motion.None;
            this.btnSetup_1.Name = "btnSetup_1";
            this.btnSetup_1.PlayingDelay = 5;
            this.btnSetup_1.Repeatable = false;
            this.btnSetup_1.TextColorClicked = System.Drawing.Color.FromArgb(190, 145, 40);
            this.btnSetup_1.TextColorDisabled = System.Drawing.Color.FromArgb(96, 96, 96);
            this.btnSetup_1.TextColorFocused = System.Drawing.Color.FromArgb(220, 175, 70);
            this.btnSetup_1.TextColorMouseOver = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btnSetup_1.TextColorNormal = System.Drawing.Color.FromArgb(200, 200, 200);
            this.btnSetup_1.TextFlashColor = System.Drawing.Color.FromArgb(65, 180, 255);
            this.btnSetup_1.TextLocation = new System.Drawing.Point(0, 0);
            this.btnSetup_1.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // btnSetup_0
            // 
            this.btnSetup_0.AppearBlendScenario = ((System.Collections.Generic.List<float>)(resources.GetObject("btnSetup_0.AppearBlendScenario")));
            this.btnSetup_0.BackColor = System.Drawing.Color.Transparent;
            this.btnSetup_0.BlendStep = 0.2F;
            this.btnSetup_0.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSetup_0.DisappearBlendScenario = ((System.Collections.Generic.List<float>)(resources.GetObject("btnSetup_0.DisappearBlendScenario")));
            resources.ApplyResources(this.btnSetup_0, "btnSetup_0");
            this.btnSetup_0.ForeColor = System.Drawing.Color.White;
            this.btnSetup_0.Image = null;
            this.btnSetup_0.ImageDisabled = null;
            this.btnSetup_0.ImageFocused = null;
            this.btnSetup_0.ImageLocation = new System.Drawing.Point(0, 0);
            this.btnSetup_0.ImageMouseClicked = null;
            this.btnSetup_0.ImageMouseOver = null;
            this.btnSetup_0.IsDrawFocusRectangle = false;
            this.btnSetup_0.IsPressed = false;
            this.btnSetup_0.IsTextFlashColor = false;
            this.btnSetup_0.MotionMode = CustomControl.PresentationControl.Motion.None;
            this.btnSetup_0.Name = "btnSetup_0";
            this.btnSetup_0.PlayingDelay = 5;
            this.btnSetup_0.Repeatable = false;
            this.btnSetup_0.TextColorClicked = System.Drawing.Color.FromArgb(190, 145, 40);
            this.btnSetup_0.TextColorDisabled = System.Drawing.Color.FromArgb(96, 96, 96);
            this.btnSetup_0.TextColorFocused = System.Drawing.Color.FromArgb(220, 175, 70);
            this.btnSetup_0.TextColorMouseOver = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btnSetup_0.TextColorNormal = System.Drawing.Color.FromArgb(200, 200, 200);
            this.btnSetup_0.TextFlashColor = System.Drawing.Color.FromArgb(65, 180, 255);
            this.btnSetup_0.TextLocation = new System.Drawing.Point(0, 0);
            this.btnSetup_0.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // btnSetup_Special
            // 
            this.btnSetup_Special.AppearBlendScenario = ((System.Collections.Generic.List<float>)(resources.GetObject("btnSetup_Special.AppearBlendScenario")));
            this.btnSetup_Special.BackColor = System.Drawing.Color.Transparent;
            this.btnSetup_Special.BlendStep = 0.2F;
            this.btnSetup_Special.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSetup_Special.DisappearBlendScenario = ((System.Collections.Generic.List<float>)(resources.GetObject("btnSetup_Special.DisappearBlendScenario")));
            resources.ApplyResources(this.btnSetup_Special, "btnSetup_Special");
            this.btnSetup_Special.ForeColor = System.Drawing.Color.White;
            this.btnSetup_Special.Image = null;
            this.btnSetup_Special.ImageDisabled = null;
            this.btnSetup_Special.ImageFocused = null;
            this.btnSetup_Special.ImageLocation = new System.Drawing.Point(0, 0);
            this.btnSetup_Special.ImageMouseClicked = null;
            this.btnSetup_Special.ImageMouseOver = null;
            this.btnSetup_Special.IsDrawFocusRectangle = false;
            this.btnSetup_Special.IsPressed = false;
            this.btnSetup_Special.IsTextFlashColor = false;
            this.btnSetup_Special.MotionMode = CustomControl.PresentationControl.Motion.None;
            this.btnSetup_Special.Name = "btnSetup_Special";
            this.btnSetup_Special.PlayingDelay = 5;
            this.btnSetup_Special.Repeatable = false;
            this.btnSetup_Special.TextColorClicked = System.Drawing.Color.FromArgb(190, 145, 40);
            this.btnSetup_Special.TextColorDisabled = System.Drawing.Color.FromArgb(96, 96, 96);
            this.btnSetup_Special.TextColorFocused = System.Drawing.Color.FromArgb(220, 175, 70);
            this.btnSetup_Special.TextColorMouseOver = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btnSetup_Special.TextColorNormal = System.Drawing.Color.FromArgb(200, 200, 200);
            this.btnSetup_Special.TextFlashColor = System.Drawing.Color.FromArgb(65, 180, 255);
            this.btnSetup_Special.TextLocation = new System.Drawing.Point(0, 0);
            this.btnSetup_Special.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // MainMenuSetupPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelCameraMenu);
            this.DoubleBuffered = true;
            resources.ApplyResources(this, "$this");
            this.Name = "MainMenuSetupPanel";
            this.Load += new System.EventHandler(this.CameraSetupMenu_Load);
            this.panelCameraMenu.ResumeLayout(false);
            this.cameraMenuView.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private CustomControl.PresentationView cameraMenuView;
        private CustomControl.PresentationButton btnSetup_3;
        private CustomControl.PresentationButton btnSetup_2;
        private CustomControl.PresentationButton btnSetup_1;
        private CustomControl.PresentationButton btnSetup_0;
        private System.Windows.Forms.Panel panelCameraMenu;
        private System.Windows.Forms.Timer timer1;
        private CustomControl.PresentationButton btnSetup_6;
        private CustomControl.PresentationButton btnSetup_4;
        private CustomControl.PresentationButton btnSetup_5;
        private CustomControl.AntiAliasLabel messageAreaLabel;
        private CustomControl.PresentationButton btnSetup_7;
        private CustomControl.PresentationButton btnSetup_8;
        private CustomControl.PresentationButton btnSetup_Special;
    }
}
