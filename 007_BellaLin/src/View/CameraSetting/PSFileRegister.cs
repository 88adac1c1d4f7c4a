using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Timer = System.Timers.Timer;
using EDSDKLib;
using System.Runtime.InteropServices;

/// \file PSFileRegister.cs
/// \brief (^Ì»è¢¢ ©«j

namespace BellaLin.View.CameraSetting
{
    public partial class PSFileRegister : UserControl
    {
        /// <summary>
        /// Property IDs handed to CustomFileParser; PROP_PF_USERPARAM is also sent to the camera in
        /// Apply.
        /// </summary>
        private const uint PROP_PF_MODELID = 0x01000001;
        private const uint PROP_PF_USERPARAM = 0x01000203;
        private const uint PROP_PF_ORGFILEID = 0x01000210;
        private const uint PROP_PF_CAPTION = 0x00000200;
        private const uint PROP_PF_COPYRIGHTINFO = 0x4000100A;
        private const uint PROP_PF_DEFAULTPARAM = 0x00000115;

        // pst t@C
        private string userPictureStyleFile = string.Empty;

        /// <summary>
        /// Set by combo changes, loads and deletes; nothing in this class sets it back to false,
        /// and Apply sends nothing while it is false.
        /// </summary>
        private bool modified = false;

        /// <summary>
        /// Decides whether label2 shows the parameter text. valid sets it to true after a
        /// successful read, while the user-parameter path copies the model's
        /// IsSupportPictureStyleDescDef.
        /// </summary>
        private bool isDescVisible = false;

        /// <summary>
        /// Defaults read from the loaded file or the user parameter, clamped to sharpness at most 7
        /// and fineness and threshold between 1 and 5; defaultDesc returns it for the user styles.
        /// </summary>
        private EDSDK.EdsPictureStyleDesc defaultUserDesc; // wÊÊpX^C

        // lazy pattern
        private string copyright = string.Empty;
        /// <summary>
        /// Empty means not yet parsed. getPictureSytleCaption only parses the user parameter while
        /// this is empty, so clearing it forces a fresh read.
        /// </summary>
        private string caption = string.Empty;

        /// <summary>
        /// Maps each style code to its combo index. The three user codes share one index equal to
        /// psName.Count, the position just past the built-in names.
        /// </summary>
        private Dictionary<uint, int> psIndexes = new Dictionary<uint, int>();
        /// <summary>
        /// Style code currently chosen for this slot. It starts as the camera's value and then
        /// follows the combo box.
        /// </summary>
        private uint pictureStyleUser = 0;

        /// <summary>
        /// User-defined style data for this slot. Its Valid field decides whether a user entry can
        /// exist and whether delete is allowed.
        /// </summary>
        private EDSDK.EdsUsersetData pictureStyleUserParam;

        /// <summary>
        /// Tells Apply to also send pictureStyleUserParam; it is set after a load or a delete.
        /// </summary>
        private bool userParamModified = false;

        /// <summary>
        /// Built-in style names in combo order. Its Count is also the combo index of the user
        /// entry.
        /// </summary>
        private List<String> psName;

        /// <summary>
        /// Slot number 1, 2 or 3. Any other value leaves pictureStyleUser at 0 and makes Apply send
        /// nothing.
        /// </summary>
        private int psUserNum;

        CameraController cameraController;


        /// \brief RXgN^
        public PSFileRegister()
        {
            InitializeComponent();
            psName = new List<string>();
            psName.AddRange( new string[]{StringTable.STR_PS_STANDARD,
                                        StringTable.STR_PS_PORTRAIT,
                                        StringTable.STR_PS_LANDSCAPE,
                                        StringTable.STR_PS_NEUTRAL,
                                        StringTable.STR_PS_FAITHFUL,
                                        StringTable.STR_PS_MONO});

            // The names are added only when the combo holds fewer items than psName, so items
            // already present are not added a second time.
            if (comboBox1.Items.Count < psName.Count)
            {
                comboBox1.Items.AddRange(psName.ToArray());
            }
            btnDelete.Text = StringTable.STR_PS_DELETE;
            btnLoad.FlatStyle = FlatStyle.Standard;
        }

        /// \property IsModified
        /// \brief ylbgyÌÏX²
        public bool IsModified
        {
            get
            {
                // True only when something changed and psUserNum is 1 to 3, the same gate that
                // Apply uses.
                return modified && this.getPsUserParameter() != 0;
            }
        }

        /// \brief 
        /// \param cameraController JÌÚ®ðs¤N[tB[
        /// \param userNum xÚß[U[ÝèKèÌÔ
        public void setCameraController(CameraController cameraController, int userNum)
        {
            this.cameraController = cameraController;
            psUserNum = userNum;

            // Slot numbers other than 1 to 3 keep the field defaults.
            switch (psUserNum)
            {
                case 1:
                    pictureStyleUser = this.cameraController.CameraModel.PictureStyleUser1;
                    pictureStyleUserParam = this.cameraController.CameraModel.PictureStyleUserParam1;
                    break;
                case 2:
                    pictureStyleUser = this.cameraController.CameraModel.PictureStyleUser2;
                    pictureStyleUserParam = this.cameraController.CameraModel.PictureStyleUserParam2;
                    break;
                case 3:
                    pictureStyleUser = this.cameraController.CameraModel.PictureStyleUser3;
                    pictureStyleUserParam = this.cameraController.CameraModel.PictureStyleUserParam3;
                    break;
            }
            // ComboBox pXg¸
            int index = 0;
            // Optional styles are inserted into psName and the combo at the same index so the two
            // lists stay aligned. With Auto and Fine Detail both supported, Auto is 0, Standard 1,
            // Fine Detail 4, Monochrome 7 and the user codes 8; without them, Standard is 0 and
            // the user codes are 6.
            if (this.cameraController.CameraModel.IsSupportPictureStyleAuto)
            {
                psName.Insert(0, StringTable.STR_PS_AUTO);
                comboBox1.Items.Insert(0, StringTable.STR_PS_AUTO);
                // Dictionary.Add throws on a repeated key, so this method can run only once per
                // instance.
                psIndexes.Add((uint)EDSDK.PsType.Auto, index++);
            }
            psIndexes.Add((uint)EDSDK.PsType.Standard, index++);
            psIndexes.Add((uint)EDSDK.PsType.Portrait, index++);
            psIndexes.Add((uint)EDSDK.PsType.Landscape, index++);

            if (this.cameraController.CameraModel.IsSupportPictureStyleFineDetail)
            {
                psName.Insert(index, StringTable.STR_PS_FINEDETAIL);
                comboBox1.Items.Insert(index, StringTable.STR_PS_FINEDETAIL);
                psIndexes.Add((uint)EDSDK.PsType.Fine_Detail, index++);
            }

            psIndexes.Add((uint)EDSDK.PsType.Neutral, index++);
            psIndexes.Add((uint)EDSDK.PsType.Faithful, index++);
            psIndexes.Add((uint)EDSDK.PsType.Monochrome, index++);

            // All three user codes point at the same index, which is where updateView places the
            // user caption.
            psIndexes.Add((uint)EDSDK.PsType.User1, index);
            psIndexes.Add((uint)EDSDK.PsType.User2, index);
            psIndexes.Add((uint)EDSDK.PsType.User3, index);

            // Clearing the cache makes updateView parse the slot's user parameter and add the user
            // entry when that parameter yields a caption.
            caption = string.Empty;
            updateView(true);
            try
            {
                // Setting the index raises SelectedIndexChanged, which resolves pictureStyleUser
                // and refreshes the view. A code absent from psIndexes throws
                // KeyNotFoundException, and index 0 is chosen instead.
                comboBox1.SelectedIndex = this.psIndexes[pictureStyleUser];
            }
            catch (Exception)
            {
                comboBox1.SelectedIndex = 0;
            }
        }

        /// \property ModelID
        /// \brief JÌÏïë»ÌID
        private uint ModelID
        {
            get
            {
                return cameraController.CameraModel.ModelID;
            }
        }

        /// \property PictureStyleLutParam
        /// \brief JÌÏïë»ÌpXg
        private byte[] PictureStyleLutParam
        {
            get
            {
                return cameraController.CameraModel.PictureStyleLutParam;
            }
        }

        /// \property defaultDesc
        /// \brief pX^Ø·É¼ßç êéðÔ·
        private EDSDK.EdsPictureStyleDesc defaultDesc
        {
            get
            {
                // Baseline values: everything is zero except fineness and threshold, which are 4.
                // A style not matched below is returned with these values.
                EDSDK.EdsPictureStyleDesc temp = new EDSDK.EdsPictureStyleDesc();
                temp.sharpness = 0;
                temp.contrast = 0;
                temp.saturation = 0;
                temp.colorTone = 0;
                temp.filterEffect = 0;
                temp.toningEffect = 0;
                temp.sharpFineness = 4;
                temp.sharpThreshold = 4;

                // Newer models take built-in defaults from GetBasePictureStyleDescDefault with the
                // model's default type. In both branches, user styles return defaultUserDesc as
                // read from the file or the user parameter.
                if (cameraController.CameraModel.IsAfterEC412)
                {
                    switch (pictureStyleUser)
                    {
                        case (uint)EDSDK.PsType.User1:
                        case (uint)EDSDK.PsType.User2:
                        case (uint)EDSDK.PsType.User3:
                            temp = defaultUserDesc;
                            break;
                        case (uint)EDSDK.PsType.Standard:
                        case (uint)EDSDK.PsType.Portrait:
                        case (uint)EDSDK.PsType.Landscape:
                        case (uint)EDSDK.PsType.Neutral:
                        case (uint)EDSDK.PsType.Faithful:
                        case (uint)EDSDK.PsType.Monochrome:
                        case (uint)EDSDK.PsType.Auto:
                        case (uint)EDSDK.PsType.Fine_Detail:
                            GetBasePictureStyleDescDefault(pictureStyleUser, ref temp, cameraController.CameraModel.TypeOfPictureStyleDescDefault);
                            break;
                    }
                }
                else
                {
                    // Older table. For example, Standard gives sharpness 3, fineness 4 and
                    // threshold 4, while Neutral gives sharpness 0, fineness 2 and threshold 2.
                    switch (pictureStyleUser)
                    {
                        case (uint)EDSDK.PsType.User1:
                        case (uint)EDSDK.PsType.User2:
                        case (uint)EDSDK.PsType.User3:
                            temp = defaultUserDesc;
                            break;
                        case (uint)EDSDK.PsType.Standard:
                            temp.sharpness = 3;
                            break;
                        case (uint)EDSDK.PsType.Portrait:
                            temp.sharpness = 2;
                            break;
                        case (uint)EDSDK.PsType.Landscape:
                            temp.sharpness = 4;
                            break;
                        case (uint)EDSDK.PsType.Neutral:
                        case (uint)EDSDK.PsType.Faithful:
                            temp.sharpFineness = 2;
                            temp.sharpThreshold = 2;
                            break;
                        case (uint)EDSDK.PsType.Monochrome:
                            temp.sharpness = 3;
                            break;
                        case (uint)EDSDK.PsType.Auto:
                            temp.sharpness = 3;
                            break;
                        case (uint)EDSDK.PsType.Fine_Detail:
                            temp.sharpness = 4;
                            temp.sharpFineness = 1;
                            temp.sharpThreshold = 1;
                            break;
                    }
                }
                return temp;
            }
        }

        /// \brief bTæ¿PE«
        /// \param pictureStyle «É²akß[Ég
        /// \param desc pX^CÝf[^
        /// \param defaultType «¼LÌ³p^Cv¤
        public static void GetBasePictureStyleDescDefault(uint pictureStyle, ref EDSDK.EdsPictureStyleDesc desc, int defaultType)
        { 
            // ¼Ìæ¿Í 0 Åú»
            desc.sharpness = 0;
            // Every field is reset first, so the result never depends on what desc held on entry;
            // styles not listed below keep these values.
            desc.sharpFineness = 4;
            desc.sharpThreshold = 4;	
            desc.contrast = 0;
            desc.saturation = 0;
            desc.colorTone = 0;
            desc.filterEffect = 0;
            desc.toningEffect = 0;		    

            // Per-style values. For example, Landscape gets sharpness 5, fineness 2 and threshold
            // 4.
            switch(pictureStyle)	{

	        case (uint)EDSDK.PsType.Standard:
		        desc.sharpness = 4; desc.sharpFineness = 2;
		        break;

	        case (uint)EDSDK.PsType.Portrait:
		        desc.sharpness = 3; desc.sharpFineness = 2;
		        break;

	        case (uint)EDSDK.PsType.Landscape:
		        desc.sharpness = 5; desc.sharpFineness = 2;
		        break;

	        case (uint)EDSDK.PsType.Neutral:
	        case (uint)EDSDK.PsType.Faithful:
		        desc.sharpFineness = 2;	desc.sharpThreshold = 2;
		        break;

	        case (uint)EDSDK.PsType.Monochrome:
		        desc.sharpness = 4;	desc.sharpFineness = 2;
		        break;

	        case (uint)EDSDK.PsType.Auto:
		        desc.sharpness = 4;	desc.sharpFineness = 2;
		        break;

	        case (uint)EDSDK.PsType.Fine_Detail:
		        desc.sharpness = 4;	desc.sharpFineness = 1;	desc.sharpThreshold = 1;
		        break;
	        }

	        // Æ©I
	        if(defaultType == 1){ 
		        // With defaultType 1, the threshold becomes 3 for Standard, Landscape, Monochrome
		        // and Auto, so Landscape ends at sharpness 5, fineness 2 and threshold 3. Other
		        // defaultType values keep the switch result.
		        switch(pictureStyle){	
		        case (uint)EDSDK.PsType.Standard:		desc.sharpThreshold = 3; break;
		        case (uint)EDSDK.PsType.Portrait:			break;
		        case (uint)EDSDK.PsType.Landscape:		desc.sharpThreshold = 3; break;
		        case (uint)EDSDK.PsType.Fine_Detail:		break;
		        case (uint)EDSDK.PsType.Neutral:			break;
		        case (uint)EDSDK.PsType.Faithful:							break;
		        case (uint)EDSDK.PsType.Monochrome:		desc.sharpThreshold = 3; break;
		        case (uint)EDSDK.PsType.Auto:			desc.sharpThreshold = 3; break;
		        }
	        }
        }

        /// \property cameraPictureStyleUser
        /// \brief JÌpX^CÄ÷½xÚÌ[U[ÝèKèð¤
        private uint cameraPictureStyleUser
        {
            get
            {
                // Reads the camera's current value for this slot on each access, so
                // SelectedIndexChanged compares against the camera rather than against the
                // previous selection. Returns 0 for other slot numbers.
                switch (psUserNum)
                {
                    case 1:
                        return cameraController.CameraModel.PictureStyleUser1;
                    case 2:
                        return cameraController.CameraModel.PictureStyleUser2;
                    case 3:
                        return cameraController.CameraModel.PictureStyleUser3;
                    default:
                        return 0;
                }
            }
        }

        /// \brief pX^CÌÄ©ßð¾·é
        /// \param data pX^C[U[ÝèKèÌÝè¤
        /// \return pX^Cr[iæ¿Pg¦p_C[Xltp
        private string getPictureSytleCaption(EDSDK.EdsUsersetData data)
        {
            if (data.Valid != 0 && String.IsNullOrEmpty(caption))
            {
                copyright = string.Empty;
                using (CustomFileParser parser = new CustomFileParser())
                {
                    uint err = parser.Create(EdsCFParse.TYPE.PF2, (int)ModelID);
                    err = parser.SetProperty(PROP_PF_USERPARAM, 0, data);
                    if (EDSDK.EDS_ERR_OK == err)
                    {
                        err = parser.GetProperty(PROP_PF_CAPTION, 0, out caption);
                    }
                    if (!(EDSDK.EDS_ERR_OK == err))
                    {
                        caption = "?";
                    }
                    if (EDSDK.EDS_ERR_OK == err)
                    {
                        err = parser.GetProperty(PROP_PF_COPYRIGHTINFO, 0, out copyright);
                    }
                    if (EDSDK.EDS_ERR_OK == err)
                    {
                        err = parser.GetProperty(PROP_PF_DEFAULTPARAM, 0, ref defaultUserDesc);
                        // ÙÚåLŽZ
                        if (defaultUserDesc.sharpness > 7) defaultUserDesc.sharpness = 7;
                        // Clamping example: sharpness 9 becomes 7, fineness 0 becomes 1, and
                        // threshold 8 becomes 5.
                        if (defaultUserDesc.sharpFineness > 5) defaultUserDesc.sharpFineness = 5;
                        if (defaultUserDesc.sharpThreshold > 5) defaultUserDesc.sharpThreshold = 5;

                        // ÚåÖÝèË
                        if (defaultUserDesc.sharpFineness < 1) defaultUserDesc.sharpFineness = 1;
                        if (defaultUserDesc.sharpThreshold < 1) defaultUserDesc.sharpThreshold = 1;
                        // The description is shown only if the model supports it, unlike valid,
                        // which turns it on after any successful read.
                        isDescVisible = this.cameraController.CameraModel.IsSupportPictureStyleDescDef;
                    }
                }
            }
            else if (data.Valid == 0)
            {
                copyright = string.Empty;
                caption = string.Empty;
            }
            return caption;
        }

        /// \brief pX^CÌÄ©ßð¾·é
        /// \param pseFileName pXty[hpX^Cf[^
        private string getPictureSytleCaption(string pseFileName)
        {
            // Returns the file's caption, or an empty string when the file cannot be opened or has
            // no caption; btnLoad_Click treats an empty result as a failed load.
            string ret = string.Empty;
            using (CustomFileParser parser = new CustomFileParser())
            {
                uint err = parser.Create(pseFileName);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = parser.GetProperty(PROP_PF_CAPTION, 0, out ret);
                }
            }
            return ret;
        }

        /// \brief pX^C[uÉpX^Cf[^·é
        /// \param pse pXty[hpX^Cf[^
        private bool valid(string pse)
        {
            // Valid starts at 0, so any failure before the user parameter is read makes the method
            // return false.
            EDSDK.EdsUsersetData tmp;
            tmp = new EDSDK.EdsUsersetData();
            tmp.Valid = 0;
            using (CustomFileParser parser = new CustomFileParser())
            {
                uint err = parser.Create(pse);

                caption = string.Empty;
                copyright = string.Empty;
                if (EDSDK.EDS_ERR_OK == err)
                {
                    // The model ID, and the camera's LUT parameter when it has one, are set before
                    // the user parameter is read; each step runs only while err is EDS_ERR_OK.
                    err = parser.SetProperty(PROP_PF_MODELID, 0, this.ModelID);
                }
                if (EDSDK.EDS_ERR_OK == err && this.PictureStyleLutParam != null)
                {
                    err = parser.SetProperty(PROP_PF_ORGFILEID, 0, this.PictureStyleLutParam);
                }
                if (EDSDK.EDS_ERR_OK == err)
                {
                    err = parser.GetProperty(PROP_PF_USERPARAM, 0, ref tmp);
                }
                if (EDSDK.EDS_ERR_OK == err)
                {
                    err = parser.GetProperty(PROP_PF_CAPTION, 0, out caption);
                }
                if (EDSDK.EDS_ERR_OK == err)
                {
                    err = parser.GetProperty(PROP_PF_COPYRIGHTINFO, 0, out copyright);
                }
                if (EDSDK.EDS_ERR_OK == err)
                {
                    isDescVisible = true;
                    err = parser.GetProperty(PROP_PF_DEFAULTPARAM, 0, ref defaultUserDesc);
                    // ÙÚåLŽZ
                    if (defaultUserDesc.sharpness > 7) defaultUserDesc.sharpness = 7;
                    // Same clamping as in the user-parameter path: sharpness at most 7, and
                    // fineness and threshold between 1 and 5.
                    if (defaultUserDesc.sharpFineness > 5) defaultUserDesc.sharpFineness = 5;
                    if (defaultUserDesc.sharpThreshold > 5) defaultUserDesc.sharpThreshold = 5;

                    // ÚåÖÝèË
                    if (defaultUserDesc.sharpFineness < 1) defaultUserDesc.sharpFineness = 1;
                    if (defaultUserDesc.sharpThreshold < 1) defaultUserDesc.sharpThreshold = 1;
                }
            }

            if (tmp.Valid != 0)
            {
                // The new data replaces the slot's parameter and is marked for Apply.
                // updateView(true) adds or replaces the user combo entry, and selecting index
                // psName.Count (the user entry) raises SelectedIndexChanged, which switches
                // pictureStyleUser to the slot's user code.
                pictureStyleUserParam = tmp;
                userParamModified = true;
                updateView(true);
                comboBox1.SelectedIndex = psName.Count;
                return true;
            }
            return false;
        }

        /// \brief r[XV
        /// \param comboInit R똲XV sÈªðwèí¤
        private void updateView(bool comboInit)
        {
            // With comboInit, the user entry is refreshed from the caption: it is added after the
            // built-ins if none exists, otherwise the last item is replaced. An empty caption
            // leaves the combo unchanged.
            if (comboInit)
            {
                // r[Ý¾¹pX^CÅ«dbg[tðexgpl[WÉÊmÁĒàÁĢÜÁĶâ¤
                string tmp = getPictureSytleCaption((uint)EDSDK.PsType.User1);
                if (!String.IsNullOrEmpty(tmp))
                {
                    if (comboBox1.Items.Count == psName.Count)
                    {
                        comboBox1.Items.Add(tmp);
                    }
                    else
                    {
                        comboBox1.Items[comboBox1.Items.Count - 1] = tmp;
                    }
                }
            }
            btnDelete.Enabled = (pictureStyleUserParam.Valid != 0 && comboBox1.SelectedIndex == psName.Count);

            bool user = comboBox1.SelectedIndex == psName.Count;

            string temp = user ? StringTable.STR_PSE_COPYRIGHT + " : " + copyright : string.Empty;
            if (temp.Length > 37)
            {
                temp = temp.Insert(37, "\n");
            }
            label1.Text = temp;
            label2.Text = user && isDescVisible ? getPictureStyleParamString() : string.Empty;

            // Loading and deleting are enabled when EvfOutputDevice is 0, and always on
            // IsAfterEC412 models.
            bool shootingActions = (this.cameraController.CameraModel.EvfOutputDevice == 0);
            if (this.cameraController.CameraModel.IsAfterEC412)
            {
                shootingActions = true;
            }
            btnLoad.Enabled = shootingActions;
            // Delete additionally needs the selected style to be one of the three user codes.
            btnDelete.Enabled = shootingActions && (pictureStyleUser == (uint)EDSDK.PsType.User1 || pictureStyleUser == (uint)EDSDK.PsType.User2 || pictureStyleUser == (uint)EDSDK.PsType.User3);
        }

        /// \brief pX^CÆV[gÌÝèðÒéúlæ¿¶ñð¾é
        ///         LÌÈºÌÐðvÍ
        ///
        ///       \
        ///       - HS1ü
        ///       - HS2
        ///       \
        ///       - HS1Øèl
        ///       - HS2Øèl
        ///       - t@CÎÞÚæ¿
        ///   
        /// \return pX^CÆV[gÌÝèðÒéúlæ¿¶ñ
        private string getPictureStyleParamString()
        {
            // O`p (lÞhŽÁť´Aąl)
            // V[gxÝè (HS1 üHS2üٹvx)
            //   Edges
            //     Sharpness : "x"
            //   Fine Detail
            //     Strength : "x"
            //     Fineness : "x"
            //     Threshold : "x"
            string format_sharpness = "{0} : {1}";
            string STR_SHARPNESS = StringTable.STR_PS_SET_SHARPNESS;
            // Each read of defaultDesc rebuilds the struct from the current pictureStyleUser, so
            // every value here reflects the current selection.
            string sharpness = string.Format(format_sharpness, STR_SHARPNESS, this.defaultDesc.sharpness.ToString());

            // ť fine detail
            if (this.cameraController.CameraModel.IsSupportPictureStyleFineDetail)
            {
                // With fine detail support, the sharpness line becomes a header followed by three
                // values, for example "<sharpness label> :\n <strength label> : 4 , <fineness
                // label> : 2 , <threshold label> : 3".
                sharpness = String.Format("{0} :\n", StringTable.STR_PS_SET_SHARPNESS);
                string[] items = new string[] { StringTable.STR_PS_STRENGTH,
                                                StringTable.STR_PS_FINENESS,
                                                StringTable.STR_PS_THRESHOLD };
                for (int i = 0; i < 3; i++)
                {
                    String format;
                    // The first two values end with " ," and the last does not.
                    if (i < 2)
                    {
                        format = " {0} : {1} ,";
                    }
                    else
                    {
                        format = " {0} : {1}";
                    }

                    sharpness += String.Format(format, items[i],
                                                                (new string[] { defaultDesc.sharpness.ToString(),
                                                                                defaultDesc.sharpFineness.ToString(),
                                                                                defaultDesc.sharpThreshold.ToString()})[i]);
                }

            }
            else
            {
                // Without fine detail support, the single sharpness line is kept.
                sharpness = string.Format(format_sharpness, STR_SHARPNESS, this.defaultDesc.sharpness.ToString());
            }

            string format_cst = "{0} : {1}";
            string STR_CONTRAST = StringTable.STR_PS_SET_CONTRAST;
            string contrast = string.Format(format_cst, STR_CONTRAST, this.defaultDesc.contrast.ToString());

            string format_satu = "{0} : {1}";
            string STR_SATURATION = StringTable.STR_PS_SET_SATURATION;
            string saturation = string.Format(format_satu, STR_SATURATION, this.defaultDesc.saturation.ToString());

            string format_cTone = "{0} : {1}";
            string STR_COLORTONE = StringTable.STR_PS_SET_COLORTONE;
            string colorTone = string.Format(format_cTone, STR_COLORTONE, this.defaultDesc.colorTone.ToString());

            // Four lines are joined by newlines in the order sharpness, contrast, saturation,
            // color tone.
            return sharpness + "\n" + contrast + "\n" + saturation + "\n" + colorTone;
        }

        /// \brief «æ¿acReuÉÏ·
        /// \param ps «l
        /// \return ¼ºæ¿
        private string getPictureSytleCaption(uint ps)
        {
            string ret = string.Empty;
            // User codes return the cached caption, parsing the slot's user parameter when it is
            // valid and nothing is cached. Built-in codes map through psIndexes to their display
            // names. Fine_Detail and unknown codes give an empty string.
            switch (ps)
            {
                case (uint)EDSDK.PsType.User1:
                case (uint)EDSDK.PsType.User2:
                case (uint)EDSDK.PsType.User3:
                    ret = caption;
                    if (pictureStyleUserParam.Valid != 0 && String.IsNullOrEmpty(ret))
                    {
                        ret = getPictureSytleCaption(pictureStyleUserParam);
                    }
                    break;
                case (uint)EDSDK.PsType.Standard:
                case (uint)EDSDK.PsType.Portrait:
                case (uint)EDSDK.PsType.Landscape:
                case (uint)EDSDK.PsType.Neutral:
                case (uint)EDSDK.PsType.Faithful:
                case (uint)EDSDK.PsType.Monochrome:
                case (uint)EDSDK.PsType.Auto:
                    ret = psName[psIndexes[ps]];
                    break;
            }
            return ret;
        }

        #region CË«t@Có

        /// \brief usÍ ³nC xg[hlf[^Ó
        private void btnLoad_Click(object sender, EventArgs e)
        {
            // The last used folder is reused when it is set and still exists; otherwise the dialog
            // opens in the user's personal documents folder.
            string ip = BellaLin.Properties.Settings.Default.PictureStyleFileInitialDirectory;
            string filter = StringTable.STR_PICTURE_STYLE_FILTER_PF3;
            // Reset clears settings left from a previous use before the filter and directory are
            // applied.
            openFileDialog.Reset();
            openFileDialog.Filter = filter;
            if (ip == string.Empty || !Directory.Exists(ip))
            {
                openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            else
            {
                openFileDialog.InitialDirectory = ip;
            }
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // A name that no longer exists is ignored without a message.
                if (false == System.IO.File.Exists(openFileDialog.FileName))
                {
                    return;
                }
                // The folder is remembered in settings even if the file then fails validation.
                BellaLin.Properties.Settings.Default.PictureStyleFileInitialDirectory = System.IO.Path.GetDirectoryName(openFileDialog.FileName);
                // valid loads the file into the slot's parameter and selects the user entry. The
                // caption is then read again from the file, and only a non-empty caption records
                // the path and marks the control modified.
                if (this.valid(openFileDialog.FileName))
                {
                    caption = getPictureSytleCaption(openFileDialog.FileName);
                    if (caption != string.Empty)
                    {
                        userPictureStyleFile = openFileDialog.FileName;
                        modified = true;
                        updateView(true);
                    }
                }
                else
                {
                    // Only a failed validation shows this message; an empty caption after a
                    // successful validation shows nothing.
                    MessageBox.Show(this, StringTable.MSG_INVALID_FILE_VERSION, "EOS Utility");
                }
            }
        }

        /// \brief r[IíÍ J³nlf[^Ó
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Deleting always counts as a change, even if the slot held no user style.
            modified = true;
            EDSDK.EdsUsersetData tmp;
            tmp = new EDSDK.EdsUsersetData();
            using (CustomFileParser parser = new CustomFileParser())
            {
                // A fresh PF2 parser for this model supplies the replacement user parameter, read
                // with index -1.
                parser.Create(EdsCFParse.TYPE.PF2, (int)ModelID);
                parser.GetProperty(PROP_PF_USERPARAM, -1, ref tmp);
            }
            this.pictureStyleUserParam = tmp;
            this.userParamModified = true;
            string def = StringTable.STR_PS_STANDARD;
            // The fallback selection is Standard, or Auto when the model supports Auto and
            // TypeOfUserDefautPictureStyle is 1. The match is made by display text.
            if (this.cameraController.CameraModel.IsSupportPictureStyleAuto && this.cameraController.CameraModel.TypeOfUserDefautPictureStyle == 1)
            {
                def = StringTable.STR_PS_AUTO;
            }
            for (int i = 0; i < comboBox1.Items.Count; i++)
            {
                if (comboBox1.Items[i].ToString() == def)
                {
                    comboBox1.SelectedIndex = i;
                    break;
                }
            }

            // The built-in entry is selected first, which moves the selection off the user entry
            // before that last item is removed; the selection change also updates pictureStyleUser
            // and modified.
            comboBox1.Items.RemoveAt(comboBox1.Items.Count - 1);
            // Clearing the cache makes updateView read the caption again from the new parameter.
            caption = string.Empty;
            updateView(true);
        }
        #endregion

        /// \brief úlÏX
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // V^X
            if (comboBox1.SelectedIndex < psName.Count)
            {
                // psIndex ÉXgcté¦åœdvÈvfª ÁČanÌ[Ég±±ÉIêéTCxÆgâ¤
                Dictionary<uint, int>.Enumerator enumerator = psIndexes.GetEnumerator();
                // The first style code whose index equals the selection is taken. User codes never
                // match here because their index is psName.Count.
                while (enumerator.MoveNext())
                {
                    KeyValuePair<uint, int> kvp = enumerator.Current;
                    if (kvp.Value == comboBox1.SelectedIndex)
                    {
                        pictureStyleUser = kvp.Key;
                        break;
                    }
                }
            }
            else
            {
                // The user entry maps to this slot's user code; for example, slot 2 gives User2.
                switch (psUserNum)
                {
                    case 1:
                        pictureStyleUser = (uint)EDSDK.PsType.User1;
                        break;
                    case 2:
                        pictureStyleUser = (uint)EDSDK.PsType.User2;
                        break;
                    case 3:
                        pictureStyleUser = (uint)EDSDK.PsType.User3;
                        break;
                }
            }
            // A value that differs from the camera's marks the control modified; choosing the
            // camera's value again does not clear the flag.
            if (cameraPictureStyleUser != pictureStyleUser)
            {
                modified = true;
            }
            // Only labels and buttons are refreshed here; the combo items are left as they are.
            updateView(false);
        }

        /// \brief pT~[^[Ý f[^Ôč
        /// \return pT~[^[Ý f[^Ôč
        private int getPsUserParameter()
        {
            // Slots 1, 2 and 3 map to 33, 34 and 35, which are passed as the second argument of
            // each setproperty action. Any other slot gives 0, which IsModified and Apply treat as
            // nothing to send.
            int ret = 0;
            switch (psUserNum)
            {
                case 1:
                    ret = 33;
                    break;
                case 2:
                    ret = 34;
                    break;
                case 3:
                    ret = 35;
                    break;
            }
            return ret;
        }

        /// \brief pX^CÆÄªlX·é
        public void Apply()
        {
            if (modified)
            {
                int psUserParam = getPsUserParameter();
                if (psUserParam != 0)
                {
                    // The chosen style code is sent first, with its size taken by Marshal.SizeOf
                    // of the boxed value, which is 4 bytes for a uint.
                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(
                        EDSDK.PropID_PictureStyle,
                        psUserParam,
                        Marshal.SizeOf(pictureStyleUser),
                        pictureStyleUser));
                    // The user parameter is sent only after a load or a delete in this control.
                    if (userParamModified)
                    {
                        cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(
                            PROP_PF_USERPARAM,
                            psUserParam,
                            Marshal.SizeOf(this.pictureStyleUserParam),
                            pictureStyleUserParam));
                    }
                    // The parameter description is sent last, built from defaultDesc for the
                    // selected style. The property is evaluated twice, once for the size and once
                    // for the value.
                    this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(
                        EDSDK.PropID_PictureStyleDesc,
                        psUserParam,
                        Marshal.SizeOf(this.defaultDesc),
                        this.defaultDesc));
                }
            }
        }
    }
}
