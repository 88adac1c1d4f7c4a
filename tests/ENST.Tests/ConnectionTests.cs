/*
 * Builds one wired and one wireless connection entry through the editor pages, then reads the
 * stored NwstBox records back from DataManager. The wireless path also records which SSIDs the
 * search offered, using an action sheet handler that always answers with the first button.
 */
using Xunit;

namespace ENST.Tests;

[Collection("enst")]
public class ConnectionTests(Enst enst)
{
    [Fact]
    public async Task WiredAndWirelessConnectionEntries()
    {
        await enst.Click("COMMON_Button_Create_New");
        await enst.NewWiredConnection("Wired", "192.0.2.10");
        // Ipad is stored as bytes, so it is turned back into dotted text to compare.
        Assert.Equal("192.0.2.10", NetworkCommonUtil.ConvertIPv4ByteToStr(Connection("Wired").Ipv4.Ipad));

        // A wireless one: the SSID search lists the networks in reach, strongest first.
        string[]? offered = null;
        // The assignment inside the index records every offered button before returning the first
        // one, which is the answer the search takes.
        enst.Host.ActionSheet = a => (offered = a.Buttons.ToArray())[0];
        await enst.Click("COMMON_Button_Create_New", "NetworkSettingNwstSettingView");
        await enst.Type("NwstName_Entry", "Wireless");
        await enst.Choose("NwstSetting_Picker_Choise_NWInterface_InWireless");
        await enst.Click("COMMON_Button_Edit", "WirelessSettingForm");
        await enst.Click("WirelessLANSetting_Button_Search");
        // The search fills SSID_Entry with the chosen network; typing its own text back enters
        // that value through the same path as a typed one.
        await enst.Type("SSID_Entry", enst.Named<Entry>("SSID_Entry").Text);
        await enst.Type("Pass_Entry", "abcd1234");
        await enst.Click("COMMON_Button_Save");
        await enst.Click("COMMON_Button_Save");
        await enst.Click("COMMON_Button_Cancel");

        Assert.Equal(new[] { "Office", "Lab" }, offered);
        Assert.Equal("Office", Connection("Wireless").Wset.SSID);
        Assert.Equal("abcd1234", Connection("Wireless").Wset.Wnab.Ekey);
    }

    /// <summary>
    /// Single throws if no entry or more than one has that name, so names must be unique across
    /// tests sharing the fixture.
    /// </summary>
    static NwstBox Connection(string name) => DataManager.Instance.NwstBoxDataStore.DataList.Single(n => n.Nmme == name);
}
