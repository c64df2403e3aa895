/*
 * Notice listing browsers whose settings differ from the preferred values. Both constructors
 * gather into BrowserSettings the settings that are not at their preferred value, across every
 * profile of every given browser, keeping one entry per browser type and setting type. Title and
 * message come from the resources that App keeps in the user's language. OptimizeCommand applies
 * the preferred values per browser in the background and then shrinks the list until the notice
 * closes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using AntiBrowserSpyLibrary.Browser;
using AntiBrowserSpyLibrary.Entities;
using AntiBrowserSpyLibrary.Setting;
using AntiBrowserSpyLibrary.Utils;
using GoogleRadar.Helper;

namespace GoogleRadar.ViewModel
{
    public class SettingsChangedNotificationViewModel : NotificationViewModel
    {
        #region fields

        private List<BrowserEntity> _browserEntities;
        private List<BrowserSetting> _browserSettings;

        #endregion

        #region properties
        public List<BrowserEntity> BrowserEntities
        {
            get { return _browserEntities; }
            set
            {
                _browserEntities = value;
                InvokePropertyChanged("BrowserEntities");
            }
        }

        public List<BrowserSetting> BrowserSettings
        {
            get { return _browserSettings; }
            set
            {
                _browserSettings = value;
                InvokePropertyChanged("BrowserSettings");
            }
        }

        public ICommand OptimizeCommand { get; set; }
        #endregion

        #region constructor

        /// <summary>
        /// Single-browser form, with the title and message of the list form.
        /// </summary>
        public SettingsChangedNotificationViewModel(BrowserEntity browser, int duration = 5)
            : base(duration)
        {
            // The single browser is wrapped in a list, so gathering and Optimize work the same way
            // as in the list form.
            this.BrowserEntities = new List<BrowserEntity>
            {
                browser
            };

            this.BrowserSettings = new List<BrowserSetting>();
            foreach (var browserEntity in BrowserEntities)
            {
                // A browser whose Profiles is null is skipped and adds nothing.
                if (browserEntity.Profiles != null)
                {
                    foreach (BrowserProfile browserProfile in browserEntity.Profiles)
                    {
                        foreach (var browserSetting in browserProfile.Settings.Where(x => !x.IsSetToPreferredValue))
                        {
                            // Only the first setting seen for each browser type and setting type
                            // is kept. For example, two profiles of one browser that are both off
                            // on the same setting give one entry.
                            if (!this.BrowserSettings.Any(x => x.BrowserType == browserSetting.BrowserType && x.SettingType == browserSetting.SettingType))
                                this.BrowserSettings.Add(browserSetting);
                        }
                    }
                }
            }

            Duration = duration;
            // TryFindResource returns null when the key is missing, so Title stays null instead of
            // throwing.
            Title = (string)Application.Current.TryFindResource("Agent.Notificaton.Title.UpdatesAvailable");
            Message = (string)Application.Current.TryFindResource("Agent.Notificaton.Desc.UpdatesAvailable");

            InitCommands();
        }

        public SettingsChangedNotificationViewModel(List<BrowserEntity> browserEntities, int duration = 5)
            : base(duration)
        {
            // The caller's list itself is stored, so the caller also sees the removals
            // RemoveOrClose makes.
            this.BrowserEntities = browserEntities;
            this.BrowserSettings = new List<BrowserSetting>();

            foreach (var browserEntity in BrowserEntities)
            {
                if (browserEntity.Profiles != null)
                {
                    foreach (var browserProfile in browserEntity.Profiles)
                    {
                        foreach (var browserSetting in browserProfile.Settings.Where(x => !x.IsSetToPreferredValue))
                        {
                            if (!this.BrowserSettings.Any(x => x.BrowserType == browserSetting.BrowserType && x.SettingType == browserSetting.SettingType))
                                this.BrowserSettings.Add(browserSetting);
                        }
                    }
                }
            }

            Duration = duration;
            Title = (string)Application.Current.TryFindResource("Agent.Notificaton.Title.UpdatesAvailable");
            Message = (string)Application.Current.TryFindResource("Agent.Notificaton.Desc.UpdatesAvailable");
            InitCommands();
        }
        #endregion

        #region methods

        private void InitCommands()
        {
            OptimizeCommand = new RelayCommand(Optimize);
        }

        private void Optimize(object obj)
        {
            // The loop runs over a copy, because RemoveOrClose removes entries from
            // BrowserEntities; changing a list under its own enumerator throws.
            foreach (var browserEntity in BrowserEntities.ToList())
            {
                // Each browser is switched to its preferred values on its own task, and the loop
                // does not wait, so the notice can close before the work ends. A successful change
                // shows the optimized notice, if that notice is enabled, with the whole
                // BrowserSettings list covering all browsers of this notice.
                System.Threading.Tasks.Task.Factory.StartNew(browserEntity.SetSettingsToPreferred)
                    .ContinueWith(v =>
                            {
                                // A failed change is logged and shows no notice.
                                if (v.IsFaulted)
                                {
                                    AbSettings.G.log(v.Exception);
                                    return;
                                }
                                if (GoogleRadarSettings.BrowserCheckShowOptimizedNotification)
                                    GRadarViewModel.Instance.NotificationManager.ShowNotification(BrowserSettings);
                            });
                RemoveOrClose(browserEntity);
            }
        }
        /// <summary>
        /// Removes a handled browser unless it is the last one, which stays in the list while the
        /// close request is raised. For example, with three browsers the first two calls shrink the
        /// list from 3 to 1 and the third closes the notice.
        /// </summary>
        private void RemoveOrClose(BrowserEntity browserEntity)
        {
            if (BrowserEntities.Count == 1) { CloseNotificationCommand.Execute(null); return; }
            BrowserEntities.Remove(browserEntity);
        }
        #endregion
    }
}
