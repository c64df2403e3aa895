/*
 * Clears the browser's URL history by creating the COM history object and calling ClearHistory
 * through an interface declared here. The object is released in a finally block whether or not the
 * call throws. COM, cast and platform failures are written to the log instead of reaching the
 * caller.
 */
using AbSettings;
using System;
using System.Runtime.InteropServices;

namespace AntiBrowserSpyLibrary.IndexDatFileDeleter
{
    /// <summary>
    /// Internet Explorer's URL history, through its COM object.
    /// </summary>
    public static class UrlHistoryWrapper
    {
        /// <summary>
        /// Removes every entry of the history; a failure is logged.
        /// </summary>
        public static void ClearEntryList()
        {
            try
            {
                // Constructing the ComImport class activates the COM object by its class GUID. The
                // cast then queries for the history interface and throws InvalidCastException if
                // it is not offered.
                var history = (IUrlHistoryStg2)new UrlHistory();
                try
                {
                    history.ClearHistory();
                    G.log("Cleared the URL history");
                }
                finally
                {
                    // Releases the runtime callable wrapper at once instead of waiting for garbage
                    // collection; this runs after a successful ClearHistory and after a failed one
                    // alike.
                    Marshal.ReleaseComObject(history);
                }
            }
            catch (Exception ex) when (ex is COMException || ex is InvalidCastException || ex is PlatformNotSupportedException)
            {
                // Only the three exception types in the filter above are logged and swallowed; any
                // other exception propagates to the caller.
                G.log(ex);
            }
        }

        /// <summary>
        /// The empty body is enough: the runtime creates the COM object from the GUID when this
        /// class is constructed.
        /// </summary>
        [ComImport]
        [Guid("3C374A40-BAE4-11CF-BF7D-00AA006946EE")]
        private class UrlHistory
        {
        }

        /// <summary>
        /// IUrlHistoryStg2 with the members of IUrlHistoryStg first; the vtable order must match.
        /// </summary>
        [ComImport]
        [Guid("AFA0DC11-C313-11D0-831A-00C04FD5AE38")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IUrlHistoryStg2
        {
            /// <summary>
            /// The members before ClearHistory are declared only to keep their slots in order; none
            /// of them is called here.
            /// </summary>
            void AddUrl([MarshalAs(UnmanagedType.LPWStr)] string url, [MarshalAs(UnmanagedType.LPWStr)] string title, int flags);

            void DeleteUrl([MarshalAs(UnmanagedType.LPWStr)] string url, int flags);

            void QueryUrl([MarshalAs(UnmanagedType.LPWStr)] string url, int flags, IntPtr statUrl);

            void BindToObject([MarshalAs(UnmanagedType.LPWStr)] string url, ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object result);

            void EnumUrls([MarshalAs(UnmanagedType.IUnknown)] out object enumerator);

            void AddUrlAndNotify([MarshalAs(UnmanagedType.LPWStr)] string url, [MarshalAs(UnmanagedType.LPWStr)] string title, int flags, int writeHistory, IntPtr notify, IntPtr folder);

            void ClearHistory();
        }
    }
}
