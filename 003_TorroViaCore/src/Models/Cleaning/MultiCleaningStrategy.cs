/*
 * Combines child strategies into one: cleanup runs every child, and the parent counts as cleaned
 * only when every child reports cleaned.
 */
using System.Collections.Generic;
using System.Linq;
using TorroVia.Core.Enums;
using TorroVia.Core.Interfaces;
using CytaLin.Commons.Interfaces;

namespace TorroVia.Core.Models.Cleaning
{
    public abstract class MultiCleaningStrategy : CleaningStrategyBase
    {
        private readonly List<ICleaningStrategy> _cleaningStrategies = new List<ICleaningStrategy>();


        protected MultiCleaningStrategy(IBrowser browser, CleaningDataType cleaningDataType, ICytaLin log) : base(browser, cleaningDataType, log)
        {
            // Runs before a derived constructor's body, so overrides must not rely on fields that
            // body sets.
            InitCleaningStrategies(_cleaningStrategies);
        }


        public override void Refresh()
        {
            if (!this._browser.IsActive())
            {
                // Children refresh first so that IsAllCleaned, run by base.Refresh, reads their
                // fresh IsCleaned values.
                _cleaningStrategies.ForEach((s) => s.Refresh());
                base.Refresh();
            }
        }

        protected abstract void InitCleaningStrategies(List<ICleaningStrategy> cleaningStrategies);

        protected override bool DoCleanUp()
        {
            // Every child is cleaned, even after one fails; the result is false if any failed.
            return _cleaningStrategies.Aggregate(true, (result, s) => s.CleanUp() && result);
        }

        protected override bool IsAllCleaned()
        {
            // Reads only the cached child results; with no children this is true.
            return _cleaningStrategies.All((s) => s.IsCleaned);
        }

        public abstract override IEnumerable<string> GetToBeDeletedEntries(string columnName);
    }
}
