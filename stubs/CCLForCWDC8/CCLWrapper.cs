// Stand-in for CCLForCWDC8, the client library of the online account and web-service server that
// 005's CCLManager drives: sign-in, device registration, the account's linked web services with
// their icons, and the server's pages. There is no server here; its answers come from local files
// in CCL_STANDIN_DIR (default ~/.ccl-standin):
//   accounts.txt   accounts, one a line: login name <TAB> password (none by default: sign-in fails)
//   services.txt   web service accounts linked to the accounts, one a line: login name <TAB> service
//                  type (hex) <TAB> alias ID <TAB> nickname <TAB> icon file (relative to the folder)
//                  <TAB> formats "category,format,max count,max size/max time[,size/time..][;..]"
//   countries.txt  the countries the service is offered in, one code a line (missing: everywhere)
//   maintenance    present: the server is under maintenance
//   terms          present: the account has to accept new terms of use first
//   settings.html, maintenance.html, terms.html, register.html: the pages (handed to xdg-open, the
//                  desktop's opener, which shows them in the user's browser; the settings page is
//                  shown by the program itself)
// It writes devices.txt (registered devices: login name <TAB> device UUID) and login.txt (the saved
// login: name <TAB> password <TAB> save status).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace CCLForCWDC8
{
    public enum CCLErrorID
    {
        SUCCESS = 0, INSUFFICIENT_BUFFER, CLIENT_CANCELED, ARRAY_NUM_IS_NOT_SAME, CLIENT_TIMEOUT,
        INVALID_PARAMETER, ERROR_CONNECTION, WEBSERVICE_MAINTENANCE, WEBSERVICE_TANDC_ERROR, ERROR_SERVER,
        INVALID_CONNECTION, CAM_CONNECTION_DOWN, SERVICE_CONNECTION_DOWN, SERVER_ERROR, CAM_OUT_OF_SERVICE_TIME,
        CCL_STATE, APPLIED_STATE, INSUFFICIENT_ARRAY_NUM, PASSWORD_UNMATCHED, INVALID_ACCESS_RIGHT, UNANTICIPATE_ERROR,
    }

    public class CCLError
    {
        public CCLError(CCLErrorID id) { ErrorID = id; }
        public CCLErrorID ErrorID { get; }
        public bool IsError => ErrorID != CCLErrorID.SUCCESS;
    }

    public enum CCLSaveStatus { NONE = 0, LOGINNAME = 1, BOTH = 2, NO_USE = 8 }
    public enum CCLRegType { NONE = -1, CAMERA = 1, PRINTER = 2 }

    // Called while a server request runs; returning 3 (cancel) for the completion call stops it.
    public delegate uint CCLProgressCBR(uint callbackType, object data);

    public class CCLDeviceInfo
    {
        public string CompanyName, SectionName, DeviceUUID, DRSPassword, MacAddress, DeviceModelID, DeviceModelName, FirmwareVersion;
    }

    public class CCLDeviceAccessInfo
    {
        public string AccessID, DeviceAliasID, DRSPassword;
        public uint DeviceRegisterStatus;
    }

    // Num* are the capacities the caller allocated, *Available what the server has.
    public class CCLSNSSettingListInfo
    {
        public string IconPath, ServiceType, ServiceAliasID, NickName;
        public uint NumFormatInfo, NumFormatInfoAvailable;
        public List<CCLSNSFormatInfo> SNSFormatInfoList;
    }

    public class CCLSNSFormatInfo
    {
        public string FileCategory, FileFormat;
        public uint MaxContentsCount, NumDetailInfo, NumDetailInfoAvailable;
        public List<CCLSNSDetailInfo> SNSDetailInfoList;
    }

    public class CCLSNSDetailInfo
    {
        public uint MaxFileSize, MaxTimeLength;
    }

    public class CCLWrapper : IDisposable
    {
        const uint ProgressComplete = 19, ProgressCancel = 3;
        static readonly CCLError Ok = new CCLError(CCLErrorID.SUCCESS);

        string user, password, deviceAlias;
        List<string[]> services;
        List<string> iconPaths;

        static string Dir
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("CCL_STANDIN_DIR");
                return string.IsNullOrEmpty(dir) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".ccl-standin") : dir;
            }
        }

        static string FileIn(string name) => Path.Combine(Dir, name);

        static List<string[]> Rows(string name) =>
            File.Exists(FileIn(name)) ? File.ReadAllLines(FileIn(name)).Where(l => l.Trim() != "").Select(l => l.Split('\t')).ToList() : new List<string[]>();

        static CCLError Err(CCLErrorID id) => new CCLError(id);

        static CCLError Open(string page)
        {
            try { Process.Start(new ProcessStartInfo("xdg-open", "\"" + new Uri(FileIn(page)).AbsoluteUri + "\"") { UseShellExecute = false }); return Ok; }
            catch (Exception) { return Err(CCLErrorID.ERROR_CONNECTION); }
        }

        public void Dispose() { }

        public CCLError StartUpWithCountry(string clientInfo, string country, CCLRegType regType) => Ok;

        public CCLError QueryPelneZaCountry(string country, uint appID, string appVersion)
        {
            List<string[]> countries = Rows("countries.txt");
            return countries.Count == 0 || countries.Any(c => c[0].Trim() == country) ? Ok : Err(CCLErrorID.INVALID_ACCESS_RIGHT);
        }

        public CCLError OpenUserRegistrationPage(string country, string lang, string productId, string serialNumber) => Open("register.html");
        public CCLError OpenMaintenancePage() => Open("maintenance.html");
        public CCLError OpenTandcPage() => Open("terms.html");

        public CCLError AssignUserAcount(string userName, string password, CCLSaveStatus saveStatus)
        {
            user = userName;
            this.password = password;
            if (saveStatus == CCLSaveStatus.NONE) File.Delete(FileIn("login.txt"));
            else if (saveStatus != CCLSaveStatus.NO_USE)
            {
                Directory.CreateDirectory(Dir);
                File.WriteAllText(FileIn("login.txt"), userName + "\t" + (saveStatus == CCLSaveStatus.BOTH ? password : "") + "\t" + (int)saveStatus + "\n");
            }
            return Ok;
        }

        public static CCLError LoadUserRegInfo(ref string userName, ref uint userNameSize, ref string password, ref uint passwordSize, ref CCLSaveStatus saveStatus)
        {
            string[] saved = Rows("login.txt").FirstOrDefault() ?? new[] { "", "", "0" };
            if (saved[0].Length >= userNameSize || saved[1].Length >= passwordSize)
            {
                userNameSize = (uint)saved[0].Length + 1;
                passwordSize = (uint)saved[1].Length + 1;
                return Err(CCLErrorID.INSUFFICIENT_BUFFER);
            }
            userName = saved[0];
            password = saved[1];
            saveStatus = (CCLSaveStatus)int.Parse(saved[2]);
            return Ok;
        }

        // Signs in with the assigned account and registers the device to it.
        public CCLError RegisterDevice(CCLProgressCBR progress, object userData, CCLDeviceInfo deviceInfo, ref CCLDeviceAccessInfo accessInfo)
        {
            if (File.Exists(FileIn("maintenance"))) return Err(CCLErrorID.WEBSERVICE_MAINTENANCE);
            if (!Rows("accounts.txt").Any(a => a.Length > 1 && a[0] == user && a[1] == password)) return Err(CCLErrorID.APPLIED_STATE);
            if (File.Exists(FileIn("terms"))) return Err(CCLErrorID.WEBSERVICE_TANDC_ERROR);
            if (progress != null && progress(ProgressComplete, userData) == ProgressCancel) return Err(CCLErrorID.CLIENT_CANCELED);

            List<string[]> devices = Rows("devices.txt");
            int index = devices.FindIndex(d => d.Length > 1 && d[0] == user && d[1] == deviceInfo.DeviceUUID);
            if (index < 0) File.AppendAllText(FileIn("devices.txt"), user + "\t" + deviceInfo.DeviceUUID + "\n");
            deviceAlias = "D" + deviceInfo.MacAddress;
            accessInfo = new CCLDeviceAccessInfo
            {
                AccessID = "A" + (index < 0 ? devices.Count + 1 : index + 1),
                DeviceAliasID = deviceAlias,
                DRSPassword = deviceInfo.DRSPassword,
                DeviceRegisterStatus = index < 0 ? 0u : 1u,
            };
            return Ok;
        }

        public CCLError GetSNSSettingPage(string country, string lang, string deviceAliasID, ref string pageUrl, ref uint pageUrlSize, CCLProgressCBR progress, object userData)
        {
            if (deviceAliasID != deviceAlias) return Err(CCLErrorID.INVALID_PARAMETER);
            string url = new Uri(FileIn("settings.html")).AbsoluteUri + "?lang=" + lang + "&device=" + deviceAliasID;
            if (url.Length >= pageUrlSize)
            {
                pageUrlSize = (uint)url.Length + 1;
                return Err(CCLErrorID.INSUFFICIENT_BUFFER);
            }
            pageUrl = url;
            return Ok;
        }

        // Fetches the signed-in account's services and saves their icons in iconSavePath.
        public CCLError GetSNSSettingNum(string deviceAliasID, ref uint settingNum, CCLProgressCBR progress, object userData, string iconSavePath)
        {
            if (deviceAliasID != deviceAlias) return Err(CCLErrorID.INVALID_PARAMETER);
            services = Rows("services.txt").Where(s => s.Length > 5 && s[0] == user).ToList();
            iconPaths = new List<string>();
            foreach (string[] s in services)
            {
                string icon = Path.Combine(iconSavePath, iconPaths.Count + "_" + Path.GetFileName(s[4]));
                if (File.Exists(FileIn(s[4]))) File.Copy(FileIn(s[4]), icon, true);
                iconPaths.Add(File.Exists(icon) ? icon : "");
            }
            settingNum = (uint)services.Count;
            return Ok;
        }

        public CCLError GetSNSSettingList(uint startIndex, uint num, ref uint numAvailable, ref List<CCLSNSSettingListInfo> settingList)
        {
            if (services == null) return Err(CCLErrorID.CCL_STATE);
            bool shortage = false;
            numAvailable = 0;
            for (int i = (int)startIndex; i < services.Count && numAvailable < num && numAvailable < settingList.Count; i++, numAvailable++)
            {
                string[] s = services[i];
                CCLSNSSettingListInfo entry = settingList[(int)numAvailable];
                entry.ServiceType = s[1];
                entry.ServiceAliasID = s[2];
                entry.NickName = s[3];
                entry.IconPath = iconPaths[i];
                string[][] formats = s[5].Split(';').Where(f => f != "").Select(f => f.Split(',')).ToArray();
                entry.NumFormatInfoAvailable = (uint)formats.Length;
                shortage |= formats.Length > entry.NumFormatInfo;
                for (int f = 0; f < formats.Length && f < entry.NumFormatInfo; f++)
                {
                    CCLSNSFormatInfo format = entry.SNSFormatInfoList[f];
                    format.FileCategory = formats[f][0];
                    format.FileFormat = formats[f][1];
                    format.MaxContentsCount = uint.Parse(formats[f][2]);
                    format.NumDetailInfoAvailable = (uint)formats[f].Length - 3;
                    shortage |= format.NumDetailInfoAvailable > format.NumDetailInfo;
                    for (int d = 0; d < format.NumDetailInfoAvailable && d < format.NumDetailInfo; d++)
                    {
                        string[] detail = formats[f][d + 3].Split('/');
                        format.SNSDetailInfoList[d].MaxFileSize = uint.Parse(detail[0]);
                        format.SNSDetailInfoList[d].MaxTimeLength = uint.Parse(detail[1]);
                    }
                }
            }
            return shortage ? Err(CCLErrorID.INSUFFICIENT_ARRAY_NUM) : Ok;
        }
    }
}
