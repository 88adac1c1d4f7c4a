namespace BellaLin
{
    partial class IPTCSettingDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BellaLin.IPTCSettingDlg));
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBoxModels = new System.Windows.Forms.GroupBox();
            this.labelModelAge = new System.Windows.Forms.Label();
            this.textBoxModelAge = new System.Windows.Forms.TextBox();
            this.labelAddlModelInfo = new System.Windows.Forms.Label();
            this.textBoxAddlModelInfo = new System.Windows.Forms.TextBox();
            this.groupBoxEventandLocation = new System.Windows.Forms.GroupBox();
            this.textBoxEvent = new System.Windows.Forms.TextBox();
            this.labelEvent = new System.Windows.Forms.Label();
            this.textBoxCity = new System.Windows.Forms.TextBox();
            this.labelCity = new System.Windows.Forms.Label();
            this.labelLocation = new System.Windows.Forms.Label();
            this.labelState = new System.Windows.Forms.Label();
            this.labelIntellectualGenre = new System.Windows.Forms.Label();
            this.textBoxLocation = new System.Windows.Forms.TextBox();
            this.textBoxIntellectualGenre = new System.Windows.Forms.TextBox();
            this.labelCountryCode = new System.Windows.Forms.Label();
            this.labelSubjectCode = new System.Windows.Forms.Label();
            this.textBoxState = new System.Windows.Forms.TextBox();
            this.labelCountry = new System.Windows.Forms.Label();
            this.textBoxSubjectCode = new System.Windows.Forms.TextBox();
            this.textBoxCountry = new System.Windows.Forms.TextBox();
            this.textBoxCountryCode = new System.Windows.Forms.TextBox();
            this.groupBoxContactInfo = new System.Windows.Forms.GroupBox();
            this.textBoxCiAdrExtadr = new System.Windows.Forms.TextBox();
            this.labelCiAdrExtadr = new System.Windows.Forms.Label();
            this.labelCiAdrCity = new System.Windows.Forms.Label();
            this.textBoxCiAdrCity = new System.Windows.Forms.TextBox();
            this.textBoxCiUrlWork = new System.Windows.Forms.TextBox();
            this.labelCiUrlWork = new System.Windows.Forms.Label();
            this.textBoxCiAdrRegion = new System.Windows.Forms.TextBox();
            this.labelCiTelWork = new System.Windows.Forms.Label();
            this.textBoxCiTelWork = new System.Windows.Forms.TextBox();
            this.textBoxCiAdrPcode = new System.Windows.Forms.TextBox();
            this.labelCiEmailWork = new System.Windows.Forms.Label();
            this.IPTC_labelCiAdrCtry = new System.Windows.Forms.Label();
            this.textBoxCiEmailWork = new System.Windows.Forms.TextBox();
            this.labelCiAdrPcode = new System.Windows.Forms.Label();
            this.textBoxCiAdrCtry = new System.Windows.Forms.TextBox();
            this.labelCiAdrRegion = new System.Windows.Forms.Label();
            this.groupBoxStatus = new System.Windows.Forms.GroupBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.textBoxTitle = new System.Windows.Forms.TextBox();
            this.labelTransmissionReference = new System.Windows.Forms.Label();
            this.comboBoxUrgency = new System.Windows.Forms.ComboBox();
            this.textBoxTransmissionReference = new System.Windows.Forms.TextBox();
            this.labelInstructions = new System.Windows.Forms.Label();
            this.textBoxInstructions = new System.Windows.Forms.TextBox();
            this.labelCategory = new System.Windows.Forms.Label();
            this.textBoxCategory = new System.Windows.Forms.TextBox();
            this.labelSupplementalCategories = new System.Windows.Forms.Label();
            this.textBoxSupplementalCategories = new System.Windows.Forms.TextBox();
            this.labelUrgency = new System.Windows.Forms.Label();
            this.groupBoxImageRights = new System.Windows.Forms.GroupBox();
            this.labelCreator = new System.Windows.Forms.Label();
            this.textBoxCreator = new System.Windows.Forms.TextBox();
            this.labelAuthorsPosition = new System.Windows.Forms.Label();
            this.textBoxAuthorsPosition = new System.Windows.Forms.TextBox();
            this.labelRights = new System.Windows.Forms.Label();
            this.textBoxRights = new System.Windows.Forms.TextBox();
            this.labelCredit = new System.Windows.Forms.Label();
            this.labelUsageTerms = new System.Windows.Forms.Label();
            this.textBoxCredit = new System.Windows.Forms.TextBox();
            this.labelSource = new System.Windows.Forms.Label();
            this.labelWebStatement = new System.Windows.Forms.Label();
            this.textBoxSource = new System.Windows.Forms.TextBox();
            this.textBoxUsageTerms = new System.Windows.Forms.TextBox();
            this.textBoxWebStatement = new System.Windows.Forms.TextBox();
            this.groupBoxImageContent = new System.Windows.Forms.GroupBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.labelCaptionWriter = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.textBoxCaptionWriter = new System.Windows.Forms.TextBox();
            this.labelHeadline = new System.Windows.Forms.Label();
            this.textBoxHeadline = new System.Windows.Forms.TextBox();
            this.labelSubject = new System.Windows.Forms.Label();
            this.textBoxSubject = new System.Windows.Forms.TextBox();
            this.labelPersonInImage = new System.Windows.Forms.Label();
            this.textBoxPersonInImage = new System.Windows.Forms.TextBox();
            this.labelOrganisationInImageName = new System.Windows.Forms.Label();
            this.textBoxOrganisationInImageName = new System.Windows.Forms.TextBox();
            this.labelOrganisationInImageCode = new System.Windows.Forms.Label();
            this.textBoxOrganisationInImageCode = new System.Windows.Forms.TextBox();
            this.labelScene = new System.Windows.Forms.Label();
            this.textBoxScene = new System.Windows.Forms.TextBox();
            this.buttonLoad = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.groupBoxModels.SuspendLayout();
            this.groupBoxEventandLocation.SuspendLayout();
            this.groupBoxContactInfo.SuspendLayout();
            this.groupBoxStatus.SuspendLayout();
            this.groupBoxImageRights.SuspendLayout();
            this.groupBoxImageContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.groupBoxModels);
            this.panel1.Controls.Add(this.groupBoxEventandLocation);
            this.panel1.Controls.Add(this.groupBoxContactInfo);
            this.panel1.Controls.Add(this.groupBoxStatus);
            this.panel1.Controls.Add(this.groupBoxImageRights);
            this.panel1.Controls.Add(this.groupBoxImageContent);
            this.panel1.Name = "panel1";
            // 
            // groupBoxModels
            // 
            resources.ApplyResources(this.groupBoxModels, "groupBoxModels");
            this.groupBoxModels.Controls.Add(this.labelModelAge);
            this.groupBoxModels.Controls.Add(this.textBoxModelAge);
            this.groupBoxModels.Controls.Add(this.labelAddlModelInfo);
            this.groupBoxModels.Controls.Add(this.textBoxAddlModelInfo);
            this.groupBoxModels.Name = "groupBoxModels";
            this.groupBoxModels.TabStop = false;
            // 
            // labelModelAge
            // 
            resources.ApplyResources(this.labelModelAge, "labelModelAge");
            this.labelModelAge.Name = "labelModelAge";
            // 
            // textBoxModelAge
            // 
            resources.ApplyResources(this.textBoxModelAge, "textBoxModelAge");
            this.textBoxModelAge.Name = "textBoxModelAge";
            // 
            // labelAddlModelInfo
            // 
            resources.ApplyResources(this.labelAddlModelInfo, "labelAddlModelInfo");
            this.labelAddlModelInfo.Name = "labelAddlModelInfo";
            // 
            // textBoxAddlModelInfo
            // 
            resources.ApplyResources(this.textBoxAddlModelInfo, "textBoxAddlModelInfo");
            this.textBoxAddlModelInfo.Name = "textBoxAddlModelInfo";
            // 
            // groupBoxEventandLocation
            // 
            resources.ApplyResources(this.groupBoxEventandLocation, "groupBoxEventandLocation");
            this.groupBoxEventandLocation.Controls.Add(this.textBoxEvent);
            this.groupBoxEventandLocation.Controls.Add(this.labelEvent);
            this.groupBoxEventandLocation.Controls.Add(this.textBoxCity);
            this.groupBoxEventandLocation.Controls.Add(this.labelCity);
            this.groupBoxEventandLocation.Controls.Add(this.labelLocation);
            this.groupBoxEventandLocation.Controls.Add(this.labelState);
            this.groupBoxEventandLocation.Controls.Add(this.labelIntellectualGenre);
            this.groupBoxEventandLocation.Controls.Add(this.textBoxLocation);
            this.groupBoxEventandLocation.Controls.Add(this.textBoxIntellectualGenre);
            this.groupBoxEventandLocation.Controls.Add(this.labelCountryCode);
            this.groupBoxEventandLocation.Controls.Add(this.labelSubjectCode);
            this.groupBoxEventandLocation.Controls.Add(this.textBoxState);
            this.groupBoxEventandLocation.Controls.Add(this.labelCountry);
            this.groupBoxEventandLocation.Controls.Add(this.textBoxSubjectCode);
            this.groupBoxEventandLocation.Controls.Add(this.textBoxCountry);
            this.groupBoxEventandLocation.Controls.Add(this.textBoxCountryCode);
            this.groupBoxEventandLocation.Name = "groupBoxEventandLocation";
            this.groupBoxEventandLocation.TabStop = false;
            // 
            // textBoxEvent
            // 
            resources.ApplyResources(this.textBoxEvent, "textBoxEvent");
            this.textBoxEvent.Name = "textBoxEvent";
            // 
            // labelEvent
            // 
            resources.ApplyResources(this.labelEvent, "labelEvent");
            this.labelEvent.Name = "labelEvent";
            // 
            // textBoxCity
            // 
            resources.ApplyResources(this.textBoxCity, "textBoxCity");
            this.textBoxCity.Name = "textBoxCity";
            // 
            // labelCity
            // 
            resources.ApplyResources(this.labelCity, "labelCity");
            this.labelCity.Name = "labelCity";
            // 
            // labelLocation
            // 
            resources.ApplyResources(this.labelLocation, "labelLocation");
            this.labelLocation.Name = "labelLocation";
            // 
            // labelState
            // 
            resources.ApplyResources(this.labelState, "labelState");
            this.labelState.Name = "labelState";
            // 
            // labelIntellectualGenre
            // 
            resources.ApplyResources(this.labelIntellectualGenre, "labelIntellectualGenre");
            this.labelIntellectualGenre.Name = "labelIntellectualGenre";
            // 
            // textBoxLocation
            // 
            resources.ApplyResources(this.textBoxLocation, "textBoxLocation");
            this.textBoxLocation.Name = "textBoxLocation";
            // 
            // textBoxIntellectualGenre
            // 
            resources.ApplyResources(this.textBoxIntellectualGenre, "textBoxIntellectualGenre");
            this.textBoxIntellectualGenre.Name = "textBoxIntellectualGenre";
            // 
            // labelCountryCode
            // 
            resources.ApplyResources(this.labelCountryCode, "labelCountryCode");
            this.labelCountryCode.Name = "labelCountryCode";
            // 
            // labelSubjectCode
            // 
            resources.ApplyResources(this.labelSubjectCode, "labelSubjectCode");
            this.labelSubjectCode.Name = "labelSubjectCode";
            // 
            // textBoxState
            // 
            resources.ApplyResources(this.textBoxState, "textBoxState");
            this.textBoxState.Name = "textBoxState";
            // 
            // labelCountry
            // 
            resources.ApplyResources(this.labelCountry, "labelCountry");
            this.labelCountry.Name = "labelCountry";
            // 
            // textBoxSubjectCode
            // 
            resources.ApplyResources(this.textBoxSubjectCode, "textBoxSubjectCode");
            this.textBoxSubjectCode.Name = "textBoxSubjectCode";
            // 
            // textBoxCountry
            // 
            resources.ApplyResources(this.textBoxCountry, "textBoxCountry");
            this.textBoxCountry.Name = "textBoxCountry";
            // 
            // textBoxCountryCode
            // 
            resources.ApplyResources(this.textBoxCountryCode, "textBoxCountryCode");
            this.textBoxCountryCode.Name = "textBoxCountryCode";
            // 
            // groupBoxContactInfo
            // 
            resources.ApplyResources(this.groupBoxContactInfo, "groupBoxContactInfo");
            this.groupBoxContactInfo.Controls.Add(this.textBoxCiAdrExtadr);
            this.groupBoxContactInfo.Controls.Add(this.labelCiAdrExtadr);
            this.groupBoxContactInfo.Controls.Add(this.labelCiAdrCity);
            this.groupBoxContactInfo.Controls.Add(this.textBoxCiAdrCity);
            this.groupBoxContactInfo.Controls.Add(this.textBoxCiUrlWork);
            this.groupBoxContactInfo.Controls.Add(this.labelCiUrlWork);
            this.groupBoxContactInfo.Controls.Add(this.textBoxCiAdrRegion);
            this.groupBoxContactInfo.Controls.Add(this.labelCiTelWork);
            this.groupBoxContactInfo.Controls.Add(this.textBoxCiTelWork);
            this.groupBoxContactInfo.Controls.Add(this.textBoxCiAdrPcode);
            this.groupBoxContactInfo.Controls.Add(this.labelCiEmailWork);
            this.groupBoxContactInfo.Controls.Add(this.IPTC_labelCiAdrCtry);
            this.groupBoxContactInfo.Controls.Add(this.textBoxCiEmailWork);
            this.groupBoxContactInfo.Controls.Add(this.labelCiAdrPcode);
            this.groupBoxContactInfo.Controls.Add(this.textBoxCiAdrCtry);
            this.groupBoxContactInfo.Controls.Add(this.labelCiAdrRegion);
            this.groupBoxContactInfo.Name = "groupBoxContactInfo";
            this.groupBoxContactInfo.TabStop = false;
            // 
            // textBoxCiAdrExtadr
            // 
            resources.ApplyResources(this.textBoxCiAdrExtadr, "textBoxCiAdrExtadr");
            this.textBoxCiAdrExtadr.Name = "textBoxCiAdrExtadr";
            // 
            // labelCiAdrExtadr
            // 
            resources.ApplyResources(this.labelCiAdrExtadr, "labelCiAdrExtadr");
            this.labelCiAdrExtadr.Name = "labelCiAdrExtadr";
            // 
            // labelCiAdrCity
            // 
            resources.ApplyResources(this.labelCiAdrCity, "labelCiAdrCity");
            this.labelCiAdrCity.Name = "labelCiAdrCity";
            // 
            // textBoxCiAdrCity
            // 
            resources.ApplyResources(this.textBoxCiAdrCity, "textBoxCiAdrCity");
            this.textBoxCiAdrCity.Name = "textBoxCiAdrCity";
            // 
            // textBoxCiUrlWork
            // 
            resources.ApplyResources(this.textBoxCiUrlWork, "textBoxCiUrlWork");
            this.textBoxCiUrlWork.Name = "textBoxCiUrlWork";
            // 
            // labelCiUrlWork
            // 
            resources.ApplyResources(this.labelCiUrlWork, "labelCiUrlWork");
            this.labelCiUrlWork.Name = "labelCiUrlWork";
            // 
            // textBoxCiAdrRegion
            // 
            resources.ApplyResources(this.textBoxCiAdrRegion, "textBoxCiAdrRegion");
            this.textBoxCiAdrRegion.Name = "textBoxCiAdrRegion";
            // 
            // labelCiTelWork
            // 
            resources.ApplyResources(this.labelCiTelWork, "labelCiTelWork");
            this.labelCiTelWork.Name = "labelCiTelWork";
            // 
            // textBoxCiTelWork
            // 
            resources.ApplyResources(this.textBoxCiTelWork, "textBoxCiTelWork");
            this.textBoxCiTelWork.Name = "textBoxCiTelWork";
            // 
            // textBoxCiAdrPcode
            // 
            resources.ApplyResources(this.textBoxCiAdrPcode, "textBoxCiAdrPcode");
            this.textBoxCiAdrPcode.Name = "textBoxCiAdrPcode";
            // 
            // labelCiEmailWork
            // 
            resources.ApplyResources(this.labelCiEmailWork, "labelCiEmailWork");
            this.labelCiEmailWork.Name = "labelCiEmailWork";
            // 
            // IPTC_labelCiAdrCtry
            // 
            resources.ApplyResources(this.IPTC_labelCiAdrCtry, "IPTC_labelCiAdrCtry");
            this.IPTC_labelCiAdrCtry.Name = "IPTC_labelCiAdrCtry";
            // 
            // textBoxCiEmailWork
            // 
            resources.ApplyResources(this.textBoxCiEmailWork, "textBoxCiEmailWork");
            this.textBoxCiEmailWork.Name = "textBoxCiEmailWork";
            // 
            // labelCiAdrPcode
            // 
            resources.ApplyResources(this.labelCiAdrPcode, "labelCiAdrPcode");
            this.labelCiAdrPcode.Name = "labelCiAdrPcode";
            // 
            // textBoxCiAdrCtry
            // 
            resources.ApplyResources(this.textBoxCiAdrCtry, "textBoxCiAdrCtry");
            this.textBoxCiAdrCtry.Name = "textBoxCiAdrCtry";
            // 
            // labelCiAdrRegion
            // 
            resources.ApplyResources(this.labelCiAdrRegion, "labelCiAdrRegion");
            this.labelCiAdrRegion.Name = "labelCiAdrRegion";
            // 
            // groupBoxStatus
            // 
            resources.ApplyResources(this.groupBoxStatus, "groupBoxStatus");
            this.groupBoxStatus.Controls.Add(this.labelTitle);
            this.groupBoxStatus.Controls.Add(this.textBoxTitle);
            this.groupBoxStatus.Controls.Add(this.labelTransmissionReference);
            this.groupBoxStatus.Controls.Add(this.comboBoxUrgency);
            this.groupBoxStatus.Controls.Add(this.textBoxTransmissionReference);
            this.groupBoxStatus.Controls.Add(this.labelInstructions);
            this.groupBoxStatus.Controls.Add(this.textBoxInstructions);
            this.groupBoxStatus.Controls.Add(this.labelCategory);
            this.groupBoxStatus.Controls.Add(this.textBoxCategory);
            this.groupBoxStatus.Controls.Add(this.labelSupplementalCategories);
            this.groupBoxStatus.Controls.Add(this.textBoxSupplementalCategories);
            this.groupBoxStatus.Controls.Add(this.labelUrgency);
            this.groupBoxStatus.Name = "groupBoxStatus";
            this.groupBoxStatus.TabStop = false;
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.Name = "labelTitle";
            // 
            // textBoxTitle
            // 
            resources.ApplyResources(this.textBoxTitle, "textBoxTitle");
            this.textBoxTitle.Name = "textBoxTitle";
            // 
            // labelTransmissionReference
            // 
            resources.ApplyResources(this.labelTransmissionReference, "labelTransmissionReference");
            this.labelTransmissionReference.Name = "labelTransmissionReference";
            // 
            // comboBoxUrgency
            // 
            resources.ApplyResources(this.comboBoxUrgency, "comboBoxUrgency");
            this.comboBoxUrgency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUrgency.FormattingEnabled = true;
            this.comboBoxUrgency.Items.AddRange(new object[] {
            resources.GetString("comboBoxUrgency.Items"),
            resources.GetString("comboBoxUrgency.Items1"),
            resources.GetString("comboBoxUrgency.Items2"),
            resources.GetString("comboBoxUrgency.Items3"),
            resources.GetString("comboBoxUrgency.Items4"),
            resources.GetString("comboBoxUrgency.Items5"),
            resources.GetString("comboBoxUrgency.Items6"),
            resources.GetString("comboBoxUrgency.Items7"),
            resources.GetString("comboBoxUrgency.Items8")});
            this.comboBoxUrgency.Name = "comboBoxUrgency";
            // 
            // textBoxTransmissionReference
            // 
            resources.ApplyResources(this.textBoxTransmissionReference, "textBoxTransmissionReference");
            this.textBoxTransmissionReference.Name = "textBoxTransmissionReference";
            // 
            // labelInstructions
            // 
            resources.ApplyResources(this.labelInstructions, "labelInstructions");
            this.labelInstructions.Name = "labelInstructions";
            // 
            // textBoxInstructions
            // 
            resources.ApplyResources(this.textBoxInstructions, "textBoxInstructions");
            this.textBoxInstructions.Name = "textBoxInstructions";
            // 
            // labelCategory
            // 
            resources.ApplyResources(this.labelCategory, "labelCategory");
            this.labelCategory.Name = "labelCategory";
            // 
            // textBoxCategory
            // 
            resources.ApplyResources(this.textBoxCategory, "textBoxCategory");
            this.textBoxCategory.Name = "textBoxCategory";
            // 
            // labelSupplementalCategories
            // 
            resources.ApplyResources(this.labelSupplementalCategories, "labelSupplementalCategories");
            this.labelSupplementalCategories.Name = "labelSupplementalCategories";
            // 
            // textBoxSupplementalCategories
            // 
            resources.ApplyResources(this.textBoxSupplementalCategories, "textBoxSupplementalCategories");
            this.textBoxSupplementalCategories.Name = "textBoxSupplementalCategories";
            // 
            // labelUrgency
            // 
            resources.ApplyResources(this.labelUrgency, "labelUrgency");
            this.labelUrgency.Name = "labelUrgency";
            // 
            // groupBoxImageRights
            // 
            resources.ApplyResources(this.groupBoxImageRights, "groupBoxImageRights");
            this.groupBoxImageRights.Controls.Add(this.labelCreator);
            this.groupBoxImageRights.Controls.Add(this.textBoxCreator);
            this.groupBoxImageRights.Controls.Add(this.labelAuthorsPosition);
            this.groupBoxImageRights.Controls.Add(this.textBoxAuthorsPosition);
            this.groupBoxImageRights.Controls.Add(this.labelRights);
            this.groupBoxImageRights.Controls.Add(this.textBoxRights);
            this.groupBoxImageRights.Controls.Add(this.labelCredit);
            this.groupBoxImageRights.Controls.Add(this.labelUsageTerms);
            this.groupBoxImageRights.Controls.Add(this.textBoxCredit);
            this.groupBoxImageRights.Controls.Add(this.labelSource);
            this.groupBoxImageRights.Controls.Add(this.labelWebStatement);
            this.groupBoxImageRights.Controls.Add(this.textBoxSource);
            this.groupBoxImageRights.Controls.Add(this.textBoxUsageTerms);
            this.groupBoxImageRights.Controls.Add(this.textBoxWebStatement);
            this.groupBoxImageRights.Name = "groupBoxImageRights";
            this.groupBoxImageRights.TabStop = false;
            // 
            // labelCreator
            // 
            resources.ApplyResources(this.labelCreator, "labelCreator");
            this.labelCreator.Name = "labelCreator";
            // 
            // textBoxCreator
            // 
            resources.ApplyResources(this.textBoxCreator, "textBoxCreator");
            this.textBoxCreator.Name = "textBoxCreator";
            // 
            // labelAuthorsPosition
            // 
            resources.ApplyResources(this.labelAuthorsPosition, "labelAuthorsPosition");
            this.labelAuthorsPosition.Name = "labelAuthorsPosition";
            // 
            // textBoxAuthorsPosition
            // 
            resources.ApplyResources(this.textBoxAuthorsPosition, "textBoxAuthorsPosition");
            this.textBoxAuthorsPosition.Name = "textBoxAuthorsPosition";
            // 
            // labelRights
            // 
            resources.ApplyResources(this.labelRights, "labelRights");
            this.labelRights.Name = "labelRights";
            // 
            // textBoxRights
            // 
            resources.ApplyResources(this.textBoxRights, "textBoxRights");
            this.textBoxRights.Name = "textBoxRights";
            // 
            // labelCredit
            // 
            resources.ApplyResources(this.labelCredit, "labelCredit");
            this.labelCredit.Name = "labelCredit";
            // 
            // labelUsageTerms
            // 
            resources.ApplyResources(this.labelUsageTerms, "labelUsageTerms");
            this.labelUsageTerms.Name = "labelUsageTerms";
            // 
            // textBoxCredit
            // 
            resources.ApplyResources(this.textBoxCredit, "textBoxCredit");
            this.textBoxCredit.Name = "textBoxCredit";
            // 
            // labelSource
            // 
            resources.ApplyResources(this.labelSource, "labelSource");
            this.labelSource.Name = "labelSource";
            // 
            // labelWebStatement
            // 
            resources.ApplyResources(this.labelWebStatement, "labelWebStatement");
            this.labelWebStatement.Name = "labelWebStatement";
            // 
            // textBoxSource
            // 
            resources.ApplyResources(this.textBoxSource, "textBoxSource");
            this.textBoxSource.Name = "textBoxSource";
            // 
            // textBoxUsageTerms
            // 
            resources.ApplyResources(this.textBoxUsageTerms, "textBoxUsageTerms");
            this.textBoxUsageTerms.Name = "textBoxUsageTerms";
            // 
            // textBoxWebStatement
            // 
            resources.ApplyResources(this.textBoxWebStatement, "textBoxWebStatement");
            this.textBoxWebStatement.Name = "textBoxWebStatement";
            // 
            // groupBoxImageContent
            // 
            resources.ApplyResources(this.groupBoxImageContent, "groupBoxImageContent");
            this.groupBoxImageContent.Controls.Add(this.labelDescription);
            this.groupBoxImageContent.Controls.Add(this.labelCaptionWriter);
            this.groupBoxImageContent.Controls.Add(this.textBoxDescription);
            this.groupBoxImageContent.Controls.Add(this.textBoxCaptionWriter);
            this.groupBoxImageContent.Controls.Add(this.labelHeadline);
            this.groupBoxImageContent.Controls.Add(this.textBoxHeadline);
            this.groupBoxImageContent.Controls.Add(this.labelSubject);
            this.groupBoxImageContent.Controls.Add(this.textBoxSubject);
            this.groupBoxImageContent.Controls.Add(this.labelPersonInImage);
            this.groupBoxImageContent.Controls.Add(this.textBoxPersonInImage);
            this.groupBoxImageContent.Controls.Add(this.labelOrganisationInImageName);
            this.groupBoxImageContent.Controls.Add(this.textBoxOrganisationInImageName);
            this.groupBoxImageContent.Controls.Add(this.labelOrganisationInImageCode);
            this.groupBoxImageContent.Controls.Add(this.textBoxOrganisationInImageCode);
            this.groupBoxImageContent.Controls.Add(this.labelScene);
            this.groupBoxImageContent.Controls.Add(this.textBoxScene);
            this.groupBoxImageContent.Name = "groupBoxImageContent";
            this.groupBoxImageContent.TabStop = false;
            // 
            // labelDescription
            // 
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.Name = "labelDescription";
            // 
            // labelCaptionWriter
            // 
            resources.ApplyResources(this.labelCaptionWriter, "labelCaptionWriter");
            this.labelCaptionWriter.Name = "labelCaptionWriter";
            // 
            // textBoxDescription
            // 
            resources.ApplyResources(this.textBoxDescription, "textBoxDescription");
            this.textBoxDescription.Name = "textBoxDescription";
            // 
            // textBoxCaptionWriter
            // 
            resources.ApplyResources(this.textBoxCaptionWriter, "textBoxCaptionWriter");
            this.textBoxCaptionWriter.Name = "textBoxCaptionWriter";
            // 
            // labelHeadline
            // 
            resources.ApplyResources(this.labelHeadline, "labelHeadline");
            this.labelHeadline.Name = "labelHeadline";
            // 
            // textBoxHeadline
            // 
            resources.ApplyResources(this.textBoxHeadline, "textBoxHeadline");
            this.textBoxHeadline.Name = "textBoxHeadline";
            // 
            // labelSubject
            // 
            resources.ApplyResources(this.labelSubject, "labelSubject");
            this.labelSubject.Name = "labelSubject";
            // 
            // textBoxSubject
            // 
            resources.ApplyResources(this.textBoxSubject, "textBoxSubject");
            this.textBoxSubject.Name = "textBoxSubject";
            // 
            // labelPersonInImage
            // 
            resources.ApplyResources(this.labelPersonInImage, "labelPersonInImage");
            this.labelPersonInImage.Name = "labelPersonInImage";
            // 
            // textBoxPersonInImage
            // 
            resources.ApplyResources(this.textBoxPersonInImage, "textBoxPersonInImage");
            this.textBoxPersonInImage.Name = "textBoxPersonInImage";
            // 
            // labelOrganisationInImageName
            // 
            resources.ApplyResources(this.labelOrganisationInImageName, "labelOrganisationInImageName");
            this.labelOrganisationInImageName.Name = "labelOrganisationInImageName";
            // 
            // textBoxOrganisationInImageName
            // 
            resources.ApplyResources(this.textBoxOrganisationInImageName, "textBoxOrganisationInImageName");
            this.textBoxOrganisationInImageName.Name = "textBoxOrganisationInImageName";
            // 
            // labelOrganisationInImageCode
            // 
            resources.ApplyResources(this.labelOrganisationInImageCode, "labelOrganisationInImageCode");
            this.labelOrganisationInImageCode.Name = "labelOrganisationInImageCode";
            // 
            // textBoxOrganisationInImageCode
            // 
            resources.ApplyResources(this.textBoxOrganisationInImageCode, "textBoxOrganisationInImageCode");
            this.textBoxOrganisationInImageCode.Name = "textBoxOrganisationInImageCode";
            // 
            // labelScene
            // 
            resources.ApplyResources(this.labelScene, "labelScene");
            this.labelScene.Name = "labelScene";
            // 
            // textBoxScene
            // 
            resources.ApplyResources(this.textBoxScene, "textBoxScene");
            this.textBoxScene.Name = "textBoxScene";
            // 
            // buttonLoad
            // 
            resources.ApplyResources(this.buttonLoad, "buttonLoad");
            this.buttonLoad.Name = "buttonLoad";
            this.buttonLoad.UseVisualStyleBackColor = true;
            this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
            // 
            // buttonSave
            // 
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // saveFileDialog1
            // 
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // IPTCSettingDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonLoad);
            this.Controls.Add(this.panel1);
            this.Name = "IPTCSettingDlg";
            this.ShowIcon = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.IPTCSettingDlg_FormClosed);
            this.Load += new System.EventHandler(this.IPTCSettingDlg_Load);
            this.panel1.ResumeLayout(false);
            this.groupBoxModels.ResumeLayout(false);
            this.groupBoxModels.PerformLayout();
            this.groupBoxEventandLocation.ResumeLayout(false);
            this.groupBoxEventandLocation.PerformLayout();
            this.groupBoxContactInfo.ResumeLayout(false);
            this.groupBoxContactInfo.PerformLayout();
            this.groupBoxStatus.ResumeLayout(false);
            this.groupBoxStatus.PerformLayout();
            this.groupBoxImageRights.ResumeLayout(false);
            this.groupBoxImageRights.PerformLayout();
            this.groupBoxImageContent.ResumeLayout(false);
            this.groupBoxImageContent.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
