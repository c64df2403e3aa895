using AntiBrowserSpyLibrary.Utils.Delegates;
using System;

namespace AntiBrowserSpyLibrary.Models
{
    /// <summary>
    /// What a browser and a Google program entity share: whether the program runs, how many
    /// settings differ from their preferred value and how many cleanings are open (Clean preferred
    /// while traces are found), with events when these change.
    /// </summary>
    public abstract class EntityBase
    {
        public event DefaultDelegate ActiveStatusChanged;

        public event IntChangedDelegate OpenCleaningCountChanged;

        public event IntChangedDelegate WrongSettingsCountChanged;

        /// <summary>
        /// Raised after every count, so the merged views can compare their values.
        /// </summary>
        internal event Action CountsRefreshed;

        public bool IsActive { get; private set; }

        public int WrongSettingsCount { get; private set; }

        public int OpenCleaningCount { get; private set; }

        internal abstract int CountWrongSettings();

        internal abstract int CountOpenCleanings();

        /// <summary>
        /// Reads what the program may have changed while it ran.
        /// </summary>
        internal abstract void Reload();

        internal void RefreshCounts()
        {
            var oldWrongSettingsCount = WrongSettingsCount;
            var oldOpenCleaningCount = OpenCleaningCount;
            WrongSettingsCount = CountWrongSettings();
            OpenCleaningCount = CountOpenCleanings();
            if (oldWrongSettingsCount != WrongSettingsCount)
            {
                WrongSettingsCountChanged?.Invoke(this, oldWrongSettingsCount, WrongSettingsCount);
            }

            if (oldOpenCleaningCount != OpenCleaningCount)
            {
                OpenCleaningCountChanged?.Invoke(this, oldOpenCleaningCount, OpenCleaningCount);
            }

            CountsRefreshed?.Invoke();
        }

        /// <summary>
        /// When the program was closed, the entity reloads before it tells.
        /// </summary>
        internal void SetActive(bool isActive)
        {
            if (isActive == IsActive)
            {
                return;
            }

            IsActive = isActive;
            if (!isActive)
            {
                Reload();
            }

            ActiveStatusChanged?.Invoke(this);
        }
    }
}
