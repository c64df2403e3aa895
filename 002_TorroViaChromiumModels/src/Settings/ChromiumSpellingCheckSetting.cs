using TorroVia.Core;
using TorroVia.Core.Enums;
using TorroVia.Core.Interfaces;
using TorroVia.Core.Models;
using AbLog.Commons.Interfaces;
using Newtonsoft.Json;

namespace TorroVia.Chromium.Models.Settings
{
    public class ChromiumSpellingCheckSetting : BoolSettingBase
    {
        /// <summary>
        /// Binds SettingType.SpellingCheck to the dotted preference key
        /// spellcheck.use_spelling_service and passes false as the final base argument.
        /// </summary>
        public ChromiumSpellingCheckSetting(ChromiumBrowserBase browser, IAbLog log, ISetting parentSetting)
            : base(browser, parentSetting, log, SettingType.SpellingCheck, "spellcheck.use_spelling_service", false)
        {
        }
    }
}
