/*
 * A dialog that shows the connected camera's body number and its battery name, level and quality
 * in a two-column table of captions and values. show() fills the value labels from the
 * controller's CameraModel, reading every field again each time. It runs on load and after each of
 * the model's PropertyChanged events. On load the dialog also asks the controller to fetch three
 * properties from the camera, and their answers arrive through those events. The handler is
 * removed when the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// The set-up panel's hidden entry (Ctrl+Shift+D): the camera's body number and battery
    /// details, asked for when it opens and kept current from the camera's change events.
    /// </summary>
    public class SpecialSettingDlg : PlainDialog
    {
        private readonly CameraController cameraController;
        private readonly TableLayoutPanel table = new TableLayoutPanel();
        private readonly Label bodyID = new Label(), batteryName = new Label(), batteryLevel = new Label(), batteryQuality = new Label();

        public SpecialSettingDlg(CameraController cameraController) : base(StringTable.STR_SPECIAL_SETTING, Size.Empty)
        {
            this.cameraController = cameraController;
            table.ColumnCount = 2;
            table.AutoSize = true;
            table.Padding = new Padding(10);
            addRow(StringTable.STR_BODY_ID, bodyID);
            addRow(StringTable.STR_BATTERY_NAME, batteryName);
            addRow(StringTable.STR_BATTERY_LEVEL, batteryLevel);
            addRow(StringTable.STR_BATTERY_QUALITY, batteryQuality);
            Button ok = new Button();
            ok.Text = StringTable.STR_OK;
            ok.DialogResult = DialogResult.OK;
            // The OK button goes in the second column of the row after the four value rows; each
            // RowCount++ grows the table as a row is added.
            table.Controls.Add(ok, 1, table.RowCount++);
            Controls.Add(table);
            AcceptButton = ok;
            // Both Enter and Esc close the dialog with OK, because it has nothing to cancel.
            CancelButton = ok;
            cameraController.CameraModel.PropertyChanged += propertyChanged;
            // Without this the model would keep a reference to the closed dialog and go on calling
            // it on every property change.
            FormClosed += (s, e) => cameraController.CameraModel.PropertyChanged -= propertyChanged;
        }

        private void addRow(string caption, Label value)
        {
            Label label = new Label();
            label.Text = caption;
            label.AutoSize = true;
            value.AutoSize = true;
            table.Controls.Add(label, 0, table.RowCount);
            table.Controls.Add(value, 1, table.RowCount++);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // show() runs first so the table displays what the model already holds before the
            // fresh values arrive.
            show();
            // The battery name is not requested; it is shown only from what the model already
            // holds.
            foreach (uint id in new uint[] { EDSDK.PropID_BodyIDEx, EDSDK.PropID_BatteryLevel, EDSDK.PropID_BatteryQuality })
                cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(id, 0));
        }

        private void propertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Events may arrive on another thread. BeginInvoke reposts the call to the UI thread
            // without waiting, because labels may be set only there.
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyChangedEventHandler(propertyChanged), new object[] { sender, e });
                return;
            }
            show();
        }

        /// <summary>uint.MaxValue marks a value the camera does not report; it stays blank.</summary>
        private void show()
        {
            CameraModel model = cameraController.CameraModel;
            bodyID.Text = model.BodyIDEx;
            batteryName.Text = model.BatteryName;
            // A level of 80, for example, shows as 80%.
            batteryLevel.Text = model.BatteryLevel == uint.MaxValue ? "" : model.BatteryLevel + "%";
            switch (model.BatteryQuality)
            {
                case 1: batteryQuality.Text = StringTable.STR_BATTERY_QUALITY_1; break;
                case 2: batteryQuality.Text = StringTable.STR_BATTERY_QUALITY_2; break;
                case 3: batteryQuality.Text = StringTable.STR_BATTERY_QUALITY_3; break;
                // Qualities other than 1 to 3 leave the text blank.
                default: batteryQuality.Text = ""; break;
            }
        }
    }
}
