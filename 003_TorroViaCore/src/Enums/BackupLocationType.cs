/*
 * A two-member choice of where backed-up data is located: a file or a setting.
 */
namespace TorroVia.Core.Enums
{
    public enum BackupLocationType
    {
        File,
        Setting
    }
}
