/*
 * Names the kinds of browser data a backup strategy collects and restores.
 */
namespace TorroVia.Core.Enums
{
    public enum BackupDataType
    {
        Bookmark,
        Setting,
        Cookie,
        History,
        Password,
        Formdata,
        Extension,
        Certificate
    }
}
