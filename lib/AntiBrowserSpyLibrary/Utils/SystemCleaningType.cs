namespace AntiBrowserSpyLibrary.Utils
{
    /// <summary>
    /// The cleanings of the whole system rather than of one profile.
    /// </summary>
    public enum SystemCleaningType
    {
        RemoveGoogleChromeCookiesFromYouTubeServers
    }
}
