/*
 * Common base for cleaning strategies: subclasses supply the actual cleanup and the check, while
 * this class holds the browser, the log and the cached IsCleaned result.
 */
using System.Collections.Generic;
using TorroVia.Core.Enums;
using TorroVia.Core.Interfaces;
using CytaLin.Commons.Interfaces;

namespace TorroVia.Core.Models.Cleaning
{
    public abstract class CleaningStrategyBase : ICleaningStrategy
    {
        protected readonly ICytaLin _log;

        public CleaningDataType CleaningDataType { get; }

        protected readonly IBrowser _browser;

        protected abstract bool IsAllCleaned();

        protected abstract bool DoCleanUp();

        public abstract IEnumerable<string> GetToBeDeletedEntries(string columnName);

        /// <summary>
        /// CleanUp does not update this. It starts false and changes only when Refresh runs while
        /// the browser is not active.
        /// </summary>
        public bool IsCleaned { get; protected set; }

        protected CleaningStrategyBase(IBrowser browser, CleaningDataType cleaningDataType, ICytaLin log)
        {
            this._browser = browser;
            this._log = log;
            this.CleaningDataType = cleaningDataType;
        }

        public bool GetRecommendation()
        {
            return _browser.GetRecommendationService().GetCleaningRecommendation(this.CleaningDataType, false);
        }

        public virtual void Refresh()
        {
            // While the browser is active the check is skipped and IsCleaned keeps its last value.
            if (!this._browser.IsActive())
                IsCleaned = IsAllCleaned();
        }

        public virtual bool CleanUp()
        {
            return DoCleanUp();
        }
    }
}
