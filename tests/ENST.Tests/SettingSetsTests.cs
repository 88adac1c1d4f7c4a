using Xunit;

namespace ENST.Tests;

[Collection("enst")]
public class SettingSetsTests(Enst enst)
{
    static SettingData? Set(string name) => DataManager.Instance.SettingDataStore.DataList.SingleOrDefault(d => d.Name == name);

    [Fact]
    public async Task CreateEditDeleteSetsKeptAcrossRuns()
    {
        await enst.NewSet("Field");
        await enst.NewSet("Studio");
        Assert.IsType<Top.TopMainPage>(enst.Page);
        Assert.Equal("Studio-net", Set("Studio")!.NifData.Data.Nset.NwstBox.Single().Nmme);

        // Edit the selected set, the newest: rename it.
        await enst.Click("TopNetworkSetting_Button_EditNWST");
        await enst.Type("NSET_Name_Entry", "Studio2");
        await enst.Click("COMMON_Button_Save");
        Assert.NotNull(Set("Studio2"));

        // Delete the selected set after confirming.
        await enst.Click("COMMON_Button_DeleteSetting");
        Assert.Null(Set("Studio2"));

        // The sets are kept, encrypted, in the app's data files and come back on the next run.
        await enst.Restart();
        string data = Path.Combine(enst.Root, @"config\Selnevel_Inc_IC\EU\ENST\SettingData.bin");
        Assert.DoesNotContain("Field", File.ReadAllText(data));
        Assert.Equal("Field-ftp", Set("Field")!.NifData.Data.Nset.ActsBox.Single().Anme);
    }

    [Fact]
    public async Task EntriesKeptWhenSettingsFileIsMissing()
    {
        await enst.NewSet("Kept");
        await enst.Host.CloseAsync();
        File.Delete(Path.Combine(enst.Root, @"config\Selnevel_Inc_IC\EU\ENST\SettingData.bin"));
        DataManager.Instance.SettingDataStore.DataList.Clear();
        DataManager.Instance.NwstBoxDataStore.DataList.Clear();
        DataManager.Instance.ActsBoxDataStore.DataList.Clear();

        // The connection and function entries still load, and so are saved again on exit.
        await enst.Restart(false);
        Assert.Contains(DataManager.Instance.NwstBoxDataStore.DataList, n => n.Nmme == "Kept-net");
        Assert.Contains(DataManager.Instance.ActsBoxDataStore.DataList, a => a.Anme == "Kept-ftp");
    }
}
