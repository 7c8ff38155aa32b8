/*
 * Keeps the program's settings in Config\MSInfo.ini under the install root and reads and writes it
 * through the Win32 private-profile calls. Initialize creates the Config folder. It then writes
 * every default into a new file, or fills only the empty keys of an existing one. After that it
 * rebuilds a .reg file and imports it silently with regedit. SetInstallConfig moves model,
 * language and master port from a one-off Install.ini into MSInfo.ini and then deletes
 * Install.ini. All file paths come from the static Path field, which is computed once from the
 * loaded assembly's location.
 */
using System;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Security.AccessControl;
using System.Runtime.InteropServices;

using MSLib.Diagnostics;

namespace MSLib.MSInfo
{
    public static class MSInfoManager
    {
        /// <summary>
        /// Copies the key's value, or the given default, into retVal, truncated to fit size
        /// characters.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileString(string section, string key,
           string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// Writes a key into an INI file and creates the file if it does not yet exist.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern long WritePrivateProfileString(string section, string key,
            string val, string filePath);

        public static string Path = Assembly.GetExecutingAssembly().Location.ToLower()
            .Replace("bin\\service\\mslib.dll", "")
            .Replace("bin\\setup\\mslib.dll", "")
            .Replace("bin\\updater\\mslib.dll", "");

        /// <summary>
        /// Gives the DLL's folder in its original case. The replace is case-sensitive, so it
        /// matches only the exact name MSLib.dll.
        /// </summary>
        public static string SystemPath = Assembly.GetExecutingAssembly().Location.Replace("MSLib.dll", "");

        /// <summary>
        /// These properties are the INI section names passed to the read and write helpers below.
        /// </summary>
        public static string CommonSession
        {
            get
            {
                return "Common";
            }
        }

        public static string UpdateSession
        {
            get
            {
                return "Update";
            }
        }

        public static string InstallSession
        {
            get
            {
                return "Install";
            }
        }

        public static string WatchDogSession
        {
            get
            {
                return "WatchDog";
            }
        }

        public static string LogSession
        {
            get
            {
                return "Log";
            }
        }

        public static string RecordSession
        {
            get
            {
                return "Record";
            }
        }

        /// <summary>
        /// Each path below is Path plus a name under Config, so all of them move together when Path
        /// changes.
        /// </summary>
        public static string ConfigPath
        {
            get
            {
                return Path + "Config";
            }
        }

        public static string MSInfoPath
        {
            get
            {
                return Path + "Config\\MSInfo.ini";
            }
        }

        public static string InstallPath
        {
            get
            {
                return Path + "Config\\Install.ini";
            }
        }

        public static string NICInfoPath
        {
            get
            {
                return Path + "Config\\NICInfo.ini";
            }
        }

        public static string SSLCertPath
        {
            get
            {
                return Path + "Config\\RS_Cert.pfx";
            }
        }    
        
        public static string NewSSLCertPath
        {
            get
            {
                return Path + "Config\\RS_Cert_New.pfx";
            }
        }

        public static string XnsPath
        {
            get
            {
                return Path + "Config\\xns.reg";
            }
        }

        /// <summary>
        /// Default value for the WatchDog HA key, used for new files and for blank entries.
        /// </summary>
        public static string DefaultHA
        {
            get
            {
                return "N";
            }            
        }

        /// <summary>
        /// Creates MSInfo.ini with its defaults, so it has to run before settings are read. Any
        /// exception is only logged and swallowed, so callers get no signal that it failed.
        /// </summary>
        public static void Initialize()
        {
            try
            {
                OutputDebugString("MSInfoManager", "Initialize() -----------------");

                // The folder has to exist first, because the profile write call creates a missing
                // file but not a missing folder.
                if (!System.IO.Directory.Exists(ConfigPath))
                {
                    System.IO.Directory.CreateDirectory(ConfigPath);
                } 

                // A new file gets every default. An existing file keeps its values and gets only
                // its blank or missing keys filled.
                if (!System.IO.File.Exists(MSInfoPath))
                {
                    MakeInfoFile();
                }               
                else
                {
                    CheckInfoFile();
                }

                // The .reg file is rebuilt on every run, so any hand edits to it are replaced.
                MakeXNSFile();

                // The /S switch imports without a prompt. The using block only disposes the
                // process handle and does not wait, so the import may still be running when
                // Initialize returns.
                using (Process.Start("regedit", "/S \"" + XnsPath + "\"")) { }
            }
            catch (Exception ex)
            {
                OutputDebugString("MSInfoManager", string.Format("Initialize() Exception : {0}\n", ex.Message));
                Trace.WriteLine(string.Format("Initialize() Exception : {0}\n", ex.Message));
            }
        }

        /// <summary>
        /// Does nothing when Install.ini is absent. An empty value in Install.ini leaves the
        /// matching MSInfo.ini key untouched.
        /// </summary>
        public static void SetInstallConfig()
        {
            if (File.Exists(InstallPath))
            {
                string strModel = MSInfoManager.IniReadValue(MSInfoManager.InstallSession, "Model", MSInfoManager.InstallPath);
                if (strModel != "")
                {
                    IniWriteValue(MSInfoManager.CommonSession, "Model", strModel);
                }

                string strLang = MSInfoManager.IniReadValue(MSInfoManager.InstallSession, "Language", MSInfoManager.InstallPath);
                string strOSLang = MSInfoManager.IniReadValue(MSInfoManager.InstallSession, "OSLanguage", MSInfoManager.InstallPath);

                // Language is used unless it is empty or "default". Otherwise OSLanguage is used,
                // and its "default" is mapped to English. If both are empty, the Language key
                // stays as it was.
                if (strLang != "" && strLang != "default")
                {
                    IniWriteValue(MSInfoManager.CommonSession, "Language", strLang);
                }
                else if (strOSLang != "")
                {
                    if (strOSLang == "default")
                    {
                        strOSLang = "English";
                    }
                    IniWriteValue(MSInfoManager.CommonSession, "Language", strOSLang);
                }

                string port = MSInfoManager.IniReadValue(MSInfoManager.InstallSession, "MasterPort", MSInfoManager.InstallPath);
                if (port != "")
                {
                    // MasterPort in Install.ini is read as hexadecimal, so "1199" becomes 4505. A
                    // value that is not hex throws FormatException out of this method before the
                    // delete, and Install.ini stays in place.
                    string rPort = Convert.ToInt32(port, 16).ToString();
                    IniWriteValue(MSInfoManager.CommonSession, "MasterPort", rPort);
                }

                // Deleting the file means each Install.ini is applied only once.
                File.Delete(InstallPath);
            }
        }

        /// <summary>
        /// Writes only when the current value is empty. A missing key and a key set to an empty
        /// string are treated alike and both receive Value. A non-empty value is never overwritten.
        /// </summary>
        public static void IniCheckValue(string Section, string Key, string Value)
        {
            if (IniReadValue(Section, Key).CompareTo("") == 0)
            {
                IniWriteValue(Section, Key, Value);
            }
        }

        /// <summary>
        /// The overloads without a path work on MSInfo.ini, and the overloads with FilePath work on
        /// any INI file.
        /// </summary>
        public static void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, MSInfoPath);
        }

        public static void IniWriteValue(string Section, string Key, string Value, string FilePath)
        {
            WritePrivateProfileString(Section, Key, Value, FilePath);
        }

        public static string IniReadValue(string Section, string Key)
        {
            // A value longer than 1999 characters comes back truncated, because the buffer also
            // holds the terminator. A missing key or file gives the empty default.
            StringBuilder strBuilder = new StringBuilder(2000);

            GetPrivateProfileString(Section, Key, "", strBuilder, 2000, MSInfoPath);

            return strBuilder.ToString();
        }

        public static string IniReadValue(string Section, string Key, string FilePath)
        {
            StringBuilder strBuilder = new StringBuilder(2000);

            GetPrivateProfileString(Section, Key, "", strBuilder, 2000, FilePath);

            return strBuilder.ToString();
        }

        /// <summary>
        /// Returns 0 when the text does not parse, since TryParse sets the out value to 0 on
        /// failure. Parsing follows the current culture.
        /// </summary>
        public static double ToDouble(string value)
        {
            double num = 0.0;

            Double.TryParse(value, out num);

            return num;
        }

        /// <summary>
        /// Reads ServerRoot from the Apache key in the machine registry. A missing key, or any
        /// exception such as a value that is not a string, gives "".
        /// </summary>
        private static string GetApachPath()
        {
            try
            {
                using (var regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Apache Software Foundation\Apache\2.2.17"))
                {
                    if (regKey != null)
                    {
                        return (string)regKey.GetValue("ServerRoot");
                    }
                    return "";
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Runs only for a new file and writes every default in the Common, Update, Log, WatchDog
        /// and Record sections. Keep this list matched with CheckInfoFile, because a key added only
        /// here is never filled into existing files.
        /// </summary>
        private static void MakeInfoFile()
        {
            IniWriteValue(CommonSession, "ApachePath", GetApachPath());
            IniWriteValue(CommonSession, "BackupChannel", "1");
            IniWriteValue(CommonSession, "DBVersion", "MS_MASTER");
            IniWriteValue(CommonSession, "HealthCheckCycle", "10"); // min단위
            IniWriteValue(CommonSession, "HealthCheckInterval", "1"); // 기본 1분
            IniWriteValue(CommonSession, "HeartBeat", "6");
            IniWriteValue(CommonSession, "SearchChannel", "16");
            IniWriteValue(CommonSession, "Language", "English");
            // The port is stored in decimal here. Only Install.ini holds it in hex.
            IniWriteValue(CommonSession, "MasterPort", "4505");
            IniWriteValue(CommonSession, "Model", "");
            IniWriteValue(CommonSession, "MulUseMaxCount", "20");
            IniWriteValue(CommonSession, "NetworkDrive", "");
            IniWriteValue(CommonSession, "RecFileSize", "300");
            IniWriteValue(CommonSession, "SSDBVersion", "MS_STORAGE");
            IniWriteValue(CommonSession, "RECDBVersion", "MS_RECORD");
            IniWriteValue(CommonSession, "TcpUserMaxCount", "1");
            IniWriteValue(CommonSession, "TraceM", "");
            IniWriteValue(CommonSession, "DisplayEventLog", "N");
            IniWriteValue(CommonSession, "PendingTime", (5 * 60 * 1000).ToString()); //5 * 60 * 1000 : 5분
            IniWriteValue(CommonSession, "ARBRetentionPeriod", "24"); //시간단위
            IniWriteValue(CommonSession, "ARBMinimumBackup", "2"); // MB 단위
            IniWriteValue(CommonSession, "ARBCameraSearchDelay", "30"); //msec 단위.
            IniWriteValue(CommonSession, "ARBPreBackup", "30"); // Sec 단위
            IniWriteValue(CommonSession, "ARBPostBackup", "10"); // Sec 단위
            IniWriteValue(CommonSession, "RaidCheckCycle", "10"); // Sec 단위
            // Stored as the Boolean text True or False.
            IniWriteValue(CommonSession, "Is64bitOperatingSystem", Environment.Is64BitOperatingSystem.ToString());
            IniWriteValue(CommonSession, "SSLEnable", "N");
                  
            IniWriteValue(UpdateSession, "AutoCheck", "N");
            IniWriteValue(UpdateSession, "AutoRun", "Y");
            IniWriteValue(UpdateSession, "CheckCycle", "3");
            IniWriteValue(UpdateSession, "CheckValue1", "1");
            IniWriteValue(UpdateSession, "CheckValue2", "175927");
            IniWriteValue(UpdateSession, "DownloadFolder", Path + "Download");
            IniWriteValue(UpdateSession, "LastReleaseNote", Path + "Download\\Recording Server v1.00_Release Note ENG.txt");
            IniWriteValue(UpdateSession, "Layer2", "Recording Server");
            IniWriteValue(UpdateSession, "Layer3", "pro");
            IniWriteValue(UpdateSession, "Layer4", "public");
            IniWriteValue(UpdateSession, "Layer5", "None");
            IniWriteValue(UpdateSession, "ModelTitle", "Recording Server");
            IniWriteValue(UpdateSession, "ServerIP", "203.0.113.22");
            IniWriteValue(UpdateSession, "ServerType", "URL");
            IniWriteValue(UpdateSession, "ServerURL", "update.vendor.example");
            IniWriteValue(UpdateSession, "LastCheckCycle", "");
            IniWriteValue(UpdateSession, "LastUpdateDate", "");
            IniWriteValue(UpdateSession, "DownloadVersion", "");
                                           
            // Levels are kept as comma-separated lists.
            IniWriteValue(LogSession, "LogLevel", "1,2,3,4,5,6,7");
            IniWriteValue(LogSession, "DebugLevel", "1,2,3,4,5");
            IniWriteValue(LogSession, "Filter", "");
            IniWriteValue(LogSession, "ExFilter", "");

            IniWriteValue(WatchDogSession, "AutoRun", "Y");
            IniWriteValue(WatchDogSession, "HA", DefaultHA);
            IniWriteValue(WatchDogSession, "IP1", "0.0.0.0");
                        
            IniWriteValue(RecordSession, "RecoveryDrive", "");
        }

        /// <summary>
        /// Repeats MakeInfoFile key for key but only fills blanks. An existing file gains the keys
        /// it lacks and keeps every value already set.
        /// </summary>
        private static void CheckInfoFile()
        {
            IniCheckValue(CommonSession, "ApachePath", GetApachPath());
            IniCheckValue(CommonSession, "BackupChannel", "1");
            IniCheckValue(CommonSession, "DBVersion", "MS_MASTER");
            IniCheckValue(CommonSession, "HealthCheckCycle", "10"); // min단위
            IniCheckValue(CommonSession, "HealthCheckInterval", "1"); // 기본 1분
            IniCheckValue(CommonSession, "HeartBeat", "6");
            IniCheckValue(CommonSession, "SearchChannel", "16");
            IniCheckValue(CommonSession, "Language", "English");
            // This check runs after the fill, so a key holding the literal "default" is replaced
            // with English while any other language is kept.
            string language = IniReadValue(CommonSession, "Language");
            if (language == "default")
            {
                IniWriteValue(CommonSession, "Language", "English");
            }
            IniCheckValue(CommonSession, "MasterPort", "4505");
            IniCheckValue(CommonSession, "Model", "");
            IniCheckValue(CommonSession, "MulUseMaxCount", "20");
            IniCheckValue(CommonSession, "NetworkDrive", "");
            IniCheckValue(CommonSession, "RecFileSize", "300");
            IniCheckValue(CommonSession, "SSDBVersion", "MS_STORAGE");
            IniCheckValue(CommonSession, "RECDBVersion", "MS_RECORD");
            IniCheckValue(CommonSession, "TcpUserMaxCount", "1");
            IniCheckValue(CommonSession, "TraceM", "");
            IniCheckValue(CommonSession, "DisplayEventLog", "N");
            IniCheckValue(CommonSession, "PendingTime", (5 * 60 * 1000).ToString()); //5 * 60 * 1000 : 5분
            IniCheckValue(CommonSession, "ARBRetentionPeriod", "24"); //시간단위
            IniCheckValue(CommonSession, "ARBMinimumBackup", "2"); // MB 단위
            IniCheckValue(CommonSession, "ARBCameraSearchDelay", "30"); //msec 단위.
            IniCheckValue(CommonSession, "ARBPreBackup", "30"); // Sec 단위
            IniCheckValue(CommonSession, "ARBPostBackup", "10"); // Sec 단위
            IniCheckValue(CommonSession, "RaidCheckCycle", "10"); // Sec 단위
            // Filled only when blank, so the value recorded the first time stays in place even if
            // the OS later differs.
            IniCheckValue(CommonSession, "Is64bitOperatingSystem", Environment.Is64BitOperatingSystem.ToString());
            IniCheckValue(CommonSession, "SSLEnable", "N");
            
            IniCheckValue(UpdateSession, "AutoCheck", "N");
            IniCheckValue(UpdateSession, "AutoRun", "Y");
            IniCheckValue(UpdateSession, "CheckCycle", "3");
            IniCheckValue(UpdateSession, "CheckValue1", "1");
            IniCheckValue(UpdateSession, "CheckValue2", "175927");
            IniCheckValue(UpdateSession, "DownloadFolder", Path + "Download");
            IniCheckValue(UpdateSession, "LastReleaseNote", Path + "Download\\Recording Server v1.00_Release Note ENG.txt");
            IniCheckValue(UpdateSession, "Layer2", "Recording Server");
            IniCheckValue(UpdateSession, "Layer3", "pro");
            IniCheckValue(UpdateSession, "Layer4", "public");
            IniCheckValue(UpdateSession, "Layer5", "None");
            IniCheckValue(UpdateSession, "ModelTitle", "Recording Server");
            IniCheckValue(UpdateSession, "ServerIP", "203.0.113.22");
            IniCheckValue(UpdateSession, "ServerType", "URL");
            IniCheckValue(UpdateSession, "ServerURL", "update.vendor.example");
            IniCheckValue(UpdateSession, "LastCheckCycle", "");
            IniCheckValue(UpdateSession, "LastUpdateDate", "");
            IniCheckValue(UpdateSession, "DownloadVersion", "");
                        
            IniCheckValue(LogSession, "LogLevel", "1,2,3,4,5,6,7");
            IniCheckValue(LogSession, "DebugLevel", "1,2,3,4,5");
            IniCheckValue(LogSession, "Filter", "");
            IniCheckValue(LogSession, "ExFilter", "");

            IniCheckValue(WatchDogSession, "AutoRun", "Y");
            IniCheckValue(WatchDogSession, "HA", DefaultHA); // which use not setting to default
            IniCheckValue(WatchDogSession, "IP1", "0.0.0.0");
            
            IniCheckValue(RecordSession, "RecoveryDrive", "");
        }

        /// <summary>
        /// Writes a registry import file from the data returned by MSInfoSp.MakeDefault. It holds
        /// one key per device ID with its SPPath, then one key per vendor entry with its address,
        /// ID, IP, URL and update values.
        /// </summary>
        private static void MakeXNSFile()
        {
            if (File.Exists(XnsPath))
            {
                File.Delete(XnsPath);
            }

            MSInfoSp msInfoSp = MSInfoSp.MakeDefault();

            StringBuilder sb = new StringBuilder();

            // regedit needs this header line before it will accept the file.
            sb.AppendLine("Windows Registry Editor Version 5.00");
            sb.AppendLine(string.Format("[{0}]", Units.DEF_NETWORK.XNS_REG_LONG_PATH));
            sb.AppendLine(string.Format("[{0}\\Device ID]", Units.DEF_NETWORK.XNS_REG_LONG_PATH));

            foreach (Units.DeviceID item in msInfoSp.lstMSInfoDeviceID)
            {
                string sHeader = string.Format("[{0}\\Device ID\\{1}]", Units.DEF_NETWORK.XNS_REG_LONG_PATH, item.m_nDeviceID);
                sb.AppendLine(sHeader);

                // Backslashes are doubled because .reg string values escape them, so C:\SP becomes
                // C:\\SP.
                string sBody = "\"SPPath\"=\"" + item.m_strSPPath.Replace("\\", "\\\\") + "\"";
                sb.AppendLine(sBody);
            }

            sb.AppendLine(string.Format("[{0}\\Vendor]", Units.DEF_NETWORK.XNS_REG_LONG_PATH));
            sb.AppendLine(string.Format("[{0}\\Vendor\\Quavilor]", Units.DEF_NETWORK.XNS_REG_LONG_PATH));

            foreach (MSInfoVendor vendor in msInfoSp.lstMSInfoVendor)
            {
                string sHeader = string.Format("[{0}\\Vendor\\{1}\\{2}]", Units.DEF_NETWORK.XNS_REG_LONG_PATH, vendor.Vendor, vendor.Name);
                sb.AppendLine(sHeader);
                sb.AppendLine(string.Format("\"Address Type\"=\"{0}\"", vendor.AddressType));
                // Device ID is written in hex, as .reg dword data requires, so 26 becomes 1a.
                sb.AppendLine(string.Format("\"Device ID\"=dword:{0}", vendor.DeviceID.ToString("x")));
                sb.AppendLine(string.Format("\"IP\"=\"{0}\"", vendor.IP));
                sb.AppendLine(string.Format("\"URL\" = \"{0}\"", vendor.URL));
                sb.AppendLine(string.Format("\"Update\"=dword:{0}", vendor.Update));
                sb.AppendLine(string.Format("\"iPOLiS DDNS\"=\"{0}\"", vendor.iPOLiSDDNS));
                sb.AppendLine(string.Format("\"Quavilor DDNS\"=\"{0}\"", vendor.QuavilorDDNS));
                // This entry is written only when the value equals 1; any other value leaves it
                // out.
                if (vendor.SUNAPI == 1)
                {
                    sb.AppendLine(string.Format("\"SUNAPI\"=dword:{0}", vendor.SUNAPI));
                }
            }

            File.WriteAllText(XnsPath, sb.ToString());
        }

        /// <summary>
        /// Tags the message with the class and method name, then passes it to both NIWDebug writers
        /// at the detail level.
        /// </summary>
        private static void OutputDebugString(string strMethod, string strMsg)
        {
            string msg = string.Format("### {0}::{1} [{2}] ###\n", "MSInfoManager", strMethod, strMsg);
            NIWDebug.WriteLine(msg, "NULL", "NULL", (int)LOG.DETAIL);
            NIWDebug.WriteDebugLine(msg, "NULL", "NULL", (int)LOG.DETAIL);
        }
    }
}
