namespace GRadar.Model
{
    /// <summary>
    /// The answer to the notice that a masked browser still runs.
    /// </summary>
    public enum BrowserActiveNotificationResult
    {
        CloseBrowser,
        Deanonymize,
        Ignore
    }
}
