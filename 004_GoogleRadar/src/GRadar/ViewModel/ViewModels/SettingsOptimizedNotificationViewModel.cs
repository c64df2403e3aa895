/*
 * Holds, for the optimized-settings notice, the browser settings list given to its constructor. It
 * is created both by GRadarBaseViewModel's automatic path and by the settings-changed notice's
 * Optimize command.
 */
using System.Collections.Generic;
using AbCommons.ViewModels;
using AntiBrowserSpyLibrary.Models.Setting;

namespace GRadar.ViewModel.ViewModels
{
    public class SettingsOptimizedNotificationViewModel : BaseViewModel
    {
        private List<BrowserSetting> _browserSettings;

        public List<BrowserSetting> BrowserSettings
        {
            get => _browserSettings;
            set => SetProperty(ref _browserSettings, value);
        }

        public SettingsOptimizedNotificationViewModel(List<BrowserSetting> browserSettings)
        {
            BrowserSettings = browserSettings;
        }
    }
}
