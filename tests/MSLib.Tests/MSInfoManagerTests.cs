/*
 * Runs MSInfoManager's static methods against real files and checks the results by reading the INI
 * values back through IniReadValue or scanning the registry file's text. The constructor wipes
 * ConfigPath and attaches a trace listener that writes into m_sbTrace, and Dispose detaches it.
 * Each test then prepares files, calls Initialize or SetInstallConfig, and asserts on the values,
 * the files, or the captured trace.
 */
namespace MSLib.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Text;
    using MSLib.MSInfo;
    using MSLib.Units;
    using Xunit;

    /// <summary>
    /// Runs MSInfoManager on the files under its own ConfigPath, cleared before each test; the
    /// tests of one class do not run at once.
    /// </summary>
    public class MSInfoManagerTests : IDisposable
    {
        private StringBuilder m_sbTrace = new StringBuilder();
        private TextWriterTraceListener m_listener;

        public MSInfoManagerTests()
        {
            // Directory.Delete throws when the directory is missing, so the check is needed on a
            // first run; the recursive delete also removes the INI and registry files an earlier
            // test left behind.
            if (Directory.Exists(MSInfoManager.ConfigPath))
            {
                Directory.Delete(MSInfoManager.ConfigPath, true);
            }
            // Trace.Listeners is process-wide, so this listener must be removed in Dispose, or
            // later tests would keep writing into this test's builder.
            m_listener = new TextWriterTraceListener(new StringWriter(m_sbTrace));
            Trace.Listeners.Add(m_listener);
        }

        public void Dispose()
        {
            Trace.Listeners.Remove(m_listener);
        }

        private static string Common(string strKey)
        {
            return MSInfoManager.IniReadValue(MSInfoManager.CommonSession, strKey);
        }

        /// <summary>
        /// The lines of the registry file from the key's header to the next key.
        /// </summary>
        private static string RegKey(string strText, string strKey)
        {
            // Assert.True carries the key as its message, so a failure names the missing header;
            // the search for the next "\n[" ends the slice, and the last key runs to the end of
            // the text.
            int nStart = strText.IndexOf("[" + strKey + "]");
            Assert.True(nStart >= 0, strKey);
            int nEnd = strText.IndexOf("\n[", nStart);
            return nEnd < 0 ? strText.Substring(nStart) : strText.Substring(nStart, nEnd - nStart);
        }

        private static void WriteInstall(string strKey, string strValue)
        {
            // Install.ini is given by path; the three-argument call used later in these tests
            // writes to the manager's own file.
            MSInfoManager.IniWriteValue(MSInfoManager.InstallSession, strKey, strValue, MSInfoManager.InstallPath);
        }

        [Fact]
        public void FirstStartWritesEveryDefaultAndTheRegistryFile()
        {
            MSInfoManager.Initialize();

            // Initialize reports failures only through the trace, as a later test shows, so the
            // absence of "Exception" is what proves it succeeded.
            Assert.DoesNotContain("Exception", m_sbTrace.ToString());
            Assert.Equal("4505", Common("MasterPort"));
            Assert.Equal("300000", Common("PendingTime"));
            Assert.Equal("English", Common("Language"));
            Assert.Equal("URL", MSInfoManager.IniReadValue(MSInfoManager.UpdateSession, "ServerType"));
            Assert.Equal("1,2,3,4,5,6,7", MSInfoManager.IniReadValue(MSInfoManager.LogSession, "LogLevel"));
            Assert.Equal("N", MSInfoManager.IniReadValue(MSInfoManager.WatchDogSession, "HA"));
            Assert.Contains("[Record]", File.ReadAllText(MSInfoManager.MSInfoPath));

            string strText = File.ReadAllText(MSInfoManager.XnsPath);
            string strRoot = DEF_NETWORK.XNS_REG_LONG_PATH;
            Assert.StartsWith("Windows Registry Editor Version 5.00", strText);
            foreach (DeviceID item in MSInfoSp.MakeDefault().lstMSInfoDeviceID)
            {
                // A .reg file doubles each backslash inside a string value, so the expected path
                // is escaped the same way; the Contains check makes sure the replacement really
                // happened.
                string strSPPath = item.m_strSPPath.Replace("\\", "\\\\");
                Assert.Contains("SP\\\\", strSPPath);
                Assert.Contains("\"SPPath\"=\"" + strSPPath + "\"", RegKey(strText, strRoot + "\\Device ID\\" + item.m_nDeviceID));
            }

            string strSunapi = RegKey(strText, strRoot + "\\Vendor\\Quavilor\\SUNAPI Camera");
            // dword values are hexadecimal: device ID 26 is written as 1a, and 25 as 19.
            Assert.Contains("\"Device ID\"=dword:1a", strSunapi);
            Assert.Contains("\"SUNAPI\"=dword:1", strSunapi);
            string strNetwork = RegKey(strText, strRoot + "\\Vendor\\Quavilor\\Network Camera");
            Assert.Contains("\"Device ID\"=dword:19", strNetwork);
            // The Network model has SUNAPI 0, and the test expects no SUNAPI value at all under
            // its key.
            Assert.DoesNotContain("SUNAPI", strNetwork);
        }

        [Fact]
        public void LaterStartKeepsUserValuesAndFillsTheGaps()
        {
            Directory.CreateDirectory(MSInfoManager.ConfigPath);
            // The user's MasterPort must survive, while the blank HeartBeat and the "default"
            // Language are expected to become 6 and English, and the missing SearchChannel 16.
            File.WriteAllText(MSInfoManager.MSInfoPath, "[Common]\r\nMasterPort=5000\r\nHeartBeat=\r\nLanguage=default\r\n");

            MSInfoManager.Initialize();

            Assert.Equal("5000", Common("MasterPort"));
            Assert.Equal("6", Common("HeartBeat"));
            Assert.Equal("16", Common("SearchChannel"));
            Assert.Equal("English", Common("Language"));
            Assert.Equal("N", MSInfoManager.IniReadValue(MSInfoManager.WatchDogSession, "HA"));
        }

        [Fact]
        public void InitializeTracesItsStepsAndSwallowsAFailure()
        {
            // A directory standing at XnsPath makes writing the registry file fail, which drives
            // Initialize into its catch path.
            Directory.CreateDirectory(MSInfoManager.XnsPath);

            MSInfoManager.Initialize();

            string strTrace = m_sbTrace.ToString();
            Assert.Contains("### MSInfoManager::MSInfoManager [Initialize() -----------------] ###", strTrace);
            Assert.Contains("Initialize() Exception : ", strTrace);
        }

        [Fact]
        public void InstallChoicesGoToCommonOnce()
        {
            Directory.CreateDirectory(MSInfoManager.ConfigPath);
            WriteInstall("Model", "RS-1");
            WriteInstall("Language", "Korean");
            WriteInstall("OSLanguage", "Japanese");
            WriteInstall("MasterPort", "1199");

            MSInfoManager.SetInstallConfig();

            Assert.Equal("RS-1", Common("Model"));
            Assert.Equal("Korean", Common("Language"));
            // MasterPort in Install.ini is read as hexadecimal: 0x1199 is 4096 + 256 + 144 + 9 =
            // 4505.
            Assert.Equal("4505", Common("MasterPort"));
            Assert.False(File.Exists(MSInfoManager.InstallPath));
        }

        [Fact]
        public void DefaultLanguageBecomesEnglishAndEmptyModelIsNotWritten()
        {
            Directory.CreateDirectory(MSInfoManager.ConfigPath);
            // The empty Model from Install.ini must not overwrite this Model value already in
            // Common.
            MSInfoManager.IniWriteValue(MSInfoManager.CommonSession, "Model", "RS-0");
            WriteInstall("Model", "");
            WriteInstall("Language", "default");
            WriteInstall("OSLanguage", "default");

            MSInfoManager.SetInstallConfig();

            Assert.Equal("RS-0", Common("Model"));
            Assert.Equal("English", Common("Language"));
        }

        [Fact]
        public void NonHexPortThrowsAndKeepsInstallFile()
        {
            Directory.CreateDirectory(MSInfoManager.ConfigPath);
            WriteInstall("MasterPort", "zz");

            // The hex parse of "zz" throws before Install.ini is deleted, so the file is still
            // there afterwards.
            Assert.Throws<FormatException>(() => MSInfoManager.SetInstallConfig());
            Assert.True(File.Exists(MSInfoManager.InstallPath));
        }

        [Fact]
        public void ToDoubleGivesZeroForNullAndText()
        {
            Assert.Equal(300000.0, MSInfoManager.ToDouble("300000"));
            // null and non-numeric text both give 0 rather than an exception.
            Assert.Equal(0.0, MSInfoManager.ToDouble(null));
            Assert.Equal(0.0, MSInfoManager.ToDouble("abc"));
        }
    }
}
