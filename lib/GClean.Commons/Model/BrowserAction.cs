namespace GClean.Commons.Model
{
    /// <summary>
    /// What GRadar asks the GClean service to do with a browser: CheckIn masks its user agent,
    /// CheckOut restores it.
    /// </summary>
    public enum BrowserAction
    {
        CheckIn,
        CheckOut
    }
}
