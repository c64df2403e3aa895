/*
 * Notice shown once browser settings have been set to their preferred values. It carries the list
 * of settings to display, stored as given, together with the duration handed to the base class.
 */
using System.Collections.Generic;
using AntiBrowserSpyLibrary.Setting;

namespace GoogleRadar.ViewModel
{
    public class SettingsOptimizedNotificationViewModel : NotificationViewModel
    {
        #region fields

        private List<BrowserSetting> _browserSettings;

        #endregion

        #region properties

        public List<BrowserSetting> BrowserSettings
        {
            get { return _browserSettings; }
            set
            {
                _browserSettings = value;
                InvokePropertyChanged("BrowserSettings");
            }
        }
        #endregion

        #region constructor

        public SettingsOptimizedNotificationViewModel(List<BrowserSetting> browserSettings, int duration = 5)
            : base(duration)
        {
            this.BrowserSettings = browserSettings;
            this.Duration = duration;
        }
        #endregion
    }
}
