namespace AbProcessManager
{
    /// <summary>
    /// The programs whose processes the suite checks or closes. The upper-case names are the same
    /// programs under their older spelling; Chrome and GoogleChrome are both Google Chrome.
    /// </summary>
    public enum KnownProcess
    {
        Chrome,
        GoogleChrome,
        GOOGLE_CHROME = GoogleChrome,
        Firefox,
        Seamonkey,
        InternetExplorer,
        Opera,
        Safari,
        Edge,
        MS_EDGE = Edge,
        Brave,
        Vivaldi,
        YandexBrowser
    }
}
