/*
 * Backs the GRadar slide-in panel. Each boolean and interval property reads and writes a field of
 * the shared App.GRadarSettings object, and raises a change notice only when the stored value
 * actually differs. Relay commands receive the sending control as their parameter. A toggle
 * command marks its button as processing, flips the setting on a thread-pool task, then copies the
 * new state back into the button and clears the processing flag on the captured UI context.
 * Turning GRadar on may first ask about autostart and enable it before the GRadar toggle runs;
 * telemetry is updated after a successful switch. A shared static timer refreshes the GRadar
 * status on every tick.
 */
using System;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using AbCommons.Commands;
using AbCommons.Extensions.System.Threading.Tasks;
using AbDefault;
using AntiBrowserSpyLibrary.Models.Setting;
using AntiBrowserSpyLibrary.Setting.Global;
using AntiBrowserSpyLibrary.Utils;
using GClean.Commons.Controls;
using GClean.Commons.Helper;
using GClean.Services;
using GClean.View.Dialogs;
using GClean.View.Windows;
using AbCommons.ViewModels;

namespace GClean.ViewModel.ViewModels
{
    public class GRadarViewModel : SlideInPanelBaseViewModel
    {
        /// <summary>
        /// Public static task name; it is not referenced anywhere in this class.
        /// </summary>
        public static readonly string TaskName = "GRadar";

        private readonly TelemetryService _telemetryService;
        /// <summary>
        /// View key handed to the slide-in panel base class so it can identify this panel.
        /// </summary>
        private const string GRadarView = "GRadar";
        /// <summary>
        /// Lower bound for GoogleTracesInterval; any smaller value written through the property
        /// setter is raised to this.
        /// </summary>
        private const int MinimumGoogleTracesInterval = 10;

        /// <summary>
        /// Wraps the global GRadar on/off setting; its Value, Toggle, Refresh and ShowToggleFailed
        /// members drive the main switch and its status display.
        /// </summary>
        public GlobalSettingViewModel GRadar { get; }
        public GlobalSettingViewModel GRadarAutoStart { get; }

        public ICommand ToggleGRadarCommand { get; private set; }
        public ICommand ToggleGRadarAutostartCommand { get; private set; }

        public ICommand ToggleBrowserCheckCommand { get; private set; }
        public ICommand ToggleBrowserCheckOptimizeAutomaticallyCommand { get; private set; }
        public ICommand ToggleBrowserCheckShowOptimizedNotificationCommand { get; private set; }

        public ICommand ToggleBrowserMaskCommand { get; private set; }
        public ICommand ToggleBrowserMaskShowNotificationCommand { get; private set; }

        public ICommand ToggleGoogleTracesCommand { get; private set; }
        public ICommand ToggleGoogleTracesAskForCleaningPermissionCommand { get; private set; }
        public ICommand ToggleGoogleTracesShowCleaningNotificationCommand { get; private set; }

        public ICommand SetGoogleTracesIntervalCommand { get; private set; }
        public ICommand CancelGoogleTracesIntervalCommand { get; private set; }

        public ICommand MoveToCleaningOptionsCommand { get; private set; }

        /// <summary>
        /// The setting properties all follow the same pattern: the backing store is
        /// App.GRadarSettings rather than a field. Writing an unchanged value does nothing, so no
        /// PropertyChanged is raised for it.
        /// </summary>
        public bool IsBrowserCheckEnabled
        {
            get { return App.GRadarSettings.BrowserCheckEnabled; }
            set
            {
                if (App.GRadarSettings.BrowserCheckEnabled != value)
                {
                    App.GRadarSettings.BrowserCheckEnabled = value;
                    InvokePropertyChanged();
                }
            }
        }

        public bool IsBrowserCheckOptimizeAutomaticallyEnabled
        {
            get { return App.GRadarSettings.BrowserCheckOptimizeAutomatically; }
            set
            {
                if (App.GRadarSettings.BrowserCheckOptimizeAutomatically != value)
                {
                    App.GRadarSettings.BrowserCheckOptimizeAutomatically = value;
                    InvokePropertyChanged();
                }
            }
        }

        public bool ShowBrowserCheckOptimizedNotification
        {
            get { return App.GRadarSettings.BrowserCheckShowOptimizedNotification; }
            set
            {
                if (App.GRadarSettings.BrowserCheckShowOptimizedNotification != value)
                {
                    App.GRadarSettings.BrowserCheckShowOptimizedNotification = value;
                    InvokePropertyChanged();
                }
            }
        }

        public bool IsBrowserMaskEnabled
        {
            get { return App.GRadarSettings.BrowserMaskEnabled; }
            set
            {
                if (App.GRadarSettings.BrowserMaskEnabled != value)
                {
                    App.GRadarSettings.BrowserMaskEnabled = value;
                    InvokePropertyChanged();
                }
            }
        }

        public bool ShowBrowserMaskNotification
        {
            get { return App.GRadarSettings.BrowserMaskShowNotification; }
            set
            {
                if (App.GRadarSettings.BrowserMaskShowNotification != value)
                {
                    App.GRadarSettings.BrowserMaskShowNotification = value;
                    InvokePropertyChanged();
                }
            }
        }

        public bool IsGoogleTracesEnabled
        {
            get { return App.GRadarSettings.GoogleTracesEnabled; }
            set
            {
                if (App.GRadarSettings.GoogleTracesEnabled != value)
                {
                    App.GRadarSettings.GoogleTracesEnabled = value;
                    InvokePropertyChanged();
                }
            }
        }

        public bool IsAskForCleaningPermissionEnabled
        {
            get { return App.GRadarSettings.GoogleTracesAskForCleaningPermission; }
            set
            {
                if (App.GRadarSettings.GoogleTracesAskForCleaningPermission != value)
                {
                    App.GRadarSettings.GoogleTracesAskForCleaningPermission = value;
                    InvokePropertyChanged();
                }
            }
        }

        public bool ShowCleaningNotification
        {
            get { return App.GRadarSettings.GoogleTracesShowCleaningNotification; }
            set
            {
                if (App.GRadarSettings.GoogleTracesShowCleaningNotification != value)
                {
                    App.GRadarSettings.GoogleTracesShowCleaningNotification = value;
                    InvokePropertyChanged();
                }
            }
        }

        public int GoogleTracesInterval
        {
            get
            {
                return App.GRadarSettings.GoogleTracesInterval;
            }
            // The equality check runs before clamping. If the stored interval is 10 and 3 is
            // written, 3 differs from 10, so it is clamped to 10, written again, and
            // PropertyChanged still fires. That lets bound controls redisplay 10 instead of
            // keeping the rejected input.
            set
            {
                if (App.GRadarSettings.GoogleTracesInterval != value)
                {
                    if (value < MinimumGoogleTracesInterval)
                        value = MinimumGoogleTracesInterval;

                    App.GRadarSettings.GoogleTracesInterval = value;
                    InvokePropertyChanged();
                }
            }
        }

        public GRadarViewModel(GCleanBaseViewModel gCleanBaseViewModel, TelemetryService telemetryService) : base(gCleanBaseViewModel, GRadarView)
        {
            // In the designer the constructor stops here, so the commands, the telemetry service
            // and both setting wrappers stay null.
            if (HelpProvider.IsDesign)
                return;

            _telemetryService = telemetryService;

            // Each wrapper is built around a fresh GlobalSetting of the matching type, so this
            // view model reads the global state rather than holding its own copy.
            GRadar = new GlobalSettingViewModel(new GlobalSetting(GlobalSettingType.GRadar));
            GRadarAutoStart = new GlobalSettingViewModel(new GlobalSetting(GlobalSettingType.GRadarAutoStart));

            InitCommands();

            // GRTimer is static on GRadarSetting, so every constructed instance adds its own
            // handler to the same timer. Elapsed fires on a thread-pool thread, not on the UI
            // thread.
            GRadarSetting.GRTimer.Elapsed += OnGRadarStatusUpdate;
            GRadarSetting.GRTimer.Start();
        }

        private void InitCommands()
        {
            ToggleGRadarCommand = new RelayCommand(ToggleGRadar);
            ToggleGRadarAutostartCommand = new RelayCommand(ToggleGRadarAutostart);

            ToggleBrowserCheckCommand = new RelayCommand(ToggleBrowserCheck);
            ToggleBrowserCheckOptimizeAutomaticallyCommand = new RelayCommand(ToggleBrowserCheckOptimizeAutomatically);
            ToggleBrowserCheckShowOptimizedNotificationCommand = new RelayCommand(ToggleBrowserCheckShowOptimizedNotification);

            ToggleBrowserMaskCommand = new RelayCommand(ToggleBrowserMask);
            ToggleBrowserMaskShowNotificationCommand = new RelayCommand(ToggleBrowserMaskShowNotification);

            ToggleGoogleTracesCommand = new RelayCommand(ToggleGoogleTraces);
            ToggleGoogleTracesAskForCleaningPermissionCommand = new RelayCommand(ToggleGoogleTracesAskForCleaningPermission);
            ToggleGoogleTracesShowCleaningNotificationCommand = new RelayCommand(ToggleGoogleTracesShowCleaningNotification);

            SetGoogleTracesIntervalCommand = new RelayCommand(SetGoogleTracesInterval);
            CancelGoogleTracesIntervalCommand = new RelayCommand(CancelGoogleTracesInterval);

            MoveToCleaningOptionsCommand = new RelayCommand(MoveToCleaningOptions);
        }

        /// <summary>
        /// Navigates from this panel to the cleaning options page; it needs the MainWindow instance
        /// as the parameter, and any other argument is ignored.
        /// </summary>
        private void MoveToCleaningOptions(object obj)
        {
            if (!(obj is MainWindow window)) return;

            // The order matters: the main menu command first switches to the settings view, and
            // only then does the settings page's cleaning tab command select the cleaning options
            // page.
            window.SettingsMenuButton.Command.Execute(_gCleanBaseViewModel.MainWindowViewModel.SettingsView);
            window.Settings.Cleaning_Options.Command.Execute(SettingsViewModel.CleaningOptionsView);
        }

        /// <summary>
        /// Runs on each timer tick and re-reads the GRadar status through the wrapper; the false
        /// argument is passed through to Refresh unchanged.
        /// </summary>
        private void OnGRadarStatusUpdate(object sender, ElapsedEventArgs e)
        {
            GRadar.Refresh(false);
        }

        /// <summary>
        ///     Command that toggles the GRadar.
        /// </summary>
        /// <param name="obj">View</param>
        private void ToggleGRadar(object obj)
        {
            // The command parameter must be the toggle button itself, because the method drives
            // its Processing flag and reads IsChecked.
            if (!(obj is ToggleButtonUserControl button)) return;

            // The log records the target state, which is the inverse of the current GRadar value.
            AbstractApplication.Log?.Info($"[CMD] Toggle GRadar to {!GRadar.Value}");

            var toggleAutostart = false;
            // The autostart dialog is offered only when the setting asks for it and the button
            // reads as unchecked; otherwise toggleAutostart stays false and GRadar toggles with no
            // prompt.
            if (App.Settings.ShowAutostartDialog && !button.IsChecked)
            {
                var dialog = new GRadarAutostartDialog
                {
                    Owner = Application.Current.MainWindow,
                    DataContext = _gCleanBaseViewModel
                };
                dialog.ShowDialog();

                // A dialog with no result (closed without a choice) cancels the whole toggle
                // before the button is marked busy. A true result requests autostart and a false
                // result toggles GRadar alone.
                if (!dialog.Result.HasValue) return;
                toggleAutostart = dialog.Result.HasValue && dialog.Result.Value;
            }

            // Marks the button busy until the continuation clears it on the dispatcher.
            button.Processing = true;

            Task.Factory.StartNew(() =>
            {
                // Autostart is switched only if the user asked for it and it is not already on, so
                // a second request never turns it off again.
                if (toggleAutostart && !GRadarAutoStart.Value)
                {
                    // ToggleGRadarAutostart touches UI objects and captures the current
                    // synchronization context, so it is sent to the dispatcher at Send priority
                    // instead of running on the worker thread.
                    Application.Current.Dispatcher.InvokeIfRequired(() =>
                    {
                        ToggleGRadarAutostart(obj);
                    }, DispatcherPriority.Send);
                }

                // The task's bool result is whatever Toggle reports; false means the switch did
                // not take effect.
                return GRadar.Toggle(!GRadar.Value);
            }).LogExceptions(AbstractApplication.Log).ContinueWith(task =>
            {
                // After a successful switch the autostart wrapper is refreshed and its current
                // value is reported to telemetry. IsFaulted is tested first, so Result is read
                // only from a task that did not fault.
                if (!task.IsFaulted && task.Result)
                {
                    GRadarAutoStart.Refresh(true);
                    _telemetryService.UpdateGRadarAutostart(GRadarAutoStart.Value);
                }

                // This continuation has no scheduler and may run off the UI thread, so the button
                // reset and the failure notice are marshalled back explicitly.
                Application.Current.Dispatcher.InvokeIfRequired(() =>
                {
                    button.Processing = false;
                    // A faulted task or a false result both show the failure notice; the
                    // short-circuit again keeps Result from being read on a faulted task.
                    if (task.IsFaulted || !task.Result)
                        GRadar.ShowToggleFailed();
                }, DispatcherPriority.Send);
            });
        }

        /// <summary>
        ///     Command that toggles the GRadar autostart.
        /// </summary>
        /// <param name="obj">View</param>
        private void ToggleGRadarAutostart(object obj)
        {
            // The parameter must be the toggle button. When called from ToggleGRadar, this runs on
            // the dispatcher, so the context captured below is the UI one.
            if (!(obj is ToggleButtonUserControl button)) return;

            button.Processing = true;
            Task.Factory.StartNew(() =>
            {
                // Requests the opposite of the current autostart value; result is false when the
                // autostart entry could not be changed.
                var result = GRadarAutoStart.Toggle(!GRadarAutoStart.Value);
                if (!result)
                {
                    // On failure the error dialog is shown on the UI thread, and the worker waits
                    // for it to close.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        new GeneralMessageDialog
                        {
                            MessageTitle = AbstractApplication.Language.GetTranslation("GClean.Dialog.AutostartEntryFailed.Title"),
                            Description = AbstractApplication.Language.GetTranslation("GClean.Dialog.AutostartEntryFailed.Description"),
                            Owner = Application.Current.MainWindow
                        }.ShowDialog();

                        // After the dialog, autostart is explicitly toggled off so the setting
                        // does not stay half-applied.
                        GRadarAutoStart.Toggle(false);
                        return false;
                    });
                }

                return result;
            }).LogExceptions(AbstractApplication.Log).ContinueWith(task =>
            {
                // Telemetry receives the new autostart value only after a successful toggle that
                // did not fault.
                if (!task.IsFaulted && task.Result)
                {
                    _telemetryService.UpdateGRadarAutostart(GRadarAutoStart.Value);
                }

                // This continuation is scheduled on the synchronization context captured when the
                // command ran, so the button can be updated directly.
                button.Processing = false;
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Flips the browser check setting off the UI thread, then syncs the button. A fault leaves
        /// IsChecked unchanged but still clears Processing.
        /// </summary>
        private void ToggleBrowserCheck(object obj)
        {
            if (!(obj is ToggleButtonUserControl button)) return;

            AbstractApplication.Log?.Info($"[CMD] Toggle browser check to {!IsBrowserCheckEnabled}");
            button.Processing = true;
            Task.Factory.StartNew(() =>
            {
                IsBrowserCheckEnabled = !IsBrowserCheckEnabled;
                return true;
            }).LogExceptions(AbstractApplication.Log).ContinueWith(task =>
            {
                if (!task.IsFaulted && task.Result)
                {
                    // The button is set from the stored setting rather than from its own state, so
                    // it shows what App.GRadarSettings actually holds.
                    button.IsChecked = IsBrowserCheckEnabled;
                }

                button.Processing = false;

            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
        /// <summary>
        /// Same flip-then-sync pattern as ToggleBrowserCheck, applied to the automatic optimize
        /// option, with no log entry.
        /// </summary>
        private void ToggleBrowserCheckOptimizeAutomatically(object obj)
        {
            if (!(obj is ToggleButtonUserControl button)) return;

            button.Processing = true;

            Task.Factory.StartNew(() =>
            {
                IsBrowserCheckOptimizeAutomaticallyEnabled = !IsBrowserCheckOptimizeAutomaticallyEnabled;
                return true;
            }).LogExceptions(AbstractApplication.Log).ContinueWith(task =>
            {
                if (!task.IsFaulted && task.Result)
                {
                    button.IsChecked = IsBrowserCheckOptimizeAutomaticallyEnabled;
                }

                button.Processing = false;

            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
        private void ToggleBrowserCheckShowOptimizedNotification(object obj)
        {
            if (!(obj is ToggleButtonUserControl button)) return;

            button.Processing = true;
            Task.Factory.StartNew(() =>
            {
                ShowBrowserCheckOptimizedNotification = !ShowBrowserCheckOptimizedNotification;
                return true;
            }).LogExceptions(AbstractApplication.Log).ContinueWith(task =>
            {
                if (!task.IsFaulted && task.Result)
                {
                    button.IsChecked = ShowBrowserCheckOptimizedNotification;
                }

                button.Processing = false;

            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Flips the browser mask setting; the log entry calls it the stealth browser.
        /// </summary>
        private void ToggleBrowserMask(object obj)
        {
            if (!(obj is ToggleButtonUserControl button)) return;

            AbstractApplication.Log?.Info($"[CMD] Toggle stealth browser to {!IsBrowserMaskEnabled}");

            button.Processing = true;
            Task.Factory.StartNew(() =>
            {
                IsBrowserMaskEnabled = !IsBrowserMaskEnabled;
                return true;
            }).LogExceptions(AbstractApplication.Log).ContinueWith(task =>
            {
                if (!task.IsFaulted && task.Result)
                {
                    button.IsChecked = IsBrowserMaskEnabled;
                }

                button.Processing = false;

            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
        private void ToggleBrowserMaskShowNotification(object obj)
        {
            if (!(obj is ToggleButtonUserControl button)) return;

            button.Processing = true;
            Task.Factory.StartNew(() =>
            {
                ShowBrowserMaskNotification = !ShowBrowserMaskNotification;
                return true;
            }).LogExceptions(AbstractApplication.Log).ContinueWith(task =>
            {
                if (!task.IsFaulted && task.Result)
                {
                    button.IsChecked = ShowBrowserMaskNotification;
                }

                button.Processing = false;

            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Flips the Google traces setting and logs the target state before the change.
        /// </summary>
        private void ToggleGoogleTraces(object obj)
        {
            if (!(obj is ToggleButtonUserControl button)) return;

            AbstractApplication.Log?.Info($"[CMD] Toggle Google traces to {!IsGoogleTracesEnabled}");

            button.Processing = true;
            Task.Factory.StartNew(() =>
            {
                IsGoogleTracesEnabled = !IsGoogleTracesEnabled;
                return true;
            }).LogExceptions(AbstractApplication.Log).ContinueWith(task =>
            {
                if (!task.IsFaulted && task.Result)
                {
                    button.IsChecked = IsGoogleTracesEnabled;
                }

                button.Processing = false;

            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
        private void ToggleGoogleTracesAskForCleaningPermission(object obj)
        {
            if (!(obj is ToggleButtonUserControl button)) return;

            button.Processing = true;
            Task.Factory.StartNew(() =>
            {
                IsAskForCleaningPermissionEnabled = !IsAskForCleaningPermissionEnabled;
                return true;
            }).LogExceptions(AbstractApplication.Log).ContinueWith(task =>
            {
                if (!task.IsFaulted && task.Result)
                {
                    button.IsChecked = IsAskForCleaningPermissionEnabled;
                }

                button.Processing = false;

            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
        private void ToggleGoogleTracesShowCleaningNotification(object obj)
        {
            if (!(obj is ToggleButtonUserControl button)) return;

            button.Processing = true;
            Task.Factory.StartNew(() =>
            {
                ShowCleaningNotification = !ShowCleaningNotification;
                return true;
            }).LogExceptions(AbstractApplication.Log).ContinueWith(task =>
            {
                if (!task.IsFaulted && task.Result)
                {
                    button.IsChecked = ShowCleaningNotification;
                }

                button.Processing = false;

            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Applies the interval typed into the text box; the parameter must be that TextBox.
        /// </summary>
        private void SetGoogleTracesInterval(object obj)
        {
            if (!(obj is TextBox textBox)) return;

            try
            {
                // int.Parse throws on text such as "abc", on an empty box, or on a number outside
                // the int range. Values under 10 parse but are clamped by the property setter.
                GoogleTracesInterval = int.Parse(textBox.Text);
                // Focus moves on only after a successful parse, which commits the edit visually.
                textBox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
            catch (Exception)
            {
                // On any parse failure the box is reset to the stored interval, and focus stays in
                // the box.
                textBox.Text = GoogleTracesInterval.ToString();
            }
        }

        /// <summary>
        /// Discards the typed text by restoring the stored interval, then moves focus away as if
        /// the edit were finished.
        /// </summary>
        private void CancelGoogleTracesInterval(object obj)
        {
            if (!(obj is TextBox textBox)) return;

            textBox.Text = GoogleTracesInterval.ToString();
            textBox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }
    }
}
