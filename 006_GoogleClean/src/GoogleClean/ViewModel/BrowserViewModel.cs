/*
 * Wraps one browser entity for the WPF view. Most properties read straight through to the model,
 * while the view model itself owns only the merged per-setting list and the four commands. Every
 * model change is raised again under the same name. Some of these changes, on an installed browser
 * that is not running, rebuild the merged settings or reload settings and cleanings. The optimize
 * and clean commands show a progress overlay on a singleton tab and run the model work on a
 * background task. A continuation then refreshes the counts and hides the overlay, and closing the
 * browser runs on the thread pool.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using AbSettings;
using AntiBrowserSpyLibrary.Browser;
using AntiBrowserSpyLibrary.Cleaning;
using AntiBrowserSpyLibrary.Entities;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Setting;
using AntiBrowserSpyLibrary.Utils;
using GoogleClean.Controls;
using GoogleClean.Controls.Tab;
using HelpProvider = AntiBrowserSpyLibrary.Utils.HelpProvider;

namespace GoogleClean.ViewModel
{
    public class BrowserViewModel : ViewModelBase<BrowserEntity>
    {
        #region Deklaration
        public ICommand OptimizeBrowserSettingsButton { get; set; }
        public ICommand CleaningButton { get; set; }
        public ICommand CloseBrowserButton { get; set; }
        public ICommand ToggleSettingButton { get; set; }

        /// <summary>
        /// The pass-through properties below keep no copies. Each read goes to Model, so bindings
        /// only see new values when the listener in InitListener raises the model's change again.
        /// </summary>
        public BrowserType BrowserType
        {
            get { return Model.BrowserType; }
        }

        public string Name
        {
            get { return Model.Name; }
        }

        public string Version
        {
            get { return Model.Version; }
        }

        public bool IsActive
        {
            get { return Model.IsActive; }
        }

        public ObservableCollection<BrowserProfile> Profiles
        {
            get { return Model.Profiles; }
        }

        /// <summary>
        /// UpdateMergedBrowserSettings replaces this with a new collection rather than editing it
        /// in place. It stays null until a rebuild finds at least one profile.
        /// </summary>
        public ObservableCollection<MergedBrowserSettingViewModel> MergedBrowserSettings { get; set; }

        public ObservableCollection<BrowserCleaning> Cleanings
        {
            get { return Model.Cleanings; }
        }

        public int WrongSettingsCount
        {
            get { return Model.WrongSettingsCount; }
        }

        public int CleaningCount
        {
            get { return Model.CleaningCount; }
        }

        public DateTime LastBackup
        {
            get { return Model.LastBackup; }
        }

        public bool IsInstalled
        {
            get { return Model.IsInstalled; }
        }

        public void RefreshWrongSettingsCount()
        {
            Model.RefreshWrongSettingsCount();
        }

        public void RefreshCleaningCount()
        {
            Model.RefreshCleaningCount();
        }

        public void RefreshSettingsAndCount()
        {
            Model.RefreshSettingsAndCount();
        }

        public void RefreshCleaningsAndCount()
        {
            Model.RefreshCleaningsAndCount();
        }
        #endregion

        public BrowserViewModel(BrowserEntity browserEntity) : base(browserEntity)
        {
            // In the designer the constructor stops here, so the commands stay null and no
            // handlers are attached to the model.
            if (HelpProvider.IsDesign)
                return;

            InitCommands();
            InitListener();
            UpdateMergedBrowserSettings();
        }

        private void InitCommands()
        {
            ToggleSettingButton = new RelayCommand(ToggleSetting);

            OptimizeBrowserSettingsButton = new RelayCommand(
                    OptimizeBrowserSettings
                );

            CleaningButton = new RelayCommand(
                    ExecuteCleaningOptions
                );

            CloseBrowserButton = new RelayCommand(
                CloseBrowser
                );
        }

        private void InitListener()
        {
            // Every model property change is raised again under the same name, which keeps the
            // pass-through properties in step with their bindings.
            Model.PropertyChanged += (sender, e) =>
            {
                OnPropertyChanged(e.PropertyName);

                // A new Profiles value rebuilds the merged list only while the browser is
                // installed and not running.
                if (e.PropertyName.Equals("Profiles") && !IsActive && IsInstalled)
                {
                    UpdateMergedBrowserSettings();
                }

                // When IsActive turns false on an installed browser, settings and cleanings are
                // reloaded together with their counts.
                if (e.PropertyName.Equals("IsActive") && !IsActive && IsInstalled)
                {
                    RefreshSettingsAndCount();
                    RefreshCleaningsAndCount();
                }
            };

            // Only the cleanings present at construction get this handler; the null check covers a
            // model without cleanings.
            if (Cleanings != null)
            {
                foreach (BrowserCleaning cleaning in Cleanings)
                {
                    cleaning.PropertyChanged += IsCleaningNowChanged;
                }
            }

            // Bei Sprachwechsel die Sprache aller Cleanings aktualisieren
            G.CurrentLanguageChanged += (d, e) =>
            {
                // Runs on every language switch and refreshes the text of each cleaning in the
                // current collection.
                foreach (BrowserCleaning cleaning in Cleanings)
                    cleaning.RefreshLanguage();
            };
        }

        /// <summary>
        /// Groups the settings of all profiles by SettingType into one merged view model per type,
        /// in the order the types are first met. Example: profile A with settings X and Y and
        /// profile B with Y and Z give X (A), Y (A and B) and Z (B). With null or no profiles
        /// nothing is rebuilt and the previous list stays.
        /// </summary>
        public void UpdateMergedBrowserSettings()
        {
            if (Profiles != null && Profiles.Count > 0)
            {
                List<MergedBrowserSettingViewModel> lstMerged = new List<MergedBrowserSettingViewModel>();
                foreach (BrowserProfile profile in Profiles)
                {
                    foreach (BrowserSetting browserSetting in profile.Settings)
                    {
                        // A linear search for an existing group of this type. A hit adds the
                        // setting to that group; a miss starts a new group.
                        MergedBrowserSettingViewModel m = lstMerged.FirstOrDefault(x => x.SettingType == browserSetting.SettingType);
                        if (m != null)
                        {
                            m.AddBrowserSetting(browserSetting);
                        }
                        else
                        {
                            MergedBrowserSettingViewModel merged = new MergedBrowserSettingViewModel(BrowserType, browserSetting.SettingType);
                            merged.AddBrowserSetting(browserSetting);

                            lstMerged.Add(merged);
                        }
                    }
                }
                // A new collection is assigned and announced, so bindings switch to it instead of
                // receiving per-item changes.
                MergedBrowserSettings = new ObservableCollection<MergedBrowserSettingViewModel>(lstMerged);
                OnPropertyChanged("MergedBrowserSettings");
            }   
        }

        private static void IsCleaningNowChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsCleaningNow"))
            {
                BrowserCleaning cleaning = (BrowserCleaning)sender;
            }
        }


        #region ExecuteCommands
        private void OptimizeBrowserSettings(object obj)
        {
            // The command does nothing unless at least one wrong setting is counted.
            if (Profiles != null && WrongSettingsCount > 0)
            {
                // Warnung ausgeben, wenn Synchronisation der Einstellungen aktiviert ist (bei Google Chrome)
                if (BrowserType == BrowserType.GoogleChrome)
                {
                    // The sync warning needs all three conditions: Chrome not running,
                    // ChromeSignin found enabled in any profile (the loop stops at the first
                    // match, and with no profiles it stays false), and the
                    // ShowGoogleChromePreferencesSyncWarning option, read with true as its
                    // fallback.
                    bool isGoogleChromeInactive = !EntityManager.Instance.IsBrowserActive(BrowserType.GoogleChrome);

                    bool hasSettingEnabled = false;
                    foreach (BrowserProfile profile in Profiles)
                    {
                        hasSettingEnabled = SettingManager.CheckBrowserSetting(profile, SettingType.ChromeSignin, true);
                        if (hasSettingEnabled)
                            break;
                    }

                    bool warningWantsToSee = G.Sk.GetValue("ShowGoogleChromePreferencesSyncWarning", true);

                    if (isGoogleChromeInactive && hasSettingEnabled && warningWantsToSee)
                    {
                        GoogleChromeSyncWarningDialog dialog = new GoogleChromeSyncWarningDialog();
                        // The dialog's result is not read, so optimization continues once the
                        // dialog closes.
                        dialog.ShowDialog();
                    }
                }

                TabGoogleChromeSettings.Instance.ShowProgressOverlay(true, "Progress_Title_LoadData");
                // SetSettingsToPreferred runs on a background task. The continuation runs whether
                // that task completes or throws, then rebuilds the merged list, recounts wrong
                // settings and hides the overlay.
                System.Threading.Tasks.Task.Factory.StartNew(() => Model.SetSettingsToPreferred())
                    .ContinueWith((d) =>
                    {
                        UpdateMergedBrowserSettings();
                        RefreshWrongSettingsCount();
                        TabGoogleChromeSettings.Instance.ShowProgressOverlay(false, "Progress_Title_LoadData");
                    });
            }
        } 

        private void ExecuteCleaningOptions(object obj)
        {
            // The command does nothing unless at least one cleaning is counted.
            if (Cleanings != null && CleaningCount > 0)
            {
                TabGoogleChromeCleaning.Instance.ShowProgressOverlay(true, "Progress_Title_LoadData");
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    foreach (BrowserCleaning cleaning in Cleanings)
                    {
                        // Only cleanings flagged Warning that CleaningManager also recommends are
                        // cleaned. Each result replaces CleanNeeded, so a cleaned entry is skipped
                        // on the next run unless its result is Warning again.
                        if (cleaning.CleanNeeded == CleaningResult.Warning && CleaningManager.IsCleaningRecommended(cleaning.CleaningType))
                        {
                            CleaningResult result = CleaningManager.CleanOption(cleaning.BrowserType, cleaning.CleaningType, true);
                            cleaning.CleanNeeded = result;
                        }
                    }
                })
                .ContinueWith((d) =>
                {
                    // Runs after the loop even if a cleaning threw, so the count is refreshed and
                    // the overlay hidden in either case.
                    RefreshCleaningCount();
                    TabGoogleChromeCleaning.Instance.ShowProgressOverlay(false, "Progress_Title_LoadData");
                });
            }
        }

        private void ToggleSetting(object obj)
        {
            // The command parameter must be the BrowserSetting being toggled; the cast throws for
            // any other type.
            BrowserSetting setting = (BrowserSetting)obj;

            // Warnung ausgeben, wenn Synchronisation der Einstellungen aktiviert ist (bei Google Chrome)
            if (BrowserType == BrowserType.GoogleChrome && setting.SettingType != SettingType.ChromeSync)
            {
                // The same three-part sync warning as in OptimizeBrowserSettings, skipped when the
                // toggled setting is ChromeSync itself.
                bool isGoogleChromeInactive = !EntityManager.Instance.IsBrowserActive(BrowserType.GoogleChrome);
                bool hasSettingEnabled = false;
                foreach (BrowserProfile profile in Profiles)
                {
                    hasSettingEnabled = SettingManager.CheckBrowserSetting(profile, SettingType.ChromeSignin, true);
                    if (hasSettingEnabled)
                        break;
                }

                bool warningWantsToSee = G.Sk.GetValue("ShowGoogleChromePreferencesSyncWarning", true);

                if (isGoogleChromeInactive && hasSettingEnabled && warningWantsToSee)
                {
                    GoogleChromeSyncWarningDialog dialog = new GoogleChromeSyncWarningDialog();
                    dialog.ShowDialog();
                }
            }

            // The toggle runs in every case, after the warning dialog if one was shown.
            setting.ToggleCurrentValueCommand.Execute(null);
        }

        private void CloseBrowser(object obj)
        {
            // Closing is queued on the thread pool, so the command returns at once. Browser types
            // not listed in the switch are ignored.
            ThreadPool.QueueUserWorkItem(d =>
            {
                switch (BrowserType)
                {
                    case BrowserType.Chrome:
                        AntiBrowserSpyLibrary.Utils.BrowserCloser.CloseRunningBrowser(AbProcessManager.KnownProcess.Chrome, false, 10);
                        break;
                    case BrowserType.GoogleChrome:
                        AntiBrowserSpyLibrary.Utils.BrowserCloser.CloseRunningBrowser(AbProcessManager.KnownProcess.GoogleChrome, false, 10);
                        break;
                    case BrowserType.Firefox:
                        AntiBrowserSpyLibrary.Utils.BrowserCloser.CloseRunningBrowser(AbProcessManager.KnownProcess.Firefox, false, 10);
                        break;
                    case BrowserType.Seamonkey:
                        AntiBrowserSpyLibrary.Utils.BrowserCloser.CloseRunningBrowser(AbProcessManager.KnownProcess.Seamonkey, false, 10);
                        break;
                    case BrowserType.InternetExplorer:
                        AntiBrowserSpyLibrary.Utils.BrowserCloser.CloseRunningBrowser(AbProcessManager.KnownProcess.InternetExplorer, false, 10);
                        break;
                    case BrowserType.Opera:
                        AntiBrowserSpyLibrary.Utils.BrowserCloser.CloseRunningBrowser(AbProcessManager.KnownProcess.Opera, false, 10);
                        break;
                    case BrowserType.Safari:
                        AntiBrowserSpyLibrary.Utils.BrowserCloser.CloseRunningBrowser(AbProcessManager.KnownProcess.Safari, false, 10);
                        break;
                }
            });  
        }
        #endregion
    }
}
