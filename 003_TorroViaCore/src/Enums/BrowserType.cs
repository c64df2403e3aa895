/*
 * Identifies each supported browser; interfaces expose it to tell their implementations apart.
 */
namespace TorroVia.Core.Enums
{
    public enum BrowserType
    {
        GoogleChrome,
        MozillaFirefox,
        MicrosoftEdge,
        Opera,
        TOnline,
        Brave,
        Vivaldi,
        InternetExplorer
    }
}
