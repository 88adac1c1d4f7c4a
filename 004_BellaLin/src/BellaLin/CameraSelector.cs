/*
 * A fixed-size dialog that lets the user pick one entry from a drop-down list, with OK and Cancel
 * buttons that close it with the matching DialogResult. Callers fill the list through Add or
 * AddRange and may attach a value per index through setItemData. After the dialog closes they read
 * SelectedIndex and getItemData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;

namespace BellaLin
{
    /// <summary>
    /// Simple Camera Selector form
    /// </summary>
    public class CameraSelector : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;

        /// <summary>
        /// Parallel to the combo box items by index but kept apart from them; Clear does not empty
        /// it.
        /// </summary>
        private System.Collections.ArrayList itemDataList;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public CameraSelector()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Reads -1 when nothing is selected.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return comboBox1.SelectedIndex;
            }

            set
            {
                comboBox1.SelectedIndex = value;
            }
        }

        public void setItemData(int index, object value)
        {
            if (itemDataList == null)
            {
                itemDataList = new System.Collections.ArrayList();
            }
            // Insert shifts later entries up, so values must be set in ascending index order to
            // line up with the items; an index past the current count throws.
            itemDataList.Insert(index, value);
        }

        /// <summary>
        /// Throws if setItemData was never called, since the list is created lazily there.
        /// </summary>
        public object getItemData(int index)
        {
            return itemDataList[index];
        }

        public int Add(string item)
        {
            return comboBox1.Items.Add(item);
        }

        public void AddRange(string[] items)
        {
            comboBox1.Items.AddRange(items);
        }

        public void Clear()
        {
            comboBox1.Items.Clear();
        }

        private void CameraSelector_Load(object sender, System.EventArgs e)
        {
            // Selecting index 0 on load means at least one item must be added before the dialog is
            // shown.
            comboBox1.SelectedIndex = 0;
            this.Text = System.Windows.Forms.Application.ProductName;
        }

        /// <summary>
        /// Clean up any resources being used.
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

        #region Windows Form Designer generated code

        /// <summary>
        /// DropDownList style limits the choice to the listed items, and the buttons' DialogResult
        /// values close the form without any click handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CameraSelector));
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // CameraSelector
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CameraSelector";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.CameraSelector_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
