namespace AntiBrowserSpyLibrary.Utils
{
    /// <summary>
    /// The browsers the engine knows. The names are written to logs, so they must not change.
    /// Chrome and GoogleChrome are both Google Chrome, named by the two program generations; the
    /// upper-case names are the same values under their older spelling. GlobalCookies stands for
    /// the cookies of every installed browser that is not running, and Cent is never cleaned.
    /// </summary>
    public enum BrowserType
    {
        Chrome,
        GoogleChrome,
        GOOGLE_CHROME = GoogleChrome,
        Firefox,
        Edge,
        Opera,
        Brave,
        Vivaldi,
        Yandex,
        Safari,
        Seamonkey,
        IE,
        InternetExplorer = IE,
        INTERNET_EXPLORER = IE,
        Cent,
        GlobalCookies
    }
}
