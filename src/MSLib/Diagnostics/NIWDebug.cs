namespace MSLib.Diagnostics
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// Log level of a debug message
    /// </summary>
    public enum LOG
    {
        DETAIL
    }

    /// <summary>
    /// Debug output of the units: messages go to the Trace listeners, debug lines to the Debug
    /// listeners.
    /// </summary>
    public static class NIWDebug
    {
        public static void WriteLine(string strMsg, string strUnit, string strID, int nLevel)
        {
            Trace.WriteLine(strMsg);
        }

        public static void WriteDebugLine(string strMsg, string strUnit, string strID, int nLevel)
        {
            Debug.WriteLine(strMsg);
        }
    }
}
