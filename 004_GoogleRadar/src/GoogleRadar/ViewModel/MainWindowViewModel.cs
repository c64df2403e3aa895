using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using AbSettings;
using AntiBrowserSpyLibrary.BrowserMask;
using AntiBrowserSpyLibrary.Utils;
using Application = System.Windows.Application;
using Keys = System.Windows.Forms.Keys;
using Timer = System.Windows.Forms.Timer;
using GoogleRadar.Helper;
using GoogleRadar.View;
namespace GoogleRadar.ViewModel
{
    /// <summary>
    /// View model of the tray icon: context menu commands, icon and tooltip state, and three
    /// Windows Forms timers.
    /// </summary>
    public class MainWindowViewModel : ViewModelBase
    {
        #region Membervariablen
        // Window ConfigWindow
        // ReSharper disable once InconsistentNaming
        private ConfigWindow _configWindow;
        // Boolean, ob der zweite Programmstart ist
        private static bool _alreadyStarted;
        #endregion
        #region Eigenschaften
        // Hides/Shows GoogleRadar if GClean is active/inactive
        private Timer _hideGoogleRadarTimer;
        /// <summary>
        /// Windows Forms timers raise Tick on the thread that created them, so these handlers touch
        /// the window directly.
        /// </summary>
        private Timer _timerToTray;
        private Timer _timerOptimizeRam;
        
        // Befehl für Menüpunkt "GClean starten"
        public ICommand StartGoogleCleanMenuItem { get; set; }
        // Befehl für Menüpunkt "Programmeinstellungen öffnen"
        public ICommand ShowGoogleRadarConfigMenuItem { get; set; }
        // pMenü-Befehl für Menüpunkt "GoogleRadar stoppen"
        public ICommand StopGoogleRadarMenuItem { get; set; }
        // Befehl bei Doppelklick auf Icon im Tray
        public ICommand DoubleClickIcon { get; set; }
        // Befehl zum Schließen des Konfigurationsfensters
        public ICommand CloseWindowButton { get; set; }

        // Attribute des Taskbar-Icons werden gesetzt
        private string _taskbarToolTipTextFallBack;
        private string _taskbarToolTipText;
        private ImageSource _taskbarIcon;

        /// <summary>
        /// Its Active flag is rewritten every second by ShowOrHideGoogleRadar.
        /// </summary>
        public readonly ProcessesObserver ProcessesObserver = new ProcessesObserver();

        /// <summary>
        /// These setters always raise PropertyChanged, even when the value has not changed.
        /// </summary>
        public string TaskbarToolTipTextFallBack
        {
            get { return _taskbarToolTipTextFallBack; }
            set
            {
                _taskbarToolTipTextFallBack = value;
                OnPropertyChanged("TaskbarToolTipTextFallBack");
            }
        }

        public ImageSource TaskbarIcon
        {
            get { return _taskbarIcon; }
            set
            {
                _taskbarIcon = value;
                OnPropertyChanged("TaskbarIcon");
            }
        }

        public string TaskbarToolTipText
        {
            get { return _taskbarToolTipText; }
            set
            {
                _taskbarToolTipText = value;
                OnPropertyChanged("TaskbarToolTipText");
            }
        }
        #endregion

        /// <summary>
        /// The timers start here, so constructing this object begins the periodic ticks.
        /// </summary>
        public MainWindowViewModel()
        {
            InitCommands();
            InitTimer();
            // The static SystemEvents event holds a reference to this instance for as long as the
            // handler stays attached.
            SystemEvents.SessionEnding += WindowsSessionEnding;
        }

        private void InitCommands()
        {
            CloseWindowButton = new RelayCommand(CloseWindow);
            StartGoogleCleanMenuItem = new RelayCommand(StartGoogleClean);
            ShowGoogleRadarConfigMenuItem = new RelayCommand(ShowGoogleRadarConfig);
            StopGoogleRadarMenuItem = new RelayCommand(StopGoogleRadar);
            DoubleClickIcon = new RelayCommand(ShowGoogleRadarConfig);
        }

        /// <summary>
        /// Timer Initialisieren
        /// </summary>
        private void InitTimer()
        {
            //Timer zum verstecken der GoogleRadar falls GClean aktiv ist
            _hideGoogleRadarTimer = new Timer
                                        {
                                            Interval = 1000
                                        };
            // Every second, Active is set to the inverse of whether the cleaning program is
            // running.
            _hideGoogleRadarTimer.Tick += ShowOrHideGoogleRadar;

            //Timer, um das Icon im Tray zu halten
            _timerToTray = new Timer
                               {
                                   Interval = 1000
                               };
            // Every second, the main window is collapsed and minimized again and the tray icon is
            // made visible.
            _timerToTray.Tick += timerToTrayIcon_Tick;

            //Timer, um den WorkingSet im Ram zu verkleinern
            _timerOptimizeRam = new Timer()
            {
                Interval = 60000
            };
            // Once a minute.
            _timerOptimizeRam.Tick += TimerOptimizeRamTick;

            _timerOptimizeRam.Start();
            _hideGoogleRadarTimer.Start();
            _timerToTray.Start();
        }

        #region ProgramControl
        /// <summary>
        /// Resets the start flag once the ConfigWindow is loaded
        /// </summary>
        private void mConfigWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Clears the flag once the window has loaded, so the next InitConfigWindow call calls
            // Show again.
            _alreadyStarted = false;
        }
        /// <summary>
        /// Sets TaskBar Icon an TooltipIcon to Normal Mode in GoogleRadar
        /// </summary>
        public void SetIconToOk()
        {
            // Ausführung im Thread, da Poll-Funktion auch asynchron ist
            Application.Current.Dispatcher.BeginInvoke(
                (ThreadStart) (() =>
                                   {
                                       var toolTipText = LanguageStrings.Instance.GoogleRadarActive;
                                       TaskbarToolTipTextFallBack = toolTipText;
                                       TaskbarToolTipText = toolTipText;
                                       // The icon is loaded from the application's resources
                                       // through a pack URI. Because the change is dispatched, the
                                       // caller returns before the icon is replaced.
                                       TaskbarIcon = new BitmapImage(new Uri(@"pack://application:,,,/Resources/gc.ico"));
                                   }));
        }
        /// <summary>
        /// Sets TaskBar Icon an TooltipIcon to Warning Mode in GoogleRadar
        /// </summary>
        public void SetIconToWarning()
        {
            // Ausführung im Thread, da Poll-Funktion auch asynchron ist
            Application.Current.Dispatcher.BeginInvoke(
                (ThreadStart)(() =>
                {
                    var toolTipText = LanguageStrings.Instance.GoogleRadarWarning;
                    TaskbarToolTipTextFallBack = toolTipText;
                    TaskbarToolTipText = toolTipText;
                    TaskbarIcon = new BitmapImage(new Uri(@"pack://application:,,,/Resources/gc_warning.ico"));
                }));
        }
        /// <summary>
        /// Sets TaskBar Icon an TooltipIcon to Working Mode in GoogleRadar
        /// </summary>
        public void SetIconToWorking()
        {
            // Ausführung im Thread, da Poll-Funktion auch asynchron ist
            Application.Current.Dispatcher.BeginInvoke(
                (ThreadStart)(() =>
                {
                    var toolTipText = LanguageStrings.Instance.GoogleRadarWorking;
                    TaskbarToolTipTextFallBack = toolTipText;
                    TaskbarToolTipText = toolTipText;
                    TaskbarIcon = new BitmapImage(new Uri(@"pack://application:,,,/Resources/gc_working.ico"));
                }));
        }


        /// <summary>
        /// Creates the ConfigWindow if needed and shows the given tab
        /// </summary>
        /// <param name="tab"></param>
        private void InitConfigWindow(int tab)
        {
            // The window is created once and reused. The Loaded handler is attached only at that
            // point.
            if (_configWindow == null)
            {
                _configWindow = new ConfigWindow();
                _configWindow.Loaded += mConfigWindow_Loaded;
            }
            // A visible window whose GetSelectedTab() returns 0 is left as it is.
            if (_configWindow.IsVisible && _configWindow.GetSelectedTab() == 0)
            {
                return;
            }
            _configWindow.ShowWindow(tab);
            // Show is called only while the flag is clear. The flag is static, so it is shared by
            // all instances.
            if (!_alreadyStarted)
            {
                _alreadyStarted = true;
                _configWindow.Show();
            }
        }

        /// <summary>
        /// Closes ConfigWindow
        /// </summary>
        /// <param name="obj"></param>
        private static void CloseWindow(object obj)
        {
            // Goes through ConfigWindow.Instance, not through _configWindow.
            ConfigWindow.Instance.CloseWindow();
        }

        /// <summary>
        /// Opens ConfigWindow
        /// </summary>
        /// <param name="obj"></param>
        private void ShowGoogleRadarConfig(object obj)
        {
            InitConfigWindow(0);
        }

        /// <summary>
        /// Closes GoogleRadar
        /// </summary>
        /// <param name="obj"></param>
        private static void StopGoogleRadar(object obj)
        {
            // Order matters here: close the window, hide and dispose the tray icon, then shut
            // down, so the icon does not remain in the tray after exit.
            MainWindow.Instance.Close();
            MainWindow.Instance.TaskbarIcon.Visibility = Visibility.Collapsed;
            MainWindow.Instance.TaskbarIcon.Dispose();
            Application.Current.Shutdown();
        }
        /// <summary>
        /// Starts GoogleCleanAssistant
        /// </summary>
        /// <param name="obj"></param>
        private static void StartGoogleClean(object obj)
        {
            try
            {
                // The program is looked up in this program's base directory, not in the working
                // directory.
                var modulePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GClean.exe");
                if (File.Exists(modulePath))
                {
                    // With UseShellExecute false the file is started directly, without shell
                    // handling.
                    Process.Start(new ProcessStartInfo
                                      {
                                          FileName = modulePath,
                                          UseShellExecute = false
                                      });
                }
                else
                {
                    G.log("Could not find GClean.exe, Path: " + modulePath);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a failed start, is logged and swallowed. Nothing is shown
                // to the user.
                G.log(ex);
            }            
        }

        #endregion
        #region Helpermethods
        /// <summary>
        /// Optimizes Ram Usage every 60 seconds
        /// </summary>
        private static void TimerOptimizeRamTick(Object sender, EventArgs e)
        {
            RamOptimizer.OptimizeRamUsage();
        }

        private static void timerToTrayIcon_Tick(Object sender, EventArgs e)
        {
            // A tick can arrive before the main window exists.
            if (MainWindow.Instance == null)
                return;
            if (MainWindow.Instance.TaskbarIcon != null)
            {
                MainWindow.Instance.TaskbarIcon.Visibility = Visibility.Visible;
            }

            // Das Icon ist manchmal im FullScreenMode nicht zu sehen. Daher wird das Fenster versteckt
            // und minimiert und das Icon erneut eingeblendet.
            if (MainWindow.Instance.Visibility == Visibility.Visible)
            {
                MainWindow.Instance.Visibility = Visibility.Collapsed;
            }

            // Minimized on every tick, so the window can stay restored for at most about a second.
            MainWindow.Instance.WindowState = WindowState.Minimized;
            if (MainWindow.Instance.TaskbarIcon != null)
            {
                MainWindow.Instance.TaskbarIcon.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Shows or Hide GoogleRadar if GClean Launcher is active
        /// </summary>
        private void ShowOrHideGoogleRadar(Object sender, EventArgs e)
        {
            // Polled every second by _hideGoogleRadarTimer.
            ProcessesObserver.Active = !ProcessesObserver.IsGoogleCleanActive();
        }
        #endregion
        #region Privatemethods


        /// <summary>
        /// The icon is hidden and the tray timer stopped before closing, so a late tick cannot make
        /// the icon visible again during shutdown.
        /// </summary>
        public void CloseGoogleRadar()
        {
            MainWindow.Instance.TaskbarIcon.Visibility = Visibility.Collapsed;
            if (_timerToTray.Enabled)
            {
                _timerToTray.Stop();
            }
            MainWindow.Instance.Close();
        }

        /// <summary>
        /// Closes GoogleRadar when Windows Session ends
        /// </summary>
        /// <param name="sender">GoogleRadar</param>
        /// <param name="e">Event is not used here</param>
        private void WindowsSessionEnding(object sender, SessionEndingEventArgs e)
        {
            // e is left unchanged, so the logoff is not cancelled.
            CloseGoogleRadar();
        }
        #endregion
    }
}
