namespace AntiBrowserSpyLibrary.Setting
{
    /// <summary>
    /// The settings of the legacy programs: privacy settings of a browser profile, the user's
    /// choices about cleanings and the options of the Google programs. None is no setting.
    /// </summary>
    public enum SettingType
    {
        None,
        ChromeSignin,
        ChromeSync,
        SavePasswords,
        AutoFillForm,
        DoNotTrack,
        SpellingService,
        GENERALBROWSER_DELETE_COOKIES,
        INTERNET_FAVORITES_DELETE_CACHES,
        ToolbarSearchHistory,
        ToolbarAutocompleteForms,
        ToolbarStatistics,
        ToolbarMisspelledUrls,
        ToolbarPageRank,
        ToolbarOnlineBookmarks,
        ToolbarSuggestSearchStrings,
        ToolbarGeoLocation,
        ToolbarSearchWithoutUrl,
        ToolbarPrefetch,
        DesktopRemoteSearching,
        DesktopCrashReports,
        DesktopFileEncryption,
        EarthUsageStatistics,
        EarthUserId,
        EarthUseHttps,
        PicasaStatistics,
        UpdateUserid,
        UpdateStatistics,
        UpdateAutoupdate
    }
}
