namespace ENST.Tests;

/// <summary>What a user does to make the entries a setting set needs.</summary>
public static class Steps
{
    /// <summary>From the network setting page: a wired connection entry with a manual address.</summary>
    public static async Task NewWiredConnection(this Enst enst, string name, string address)
    {
        await enst.Click("COMMON_Button_Create_New", "NetworkSettingNwstSettingView");
        await enst.Type("NwstName_Entry", name);
        await enst.Click("COMMON_Button_Edit", "TCPIPSettingForm");
        await enst.Choose("COMMON_Picker_Choise_Manual");
        await enst.Type("Ipv4Adr_Entry", address);
        await enst.Click("COMMON_Button_Save");
        await enst.Click("COMMON_Button_Save");
    }

    /// <summary>From the network setting page: an FTP function entry sending to this server.</summary>
    public static async Task NewFtpFunction(this Enst enst, string name, string server)
    {
        await enst.Click("COMMON_Button_Create_New", "NetworkSettingActsSettingView");
        await enst.Type("ActsName_Entry", name);
        await enst.Type("FTPServerName_Entry", server);
        await enst.Type("FTPFolderPath_Entry", "/");
        await enst.Click("COMMON_Button_Save");
    }

    /// <summary>From the top page: a setting set with a new wired connection and FTP function.</summary>
    public static async Task NewSet(this Enst enst, string name)
    {
        await enst.Click("COMMON_Button_Create_New");
        await enst.Type("NSET_Name_Entry", name);
        await enst.NewWiredConnection(name + "-net", "192.0.2.20");
        await enst.NewFtpFunction(name + "-ftp", "ftp.example.org");
        await enst.Click("COMMON_Button_Save");
    }
}
