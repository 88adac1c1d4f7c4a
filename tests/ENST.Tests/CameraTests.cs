/*
 * Drives the tool's camera screens through the shared enst fixture against a simulated camera
 * whose slots are files wft{n}.nif in the folder named by EOS_CAMERA_DIR. One test writes a set
 * into a slot, reads it back and deletes it, checking the files on disk at each step. The other
 * test opens the MAC address dialog and copies an address.
 */
using Xunit;

namespace ENST.Tests;

[Collection("enst")]
public class CameraTests(Enst enst)
{
    /// <summary>
    /// Builds the path of slot n's file; the ! only silences the null warning, so if EOS_CAMERA_DIR
    /// is unset Path.Combine receives null.
    /// </summary>
    string Slot(int n) => Path.Combine(Environment.GetEnvironmentVariable("EOS_CAMERA_DIR")!, $"wft{n}.nif");

    [Fact]
    public async Task DetectedCameraSlotsWrittenReadAndDeleted()
    {
        // Single() fails unless the picker lists exactly one camera, so this also proves detection
        // found only the simulated one.
        Assert.Equal("Simulated USB camera <Not Official Name>", enst.Find<Picker>(p => p.StyleId == "SettingNamePicker" && p.SelectedItem != null && p.Parent is StackLayout { Orientation: StackOrientation.Vertical }).GetItemsAsArray().Single());
        await enst.NewSet("Cam");

        // Write the selected set into the camera's second slot.
        await enst.Click("TopCamera_Button_Write_Data_To_Camera");
        // Picker indexes are zero-based while slots start at one, so Pick(1) targets the second
        // entry, which Slot(2) and "SET2" below confirm.
        await enst.Pick(1);
        await enst.Click("CameraWftDatas_Msg_Write");
        Assert.EndsWith("CameraWftDatas_Msg_Success", enst.Alerts.Last());
        Assert.True(File.Exists(Slot(2)));

        // Read it back: the slot now shows the set, and reading makes it the selected set again.
        await enst.Click("TopCamera_Button_Read_Data_From_Camera");
        Assert.StartsWith("   SET2 : ActsEdit_Picker_Choise_FTP, Cam, ", enst.Find<ListView>(l => true).ItemsSource.Cast<WftDispData>().ElementAt(1).Description);
        await enst.Pick(1);
        await enst.Click("CameraWftDatas_Msg_Read");
        // The acts entry read back is named from the set name plus "-ftp", the same entry NewSet
        // made in FileTests.
        Assert.Equal("Cam-ftp", DataManager.Instance.SettingDataStore.SelectedData!.NifData.Data.Nset.ActsBox.Single().Anme);

        // Delete the slot.
        await enst.Click("COMMON_Button_DeleteSetting", "TopCameraViewInastance");
        await enst.Pick(1);
        await enst.Click("COMMON_Button_Delete");
        // Deleting removes the slot's file rather than emptying it.
        Assert.False(File.Exists(Slot(2)));
        Assert.IsType<Top.TopMainPage>(enst.Page);
    }

    [Fact]
    public async Task MacAddressesShownAndCopied()
    {
        await enst.Click("COMMON_Label_MacAddress");
        Assert.Equal("02:00:5E:10:00:01", enst.Named<Label>("WifiMacAddressValue").Text);
        Assert.Equal("02:00:5E:10:00:03", enst.Named<Label>("EthernetMacAddressValue").Text);
        await enst.Click("COMMON_Button_Copy");
        // Copy puts only the Wi-Fi address on the clipboard, not the Ethernet one.
        Assert.Equal("02:00:5E:10:00:01", await enst.Clipboard());
        await enst.Click("COMMON_Button_Close");
        Assert.IsType<Top.TopMainPage>(enst.Page);
    }
}
