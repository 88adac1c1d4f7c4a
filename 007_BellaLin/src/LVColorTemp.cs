/*
 * A numeric text box for the live-view colour temperature of a camera model reached through
 * CameraController. It is enabled only when the live-view white-balance mode is one of four
 * colour-temperature modes and that mode's description lists values. Property and description
 * events from the model keep the enabled state and the text in step, after moving onto the UI
 * thread. When the user leaves the box or presses Return, the typed digits are clamped to the
 * active range and rounded down to hundreds. If the text was edited, the value is sent back as one
 * or two setproperty actions.
 */
using System;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    internal class LVColorTemp : TextBox
    {
        /// <summary>
        /// Property ids matched against incoming events and used when sending values; the first
        /// still-image colour temperature id is taken from EDSDK.PropID_ColorTemperature rather
        /// than declared here.
        /// </summary>
        private const uint PropID_EvfWhiteBalance = 0x502;
        private const uint PropID_EvfColorTemperature = 0x503;
        private const uint PropID_ColorTemperature2 = 0x202;
        private const uint PropID_ColorTemperature3 = 0x203;
        private const uint PropID_ColorTemperature4 = 0x204;
        private const uint PropID_EvfColorTemperature2 = 0x205;
        private const uint PropID_EvfColorTemperature3 = 0x206;
        private const uint PropID_EvfColorTemperature4 = 0x207;

        /// <summary>
        /// White-balance mode values that select colour-temperature entry; each pairs with one
        /// description, one live-view temperature and one pair of property ids below.
        /// </summary>
        private const int WB_ColorTemp = 9;
        private const int WB_ColorTemp2 = 24;
        private const int WB_ColorTemp3 = 25;
        private const int WB_ColorTemp4 = 26;

        /// <summary>
        /// Data type tag passed with every setproperty action sent from this control.
        /// </summary>
        private const int PropertyDataType = 4;

        private CameraController cameraController;

        /// <summary>
        /// Last description used for clamping; activeDesc falls back to it only while no controller
        /// is set.
        /// </summary>
        private EDSDK.EdsPropertyDesc desc;

        /// <summary>
        /// When true, the mode is read from WB instead of EvfWhiteBalance, and each value is also
        /// written to the matching still-image colour temperature property.
        /// </summary>
        private bool EvfLink = true;


        public LVColorTemp()
        {
            // Five digits hold any value up to 99999, so uint.Parse in setColorTemp cannot
            // overflow on text typed here.
            MaxLength = 5;
        }

        public void SetEvfLink(bool value)=> EvfLink = value;

        /// <summary>
        /// Stores the controller, subscribes to its model and sets the initial enabled state and
        /// text; updateEnabled reads cameraController directly, so this call has to come first.
        /// </summary>
        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += propertyChangedEventHandler;
            this.cameraController.CameraModel.PropertyDescChanged += propertyDescChangedEventHandler;
            // The range is read here, and setColorTemp refreshes it for the active mode before clamping.
            desc = this.cameraController.CameraModel.ColorTemperatureDesc;
            updateEnabled();
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribing keeps the model from calling into this control after it is disposed.
            if (disposing && cameraController != null)
            {
                cameraController.CameraModel.PropertyChanged -= propertyChangedEventHandler;
                cameraController.CameraModel.PropertyDescChanged -= propertyDescChangedEventHandler;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Both branches react the same way: off the UI thread the handler re-posts itself with
        /// BeginInvoke and returns, so the update runs on the control's thread. Events for any
        /// other property are ignored.
        /// </summary>
        private void propertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == PropID_EvfColorTemperature
                || e.PropertyID == PropID_EvfColorTemperature2
                || e.PropertyID == PropID_EvfColorTemperature3
                || e.PropertyID == PropID_EvfColorTemperature4
            )
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(propertyChangedEventHandler), new[] {sender, e});
                    return;
                }

                updateEnabled();
            }

            if (e.PropertyID == PropID_EvfWhiteBalance)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(propertyChangedEventHandler), new[] {sender, e});
                    return;
                }

                updateEnabled();
            }
        }

        /// <summary>
        /// Enables the box when the live-view white-balance mode is a colour-temperature mode whose
        /// description has at least one element, then shows that mode's live-view temperature. For
        /// example, EvfWhiteBalance 25 with a non-empty ColorTemperatureDesc3 enables it and shows
        /// EvfColorTemperature3; mode 25 with an empty description, or any other mode, disables it
        /// and clears the text.
        /// </summary>
        private void updateEnabled()
        {
            var en = false;
            // && binds tighter than ||, so each pair of lines forms one mode-and-description test.
            if (cameraController.CameraModel.ColorTemperatureDesc.NumElements != 0 &&
                cameraController.CameraModel.EvfWhiteBalance == WB_ColorTemp
                || cameraController.CameraModel.ColorTemperatureDesc2.NumElements != 0 &&
                cameraController.CameraModel.EvfWhiteBalance == WB_ColorTemp2
                || cameraController.CameraModel.ColorTemperatureDesc3.NumElements != 0 &&
                cameraController.CameraModel.EvfWhiteBalance == WB_ColorTemp3
                || cameraController.CameraModel.ColorTemperatureDesc4.NumElements != 0 &&
                cameraController.CameraModel.EvfWhiteBalance == WB_ColorTemp4
            )
            {
                en = true;
            }
            else
            {
                en = false;
            }

            Enabled = en;
            if (en)
                switch (cameraController.CameraModel.EvfWhiteBalance)
                {
                    case WB_ColorTemp:
                        Text = cameraController.CameraModel.EvfColorTemperature.ToString();
                        break;
                    case WB_ColorTemp2:
                        Text = cameraController.CameraModel.EvfColorTemperature2.ToString();
                        break;
                    case WB_ColorTemp3:
                        Text = cameraController.CameraModel.EvfColorTemperature3.ToString();
                        break;
                    case WB_ColorTemp4:
                        Text = cameraController.CameraModel.EvfColorTemperature4.ToString();
                        break;
                }
            else
                Text = string.Empty;
        }

        /// <summary>
        /// Updates only Enabled, not Text, and only when the changed description belongs to the
        /// current mode; descriptions for inactive modes are picked up later by updateEnabled or
        /// activeDesc. Thread marshalling uses the same re-post pattern as the property handler.
        /// </summary>
        private void propertyDescChangedEventHandler(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == EDSDK.PropID_ColorTemperature &&
                cameraController.CameraModel.EvfWhiteBalance == WB_ColorTemp)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyDescChangedEventHandler(propertyDescChangedEventHandler),
                        new[] {sender, e});
                    return;
                }

                // Uses the description carried by the event, so an emptied list disables the box
                // at once.
                Enabled = e.PropertyDesc.NumElements != 0
                          && cameraController.CameraModel.EvfWhiteBalance ==
                          WB_ColorTemp;
            }

            if (e.PropertyID == PropID_ColorTemperature2 &&
                cameraController.CameraModel.EvfWhiteBalance == WB_ColorTemp2)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyDescChangedEventHandler(propertyDescChangedEventHandler),
                        new[] {sender, e});
                    return;
                }

                Enabled = e.PropertyDesc.NumElements != 0
                          && cameraController.CameraModel.EvfWhiteBalance ==
                          WB_ColorTemp2;
            }

            if (e.PropertyID == PropID_ColorTemperature3 &&
                cameraController.CameraModel.EvfWhiteBalance == WB_ColorTemp3)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyDescChangedEventHandler(propertyDescChangedEventHandler),
                        new[] {sender, e});
                    return;
                }

                Enabled = e.PropertyDesc.NumElements != 0
                          && cameraController.CameraModel.EvfWhiteBalance ==
                          WB_ColorTemp3;
            }

            if (e.PropertyID == PropID_ColorTemperature4 &&
                cameraController.CameraModel.EvfWhiteBalance == WB_ColorTemp4)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyDescChangedEventHandler(propertyDescChangedEventHandler),
                        new[] {sender, e});
                    return;
                }

                Enabled = e.PropertyDesc.NumElements != 0
                          && cameraController.CameraModel.EvfWhiteBalance ==
                          WB_ColorTemp4;
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Selecting everything on entry lets the first keystroke replace the whole value.
            SelectAll();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            // Leaving the box commits the value just as Return does.
            setColorTemp();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Return commits the typed value; character filtering is left to OnKeyPress.
            if (e.KeyCode == Keys.Return) setColorTemp();
        }

        /// <summary>
        /// An empty box is refilled from EvfColorTemperature when enabled, and nothing is sent.
        /// Otherwise the number is clamped against activeDesc and sent only if the user edited the
        /// text. Whenever the description lists values, the text is rewritten with the final value,
        /// so the box shows what was committed.
        /// </summary>
        private void setColorTemp()
        {
            uint data = 5200;
            if (Text == string.Empty)
            {
                // Clears the edit flag so an erased entry is not treated as a pending change.
                Modified = false;
                if (Enabled)
                {
                    data = cameraController.CameraModel.EvfColorTemperature;
                    Text = data.ToString();
                }
                return;
            }

            // OnKeyPress lets only digits and backspace through, so typed text parses as an
            // unsigned number.
            data = uint.Parse(Text);
            desc = activeDesc();
            // With an empty description nothing is sent and the text stays as typed.
            if (desc.NumElements != 0)
            {
                // The first and last entries act as bounds; values in between are rounded down to
                // a multiple of 100 by integer division. With a range of 2500 to 10000, 1800
                // becomes 2500, 12000 becomes 10000 and 5280 becomes 5200; a value clamped to a
                // bound is kept as listed, without rounding.
                if (data < desc.PropDesc[0])
                    data = (uint) desc.PropDesc[0];
                else if (data > desc.PropDesc[desc.NumElements - 1])
                    data = (uint) desc.PropDesc[desc.NumElements - 1];
                else data = data / 100 * 100;
                if (cameraController != null)
                    if (Modified)
                    {
                        // Cleared before sending, so a second commit of the same text, such as
                        // Return followed by leaving the box, sends nothing.
                        Modified = false;
                        var wb = 0;
                        // Uses the same mode selector as activeDesc, so the range used for
                        // clamping matches the property written. A mode outside the four
                        // colour-temperature values sends nothing.
                        if (EvfLink)
                            wb = cameraController.CameraModel.WB;
                        else
                            wb = cameraController.CameraModel.EvfWhiteBalance;
                        switch (wb)
                        {
                            case WB_ColorTemp:
                                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(
                                    PropID_EvfColorTemperature, 0, PropertyDataType, data));
                                // With EvfLink the still-image colour temperature receives the
                                // same value right after the live-view one.
                                if (EvfLink)
                                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(
                                        EDSDK.PropID_ColorTemperature, 0, PropertyDataType, data));
                                break;
                            case WB_ColorTemp2:
                                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(
                                    PropID_EvfColorTemperature2, 0, PropertyDataType, data));
                                if (EvfLink)
                                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(
                                        PropID_ColorTemperature2, 0, PropertyDataType, data));
                                break;
                            case WB_ColorTemp3:
                                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(
                                    PropID_EvfColorTemperature3, 0, PropertyDataType, data));
                                if (EvfLink)
                                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(
                                        PropID_ColorTemperature3, 0, PropertyDataType, data));
                                break;
                            case WB_ColorTemp4:
                                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(
                                    PropID_EvfColorTemperature4, 0, PropertyDataType, data));
                                if (EvfLink)
                                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(
                                        PropID_ColorTemperature4, 0, PropertyDataType, data));
                                break;
                        }
                    }
                Text = data.ToString();
            }
        }

        /// <summary>
        /// Picks the description for the current mode, read from WB or EvfWhiteBalance according to
        /// EvfLink; any mode other than the three suffixed ones, including non-colour-temperature
        /// modes, gets ColorTemperatureDesc.
        /// </summary>
        private EDSDK.EdsPropertyDesc activeDesc()
        {
            if (cameraController == null) return desc;
            var model = cameraController.CameraModel;
            switch (EvfLink ? model.WB : model.EvfWhiteBalance)
            {
                case WB_ColorTemp2: return model.ColorTemperatureDesc2;
                case WB_ColorTemp3: return model.ColorTemperatureDesc3;
                case WB_ColorTemp4: return model.ColorTemperatureDesc4;
                default: return model.ColorTemperatureDesc;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Digits and backspace (char 8) mark the text as edited and pass through; any other
            // character is marked handled and never reaches the text.
            if (e.KeyChar == '0' || e.KeyChar == '1' || e.KeyChar == '2' || e.KeyChar == '3' || e.KeyChar == '4' ||
                e.KeyChar == '5' || e.KeyChar == '6' || e.KeyChar == '7' || e.KeyChar == '8' || e.KeyChar == '9')
                Modified = true;
            else if (e.KeyChar == 8)
                Modified = true;
            else
                e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void WndProc(ref Message m)
        {
            // Messages with id 0x302 are dropped before the base TextBox sees them; all others are
            // processed normally.
            if (m.Msg != 0x302)
                base.WndProc(ref m);
        }
    }

}
