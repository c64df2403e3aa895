/*
 * Drives the settings screen. It holds a selected sub-view key switched by ShowViewCommand, bool
 * properties stored in App.Settings that are saved only on change, and commands that flip warnings
 * or reset suggestions on background tasks. It adds files to the base class's diagnostic list: the
 * GRadar database path, plus an export of the service event log made just before system
 * information is collected. While collecting, GRadar is switched off if it was on, then switched
 * back on once the base command can execute again.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.Eventing.Reader;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AbCommons.Commands;
using AbCommons.Extensions.System.Threading.Tasks;
using AbDefault;
using AbDefault.Model;
using AbDefault.ViewModel.ViewModels.Settings;
using GClean.Commons.Controls;
using GClean.Commons.Model.Settings;
using GClean.View.Dialogs;
using AbCommons.Helper;

namespace GClean.ViewModel.ViewModels
{
    public class SettingsViewModel : SettingsViewModelBase
    {
        #region Variables

        /// <summary>
        /// View keys compared against SelectedView; DashboardViewModel passes the last two to the
        /// settings sub-page buttons.
        /// </summary>
        public static readonly string GeneralSettingsView = "GeneralSettings";
        public static readonly string SecurityPreferencesView = "SecurityPreferences";
        public static readonly string CleaningOptionsView = "CleaningOptions";

        private readonly GCleanBaseViewModel _gCleanBaseViewModel;
        private string _selectedView;

        #endregion

        #region Properties

        public string SelectedView
        {
            get { return _selectedView; }
            set { SetProperty(ref _selectedView, value); }
        }

        /// <summary>
        /// This setter and the three below save only on a real change but call
        /// InvokePropertyChanged every time. Example: setting true while the stored value is
        /// already true skips SaveSettings and still notifies.
        /// </summary>
        public bool ShowGoogleChromePreferencesSyncWarning
        {
            get { return App.Settings.ShowGoogleChromePreferencesSyncWarning; }
            set
            {
                if (value != App.Settings.ShowGoogleChromePreferencesSyncWarning)
                {
                    App.Settings.ShowGoogleChromePreferencesSyncWarning = value;
                    SaveSettings();
                }

                InvokePropertyChanged();
            }
        }

        public bool ShowBackupDialogWarning
        {
            get { return App.Settings.ShowBackupDialogWarning; }
            set
            {
                if (value != App.Settings.ShowBackupDialogWarning)
                {
                    App.Settings.ShowBackupDialogWarning = value;
                    SaveSettings();
                }

                InvokePropertyChanged();
            }
        }

        public bool ShowGRadarAutostartDialog
        {
            get { return App.Settings.ShowAutostartDialog; }
            set
            {
                if (value != App.Settings.ShowAutostartDialog)
                {
                    App.Settings.ShowAutostartDialog = value;
                    SaveSettings();
                }

                InvokePropertyChanged();
            }
        }

        public bool ShowWizardDialog
        {
            get { return App.Settings.ShowWizardDialog; }
            set
            {
                if (value != App.Settings.ShowWizardDialog)
                {
                    App.Settings.ShowWizardDialog = value;
                    SaveSettings();
                }

                InvokePropertyChanged();
            }
        }

        public ICommand StartWizardCommand { get; set; }

        public ICommand ResetSuggestionsCommand { get; set; }

        public ICommand ToggleGoogleChromePreferencesSyncWarningCommand { get; set; }

        public ICommand ToggleBackupDialogWarningCommand { get; set; }

        public ICommand ShowViewCommand { get; set; }

        /// <summary>
        /// Start view; the constructor copies it into SelectedView.
        /// </summary>
        public string DefaultView { get; } = GeneralSettingsView;

        #endregion

        #region Constructors

        public SettingsViewModel(GCleanBaseViewModel gCleanBaseViewModel)
            : base(
                AbstractApplication.AppInformation, App.Settings, AbstractApplication.Log,
                AbstractApplication.Language, AbRegistration.AbRegistrationFacade.GetUserEmail())
        {
            _gCleanBaseViewModel = gCleanBaseViewModel;

            // Runs before the commands are built, so the database file is in the list from the
            // start. SetAdditionalFiles adds it again after clearing the list.
            SetAdditionalLogfiles();
            InitCommands();

            SelectedView = DefaultView;
        }

        #endregion

        #region Commands

        public ICommand CollectSystemInformationCommand { get; set; }

        #endregion

        #region Private Methods

        private void SetAdditionalLogfiles()
        {
            // The path is the app's local app data folder joined with
            // GRadarDatabase.DatabaseFileName. No existence check is made before adding it.
            var databaseFile = Path.Combine(ApplicationPathHelper.GetApplicationLocalAppDataPath(AbstractApplication.AppInformation),
                GRadarDatabase.DatabaseFileName);

            AdditionalLogFiles.Add(databaseFile);
        }

        private void InitCommands()
        {
            ResetSuggestionsCommand = new RelayCommand(ResetSuggestions);
            ShowViewCommand = new RelayCommand(ShowView);
            StartWizardCommand = new RelayCommand(StartWizard);
            ToggleGoogleChromePreferencesSyncWarningCommand = new RelayCommand(ToggleGoogleChromePreferencesSyncWarning);
            ToggleBackupDialogWarningCommand = new RelayCommand(ToggleBackupDialogWarning);
            CollectSystemInformationCommand = new RelayCommand(CollectSysteminfo);
        }

        private void CollectSysteminfo(object obj)
        {
            // The toggle state is read before anything changes, so only a GRadar that was on gets
            // switched back on later. That happens only from the CanExecuteChanged handler once
            // the base command can run again, not straight after Execute returns.
            var isGRadarToggleButtonOn = _gCleanBaseViewModel.GRadarViewModel.GRadar.Value;

            if (isGRadarToggleButtonOn)
            {
                _gCleanBaseViewModel.GRadarViewModel.GRadar.Toggle(false);
            }

            SetAdditionalFiles();

            // The CollectSystemInformationCommand declared in this class hides the base one, so
            // base. is needed here; the property declared here would run this method again.
            base.CollectSystemInformationCommand.Execute(null);

            if (isGRadarToggleButtonOn)
            {
                // GRadar comes back on only when this event fires while CanExecute is true.
                base.CollectSystemInformationCommand.CanExecuteChanged += CollectSystemInformationCommand_CanExecuteChanged;
            }
        }

        private void SetAdditionalFiles()
        {
            // Clearing drops the database file added in the constructor and an earlier export, so
            // the database file is added again beside the exported event log.
            AdditionalLogFiles.Clear();
            SetAdditionalLogfiles();

            // The export path is added even when the export was skipped for the tolerated error.
            AdditionalLogFiles.Add(WriteServiceEventLogToFile());
        }

        /// <summary>
        /// Exports every event of the service's log, with its messages in invariant culture, to a
        /// fixed file in the temp folder and returns that path. Any earlier export is deleted first
        /// so the target is free. The true argument lets the export go on past query errors.
        /// </summary>
        private static string WriteServiceEventLogToFile()
        {
            const string serviceLogName = "GClean.Service";
            const string xmlQuery =
                "<QueryList><Query Id=\"0\" Path=\"" + serviceLogName + "\"><Select Path=\"" + serviceLogName +
                "\">*</Select></Query></QueryList>";
            var targetFile = Path.Combine(Path.GetTempPath(), "gclean_service.evtx");

            if (File.Exists(targetFile))
            {
                File.Delete(targetFile);
            }

            try
            {
                EventLogSession.GlobalSession.ExportLogAndMessages(serviceLogName, PathType.LogName, xmlQuery,
                    targetFile, true, CultureInfo.InvariantCulture);
            }
            catch (EventLogException ex)
            {
                // Only an EventLogException whose text equals the system message for Win32 error
                // 267 is swallowed. The match is on localized message text, and any other
                // exception is rethrown to the caller.
                if (!new Win32Exception(267).Message.Equals(ex.Message))
                {
                    throw;
                }
            }

            return targetFile;
        }

        /// <summary>
        /// Fires on every CanExecuteChanged of the base command. Notifications while it cannot
        /// execute are ignored. On the first one where it can, GRadar is switched on and the
        /// handler removes itself, so later changes leave the toggle alone.
        /// </summary>
        private void CollectSystemInformationCommand_CanExecuteChanged(object sender, EventArgs e)
        {
            if (!base.CollectSystemInformationCommand.CanExecute(null)) return;

            _gCleanBaseViewModel.GRadarViewModel.GRadar.Toggle(true);

            base.CollectSystemInformationCommand.CanExecuteChanged -= CollectSystemInformationCommand_CanExecuteChanged;
        }

        /// <summary>
        /// A non-string parameter sets SelectedView to null.
        /// </summary>
        private void ShowView(object obj)
        {
            SelectedView = obj as string;
        }

        /// <summary>
        /// Security suggestions are reset before cleaning suggestions, on one background task. The
        /// overlay is hidden on the captured context afterwards, whatever the task's outcome.
        /// </summary>
        private void ResetSuggestions(object obj)
        {
            _gCleanBaseViewModel.MainWindowViewModel.ShowProgressOverlay = true;

            Task.Factory.StartNew(() =>
            {
                _gCleanBaseViewModel.SecuritySuggestionViewModel.ResetSecuritySuggestions();
                _gCleanBaseViewModel.CleaningSuggestionViewModel.ResetCleaningSuggestions();
            }).LogExceptions(AbstractApplication.Log).ContinueWith(task => _gCleanBaseViewModel.MainWindowViewModel.ShowProgressOverlay = false, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// The parameter must be a Button; the window containing it becomes the dialog's owner.
        /// </summary>
        private void StartWizard(object obj)
        {
            var button = obj as Button;

            if (button == null) return;

            // Sets the wizard's first page before opening, so each launch starts at the introduction
            // and not on the page last shown.
            _gCleanBaseViewModel.WizardViewModel.SelectedView = WizardViewModel.IntroductionView;

            // ShowDialog is modal and returns only when the wizard closes.
            new WizardDialog
            {
                DataContext = _gCleanBaseViewModel,
                Owner = Window.GetWindow(button)
            }.ShowDialog();
        }

        /// <summary>
        /// Flips the stored value on a background task rather than through the bound property, and
        /// the control shows Processing while the settings save. The continuation on the captured
        /// context clears Processing and raises the change for
        /// ShowGoogleChromePreferencesSyncWarning, so the toggle re-reads the new value.
        /// </summary>
        private void ToggleGoogleChromePreferencesSyncWarning(object obj)
        {
            var button = obj as ToggleButtonUserControl;

            if (button == null) return;

            button.Processing = true;

            Task.Factory.StartNew(() =>
            {
                App.Settings.ShowGoogleChromePreferencesSyncWarning = !App.Settings.ShowGoogleChromePreferencesSyncWarning;
                SaveSettings();
            }).LogExceptions(AbstractApplication.Log).ContinueWith(task =>
            {
                button.Processing = false;
                InvokePropertyChanged(nameof(ShowGoogleChromePreferencesSyncWarning));
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Same flow as above for the backup warning setting.
        /// </summary>
        private void ToggleBackupDialogWarning(object obj)
        {
            var button = obj as ToggleButtonUserControl;

            if (button == null) return;

            button.Processing = true;

            Task.Factory.StartNew(() =>
            {
                App.Settings.ShowBackupDialogWarning = !App.Settings.ShowBackupDialogWarning;
                SaveSettings();
            }).LogExceptions(AbstractApplication.Log).ContinueWith(task =>
            {
                button.Processing = false;
                InvokePropertyChanged(nameof(ShowBackupDialogWarning));
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        #endregion

    }
}
