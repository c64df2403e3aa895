namespace AntiBrowserSpyLibrary.Setting
{
    /// <summary>
    /// The settings of the legacy programs: privacy settings of a browser profile and the user's
    /// choices about cleanings. None is no setting.
    /// </summary>
    public enum SettingType
    {
        None,
        ChromeSignin,
        ChromeSync,
        SavePasswords,
        AutoFillForm,
        DoNotTrack,
        SpellingService,
        GENERALBROWSER_DELETE_COOKIES,
        INTERNET_FAVORITES_DELETE_CACHES
    }
}
