using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    public partial class IPTCSettingDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Supplied by the constructor; used to subscribe to CameraModel events and to send every
        /// get/set request through actionPerformed.
        /// </summary>
        private CameraController cameraController;        
        /// <summary>
        /// Last Artist value received from the camera; stays null until that event arrives.
        /// getIptcData uses it as the Creator default, and buttonOK_Click compares the Creator box
        /// against it.
        /// </summary>
        private string artist;
        private string copyright;
        /// <summary>
        /// Holds the last 1104u payload decoded as UTF-8 text.
        /// </summary>
        private string xmp;

        // Dialog box helpers
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Filled from nine resource strings in InitializeComponent, with DropDownList style, so
        /// the user can only pick an entry. Index i stands for urgency value i + 1, which maps 0..8
        /// to 1..9.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxUrgency;
        private System.Windows.Forms.Label labelCiUrlWork;
        private System.Windows.Forms.Label labelCiTelWork;
        private System.Windows.Forms.Label labelCiEmailWork;
        private System.Windows.Forms.Label labelCiAdrExtadr;
        private System.Windows.Forms.Label labelUsageTerms;
        private System.Windows.Forms.Label labelRights;
        private System.Windows.Forms.Label IPTC_labelCiAdrCtry;
        private System.Windows.Forms.Label labelAuthorsPosition;
        private System.Windows.Forms.TextBox textBoxCiUrlWork;
        private System.Windows.Forms.TextBox textBoxCiTelWork;
        private System.Windows.Forms.TextBox textBoxCiEmailWork;
        private System.Windows.Forms.TextBox textBoxCiAdrExtadr;
        private System.Windows.Forms.TextBox textBoxUsageTerms;
        private System.Windows.Forms.TextBox textBoxRights;
        private System.Windows.Forms.Label labelCiAdrPcode;
        private System.Windows.Forms.Label labelCreator;
        private System.Windows.Forms.Label labelState;
        private System.Windows.Forms.Label labelUrgency;
        private System.Windows.Forms.Label labelCategory;
        private System.Windows.Forms.Label labelTransmissionReference;
        private System.Windows.Forms.Label labelAddlModelInfo;
        private System.Windows.Forms.Label labelIntellectualGenre;
        private System.Windows.Forms.Label labelCountryCode;
        private System.Windows.Forms.Label labelWebStatement;
        private System.Windows.Forms.Label labelCiAdrRegion;
        private System.Windows.Forms.Label labelScene;
        private System.Windows.Forms.Label labelLocation;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelModelAge;
        private System.Windows.Forms.Label labelSubjectCode;
        private System.Windows.Forms.Label labelCountry;
        private System.Windows.Forms.Label labelSource;
        private System.Windows.Forms.Label labelCiAdrCity;
        private System.Windows.Forms.Label labelOrganisationInImageCode;
        private System.Windows.Forms.Label labelCity;
        private System.Windows.Forms.Label labelEvent;
        private System.Windows.Forms.Label labelCredit;
        private System.Windows.Forms.Label labelOrganisationInImageName;
        private System.Windows.Forms.Label labelSupplementalCategories;
        private System.Windows.Forms.Label labelInstructions;
        private System.Windows.Forms.Label labelPersonInImage;
        private System.Windows.Forms.Label labelSubject;
        private System.Windows.Forms.Label labelCaptionWriter;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.TextBox textBoxCity;
        private System.Windows.Forms.TextBox textBoxEvent;
        private System.Windows.Forms.TextBox textBoxCredit;
        private System.Windows.Forms.TextBox textBoxOrganisationInImageName;
        private System.Windows.Forms.TextBox textBoxState;
        private System.Windows.Forms.TextBox textBoxCategory;
        private System.Windows.Forms.TextBox textBoxTransmissionReference;
        private System.Windows.Forms.TextBox textBoxAddlModelInfo;
        private System.Windows.Forms.TextBox textBoxIntellectualGenre;
        private System.Windows.Forms.TextBox textBoxCountryCode;
        private System.Windows.Forms.TextBox textBoxTitle;
        private System.Windows.Forms.TextBox textBoxCiAdrCtry;
        private System.Windows.Forms.TextBox textBoxAuthorsPosition;
        private System.Windows.Forms.TextBox textBoxModelAge;
        private System.Windows.Forms.TextBox textBoxLocation;
        private System.Windows.Forms.TextBox textBoxSubjectCode;
        private System.Windows.Forms.TextBox textBoxWebStatement;
        private System.Windows.Forms.TextBox textBoxCountry;
        private System.Windows.Forms.TextBox textBoxCiAdrPcode;
        private System.Windows.Forms.TextBox textBoxCreator;
        private System.Windows.Forms.TextBox textBoxCiAdrRegion;
        private System.Windows.Forms.TextBox textBoxSource;
        private System.Windows.Forms.TextBox textBoxCiAdrCity;
        private System.Windows.Forms.TextBox textBoxScene;
        private System.Windows.Forms.TextBox textBoxOrganisationInImageCode;
        private System.Windows.Forms.TextBox textBoxSupplementalCategories;
        private System.Windows.Forms.TextBox textBoxInstructions;
        private System.Windows.Forms.TextBox textBoxPersonInImage;
        private System.Windows.Forms.TextBox textBoxSubject;
        private System.Windows.Forms.TextBox textBoxCaptionWriter;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.Button buttonLoad;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelHeadline;
        private System.Windows.Forms.TextBox textBoxHeadline;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.GroupBox groupBoxImageContent;
        private System.Windows.Forms.GroupBox groupBoxImageRights;
        private System.Windows.Forms.GroupBox groupBoxStatus;
        private System.Windows.Forms.GroupBox groupBoxContactInfo;
        private System.Windows.Forms.GroupBox groupBoxEventandLocation;
        private System.Windows.Forms.GroupBox groupBoxModels;

        /// <summary>
        /// The controller is stored before InitializeComponent so it is set by the time the Load
        /// handler runs.
        /// </summary>
        public IPTCSettingDlg(CameraController controller)
        {
            cameraController = controller;
            InitializeComponent();
        }

        /// <summary>
        /// Receives every CameraModel.PropertyChanged event while the form is open and dispatches
        /// on PropertyID. The checks are separate ifs, so the EVF check below runs for every event,
        /// whatever its ID.
        /// </summary>
        private void cameraPropertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
        {
            // Events can arrive on a non-UI thread. The call is re-posted to the form's thread and
            // this pass returns, so every line below that touches controls or calls Close runs on
            // the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new PropertyChangedEventHandler(cameraPropertyChangedEventHandler), new object[] { sender, e });
                return;
            }

            // Artist comes back as a string and is only stored here. It reaches the text box only
            // through the fallback at the end of getIptcData.
            if (e.PropertyID == EDSDK.PropID_Artist)
            {
                // it's called 'Artist' in EDSDK vocabulary, but Creator in IPTC
                artist = (string)e.Data;
            }

            if (e.PropertyID == EDSDK.PropID_Copyright)
            {
                copyright = (string)e.Data;
            }

            // The 1104u payload is a byte array. It is decoded to text, then handed to a fresh
            // XMP-type parser so getIptcData can read the fields out of it.
            if (e.PropertyID == 1104u)
            {
                Byte[] xmpData = (byte[])e.Data;
                string xmlString = UTF8Encoding.UTF8.GetString(xmpData);
                xmp = xmlString;
                this.Invalidate();

                using (CustomFileParser xmpParser = new CustomFileParser())
                {
                    // Each step runs only if the previous one returned EDS_ERR_OK. A failed Create
                    // or SetProperty leaves the text boxes as they were.
                    uint err = EDSDK.EDS_ERR_OK;

                    // it's really called XMP, even though we seem to be acquiring an IPTC message
                    err = xmpParser.Create(EDSDKLib.EdsCFParse.TYPE.XMP, 0);

                    // The raw bytes, not the decoded string, are loaded into parser property
                    // 16384u. The OK handler later reads the finished message back out of that
                    // same property.
                    if (err == EDSDK.EDS_ERR_OK)
                        err = xmpParser.SetProperty(16384u, 0, xmpData);

                    // Runs inside the using block because getIptcData needs the parser before it
                    // is disposed.
                    if (err == EDSDK.EDS_ERR_OK)
                        getIptcData(xmpParser);
                }
            }

            // The product name is requested at the end of OK and Delete, so its arrival closes the
            // dialog.
            if (e.PropertyID == EDSDK.PropID_ProductName)
            {
                // Also fires when Load's 1280u request or any other ProductName update arrives,
                // not only after OK or Delete.
                this.Close();
            }
            // On camera models where IsAfterEC412 is false, a nonzero EVF output device
            // closes the dialog.
            if (!cameraController.CameraModel.IsAfterEC412)
            {
                // The data is unboxed as uint. Any value other than 0 closes the form; 0 leaves it
                // open.
                if (e.PropertyID == EDSDK.PropID_Evf_OutputDevice)
                {
                    if ((uint)e.Data != 0u)
                    {
                        this.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Copies each field from the parser into its control, using the same property IDs that
        /// setIptcData writes, so a load followed by a save round-trips 38 text fields plus
        /// urgency. The GetProperty results are not checked; whatever string comes back is
        /// assigned.
        /// </summary>
        private void getIptcData(CustomFileParser xmpParser)
        {
            string tmpIPTCData;

            xmpParser.GetProperty(20493u, 0, out tmpIPTCData);
            textBoxTitle.Text = tmpIPTCData;

            xmpParser.GetProperty(20482u, 0, out tmpIPTCData);
            // Fields passed through cnvCRLF get \r\n line ends so a TextBox shows their breaks.
            // The other fields are shown exactly as returned.
            textBoxCreator.Text = cnvCRLF(tmpIPTCData);

            xmpParser.GetProperty(20531u, 0, out tmpIPTCData);
            textBoxAuthorsPosition.Text = tmpIPTCData;

            xmpParser.GetProperty(20484u, 0, out tmpIPTCData);
            textBoxDescription.Text = cnvCRLF(tmpIPTCData);

            xmpParser.GetProperty(20532u, 0, out tmpIPTCData);
            textBoxCaptionWriter.Text = tmpIPTCData;

            xmpParser.GetProperty(20492u, 0, out tmpIPTCData);
            textBoxSubject.Text = cnvCRLF(tmpIPTCData);

            xmpParser.GetProperty(20490u, 0, out tmpIPTCData);
            textBoxRights.Text = cnvCRLF(tmpIPTCData);

            xmpParser.GetProperty(20509u, 0, out tmpIPTCData);
            textBoxWebStatement.Text =  tmpIPTCData;

            xmpParser.GetProperty(20552u, 0, out tmpIPTCData);
            textBoxCiAdrExtadr.Text = cnvCRLF(tmpIPTCData);

            xmpParser.GetProperty(20553u, 0, out tmpIPTCData);
            textBoxCiAdrCity.Text = tmpIPTCData;

            xmpParser.GetProperty(20558u, 0, out tmpIPTCData);
            textBoxCiAdrRegion.Text =  tmpIPTCData;

            xmpParser.GetProperty(20557u, 0, out tmpIPTCData);
            textBoxCiAdrPcode.Text =  tmpIPTCData;

            xmpParser.GetProperty(20554u, 0, out tmpIPTCData);
            textBoxCiAdrCtry.Text =  tmpIPTCData;

            xmpParser.GetProperty(20556u, 0, out tmpIPTCData);
            textBoxCiTelWork.Text = cnvCRLF(tmpIPTCData);

            xmpParser.GetProperty(20555u, 0, out tmpIPTCData);
            textBoxCiEmailWork.Text = cnvCRLF(tmpIPTCData);

            xmpParser.GetProperty(20559u, 0, out tmpIPTCData);
            textBoxCiUrlWork.Text = cnvCRLF(tmpIPTCData);

            xmpParser.GetProperty(20546u, 0, out tmpIPTCData);
            textBoxIntellectualGenre.Text =  tmpIPTCData;

            xmpParser.GetProperty(20547u, 0, out tmpIPTCData);
            textBoxScene.Text =  tmpIPTCData;

            xmpParser.GetProperty(20549u, 0, out tmpIPTCData);
            textBoxLocation.Text =  tmpIPTCData;

            xmpParser.GetProperty(20534u, 0, out tmpIPTCData);
            textBoxCity.Text =  tmpIPTCData;

            xmpParser.GetProperty(20541u, 0, out tmpIPTCData);
            textBoxState.Text =  tmpIPTCData;

            xmpParser.GetProperty(20535u, 0, out tmpIPTCData);
            textBoxCountry.Text =  tmpIPTCData;

            xmpParser.GetProperty(20545u, 0, out tmpIPTCData);
            textBoxCountryCode.Text =  tmpIPTCData;

            xmpParser.GetProperty(20538u, 0, out tmpIPTCData);
            textBoxHeadline.Text = cnvCRLF(tmpIPTCData);

            xmpParser.GetProperty(20548u, 0, out tmpIPTCData);
            textBoxSubjectCode.Text =  tmpIPTCData;

            xmpParser.GetProperty(20543u, 0, out tmpIPTCData);
            textBoxTransmissionReference.Text =  tmpIPTCData;

            xmpParser.GetProperty(20539u, 0, out tmpIPTCData);
            textBoxInstructions.Text = cnvCRLF(tmpIPTCData);

            xmpParser.GetProperty(20536u, 0, out tmpIPTCData);
            textBoxCredit.Text =  tmpIPTCData;

            xmpParser.GetProperty(20540u, 0, out tmpIPTCData);
            textBoxSource.Text =  tmpIPTCData;

            xmpParser.GetProperty(20508u, 0, out tmpIPTCData);
            textBoxUsageTerms.Text = cnvCRLF(tmpIPTCData);

            xmpParser.GetProperty(20565u, 0, out tmpIPTCData);
            textBoxPersonInImage.Text = cnvCRLF(tmpIPTCData);

            xmpParser.GetProperty(20564u, 0, out tmpIPTCData);
            textBoxOrganisationInImageName.Text =  tmpIPTCData;

            xmpParser.GetProperty(20562u, 0, out tmpIPTCData);
            textBoxOrganisationInImageCode.Text =  tmpIPTCData;

            xmpParser.GetProperty(20567u, 0, out tmpIPTCData);
            textBoxEvent.Text =  tmpIPTCData;

            xmpParser.GetProperty(20563u, 0, out tmpIPTCData);
            textBoxModelAge.Text =  tmpIPTCData;

            xmpParser.GetProperty(20560u, 0, out tmpIPTCData);
            textBoxAddlModelInfo.Text = tmpIPTCData;

            xmpParser.GetProperty(20533u, 0, out tmpIPTCData);
            textBoxCategory.Text = tmpIPTCData;

            xmpParser.GetProperty(20542u, 0, out tmpIPTCData);
            textBoxSupplementalCategories.Text = cnvCRLF(tmpIPTCData);

            // Urgency is stored as decimal text and shown as a combo index. For example, "3"
            // parses to 3 and selects index 2.
            xmpParser.GetProperty(20544u, 0, out tmpIPTCData);
            // An empty or null value leaves the current selection as it is. Otherwise int.Parse
            // needs the text to be numeric.
            if (!string.IsNullOrEmpty(tmpIPTCData))
            {
                int val = int.Parse(tmpIPTCData);
                // Only 1..Items.Count (1..9 with the designer's items) is accepted. Values such as
                // "0" or "10" are ignored.
                if (0 < val && val <= comboBoxUrgency.Items.Count)
                {
                    comboBoxUrgency.SelectedIndex = val - 1;
                }
            }

            // the artist and copyright properties are sent via the camera more often than IPTC properties
            // use them as defaults when an IPTC item is empty
            if (string.IsNullOrEmpty(textBoxCreator.Text))
            {
                // The fallback applies only if the Artist event was handled before this call;
                // otherwise artist is still null and Creator stays empty.
                if (!string.IsNullOrEmpty(artist))
                {
                    textBoxCreator.Text = artist.Replace("\n", ",");
                }
            }
            if (string.IsNullOrEmpty(textBoxRights.Text))
            {
                if (!string.IsNullOrEmpty(copyright))
                {
                    textBoxRights.Text = cnvCRLF(copyright);
                }
            }
        }

        // textbox has \r\n as lineend but IPTC physical format has \n as lineend
        private string cnvCRLF(string text)
        {
            // Strips every \r, then turns each \n into \r\n, so both "a\nb" and "a\r\nb" become
            // "a\r\nb" and a lone \r disappears.
            return text.Replace("\r", "").Replace("\n", "\r\n");
        }

        // textbox has \r\n as lineend but IPTC physical format has \n as lineend
        private string cnvLF(string text)
        {
            // Reverses cnvCRLF for comparison with camera values: "a\r\nb" becomes "a\nb". A lone
            // \r or \n is left unchanged.
            return text.Replace("\r\n", "\n");
        }

        /// <summary>
        /// Writes every control's current value into the parser under the IDs getIptcData reads.
        /// The text is passed as it stands in the box. The method returns true on every path.
        /// </summary>
        private bool setIptcData(CustomFileParser xmpParser)
        {
            xmpParser.SetProperty(20493u, 0, textBoxTitle.Text);
            xmpParser.SetProperty(20482u, 0, textBoxCreator.Text);
            xmpParser.SetProperty(20531u, 0, textBoxAuthorsPosition.Text);
            xmpParser.SetProperty(20484u, 0, textBoxDescription.Text);
            xmpParser.SetProperty(20532u, 0, textBoxCaptionWriter.Text);
            xmpParser.SetProperty(20492u, 0, textBoxSubject.Text);
            xmpParser.SetProperty(20490u, 0, textBoxRights.Text);
            xmpParser.SetProperty(20509u, 0, textBoxWebStatement.Text);
            xmpParser.SetProperty(20552u, 0, textBoxCiAdrExtadr.Text);
            xmpParser.SetProperty(20553u, 0, textBoxCiAdrCity.Text);
            xmpParser.SetProperty(20558u, 0, textBoxCiAdrRegion.Text);
            xmpParser.SetProperty(20557u, 0, textBoxCiAdrPcode.Text);
            xmpParser.SetProperty(20554u, 0, textBoxCiAdrCtry.Text);
            xmpParser.SetProperty(20556u, 0, textBoxCiTelWork.Text);
            xmpParser.SetProperty(20555u, 0, textBoxCiEmailWork.Text);
            xmpParser.SetProperty(20559u, 0, textBoxCiUrlWork.Text);
            xmpParser.SetProperty(20546u, 0, textBoxIntellectualGenre.Text);
            xmpParser.SetProperty(20547u, 0, textBoxScene.Text);
            xmpParser.SetProperty(20549u, 0, textBoxLocation.Text);
            xmpParser.SetProperty(20534u, 0, textBoxCity.Text);
            xmpParser.SetProperty(20541u, 0, textBoxState.Text);
            xmpParser.SetProperty(20535u, 0, textBoxCountry.Text);
            xmpParser.SetProperty(20545u, 0, textBoxCountryCode.Text);
            xmpParser.SetProperty(20538u, 0, textBoxHeadline.Text);
            xmpParser.SetProperty(20548u, 0, textBoxSubjectCode.Text);
            xmpParser.SetProperty(20543u, 0, textBoxTransmissionReference.Text);
            xmpParser.SetProperty(20539u, 0, textBoxInstructions.Text);
            xmpParser.SetProperty(20536u, 0, textBoxCredit.Text);
            xmpParser.SetProperty(20540u, 0, textBoxSource.Text);
            xmpParser.SetProperty(20508u, 0, textBoxUsageTerms.Text);
            xmpParser.SetProperty(20565u, 0, textBoxPersonInImage.Text);
            xmpParser.SetProperty(20564u, 0, textBoxOrganisationInImageName.Text);
            xmpParser.SetProperty(20562u, 0, textBoxOrganisationInImageCode.Text);
            xmpParser.SetProperty(20567u, 0, textBoxEvent.Text);
            xmpParser.SetProperty(20563u, 0, textBoxModelAge.Text);
            xmpParser.SetProperty(20560u, 0, textBoxAddlModelInfo.Text);
            xmpParser.SetProperty(20533u, 0, textBoxCategory.Text);
            xmpParser.SetProperty(20542u, 0, textBoxSupplementalCategories.Text);
            // With no selection (index -1), 20544 is not written at all. Otherwise index 2 is
            // written as "3".
            if (this.comboBoxUrgency.SelectedIndex >= 0)
            {
                string URGENCY = (this.comboBoxUrgency.SelectedIndex + 1).ToString();
                xmpParser.SetProperty(20544u, 0, URGENCY);
            }

            return true;
        }

        private void IPTCSettingDlg_Load(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
            cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(cameraPropertyChangedEventHandler);
            cameraController.CameraModel.SpecialPropertyChanged += new SpecialPropertyChangedEventHandler(cameraSpecialPropertyChangedEventHandler);

            cameraController.actionPerformed("getproperty", (EventArgs)new PropertyChangedEventArgs(1280u, 0));
            cameraController.actionPerformed("getproperty", (EventArgs)new PropertyChangedEventArgs(EDSDK.PropID_Artist, 0));
            cameraController.actionPerformed("getproperty", (EventArgs)new PropertyChangedEventArgs(EDSDK.PropID_Copyright, 0));
            // Only this request passes a callback. getIptcCallback uses it to detect that the
            // camera could not supply 1104u.
            cameraController.actionPerformed("getproperty", (EventArgs)new PropertyChangedEventArgs(1104u, 0),
                new AsyncCallback(getIptcCallback));
        }

        // Displays the firmware update message when getting the IPTC data failed
        protected void getIptcCallback(IAsyncResult ar)
        {
            // The callback may run off the UI thread. It is re-posted with the same IAsyncResult
            // so the message box and Close run on the form's thread.
            if (this.InvokeRequired)
            {
                //Synchronize the property data receiving process
                this.BeginInvoke(new AsyncCallback(getIptcCallback), new object[] { ar });
                return;
            }

            // AsyncState carries the SDK error code. Anything other than EDS_ERR_OK shows the
            // firmware-update warning and closes the form.
            if (Convert.ToUInt32(ar.AsyncState) != EDSDK.EDS_ERR_OK)
            {
                MessageBox.Show(
                    this, 
                    StringTable.MSG_DO_UPDATE_FIRMWARE, 
                    "EOS Utility", 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Warning
                );

                this.Close();
            }
        }

        /// <summary>
        /// Runs on every close path (Cancel, ProductName, EVF output, callback failure). Removing
        /// with a new delegate works because delegates compare equal when they share the same
        /// target and method.
        /// </summary>
        private void IPTCSettingDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(cameraPropertyChangedEventHandler);
            cameraController.CameraModel.SpecialPropertyChanged -= new SpecialPropertyChangedEventHandler(cameraSpecialPropertyChangedEventHandler);
        }

        /// <summary>
        /// Subscribed in Load and removed in FormClosed alongside the property handler. It only
        /// marshals itself onto the UI thread.
        /// </summary>
        private void cameraSpecialPropertyChangedEventHandler(object sender, SpecialPropertyChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SpecialPropertyChangedEventHandler(cameraSpecialPropertyChangedEventHandler), new object[] { sender, e });
                return;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.CamSetIPTCSetting);
            // Builds the message in an in-memory XMP parser, measures it, and only then contacts
            // the camera. Any early return leaves the buttons enabled and the form open.
            using (CustomFileParser xmpParser = new CustomFileParser())
            {
                Byte[] xmpData = null;
                uint err = EDSDK.EDS_ERR_OK;

                // it's really called XMP, even though we seem to be acquiring an IPTC message
                err = xmpParser.Create(EDSDKLib.EdsCFParse.TYPE.XMP, 0);

                if (err == EDSDK.EDS_ERR_OK)
                {
                    if (!setIptcData(xmpParser))
                        return;

                    EDSDK.EdsDataType dataType;
                    int size;
                    err = xmpParser.GetPropertySize(16384u, 0, out dataType, out size);

                    // The limit is 56 * 1024 = 57344 bytes. A larger message triggers the warning,
                    // and nothing is sent.
                    if (size > 56 * 1024)
                    {
                        System.Windows.Forms.MessageBox.Show(this, StringTable.MSG_IPTC_TOO_LONG, "EOS Utility", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        return;
                    }

                    // The buffer is sized exactly to the reported size, so GetPropertyBytes fills
                    // it completely and its Length is the size sent below.
                    xmpData = new Byte[size];
                    err = xmpParser.GetPropertyBytes(16384u, 0, ref xmpData);
                }

                if (err == EDSDK.EDS_ERR_OK)
                {
                    // warn if the camera's artist tag doesn't agree with the By-line
                    string msg;
                    // it's called 'Artist' in EDSDK vocabulary, but Creator in IPTC
                    if (isOneByteChar(textBoxCreator.Text) && textBoxCreator.Text.Length < 64)
                    {
                        // Runs only for 0..63 printable ASCII characters (32..126), so Creator
                        // text with a line break never reaches this sync. An empty Creator with a
                        // stored artist still differs and prompts; answering Yes writes an empty
                        // string.
                        if (textBoxCreator.Text != null && !string.IsNullOrEmpty(artist) && artist != cnvLF(textBoxCreator.Text))
                        {
                            msg = StringTable.MSG_IPTC_MISMATCH_AUTHOR + "\r\n" +
                                StringTable.MSG_IPTC_CAMERA + "\r\n" + artist + "\r\n\r\n" +
                                StringTable.MSG_IPTC_IPTC + "\r\n" + textBoxCreator.Text + "\r\n\r\n" +
                                StringTable.MSG_IPTC_UPDATE_EXIF;
                            if (MessageBox.Show(this, msg, "EOS Utility", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                msg = textBoxCreator.Text.Replace("\r\n", "\n");
                                cameraController.actionPerformed("setproperty", (EventArgs)new PropertyChangedEventArgs(EDSDK.PropID_Artist, 0, 64, msg));
                            }
                        }
                        // With no camera Artist stored, a non-empty Creator is written to the
                        // camera without asking.
                        if (!string.IsNullOrEmpty(textBoxCreator.Text) && string.IsNullOrEmpty(artist))
                        {
                            msg = textBoxCreator.Text.Replace("\r\n", "\n");
                            cameraController.actionPerformed("setproperty", (EventArgs)new PropertyChangedEventArgs(EDSDK.PropID_Artist, 0, 64, msg));
                        }
                        // it's called 'Copyright' in EDSDK vocabulary, and also in IPTC
                    }

                    if (isOneByteChar(textBoxRights.Text) && textBoxRights.Text.Length < 64)
                    {
                        if (textBoxRights.Text != null && !string.IsNullOrEmpty(copyright) && copyright != cnvLF(textBoxRights.Text))
                        {
                            msg = StringTable.MSG_IPTC_MISMATCH_COPYRIGHT + "\r\n" +
                                StringTable.MSG_IPTC_CAMERA + "\r\n" + copyright + "\r\n\r\n" +
                                StringTable.MSG_IPTC_IPTC + "\r\n" + textBoxRights.Text + "\r\n\r\n" +
                                StringTable.MSG_IPTC_UPDATE_EXIF;
                            if (MessageBox.Show(this, msg, "EOS Utility", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                msg = textBoxRights.Text.Replace("\r\n", "\n");
                                cameraController.actionPerformed("setproperty", (EventArgs)new PropertyChangedEventArgs(EDSDK.PropID_Copyright, 0, 64, msg));
                            }
                        }
                        if (!string.IsNullOrEmpty(textBoxRights.Text) && string.IsNullOrEmpty(copyright))
                        {
                            msg = textBoxRights.Text.Replace("\r\n", "\n");
                            cameraController.actionPerformed("setproperty", (EventArgs)new PropertyChangedEventArgs(EDSDK.PropID_Copyright, 0, 64, msg));
                        }
                    }

                    // Disabling every button leaves the form inert until the ProductName event
                    // closes it, so no second write can be started from the form.
                    this.Cursor = Cursors.WaitCursor;
                    buttonOK.Enabled = false;
                    buttonCancel.Enabled = false;
                    buttonDelete.Enabled = false;
                    buttonSave.Enabled = false;
                    buttonLoad.Enabled = false;

                    // this is the critical IPTC step

                    int IPTCControlValueOn = 1;
                    // The special iptc property is switched on before the payload is sent. Delete
                    // sends 0 through the same call.
                    cameraController.actionPerformed("SetSpecialProperty", (EventArgs)new SpecialPropertyChangedEventArgs("iptc", 4, IPTCControlValueOn));                    
                    // xmpData is non-null here because err can only be EDS_ERR_OK after the buffer
                    // was allocated.
                    cameraController.actionPerformed("setproperty", (EventArgs)new PropertyChangedEventArgs(1104u, 0, xmpData.Length, xmpData));

                    // get an event when it's done
                    cameraController.actionPerformed("getproperty", (EventArgs)new PropertyChangedEventArgs(EDSDK.PropID_ProductName, 0));
                }
            }
        }

        /// <summary>
        /// FileName is cleared so the dialog does not preselect the previous choice. The chosen
        /// file is opened read-only, and its fields overwrite the text boxes; a failed Create
        /// leaves them unchanged.
        /// </summary>
        private void buttonLoad_Click(object sender, EventArgs e)
        {
            openFileDialog1.FileName = "";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                using (CustomFileParser xmpParser = new CustomFileParser())
                {
                    // it's really called XMP, even though we seem to be acquiring an IPTC message
                    if (xmpParser.Create(openFileDialog1.FileName, EDSDK.EdsFileCreateDisposition.OpenExisting, EDSDK.EdsAccess.Read) == EDSDK.EDS_ERR_OK)
                    {
                        getIptcData(xmpParser);
                    }
                }
            }
        }

        /// <summary>
        /// CreateAlways replaces any existing file. ReflectProperty is called only after
        /// setIptcData has written every field.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            saveFileDialog1.FileName = "";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                using (CustomFileParser xmpParser = new CustomFileParser())
                {
                    // it's really called XMP, even though we seem to be acquiring an IPTC message
                    if (xmpParser.Create(saveFileDialog1.FileName, EDSDK.EdsFileCreateDisposition.CreateAlways, EDSDK.EdsAccess.Write) == EDSDK.EDS_ERR_OK)
                    {
                        if (!setIptcData(xmpParser))
                            return;

                        xmpParser.ReflectProperty();
                    }
                }
            }
        }

        /// <summary>
        /// FormClosed still runs and removes the camera event handlers.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        // when the camera deletes the IPTC message it sends a blank message
        // it means the same thing as iptcsetting windows form pressing the delete button
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Shares the OK handler's ending: the buttons are disabled, the iptc special property
            // is set to 0, 1104u is sent, and ProductName is requested so that its arrival closes
            // the form.
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.CamSetIPTCSetting);

            // This local hides the field of the same name, so the stored xmp field is left
            // untouched.
            string xmp = string.Empty;   // no fields; delete iptc
            int IPTCControlValueOff = 0;

            this.Cursor = Cursors.WaitCursor;
            buttonOK.Enabled = false;
            buttonCancel.Enabled = false;
            buttonDelete.Enabled = false;
            buttonSave.Enabled = false;
            buttonLoad.Enabled = false;

            // this is the critical IPTC step

            cameraController.actionPerformed("SetSpecialProperty", (EventArgs)new SpecialPropertyChangedEventArgs("iptc", 4, IPTCControlValueOff));
            // The size passed is xmp.Length + 1, which is 1 for the empty string.
            cameraController.actionPerformed("setproperty", (EventArgs)new PropertyChangedEventArgs(1104u, 0, xmp.Length + 1, xmp));

            // get an event when it's done
            cameraController.actionPerformed("getproperty", (EventArgs)new PropertyChangedEventArgs(EDSDK.PropID_ProductName, 0));
        }

        /// <summary>
        /// Returns true when every character lies in 32..126, and for an empty string. Any control
        /// character, including \r or \n, returns false.
        /// </summary>
        private bool isOneByteChar(string str)
        {
            foreach (var ch in str)
            {
                if (32 > ch || ch > 126)
                    return false;
            }
            return true;
        }
    }
}
