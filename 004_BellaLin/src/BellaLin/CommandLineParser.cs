/*
 * Reads the program's launch arguments to decide which caller started it and to pick up the save
 * folder, a window handle passed as hexadecimal, and a device port name. ParseCmdLine runs each
 * detector in a fixed order, and a later match overwrites From; the values each detector extracts
 * are kept regardless. For the STI launch it also looks up the device's registry entry under the
 * class key to set isCanon and isEOS, which IsSupportCamera combines.
 */
using System;
using Microsoft.Win32;
using System.IO;


namespace BellaLin
{
    public class CommandLineParser
    {
        /// <summary>
        /// Subkeys under this key are named by the second backslash-separated part of the
        /// /StiDevice argument.
        /// </summary>
        static readonly private string REG_STI_CUR_KEY = @"SYSTEM\CurrentControlSet\Control\Class\{6BDD1FC6-810F-11D0-BEC7-08002BE2092F}";

        public enum LaunchFrom
        {
            Single,     // uniware
            STI,        // by wia
            DPP,        // by dpp
            ZB,         // by zb
            DPP4,       // by dpp4il
            AutoStartUp,// by Autoboot
        }

        /// <summary>
        /// Stays Single when no detector matches.
        /// </summary>
        private LaunchFrom launchFrom = LaunchFrom.Single;
        private string portName = string.Empty;
        private string saveFolder = string.Empty;
        /// <summary>
        /// Written by both the DPP and DPP4 detectors; since the DPP4 one runs later, a /WNDHDL
        /// value overrides a /DPPWND value.
        /// </summary>
        private IntPtr wndHandle = IntPtr.Zero;
        private bool isCanon = false;
        private bool isEOS = false;

        public LaunchFrom From
        {
            get
            {
                return launchFrom;
            }
        }

        public string SaveFolder
        {
            get
            {
                return saveFolder;
            }
        }

        public IntPtr WndHandle
        {
            get
            {
                return wndHandle;
            }
        }

        public string PortName
        {
            get
            {
                return portName;
            }
        }

        public bool IsCanon
        {
            get
            {
                return isCanon;
            }
        }

        public bool IsEOS
        {
            get
            {
                return isEOS;
            }
        }

        /// <summary>
        /// True only when the STI path ran and both the vendor and model checks passed; false for
        /// every other launch.
        /// </summary>
        public bool IsSupportCamera
        {
            get
            {
                return (isCanon && isEOS);
            }
        }

        /// <summary>
        /// Priority follows the order of checks: STI over AutoStartUp over DPP4 over ZB over DPP.
        /// Example: the arguments /AutoStartUp /DPP4 first set DPP4, then AutoStartUp overwrites
        /// it.
        /// </summary>
        public void ParseCmdLine(string[] cmdLine)
        {
            // 単体起動時の処理を実施
            if (LaunchFromDpp(cmdLine))
            {
                launchFrom = LaunchFrom.DPP;
            }
            if (LaunchFromZb(cmdLine))
            {
                launchFrom = LaunchFrom.ZB;
            }
            if (LaunchFromDpp4(cmdLine))
            {
                launchFrom = LaunchFrom.DPP4;
            }
            if (LaunchFromAutoStartUp(cmdLine))
            {
                // 実行時にウィンドウの生成を行ったうえで起動させたい
                // →DPP4起動とほぼ同じだがカメラとの連携は行わない
                launchFrom = LaunchFrom.AutoStartUp;
            }
            if (LaunchFromStiEvent(cmdLine))
            {
                // The result of isSupport is not used here; its outcome lives in isCanon and
                // isEOS.
                launchFrom = LaunchFrom.STI;
                // カメラの対応を判定
                isSupport(cmdLine);
            }

        }

        /// <summary>
        /// Needs at least two arguments and returns true only when /PATH has a value after it.
        /// /DPPWND is looked for both as its own argument and inside the /PATH value.
        /// </summary>
        private bool LaunchFromDpp(string[] cmdLine)
        {
            bool bRtn = false;
            if (cmdLine.Length > 1)
            {
                for (int i = 0; i < cmdLine.Length; i++)
                {
                    if (string.Compare(cmdLine[i], "/PATH", true) == 0)
                    {
                        if (cmdLine.Length > i + 1)
                        {
                            // A double quote in the value marks the end of the folder, and text
                            // after it can carry further switches. Example: the value C:\Images"
                            // /DPPWND 1A2B gives folder C:\Images and, after splitting on spaces,
                            // handle 0x1A2B.
                            int lastIndex = cmdLine[i + 1].LastIndexOf('"');
                            if (lastIndex >= 0)
                            {
                                saveFolder = cmdLine[i + 1].Substring(0, lastIndex);
                                string[] cmdLine2 = cmdLine[i + 1].Split(new char[] { ' ' });
                                if (cmdLine2 != null)
                                {
                                    for (int j = 0; j < cmdLine2.Length; j++)
                                    {
                                        if (string.Compare(cmdLine2[j], "/DPPWND", true) == 0)
                                        {
                                            if (cmdLine2.Length > j + 1)
                                            {
                                                // A value that is not hexadecimal makes
                                                // Convert.ToInt64 throw, and the exception leaves
                                                // ParseCmdLine.
                                                long nTmp = System.Convert.ToInt64(cmdLine2[j + 1], 16);
                                                IntPtr hWnd = new IntPtr(nTmp);
                                                wndHandle = hWnd;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                saveFolder = cmdLine[i + 1];
                            }
                            bRtn = true;
                        }
                    }
                    if (string.Compare(cmdLine[i], "/DPPWND", true) == 0)
                    {
                        if (cmdLine.Length > i + 1)
                        {

                            long nTmp = System.Convert.ToInt64(cmdLine[i + 1], 16);
                            IntPtr hWnd = new IntPtr(nTmp);
                            wndHandle = hWnd;
                        }
                    }
                }
            }
            return bRtn;
        }

        /// <summary>
        /// Matches only when the very first argument equals the switch, ignoring case.
        /// </summary>
        private bool LaunchFromZb(string[] cmdLine)
        {
            if (cmdLine.Length > 0)
            {
                if (string.Compare(cmdLine[0], "/Canon", true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// /WNDHDL is honoured even without /DPP4, so it can set the handle for other launch types.
        /// </summary>
        private bool LaunchFromDpp4(string[] cmdLine)
        {
            bool bRtn = false;
            if (cmdLine.Length > 0)
            {
                for (int i = 0; i < cmdLine.Length; i++)
                {
                    if (string.Compare(cmdLine[i], "/DPP4", true) == 0)
                        bRtn = true;

                    if (string.Compare(cmdLine[i], "/WNDHDL", true) == 0)
                    {
                        if (cmdLine.Length > (i + 1))
                        {
                            // ハンドルを取得
                            long nTmp = System.Convert.ToInt64(cmdLine[i + 1], 16);
                            IntPtr hWnd = new IntPtr(nTmp);
                            wndHandle = hWnd;
                            // Skips the consumed handle value so it is not tested as a switch.
                            i++;
                        }
                    }
                }
            }
            return bRtn;
        }

        private bool LaunchFromAutoStartUp(string[] cmdLine)
        {
            if (cmdLine.Length > 0)
            {
                if (string.Compare(cmdLine[0], "/AutoStartUp", true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Both prefixes are compared case-insensitively; the device switch must come first and the
        /// event switch second. Example: /StiDevice:dev\0003 /StiEvent:x sets portName to dev\0003.
        /// </summary>
        private bool LaunchFromStiEvent(string[] cmdLine)
        {
            if (cmdLine.Length > 1)
            {
                string strDevice = "/StiDevice:";
                string strEvent = "/StiEvent:";
                if (string.Compare(cmdLine[0], 0, strDevice, 0, strDevice.Length, true) == 0
                    &&
                    string.Compare(cmdLine[1], 0, strEvent, 0, strEvent.Length, true) == 0)
                {
                    portName = cmdLine[0].Substring(strDevice.Length);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Splits the first argument on backslashes and uses the second part as the registry
        /// subkey, so /StiDevice:dev\0003 reads subkey 0003. Fewer than two parts, or no
        /// DriverDesc, means unsupported with both fields left false.
        /// </summary>
        private bool isSupport(string[] cmdLine)
        {
            string[] arrPath = cmdLine[0].Split(new char[] { '\\' });
            if (arrPath.Length < 2)
            {
                return false;
            }

            string vendor = getVendor(arrPath[1]);
            string driverDesc = getDriverDesc(arrPath[1]);

            if (driverDesc == null)
            {
                return false;
            }

            // When Vendor is missing or lacks the expected prefix, the start of DriverDesc, as
            // long as the prefix, stands in for it; a shorter DriverDesc is used whole.
            if (vendor == null || !vendor.StartsWith("CANON", true, null))
            {
                string canon = "Canon";
                vendor = driverDesc.Length >= canon.Length ? driverDesc.Substring(0, canon.Length) : driverDesc;
            }

            if (vendor != null && vendor.StartsWith("CANON", true, null))
            {
                isCanon = true;
            }
            // The model check upper-cases DriverDesc and needs the token followed by a space or a
            // hyphen. A match also sets isCanon, even if the vendor check failed.
            if (driverDesc != null && (driverDesc.ToUpper().Contains("EOS ") || driverDesc.ToUpper().Contains("EOS-")))
            {
                isCanon = true;
                isEOS = true;
            }

            return isCanon && isEOS;
        }

        /// <summary>
        /// Returns null when the subkey is missing or has no Vendor value; getDriverDesc builds the
        /// same path by concatenation and behaves alike for DriverDesc.
        /// </summary>
        private string getVendor(string portNumber)
        {
            string ret = null;
            string regPath = Path.Combine(REG_STI_CUR_KEY, portNumber);

            using (RegistryKey rKey = Registry.LocalMachine.OpenSubKey(regPath))
            {
                if (rKey != null)
                {
                    ret = (string)rKey.GetValue("Vendor");
                    rKey.Close();
                }
            }
            return ret;
        }

        private string getDriverDesc(string portNumber)
        {
            string ret = null;
            string regPath = REG_STI_CUR_KEY + "\\" + portNumber;

            using (RegistryKey rKey = Registry.LocalMachine.OpenSubKey(regPath))
            {
                if (rKey != null)
                {
                    ret = (string)rKey.GetValue("DriverDesc");
                    rKey.Close();
                }
            }
            return ret;
        }
    }

}
