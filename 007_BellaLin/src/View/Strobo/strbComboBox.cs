/*
 * Base drop-down for one camera flash property. A subclass fills propertyDictionary with raw value
 * to display text, PropertyDesc loads the values the camera currently allows, and CurrentValue
 * selects the text for the camera's current value. Changes arrive through the camera model's flash
 * events, which are marshalled to the UI thread and filtered by PropertyID. A selection the user
 * makes after opening the list is sent back as a setproperty action, and bUpdateIndexOnly keeps
 * selections made by code from being sent.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using EDSDKLib;
using BellaLin;

namespace BellaLin.View.Strobo
{
    public partial class strbComboBox : ComboBox
    {
        protected CameraController cameraController;
        /// <summary>
        /// Raw property value to display text. Each subclass fills it in its constructor before any
        /// value or description is applied, since both setters look values up here and the indexer
        /// throws for an absent key.
        /// </summary>
        protected Dictionary<int, String> propertyDictionary;
        protected EDSDK.EdsPropertyDesc propertyDesc;

        private uint propertyID;

        protected int currentValue;
        /// <summary>
        /// True while selection changes come from code. The DropDown handler clears it and every
        /// CurrentValue set restores it, so only a user pick sends a request.
        /// </summary>
        protected bool bUpdateIndexOnly = true;

        protected ComponentResourceManager resources;
        protected static CultureInfo resourceCulture;

        public strbComboBox()
        {
            InitializeComponent();
        }

        public virtual uint  PropertyID
        {
            get
            {
                return propertyID;
            }
            set
            {
                propertyID = value;
            }
        }
        public virtual EDSDK.EdsPropertyDesc PropertyDesc
        {
            get
            {
                return propertyDesc;
            }
            set
            {
                propertyDesc = value;
                Items.Clear();
                // An empty description disables the box. Items are added in PropDesc order so that
                // item index i stands for PropDesc[i], which the selection handler relies on.
                this.Enabled  = (propertyDesc.NumElements == 0) ? false : true;

                for (int i = 0; i < propertyDesc.NumElements; ++i)
                {
                    string text = propertyDictionary[propertyDesc.PropDesc[i]];
                    if (text != null)
                    {
                        Items.Add(text);
                    }
                }
            }
        }
        public virtual int CurrentValue
        {
            get
            {
                return currentValue;
            }
            set
            {
                currentValue = value;
                string text = propertyDictionary[value];
                // If the allowed list does not contain the value's text, the current selection is
                // left as it is.
                if (Items.Contains(text))
                {
                    this.SelectedItem = text;
                }
                this.bUpdateIndexOnly = true;
            }
        }
        public void setCameraController(CameraController controller)
        {
            this.cameraController = controller;
            if (this.cameraController != null)
            {
                // Both events come from the camera model; the handlers below ignore any whose
                // PropertyID differs from this box's.
                this.cameraController.CameraModel.FlashPropertyChanged += propertyChanged;
                this.cameraController.CameraModel.FlashPropertyDescChanged += new PropertyDescChangedEventHandler(propertyDescChanged);
            }
        }

        private void strbComboBox_DropDown(object sender, System.EventArgs e)
        {
            this.bUpdateIndexOnly = false;
        }

        private void strbComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (false == bUpdateIndexOnly)
            {
                    // Gets the raw value through the item index; picking the entry that is already
                    // current sends nothing.
                    if (this.currentValue != this.propertyDesc.PropDesc[this.SelectedIndex])
                    {
                        if (this.cameraController != null)
                        {
                            this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(this.PropertyID, 0, 4, this.propertyDesc.PropDesc[this.SelectedIndex]),null);
                        }
                    }
            }
        }

        protected virtual void propertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Invoke runs this same method synchronously on the UI thread, where
                // InvokeRequired is false and the update happens.
                this.Invoke(new PropertyChangedEventHandler(this.propertyChanged), new object[] { sender, e });
            }
            else
            {
                if (e.PropertyID == this.PropertyID)
                {
                    if (this.cameraController != null)
                    {
                        // Going through CurrentValue updates the selection and sets
                        // bUpdateIndexOnly back to true.
                        this.CurrentValue = (int)e.Data;
                    }
                }
            }
        }

        protected virtual void  propertyDescChanged(object sender, PropertyDescChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new PropertyDescChangedEventHandler(this.propertyDescChanged), new object[] { sender, e });
            }
            else
            {
                if (e.PropertyID == this.PropertyID)
                {
                    if (this.cameraController != null)
                    {
                        // Rebuilds the item list from the newly allowed values.
                        this.PropertyDesc = e.PropertyDesc;
                    }
                }
            }
        }
    }
}
