namespace AntiBrowserSpyLibrary.Utils
{
    /// <summary>
    /// The cleanings of the Google programs in the current programs.
    /// </summary>
    public enum GoogleCleaningType
    {
        Cookies,
        Cache,
        History
    }
}
