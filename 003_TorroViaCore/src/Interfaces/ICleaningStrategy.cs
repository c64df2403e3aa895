/*
 * A cleaning strategy for one data category: it reports a recommendation and its cleaned state,
 * cleans up, refreshes, and lists entries to delete.
 */
using TorroVia.Core.Enums;
using System.Collections.Generic;

namespace TorroVia.Core.Interfaces
{
    public interface ICleaningStrategy
    {
        CleaningDataType CleaningDataType { get; }

        bool GetRecommendation();

        bool IsCleaned { get; }

        bool CleanUp();

        void Refresh();

        IEnumerable<string> GetToBeDeletedEntries(string columnName);
    }
}
