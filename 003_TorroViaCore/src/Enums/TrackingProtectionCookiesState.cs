/*
 * Cookie blocking states whose explicit values differ from their declaration order, so reordering
 * the members leaves the numbers unchanged.
 */
namespace TorroVia.Core.Enums
{
    public enum TrackingProtectionCookiesState
    {
        Disabled = 0,
        CrossSiteAndSocialMediaTrackers = 4,
        CrossSiteCookies = 5,
        FromUnvisitedWebsites = 3,
        ThirdParty = 1,
        All = 2
    }
}
