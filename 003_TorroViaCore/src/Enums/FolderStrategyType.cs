/*
 * Chooses whether a folder deletion removes only its contents or the folder too.
 */
namespace TorroVia.Core.Enums
{
    public enum FolderStrategyType
    {
        DeleteFolderContentOnly,
        DeleteFolderAndContent
    }
}
