namespace GClean.Commons.Model
{
    /// <summary>
    /// The Google traces GRadar can clean on its own; each has an on/off flag in GRadarSettings.
    /// </summary>
    public enum GoogleTraceCleaningOptions
    {
        GoogleEarthHistory,
        GoogleEarthCache,
        GoogleChromeCache,
        GoogleChromeCookies,
        GoogleChromeDomCookies,
        GoogleChromeDownloadList,
        GoogleChromeHistory,
        GoogleCookies,
        YouTubeCookies
    }
}
