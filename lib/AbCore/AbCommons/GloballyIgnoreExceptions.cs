using System;
using System.Runtime.InteropServices;

namespace AbCommons
{
    /// <summary>
    /// Errors that come from the system rather than from the program, so no bug report is shown
    /// for them: a cancelled operation, the clipboard held by another program, or the render
    /// thread of WPF failing after a display driver change.
    /// </summary>
    public static class GloballyIgnoreExceptions
    {
        private const int CLIPBRD_E_CANT_OPEN = unchecked((int)0x800401D0);
        private const int UCEERR_RENDERTHREADFAILURE = unchecked((int)0x88980406);

        public static bool ShouldExceptionBeIgnoredGlobally(this Exception exception)
        {
            for (var ex = exception; ex != null; ex = ex.InnerException)
            {
                if (ex is OperationCanceledException)
                {
                    return true;
                }

                if (ex is COMException && (ex.HResult == CLIPBRD_E_CANT_OPEN || ex.HResult == UCEERR_RENDERTHREADFAILURE))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
