/*
 * Dialog that lists strings in a drop-down and keeps a parallel list of objects by index. The
 * caller fills it with Add, AddRange and setItemData, shows it, then reads SelectedIndex and
 * getItemData.
 */
using System;
using System.Collections;

namespace BellaLin
{
	public partial class CameraSelector : System.Windows.Forms.Form
	{
        private ArrayList itemDataList;

        public CameraSelector()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

        /// <summary>
        ///Cameraプロパティ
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

        public void setItemData(int index,object value)
        {
            if (this.itemDataList == null)
            {
                this.itemDataList = new ArrayList();
            }

            // Insert shifts later entries, so the indexes match the combo only when data is added
            // in item order.
            this.itemDataList.Insert(index, value);
        }

        public object getItemData(int index)
        {
            return this.itemDataList[index];
        }


        public int Add(string item)
        {
            return comboBox1.Items.Add(item);
            
        }

        public void AddRange(string[] items)
        {
            comboBox1.Items.AddRange(items) ;
        }

        public void Clear()
        {
            comboBox1.Items.Clear();
        }

        
        private void CameraSelector_Load(object sender, System.EventArgs e)
        {
            // Selecting index 0 on load needs at least one item added before the form is shown.
            comboBox1.SelectedIndex = 0;
            this.Text = System.Windows.Forms.Application.ProductName;
        }
    }
}
