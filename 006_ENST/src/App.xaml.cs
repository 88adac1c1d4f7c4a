/*
 * Starts the app and keeps its saved data. The constructor initializes the EOS SDK and the NIF
 * parse wrapper, loads three stores of saved data, and opens the top page; TerminateApp shuts both
 * down and writes the stores back. Each store lives in its own file as an XML-serialized array,
 * encrypted with AES in CBC mode under a key and IV from NIFParseWrap.GetAESKey. On load, each
 * file is decrypted, the Version of its first item is compared with that type's version constant,
 * and the items are appended to the matching DataManager store. A decrypt failure or a version
 * newer than the constant sets DataManager.Instance.initializeDataError to
 * ENST_ERROR_APP_REQUIRE_UPDATE, and that flag makes TerminateApp skip saving, so such files are
 * not overwritten.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Linq;
using com.selnevel.eos;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;
using DotnetEdsNIFParse;
using static DotnetEdsNIFParse.NIFParseWrap;
using ENST.Top;
using System.Xml.Serialization;


namespace ENST
{
    public partial class App : Application
    {
        // SDKで起こったエラーを格納します。
        EOSError err;

        /// <summary>
        /// Runs startup in a fixed order: culture setup on macOS, SDK initialization,
        /// EdsCfpInitialize, then RestoreData, so the stores are filled before MainPage is created.
        /// </summary>
        public App()
        {
            InitializeComponent();
            // マシン情報をコンソールに出力
            Console.WriteLine("--- TargetPlatform Check ---");
            DevicePlatform currPlatform = DeviceInfo.Current.Platform;
            Console.WriteLine(currPlatform.ToString());
            // Only on macOS is the culture taken from the ILocalize service; the same CultureInfo
            // goes to the resource class and back through SetLocale.
            if (currPlatform.Equals(DevicePlatform.macOS)){
                var localizer = DependencyService.Get<ILocalize>();
                var ci = localizer.GetCurrentCultureInfo();
                ENST.Resources.Culture = ci;
                localizer.SetLocale(ci);
            }

            // The result is kept in the err field; the constructor does not branch on it.
            err = EOSCore.getInstance().initialize();
            var dllErrStr = DotnetEdsNIFParse.NIFParseUtil.ErrorDetailToString(ErrorCode.ENST_NIF_EBASEWINDOWSDLL_LOAD);
            // Wrapper initialization runs before RestoreData, which reads the AES key through the
            // same NIFParseWrap class.
            EdsCfpInitialize();
            RestoreData();
            MainPage = new NavigationPage(new TopMainPage());
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }

        /// <summary>
        /// Shuts down in this order: the SDK, then the wrapper, then Cancel on the three stores,
        /// and saving comes last.
        /// </summary>
        public static void TerminateApp()
        {
            EOSCore.getInstance().terminate();
            EdsCfpTerminate();
            DataManager.Instance.SettingDataStore.Cancel();
            DataManager.Instance.ActsBoxDataStore.Cancel();
            DataManager.Instance.NwstBoxDataStore.Cancel();
            // ENST_ERROR_APP_REQUIRE_UPDATE is set only by the version checks and by DecryptData;
            // any other code, or none, lets SaveData run.
            if (DataManager.Instance.initializeDataError.ErrorCode != ENSTError.ERROR_CODE.ENST_ERROR_APP_REQUIRE_UPDATE)
            {
                SaveData();
            }
        }
        /// <summary>
        /// Loads settings, transfer destinations and receiving sources, in that order. Each file
        /// has its own try block. If a file is missing, FileMode.Open throws and only that file
        /// is skipped. Lists already filled by earlier files stay filled.
        /// </summary>
        private void RestoreData()
        {
            // Declared outside the first try so the second and third blocks reuse the path, key
            // and IV found there.
            string path = null;
            byte[] key = null;
            byte[] iv = null;
            try
            {
                FileManager fm = new FileManager();
                path = fm.GetUserDataPath();
                // The returned error code is not checked here, unlike in SaveData.
                NIFParseWrap.GetAESKey(out key, out iv);

                // 設定保存用ファイルが有るか開く
                var prefsfs = new FileStream(path + "SettingData.bin", FileMode.Open, FileAccess.Read);
                if (prefsfs != null)
                {
                    // DecryptData also closes prefsfs. On a decrypt failure it returns null, so
                    // the MemoryStream constructor throws, the catch below logs it and this file's
                    // items are skipped.
                    byte[] decryptedData = DecryptData(prefsfs, key, iv);
                    MemoryStream ms = new MemoryStream(decryptedData);
                    // The version check only sets a flag; loading goes on whatever version it
                    // finds.
                    CheckXMLVersionForSetting(ms);
                    XmlSerializer serializer = new XmlSerializer(typeof(SettingData[]));
                    // Rewinds because the version check has read the stream to its end; without
                    // this the deserializer would start at the end.
                    ms.Seek(0, SeekOrigin.Begin);
                    var setting = (SettingData[])serializer.Deserialize(ms);
                    // Items are appended, so a store keeps whatever it held before RestoreData
                    // ran.
                    foreach(var data in setting)
                    {
                        DataManager.Instance.SettingDataStore.DataList.Add(data);
                    }
                    prefsfs.Close();
                    ms.Close();
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

            try
            {
                // 転送先保存用ファイルが有るか開く
                var nwstfs = new FileStream(path + "NwstData.bin", FileMode.Open, FileAccess.Read);
                if (nwstfs != null)
                {
                    // Same steps as the settings block: decrypt, check version, rewind,
                    // deserialize as NwstBox[], append.
                    byte[] decryptedData = DecryptData(nwstfs, key, iv);
                    MemoryStream ms = new MemoryStream(decryptedData);
                    CheckXMLVersionForNwst(ms);
                    XmlSerializer serializer = new XmlSerializer(typeof(NwstBox[]));
                    ms.Seek(0, SeekOrigin.Begin);
                    var nwst = (NwstBox[])serializer.Deserialize(ms);
                    foreach (var data in nwst)
                    {
                        DataManager.Instance.NwstBoxDataStore.DataList.Add(data);
                    }
                    nwstfs.Close();
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

            try
            {
                // 受入元保存用ファイルが有るか開く
                var actsfs = new FileStream(path + "ActsData.bin", FileMode.Open, FileAccess.Read);
                if (actsfs != null)
                {
                    // Same steps again, deserializing as ActsBox[] into the ActsBox store.
                    byte[] decryptedData = DecryptData(actsfs, key, iv);
                    MemoryStream ms = new MemoryStream(decryptedData);
                    CheckXMLVersionForActs(ms);
                    XmlSerializer serializer = new XmlSerializer(typeof(ActsBox[]));
                    ms.Seek(0, SeekOrigin.Begin);
                    var acts = (ActsBox[])serializer.Deserialize(ms);
                    foreach (var data in acts)
                    {
                        DataManager.Instance.ActsBoxDataStore.DataList.Add(data);
                    }
                    actsfs.Close();
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Each list is copied into an array because the serializers are built for array types.
        /// FileMode.Create truncates any existing file. All three files use the same key and IV as
        /// RestoreData, so they can be read back.
        /// When the key can't be read, no file is written.
        /// </summary>
        private static void SaveData()
        {
            // A failed key read returns before any file is opened, so the existing files stay as
            // they are.
            byte[] key;
            byte[] iv;
            if (NIFParseWrap.GetAESKey(out key, out iv) != NIFParseWrap.ErrorCode.EDS_ERR_OK)
            {
                return;
            }
            FileManager fm = new FileManager();
            string path = fm.GetUserDataPath();

            // Serializes into memory first; EncryptData takes the whole buffer with ToArray, so
            // the stream needs no rewinding.
            XmlSerializer settingSerializer = new XmlSerializer(typeof(SettingData[]));
            MemoryStream settingms = new MemoryStream();
            // An empty store gives a zero-length array, which still serializes and replaces the
            // file with an empty list.
            SettingData[] setting = new SettingData[DataManager.Instance.SettingDataStore.DataList.Count];
            DataManager.Instance.SettingDataStore.DataList.CopyTo(setting, 0);
            settingSerializer.Serialize(settingms, setting);

            // The file is opened, and so truncated, only after serialization has finished.
            var settingfs = new FileStream(path + "SettingData.bin", FileMode.Create, FileAccess.Write);
            byte[] encryptData = EncryptData(settingms, key, iv);
            settingfs.Write(encryptData, 0, encryptData.Length);
            settingms.Close();
            settingfs.Close();

            // Same serialize, encrypt and write steps for the NwstBox store.
            XmlSerializer nwstSerializer = new XmlSerializer(typeof(NwstBox[]));
            MemoryStream nwstms = new MemoryStream();
            NwstBox[] nData = new NwstBox[DataManager.Instance.NwstBoxDataStore.DataList.Count];
            DataManager.Instance.NwstBoxDataStore.DataList.CopyTo(nData, 0);
            nwstSerializer.Serialize(nwstms, nData);

            var nwstfs = new FileStream(path + "NwstData.bin", FileMode.Create, FileAccess.Write);
            byte[] nwstEncryptData = EncryptData(nwstms, key, iv);
            nwstfs.Write(nwstEncryptData, 0, nwstEncryptData.Length);
            nwstms.Close();
            nwstfs.Close();

            // Same steps for the ActsBox store, written last.
            XmlSerializer actsSerializer = new XmlSerializer(typeof(ActsBox[]));
            MemoryStream actsms = new MemoryStream();
            ActsBox[] aData = new ActsBox[DataManager.Instance.ActsBoxDataStore.DataList.Count];
            DataManager.Instance.ActsBoxDataStore.DataList.CopyTo(aData, 0);
            actsSerializer.Serialize(actsms, aData);

            var actsfs = new FileStream(path + "ActsData.bin", FileMode.Create, FileAccess.Write);
            byte[] actsEncryptData = EncryptData(actsms, key, iv);
            actsfs.Write(actsEncryptData, 0, actsEncryptData.Length);
            actsms.Close();
            actsfs.Close();
        }

        /// <summary>
        /// Reads the Version element of the first SettingData child of the root element, which for
        /// an array written by XmlSerializer is the first saved item. A missing or empty version
        /// returns with no change, an equal or lower one is accepted, and a higher one sets
        /// ENST_ERROR_APP_REQUIRE_UPDATE; for example a file version of 5 against a
        /// VERSION_SETTING_DATA of 4 sets the flag, while 3 does nothing.
        /// </summary>
        private static void CheckXMLVersionForSetting(Stream fs)
        {
            try
            {
                fs.Seek(0, SeekOrigin.Begin);
                var doc = XElement.Load(fs);

                string strVersion = "";
                // doc is the root element itself, so Element finds its first direct child named
                // SettingData; an empty array has no such child and yields an empty version.
                var rootElement = doc.Element("SettingData");
                if (rootElement != null)
                {
                    var ver = rootElement.Element("Version");
                    if (ver != null)
                    {
                        strVersion = ver.Value;
                    }
                }
                Console.WriteLine("XML(SettingData) version : " + strVersion);
                if (strVersion.Equals(""))
                    return;

                // A non-numeric version throws here; the catch logs it and the flag stays
                // unchanged.
                int version = int.Parse(strVersion);
                if (version == SettingData.VERSION_SETTING_DATA)
                {
                    //問題なし
                    return;
                }
                else if (version <= SettingData.VERSION_SETTING_DATA)
                {
                    //データ作成バージョンが古い
                    //何もしない
                }
                else
                {
                    //作成された設定データのバージョンが新しすぎる
                    DataManager.Instance.initializeDataError.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_APP_REQUIRE_UPDATE;
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Same rules as CheckXMLVersionForSetting, applied to the first ActsBox item against
        /// VERSION_ACTSBOX.
        /// </summary>
        private static void CheckXMLVersionForActs(Stream fs)
        {
            try
            {
                fs.Seek(0, SeekOrigin.Begin);
                var doc = XElement.Load(fs);

                string strVersion = "";
                var rootElement = doc.Element("ActsBox");
                if (rootElement != null)
                {
                    var ver = rootElement.Element("Version");
                    if (ver != null)
                    {
                        strVersion = ver.Value;
                    }
                }
                Console.WriteLine("XML(ActsBox) version : " + strVersion);
                if (strVersion.Equals(""))
                    return;

                int version = int.Parse(strVersion);
                if (version == ActsBox.VERSION_ACTSBOX)
                {
                    //問題なし
                    return;
                }
                else if (version <= ActsBox.VERSION_ACTSBOX)
                {
                    //データ作成バージョンが古い
                    //何もしない
                }
                else
                {
                    //作成された設定データのバージョンが新しすぎる
                    DataManager.Instance.initializeDataError.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_APP_REQUIRE_UPDATE;
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }


        /// <summary>
        /// Same rules as CheckXMLVersionForSetting, applied to the first NwstBox item against
        /// VERSION_NWSTBOX.
        /// </summary>
        private static void CheckXMLVersionForNwst(Stream fs)
        {
            try
            {
                fs.Seek(0, SeekOrigin.Begin);
                var doc = XElement.Load(fs);

                string strVersion = "";
                var rootElement = doc.Element("NwstBox");
                if (rootElement != null)
                {
                    var ver = rootElement.Element("Version");
                    if (ver != null)
                    {
                        strVersion = ver.Value;
                    }
                }
                Console.WriteLine("XML(NwstBox) version : " + strVersion);
                if (strVersion.Equals(""))
                    return;

                int version = int.Parse(strVersion);
                if (version == NwstBox.VERSION_NWSTBOX)
                {
                    //問題なし
                    return;
                }
                else if (version <= NwstBox.VERSION_NWSTBOX)
                {
                    //データ作成バージョンが古い
                    //何もしない
                }
                else
                {
                    //作成された設定データのバージョンが新しすぎる
                    DataManager.Instance.initializeDataError.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_APP_REQUIRE_UPDATE;
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Encrypts the whole content of inStream with AES in CBC mode, PKCS7 padding and 128-bit
        /// blocks, the same settings DecryptData uses, so saved files can be read back. PKCS7
        /// always adds 1 to 16 bytes: 100 bytes of XML give 112 bytes of output, and 96 bytes also
        /// give 112.
        /// </summary>
        static private Byte[] EncryptData(MemoryStream inStream, byte[] key, byte[] iv)
        {
            RijndaelManaged aes = new RijndaelManaged();

            aes.BlockSize = 128;
            aes.KeySize = 128;
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = key;
            aes.IV = iv;

            // 暗号化オブジェクトを作成
            ICryptoTransform encryptor = aes.CreateEncryptor(aes.Key, aes.IV);

            // データの暗号化
            byte[] enc_data;
            using (MemoryStream os = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(os, encryptor, CryptoStreamMode.Write))
                {
                    // ToArray copies the whole buffer whatever the stream position, so the freshly
                    // written stream need not be rewound.
                    cs.Write(inStream.ToArray(), 0, (int)inStream.Length);
                }

                // Read only after the CryptoStream's using block ends, because disposing it writes
                // the final padded block; reading earlier would miss it.
                enc_data = os.ToArray();
            }

            return enc_data;
        }

        /// <summary>
        /// Reads the whole input, closes it, and decrypts with the settings EncryptData uses. A
        /// wrong key or IV or a damaged file usually shows up as a padding error; it is logged, the
        /// update-required flag is set, and null is returned, so callers get null for a failed
        /// load.
        /// </summary>
        static private Byte[] DecryptData(Stream inStream, byte[] key, byte[] iv)
        {
            RijndaelManaged aes = new RijndaelManaged();

            aes.BlockSize = 128;
            aes.KeySize = 128;
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = key;
            aes.IV = iv;

            // 復号化オブジェクトを作成
            ICryptoTransform decryptor = aes.CreateDecryptor(aes.Key, aes.IV);

            byte[] data = new byte[inStream.Length];
            inStream.Seek(0, System.IO.SeekOrigin.Begin);
            inStream.Read(data, 0, data.Length);
            // Closes the caller's stream, so it is already closed when this returns.
            inStream.Close();

            // データの復号化
            byte[] dec_data = null;
            try
            {
                using (MemoryStream os = new MemoryStream(data))
                using (CryptoStream cs = new CryptoStream(os, decryptor, CryptoStreamMode.Read))
                using (MemoryStream ms = new MemoryStream())
                {
                    byte[] buff = new byte[1024];
                    int load_size;
                    // Loops because CryptoStream.Read can return fewer bytes than asked for; only
                    // a return of 0 marks the end.
                    while ((load_size = cs.Read(buff, 0, buff.Length)) > 0)
                    {
                        ms.Write(buff, 0, load_size);
                    }

                    dec_data = ms.ToArray();
                }
            }
            catch(System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
                DataManager.Instance.initializeDataError.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_APP_REQUIRE_UPDATE;
            }

            return dec_data;
        }

        /// <summary>
        /// Gives every window the app creates a minimum size of 900 by 720 and the app name as its
        /// title.
        /// </summary>
        protected override Window CreateWindow(IActivationState? activationState)
        {
            var window = base.CreateWindow(activationState);
            window.MinimumHeight = 720;
            window.MinimumWidth = 900;
            window.Title = AppInfo.Name.ToString();
            return window;
        }
    }
}
