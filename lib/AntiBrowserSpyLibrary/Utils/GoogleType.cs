namespace AntiBrowserSpyLibrary.Utils
{
    /// <summary>
    /// The Google programs the engine knows. Earth and GooglePicasa are the same programs as
    /// GoogleEarth and Picasa under their other spelling.
    /// </summary>
    public enum GoogleType
    {
        Chrome,
        CHROME,
        EDGE,
        GoogleEarth,
        Earth = GoogleEarth,
        Picasa,
        GooglePicasa = Picasa,
        Toolbar,
        DesktopSearchTool,
        Updater
    }
}
