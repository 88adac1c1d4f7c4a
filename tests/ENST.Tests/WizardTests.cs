/*
 * Walks the two-step wizard, first an FTP acts entry and then a connection, names the resulting
 * set and saves it, then checks that the stored set holds exactly those two entries. STEP_LABEL is
 * checked between steps to show the wizard has moved on.
 */
using Xunit;

namespace ENST.Tests;

[Collection("enst")]
public class WizardTests(Enst enst)
{
    [Fact]
    public async Task WizardMakesASetStepByStep()
    {
        await enst.Click("TopNetworkSetting_Button_Wizard");
        Assert.Equal("Wizard_Label_Step (1 / 2)", enst.Named<Label>("STEP_LABEL").Text);
        await enst.Click("COMMON_Button_Create_New");
        await enst.Type("ActsName_Entry", "W-ftp");
        await enst.Type("FTPServerName_Entry", "ftp.example.org");
        await enst.Type("FTPFolderPath_Entry", "/in");
        await enst.Click("COMMON_Button_Save");

        Assert.Equal("Wizard_Label_Step (2 / 2)", enst.Named<Label>("STEP_LABEL").Text);
        await enst.Click("COMMON_Button_Create_New");
        await enst.Type("NwstName_Entry", "W-net");
        await enst.Click("COMMON_Button_Save");

        // After the last step the label shows the completion text instead of a step count.
        Assert.Equal("Wizard_Label_Step Wizard_Label_Complete", enst.Named<Label>("STEP_LABEL").Text);
        await enst.Type("NSET_Name_Entry", "Wizard");
        await enst.Click("COMMON_Btn_SaveAndExit");

        Assert.IsType<Top.TopMainPage>(enst.Page);
        NsetBox nset = DataManager.Instance.SettingDataStore.DataList.Single(d => d.Name == "Wizard").NifData.Data.Nset;
        Assert.Equal(("W-ftp", "/in", "W-net"), (nset.ActsBox.Single().Anme, nset.ActsBox.Single().CurrentActsModeContainer.Ftfs.Ftfp, nset.NwstBox.Single().Nmme));
    }
}
