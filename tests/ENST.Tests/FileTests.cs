/*
 * Drives the app through its buttons to check setting sets on disk. It saves a set to a file and
 * opens it back, and checks that clearing app data empties the stores and deletes SettingData.bin.
 * It also checks that a save to a full device is not reported as written.
 */
using Xunit;

namespace ENST.Tests;

[Collection("enst")]
public class FileTests(Enst enst)
{
    [Fact]
    public async Task NifFileSavedAndOpened()
    {
        await enst.NewSet("Nif");
        string file = Path.Combine(enst.SaveFolder, NifFileManager.DefaultNifFileName);
        await enst.Click("TopFile_Button_Save_NWST_File");
        await enst.Until(() => enst.Alerts.Last().EndsWith("COMMON_Msg_Success"));   // the file is written and read after the click returns
        // The saved file is the selected set's Binary plus 24 more bytes, so a 100-byte Binary
        // gives a 124-byte file.
        Assert.Equal(24 + DataManager.Instance.SettingDataStore.SelectedData!.Binary.Length, new FileInfo(file).Length);

        // Opening it while the same set is there adds nothing; after deleting the set it comes back.
        enst.Host.PickFile = o => file;
        // PickFile answers the open dialog with the path that was just saved.
        await enst.Click("TopFile_Button_Open_NWST_File");
        await enst.Until(() => enst.Alerts.Last().EndsWith("TopFile_Msg_AlreadyRegisterd"));
        await enst.Click("COMMON_Button_DeleteSetting");
        await enst.Click("TopFile_Button_Open_NWST_File");
        await enst.Until(() => enst.Alerts.Last().EndsWith("COMMON_Msg_Success"));
        SettingData opened = DataManager.Instance.SettingDataStore.SelectedData!;
        Assert.Equal(("Nif", "Nif-ftp", file), (opened.Name, opened.NifData.Data.Nset.ActsBox.Single().Anme, opened.Path));
    }

    [Fact]
    public async Task ClearDataRemovesSetsAndFiles()
    {
        await enst.NewSet("Gone");
        // The restart is what puts SettingData.bin on disk before it is checked.
        await enst.Restart();
        string folder = Path.Combine(enst.Root, @"config\Selnevel_Inc_IC\EU\ENST\");
        Assert.True(File.Exists(folder + "SettingData.bin"));

        await enst.Click("TopAppSetting_Button_DeleteSetting");
        Assert.Empty(DataManager.Instance.SettingDataStore.DataList);
        Assert.Empty(DataManager.Instance.NwstBoxDataStore.DataList);
        Assert.False(File.Exists(folder + "SettingData.bin"));
        Assert.True(enst.Named<Button>("ClearData").IsEnabled);
    }

    [Fact]
    public async Task SettingFileOnAFullDiskIsNotReportedSaved()
    {
        await enst.NewSet("Full");
        // Writes to /dev/full fail for lack of space, so SaveToFile has to return -1 here instead
        // of reporting success.
        Assert.Equal(-1, DataManager.Instance.SettingDataStore.SelectedData!.SaveToFile("/dev/full"));
    }
}
