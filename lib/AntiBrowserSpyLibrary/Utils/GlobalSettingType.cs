namespace AntiBrowserSpyLibrary.Utils
{
    /// <summary>
    /// The switches of the whole suite: whether GRadar runs and whether it starts at logon.
    /// </summary>
    public enum GlobalSettingType
    {
        GRadar,
        GRadarAutoStart
    }
}
