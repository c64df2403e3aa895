using System.Configuration;

namespace GoogleClean.Properties
{
    /// <summary>
    /// The program's string settings. The App copies them into AbSettings (and GoogleRadar does
    /// the same); the links are read by name per language ("BuyLink_de").
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [ApplicationScopedSetting, DefaultSettingValue("GoogleClean")]
        public string AppName => (string)this[nameof(AppName)];

        [ApplicationScopedSetting, DefaultSettingValue("4.0.0")]
        public string AppVersion => (string)this[nameof(AppVersion)];

        [ApplicationScopedSetting, DefaultSettingValue("2026")]
        public string Year => (string)this[nameof(Year)];

        [ApplicationScopedSetting, DefaultSettingValue("https://shop.example/googleclean/de")]
        public string BuyLink_de => (string)this[nameof(BuyLink_de)];

        [ApplicationScopedSetting, DefaultSettingValue("https://shop.example/googleclean/en")]
        public string BuyLink_en => (string)this[nameof(BuyLink_en)];

        [ApplicationScopedSetting, DefaultSettingValue("https://www.example.com/de/googleclean")]
        public string WebsiteLink_de => (string)this[nameof(WebsiteLink_de)];

        [ApplicationScopedSetting, DefaultSettingValue("https://www.example.com/en/googleclean")]
        public string WebsiteLink_en => (string)this[nameof(WebsiteLink_en)];

        [ApplicationScopedSetting, DefaultSettingValue("https://www.example.com/de")]
        public string WebSiteCompany_de => (string)this[nameof(WebSiteCompany_de)];

        [ApplicationScopedSetting, DefaultSettingValue("https://www.example.com/en")]
        public string WebSiteCompany_en => (string)this[nameof(WebSiteCompany_en)];

        [ApplicationScopedSetting, DefaultSettingValue("GoogleClean_Handbuch.pdf")]
        public string ManualName_de => (string)this[nameof(ManualName_de)];

        [ApplicationScopedSetting, DefaultSettingValue("GoogleClean_Manual.pdf")]
        public string ManualName_en => (string)this[nameof(ManualName_en)];
    }
}
