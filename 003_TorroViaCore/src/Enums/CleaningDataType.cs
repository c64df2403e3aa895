/*
 * Lists the data categories a cleaning strategy reports through its CleaningDataType property.
 */
namespace TorroVia.Core.Enums
{
    public enum CleaningDataType
    {
        DownloadList,
        Password,
        Cache,
        DomCookie,
        History,
        Cookies,
        FormData,
        OfflineContent,
        SiteData
    }
}
