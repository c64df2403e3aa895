/*
 * Supplies Chrome-specific settings to the Chromium base class: the constructor sets the
 * executable name, a per-user registry subkey and the browser name, and the overrides return the
 * shell open-command key paths to check in each registry hive.
 */
using TorroVia.Chromium.Helper;
using CytaLin.Commons.Interfaces;
using System.Collections.Generic;

namespace TorroVia.Chrome.Helper
{
    internal class ChromeAnonymizeHelper : ChromiumAnonymizeHelperBase
    {
        internal ChromeAnonymizeHelper(ICytaLin log)
        {
            _log = log;

            // set the browser specific search parameters
            _binaryExecutable = "chrome.exe";
            // This same path also appears in the HKCU list below.
            _regSubString = @"Software\Classes\ChromeHTML\shell\open\command";

            _browsername = "chrome";
        }

        /// <summary>
        /// Each of the three subkeys is listed twice, in the native view and under Wow6432Node, the
        /// 32-bit registry view on 64-bit Windows.
        /// </summary>
        protected override List<string> GetHklmKeys()
        {
            return new List<string>
            {
                @"SOFTWARE\Clients\StartMenuInternet\Google Chrome\shell\open\command",
                @"SOFTWARE\Clients\StartMenuInternet\chrome.exe\shell\open\command",
                @"SOFTWARE\Classes\ChromeHTML\shell\open\command",
                @"SOFTWARE\Wow6432Node\Clients\StartMenuInternet\Google Chrome\shell\open\command",
                @"SOFTWARE\Wow6432Node\Clients\StartMenuInternet\chrome.exe\shell\open\command",
                @"SOFTWARE\Wow6432Node\Classes\ChromeHTML\shell\open\command"
            };
        }

        /// <summary>
        /// Also lists the generic http and https handlers; the last entry has no Software\Classes
        /// prefix.
        /// </summary>
        protected override List<string> GetHkcuKeys()
        {
            return new List<string>
            {
                @"Software\Classes\http\shell\open\command",
                @"Software\Classes\https\shell\open\command",
                @"Software\Classes\ChromeHTML\shell\open\command",
                @"Software\Wow6432Node\Classes\ChromeHTML\shell\open\command",
                @"ChromeHTML\shell\open\command"
            };
        }

        protected override List<string> GetHkcrKeys()
        {
            return new List<string>
            {
                @"ChromeHTML\shell\open\command"
            };
        }
    }
}
