using System;
using System.Runtime.InteropServices;

namespace NorlaDex.Commons
{
    /// <summary>
    /// Windows Terminal Services calls that name the user of a session.
    /// </summary>
    public static class NativeMethods
    {
        public enum WtsInfoClass
        {
            WTSUserName = 5,
            WTSDomainName = 7
        }

        [DllImport("kernel32.dll")]
        public static extern uint WTSGetActiveConsoleSessionId();

        [DllImport("wtsapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool WTSQuerySessionInformation(IntPtr server, uint sessionId, WtsInfoClass infoClass, out IntPtr buffer, out uint bytesReturned);

        [DllImport("wtsapi32.dll")]
        private static extern void WTSFreeMemory(IntPtr memory);

        /// <summary>
        /// Reads one text value of a session on this machine; null when it cannot be read.
        /// </summary>
        public static string QuerySessionString(uint sessionId, WtsInfoClass infoClass)
        {
            if (!WTSQuerySessionInformation(IntPtr.Zero, sessionId, infoClass, out var buffer, out _))
            {
                return null;
            }

            try
            {
                return Marshal.PtrToStringUni(buffer);
            }
            finally
            {
                WTSFreeMemory(buffer);
            }
        }
    }
}
