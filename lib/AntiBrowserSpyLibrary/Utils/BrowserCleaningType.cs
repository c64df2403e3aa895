namespace AntiBrowserSpyLibrary.Utils
{
    /// <summary>
    /// The kinds of browser data a cleaning removes, under the names each program generation
    /// uses for them.
    /// </summary>
    public enum BrowserCleaningType
    {
        AllGoogleCookies,
        AllYoutubeCookies,
        BrowserCookies,
        COOKIES,
        Cache,
        ClearAutoFillHistory,
        ClearSavedForParticularDomains,
        ClearSavedForThirdParty,
        ClearSavedForYouTube,
        Cookies,
        Cookies_Google,
        Cookies_Youtube,
        DOMCookies,
        DownloadList,
        GoogleCookies,
        History,
        HistoryCookiesAll,
        HistoryCookiesTraces,
        INTERNETSITES,
        IndexedDB,
        Javascript,
        LocalStorage,
        RemoveBrowserCookiesFromGoogleAndAdProviderServers,
        RemoveBrowserCookiesFromYouTubeServers,
        SessionCookies,
        Sessions,
        Settings,
        YouTube
    }
}
