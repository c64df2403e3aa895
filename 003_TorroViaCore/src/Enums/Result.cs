/*
 * The outcome of setting changes such as ISetting.Toggle, Switch and SwitchToRecommendation.
 */
namespace TorroVia.Core.Enums
{
    public enum Result
    {
        Successful,
        BrowserActive,
        Failed,
        Undetermined
    }
}
