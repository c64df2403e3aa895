/*
 * The outcome of restoring a backup, which separates a bad password from other failures.
 */
namespace TorroVia.Core.Models.Backup
{
    public enum RestoreResult
    {
        Successful,
        Failed,
        BadPassword
    }
}
