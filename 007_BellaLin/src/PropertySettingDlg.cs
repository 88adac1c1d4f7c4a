/*
 * Base for dialogs that edit camera properties through rows of drop-down lists. A subclass adds
 * its rows in its constructor. The owner then calls SetCameraController, which subscribes to the
 * model's events and asks for each property's value and list of allowed values. The answers arrive
 * through updateValue and updateList, possibly on another thread, and are marshalled to the UI
 * thread. A user pick is sent straight to the camera, and the handlers are removed when the form
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Setting dialog made of rows "label + list": each camera property row asks the camera for
    /// its value and its allowed values, keeps the list in step with the camera's change events
    /// and sends a new pick at once, as HdrClogViewAssistSettingDlg does for its one property.
    /// OK closes the dialog.
    /// </summary>
    public class PropertySettingDlg : PlainDialog
    {
        protected CameraController cameraController;
        private readonly TableLayoutPanel table = new TableLayoutPanel();
        /// <summary>
        /// combos, texts and values are all keyed by property ID: combos holds the list control,
        /// texts the function that labels each value, and values the last value reported by the
        /// camera.
        /// </summary>
        private readonly Dictionary<uint, ComboBox> combos = new Dictionary<uint, ComboBox>();
        private readonly Dictionary<uint, Func<uint, string>> texts = new Dictionary<uint, Func<uint, string>>();
        private readonly Dictionary<uint, uint> values = new Dictionary<uint, uint>();
        protected readonly Button btnOK = new Button();

        public PropertySettingDlg(string title) : base(title, Size.Empty)
        {
            Padding = new Padding(10);

            table.ColumnCount = 2;
            table.AutoSize = true;
            btnOK.Text = StringTable.STR_OK;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Anchor = AnchorStyles.Right;
            Controls.Add(table);
            AcceptButton = btnOK;
            // Unsubscribing on close stops model events from reaching a closed form.
            FormClosing += (s, e) => detach();
        }

        /// <summary>Adds a row whose list the caller fills and handles itself.</summary>
        protected ComboBox AddRow(string label)
        {
            ComboBox combo = new ComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Width = 220;
            Label caption = new Label();
            caption.Text = label;
            caption.AutoSize = true;
            caption.Anchor = AnchorStyles.Left;
            // RowCount++ returns the old count, so the first row goes at index 0 and the count
            // becomes 1.
            int row = table.RowCount++;
            table.Controls.Add(caption, 0, row);
            table.Controls.Add(combo, 1, row);
            return combo;
        }

        /// <summary>Adds a control across both columns.</summary>
        protected void AddControl(Control control)
        {
            int row = table.RowCount++;
            table.Controls.Add(control, 0, row);
            table.SetColumnSpan(control, 2);
        }

        protected override void OnLoad(EventArgs e)
        {
            // The OK button goes below the last row.
            table.Controls.Add(btnOK, 1, table.RowCount++);
            base.OnLoad(e);
        }

        /// <summary>Adds a row for one camera property; text names a value, null shows the number.</summary>
        protected void AddProperty(uint propertyID, string label, Func<uint, string> text)
        {
            ComboBox combo = AddRow(label);
            // The list stays disabled until updateList brings at least two values.
            combo.Enabled = false;
            // SelectionChangeCommitted fires only on user picks, not on the select calls below, so
            // camera updates do not echo back. A pick is sent only when it differs from the last
            // known value, or when no value has been received yet.
            combo.SelectionChangeCommitted += (s, e) =>
            {
                uint value = ((myComboBoxItem)combo.SelectedItem).Id;
                uint current;
                if (!values.TryGetValue(propertyID, out current) || current != value)
                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(propertyID, 0, sizeof(uint), value), null);
            };
            combos[propertyID] = combo;
            // Without a text function the value is shown as a decimal number.
            texts[propertyID] = text ?? (v => v.ToString());
        }

        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            cameraController.CameraModel.PropertyChanged += updateValue;
            cameraController.CameraModel.PropertyDescChanged += updateList;
            // Must be called after all properties are added, since only the IDs in combos are
            // requested. Each ID gets both a value request and a description request.
            foreach (uint id in combos.Keys)
            {
                cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(id, 0));
                cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(id));
            }
        }

        private void detach()
        {
            if (cameraController != null)
            {
                cameraController.CameraModel.PropertyChanged -= updateValue;
                cameraController.CameraModel.PropertyDescChanged -= updateList;
            }
        }

        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // Events for other properties, or data that is not a uint, are ignored before any
            // thread switch.
            if (!combos.ContainsKey(e.PropertyID) || !(e.Data is uint))
                return;
            if (InvokeRequired)
            {
                // Re-queued on the UI thread with the same arguments; the check above runs again
                // there.
                BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                return;
            }
            values[e.PropertyID] = (uint)e.Data;
            select(combos[e.PropertyID], (uint)e.Data);
        }

        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (!combos.ContainsKey(e.PropertyID))
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                return;
            }
            ComboBox combo = combos[e.PropertyID];
            List<uint> list = new List<uint>();
            // Copies the first NumElements entries of the description into the list.
            for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                list.Add((uint)e.PropertyDesc.PropDesc[i]);
            // Fill clears the list and with it the selection, so the known current value is
            // selected again below.
            Fill(combo, list, texts[e.PropertyID]);
            // There is nothing to pick with fewer than two values.
            combo.Enabled = list.Count > 1;
            uint current;
            if (values.TryGetValue(e.PropertyID, out current))
                select(combo, current);
        }

        protected static void Fill(ComboBox combo, IEnumerable<uint> list, Func<uint, string> text)
        {
            combo.Items.Clear();
            foreach (uint v in list)
                combo.Items.Add(new myComboBoxItem(v, text(v)));
        }

        protected static void select(ComboBox combo, uint value)
        {
            // If no item matches, the current selection is left unchanged.
            foreach (myComboBoxItem item in combo.Items)
            {
                if (item.Id == value)
                {
                    combo.SelectedItem = item;
                    return;
                }
            }
        }
    }
}
