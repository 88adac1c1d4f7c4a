/*
 * Checks that the editor pages reject bad input, that FtfsBox limits the port, and that a setting
 * set survives conversion to NIF bytes and back. The static using brings in the NIFParseWrap enums
 * used to set and compare the interface and mode values.
 */
using static DotnetEdsNIFParse.NIFParseWrap;
using Xunit;

namespace ENST.Tests;

[Collection("enst")]
public class RuleTests(Enst enst)
{
    [Fact]
    public async Task EditPagesRefuseInvalidInput()
    {
        await enst.Click("COMMON_Button_Create_New");
        await enst.Click("COMMON_Button_Create_New", "NetworkSettingNwstSettingView");
        await enst.Type("NwstName_Entry", "Rules");
        await enst.Choose("NwstSetting_Picker_Choise_NWInterface_InWireless");
        await enst.Click("COMMON_Button_Edit", "WirelessSettingForm");
        await enst.Type("SSID_Entry", "Office");

        // An AES key must be exactly 8 characters long.
        await enst.Type("Pass_Entry", "abc1234");
        await enst.Click("COMMON_Button_Save");
        Assert.EndsWith("COMMON_Msg_CannotSaveMsg", enst.Alerts.Last());
        // A rejected save keeps the user on the wireless page.
        Assert.IsType<WirelessLANSetting.WirelessLANSettingMainPage>(enst.Page);
        await enst.Click("COMMON_Button_Cancel");

        // A manual address has to be an IPv4 address.
        await enst.Choose("NwstSetting_Picker_Choise_NWInterface_Ether");
        await enst.Click("COMMON_Button_Edit", "TCPIPSettingForm");
        await enst.Choose("COMMON_Picker_Choise_Manual");
        // 300 is above 255, so the last part is not a valid IPv4 octet.
        await enst.Type("Ipv4Adr_Entry", "192.0.2.300");
        await enst.Click("COMMON_Button_Save");
        Assert.IsType<TCPIPSetting.TCPIPSettingMainPage>(enst.Page);
        Assert.Equal("COMMON_Msg_Invalid_Input", enst.Find<Label>(l => l.Text == "COMMON_Msg_Invalid_Input").Text);
        await enst.Click("COMMON_Button_Cancel");
        await enst.Click("COMMON_Button_Cancel");
        await enst.Click("COMMON_Button_Cancel");
    }

    [Fact]
    public void FtpPortOutsideRangeIsStoredAsZero()
    {
        // 2121 lies inside the port range and is kept as given.
        var box = new FtfsBox { Ftsp = "2121" };
        Assert.Equal("2121", box.Ftsp);
        // 70000 is above 65535, the largest TCP port, so the setter stores "0" instead.
        box.Ftsp = "70000";
        Assert.Equal("0", box.Ftsp);
    }

    [Fact]
    public async Task SettingSetRoundTripsThroughNifBytes()
    {
        SettingData copy = null!, set = null!;
        // The set is built and serialized inside Host.RunAsync; the assertions run only after it
        // has completed.
        await enst.Host.RunAsync(() =>
        {
            set = new SettingData { Name = "RoundTrip" };
            var nwst = new NwstBox { Nmme = "Air", Nmtd = NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_BUILT_IN_WIRELESS };
            nwst.Wset.SSID = "Office";
            nwst.Ipv4.Ipad = NetworkCommonUtil.ConvertIPv4StrToByte("192.0.2.7");
            var acts = new ActsBox { Anme = "Up" };
            acts.CurrentActsModeContainer.Ftfs.Ftfp = "/in";
            var nset = set.NifData.Data.Nset;
            nset.SetNwst(nwst, 0);
            nset.SetActs(acts, 0);
            // Nwnm and Acnm are set to 1 to match the single entry placed at index 0 of each list.
            nset.Nwnm = 1;
            nset.Acnm = 1;
            // Rebuilds a second set purely from the first one's Binary, so any field compared
            // below has passed through the bytes.
            copy = new SettingData(set.Binary);
        });
        Assert.True(copy.isValidData);
        NsetBox back = copy.NifData.Data.Nset;
        Assert.Equal(("RoundTrip", "Air", "Office", "192.0.2.7"), (copy.Name, back.NwstBox[0].Nmme, back.NwstBox[0].Wset.SSID, NetworkCommonUtil.ConvertIPv4ByteToStr(back.NwstBox[0].Ipv4.Ipad)));
        // Mode was never set on the ActsBox, so FTP is the value it holds by default.
        Assert.Equal(("Up", NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_FTP, "/in"), (back.ActsBox[0].Anme, back.ActsBox[0].Mode, back.ActsBox[0].CurrentActsModeContainer.Ftfs.Ftfp));
        Assert.Equal(set.NifData.DescriptionData, copy.NifData.DescriptionData);
    }
}
