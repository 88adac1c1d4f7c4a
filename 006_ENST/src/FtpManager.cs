/*
 * Lists the subfolders at a remote location, and creates a folder there, over plain FTP, FTPS or
 * SFTP, picking the transport from FtpParam.ftpMode. The FTP and FTPS paths use FluentFTP clients,
 * optionally through an HTTP/1.1 proxy, and split serverName into host and folder with
 * HostAndPath. The SFTP path uses SSH.NET with serverName, port and searchPath as given. Each
 * operation opens its own connection, does one thing, disconnects, and reports failures by console
 * output plus, for listings, a false Success. The single instance holds one shared field,
 * isTrustCert, which the FTPS paths set before assigning the process-wide ServicePointManager
 * certificate callback that reads it.
 */
using DotnetEdsNIFParse;
using FluentFTP;
using FluentFTP.Client.BaseClient;
using FluentFTP.Proxy.SyncProxy;
using Renci.SshNet;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using static DotnetEdsNIFParse.NIFParseWrap;

namespace ENST
{
    internal class FtpManager
    {
        /// <summary>
        /// Connection settings for one call, filled in by the caller for the chosen ftpMode. For
        /// FTP and FTPS, serverName may carry a folder after the host (see HostAndPath). SFTP uses
        /// serverName as the host and searchPath as the folder.
        /// </summary>
        public class FtpParam
        {
            public string serverName;
            public string userName;
            public string password;
            /// <summary>
            /// Folder listed when serverName holds no '/', and the folder listed over SFTP in every
            /// case.
            /// </summary>
            public string searchPath = "/";

            public NETWORK_FTPS_MODE_N ftpMode;

            /// <summary>
            /// When true, the FluentFTP connections go through an HTTP/1.1 proxy at proxyServerName
            /// and proxyServerPort.
            /// </summary>
            public bool isUseProxy = false;
            public string proxyServerName = null;
            public int proxyServerPort = 0;

            /// <summary>
            /// When true, FluentFTP is told to use PASV data connections; when false, its
            /// configured default is left in place.
            /// </summary>
            public bool usePassive; // AdvanceSetting
            /// <summary>
            /// For FTPS, true accepts any server certificate. False requires explicit TLS and, when
            /// certPath is set, offers a client certificate and accepts only a server certificate
            /// with no policy errors.
            /// </summary>
            public bool isTrust; //AdvanceSetting
            public string certPath; //AdvanceSetting

            /// <summary>
            /// Read only by the SFTP paths, which pass it to ConnectionInfo; the FluentFTP clients
            /// keep their default port because Port is never set.
            /// </summary>
            public int port;
        }

        /// <summary>
        /// Listing outcome. Success and ItemList carry the folder names, and Message holds the
        /// exception text when an FTP or FTPS connection fails and stays empty otherwise.
        /// </summary>
        public class FtpServerResult
        {
            public bool Success { get; set; } = false;
            public List<string> ItemList { get; set; } = new List<string>();
            public string Message = "";
        }

        /// <summary>
        /// Single shared instance created when the type loads; the constructor is private, so
        /// callers reach it through Instance, whose setter can replace it.
        /// </summary>
        private static FtpManager instance = new FtpManager();
        public static FtpManager Instance { get => instance; set => instance = value; }
        /// <summary>
        /// Shared between calls. The FTPS paths copy param.isTrust here before any TLS work, and
        /// OnRemoteCertificateValidationCallback reads it later, so the most recent FTPS call
        /// decides how that callback answers.
        /// </summary>
        private bool isTrustCert = true;

        private FtpManager() { }

        /// <summary>
        /// The browse position travels in serverName as "host/dir/sub": the host, and the folder
        /// under it (searchPath while at the top).
        /// </summary>
        private static (string host, string path) HostAndPath(FtpParam param)
        {
            // Example: serverName "host1/dir/sub" gives pos 5, host "host1" and path "/dir/sub",
            // and the path keeps its leading '/'. A plain "host1" gives ("host1", searchPath).
            int pos = param.serverName.IndexOf('/');
            return pos < 0 ? (param.serverName, param.searchPath) : (param.serverName.Remove(pos), param.serverName.Substring(pos));
        }

        /// <summary>
        /// Dispatches a folder listing by ftpMode. A mode value outside the three cases leaves ret
        /// null, so the caller gets null rather than a failed result.
        /// </summary>
        public FtpServerResult GetFtpFolderList(FtpParam param)
        {
            FtpServerResult ret = null;

            switch (param.ftpMode)
            {
                case NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_FTP:
                    ret = GetFtpFolderListWithFtp(param);
                    break;
                case NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_FTPS:
                    ret = GetFtpFolderListWithFtps(param);
                    Console.WriteLine();
                    break;
                case NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_SFTP:
                    ret = GetFtpFolderListWithSftp(param);
                    Console.WriteLine();
                    break;
            }
            return ret;

        }

        /// <summary>
        /// Creates folderName under the current location using the transport for ftpMode; failures
        /// are only written to the console and nothing is returned.
        /// </summary>
        public void CreateFolderOnServer(string folderName, FtpParam param)
        {
            switch (param.ftpMode)
            {
                case NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_FTP:
                    CreateFolderWithFtp(folderName,param);
                    break;
                case NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_FTPS:
                    // Set before the request so the shared certificate callback answers for this
                    // call.
                    isTrustCert = param.isTrust;
                    var (host, path) = HostAndPath(param);
                    CreateFolderWithFtps(host + path.TrimEnd('/'), folderName, param.userName, param.password);
                    break;
                case NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_SFTP:
                    // folderName is passed to SSH.NET unchanged; unlike the FTP cases, it is not
                    // joined to a browse path.
                    CreateFolderWithSftp(folderName, param);
                    break;
            }
        }

        #region FTP取得
        /// <summary>
        /// Wraps ConnectToFtpServer, copying its Message every time but its list and Success only
        /// when the listing worked.
        /// </summary>
        private FtpServerResult GetFtpFolderListWithFtp(FtpParam param)
        {
            FtpServerResult ret = new FtpServerResult();
            try
            {
                var simpleList =  ConnectToFtpServer(param);

                ret.Message = simpleList.Message;
                if (simpleList.Success)
                {
                    ret.ItemList = simpleList.ItemList;
                    ret.Success = true;
                }
            }
            catch (Exception et)
            {
                Console.WriteLine(et.ToString());
                ret.Success = false;
            }
            return ret;
        }

        /// <summary>
        /// Lists the directories directly under the folder from HostAndPath over plain FTP. The
        /// client is built, connected, asked for one listing, then disconnected and disposed. Any
        /// exception becomes Success false with the exception's Message.
        /// </summary>
        private FtpServerResult ConnectToFtpServer(FtpParam param)
        {
            FtpServerResult ret = new FtpServerResult();
            try
            {
                FtpClient client = null;
                FtpProxyProfile ftpProxyProfile = null;
                if (param.isUseProxy)
                {
                    ftpProxyProfile = new FtpProxyProfile
                    {
                        ProxyHost = param.proxyServerName,
                        ProxyPort = param.proxyServerPort
                    };
                }

                // Without a proxy, a plain FtpClient connects directly; otherwise
                // FtpClientHttp11Proxy connects through the HTTP/1.1 proxy described by the
                // profile.
                client = !param.isUseProxy ? new FtpClient()
                    : new FtpClientHttp11Proxy(ftpProxyProfile);

                var (host, path) = HostAndPath(param);
                client.Host = host;

                // For the user name "anonymous", no credentials are set and the client keeps its
                // default login.
                if (param.userName != "anonymous")
                    client.Credentials = new NetworkCredential(param.userName, param.password);

                client.Config.SocketKeepAlive = false;

                if (param.usePassive)
                    client.Config.DataConnectionType = FtpDataConnectionType.PASV;

                client.Connect();

                // Lists the path part from HostAndPath, so the host part never reaches GetListing.
                var simpleResult = client.GetListing(path);

                foreach (var item in simpleResult)
                {
                    // Only directories are kept, by bare name; files and links are dropped.
                    if (item.Type == FtpObjectType.Directory)
                        ret.ItemList.Add(item.Name);
                }

                ret.Success = true;

                client.Disconnect();
                client.Dispose();
            }
            catch (Exception et)
            {
                Console.WriteLine(et.ToString());
                ret.Message = et.Message;
                ret.Success = false;
            }
            return ret;
        }

        List<string> CreateResponseList(StreamReader sr)
        {
            List<string> l = new List<string>();
            int nCnt = 0;
            while (sr.Peek() > -1)
            {
                string s = sr.ReadLine();
                Console.WriteLine("--- line " + nCnt.ToString() + " ---");
                Console.WriteLine(s);
                l.Add(s);
                nCnt++;
            }
            return l;
        }

        /// <summary>
        /// Same wrapper as GetFtpFolderListWithFtp, around ConnectToFtpsServer.
        /// </summary>
        private FtpServerResult GetFtpFolderListWithFtps(FtpParam param)
        {
            FtpServerResult ret = new FtpServerResult();
            try
            {
                var simpleList = ConnectToFtpsServer(param);

                ret.Message = simpleList.Message;
                if (simpleList.Success)
                {
                    ret.ItemList = simpleList.ItemList;
                    ret.Success = true;
                }
            }
            catch (Exception et)
            {
                Console.WriteLine(et.ToString());
                ret.Success = false;
            }

            return ret;
        }

        /// <summary>
        /// Lists subdirectories over SFTP with password login, using serverName as the host and
        /// searchPath as the folder. Results are full paths with dot-names filtered out, unlike the
        /// bare names from the FTP paths. The using block disposes the client even when an
        /// exception is caught.
        /// </summary>
        private FtpServerResult GetFtpFolderListWithSftp(FtpParam param)
        {
            List<string> ret = null;
            FtpServerResult result = new FtpServerResult();
            try
            {
                var auth = new PasswordAuthenticationMethod(param.userName, param.password);
                var connectionInfo = new ConnectionInfo(param.serverName, param.port, param.userName, auth);

                using (var client = new SftpClient(connectionInfo))
                {
                    client.Connect();
                    ret = GetCurrentFolderListSftp(client, param.searchPath);
                    result.ItemList = ret;
                    result.Success = true;
                    client.Disconnect();
                }
            }
            catch (Exception et)
            {
                Console.WriteLine(et.ToString());
                result.Success = false;
            }

            return result;
        }

        /// <summary>
        /// Creates folderPath over one SFTP connection; errors are written to the console and not
        /// reported to the caller.
        /// </summary>
        private void CreateFolderWithSftp(string folderPath, FtpParam param)
        {
            try
            {
                var auth = new PasswordAuthenticationMethod(param.userName, param.password);
                var connectionInfo = new ConnectionInfo(param.serverName, param.port, param.userName, auth);

                using (var client = new SftpClient(connectionInfo))
                {
                    client.Connect();
                    client.CreateDirectory(folderPath);
                    client.Disconnect();
                }
            }
            catch (Exception et)
            {
                Console.WriteLine(et.ToString());
            }
        }

        /// <summary>
        /// FTPS counterpart of ConnectToFtpServer. It uses the same client setup and directory
        /// filter, adds the TLS settings chosen by param.isTrust, and sets the process-wide
        /// ServicePointManager callback before connecting.
        /// </summary>
        private FtpServerResult ConnectToFtpsServer(FtpParam param)
        {
            FtpServerResult ret = new FtpServerResult();

            try
            {
                FtpClient client = null;
                FtpProxyProfile ftpProxyProfile = null;
                if (param.isUseProxy)
                {
                    ftpProxyProfile = new FtpProxyProfile
                    {
                        ProxyHost = param.proxyServerName,
                        ProxyPort = param.proxyServerPort
                    };
                }

                client = !param.isUseProxy ? new FtpClient()
                    : new FtpClientHttp11Proxy(ftpProxyProfile);

                var (host, path) = HostAndPath(param);
                client.Host = host;

                if (param.userName != "anonymous")
                    client.Credentials = new NetworkCredential(param.userName, param.password);

                client.Config.SocketKeepAlive = false;

                if (param.usePassive)
                    client.Config.DataConnectionType = FtpDataConnectionType.PASV;

                isTrustCert = param.isTrust;
                // With isTrust true, encryption is Auto and ValidateAnyCertificate is set, so no
                // certificate check applies. With false, TLS is explicit; when certPath is given,
                // only TLS 1.0 to 1.2 are allowed, the file's certificate is offered, and the
                // server certificate is accepted only when SslPolicyErrors is None.
                if (isTrustCert)
                {
                    client.Config.EncryptionMode = FtpEncryptionMode.Auto;
                    client.Config.ValidateAnyCertificate = true;
                }
                else
                {
                    client.Config.EncryptionMode = FtpEncryptionMode.Explicit;
                    if (param.certPath != null)
                    {
                        client.Config.SslProtocols = System.Security.Authentication.SslProtocols.Tls12 | System.Security.Authentication.SslProtocols.Tls11 | System.Security.Authentication.SslProtocols.Tls;

                        client.Config.SocketKeepAlive = false;

                        // X509Certificate2 loads the certificate from the file at certPath; an
                        // unreadable file throws and ends in the catch as a failed listing.
                        client.Config.ClientCertificates.Add(new X509Certificate2(param.certPath));
                        client.ValidateCertificate += new FtpSslValidation(delegate (BaseFtpClient control, FtpSslValidationEventArgs e)
                        {
                            e.Accept = (e.PolicyErrors == System.Net.Security.SslPolicyErrors.None);
                        });
                    }

                }

                // Replaces the process-wide callback used by ServicePointManager-based requests
                // such as FtpWebRequest; the callback reads isTrustCert, which was set just above.
                ServicePointManager.ServerCertificateValidationCallback = OnRemoteCertificateValidationCallback;

                client.Connect();

                var simpleResult = client.GetListing(path);

                foreach (var item in simpleResult)
                {
                    if (item.Type == FtpObjectType.Directory)
                        ret.ItemList.Add(item.Name);
                }

                ret.Success = true;

                client.Disconnect();
                client.Dispose();
            }
            catch (Exception et)
            {
                Console.WriteLine(et.ToString());
                ret.Message = et.Message;
                ret.Success = false;
            }
            return ret;
        }

        private void OnValidateCertificate(FtpClient control, FtpSslValidationEventArgs e)
        {
            e.Accept = true;
        }

        /// <summary>
        /// サーバー証明書の検証
        /// </summary>
        private bool OnRemoteCertificateValidationCallback(object sender, X509Certificate? certificate, X509Chain? chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            // While isTrustCert is true, every certificate passes. Otherwise only a certificate
            // with no SslPolicyErrors passes, and each error flag found is written to the console
            // before false is returned.
            if(isTrustCert)
            {
                return true;
            }

            // 証明書のエラーがない場合はtrue
            if (sslPolicyErrors == System.Net.Security.SslPolicyErrors.None)
            {
                Console.WriteLine("サーバー証明書の検証成功");
                return true;
            }
            else
            {
                // Each flag is tested on its own, so a certificate with both chain and name errors
                // prints both messages.
                if ((sslPolicyErrors & System.Net.Security.SslPolicyErrors.RemoteCertificateChainErrors) == System.Net.Security.SslPolicyErrors.RemoteCertificateChainErrors)
                {
                    Console.WriteLine("ChainStatusが、空でない配列を返しました");
                }
                if ((sslPolicyErrors & System.Net.Security.SslPolicyErrors.RemoteCertificateNameMismatch) == System.Net.Security.SslPolicyErrors.RemoteCertificateNameMismatch)
                {
                    Console.WriteLine("証明書名が不一致です");
                }
                if ((sslPolicyErrors & System.Net.Security.SslPolicyErrors.RemoteCertificateNotAvailable) == System.Net.Security.SslPolicyErrors.RemoteCertificateNotAvailable)
                {
                    Console.WriteLine("証明書が利用できません");
                }

                return false;
            }

        }

        private List<string> GetFolderList(List<string> simpleList, List<string> detailList)
        {
            List<string> retList = new List<string>();
            List<string> checkList;
            foreach (var name in simpleList)
            {
                checkList = new List<string>();

                checkList = detailList.FindAll(n => n.Contains(name));
                foreach (var item in checkList)
                {

                    if (item[0].Equals('d') | item.Contains("<DIR>"))
                    {
                        //同じに名前のフォルダが登録されないように
                        if (!retList.Contains(name))
                        {
                            retList.Add(name);
                        }
                    }
                }
            }
            return retList;
        }

        /// <summary>
        /// Returns the full path of each subdirectory of searchPath whose last segment does not
        /// start with '.', which also drops the "." and ".." entries.
        /// </summary>
        private List<string> GetCurrentFolderListSftp(SftpClient client, string searchPath)
        {
            var ret = new List<string>();

            var files = client.ListDirectory(searchPath);
            foreach (var file in files)
            {
                if (file.IsDirectory && !isSecretObject(file.FullName))
                {
                    ret.Add(file.FullName);
                }
            }

            return ret;
        }

       


        /// <summary>
        /// Example: in "/home/u/.cache" the last '/' is at index 7 and index 8 holds '.', so the
        /// method returns true. A path without '/' gives lastIndex -1 and tests its first
        /// character.
        /// </summary>
        private bool isSecretObject(string path)
        {
            //パスの一番最後の文字が'.'で始まる時はtrue
            int lastIndex = path.LastIndexOf("/");
            if (path[lastIndex + 1].Equals('.'))
            {
                return true;
            }
            return false;
        }
        #endregion

        #region フォルダー作成

        /// <summary>
        /// Creates one folder over plain FTP under the folder from HostAndPath, with the same
        /// client setup as the listing path.
        /// </summary>
        private void CreateFolderWithFtp(string folderName, FtpParam param)
        {
            try
            {
                FtpClient client = null;
                FtpProxyProfile ftpProxyProfile = null;
                if (param.isUseProxy)
                {
                    ftpProxyProfile = new FtpProxyProfile
                    {
                        ProxyHost = param.proxyServerName,
                        ProxyPort = param.proxyServerPort
                    };
                }

                client = !param.isUseProxy ? new FtpClient()
                    : new FtpClientHttp11Proxy(ftpProxyProfile);

                var (host, path) = HostAndPath(param);
                client.Host = host;

                if (param.userName != "anonymous")
                    client.Credentials = new NetworkCredential(param.userName, param.password);

                client.Config.SocketKeepAlive = false;

                if (param.usePassive)
                    client.Config.DataConnectionType = FtpDataConnectionType.PASV;

                client.Connect();

                // Joins without doubling the slash: path "/" gives "/new", and path "/dir" gives
                // "/dir/new".
                var pathToFolder = path == "/" ? $"{path}{folderName}" : $"{path}/{folderName}";

                var bRet = client.CreateDirectory(pathToFolder);



                client.Disconnect();
                client.Dispose();
            }
            catch (Exception et)
            {
                Console.WriteLine(et.ToString());
            }
        }

        /// <summary>
        /// Creates a folder over FTPS through FtpWebRequest, with explicit SSL, active mode and the
        /// process-wide certificate callback. location is the host plus folder, which the caller
        /// has already stripped of trailing slashes.
        /// </summary>
        private void CreateFolderWithFtps(string location, string folderName, string userName, string password)
        {
            try
            {
                string urlString_ = "ftp://" + location + "/" + folderName;
                Uri uri = new(urlString_);
                if (uri.Scheme != Uri.UriSchemeFtp)
                {
                    return;
                }
                FtpWebRequest req = (FtpWebRequest)WebRequest.Create(uri);
                req.Method = WebRequestMethods.Ftp.MakeDirectory;
                req.EnableSsl = true;
                req.Credentials = new NetworkCredential(userName, password);

                // Active mode: the server opens the data connection back to this machine.
                req.UsePassive = false;

                //以下の証明書を信頼するように設定
                ServicePointManager.ServerCertificateValidationCallback = OnRemoteCertificateValidationCallback;

                // Get the ServicePoint object used for this request, and
                // limit it to one connection.
                ServicePoint sp = req.ServicePoint;
                Console.WriteLine("ServicePoint connections = {0}.", sp.ConnectionLimit);
                sp.ConnectionLimit = 1;

                // The response to the the request.
                FtpWebResponse response = (FtpWebResponse)req.GetResponse();
                // Display properties of the response.
                Console.WriteLine("The content length is {0}", response.ContentLength);
                // Reaching this line means MKD succeeded; a refusal would have thrown a
                // WebException from GetResponse into the catch.
                Console.WriteLine("Banner message: {0}", response.BannerMessage);
                Console.WriteLine("Welcome message: {0}", response.WelcomeMessage);
                Console.WriteLine("Exit message: {0}", response.ExitMessage);

            }
            catch (Exception et)
            {
                Console.WriteLine(et.ToString());
            }

        }
        #endregion
    }
}
