/*
 * A combo box shows and sets the camera's live-view white balance. SetCameraController subscribes
 * to the camera model's value and descriptor events, builds a value-to-label table, then fills the
 * list with updateList and selects the current value with updateValue. When the user commits a
 * choice, the list position is mapped back to a descriptor value and sent to the controller as a
 * "setproperty" command, and LVWhiteBalanceChange is raised. Model events can arrive on other
 * threads and are re-posted to the UI thread before they touch the list. The shared wbDesc must
 * stay in step with Items, because getIndex converts positions between the two.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using EDSDKLib;

namespace BellaLin
{
    class LVWhiteBalance : ComboBox
    {
        /// <summary>
        /// Command name passed to CameraController.actionPerformed whenever the control writes the
        /// live-view white balance.
        /// </summary>
        private const string CMD_SET_PROPERTY = "setproperty";
        /// <summary>
        /// Bit tested with a bitwise AND in updateValue; any value with this bit set is shown as
        /// the click entry, and this exact value is sent when that entry is chosen.
        /// </summary>
        private const int WB_CLICK_FLAG = 0x8000;
        /// <summary>
        /// Extra white balance values that the list and the label table map to numbered manual,
        /// colour temperature and auto-white labels.
        /// </summary>
        private const int WB_MANUAL2 = 15;
        private const int WB_MANUAL3 = 16;
        private const int WB_MANUAL4 = 18;
        private const int WB_MANUAL5 = 19;
        private const int WB_COLORTEMP2 = 24;
        private const int WB_COLORTEMP3 = 25;
        private const int WB_COLORTEMP4 = 26;
        private const int WB_AUTO_WHITE = 23;

        /// <summary>
        /// Null until SetCameraController runs; the selection handler returns early while it is
        /// null.
        /// </summary>
        private CameraController cameraController;
        /// <summary>
        /// Last value passed to updateValue; nothing else in this class reads it.
        /// </summary>
        private int currentValue;

        /// <summary>
        /// Descriptor whose PropDesc array gives the order of settable values; list positions map
        /// to its indexes through getIndex.
        /// </summary>
        private EDSDK.EdsPropertyDesc wbDesc;
        /// <summary>
        /// Labels used only when the descriptor is empty, so a value can still be shown in the
        /// disabled list.
        /// </summary>
        private Dictionary<int, String> wbDictionary;

        /// <summary>
        /// Raised after a user choice has been sent to the camera; the argument carries the value
        /// that was written.
        /// </summary>
        public event LVWhiteBalanceChangeEventHandler LVWhiteBalanceChange;
        public void notifyLVWhiteBalanceChange(LVWhiteBalanceChangeEventArgs e)
        {
            if (LVWhiteBalanceChange != null)
            {
                LVWhiteBalanceChange(this, e);
            }
        }
        /// <summary>
        /// Plain wrapper over wbDesc; getIndex and updateValue read through it, while the selection
        /// handler reads the field directly.
        /// </summary>
        private EDSDK.EdsPropertyDesc WBDesc
        {
            get
            {
                return wbDesc;
            }
            set
            {
                wbDesc = value;
            }
        }

        /// <summary>
        /// Only user commits are handled: SelectionChangeCommitted does not fire when code sets
        /// SelectedIndex, so updateValue causes no write back to the camera.
        /// </summary>
        public LVWhiteBalance()
        {
            this.SelectionChangeCommitted += new EventHandler(selectionChangeCommittedEventHandler);
            wbDictionary = new Dictionary<int, String>();
        }

        /// <summary>
        /// Must be called once before the control is used; a second call on the same instance
        /// throws ArgumentException, since Dictionary.Add rejects keys already present.
        /// </summary>
        public void SetCameraController(CameraController cameraController)
        {
            // A null controller leaves the control unsubscribed and empty.
            if (cameraController == null)
            {
                return;
            }

            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(propertyChangedEventHandler);
            this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(propertyDescChangedEventHandler);

            // Labels here mirror the choices made in updateList, so a value shown from this table
            // matches what the list would show for it.
            wbDictionary.Add(EDSDK.WhiteBalance_Click, StringTable.STR_WB_CLICK);
            // The auto label depends on the model's auto kind, as in updateList.
            if (cameraController.CameraModel.TypeOfWB_AutoKind == EDSDK.WBModeKind.Motion)
            {
                wbDictionary.Add(EDSDK.WhiteBalance_Auto, StringTable.STR_WB_AUTO);
            }
            else
            {
                wbDictionary.Add(EDSDK.WhiteBalance_Auto, StringTable.STR_WB_AUTO_AMBIENCE);
            }
            wbDictionary.Add(EDSDK.WhiteBalance_Daylight, StringTable.STR_WB_DAYLIGHT);
            wbDictionary.Add(EDSDK.WhiteBalance_Cloudy, StringTable.STR_WB_CLOUDY);
            wbDictionary.Add(EDSDK.WhiteBalance_Tangsten, StringTable.STR_WB_TUNGSTEN);
            wbDictionary.Add(EDSDK.WhiteBalance_Fluorescent, StringTable.STR_WB_FLUORESCENT);
            wbDictionary.Add(EDSDK.WhiteBalance_Strobe, StringTable.STR_WB_STROBE);
            // Without multiple manual slots the white paper value is labelled as plain manual;
            // otherwise as slot 1 of the numbered manual set.
            if (!cameraController.CameraModel.IsMultiManualWhiteBalance)
            {
                wbDictionary.Add(EDSDK.WhiteBalance_WhitePaper, StringTable.STR_WB_MANUAL);
            }
            else
            {
                wbDictionary.Add(EDSDK.WhiteBalance_WhitePaper, StringTable.STR_WB_MANUAL1);
            }
            wbDictionary.Add(WB_MANUAL2, StringTable.STR_WB_MANUAL2);
            wbDictionary.Add(WB_MANUAL3, StringTable.STR_WB_MANUAL3);
            wbDictionary.Add(WB_MANUAL4, StringTable.STR_WB_MANUAL4);
            wbDictionary.Add(WB_MANUAL5, StringTable.STR_WB_MANUAL5);
            wbDictionary.Add(EDSDK.WhiteBalance_Shade, StringTable.STR_WB_SHADE);
            // The colour temperature entry gets a numbered label only when a second colour
            // temperature descriptor has elements.
            if (isMultipleColorTemperature())
            {
                wbDictionary.Add(EDSDK.WhiteBalance_ColorTemp, StringTable.STR_WB_COLORTEMP1);
            }
            else
            {
                wbDictionary.Add(EDSDK.WhiteBalance_ColorTemp, StringTable.STR_WB_COLORTEMP);
            }
            wbDictionary.Add(WB_COLORTEMP2, StringTable.STR_WB_COLORTEMP2);
            wbDictionary.Add(WB_COLORTEMP3, StringTable.STR_WB_COLORTEMP3);
            wbDictionary.Add(WB_COLORTEMP4, StringTable.STR_WB_COLORTEMP4);
            wbDictionary.Add(EDSDK.WhiteBalance_PCSet1, "PC1");
            wbDictionary.Add(EDSDK.WhiteBalance_PCSet2, "PC2");
            wbDictionary.Add(EDSDK.WhiteBalance_PCSet3, "PC3");
            wbDictionary.Add(EDSDK.WhiteBalance_PCSet4, "PC4");
            wbDictionary.Add(EDSDK.WhiteBalance_PCSet5, "PC5");
            wbDictionary.Add(WB_AUTO_WHITE, StringTable.STR_WB_AUTO_WHITE);

            // The list has to be built before the value is selected, since updateValue searches
            // the stored descriptor.
            this.updateList(this.cameraController.CameraModel.WhiteBalanceDesc);
            this.updateValue(this.cameraController.CameraModel.EvfWhiteBalance);
        }

        /// <summary>
        /// Handlers are removed with new delegate instances; this works because delegates compare
        /// equal when they share target and method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (cameraController != null && disposing)
            {
                cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(propertyChangedEventHandler);
                cameraController.CameraModel.PropertyDescChanged -= new PropertyDescChangedEventHandler(propertyDescChangedEventHandler);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// True when ColorTemperatureDesc2 lists at least one element.
        /// </summary>
        private Boolean isMultipleColorTemperature()
        {
            if (cameraController.CameraModel.ColorTemperatureDesc2.NumElements > 0)
            {
                return true;
            }
            return false;
        }

        /**
         * 選択
         */
        private void selectionChangeCommittedEventHandler(object sender, EventArgs e)
        {
            if (cameraController == null)
            {
                return;
            }

            // Positions below NumElements are ordinary descriptor entries; a position past them
            // can only be the click entry that updateValue appended.
            int i = this.SelectedIndex;
            if (i < wbDesc.NumElements)
            {
                // Items and descriptor indexes differ once a click-flag entry exists, so the
                // position is converted before the value is read.
                int value = wbDesc.PropDesc[getIndex((int)INDEX_ADJUST_TYPE.ITEMS_TO_DESC, i)];
                // The value is sent as a four-byte property, the size of uint.
                cameraController.actionPerformed(CMD_SET_PROPERTY, new PropertyChangedEventArgs(EDSDK.PropID_EVF_WhiteBalance, 0, sizeof(uint), value));

                notifyLVWhiteBalanceChange(new LVWhiteBalanceChangeEventArgs(value));
            }
            else if (this.SelectedItem.Equals(StringTable.STR_WB_CLICK))
            {
                // The click entry appended by updateValue writes the bare flag value.
                cameraController.actionPerformed(CMD_SET_PROPERTY, new PropertyChangedEventArgs(EDSDK.PropID_EVF_WhiteBalance, 0, sizeof(uint), WB_CLICK_FLAG));

                notifyLVWhiteBalanceChange(new LVWhiteBalanceChangeEventArgs(WB_CLICK_FLAG));
            }
        }

        /// <summary>
        /// Reacts only to live-view white balance changes; other property IDs are ignored.
        /// </summary>
        private void propertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == EDSDK.PropID_EVF_WhiteBalance)
            {
                // Called off the UI thread, the handler re-posts itself with the same arguments
                // and returns, so the list is only changed on the UI thread.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(propertyChangedEventHandler), new object[] { sender, e });
                    return;
                }
                // Data is expected to hold a boxed int here; the cast throws for any other type.
                int value = (int)e.Data;
                this.updateValue(value);
            }
        }

        /// <summary>
        /// Handles two descriptors: the still white balance descriptor always, and the live-view
        /// one only on models where IsSupportWorldtime is true.
        /// </summary>
        private void propertyDescChangedEventHandler(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == EDSDK.PropID_WhiteBalance)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyDescChangedEventHandler(propertyDescChangedEventHandler), new object[] { sender, e });
                    return;
                }
                this.updateList(e.PropertyDesc);
                // After a still descriptor change the list selects the still white balance value
                // WB, read from the sender, which is cast to CameraModel.
                this.updateValue(((CameraModel)sender).WB);
            }

            // The live-view descriptor path is gated by this model flag; on other models a
            // live-view descriptor change leaves the list as it is.
            if (cameraController.CameraModel.IsSupportWorldtime)
            {
                if (e.PropertyID == EDSDK.PropID_EVF_WhiteBalance)
                {
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(new PropertyDescChangedEventHandler(propertyDescChangedEventHandler), new object[] { sender, e });
                        return;
                    }
                    this.updateList(e.PropertyDesc);
                    this.updateValue(((CameraModel)sender).EvfWhiteBalance);
                }
            }
        }

        /// <summary>
        /// Selects the entry for wb. Order of attempts: click flag, then the label table when the
        /// descriptor is empty, then an exact descriptor match, then the still value WB. If all
        /// fail, the selection stays as it was.
        /// </summary>
        private void updateValue(int wb)
        {
            currentValue = wb;
            // A flagged value reuses the click entry, or appends one at the end of the list;
            // getIndex expects the click entry in that last position.
            if ((wb & WB_CLICK_FLAG) != 0)
            {
                if (Items.Contains(StringTable.STR_WB_CLICK))
                {
                    this.SelectedItem = StringTable.STR_WB_CLICK;
                }
                else
                {
                    int index = Items.Add(StringTable.STR_WB_CLICK);
                    SelectedIndex = index;
                }
            }
            else
            {
                EDSDK.EdsPropertyDesc desc = WBDesc;
                bool isSucceeded = false;
                // With an empty descriptor the list is disabled, yet the current value is still
                // appended from the label table and shown.
                if (WBDesc.NumElements == 0 && wbDictionary.ContainsKey(wb))
                {
                    int index = Items.Add(wbDictionary[wb]);
                    this.SelectedIndex = index;
                    isSucceeded = true;
                }

                if (!isSucceeded)
                {
                    // リストから該当の値を探す
                    for (int i = 0; i < desc.NumElements; i++)
                    {
                        if (desc.PropDesc[i] == wb)
                        {
                            this.SelectedIndex = getIndex((int)INDEX_ADJUST_TYPE.DESC_TO_ITEMS, i);
                            this.Invalidate();
                            isSucceeded = true;
                            break;
                        }
                    }
                    // 見つからない場合は、手動設定を探して設定する
                    if (!isSucceeded)
                    {
                        for (int i = 0; i < desc.NumElements; i++)
                        {
                            // Fallback: if the live-view value is not offered, the still white
                            // balance is selected and also written to the live-view property, so
                            // camera and list agree.
                            if (desc.PropDesc[i] == cameraController.CameraModel.WB)
                            {
                                this.SelectedIndex = getIndex((int)INDEX_ADJUST_TYPE.DESC_TO_ITEMS, i);
                                this.Invalidate();
                                isSucceeded = true;
                                cameraController.actionPerformed(CMD_SET_PROPERTY, new PropertyChangedEventArgs(EDSDK.PropID_EVF_WhiteBalance, 0, sizeof(uint), cameraController.CameraModel.WB));
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// DESC_TO_ITEMS converts a descriptor index to a list position; ITEMS_TO_DESC converts the
        /// other way.
        /// </summary>
        private enum INDEX_ADJUST_TYPE { DESC_TO_ITEMS, ITEMS_TO_DESC }
        /// <summary>
        /// Only the first descriptor entry equal to WB_CLICK_FLAG moves positions; without such an
        /// entry the index is returned unchanged.
        /// </summary>
        private int getIndex(int adjustType, int index)
        {
            int adjustedIndex = index;
            EDSDK.EdsPropertyDesc desc = WBDesc;

            for (int i = 0; i < desc.NumElements; i++)
            {
                if (desc.PropDesc[i] == WB_CLICK_FLAG)
                {
                    if (adjustType == (int)INDEX_ADJUST_TYPE.DESC_TO_ITEMS)
                    {
                        if (index == i)
                        {
                            // The click entry is treated as the last list item, so its descriptor
                            // index maps to Count - 1. For example, with the flag at descriptor
                            // index 2 and five items, index 2 maps to 4, and index 3 maps to 2.
                            adjustedIndex = this.Items.Count - 1;
                        }
                        else if (index > i)
                        {
                            adjustedIndex = index - 1;
                        }
                    }
                    else if (adjustType == (int)INDEX_ADJUST_TYPE.ITEMS_TO_DESC)
                    {
                        // Equal counts mean the click entry is in the list as its last item. With
                        // the flag at descriptor index 2 and five items, item 4 maps to 2, and
                        // items 2 and 3 map to 3 and 4.
                        if (desc.NumElements == this.Items.Count)
                        {
                            if (index == this.Items.Count - 1)
                            {
                                adjustedIndex = i;
                            }
                            else if (index >= i)
                            {
                                adjustedIndex = index + 1;
                            }
                        }
                        else
                        {
                            // Without a click item, every position at or after the flag's index
                            // skips over it, so item 2 maps to descriptor index 3.
                            if (index >= i)
                            {
                                adjustedIndex = index + 1;
                            }
                        }
                    }
                    // Stops at the first flag entry; later duplicates are not taken into account.
                    break;
                }
            }
            return adjustedIndex;
        }

        /// <summary>
        /// Rebuilds Items from desc in descriptor order and stores desc for later index mapping;
        /// updateValue has to run afterwards because clearing Items drops the selection.
        /// </summary>
        private void updateList(EDSDK.EdsPropertyDesc desc)
        {
            WBDesc = desc;
            this.Items.Clear();
            // An empty descriptor disables the control; updateValue can still add one display-only
            // item.
            this.Enabled = (desc.NumElements != 0);
            for (int i = 0; i < desc.NumElements; i++)
            {
                // Values with no case add no item, and the auto, manual and colour temperature
                // labels depend on current model flags.
                switch (desc.PropDesc[i])
                {
                    case EDSDK.WhiteBalance_Click:
                        Items.Add(StringTable.STR_WB_CLICK);
                        break;
                    case EDSDK.WhiteBalance_Auto:
                        if (cameraController.CameraModel.TypeOfWB_AutoKind == EDSDK.WBModeKind.Motion)
                        {
                            Items.Add(StringTable.STR_WB_AUTO);
                        }
                        else
                        {
                            Items.Add(StringTable.STR_WB_AUTO_AMBIENCE);
                        }
                        break;
                    case EDSDK.WhiteBalance_Daylight:
                        Items.Add(StringTable.STR_WB_DAYLIGHT);
                        break;
                    case EDSDK.WhiteBalance_Cloudy:
                        Items.Add(StringTable.STR_WB_CLOUDY);
                        break;
                    case EDSDK.WhiteBalance_Tangsten:
                        Items.Add(StringTable.STR_WB_TUNGSTEN);
                        break;
                    case EDSDK.WhiteBalance_Fluorescent:
                        Items.Add(StringTable.STR_WB_FLUORESCENT);
                        break;
                    case EDSDK.WhiteBalance_Strobe:
                        Items.Add(StringTable.STR_WB_STROBE);
                        break;
                    case EDSDK.WhiteBalance_WhitePaper:
                        if (!cameraController.CameraModel.IsMultiManualWhiteBalance)
                        {
                            Items.Add(StringTable.STR_WB_MANUAL);
                        }
                        else
                        {
                            Items.Add(StringTable.STR_WB_MANUAL1);
                        }
                        break;
                    case WB_MANUAL2:
                        Items.Add(StringTable.STR_WB_MANUAL2);
                        break;
                    case WB_MANUAL3:
                        Items.Add(StringTable.STR_WB_MANUAL3);
                        break;
                    case WB_MANUAL4:
                        Items.Add(StringTable.STR_WB_MANUAL4);
                        break;
                    case WB_MANUAL5:
                        Items.Add(StringTable.STR_WB_MANUAL5);
                        break;
                    case EDSDK.WhiteBalance_Shade:
                        Items.Add(StringTable.STR_WB_SHADE);
                        break;
                    case EDSDK.WhiteBalance_ColorTemp:
                        if (isMultipleColorTemperature())
                        {
                            Items.Add(StringTable.STR_WB_COLORTEMP1);
                        }
                        else
                        {
                            Items.Add(StringTable.STR_WB_COLORTEMP);
                        }
                        break;
                    case WB_COLORTEMP2:
                        Items.Add(StringTable.STR_WB_COLORTEMP2);
                        break;
                    case WB_COLORTEMP3:
                        Items.Add(StringTable.STR_WB_COLORTEMP3);
                        break;
                    case WB_COLORTEMP4:
                        Items.Add(StringTable.STR_WB_COLORTEMP4);
                        break;
                    case EDSDK.WhiteBalance_PCSet1:
                        Items.Add("PC1");
                        break;
                    case EDSDK.WhiteBalance_PCSet2:
                        Items.Add("PC2");
                        break;
                    case EDSDK.WhiteBalance_PCSet3:
                        Items.Add("PC3");
                        break;
                    case EDSDK.WhiteBalance_PCSet4:
                        Items.Add("PC4");
                        break;
                    case EDSDK.WhiteBalance_PCSet5:
                        Items.Add("PC5");
                        break;
                    case WB_AUTO_WHITE:
                        Items.Add(StringTable.STR_WB_AUTO_WHITE);
                        break;
                }
            }
        }
    }
}
