/*
 * Clarity slider page. setCameraController subscribes to the model's value and description events,
 * then requests both. The handlers marshal to the UI thread, store the current level or the sorted
 * level list, and redraw through show(). Moving the slider maps its index to a level and sends a
 * set request only when that level differs from the camera's.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Clarity page of the first camera tab: a slider over the signed levels the camera offers
    /// for property 0x0100045A; moving it sends the level. Its return button goes back to the
    /// menu (BackToMenu), as on the image quality page.
    /// </summary>
    public class Clarity : CameraTabPage
    {
        private const uint PropID_Clarity = 0x0100045A;

        private CameraController cameraController;
        private readonly TrackBar slider = new TrackBar();
        private readonly Label valueLabel = new Label();
        private List<int> levels = new List<int>();
        private int current;
        /// <summary>
        /// True while show() moves the slider, so the slider's ValueChanged does not send that
        /// value back to the camera.
        /// </summary>
        private bool updating;

        public Clarity() : base(StringTable.STR_CLARITY, 84)
        {
            slider.Location = new Point(8, 32);
            slider.Size = new Size(170, 40);
            slider.Enabled = false;
            slider.ValueChanged += slider_ValueChanged;
            valueLabel.ForeColor = Color.White;
            valueLabel.Location = new Point(184, 40);
            valueLabel.AutoSize = true;
            Controls.Add(slider);
            Controls.Add(valueLabel);
        }

        public void setCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            cameraController.CameraModel.PropertyChanged += updateValue;
            cameraController.CameraModel.PropertyDescChanged += updateList;
            // The subscriptions above are made before these requests, so the answers cannot arrive
            // before the handlers are in place.
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropID_Clarity, 0));
            cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(PropID_Clarity));
        }

        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // Values that are not ints are ignored, so the page keeps its last level.
            if (e.PropertyID != PropID_Clarity || !(e.Data is int)) return;
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                return;
            }
            current = (int)e.Data;
            show();
        }

        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID != PropID_Clarity) return;
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                return;
            }
            levels = new List<int>();
            for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                levels.Add(e.PropertyDesc.PropDesc[i]);
            // Sorted so slider positions run from the lowest level to the highest: a description
            // of 2, -2, 0 becomes -2, 0, 2, and position 1 means 0.
            levels.Sort();
            show();
        }

        /// <summary>Puts the slider on the camera's level without sending it back.</summary>
        private void show()
        {
            updating = true;
            // A single level or none leaves nothing to choose, so the slider stays disabled.
            slider.Enabled = levels.Count > 1;
            slider.Maximum = Math.Max(0, levels.Count - 1);
            int index = levels.IndexOf(current);
            // If the camera's level is not in the list, the slider keeps its old position while
            // the label shows the real value.
            if (index >= 0) slider.Value = index;
            valueLabel.Text = current.ToString();
            updating = false;
        }

        private void slider_ValueChanged(object sender, EventArgs e)
        {
            // Also guards against an index past the list while the list is being replaced.
            if (updating || slider.Value >= levels.Count) return;
            int level = levels[slider.Value];
            valueLabel.Text = level.ToString();
            // Skips the send when the level equals the camera's, so returning to the current
            // position sends nothing.
            if (level != current)
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PropID_Clarity, 0, sizeof(int), level));
        }
    }
}
