/*
 * Answers whether a browser or Google program is installed and whether it is running. Installation
 * is read from stored entities: EntityRegistry for browsers and GoogleProduct.Get for Google
 * programs. Activity turns the type into a process name and asks ProcessChecker about it. The
 * overloads that take a log flag compute the same answer and pass it through Log, which writes it
 * when asked and always returns it unchanged.
 */
using AbProcessManager;
using AntiBrowserSpyLibrary.Entities;
using AntiBrowserSpyLibrary.Manager;

namespace AntiBrowserSpyLibrary.Utils
{
    /// <summary>
    /// Whether a browser or Google program is installed and whether it runs.
    /// </summary>
    public static class InstallManager
    {
        public static bool IsBrowserInstalled(BrowserType browserType)
        {
            return EntityRegistry.Instance.GetBrowserByType(browserType).IsInstalled;
        }

        public static bool IsBrowserActive(BrowserType browserType)
        {
            var process = ToKnownProcess(browserType);
            // A browser for which ToKnownProcess gives null counts as not running, and
            // ProcessChecker is never asked about it.
            return process != null && ProcessChecker.IsActive(ProcessChecker.GetProcessName(process.Value));
        }

        /// <summary>
        /// With log the answer is written to the engine's log.
        /// </summary>
        public static bool IsBrowserActive(BrowserType browserType, bool log)
        {
            // For example, IsBrowserActive(BrowserType.Firefox, true) while Firefox runs writes
            // "Firefox is active: True" and returns true.
            return Log(IsBrowserActive(browserType), $"{browserType} is active", log);
        }

        public static bool IsGoogleProductInstalled(GoogleType googleType)
        {
            // A Google type for which Get gives null reads as not installed rather than failing.
            return GoogleProduct.Get(googleType)?.IsInstalled ?? false;
        }

        public static bool IsGoogleProductInstalled(GoogleType googleType, bool log)
        {
            return Log(IsGoogleProductInstalled(googleType), $"{googleType} is installed", log);
        }

        public static bool IsGoogleProductActive(GoogleType googleType)
        {
            var product = GoogleProduct.Get(googleType);
            // A type with no product counts as not running, just as IsGoogleProductInstalled
            // treats it.
            return product != null && ProcessChecker.IsActive(product.ProcessName);
        }

        /// <summary>
        /// Null for a browser without a process of its own.
        /// </summary>
        internal static KnownProcess? ToKnownProcess(BrowserType browserType)
        {
            // Chrome and GoogleChrome map to the same process. Every type that is not listed falls
            // to the default and gives null.
            switch (browserType)
            {
                case BrowserType.Chrome:
                case BrowserType.GoogleChrome:
                    return KnownProcess.GoogleChrome;
                case BrowserType.Firefox:
                    return KnownProcess.Firefox;
                case BrowserType.Edge:
                    return KnownProcess.Edge;
                case BrowserType.Opera:
                    return KnownProcess.Opera;
                case BrowserType.Brave:
                    return KnownProcess.Brave;
                case BrowserType.Vivaldi:
                    return KnownProcess.Vivaldi;
                case BrowserType.Yandex:
                    return KnownProcess.YandexBrowser;
                case BrowserType.Safari:
                    return KnownProcess.Safari;
                case BrowserType.Seamonkey:
                    return KnownProcess.Seamonkey;
                case BrowserType.IE:
                    return KnownProcess.InternetExplorer;
                default:
                    return null;
            }
        }

        private static bool Log(bool answer, string question, bool log)
        {
            if (log)
            {
                // The message joins the question and the answer, as in "GoogleEarth is installed:
                // False".
                LibraryStorage.Log.Info($"{question}: {answer}");
            }

            // The answer is returned whether or not it was logged, so the logging overloads give
            // the same results as the plain ones.
            return answer;
        }
    }
}
