/*
 * Binds five Chromium privacy options to dotted Preferences keys through BoolSettingBase. Each one
 * passes its SettingType, key path and a boolean: true for four of them, false for do-not-track.
 * All five take a parent setting.
 */
using TorroVia.Chromium.Models;
using TorroVia.Core.Enums;
using TorroVia.Core.Interfaces;
using TorroVia.Core.Models;
using CytaLin.Commons.Interfaces;

namespace TorroVia.Chromium.Models.Settings
{
    public class ChromiumSavePasswordsSetting : BoolSettingBase
    {
        public ChromiumSavePasswordsSetting(ChromiumBrowserBase browser, ICytaLin log, ISetting parentSetting)
            : base(browser, parentSetting, log, SettingType.SavePasswords, "credentials_enable_service", true) { }
    }

    public class ChromiumPaymentInfoCheckSetting : BoolSettingBase
    {
        /// <summary>
        /// Unlike the other four, this one accepts any IBrowser instead of requiring a
        /// ChromiumBrowserBase.
        /// </summary>
        public ChromiumPaymentInfoCheckSetting(IBrowser browser, ICytaLin log, ISetting parentSetting)
            : base(browser, parentSetting, log, SettingType.PaymentInfoCheck, "payments.can_make_payment_enabled", true) { }
    }

    public class ChromiumAutoFillPaymentInfoSetting : BoolSettingBase
    {
        public ChromiumAutoFillPaymentInfoSetting(ChromiumBrowserBase browser, ICytaLin log, ISetting parentSetting)
            : base(browser, parentSetting, log, SettingType.AutoFillPaymentInfo, "autofill.credit_card_enabled", true) { }
    }

    public class ChromiumAutoFillAddressesSetting : BoolSettingBase
    {
        public ChromiumAutoFillAddressesSetting(ChromiumBrowserBase browser, ICytaLin log, ISetting parentSetting)
            : base(browser, parentSetting, log, SettingType.AutoFillAddresses, "autofill.profile_enabled", true) { }
    }

    public class ChromiumDoNotTrackSetting : BoolSettingBase
    {
        public ChromiumDoNotTrackSetting(ChromiumBrowserBase browser, ICytaLin log, ISetting parentSetting)
            : base(browser, parentSetting, log, SettingType.DoNotTrack, "enable_do_not_track", false) { }
    }
}
