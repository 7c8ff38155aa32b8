namespace MSLibExample
{
    using System;
    using System.Diagnostics;
    using MSLib.MSInfo;

    /// <summary>
    /// Uses MSLib as the server programs do: the service's start, then setup's step after the
    /// installer.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Trace.Listeners.Add(new ConsoleTraceListener());

            // The service, when it starts
            MSInfoManager.Initialize();

            // Setup, after the installer; a bad Install.ini ends it with the exception.
            MSInfoManager.SetInstallConfig();

            Console.WriteLine("MSInfo.ini: " + MSInfoManager.MSInfoPath);
            Console.WriteLine("xns.reg: " + MSInfoManager.XnsPath);
            foreach (string strKey in new string[] { "Model", "Language", "MasterPort" })
            {
                Console.WriteLine("Common {0}: {1}", strKey, MSInfoManager.IniReadValue(MSInfoManager.CommonSession, strKey));
            }
        }
    }
}
