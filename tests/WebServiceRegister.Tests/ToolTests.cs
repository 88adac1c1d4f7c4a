/*
 * Runs the registration tool end to end through Tool, then checks what ended up on the camera, in
 * the server folders and in the noted messages. Tests run one at a time because they share the
 * camera state, the registry key and process-wide statics, and Dispose deletes the country key
 * each Tool writes. Each test first seeds files or camera properties, sets the Tool callbacks that
 * act for the user, and calls Run. It then reads the results back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using EOS_Web_Service_Register;
using Microsoft.Win32;
using SolreNix;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WebServiceRegister.Tests
{
    public class ToolTests : IDisposable
    {
        public void Dispose() => Registry.LocalMachine.DeleteSubKey(@"SOFTWARE\SolvaNia\EOS Web Service Registration Tool\CCLInfo", false);

        [Fact]
        public void ServicesAreListedAddedOrderedDeletedAndWrittenToTheCameraOnOK()
        {
            Tool tool = new Tool();
            // The camera's own spec sets the layout, so the list is built through CameraServices
            // and written back as property 98 with only Album on it.
            WebServiceDataContainer camera = Tool.CameraServices();
            camera.WebServiceList = new List<WebServiceData> { Tool.Service(0x201, Tool.Icon(Color.Red, ImageFormat.Jpeg), "AL1", "Album") };
            Tool.SetProperty(98u, camera.Data);
            string[] server = null, before = null;
            // Suppose new entries go to the end. Album, Video, Family then becomes Video, Album,
            // Family after the move and Video, Album after the delete, which is what the assert
            // below expects OK to write.
            tool.Loaded = dlg =>
            {
                server = Tool.Names(dlg, "serverListView");
                before = Tool.Names(dlg, "cameraListView");
                Tool.Select(dlg, "serverListView", "Video");
                Tool.Click(dlg, "btnRegist");
                Tool.Select(dlg, "serverListView", "Family");
                Tool.Click(dlg, "btnRegist");
                Tool.Select(dlg, "cameraListView", "Video");
                Tool.Click(dlg, "btnUp");
                Tool.Select(dlg, "cameraListView", "Family");
                Tool.Click(dlg, "btnDelete");
                Tool.Click(dlg, "btnOK");
            };

            tool.Run();

            camera = Tool.CameraServices();
            camera.Data = Tool.Property(98u);
            Assert.Equal(new[] { "Album", "Family", "Video" }, server);
            Assert.Equal(new[] { "Album" }, before);
            // ServiceID in hex gives "202" and "201", as in the services file.
            Assert.Equal(new[] { "202 VD1 Video", "201 AL1 Album" },
                camera.WebServiceList.SelectMany(s => s.AccountDataList.Select(a => s.ServiceID.ToString("X") + " " + a.AccountAliasID + " " + a.AccountName)));
            Assert.Equal("D02005E100001", camera.DeviceAliasID);
            Assert.Empty(tool.Messages);
        }

        [Fact]
        public void RootCertificateUpdateIsWrittenToTheCamera()
        {
            Tool tool = new Tool();
            // root1.cer is copied from the test output folder into the AU folder, and AULatest.xml
            // lists it by ID, version and path.
            string certificate = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "root1.cer");
            File.Copy(certificate, tool.Au("root1.cer"));
            File.WriteAllText(tool.Au("AULatest.xml"), "<LatestComponentList><Component ID=\"root1\" Version=\"1.0.0.0\" Path=\"root1.cer\" /></LatestComponentList>");
            // Property 100 starts as an empty certificate list, so the single entry read later is
            // the one the tool wrote.
            Tool.SetProperty(100u, new RootCertificateContainer { RootCertificateList = new List<RootCertificateData>() }.Data);
            // Cancelling the login ends the run after the certificate step. A Logins count of 1
            // shows it was asked once.
            tool.Login = login => Tool.Answer(login, null, null);

            tool.Run();

            RootCertificateData written = new RootCertificateContainer { Data = Tool.Property(100u) }.RootCertificateList.Single();
            Assert.Equal(RootCertificateData.AlgorithmType.RSA, written.SignatureAlgorithm);
            Assert.Equal(File.ReadAllBytes(certificate), written.RawData.ToArray());
            Assert.Contains("ID=\"root1\"", File.ReadAllText(tool.Au("AUInstalled.xml")));
            Assert.Equal(1, tool.Logins);
        }

        [Fact]
        public void EditingOnlineReloadsTheServerList()
        {
            Tool tool = new Tool();
            string url = null;
            string[] after = null;
            tool.Loaded = dlg => Tool.Click(dlg, "btnEdit");
            // The edit page handler appends a Photos service to services.txt before closing the
            // page. The reload that follows must then list four services, and the second branch
            // catches that reload.
            tool.Other = form =>
            {
                if (form is WebServiceUpdateDlg update && update.Visible)
                {
                    url = update.URL;
                    File.AppendAllText(tool.Ccl("services.txt"), "alice\t203\tPH1\tPhotos\tb.png\t1,1,5,1000000/0\n");
                    update.Close();
                }
                else if (form is WebServiceRegisterDlg dlg && Tool.Names(dlg, "serverListView").Contains("Photos"))
                {
                    after = Tool.Names(dlg, "serverListView");
                    dlg.Close();
                }
            };

            tool.Run();

            // The page is settings.html in the CCL folder, opened with a query that carries the
            // device alias.
            Assert.StartsWith(new Uri(tool.Ccl("settings.html")).AbsoluteUri + "?", url);
            Assert.Contains("device=D02005E100001", url);
            Assert.Equal(new[] { "Album", "Family", "Video", "Photos" }, after);
        }

        [Fact]
        public void MaintenanceAndTermsPagesLeadBackToTheLogin()
        {
            Tool tool = new Tool();
            File.WriteAllText(tool.Ccl("maintenance"), "");
            bool loaded = false;
            // Logins is raised before this runs. The second login turns the maintenance file into
            // terms and the third removes it, so the list loads only after three logins.
            tool.Login = login =>
            {
                if (tool.Logins == 2)
                {
                    File.Move(tool.Ccl("maintenance"), tool.Ccl("terms"));
                }
                else if (tool.Logins == 3)
                {
                    File.Delete(tool.Ccl("terms"));
                }
                Tool.Answer(login, "alice", "secret");
            };
            tool.Loaded = dlg => { loaded = true; dlg.Close(); };

            tool.Run();

            Assert.Equal(3, tool.Logins);
            Assert.True(loaded);
            Assert.Empty(tool.Messages);
        }

        [Fact]
        public void UnknownLoginEndsWithTheLoginError()
        {
            Tool tool = new Tool();
            // Without accounts.txt no sign-in can succeed.
            File.Delete(tool.Ccl("accounts.txt"));

            tool.Run();

            // Reports queued before the sign-in answered show the error too: the same message, several times.
            Assert.Equal(new[] { StringTable.MSG_SERVICE_LOGIN_ERROR }, tool.Messages.Distinct());
        }

        [Fact]
        public void ChinaCountryRefusesACameraOfAnotherRegion()
        {
            // Country CN with this camera stops before any login and shows the unsupported-area
            // message.
            Tool tool = new Tool("CN");

            tool.Run();

            Assert.Equal(new[] { StringTable.MSG_ERROR_WEB_SERVICE_NOT_SUPPORTED_AREA }, tool.Messages);
            Assert.Equal(0, tool.Logins);
        }
    }
}
