namespace AntiBrowserSpyLibrary.Utils
{
    /// <summary>
    /// The options of the Google programs the current programs offer (Google Earth and Google
    /// Toolbar); each is the legacy setting of the same name.
    /// </summary>
    public enum GoogleSettingType
    {
        EarthUsageStatistics,
        EarthUserId,
        EarthUseHttps,
        ToolbarSearchHistory,
        ToolbarAutocompleteForms,
        ToolbarStatistics,
        ToolbarMisspelledUrls,
        ToolbarPageRank,
        ToolbarOnlineBookmarks,
        ToolbarSuggestSearchStrings,
        ToolbarGeoLocation,
        ToolbarSearchWithoutUrl,
        ToolbarPrefetch
    }
}
