namespace GRadar.Model.Delegates
{
    /// <summary>
    /// The tray icon's states: all clean, traces found, cleaning.
    /// </summary>
    public enum IconState
    {
        Default,
        Warning,
        Working
    }

    public delegate void IconStateDelegate(object sender, IconState iconState);
}
