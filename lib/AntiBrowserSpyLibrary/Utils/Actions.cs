namespace AntiBrowserSpyLibrary.Utils
{
    /// <summary>
    /// The cleanings of the Google programs.
    /// </summary>
    public enum Actions
    {
        ClearCacheFolder,
        ClearHistory,
        ClearPicasaCache
    }
}
