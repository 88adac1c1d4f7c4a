/*
 * Wraps a native component-update library. Each public call passes the library a path inside a
 * per-product temp folder, and the library reads or writes an XML file there. The returned status
 * code is then mapped to a UIError. Results are read back through XmlSerializer into the nested
 * list classes, which are copied into caller-facing AUInstalledComponent or AULatestComponent
 * lists. ExecuteAction instead writes an action list first, runs the update, and reads the same
 * file back for per-component results. Every call deletes its XML file before and after use. While
 * an update runs, the progress callback, cancel event and caller object sit in fields so the
 * native progress hook can reach them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Text;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Xml.Schema;

using AUForCWDC8;

namespace CA301UI
{
    public class AUManager : IDisposable
    {
        private bool m_isDisposed;
        /// <summary>
        /// Read once per instance. It is passed to the library as the application name and written
        /// into the action list as ParentAppName.
        /// </summary>
        private readonly string def_Application_Name = Application.ProductName;

        /// <summary>
        /// Folder for the exchange XML files. Each public call reads it at call time, so a new
        /// value set through TmpPath affects only later calls.
        /// </summary>
        private string tmpPath;
        public string TmpPath
        {
            get { return tmpPath; }
            set { tmpPath = value; }
        }
        
        /// <summary>
        /// Each call uses its fixed file name, so repeated calls on one instance reuse the same
        /// file; the pre-clear and final delete in each method keep runs from seeing each other's
        /// data.
        /// </summary>
        private readonly string def_xml_Installed_File_Name = "AUInstalled.xml";
        private readonly string def_xml_Latest_File_Name = "AULatest.xml";
        private readonly string def_xml_Action_File_Name = "AUAction.xml";
        /// <summary>
        /// Data version sent to GetLatestComponentList whenever g_china is false.
        /// </summary>
        private readonly string def_xml_Data_Version = "1.0.0.1";

        /// <summary>
        /// Set at the start of ExecuteAction and cleared at its end. _UpdateProgressCallback reads
        /// these three fields while the native update runs.
        /// </summary>
        private AUProgressCB m_progressCallback;
        private object m_progressRefer;
        private System.Threading.ManualResetEvent m_cancelEvent;


        public AUManager()
        {
            m_isDisposed = false;

            // The trailing separator makes Path.GetDirectoryName of any file path built from this
            // give the folder itself. For example, a temp folder C:\Temp\ and product App give
            // C:\Temp\App\, and the installed list lands at C:\Temp\App\AUInstalled.xml.
            tmpPath = Path.Combine(Path.GetTempPath(), Application.ProductName) + Path.DirectorySeparatorChar;
        }

        ~AUManager()
        {
            Dispose();
        }

        /// <summary>
        /// Holds no resource of its own. The flag only makes repeated calls return early, and the
        /// finalizer routes through here as well.
        /// </summary>
        public virtual void Dispose()
        {
            if (m_isDisposed)
                return;
            m_isDisposed = true;

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Static, so setting it switches the data version for every instance. It is read only in
        /// GetLatestList.
        /// </summary>
        public static bool g_china = false;

        #region XML Class set

        #region Installed List
        [XmlType("InstalledComponentList")]
        public class InstalledList
        {
            /// <summary>
            /// XmlElement on the list makes each entry a repeated Component element directly under
            /// the root, with no wrapper element.
            /// </summary>
            [XmlElement("Component")]
            public List<InstalledComponent> ComponentList = new List<InstalledComponent>();
        }

        public class InstalledComponent
        {
            /// <summary>
            /// All three values are read from attributes of each Component element and are copied
            /// as-is into AUInstalledComponent.
            /// </summary>
            [XmlAttribute("ID")]
            public string ComponentID = string.Empty;
            [XmlAttribute("Path")]
            public string InstallPath = string.Empty;
            [XmlAttribute("Version")]
            public string Version = string.Empty;
        }
        #endregion

        #region Latest List
        [XmlType("LatestComponentList")]
        public class LatestList
        {
            [XmlElement("Component")]
            public List<LatestComponent> ComponentList = new List<LatestComponent>();
        }

        public class LatestComponent
        {
            [XmlAttribute("ID")]
            public string ComponentID = string.Empty;
            [XmlAttribute("Version")]
            public string Version = string.Empty;
        }
        #endregion

        #region Action List
        [XmlType("ActionList")]
        public class ActionList
        {
            /// <summary>
            /// XmlSerializer writes the enum member name here, not its number.
            /// </summary>
            [XmlAttribute("ComponentType")]
            public AUComponentType ComponentType;
            [XmlAttribute("ParentAppName")]
            public string ApplicationName = string.Empty;

            [XmlElement("Component")]
            public List<ActionComponent> ActionComponentList = new List<ActionComponent>();

            /// <summary>
            /// Follows the XmlSerializer Specified pattern: ComponentType is written only while
            /// this is true. XmlIgnore keeps the flag itself out of the XML.
            /// </summary>
            [XmlIgnore]
            public bool ComponentTypeSpecified = true;
        }

        public class ActionComponent
        {
            [XmlAttribute("Action")]
            public AUActionID ActionType;
            /// <summary>
            /// Never written in the request. The value read back after UpdateComponents comes from
            /// the file as the library left it, and ExecuteAction treats 0 or SUCCESS as success.
            /// </summary>
            [XmlAttribute("Result")]
            public int Result;
            [XmlAttribute("ID")]
            public string ComponentID = string.Empty;
            [XmlAttribute("Path")]
            public string Path = string.Empty;
            [XmlAttribute("Version")]
            public string Version = string.Empty;

            /// <summary>
            /// When false, XmlSerializer leaves the matching attribute out on write. ExecuteAction
            /// clears PathSpecified and ResultSpecified for every entry, and clears
            /// VersionSpecified when no version was given.
            /// </summary>
            [XmlIgnore]
            public bool PathSpecified = true;
            [XmlIgnore]
            public bool VersionSpecified = true;
            [XmlIgnore]
            public bool ResultSpecified = true;
        }
        #endregion

        #endregion

        #region Dll Functions
        /// <summary>
        /// CharSet.Ansi marshals the string arguments as ANSI strings. GetInstalledList reads the
        /// installed list from the second argument's path after this returns.
        /// </summary>
        [DllImport("LaunchChecker.dll", EntryPoint = "GetInstalledComponentList", CharSet = CharSet.Ansi)]
        public static extern AUErrorID GetInstalledComponentList(
            string appName, 
            string installedComponentListXmlPath, 
            string componentType);

        /// <summary>
        /// GetLatestList reads the latest list from the first argument's path afterwards. The third
        /// argument is the data-version string.
        /// </summary>
        [DllImport("LaunchChecker.dll", EntryPoint = "GetLatestComponentList", CharSet = CharSet.Ansi)]
        public static extern AUErrorID GetLatestComponentList(
            string latestComponentListXML, 
            string componentType, 
            string version);

        [DllImport("LaunchChecker.dll", EntryPoint = "SupportComponentsManagement")]
        public static extern AUErrorID SupportComponentsManagement();

        /// <summary>
        /// _UpdateProgressCallback is passed as the delegate. It returns false once the cancel
        /// event passed to ExecuteAction is set.
        /// </summary>
        [DllImport("LaunchChecker.dll", EntryPoint = "UpdateComponents", CharSet = CharSet.Ansi)]
        public static extern AUErrorID UpdateComponents(
            string parentAppName,
            string actionListXmlPath,
            string componentType,
            AUForCWDC8.AUWComponentsProgressCB progressCallback);
        #endregion
        
        #region Function

        /// <summary>
        ///     Update Manager的サポート状況を取得する
        /// </summary>
        public UIError IsSupported()
        {
            UIError retError = new UIError();
            // Only UNSUPPORTED_OS and UNSUPPORTED_ADMIN count as not supported. Any other
            // non-success code becomes an internal error.
            AUErrorID auError = SupportComponentsManagement();

            switch (auError)
            {
                case AUErrorID.SUCCESS:
                    break;

                case AUErrorID.UNSUPPORTED_OS:
                case AUErrorID.UNSUPPORTED_ADMIN:
                    retError.SetError(ErrorComponentID.AU, UIErrorID.NOT_SUPPORTED);
                    break;

                default:
                    retError.SetError(ErrorComponentID.AU, UIErrorID.INTERNAL_ERROR);
                    break;
            }
            return retError;
        }



        /// <summary>
        ///     インストール済のコンポーネント情報を取得する
        /// </summary>
        /// <param name="lstInstalled">コンポーネント情報リスト</param>
        /// <returns>エラー情報格納クラス</returns>
        public UIError GetInstalledList(AUComponentType componentType, out List<AUInstalledComponent> lstInstalled)
        {
            UIError retError = new UIError();

            AUErrorID auError = 0;
            string xmlPath = string.Empty;
            lstInstalled = null;

            // The pre-clear below keeps a file left by an earlier call from being read as this
            // call's result.
            xmlPath = Path.Combine(tmpPath, def_xml_Installed_File_Name);
            
            // 事前クリア処理
            try
            {
                // If the folder exists, only the old file is removed; File.Delete does nothing
                // when the file is absent. Otherwise the folder is created so the library has
                // somewhere to write.
                if (Directory.Exists(Path.GetDirectoryName(xmlPath)))
                {
                    File.Delete(xmlPath);
                }
                else
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(xmlPath));
                }
            }
            catch
            {
                MessageBox.Show("ERRR");
                retError.SetError(ErrorComponentID.UI, UIErrorID.INTERNAL_ERROR);
                // Skips the native call, so auError keeps its initial value for the final mapping.
                goto FuncEnd;
            }

            // componentType.ToString() passes the enum member name, not its number.
            auError = GetInstalledComponentList(
                def_Application_Name,
                xmlPath,
                componentType.ToString());

            // DIFF_APP_INSTALLED becomes success with an empty list, so callers see no components
            // rather than an error.
            if (auError == AUErrorID.DIFF_APP_INSTALLED)
            {
                lstInstalled = new List<AUInstalledComponent>();
                auError = AUErrorID.SUCCESS;
            }
            else
            {
                // リストの内容を格納
                InstalledList xmlList = new InstalledList();
                // Every other status, failures included, still attempts the load. A missing or
                // unreadable file makes retError an error and leaves lstInstalled null.
                retError = _LoadInstalledComponentList(xmlPath, out xmlList);
                if (retError.IsError == false)
                {
                    {
                        // リスト数が決まったのでここでconstruct
                        lstInstalled = new List<AUInstalledComponent>(xmlList.ComponentList.Count);

                        for (int i = 0; i < xmlList.ComponentList.Count; i++)
                        {
                            AUInstalledComponent tmpInstalled = new AUInstalledComponent();

                            tmpInstalled.ComponentID = xmlList.ComponentList[i].ComponentID;
                            tmpInstalled.InstallPath = xmlList.ComponentList[i].InstallPath;
                            tmpInstalled.Version = xmlList.ComponentList[i].Version;

                            lstInstalled.Add(tmpInstalled);
                        }
                    }
                }
            }

        FuncEnd:
            // ここで物理ファイル削除
            try
            {
                // Runs on every path, including after the goto, so the XML file does not outlive
                // the call.
                File.Delete(xmlPath);
            }
            catch { }

            // Applied after the load result, so a library failure code is set on retError even
            // when the load also failed.
            switch (auError)
            {
                case AUErrorID.ERROR_GET_MANAGEMENTINFO:
                case AUErrorID.LATEST_NO_CERTIFICATED_LIB:
                case AUErrorID.INVALID_PUBLICKEY:
                case AUErrorID.ERROR_SEVERAL_INSTANCES:
                    retError.SetError(ErrorComponentID.AU, UIErrorID.ERROR_GET_CERTIFICATE);
                    break;
                // 成功時は自処理
                case AUErrorID.SUCCESS:
                    break;
                default:
                    retError.SetError(ErrorComponentID.AU, UIErrorID.INTERNAL_ERROR);
                    break;
            }

            return retError;
        }

        /// <summary>
        ///     最新状態のコンポーネント情報を取得する
        /// </summary>
        /// <param name="lstLatest">コンポーネント情報格納クラス</param>
        public UIError GetLatestList(AUComponentType componentType, out List<AULatestComponent> lstLatest)
        {
            UIError retError = new UIError();

            AUErrorID auError = 0;
            string xmlPath = string.Empty;
            lstLatest = null;

            xmlPath = Path.Combine(
                tmpPath,
                def_xml_Latest_File_Name);

            // 事前に削除
            try
            {
                // File.Delete does not throw when the file is absent; the folder is created when
                // it is missing.
                if (Directory.Exists(Path.GetDirectoryName(xmlPath)))
                {
                    File.Delete(xmlPath);
                }
                else
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(xmlPath));
                }
            }
            catch
            {
                retError.SetError(ErrorComponentID.UI, UIErrorID.INTERNAL_ERROR);
                goto FuncEnd;
            }

            // When g_china is set, a different data-version string is sent; otherwise the class
            // default is sent.
            string dataver = g_china ? "1.0.1.2" : def_xml_Data_Version;
            auError = GetLatestComponentList(
                xmlPath,
                componentType.ToString(),
                dataver);

            // Unlike GetInstalledList, the file is read only on SUCCESS. On any other status
            // lstLatest stays null.
            if (auError == AUErrorID.SUCCESS)
            {
                // リストの内容を格納
                LatestList xmlList = new LatestList();
                retError = _LoadLatestComponentList(xmlPath, out xmlList);
                if (retError.IsError == false)
                {
                    // リスト数が決まったのでここでconstruct
                    lstLatest = new List<AULatestComponent>(xmlList.ComponentList.Count);

                    for (int i = 0; i < xmlList.ComponentList.Count; i++)
                    {
                        AULatestComponent tmpLatest = new AULatestComponent();

                        tmpLatest.ComponentID = xmlList.ComponentList[i].ComponentID;
                        tmpLatest.Version = xmlList.ComponentList[i].Version;

                        lstLatest.Add(tmpLatest);
                    }
                }
            }

        FuncEnd:
            // ここで物理ファイル削除
            try
            {
                File.Delete(xmlPath);
            }
            catch { }

            switch (auError)
            {
                case AUErrorID.ERROR_GET_MANAGEMENTINFO:
                case AUErrorID.LATEST_NO_CERTIFICATED_LIB:
                case AUErrorID.INVALID_PUBLICKEY:
                case AUErrorID.ERROR_SEVERAL_INSTANCES:
                    retError.SetError(ErrorComponentID.AU, UIErrorID.ERROR_GET_CERTIFICATE);
                    break;
                // Communication-related codes map to a separate not-connected error, a case
                // GetInstalledList does not have.
                case AUErrorID.ERROR_WEBSERVICE_COMM:
                case AUErrorID.WEBSERVICE_SERVER_COMM_ERROR:
                case AUErrorID.INTERNAL_AUW_ERROR:
                case AUErrorID.COMMON_INTERNAL_ERROR:
                    retError.SetError(ErrorComponentID.AU, UIErrorID.ERROR_WEB_SERVICE_NOT_CONNECTED);
                    break;
                case AUErrorID.SUCCESS:
                    break;
                default:
                    retError.SetError(ErrorComponentID.AU, UIErrorID.INTERNAL_ERROR);
                    break;
            }

            return retError;
        }

        public UIError ExecuteAction(
            AUComponentType componentType,
            List<AUAction> lstAction,
            AUProgressCB callback,
            ManualResetEvent cancelEvent,
            Object refer)
        {
            UIError retError = new UIError();

            AUErrorID auError = 0;
            string xmlPath = string.Empty;
            // Stored before the native call so _UpdateProgressCallback can reach them, since the
            // library invokes it without any caller context.
            m_progressCallback = callback;
            m_cancelEvent = cancelEvent;
            m_progressRefer = refer;

            // xmlファイルのパス設定
            xmlPath = Path.Combine(
                tmpPath,
                def_xml_Action_File_Name);

            // 事前に削除
            try
            {
                // Unlike the other two calls, a missing folder is not created here;
                // _SaveActionList creates it before writing.
                if (Directory.Exists(Path.GetDirectoryName(xmlPath)))
                {
                    File.Delete(xmlPath);
                }
            }
            catch
            {
                retError.SetError(ErrorComponentID.UI, UIErrorID.INTERNAL_ERROR);
                goto FuncEnd;
            }

            // ファイル保存
            ActionList saveAction = new ActionList();

            saveAction.ApplicationName = def_Application_Name;
            saveAction.ComponentType = componentType;
            saveAction.ActionComponentList = new List<ActionComponent>();

            // Each AUAction becomes one Component element. An empty list still produces a file
            // holding only the root with its ComponentType and ParentAppName attributes.
            for (int i = 0; i < lstAction.Count; i++)
            {
                ActionComponent tmpComponent = new ActionComponent();
                tmpComponent.ComponentID = lstAction[i].ComponentID;
                tmpComponent.ActionType = lstAction[i].ActionID;
                // An empty Version clears VersionSpecified, so the attribute is left out instead
                // of being written as an empty string.
                if (lstAction[i].Version != string.Empty)
                {
                    tmpComponent.Version = lstAction[i].Version;
                }
                else
                {
                    tmpComponent.VersionSpecified = false;
                }

                // Path and Result are never written in the request; only the read-back below looks
                // at Result.
                tmpComponent.PathSpecified = false;
                tmpComponent.ResultSpecified = false;

                saveAction.ActionComponentList.Add(tmpComponent);
            }

            // If the save fails, retError is an error and UpdateComponents is not called.
            retError = _SaveActionList(xmlPath, saveAction);

            // web service呼び出し(ファイル書き出し成功した場合) 
            if (retError.IsError == false)
            {
                // The P/Invoke call is synchronous, so this returns only when the library
                // finishes. _UpdateProgressCallback may run any number of times during it.
                auError = UpdateComponents(
                    def_Application_Name,
                    xmlPath,
                    componentType.ToString(),
                    _UpdateProgressCallback);

                // ActionXML読み込み
                if (auError == AUErrorID.SUCCESS)
                {
                    ActionList resultAction;
                    // Reads back the file at the same path after the update to get per-component
                    // results.
                    retError = _LoadActionList(xmlPath, out resultAction);

                    if (retError.IsError == false)
                    {
                        // ここでは関知せず。あとは、更新したかチェックへ。
                        for (int i = 0; i < resultAction.ActionComponentList.Count; i++)
                        {
                            // Example: with results 0, SUCCESS and one other value, the first two
                            // pass and the third sets ERROR_GET_CERTIFICATE. The loop does not
                            // stop, so a single failing entry marks the whole call.
                            if(resultAction.ActionComponentList[i].Result == (int)AUErrorID.SUCCESS
                                || resultAction.ActionComponentList[i].Result == 0 )
                            {
                                continue;
                            }
                            else
                            {
                                retError.SetError(ErrorComponentID.AU, UIErrorID.ERROR_GET_CERTIFICATE);
                            }
                        }
                    }
                }
            }

        FuncEnd:
            m_progressCallback = null;
            m_cancelEvent = null;
            m_progressRefer = null;

            // ここでxmlの削除
            try
            {
                File.Delete(xmlPath);
            }
            catch { }

            // A library status other than SUCCESS is reported as ERROR_GET_CERTIFICATE, whichever
            // code it was.
            if (auError != AUErrorID.SUCCESS)
            {
                retError.SetError(ErrorComponentID.AU, UIErrorID.ERROR_GET_CERTIFICATE);
            }


            return retError;
        }

        #endregion

        #region Private Function

        /// <summary>
        ///     実行対象リストのファイルを読み込む
        /// </summary>
        /// <param name="xmlPath">読み込むxmlファイル</param>
        /// <param name="lstComponent">格納先</param>
        private UIError _LoadInstalledComponentList(string xmlPath, out InstalledList lstComponent)
        {
            UIError retError = new UIError();
            XmlSerializer serializer_j = new XmlSerializer(typeof(InstalledList));
            lstComponent = null;

            // A missing file gives ERROR_NOT_FOUND, distinct from the INTERNAL_ERROR for a file
            // that cannot be opened or parsed. The out value stays null in every failure case.
            if (!File.Exists(xmlPath))
            {
                retError.SetError(ErrorComponentID.UI, UIErrorID.ERROR_NOT_FOUND);
            }
            else
            {
                // ファイルの読み込みと解析
                try
                {
                    // The outer catch covers failures opening the file, and the inner one covers
                    // parse failures. The finally closes the reader whenever it was opened.
                    TextReader reader = new StreamReader(xmlPath, Encoding.UTF8);

                    try
                    {
                        lstComponent = (InstalledList)serializer_j.Deserialize(reader);
                    }
                    catch
                    {
                        retError.SetError(ErrorComponentID.UI, UIErrorID.INTERNAL_ERROR);
                    }
                    finally
                    {
                        reader.Close();
                    }
                }
                catch
                {
                    retError.SetError(ErrorComponentID.UI, UIErrorID.INTERNAL_ERROR);
                }
            }

            return retError;
        }

        /// <summary>
        ///     最新バージョンリストのファイルを読み込む
        /// </summary>
        /// <param name="xmlPath">読み込むxmlファイル</param>
        /// <param name="lstComponent">格納先</param>
        private UIError _LoadLatestComponentList(string xmlPath, out LatestList lstComponent)
        {
            UIError retError = new UIError();
            XmlSerializer serializer_l = new XmlSerializer(typeof(LatestList));
            lstComponent = null;

            // Same shape as the installed-list loader: not found, open failure and parse failure
            // each leave lstComponent null.
            if (!File.Exists(xmlPath))
            {
                retError.SetError(ErrorComponentID.UI, UIErrorID.ERROR_NOT_FOUND);
            }
            else
            {
                // ファイルの読み込みと解析
                try
                {
                    TextReader reader = new StreamReader(xmlPath, Encoding.UTF8);

                    try
                    {
                        lstComponent = (LatestList)serializer_l.Deserialize(reader);
                    }
                    catch
                    {
                        retError.SetError(ErrorComponentID.UI, UIErrorID.INTERNAL_ERROR);
                    }
                    finally
                    {
                        reader.Close();
                    }
                }
                catch
                {
                    retError.SetError(ErrorComponentID.UI, UIErrorID.INTERNAL_ERROR);
                }
            }

            return retError;
        }

        /// <summary>
        ///     情報取得ファイルを読み込む
        /// </summary>
        /// <param name="xmlPath">読み込むxmlファイル</param>
        /// <param name="actionList">格納先</param>
        private UIError _LoadActionList(string xmlPath, out ActionList actionList)
        {
            UIError retError = new UIError();
            XmlSerializer serializer_l = new XmlSerializer(typeof(ActionList));
            actionList = null;

            // Reads the file UpdateComponents left at the request path. Any failure leaves
            // actionList null, and ExecuteAction then skips the result loop.
            if (!File.Exists(xmlPath))
            {
                retError.SetError(ErrorComponentID.UI, UIErrorID.ERROR_NOT_FOUND);
            }
            else
            {
                // ファイルの読み込みと解析
                try
                {
                    TextReader reader = new StreamReader(xmlPath, Encoding.UTF8);

                    try
                    {
                        actionList = (ActionList)serializer_l.Deserialize(reader);
                    }
                    catch
                    {
                        retError.SetError(ErrorComponentID.UI, UIErrorID.INTERNAL_ERROR);
                    }
                    finally
                    {
                        reader.Close();
                    }
                }
                catch
                {
                    retError.SetError(ErrorComponentID.UI, UIErrorID.INTERNAL_ERROR);
                }
            }

            return retError;

        }

        /// <summary>
        ///     引数指定のパスのXMLファイルを書き込む
        /// </summary>
        /// <param name="xmlPath">書き込み先</param>
        /// <param name="actionList">内容(ActionList)</param>
        private UIError _SaveActionList(string xmlPath, ActionList actionList)
        {
            UIError retError = new UIError();
            XmlSerializer serializer_a = new XmlSerializer(typeof(ActionList));
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding the
            // xsi and xsd namespace declarations to the root element.
            ns.Add(string.Empty, string.Empty);

            // ファイル書き込み
            try
            {
                // フォルダが存在しない場合は作成
                if (!Directory.Exists(Path.GetDirectoryName(xmlPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(xmlPath));
                }

                // append false truncates any existing file at the path, so the request never
                // carries leftover content.
                TextWriter writer = new StreamWriter(xmlPath, false, Encoding.UTF8);

                try
                {
                    // ファイルにXMLを保存
                    serializer_a.Serialize(writer, actionList, ns);
                }
                catch
                {
                    retError.SetError(ErrorComponentID.UI, UIErrorID.INTERNAL_ERROR);
                }
                finally
                {
                    writer.Close();
                }
            }
            catch
            {
                retError.SetError(ErrorComponentID.UI, UIErrorID.INTERNAL_ERROR);
            }

            return retError;
        }

        /// <summary>
        /// Invoked from inside UpdateComponents. It returns true to continue, and false once the
        /// cancel event is signaled; in that case the caller's callback is not invoked for that
        /// report.
        /// </summary>
        private bool _UpdateProgressCallback(AUWActionType type, uint progress, string currentID,
                                             uint currentNum, uint totalNum, ulong currentSum, ulong totalSum)
        {
            bool ret = true;

            if (m_cancelEvent != null)
            {
                // WaitOne with a zero timeout only polls the event's state and does not block the
                // native update.
                if (m_cancelEvent.WaitOne(0, false))
                {
                    ret = false;
                }
            }
            
            // ユーザがキャンセル処理を行っていない場合のみ処理を続行する
            if (ret == true)
            {
                if (m_progressCallback != null)
                {
                    AUProgressData progressData = new AUProgressData();

                    // The cast converts by numeric value, so each AUWActionType member must match
                    // the AUActionType member with the same number.
                    progressData.ActionType = (AUActionType)type;
                    progressData.Percentage = progress;
                    progressData.CurrentID = currentID;
                    progressData.CurrentNum = currentNum;
                    progressData.TotalNum = totalNum;
                    progressData.CurrentSum = currentSum;
                    progressData.TotalSum = totalSum;

                    // progress
                    m_progressCallback.Invoke(progressData, m_progressRefer);
                }
            }

            // UI側でキャンセルされた場合は処理を抜ける
            return ret;
        }
        #endregion
    }
}
