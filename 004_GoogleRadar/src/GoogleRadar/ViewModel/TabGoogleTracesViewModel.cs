/*
 * Runs the recurring check for Google traces and reacts to its results. While GoogleTracesEnabled
 * is on, a Windows Forms timer fires every Interval seconds, and the check also runs whenever the
 * process observer raises ProcessClosedEvent. Both paths call one static GoogleTracesManager
 * shared by every instance. Its CheckFinished and CleanFinished events set the main window icon,
 * queue the found and deleted notifications, and start an automatic clean when the found notice is
 * off and GoogleTracesPerformLastAction is 1. The timer and the view-model link exist only after a
 * non-design constructor run, which the timer-touching setters rely on.
 */
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Input;
using AntiBrowserSpyLibrary.Utils;
using HelpProvider = AntiBrowserSpyLibrary.Utils.HelpProvider;
using GoogleRadar.Helper;
using GoogleRadar.View;
using Timer = System.Windows.Forms.Timer;

namespace GoogleRadar.ViewModel {
  public class TabGoogleTracesViewModel : ViewModelBase {
    /// <summary>
    /// Static, so every instance subscribes its own CheckFinished and CleanFinished handlers to
    /// this same manager.
    /// </summary>
    private static readonly GoogleTracesManager _tracesManager = new GoogleTracesManager();

    private readonly GRadarViewModel		_gRadarViewModel;
    /// <summary>
    /// A Windows Forms timer, so Tick is raised through the message loop of the thread that started
    /// it.
    /// </summary>
    private readonly Timer							_timerCheckForTraces;

    /// <summary>
    /// While DialogVisible is true, ShowTracesExist does nothing; while FinishedDialogShown is
    /// true, CleanFinished does nothing. DialogVisible is set when the found notice is queued.
    /// </summary>
    public bool                 DialogVisible, FinishedDialogShown;

    public ICommand ToggleGoogleTracesCommand { get; set; }
    public ICommand UpdateIntervalCommand { get; set; }
    public ICommand GoToCleaningOptionsCommand { get; set; }

    public bool GoogleTracesEnabled {
      get { return GoogleRadarSettings.GoogleTracesEnabled; }
      set {
        if (GoogleRadarSettings.GoogleTracesEnabled == value) {
          return;
        }
        GoogleRadarSettings.GoogleTracesEnabled = value;
        // Enabling or disabling starts or stops the timer and attaches or detaches the
        // process-closed handler.
        if (value) {
          _gRadarViewModel.MainWindowViewModel.ProcessesObserver.ProcessClosedEvent += GoogleProcessClosed;
          _timerCheckForTraces.Start();
        } else {
          _gRadarViewModel.MainWindowViewModel.ProcessesObserver.ProcessClosedEvent -= GoogleProcessClosed;
          _timerCheckForTraces.Stop();
        }
        OnPropertyChanged("GoogleTracesEnabled");
      }
    }
    public bool ShowTracesFound {
      get { return GoogleRadarSettings.GoogleTracesShowFoundNotification; }
      set {
        if (GoogleRadarSettings.GoogleTracesShowFoundNotification == value) {
          return;
        }
        GoogleRadarSettings.GoogleTracesShowFoundNotification = value;
        if (value) {
          // Turning the found notice on sets the remembered last action back to 0, so an automatic
          // clean (value 1) no longer runs without asking.
          GoogleRadarSettings.GoogleTracesPerformLastAction = 0;
        }
        OnPropertyChanged("ShowTracesFound");
      }
    }
    public bool ShowTracesDeleted {
      get { return GoogleRadarSettings.GoogleTracesShowDeletedNotification; }
      set {
        if (GoogleRadarSettings.GoogleTracesShowDeletedNotification == value) {
          return;
        }
        GoogleRadarSettings.GoogleTracesShowDeletedNotification = value;
        OnPropertyChanged("ShowTracesDeleted");
      }
    }
    public int Interval {
      get { return GoogleRadarSettings.GoogleTracesInterval; }
      set {
        if (GoogleRadarSettings.GoogleTracesInterval == value) {
          // Raised even when the value is unchanged: typing 5 while 10 is stored clamps back to
          // 10, and this refreshes the box to show 10.
          OnPropertyChanged("Interval");
          return;
        }
        GoogleRadarSettings.GoogleTracesInterval = value;
        _timerCheckForTraces.Stop();
        // Settings hold seconds and the timer takes milliseconds, so 30 becomes 30000.
        _timerCheckForTraces.Interval = value * 1000;
        // The timer is started again only while GoogleTracesEnabled is on.
        if (GoogleTracesEnabled) {
          _timerCheckForTraces.Start();
        }
        OnPropertyChanged("Interval");
      }
    }
    

    public TabGoogleTracesViewModel(GRadarViewModel gRadarViewModel) {
      if (HelpProvider.IsDesign) {
        return;
      }
      _gRadarViewModel                        = gRadarViewModel;
      ToggleGoogleTracesCommand               = new RelayCommand(ToggleGoogleTraces);
      UpdateIntervalCommand                   = new RelayCommand(UpdateInterval);
      GoToCleaningOptionsCommand                                              = new RelayCommand(GoToCleaningOptions);
      // The icon starts as OK until a check reports traces.
      _gRadarViewModel.MainWindowViewModel.SetIconToOk();
      _tracesManager.CheckFinishedEvent       += CheckFinished;
      _tracesManager.CleanFinishedEvent       += CleanFinished;
      // Built from the stored interval; started below only when the feature is already on.
      _timerCheckForTraces                    = new Timer { Interval = Interval * 1000 };
      _timerCheckForTraces.Tick               += timerCheckForTraces_Tick;
      if (GoogleTracesEnabled) {
        _gRadarViewModel.MainWindowViewModel.ProcessesObserver.ProcessClosedEvent += GoogleProcessClosed;
        _timerCheckForTraces.Start();
      }
    }
		
    private void ToggleGoogleTraces(object obj) {
      GoogleTracesEnabled = !GoogleTracesEnabled;
    }
    private void UpdateInterval(object obj) {
      int val;
      // TryParse leaves val at 0 when parsing fails, so "abc" ends up as 10 like any value below
      // 10, while "25" stays 25.
      int.TryParse(obj.ToString(), out val);
      if (val < 10) {
        val = 10;
      }
      Interval    = val;
      // Clearing keyboard focus ends editing in the interval box after the value is applied.
      Keyboard.ClearFocus();
    }

    private void GoToCleaningOptions(object obj) {
      // Selects the third tab of the config window; the tab order must keep the cleaning options
      // at index 2.
      ConfigWindow.Instance.MainTabControl.SelectedIndex = 2;
    }

    private static void timerCheckForTraces_Tick(object sender, System.EventArgs e) {
      // The check runs on a thread-pool task, so the tick returns at once; its results arrive
      // through the manager's events.
      Task.Factory.StartNew(() => {
        _tracesManager.CheckGoogleTracesExist();
      });
    }

    /// <summary>
    /// The found notice takes priority: with it on, the notice is queued and no clean starts here.
    /// With it off, a clean runs only when the remembered last action is 1; otherwise nothing
    /// happens.
    /// </summary>
    private void ShowTracesExist(bool forceDialog) {
      if(DialogVisible) {
        return;
      }
      if(forceDialog) {
        GoogleRadarSettings.GoogleTracesPerformLastAction = 0;
      }
      if (!ShowTracesFound) {
        if (GoogleRadarSettings.GoogleTracesPerformLastAction == 1) {
          _gRadarViewModel.MainWindowViewModel.SetIconToWorking();
          CleanTraces();
        }
      } else {
        DialogVisible     = true;
        _gRadarViewModel.NotificationManager.AddNotification(new GoogleTracesFoundNotificationViewModel(NotificationManager.DefaultDuration));
      }
    }
    public void CleanTraces() {
      _tracesManager.CleanData();
    }
    private void CleanFinished(bool cleanNeeded) {
      if (FinishedDialogShown) {
        return;
      }
      // Traces the clean could not remove keep the warning icon and get no deleted notice.
      if (cleanNeeded) {
        _gRadarViewModel.MainWindowViewModel.SetIconToWarning();
        return;
      }
      _gRadarViewModel.MainWindowViewModel.SetIconToOk();
      if (ShowTracesDeleted) {
        _gRadarViewModel.NotificationManager.AddNotification(new GoogleTracesDeletedNotificationViewModel(3));
      }
    }
    /// <summary>
    /// A check that finds nothing changes neither the icon nor the notices.
    /// </summary>
    private void CheckFinished(bool cleanNeeded) {
      if (!cleanNeeded) {
        return;
      }
      _gRadarViewModel.MainWindowViewModel.SetIconToWarning();
      ShowTracesExist(false);
    }
    /// <summary>
    /// This is subscribed while traces are enabled, and the check runs on whatever thread raises
    /// the event.
    /// </summary>
    private static void GoogleProcessClosed(object sender, System.EventArgs e) {
      _tracesManager.CheckGoogleTracesExist();
    }
  }
}
