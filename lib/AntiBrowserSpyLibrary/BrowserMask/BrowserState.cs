namespace AntiBrowserSpyLibrary.BrowserMask
{
    /// <summary>
    /// Whether a browser runs, as far as it was seen.
    /// </summary>
    public enum BrowserState
    {
        Unknown,
        Running,
        NotRunning
    }
}
