/*
 * Pairs a folder name, relative to a profile folder, with whether to empty that folder or delete
 * it entirely.
 */
using TorroVia.Core.Enums;

namespace TorroVia.Core.Models.Cleaning
{
    public class FolderStrategy
    {
        public string FolderName { get; set; }

        public FolderStrategyType FolderStrategyType { get; set; }

        public FolderStrategy(string folderName, FolderStrategyType folderStrategyType)
        {
            this.FolderName = folderName;
            this.FolderStrategyType = folderStrategyType;
        }
    }
}
