/*
 * Runs a function entry's FTP folder browser against a local pyftpdlib server. FtpServer starts
 * the server in a fresh temp folder holding one subfolder, photos, and waits until port 21 accepts
 * connections; disposing it kills the process. The tests script the app's host: ActionSheet
 * records each folder sheet's buttons and picks an answer, Prompt gives a new folder name, and
 * PickFile gives a certificate path. Results are checked on the server's folder, in the recorded
 * sheets and in the function entry store.
 */
using System.Diagnostics;
using Xunit;

namespace ENST.Tests;

/// <summary>An anonymous FTP server with write access on 127.0.0.1:21 (the port the tool
/// browses), serving a fresh folder: Debian's python3-pyftpdlib.</summary>
public sealed class FtpServer : IDisposable
{
    public readonly string Folder = Directory.CreateTempSubdirectory("ftp").FullName;
    readonly Process server;

    public FtpServer()
    {
        Directory.CreateDirectory(Path.Combine(Folder, "photos"));
        server = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"-m pyftpdlib -i 127.0.0.1 -p 21 -w -d {Folder}")
            { RedirectStandardError = true, RedirectStandardOutput = true })!;
        // Polls at most 100 times with 100 ms between tries, about ten seconds in all. If the
        // server never listens, the constructor still returns and the tests fail later.
        for (int i = 0; i < 100 && !Listening(); i++) Thread.Sleep(100);
    }

    static bool Listening()
    {
        // A refused connect means the server is not yet listening; a successful socket is closed
        // at once.
        try { using var c = new System.Net.Sockets.TcpClient("127.0.0.1", 21); return true; } catch { return false; }
    }

    public void Dispose() => server.Kill();
}

[Collection("enst")]
public class FtpTests(Enst enst)
{
    [Fact]
    public async Task FtpEntryBrowsesAndCreatesServerFolders()
    {
        var server = new FtpServer();
        using var _ = server;
        // In the folder sheet: into photos, make 2026 there, into it, and take it.
        var answers = new Queue<string>(new[] { "photos", "<FTPSetting_Select_CreateNewFolder>", "2026", "COMMON_Button_Decide" });
        var sheets = new List<string[]>();
        enst.Host.ActionSheet = a => { sheets.Add(a.Buttons.ToArray()); return answers.Dequeue(); };
        enst.Host.Prompt = p => "2026";

        await enst.Click("COMMON_Button_Create_New");
        await enst.Click("COMMON_Button_Create_New", "NetworkSettingActsSettingView");
        await enst.Type("ActsName_Entry", "Upload");
        await enst.Type("FTPServerName_Entry", "127.0.0.1");
        await enst.Click("COMMON_Button_Select");
        await enst.Until(() => enst.Named<Entry>("FTPFolderPath_Entry").Text == "/photos/2026");
        await enst.Click("COMMON_Button_Save");

        // An FTPS entry that checks the server against a certificate file the user picks.
        string cert = Path.Combine(enst.Root, "server.pem");
        enst.Host.PickFile = o => cert;
        await enst.Click("COMMON_Button_Create_New", "NetworkSettingActsSettingView");
        await enst.Choose("FTPSetting_Picker_Choise_FtpsMode_FTPS");
        await enst.Choose("COMMON_Picker_NotTrust");
        await enst.Click("COMMON_Button_Select", "FTPS_TrustConfirm_Form");
        Assert.Equal(cert, enst.Named<Label>("FTPS_CertFileName").Text);
        await enst.Click("COMMON_Button_Cancel");
        await enst.Click("COMMON_Button_Cancel");

        // Sheet 0 is the root listing and sheet 2 is photos after 2026 was made, so each must list
        // the folder picked there.
        Assert.True(Directory.Exists(Path.Combine(server.Folder, "photos", "2026")));
        Assert.Contains("photos", sheets[0]);
        Assert.Contains("2026", sheets[2]);
        // Both forms were cancelled, yet the saved Upload entry stays in the store with the host
        // and path chosen in the sheets.
        ActsBox upload = DataManager.Instance.ActsBoxDataStore.DataList.Single(a => a.Anme == "Upload");
        Assert.Equal("127.0.0.1", upload.CurrentActsModeContainer.Ftfs.Ftsn);
        Assert.Equal("/photos/2026", upload.CurrentActsModeContainer.Ftfs.Ftfp);
    }

    [Fact]
    public async Task FtpsEntryWithoutCertificateDoesNotBrowseInPlainText()
    {
        using var server = new FtpServer();
        var sheets = new List<string[]>();
        // Every sheet gets null as its answer, and no certificate file is picked.
        enst.Host.ActionSheet = a => { sheets.Add(a.Buttons.ToArray()); return null; };
        enst.Host.PickFile = o => null;

        await enst.Click("COMMON_Button_Create_New");
        await enst.Click("COMMON_Button_Create_New", "NetworkSettingActsSettingView");
        await enst.Type("FTPServerName_Entry", "127.0.0.1");
        await enst.Choose("FTPSetting_Picker_Choise_FtpsMode_FTPS");
        await enst.Choose("COMMON_Picker_NotTrust");
        await enst.Click("COMMON_Button_Select");
        // Waits for the first sheet, which shows whatever the listing produced.
        await enst.Until(() => sheets.Count == 1);
        await enst.Click("COMMON_Button_Cancel");
        await enst.Click("COMMON_Button_Cancel");

        // The server speaks no TLS, so an encrypted listing fails and only the create entry is offered.
        Assert.DoesNotContain("photos", sheets[0]);
    }
}
