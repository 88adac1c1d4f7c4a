/*
 * Manages one session with the CCLWrapper library. Initialize reads the country from the registry,
 * the UI language and the executable's four-part product version. StartUp starts the library for
 * that country, and PelneZaLogin4RegisterDevice then signs in and stores the device access info.
 * GetSNSSettingPage and both GetWebServiceList overloads need that info's DeviceAliasID. Each
 * library operation first checks, under m_AsyncObj_ActCCL, that the manager is initialized and not
 * busy with another long call, and answers ERROR_ACCESS_DENIED otherwise. Library errors go
 * through _CCLErrToUIErr and are then narrowed per operation, and setting lists are turned into
 * service lists that group accounts by service type.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Microsoft.Win32;

using CCLForCWDC8;
using AUForCWDC8;
using System.Threading;
using System.Diagnostics;
using System.Reflection;
using System.Globalization;

namespace CA301UI {
    /// <summary>
    /// Wraps one CCLWrapper session: reads country and language, signs in, registers the device and
    /// fetches the linked web services. Public calls take m_AsyncObj_ActCCL, and the long network
    /// calls also hold m_wait4PelneZaLogin in the reset state.
    /// </summary>
    public class CCLManager : IDisposable {
        //--- Constants
        public static readonly uint  CCL_PROGRES_SUCCESS        = 1;
        public static readonly uint  CCL_PROGRES_CANCEL         = 3;

        /// <summary>
        /// These set the shape of the first GetSNSSettingList buffer: each entry gets 10 format
        /// slots and each format gets 10 detail slots. A request for 3 entries therefore
        /// preallocates 30 formats and 300 details; later retries size themselves from what the
        /// library reported instead.
        /// </summary>
        private static readonly uint FORMATINFO_NUM             = 10;
        private static readonly uint DETAILINFO_NUM             = 10;
        
        /// <summary>
        /// Both registry lookups open this path under HKEY_LOCAL_MACHINE. Initialize reads
        /// SelectedCulture from it directly and reads Country from its CCLInfo subkey.
        /// </summary>
        private static readonly string REG_CWDC_APP_PATH        = @"SOFTWARE\SolvaNia\EOS Web Service Registration Tool";
        private static readonly string REG_CWDC_CCLINFO_PATH    = REG_CWDC_APP_PATH + @"\CCLInfo";
        private static readonly string REG_CWDC_CCLINFO_COUNTRY_ENTRY = "Country";

        /// <summary>
        /// Passed unchanged as the application id to the country query made by
        /// IsSupportPelneZaCountry.
        /// </summary>
        private static readonly uint CWDC_APP_ID                = 7;
        /// <summary>
        /// Used to split the product version. Initialize requires exactly four parts, and
        /// IsSupportPelneZaCountry rejoins only the first three.
        /// </summary>
        private static readonly char[] SPLITKEY_DOT             = new Char[] { '.' };

        public static readonly string CLIENT_INFO_PREFIX        = "EOSWebServiceRegistrationTool/";

        /// <summary>
        /// These are starting buffer lengths in characters for the strings the library fills. On
        /// INSUFFICIENT_BUFFER the wrapper retries once with the size the library wrote back into
        /// the size variable.
        /// </summary>
        public static readonly uint USERNAME_SIZE               = 128;
        public static readonly uint PASSWORD_SIZE               = 256;
        public static readonly uint PAGEURL_SIZE                = 4166;

        /// <summary>
        /// Number of extra attempts _GetSNSSettingList makes while the library keeps answering
        /// INSUFFICIENT_ARRAY_NUM. With 3, at most four list calls are made in total.
        /// </summary>
        public static readonly uint LIST_SHORTAGE_RETRY_COUNT   = 3;

        /// <summary>
        /// Scratch folder handed to the library with the service-count request. GetWebServiceList
        /// empties it before the request and deletes it on every exit, so icon bytes must be copied
        /// into memory before that method returns.
        /// </summary>
        public static readonly string ICON_SAVEPATH = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Temp\CameraWindowDC8\WebServiceData\Icon";

        public enum ProgressStatus {
            INFO                    = 17,
            COMP                    = 19,
        };

        //--- Types
        private enum RegType {
            /// <summary>
            /// _StartUpWithCountry casts these values directly to CCLRegType, so the numbers must
            /// line up with that enum. StartUp only ever passes CAMERA.
            /// </summary>
            NONE                    = -1,
            CAMERA                  = 1,
            PRINTER                 = 2,
        }

        /// <summary>
        /// The camera's network server region (CameraModel.NetworkServerRegion); a camera of the
        /// CHINA region works only with the CN country and the others only outside it.
        /// </summary>
        public enum WEB_SERVICE_ACTION_REGION : uint {
            CHINA                   = 2,
        }

        /// <summary>
        /// Cast directly to and from CCLSaveStatus when accounts are assigned or loaded, so the
        /// numeric values carry the meaning across that boundary.
        /// </summary>
        public enum SaveStatus {
            NONE                    = 0,
            LOGINNAME               = 1,
            BOTH                    = 2,
            NO_USE                  = 8,
        }

        //--- Attributes
        private bool m_isDispose = false;
        /// <summary>
        /// Set only at the end of a successful Initialize and cleared by Uninitialize. Every
        /// library operation checks it under the lock before doing anything else.
        /// </summary>
        private bool m_isInitialize = false;
        /// <summary>
        /// Empty when the registry key or value is missing or unreadable. In that case StartUp,
        /// IsSupportPelneZaCountry and OpenUserRegPage refuse with ERROR_ACCESS_DENIED.
        /// </summary>
        private string m_country = string.Empty;
        /// <summary>
        /// After Initialize this always holds one of the accepted codes, because any unknown
        /// culture falls back to en. It is empty only while uninitialized.
        /// </summary>
        private string m_lang = string.Empty;
        private string m_appVersion = string.Empty;
        /// <summary>
        /// Created by Initialize and disposed by Uninitialize. Every private wrapper that uses it
        /// returns ERROR_INVALID_DATA while it is null; _LoadUserRegInfo calls a static method
        /// instead and does not depend on it.
        /// </summary>
        private CCLWrapper m_cclWrapper = null;
        
        //--- Sync object
        public readonly Object m_AsyncObj_ActCCL = new Object();
        /// <summary>
        /// Busy flag for the long network operations. It starts signaled (idle).
        /// PelneZaLogin4RegisterDevice, GetSNSSettingPage and GetWebServiceList reset it inside the
        /// lock, then run their network calls outside the lock and set it again on every exit path.
        /// Any other call made meanwhile sees it unsignaled and returns ERROR_ACCESS_DENIED at once
        /// instead of blocking.
        /// </summary>
        private ManualResetEvent m_wait4PelneZaLogin = new ManualResetEvent(true);

        //--- Property
        public string Country {
            // Empty before Initialize, after Uninitialize, or when the registry has no Country
            // value.
            get { return this.m_country; }
        }

        //--- Use in program
        private CCLDeviceAccessInfo m_deviceAccessInfo = null;

        //--- Behavior
        /// <summary>
        /// Constructor
        /// </summary>
        public CCLManager() {
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~CCLManager() {
            // Runs Dispose from the finalizer as well. The m_isDispose flag keeps a second pass
            // from repeating the teardown.
            Dispose();
        }
        
        /// <summary>
        /// Release instance
        /// </summary>
        public void Dispose() {
            // Only the first call does any work; later calls return at once.
            if (m_isDispose) {
                return;
            }
            m_isDispose = true;

            Uninitialize();
            // Called after Uninitialize, so after an explicit Dispose the finalizer has nothing
            // left to run.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Check for available to use
        /// </summary>
        public CCLDeviceAccessInfo DeviceAccessInfo {
            // Null until PelneZaLogin4RegisterDevice succeeds. Initialize, a successful StartUp
            // and Uninitialize all set it back to null.
            get { return this.m_deviceAccessInfo; }
        }

        /// <summary>
        /// Check for available to use
        /// </summary>
        /// <returns></returns>
        public UIError Initialize() {
            var outErr = new UIError();

            lock (m_AsyncObj_ActCCL) {
                // A second Initialize without an Uninitialize in between fails here with
                // ERROR_ALREADY_ASSIGNED.
                if (m_isInitialize) {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ALREADY_ASSIGNED);
                    goto End;
                }

                // A new wrapper is created for each initialization; Uninitialize disposes it.
                m_cclWrapper = new CCLWrapper();

                // A missing key, a missing value or any registry exception gives an empty string
                // rather than an exception.
                m_country = _GetRegistryInfo(REG_CWDC_CCLINFO_PATH, REG_CWDC_CCLINFO_COUNTRY_ENTRY);
                string lang = string.Empty;
                // A missing SelectedCulture value or key leaves lang null or empty. The switch
                // below then sends either case to its default, which is en.
                RegistryKey regApp = Registry.LocalMachine.OpenSubKey(REG_CWDC_APP_PATH);
                if (regApp != null) {
                    lang = (string)regApp.GetValue("SelectedCulture");
                    regApp.Close();
                }
                m_lang = lang;
                // Normalizes the code passed to the registration and setting pages. Both Chinese
                // spellings become zh, eight codes pass through unchanged, and anything else, for
                // example pt or en-US, becomes en.
                switch (m_lang){
                    case "zh":
                    case "zh-CHS":
                        m_lang = "zh";
                        break;
                    case "de":
                    case "es":
                    case "fr":
                    case "it":
                    case "ja":
                    case "ko":
                    case "ru":
                    case "tr":
                        break;
                    default:
                        m_lang = "en";
                        break;
                }
                FileVersionInfo info = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                // The product version must have exactly four dot-separated parts. Otherwise
                // m_appVersion stays empty, and StartUp and IsSupportPelneZaCountry refuse with
                // ERROR_ACCESS_DENIED.
                if ((info == null) || (info.ProductVersion == null) || (info.ProductVersion.Split(SPLITKEY_DOT).Length != 4)) {
                    m_appVersion = string.Empty;
                } else {
                    m_appVersion = info.ProductVersion;
                }
                // A new session starts with no registered device.
                m_deviceAccessInfo = null;
                
                m_isInitialize = true;
            }
            End:            

            if (outErr.IsError) {
                // Runs only when the already-initialized check failed, because that is the only
                // error this method sets.
                Uninitialize();
            }
            return outErr;
        }

        public void Uninitialize() {
            // Returns at once when not initialized, so a second call, or a call after Dispose,
            // does nothing.
            lock (m_AsyncObj_ActCCL) {
                if (!m_isInitialize) {
                    return;
                }

                // Blocks while a sign-in, page or list call is running, and keeps the lock while
                // it waits. Those calls reset the event inside the lock, release the lock for
                // their network work, and set the event again without retaking the lock. The wait
                // therefore ends, and the wrapper is not disposed while one of them still uses it.
                m_wait4PelneZaLogin.WaitOne();

                m_appVersion    = string.Empty;
                m_lang          = string.Empty;
                m_country       = string.Empty;
                m_deviceAccessInfo = null;

                // Disposing the wrapper ends the library session. Initialize must run again before
                // any wrapper-based operation can succeed.
                if (m_cclWrapper != null) {
                    m_cclWrapper.Dispose();
                    m_cclWrapper = null;
                }

                m_isInitialize = false;
            }
        }

        /// <summary>
        /// Check for available to use function
        /// </summary>
        public UIError StartUp() {
            var outErr = new UIError();

            lock (m_AsyncObj_ActCCL) {
                if (!m_isInitialize) {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ACCESS_DENIED);
                    goto End;
                }

                // A zero timeout only polls the event, so a busy manager gets an immediate refusal
                // instead of waiting.
                if (!m_wait4PelneZaLogin.WaitOne(0, false)) {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ACCESS_DENIED);
                    goto End;
                }

                // StartUp needs both a registry country and a valid four-part version. If either
                // is missing it refuses without calling the library.
                if ((m_country == string.Empty) || (m_appVersion == string.Empty)) {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ACCESS_DENIED);
                    goto End;
                }

                // The client info is the fixed prefix plus the full four-part version, and the
                // registration type is always camera.
                outErr = _StartUpWithCountry(CLIENT_INFO_PREFIX + m_appVersion, m_country, RegType.CAMERA);
                if (outErr.IsError) {
                    goto End;
                }

                // A successful start discards any device registered earlier.
                // PelneZaLogin4RegisterDevice must therefore run again before the page or list
                // calls will proceed.
                m_deviceAccessInfo = null;
            }
            End:
            return outErr;
        }

        /// <summary>
        /// Check has valid internet connection and has valid access token
        /// </summary>
        public UIError IsSupportPelneZaCountry() {
            var outErr = new UIError();

            lock (m_AsyncObj_ActCCL) {
                if (!m_isInitialize) { 
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ACCESS_DENIED);
                    goto End;
                }

                if (!m_wait4PelneZaLogin.WaitOne(0, false)) {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ACCESS_DENIED);
                    goto End;
                }

                if ((m_country == string.Empty) || (m_appVersion == string.Empty)) {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ACCESS_DENIED);
                    goto End;
                }

                string[] splitAppVer = m_appVersion.Split(SPLITKEY_DOT);
                string appVer = string.Format("{0}.{1}.{2}", splitAppVer[0], splitAppVer[1], splitAppVer[2]);
                // The result is the mapped library error with no further narrowing, or success
                // when the query passes.
                outErr = _QueryPelneZaCountry(m_country, CWDC_APP_ID, appVer);
            }
            End:
            return outErr;
        }

        /// <summary>
        /// Open user registration page
        /// </summary>
        public UIError OpenUserRegPage() {
            var outErr = new UIError();

            lock (m_AsyncObj_ActCCL) {
                if (!m_isInitialize) {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ACCESS_DENIED);
                    goto End;
                }

                if (!m_wait4PelneZaLogin.WaitOne(0, false)) {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ACCESS_DENIED);
                    goto End;
                }

                // Needs country and language but not the version. The product id and serial number
                // are passed as null.
                if ((m_country == string.Empty) || (m_lang == string.Empty)) {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ACCESS_DENIED);
                    goto End;
                }

                outErr = _OpenUserRegistrationPage(m_country, m_lang, null, null);
                // Ignore error.
            }
            End:            
            return outErr;
        }

        /// <summary>
        /// Open maintenance page
        /// </summary>
        public UIError OpenMaintenancePage() {
            var outErr = new UIError();

            lock (m_AsyncObj_ActCCL) {
                if (!m_isInitialize) {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ACCESS_DENIED);
                    goto End;
                }

                if (!m_wait4PelneZaLogin.WaitOne(0, false)) {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ACCESS_DENIED);
                    goto End;
                }
                // Needs no country or language; only the initialized and idle checks guard this
                // page.
                outErr = _OpenMaintenancePage();
            }
            End:            
            return outErr;
        }

        /// <summary>
        /// Open T&Cs page
        /// </summary>
        public UIError OpenTandcPage() {
            var outErr = new UIError();

            lock (m_AsyncObj_ActCCL) {
                if (!m_isInitialize) {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ACCESS_DENIED);
                    goto End;
                }

                if (!m_wait4PelneZaLogin.WaitOne(0, false)) {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ACCESS_DENIED);
                    goto End;
                }
                // Like the maintenance page, this call is guarded only by the initialized and idle
                // checks.
                outErr = _OpenTandcPage();
            }
            End:
            return outErr;
        }

        /// <summary>
        /// Load user account
        /// </summary>
        public UIError LoadUserRegInfo(out PelneZaUserInfo userInfo) {
            var outErr = new UIError();
            userInfo = null;

            lock (m_AsyncObj_ActCCL) {
                if (!m_isInitialize) {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ACCESS_DENIED);
                    goto End;
                }

                if (!m_wait4PelneZaLogin.WaitOne(0, false)) {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ACCESS_DENIED);
                    goto End;
                }
               
                String currUserName;
                String currPassword;
                SaveStatus currSaveFlag = SaveStatus.NONE;
                // The underlying library call is static, so it does not use m_cclWrapper. On any
                // error, userInfo stays null.
                outErr = this._LoadUserRegInfo(out currUserName, out currPassword, out currSaveFlag);
                if (outErr.IsError) {
                    goto End;
                }

                // Built only on success, from the strings as the library left them in its buffers.
                userInfo = new PelneZaUserInfo();
                userInfo.UserName = currUserName;
                userInfo.Password = currPassword;
                userInfo.SaveFlag = currSaveFlag;
            }
            End:    
            return outErr;
        }

        /// <summary>
        /// Login to PelneZa server and register device
        /// </summary>
        public UIError PelneZaLogin4RegisterDevice(
                PelneZaUserInfo         userInfo,
                CCLProgressCBR      procLogin,
                object              loginUserData,
                CCLDeviceInfo       deviceInfo) {

            var outErr = new UIError();

            lock (m_AsyncObj_ActCCL) {
                if (!m_isInitialize) {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ACCESS_DENIED);
                    goto End;
                }

                if (!m_wait4PelneZaLogin.WaitOne(0, false)) {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ACCESS_DENIED);
                    // Returns directly instead of jumping to End. The busy flag belongs to the
                    // call already running, and setting it from here would let other calls in
                    // while that call is still working.
                    return outErr;
                }
                // From here until End the manager counts as busy: other operations are refused and
                // Uninitialize waits.
                m_wait4PelneZaLogin.Reset();
            }
            
            // Assign
            outErr = _AssignUserAcount(userInfo.UserName, userInfo.Password, userInfo.SaveFlag);
            // A failed sign-in ends the call before any device is registered, and
            // m_deviceAccessInfo keeps whatever value it had before.
            if (outErr.IsError) {
                goto End;
            }

            // Register device
            CCLDeviceAccessInfo devAccessInfo = null;
            // The progress callback and its user data go straight to the library. A library error
            // that maps to ERROR_INVALID_DATA comes back as a login error.
            outErr = this._RegisterDevice(procLogin, loginUserData, deviceInfo, out devAccessInfo);
            if (outErr.IsError) {
                goto End;
            }
            // Stored only after registration succeeds, while the busy flag keeps the other
            // operations from reading it.
            m_deviceAccessInfo = devAccessInfo;

            // Reached on success and on every failure after the Reset, so the busy flag is always
            // cleared. A failed initialized check inside the lock jumps here too, and setting an already signaled
            // event does nothing.
            End:
            m_wait4PelneZaLogin.Set();     
            return outErr;
        }
        
        /// <summary>
        /// Get URL of webpage for transmission settings settings
        /// </summary>
        public UIError GetSNSSettingPage(
                CCLProgressCBR      procLogin,
                object              loginUserData,
                out string          pageUrl) {
            var outErr = new UIError();
            pageUrl = null;

            //--- Lock -----------------------------------
            lock (m_AsyncObj_ActCCL) {
                if (!m_isInitialize) {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ACCESS_DENIED);
                    goto End;
                }

                if (!m_wait4PelneZaLogin.WaitOne(0, false)) {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ACCESS_DENIED);
                    // As in the sign-in call, a busy manager returns here without touching the
                    // event that the running call owns.
                    return outErr;
                }
                m_wait4PelneZaLogin.Reset();
            }
            //--- Lock -----------------------------------

            //--- Check privious state
            if ((m_lang == string.Empty) ||
                (m_deviceAccessInfo == null) ||
                (m_deviceAccessInfo.DeviceAliasID == null)) {

                // Reached when the language is empty or no device has been registered since the
                // last Initialize or StartUp. Jumping to End still clears the busy flag.
                outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ACCESS_DENIED);
                goto End;
            }

            // Show page
            string webUrl;
            // An empty string is passed as the country, not the stored country. _GetSNSSettingPage
            // refuses only null, so this passes its checks.
            outErr = _GetSNSSettingPage(string.Empty, m_lang, m_deviceAccessInfo.DeviceAliasID, out webUrl, procLogin, loginUserData);
            if (outErr.IsError) {
                goto End;
            }
            // pageUrl is assigned only on success, so callers see null after every error.
            pageUrl = webUrl;

            //--- Lock -----------------------------------
            End:
            m_wait4PelneZaLogin.Set();
            //--- Lock -----------------------------------
            return outErr;
        }

        /// <summary>
        /// Get web service data list
        /// </summary>
        public UIError GetWebServiceList(
                CCLProgressCBR                procLogin,
                object                        loginUserData,
                out List<C3SUtilWebServiceData> webServiceDataList) {
            var outErr = new UIError();
            webServiceDataList = null;

            //--- Lock -----------------------------------
            lock (m_AsyncObj_ActCCL) {
                if (!m_isInitialize) {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ACCESS_DENIED);
                    goto End;
                }

                if (!m_wait4PelneZaLogin.WaitOne(0, false)) {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ACCESS_DENIED);
                    // A busy manager returns here without setting the event or deleting the icon
                    // folder that the running call may be using.
                    return outErr;
                }
                m_wait4PelneZaLogin.Reset();
            }
            //--- Lock -----------------------------------

            //--- Check privious state
            if ((m_deviceAccessInfo == null) ||
                (m_deviceAccessInfo.DeviceAliasID == null)) {

                // A registered device alias is required; the language is not needed for the list.
                outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ACCESS_DENIED);
                goto End;
            }

            // Clean 
            outErr = _CleanDirectory(ICON_SAVEPATH);
            // Cleaning removes any icons left from an earlier run and recreates an empty folder. A
            // failed delete gives ERROR_ACCESS_DENIED, and a failed create gives
            // ERROR_CANNOT_MAKE.
            if (outErr.IsError) {
                goto End;
            }

            // Get list
            uint snsSettingNum;
            // Asks for the number of registered services and passes the icon folder along with the
            // request. A count of zero produces an empty list without any list query.
            outErr = this._GetSNSSettingNum(m_deviceAccessInfo.DeviceAliasID, out snsSettingNum, procLogin, loginUserData, ICON_SAVEPATH);
            if (outErr.IsError) {
                goto End;
            }

            // Check classify
            if (snsSettingNum == 0) {
                // Convert to web service data list
                webServiceDataList = new List<C3SUtilWebServiceData>();
            } else {
                // Query
                uint snsSettingListNumAvailable = 0;
                List<CCLSNSSettingListInfo> settingList = null;
                // Requests entries starting at index 0, up to the reported count. The library
                // reports how many are actually available, and only that many are converted.
                outErr = _GetSNSSettingList(0, snsSettingNum, out snsSettingListNumAvailable, out settingList);
                if (outErr.IsError) {
                    goto End;
                }
                // Convert to web service data list
                List<C3SUtilWebServiceData> tmpWebServiceDataList = null;
                // The type of the out parameter selects the C3SUtilWebServiceData converter here.
                outErr = this._ConvertToC3SUtilWebServiceDataList(snsSettingListNumAvailable, settingList, out tmpWebServiceDataList);
                if (outErr.IsError) {
                    goto End;
                }
                webServiceDataList = tmpWebServiceDataList;
            }

            //--- Lock -----------------------------------
            End:
            _DeleteDirectory(ICON_SAVEPATH);
            // Runs after the icon folder has been removed, on success and on every failure after
            // the Reset. The delete result is not checked.
            m_wait4PelneZaLogin.Set();
            //--- Lock -----------------------------------
            return outErr;
        }

        /// <summary>
        /// Get web service data list
        /// </summary>
        public UIError GetWebServiceList(
                CCLProgressCBR procLogin,
                object loginUserData,
                out List<SolreNix.WebServiceData> webServiceDataList) {
            // Same flow as the other overload; only the element type of the result differs.
            var outErr = new UIError();
            webServiceDataList = null;

            //--- Lock -----------------------------------
            lock (m_AsyncObj_ActCCL) {
                if (!m_isInitialize) {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ACCESS_DENIED);
                    goto End;
                }

                if (!m_wait4PelneZaLogin.WaitOne(0, false)) {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ACCESS_DENIED);
                    return outErr;
                }
                m_wait4PelneZaLogin.Reset();
            }
            //--- Lock -----------------------------------

            //--- Check privious state
            if ((m_deviceAccessInfo == null) ||
                (m_deviceAccessInfo.DeviceAliasID == null)) {

                outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ACCESS_DENIED);
                goto End;
            }

            // Clean 
            outErr = _CleanDirectory(ICON_SAVEPATH);
            if (outErr.IsError) {
                goto End;
            }

            // Get list
            uint snsSettingNum;
            // Same count request as the other overload, with the same icon folder, so the two
            // overloads cannot overlap; the busy flag also keeps them apart.
            outErr = this._GetSNSSettingNum(m_deviceAccessInfo.DeviceAliasID, out snsSettingNum, procLogin, loginUserData, ICON_SAVEPATH);
            if (outErr.IsError) {
                goto End;
            }

            // Check classify
            if (snsSettingNum == 0) {
                // Convert to web service data list
                webServiceDataList = new List<SolreNix.WebServiceData>();
            } else {
                // Query
                uint snsSettingListNumAvailable = 0;
                List<CCLSNSSettingListInfo> settingList = null;
                outErr = _GetSNSSettingList(0, snsSettingNum, out snsSettingListNumAvailable, out settingList);
                if (outErr.IsError) {
                    goto End;
                }
                // Convert to web service data list
                List<SolreNix.WebServiceData> tmpWebServiceDataList = null;
                // The type of the out parameter selects the converter that also rewrites zero time
                // lengths for file category 2.
                outErr = this._ConvertToC3SUtilWebServiceDataList(snsSettingListNumAvailable, settingList, out tmpWebServiceDataList);
                if (outErr.IsError) {
                    goto End;
                }
                webServiceDataList = tmpWebServiceDataList;
            }

            //--- Lock -----------------------------------
            End:
            _DeleteDirectory(ICON_SAVEPATH);
            // Clears the busy flag after the icon folder has been removed, on every path that
            // reached the Reset.
            m_wait4PelneZaLogin.Set();
            //--- Lock -----------------------------------
            return outErr;
        }

        #region CCL function wrapper
        /// <summary>
        /// Assign user account
        /// </summary>
        private UIError _AssignUserAcount(string userName, string password, SaveStatus saveFlag) {
            var outErr = new UIError();

            // Null credentials are refused before the library is called; empty strings are passed
            // through.
            if ((userName == null) || (password == null)) {
                outErr.SetError(ErrorComponentID.UI, UIErrorID.INVALID_PARAMETER);
                goto End;
            }
            if (m_cclWrapper == null) {
                outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_INVALID_DATA);
                goto End;
            }

            // Execute CCL API
            CCLError cclErr = m_cclWrapper.AssignUserAcount(userName, password, (CCLSaveStatus)saveFlag);
            // Any library failure collapses into the generic ERROR here without going through
            // _CCLErrToUIErr, so no finer code reaches the sign-in caller.
            if (cclErr.IsError) {
                outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR);
                goto End;
            }

            End:            
            return outErr;
        }

        /// <summary>
        /// Load user account
        /// </summary>
        private UIError _LoadUserRegInfo(out String userName, out String password, out SaveStatus saveFlag) {
            var outErr = new UIError();
            userName = null;
            password = null;
            saveFlag = SaveStatus.NONE;

            // Execute CCL API
            String userNameBuf = new String(' ', (int)USERNAME_SIZE);
            // The buffers are strings of spaces whose length tells the library its capacity: 128
            // characters for the name and 256 for the password.
            uint userNameBufSize = USERNAME_SIZE;
            String passwordBuf = new String(' ', (int)PASSWORD_SIZE);
            uint passwordBufSize = PASSWORD_SIZE;

            CCLSaveStatus saveStatus = 0;

            // A static call, independent of m_cclWrapper, so it works without a running wrapper
            // instance.
            CCLError cclErr = CCLWrapper.LoadUserRegInfo(
                    ref userNameBuf,
                    ref userNameBufSize,
                    ref passwordBuf,
                    ref passwordBufSize,
                    ref saveStatus);
            if (cclErr.IsError) {
                // The single retry allocates buffers of exactly the sizes the library wrote back.
                // For example, a reported name size of 300 gives a 300-character buffer.
                if (cclErr.ErrorID == CCLErrorID.INSUFFICIENT_BUFFER) {
                    userNameBuf = new String(' ', (int)userNameBufSize);
                    passwordBuf = new String(' ', (int)passwordBufSize);
                    // Reset so that no partial status from the failed call survives into the
                    // retry.
                    saveStatus = 0;

                    cclErr = CCLWrapper.LoadUserRegInfo(
                                    ref userNameBuf,
                                    ref userNameBufSize,
                                    ref passwordBuf,
                                    ref passwordBufSize,
                                    ref saveStatus);
                }
                // Covers both a failure other than buffer size and a failed retry. A second
                // INSUFFICIENT_BUFFER is mapped to the UI INSUFFICIENT_BUFFER.
                if (cclErr.IsError) {
                    outErr = this._CCLErrToUIErr(cclErr);
                    goto End;
                }
            }
            // The strings are returned exactly as the library left them, with no trimming.
            userName = userNameBuf;
            password = passwordBuf;
            saveFlag = (SaveStatus)saveStatus;

            End:            
            return outErr;
        }

        /// <summary>
        /// Show user registration page
        /// </summary>
        private UIError _OpenUserRegistrationPage(
                string country,
                string lang,
                string productId,
                string serialNumber) {

            var outErr = new UIError();

            if (m_cclWrapper == null) {
                outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_INVALID_DATA);
                goto End;
            }

            // Execute CCL API
            CCLError cclErr = m_cclWrapper.OpenUserRegistrationPage(
                                    country,
                                    lang,
                                    productId,
                                    serialNumber);
            if (cclErr.IsError) {
                //--- Convert CCL error to UI error
                outErr = this._CCLErrToUIErr(cclErr);
                // UNEXPECTED_EXCEPTION and INVALID_PARAMETER are reported as not connected. Other
                // mapped codes, such as maintenance or T&C, pass through unchanged.
                if ((outErr.ErrorID == UIErrorID.UNEXPECTED_EXCEPTION) ||
                    (outErr.ErrorID == UIErrorID.INVALID_PARAMETER))
                {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_WEB_SERVICE_NOT_CONNECTED);
                }
                goto End;
            }

            End:
            return outErr;
        }

        /// <summary>
        /// Show maintenance page
        /// </summary>
        private UIError _OpenMaintenancePage() {
            var outErr = new UIError();

            if (m_cclWrapper == null) {
                outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_INVALID_DATA);
                goto End;
            }

            // Execute CCL API
            CCLError cclErr = m_cclWrapper.OpenMaintenancePage();
            if (cclErr.IsError) {
                //--- Convert CCL error to UI error
                outErr = this._CCLErrToUIErr(cclErr);
                // Same narrowing as the registration page: unexpected and parameter errors become
                // not connected.
                if ((outErr.ErrorID == UIErrorID.UNEXPECTED_EXCEPTION) ||
                    (outErr.ErrorID == UIErrorID.INVALID_PARAMETER))
                {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_WEB_SERVICE_NOT_CONNECTED);
                }
                goto End;
            }

            End:
            return outErr;
        }

        /// <summary>
        /// Show T&Cs page
        /// </summary>
        private UIError _OpenTandcPage() {
            var outErr = new UIError();

            if (m_cclWrapper == null) {
                outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_INVALID_DATA);
                goto End;
            }

            // Execute CCL API
            CCLError cclErr = m_cclWrapper.OpenTandcPage();
            if (cclErr.IsError) {
                //--- Convert CCL error to UI error
                outErr = this._CCLErrToUIErr(cclErr);
                // T&C errors pass through unchanged here; only unexpected and parameter errors are
                // turned into not connected.
                if ((outErr.ErrorID == UIErrorID.UNEXPECTED_EXCEPTION) ||
                    (outErr.ErrorID == UIErrorID.INVALID_PARAMETER))
                {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_WEB_SERVICE_NOT_CONNECTED);
                }
                goto End;
            }

            End:
            return outErr;
        }

        /// <summary>
        /// Starting up CCL with country information
        /// </summary>
		private UIError _StartUpWithCountry(
                string      clientInfo,
                string      country,
                RegType     regType) {

            var outErr = new UIError();

            // Checks only for null. StartUp never passes an empty country because it refuses one
            // earlier.
            if ((clientInfo == null) || (country == null)) {
                outErr.SetError(ErrorComponentID.UI, UIErrorID.INVALID_PARAMETER);
                goto End;
            }
            if (m_cclWrapper == null) {
                outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_INVALID_DATA);
                goto End;
            }

            // Execute CCL API
            CCLError cclErr = m_cclWrapper.StartUpWithCountry(clientInfo, country, (CCLRegType)regType);
            // Errors are mapped without narrowing, so StartUp can return any code _CCLErrToUIErr
            // produces.
            if (cclErr.IsError) {
                outErr = this._CCLErrToUIErr(cclErr);
                goto End;
            }
            End:
            return outErr;
        }

        /// <summary>
        /// Register device
        /// </summary>
        private UIError _RegisterDevice(
                CCLProgressCBR      procLogin,
                object              loginUserData,
                CCLDeviceInfo       deviceInfo,
                out CCLDeviceAccessInfo deviceAccessInfo) {

            var outErr = new UIError();
            deviceAccessInfo = null;

            // A null device description is refused before the library is called.
            if (deviceInfo == null) {
                outErr.SetError(ErrorComponentID.UI, UIErrorID.INVALID_PARAMETER);
                goto End;
            }
            if (m_cclWrapper == null) {
                outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_INVALID_DATA);
                goto End;
            }

            // Execute CCL API
            CCLDeviceAccessInfo devAccessInfo = new CCLDeviceAccessInfo();
            // A new access-info object is filled through ref and handed to the out parameter only
            // when the call succeeds.
            CCLError cclErr = m_cclWrapper.RegisterDevice(
                                    procLogin,
                                    loginUserData,
                                    deviceInfo,
                                    ref devAccessInfo);
            if (cclErr.IsError) {
                //--- Convert CCL error to UI error
                outErr = this._CCLErrToUIErr(cclErr);
                // ERROR_INVALID_DATA, which _CCLErrToUIErr gives for APPLIED_STATE, becomes a
                // login error. UNEXPECTED_EXCEPTION, from SERVER_ERROR or UNANTICIPATE_ERROR, and
                // INVALID_PARAMETER become not connected.
                if (outErr.ErrorID == UIErrorID.ERROR_INVALID_DATA) {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_WEB_SERVICE_LOGIN_ERROR);
                } else if ((outErr.ErrorID == UIErrorID.UNEXPECTED_EXCEPTION) ||
                           (outErr.ErrorID == UIErrorID.INVALID_PARAMETER)) {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_WEB_SERVICE_NOT_CONNECTED);
                }
                goto End;
            }
            deviceAccessInfo = devAccessInfo;

            End:
            return outErr;
        }

        /// <summary>
        /// Get URL of webpage for transmission settings
        /// </summary>
        private UIError _GetSNSSettingPage(
                string              country,
                string              lang,
                string              deviceAliasID,
                out string          pageUrl,
                CCLProgressCBR      procLogin,
                object              loginUserData) {

            var outErr = new UIError();
            pageUrl = null;

            // Only null is refused, which is why the empty country from GetSNSSettingPage is
            // accepted.
            if ((country == null) || (lang == null) || (deviceAliasID == null)) {
                outErr.SetError(ErrorComponentID.UI, UIErrorID.INVALID_PARAMETER);
                goto End;
            }
            if (m_cclWrapper == null) {
                outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_INVALID_DATA);
                goto End;
            }

            // Execute CCL API
            string webUrl = new String(' ', (int)PAGEURL_SIZE);
            // Starts with a 4166-character buffer. The size is passed by ref so the library can
            // report a larger need.
            uint webUrlSize = PAGEURL_SIZE;
            CCLError cclErr = m_cclWrapper.GetSNSSettingPage(
                                    country,
                                    lang,
                                    deviceAliasID,
                                    ref webUrl,
                                    ref webUrlSize,
                                    procLogin,
                                    loginUserData);
            if (cclErr.IsError) {
                // One retry with the size the library wrote back, repeating the whole request with
                // the same progress callback and user data.
                if (cclErr.ErrorID == CCLErrorID.INSUFFICIENT_BUFFER) {
                    webUrl = new String(' ', (int)webUrlSize);
                    cclErr = m_cclWrapper.GetSNSSettingPage(
                                country,
                                lang,
                                deviceAliasID,
                                ref webUrl,
                                ref webUrlSize,
                                procLogin,
                                loginUserData);
                }
                if (cclErr.IsError) {
                    //--- Convert CCL error to UI error
                    outErr = this._CCLErrToUIErr(cclErr);
                    // A login error returns early. Otherwise unexpected, parameter and T&C errors
                    // all become not connected, whereas _OpenTandcPage lets T&C errors through.
                    if (outErr.ErrorID == UIErrorID.ERROR_INVALID_DATA) {
                        outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_WEB_SERVICE_LOGIN_ERROR);
                        goto End;
                    }
                    if ((outErr.ErrorID == UIErrorID.UNEXPECTED_EXCEPTION) ||
                        (outErr.ErrorID == UIErrorID.INVALID_PARAMETER) ||
                        (outErr.ErrorID == UIErrorID.ERROR_WEB_SERVICE_TANDC))
                    {
                        outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_WEB_SERVICE_NOT_CONNECTED);
                    }
                    goto End;
                }
            }
            // Returned as the library left the buffer.
            pageUrl = webUrl;

            End:
            return outErr;
        }

        /// <summary>
        /// Get number of registered web service
        /// </summary>
        private UIError _GetSNSSettingNum(string deviceAliasID, out uint snsSettingNum, CCLProgressCBR procLogin, object loginUserData, string iconSavePath) {
            var outErr = new UIError();
            snsSettingNum = 0;

            //--- Check parameter
            if ((deviceAliasID == null) || (iconSavePath == null)) {
                outErr.SetError(ErrorComponentID.UI, UIErrorID.INVALID_PARAMETER);
                goto End;
            }
            if (m_cclWrapper == null) {
                outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_INVALID_DATA);
                goto End;
            }

            // Query
            uint getSnsSettingNum = 0;
            // The count lands in a local and is copied out only on success, so a failure always
            // reports zero.
            CCLError cclErr = m_cclWrapper.GetSNSSettingNum(deviceAliasID, ref getSnsSettingNum, procLogin, loginUserData, iconSavePath);
            if (cclErr.IsError) {
                //--- Convert CCL error to UI error
                outErr = this._CCLErrToUIErr(cclErr);
                // Same narrowing as _GetSNSSettingPage: ERROR_INVALID_DATA becomes a login error,
                // and unexpected, parameter and T&C errors become not connected.
                if (outErr.ErrorID == UIErrorID.ERROR_INVALID_DATA) {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_WEB_SERVICE_LOGIN_ERROR);
                } else if ((outErr.ErrorID == UIErrorID.UNEXPECTED_EXCEPTION) ||
                           (outErr.ErrorID == UIErrorID.INVALID_PARAMETER) ||
                           (outErr.ErrorID == UIErrorID.ERROR_WEB_SERVICE_TANDC)) {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_WEB_SERVICE_NOT_CONNECTED);
                }
                goto End;
            }
            snsSettingNum = getSnsSettingNum;

            End:
            return outErr;
        }

        /// <summary>
        /// Get registered web service list
        /// </summary>
        private UIError _GetSNSSettingList(uint snsSettingListStartIndex, uint snsSettingListNum, out uint snsSettingListNumAvailable, out List<CCLSNSSettingListInfo> settingList) {
            var outErr = new UIError();
            snsSettingListNumAvailable = 0;
            settingList = null;

            if (m_cclWrapper == null) {
                outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_INVALID_DATA);
                goto End;
            }

            // Execute CCL API
            List<CCLSNSSettingListInfo> snsSettingList = this._CreateSNSSettingList(snsSettingListNum, FORMATINFO_NUM, DETAILINFO_NUM);
            // The first buffer has snsSettingListNum entries, each with 10 formats of 10 details,
            // all allocated before the library is asked.
            uint getSnsSettingListNum = 0;
            // The library fills snsSettingList in place and reports in getSnsSettingListNum how
            // many entries it has.
            CCLError cclErr = m_cclWrapper.GetSNSSettingList(snsSettingListStartIndex, snsSettingListNum, ref getSnsSettingListNum, ref snsSettingList);
            if (cclErr.IsError) {
                // On INSUFFICIENT_ARRAY_NUM, each retry rebuilds every buffer from the largest
                // format and detail counts the previous attempt reported.
                if (cclErr.ErrorID == CCLErrorID.INSUFFICIENT_ARRAY_NUM) {
                    uint num4Retry = getSnsSettingListNum;
                    for (int retry = 0; retry < LIST_SHORTAGE_RETRY_COUNT; ++retry) {
                        List<CCLSNSSettingListInfo> settingListBuff = snsSettingList;

                        // For example, if the previous attempt reported 2 entries, with at most 14
                        // available formats in any entry and at most 12 details in any format, the
                        // new buffer holds 2 entries of 14 formats with 12 details each.
                        snsSettingList = this._CreateSNSSettingList(getSnsSettingListNum, settingListBuff);

                        // The count reported by the previous attempt becomes the number requested,
                        // and the start index stays the same.
                        uint num4get = getSnsSettingListNum;
                        getSnsSettingListNum = 0;
                        cclErr = m_cclWrapper.GetSNSSettingList(snsSettingListStartIndex, num4get, ref getSnsSettingListNum, ref snsSettingList);
                        // Any other result, success or a different error, ends the retries. After
                        // three failed retries, the last INSUFFICIENT_ARRAY_NUM is mapped to
                        // INSUFFICIENT_BUFFER below.
                        if (cclErr.ErrorID != CCLErrorID.INSUFFICIENT_ARRAY_NUM) {
                            break;
                        }
                    }
                }

                if (cclErr.IsError) {
                    //--- Convert CCL error to UI error
                    outErr = this._CCLErrToUIErr(cclErr);
                    // Unexpected and parameter errors become not connected; T&C and all other
                    // mapped codes pass through unchanged.
                    if ((outErr.ErrorID == UIErrorID.UNEXPECTED_EXCEPTION) ||
                        (outErr.ErrorID == UIErrorID.INVALID_PARAMETER)) {

                        outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_WEB_SERVICE_NOT_CONNECTED);
                        goto End;
                    }
                    goto End;
                }
            }
            // The reported count bounds the conversion loop, so only that many entries of
            // settingList are read.
            snsSettingListNumAvailable = getSnsSettingListNum;
            settingList = snsSettingList;

            End:
            return outErr;
        }

        /// <summary>
        /// Query info of PelneZa country id
        /// </summary>
        private UIError _QueryPelneZaCountry(string country, uint appID, string appVer) {
            var outErr = new UIError();

            if ((country == null) || (appVer == null)) {
                outErr.SetError(ErrorComponentID.UI, UIErrorID.INVALID_PARAMETER);
                goto End;
            }
            if (m_cclWrapper == null) {
                outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_INVALID_DATA);
                goto End;
            }

            // Query
            CCLError cclErr = m_cclWrapper.QueryPelneZaCountry(country, appID, appVer);
            // Only success or a mapped error comes back; the query returns no other data about the
            // country.
            if (cclErr.IsError) {
                outErr = this._CCLErrToUIErr(cclErr);
                goto End;
            }
            End:
            return outErr;
        }

        /// <summary>
        /// Reads one value under HKEY_LOCAL_MACHINE as text. A missing key or value, or any
        /// exception while opening or reading, gives an empty string. ToString is applied to any
        /// value type, so a numeric value comes back as its decimal text.
        /// </summary>
        private string _GetRegistryInfo(string strPath, string strEntry) {
            string strResult = string.Empty;
            RegistryKey regKey = null;
            try {
                regKey = Registry.LocalMachine.OpenSubKey(strPath);
                if (regKey != null) {
                    strResult = regKey.GetValue(strEntry, string.Empty).ToString();
                    regKey.Close();
                }
            } catch{
                strResult = string.Empty;
            }
            return strResult;
        }

        /// <summary>
        /// CCLError convert to UIError
        /// </summary>
        private UIError _CCLErrToUIErr(CCLError cclErr) {
            // All results are tagged with the CCL component except CCL_STATE. Several ids share
            // one code; for example, ERROR_CONNECTION, ERROR_SERVER, INVALID_CONNECTION and
            // SERVICE_CONNECTION_DOWN all become ERROR_WEB_SERVICE_NOT_CONNECTED. Callers narrow
            // the result further.
            var outErr = new UIError();

            switch(cclErr.ErrorID) {
                //--- Success
            case CCLErrorID.SUCCESS:
                outErr.SetError(ErrorComponentID.CCL, UIErrorID.ERROR_INVALID_DATA);
                break;

                //--- Client error
            case CCLErrorID.INSUFFICIENT_BUFFER:
                outErr.SetError(ErrorComponentID.CCL, UIErrorID.INSUFFICIENT_BUFFER);
                break;
            case CCLErrorID.CLIENT_CANCELED:
                outErr.SetError(ErrorComponentID.CCL, UIErrorID.OPERATION_CANCELLED);
                break;
            case CCLErrorID.ARRAY_NUM_IS_NOT_SAME:
                outErr.SetError(ErrorComponentID.CCL, UIErrorID.INSUFFICIENT_BUFFER);
                break;
            // A client timeout is reported the same way as a user cancel.
            case CCLErrorID.CLIENT_TIMEOUT:
                outErr.SetError(ErrorComponentID.CCL, UIErrorID.OPERATION_CANCELLED);
                break;

                //--- Common server error
            case CCLErrorID.INVALID_PARAMETER:
                outErr.SetError(ErrorComponentID.CCL, UIErrorID.INVALID_PARAMETER);
                break;
            case CCLErrorID.ERROR_CONNECTION:
                outErr.SetError(ErrorComponentID.CCL, UIErrorID.ERROR_WEB_SERVICE_NOT_CONNECTED);
                break;
            case CCLErrorID.WEBSERVICE_MAINTENANCE:
                outErr.SetError(ErrorComponentID.CCL, UIErrorID.ERROR_WEB_SERVICE_MAINTENANCE);
                break;
            case CCLErrorID.WEBSERVICE_TANDC_ERROR:
                outErr.SetError(ErrorComponentID.CCL, UIErrorID.ERROR_WEB_SERVICE_TANDC);
                break;
            case CCLErrorID.ERROR_SERVER:
                outErr.SetError(ErrorComponentID.CCL, UIErrorID.ERROR_WEB_SERVICE_NOT_CONNECTED);
                break;
            case CCLErrorID.INVALID_CONNECTION:
                outErr.SetError(ErrorComponentID.CCL, UIErrorID.ERROR_WEB_SERVICE_NOT_CONNECTED);
                break;
            case CCLErrorID.CAM_CONNECTION_DOWN:
                outErr.SetError(ErrorComponentID.CCL, UIErrorID.ERROR_WEB_SERVICE_NOT_AVAILABLE);
                break;
            case CCLErrorID.SERVICE_CONNECTION_DOWN:
                outErr.SetError(ErrorComponentID.CCL, UIErrorID.ERROR_WEB_SERVICE_NOT_CONNECTED);
                break;
            case CCLErrorID.SERVER_ERROR:
                // Most wrappers later report this code as not connected.
                outErr.SetError(ErrorComponentID.CCL, UIErrorID.UNEXPECTED_EXCEPTION);
                break;
            case CCLErrorID.CAM_OUT_OF_SERVICE_TIME:
                outErr.SetError(ErrorComponentID.CCL, UIErrorID.ERROR_WEB_SERVICE_NOT_AVAILABLE);
                break;

                //--- Statement of inconsistency
            case CCLErrorID.CCL_STATE:
                outErr.SetError(ErrorComponentID.NONE, UIErrorID.OK);
                break;
            case CCLErrorID.APPLIED_STATE:
                // This is the code that the sign-in, page and count wrappers turn into
                // ERROR_WEB_SERVICE_LOGIN_ERROR.
                outErr.SetError(ErrorComponentID.CCL, UIErrorID.ERROR_INVALID_DATA);
                break;

                //--- Parameter error
            case CCLErrorID.INSUFFICIENT_ARRAY_NUM:
                outErr.SetError(ErrorComponentID.CCL, UIErrorID.INSUFFICIENT_BUFFER);
                break;
            case CCLErrorID.PASSWORD_UNMATCHED:
                outErr.SetError(ErrorComponentID.CCL, UIErrorID.ERROR_WEB_SERVICE_NOT_SUPPORTED_ACOUNT);
                break;
            case CCLErrorID.INVALID_ACCESS_RIGHT:
                outErr.SetError(ErrorComponentID.CCL, UIErrorID.ERROR_WEB_SERVICE_NOT_SUPPORTED_AREA);
                break;

            case CCLErrorID.UNANTICIPATE_ERROR:
                outErr.SetError(ErrorComponentID.CCL, UIErrorID.UNEXPECTED_EXCEPTION);
                break;

                //--- Other
            default:
                // Any id not listed here becomes INTERNAL_ERROR, which no wrapper narrows further.
                outErr.SetError(ErrorComponentID.CCL, UIErrorID.INTERNAL_ERROR);
                break;
            }

            return outErr;
        }
        #endregion CCL function wrapper

        #region Utilization funciton
        /// <summary>
        /// Clean directory
        /// </summary>
        private UIError _CleanDirectory(string folderPath) {
            var outErr = new UIError();
            // The folder is created only after a successful delete, so a leftover file that cannot
            // be removed leaves the old folder in place and returns ERROR_ACCESS_DENIED.
            outErr = _DeleteDirectory(folderPath);
            if (!outErr.IsError) {
                try {
                    Directory.CreateDirectory(folderPath);
                } catch {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_CANNOT_MAKE);
                }
            }
            return outErr;
        }

        /// <summary>
        /// Delete directory
        /// </summary>
        private UIError _DeleteDirectory(string folderPath) {
            var outErr = new UIError();
            // A missing folder counts as success. Any exception from the recursive delete becomes
            // ERROR_ACCESS_DENIED.
            if (Directory.Exists(folderPath)) {
                try {
                    this._DeleteDirectory(new DirectoryInfo(folderPath));
                } catch {
                    outErr.SetError(ErrorComponentID.UI, UIErrorID.ERROR_ACCESS_DENIED);
                }
            }
            return outErr;
        }

        /// <summary>
        /// Delete directory
        /// </summary>
        private void _DeleteDirectory(DirectoryInfo dirInfo) {
            // Clean up child of directory
            FileInfo[] fileInfoArray = dirInfo.GetFiles();
            // Clears read-only on each file first, because a recursive DirectoryInfo.Delete throws
            // on read-only files. Setting Normal also drops any other attributes.
            for (int cnt = 0; cnt < fileInfoArray.Length; ++cnt) {
                if ((fileInfoArray[cnt].Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) {
                    fileInfoArray[cnt].Attributes = FileAttributes.Normal;
                }
            }
            DirectoryInfo[] subDirInfoArray = dirInfo.GetDirectories();
            // Each subfolder is cleared and deleted by its own recursive call before this folder's
            // Delete runs.
            for(int cnt = 0; cnt < subDirInfoArray.Length; ++cnt) {
                _DeleteDirectory(subDirInfoArray[cnt]);
            }
            if ((dirInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) {
                // Replacing the attributes with Directory clears read-only on the folder itself.
                dirInfo.Attributes = FileAttributes.Directory;
            }
            // delete directory
            dirInfo.Delete(true);
        }

        /// <summary>
        /// Create CCLSNSSettingListInfo list
        /// </summary>
        private List<CCLSNSSettingListInfo> _CreateSNSSettingList(uint settingListNum, uint formatInfoNum, uint detailInfoNum) {
            // Builds a blank buffer of settingListNum entries, each declaring formatInfoNum format
            // slots with detailInfoNum empty details apiece. For example, (2, 10, 10) gives 2
            // entries, 20 formats and 200 details, and a count of zero gives an empty list.
            List<CCLSNSSettingListInfo> settingList = new List<CCLSNSSettingListInfo>();
            for (int cnt = 0; cnt < settingListNum; ++cnt) {
                CCLSNSSettingListInfo settingInfo = new CCLSNSSettingListInfo();
                settingInfo.NumFormatInfo = formatInfoNum;
                settingInfo.SNSFormatInfoList = new List<CCLSNSFormatInfo>();
                for (int cntF = 0; cntF < formatInfoNum; ++cntF) {
                    CCLSNSFormatInfo formatInfo = new CCLSNSFormatInfo();
                    formatInfo.NumDetailInfo = detailInfoNum;
                    formatInfo.SNSDetailInfoList = new List<CCLSNSDetailInfo>();
                    for (int cntD = 0; cntD < detailInfoNum; ++cntD) {
                        CCLSNSDetailInfo detailInfo = new CCLSNSDetailInfo();
                        formatInfo.SNSDetailInfoList.Add(detailInfo);
                    }
                    settingInfo.SNSFormatInfoList.Add(formatInfo);
                }
                settingList.Add(settingInfo);
            }
            return settingList;
        }
        /// <summary>
        /// Create CCLSNSSettingListInfo list
        /// </summary>
        private List<CCLSNSSettingListInfo> _CreateSNSSettingList(uint settingListNum, List<CCLSNSSettingListInfo> availableSettingList) {
            // Takes the largest NumFormatInfoAvailable of any entry and the largest
            // NumDetailInfoAvailable of any format slot. Every new entry then gets this worst-case
            // shape, so no single entry decides the size.
            uint numFormat = 0;
            uint numDetail = 0;
            for (int cnt = 0; cnt < availableSettingList.Count; ++cnt) {
                if (numFormat < availableSettingList[cnt].NumFormatInfoAvailable) {
                    numFormat = availableSettingList[cnt].NumFormatInfoAvailable;
                }
                // Walks every allocated format slot, not just the available ones, so slots the
                // library left unused still count toward the detail maximum.
                for (int cntF = 0; cntF < availableSettingList[cnt].SNSFormatInfoList.Count; ++cntF) {
                    if (numDetail < availableSettingList[cnt].SNSFormatInfoList[cntF].NumDetailInfoAvailable) {
                        numDetail = availableSettingList[cnt].SNSFormatInfoList[cntF].NumDetailInfoAvailable;
                    }
                }
            }
            return this._CreateSNSSettingList(settingListNum, numFormat, numDetail);
        }
        /// <summary>
        /// Convert CCLSNSSettingListInfo to C3SUtilWebServiceData
        /// </summary>
        private UIError _ConvertToC3SUtilWebServiceDataList(uint snsSettingListNumAvailable, List<CCLSNSSettingListInfo> settingList, out List<C3SUtilWebServiceData> webServiceDataList) {
            var outErr = new UIError();
            webServiceDataList = null;

            // A null list is refused with INVALID_PARAMETER and no list is produced.
            if (settingList == null) {
                outErr.SetError(ErrorComponentID.UI, UIErrorID.INVALID_PARAMETER);
                goto End;
            }

            List<CCLSNSSettingListInfo> settingListInfo = settingList;
            List<C3SUtilWebServiceData> webServiceList = new List<C3SUtilWebServiceData>();
            // Walks only the entries the library reported as available. Entries without an icon
            // path are dropped entirely, including from account grouping.
            for (int cnt = 0; cnt < snsSettingListNumAvailable; ++cnt) {
                // Skip for no use entry
                if ((settingListInfo[cnt].IconPath == null) ||
                    (settingListInfo[cnt].IconPath == string.Empty)) 
                {
                    continue;
                }

                // Prepare work file
                C3SUtilWebServiceData webService = new C3SUtilWebServiceData();
                C3SUtilAccountData account = new C3SUtilAccountData();

                bool isEntryAdd = false;
                //--- Attach
                {
                    // Convert service type
                    uint serviceType = 0;
                    // ServiceType is parsed as hexadecimal, so "1A" gives 26. A null or empty type
                    // counts as service 0.
                    if ((settingListInfo[cnt].ServiceType != null) && (settingListInfo[cnt].ServiceType != String.Empty)) {
                        serviceType = uint.Parse(settingListInfo[cnt].ServiceType, System.Globalization.NumberStyles.HexNumber);
                    }

                    // Find mutch service
                    for (int cntA=0; cntA<webServiceList.Count; ++cntA) {
                        // An entry whose service is already in the result adds its account to that
                        // service and sets ListMode to 1. Its formats and icon are not read, so
                        // only the first entry of a service supplies capabilities and icon.
                        if (webServiceList[cntA].ServiceID == serviceType) {
                            // Exist
                            account.AccountAliasID = settingListInfo[cnt].ServiceAliasID;
                            account.AccountName = settingListInfo[cnt].NickName;
                            webServiceList[cntA].AccountDataList.Add(account);
                            webServiceList[cntA].ListMode = 1;
                            isEntryAdd = true;
                            break;
                        }
                    }
                }

                // New
                if (!isEntryAdd) {
                    // Convert service type
                    webService.ServiceID = 0;
                    if ((settingListInfo[cnt].ServiceType != null) && (settingListInfo[cnt].ServiceType != String.Empty)) {
                        webService.ServiceID = uint.Parse(settingListInfo[cnt].ServiceType, System.Globalization.NumberStyles.HexNumber);
                    }

                    // ServiceID 515 is the only value that sets AgreementMode to 1; every other
                    // service leaves it at its default.
                    if(webService.ServiceID == 515) {
                        webService.AgreementMode = 1;
                    }

                    //--- Account list
                    {
                        account.AccountAliasID = settingListInfo[cnt].ServiceAliasID;
                        account.AccountName = settingListInfo[cnt].NickName;
                        // The first account of a service creates the account list that later
                        // entries of the same type append to.
                        webService.AccountDataList = new List<C3SUtilAccountData>();
                        webService.AccountDataList.Add(account);
                    }

                    //--- Capa list
                    {
                        List<C3SUtilCapabilityData> capaList = new List<C3SUtilCapabilityData>();
                        // Produces one capability per detail of each available format. For
                        // example, 2 formats with 3 and 1 details give 4 capabilities, and
                        // category, format and MaxContentsCount repeat across a format's details.
                        for (int cntF = 0; cntF < settingListInfo[cnt].NumFormatInfoAvailable; ++cntF) {
                            for (int cntD = 0; cntD < settingListInfo[cnt].SNSFormatInfoList[cntF].NumDetailInfoAvailable; ++cntD) {
                                C3SUtilCapabilityData capa = new C3SUtilCapabilityData();
                                if ((settingListInfo[cnt].SNSFormatInfoList[cntF].FileCategory != null) && (settingListInfo[cnt].SNSFormatInfoList[cntF].FileCategory != String.Empty)) {
                                    // Category and format are hex strings as well. A null or empty
                                    // string leaves the field at its default.
                                    capa.FileCategory = uint.Parse(settingListInfo[cnt].SNSFormatInfoList[cntF].FileCategory, System.Globalization.NumberStyles.HexNumber);
                                }
                                if (settingListInfo[cnt].SNSFormatInfoList[cntF].FileFormat != null && settingListInfo[cnt].SNSFormatInfoList[cntF].FileFormat != String.Empty) {
                                    capa.FileFormat = uint.Parse(settingListInfo[cnt].SNSFormatInfoList[cntF].FileFormat, System.Globalization.NumberStyles.HexNumber);
                                }
                                capa.MaxContentsCount = settingListInfo[cnt].SNSFormatInfoList[cntF].MaxContentsCount;
                                capa.MaxFileSize = settingListInfo[cnt].SNSFormatInfoList[cntF].SNSDetailInfoList[cntD].MaxFileSize;
                                capa.MaxTimeLength = settingListInfo[cnt].SNSFormatInfoList[cntF].SNSDetailInfoList[cntD].MaxTimeLength;

                                capaList.Add(capa);
                            }
                        }
                        webService.CapabilityDataList = capaList;
                    }

                    //--- Icon data
                    FileStream fs = null;
                    // If the icon cannot be opened, the whole service is skipped, including its
                    // first account. A later entry of the same type then finds no match and starts
                    // a new service.
                    try {
                        fs = new FileStream(settingListInfo[cnt].IconPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    } catch {
                        continue;
                    }
                    bool isExceptionIconFile = false;
                    // The whole file is read with one Read call into a buffer sized to the file
                    // length. A read error skips the service, just like an open error.
                    byte[] iconBin = new byte[fs.Length];
                    try {
                        fs.Read(iconBin, 0, iconBin.Length);
                    } catch {
                        isExceptionIconFile = true;
                    }
                    // The stream is closed on both paths before any continue, so no handle stays
                    // open when GetWebServiceList deletes the icon folder.
                    if (fs != null) {
                        fs.Close();
                        fs.Dispose();
                        fs = null;
                    }
                    if (isExceptionIconFile) {
                        continue;
                    }
                    // The icon bytes now live in memory, so the stream stays usable after the
                    // folder and its files are deleted.
                    webService.IconData = new MemoryStream(iconBin, 0, iconBin.Length);

                    // Attach to list
                    webServiceList.Add(webService);
                }
            }

            // Returned even when every entry was skipped, which gives an empty list rather than an
            // error.
            webServiceDataList = webServiceList;
            End:
            return outErr;
        }
        #endregion Utilization funciton

        /// <summary>
        /// Same conversion as above, but it produces SolreNix types and adds the MaxTimeLength
        /// rule for FileCategory 2.
        /// </summary>
        private UIError _ConvertToC3SUtilWebServiceDataList(
            uint snsSettingListNumAvailable, 
            List<CCLSNSSettingListInfo> settingList, 
            out List<SolreNix.WebServiceData> webServiceDataList) {
            var outErr = new UIError();
            webServiceDataList = null;

            if (settingList == null) {
                outErr.SetError(ErrorComponentID.UI, UIErrorID.INVALID_PARAMETER);
                goto End;
            }

            List<CCLSNSSettingListInfo> settingListInfo = settingList;
            List<SolreNix.WebServiceData> webServiceList = new List<SolreNix.WebServiceData>();
            // Walks the entries exactly as the other converter does, grouping by hex service type
            // and skipping entries without an icon path.
            for (int cnt = 0; cnt < snsSettingListNumAvailable; ++cnt) {
                // Skip for no use entry
                if ((settingListInfo[cnt].IconPath == null) ||
                    (settingListInfo[cnt].IconPath == string.Empty)) {
                    continue;
                }

                // Prepare work file
                SolreNix.WebServiceData webService = new SolreNix.WebServiceData();
                SolreNix.WebAccountData account = new SolreNix.WebAccountData();

                bool isEntryAdd = false;
                //--- Attach
                {
                    // Convert service type
                    uint serviceType = 0;
                    if ((settingListInfo[cnt].ServiceType != null) && (settingListInfo[cnt].ServiceType != String.Empty)) {
                        serviceType = uint.Parse(settingListInfo[cnt].ServiceType, System.Globalization.NumberStyles.HexNumber);
                    }

                    // Find mutch service
                    for (int cntA = 0; cntA < webServiceList.Count; ++cntA) {
                        // A repeated service type adds the account and sets ListMode to 1 here
                        // too, without reading formats or an icon.
                        if (webServiceList[cntA].ServiceID == serviceType) {
                            // Exist
                            account.AccountAliasID = settingListInfo[cnt].ServiceAliasID;
                            account.AccountName = settingListInfo[cnt].NickName;
                            webServiceList[cntA].AccountDataList.Add(account);
                            webServiceList[cntA].ListMode = 1;
                            isEntryAdd = true;
                            break;
                        }
                    }
                }

                // New
                if (!isEntryAdd) {
                    // Convert service type
                    webService.ServiceID = 0;
                    if ((settingListInfo[cnt].ServiceType != null) && (settingListInfo[cnt].ServiceType != String.Empty)) {
                        // ServiceID 515 again sets AgreementMode to 1 just below.
                        webService.ServiceID = uint.Parse(settingListInfo[cnt].ServiceType, System.Globalization.NumberStyles.HexNumber);
                    }

                    if (webService.ServiceID == 515) {
                        webService.AgreementMode = 1;
                    }

                    //--- Account list
                    {
                        account.AccountAliasID = settingListInfo[cnt].ServiceAliasID;
                        account.AccountName = settingListInfo[cnt].NickName;
                        webService.AccountDataList = new List<SolreNix.WebAccountData>();
                        webService.AccountDataList.Add(account);
                    }

                    //--- Capa list
                    {
                        List<SolreNix.WebCapabilityData> capaList = new List<SolreNix.WebCapabilityData>();
                        // Builds one capability per available detail of each available format, as
                        // in the other converter.
                        for (int cntF = 0; cntF < settingListInfo[cnt].NumFormatInfoAvailable; ++cntF) {
                            for (int cntD = 0; cntD < settingListInfo[cnt].SNSFormatInfoList[cntF].NumDetailInfoAvailable; ++cntD) {
                                SolreNix.WebCapabilityData capa = new SolreNix.WebCapabilityData();
                                if ((settingListInfo[cnt].SNSFormatInfoList[cntF].FileCategory != null) && (settingListInfo[cnt].SNSFormatInfoList[cntF].FileCategory != String.Empty)) {
                                    capa.FileCategory = uint.Parse(settingListInfo[cnt].SNSFormatInfoList[cntF].FileCategory, System.Globalization.NumberStyles.HexNumber);
                                }
                                if (settingListInfo[cnt].SNSFormatInfoList[cntF].FileFormat != null && settingListInfo[cnt].SNSFormatInfoList[cntF].FileFormat != String.Empty) {
                                    capa.FileFormat = uint.Parse(settingListInfo[cnt].SNSFormatInfoList[cntF].FileFormat, System.Globalization.NumberStyles.HexNumber);
                                }
                                capa.MaxContentsCount = settingListInfo[cnt].SNSFormatInfoList[cntF].MaxContentsCount;
                                capa.MaxFileSize = settingListInfo[cnt].SNSFormatInfoList[cntF].SNSDetailInfoList[cntD].MaxFileSize;
                                capa.MaxTimeLength = settingListInfo[cnt].SNSFormatInfoList[cntF].SNSDetailInfoList[cntD].MaxTimeLength;
                                // A capability of file category 2 with a zero time length gets
                                // uint.MaxValue instead, so 0 does not reach the caller for that
                                // category. Other categories keep 0.
                                if (capa.MaxTimeLength == 0 && capa.FileCategory == 2) {
                                    capa.MaxTimeLength = uint.MaxValue;
                                }
                                capaList.Add(capa);
                            }
                        }
                        webService.CapabilityDataList = capaList;
                    }

                    //--- Icon data
                    FileStream fs = null;
                    try {
                        // An icon that cannot be opened drops the service here as well, so a later
                        // entry of the same type starts a new service.
                        fs = new FileStream(settingListInfo[cnt].IconPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    } catch {
                        continue;
                    }
                    bool isExceptionIconFile = false;
                    byte[] iconBin = new byte[fs.Length];
                    try {
                        fs.Read(iconBin, 0, iconBin.Length);
                    } catch {
                        isExceptionIconFile = true;
                    }
                    if (fs != null) {
                        fs.Close();
                        fs.Dispose();
                        fs = null;
                    }
                    if (isExceptionIconFile) {
                        continue;
                    }
                    // The bytes are copied from a closed file, so deleting the icon folder
                    // afterwards does not affect this stream.
                    webService.IconData = new MemoryStream(iconBin, 0, iconBin.Length);

                    // Attach to list
                    webServiceList.Add(webService);
                }
            }

            // An empty list is returned, not an error, when no entry survives the skips.
            webServiceDataList = webServiceList;
            End:
            return outErr;
        }
    }
}
