/*
 * Plain data holder that pairs a display name with browser and Google classifiers, each given as a
 * type, a setting type and a cleaning type. The enums come from AntiBrowserSpyLibrary.
 */
using AntiBrowserSpyLibrary.Utils;

namespace GClean.Model
{
    public class DashboardEntity
    {
        #region Property Region

        public BrowserType BrowserType { get; set; }

        public GoogleType GoogleType { get; set; }

        public GoogleSettingType GoogleSettingType { get; set; }

        public GoogleCleaningType GoogleCleaningType { get; set; }

        public BrowserSettingType BrowserSettingType { get; set; }

        public BrowserCleaningType BrowserCleaningType { get; set; }

        public string Name { get; set; }

        #endregion
    }
}
