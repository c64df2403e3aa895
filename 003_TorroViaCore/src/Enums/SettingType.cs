/*
 * Names the browser settings that ISetting instances stand for. SettingTypeExtension.IsBoolSetting
 * treats ReferrerHeader, TrackingProtection, Cookies, TrackingContent, TrackingPrevention and
 * WebRtcIpHandling as non-boolean and every other member as boolean, so a new member counts as
 * boolean unless it is added there. The members have implicit values, so inserting one in the
 * middle shifts the number of every member after it.
 */
namespace TorroVia.Core.Enums
{
    public enum SettingType
    {
        DoNotTrack,
        AntiPhishing,
        SendCrashReport,
        SpellingCheck,
        SavePasswords,
        SubmitWrongUrls,
        AutoFillAddresses,
        AutoFillPaymentInfo,
        SendBrowsingDataToGoogle,
        SendUrl,
        DomCookies,
        ReferrerHeader,
        SendTelemetryData,
        AutoFillLogins,
        TrackingProtection,
        BlockDangerousDownloads,
        WarnAboutSoftware,
        Cookies,
        TrackingContent,
        Cryptominers,
        Fingerprinters,
        SmartScreen,
        TrackingPrevention,
        PaymentInfoCheck,
        SessionStoreInterval,
        DisplayPromotionalNotifications,
        PrefetchNewsImages,
        AdTopics,
        AdMeasurement,
        SiteSuggested,
        HistoryThumbnails,
        DoNotSell,
        AllowPpaMeasurement,
        P3a,
        DailyUsagePing,
        WebDiscovery,
        LeoAutocomplete,
        WebRtcIpHandling,
        GooglePushMessaging,
        AutoRedirectAmp,
        AutoRedirectTrackingUrls,
        ReduceLanguageFingerprinting,
        BlockRecall,
        BlockPings,
        GoogleHangoutServices
    }
}
