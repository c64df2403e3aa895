namespace AntiBrowserSpyLibrary.Utils
{
    /// <summary>
    /// The settings of the Google programs. The programs name none, so the engine knows none.
    /// </summary>
    public enum GoogleSettingType
    {
    }
}
