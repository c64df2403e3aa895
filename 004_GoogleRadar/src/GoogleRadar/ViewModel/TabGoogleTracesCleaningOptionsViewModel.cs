/*
 * Exposes ten on/off cleaning options for Google traces as bindable properties, each with a
 * matching toggle command. Each property reads and writes a GoogleRadarSettings value directly, so
 * the view model keeps no copy of its own. A command runs its toggle method, which negates the
 * property through its setter. The setter writes the setting and raises PropertyChanged under the
 * property's name, so bound controls refresh. In design mode the constructor returns early,
 * leaving every command null.
 */
using System.Windows.Input;
using AntiBrowserSpyLibrary.Utils;
using GoogleRadar.Helper;

namespace GoogleRadar.ViewModel {
  public class TabGoogleTracesCleaningOptionsViewModel : ViewModelBase {
    private readonly GRadarViewModel _gRadarViewModel;

    /// <summary>
    /// Set only by the constructor, to a RelayCommand around one Toggle method below; the command
    /// parameter reaches that method, which ignores it.
    /// </summary>
    public ICommand ToggleGoogleCookiesCommand { get; set; }
    public ICommand ToggleYouTubeCookiesCommand { get; set; }
    public ICommand ToggleGoogleChromeCookiesCommand { get; set; }
    public ICommand ToggleGoogleEarthCacheCommand { get; set; }
    public ICommand ToggleGoogleChromeHistoryCommand { get; set; }
    public ICommand ToggleGoogleEarthHistoryCommand { get; set; }
    public ICommand ToggleGooglePicasaCacheCommand { get; set; }
    public ICommand ToggleGoogleChromeDownloadListCommand { get; set; }
    public ICommand ToggleGoogleChromeCacheCommand { get; set; }
    public ICommand ToggleGoogleChromeDOMCookiesCommand { get; set; }

    /// <summary>
    /// Pattern shared by all ten options: an equal value returns before writing, so the setting is
    /// not rewritten and no PropertyChanged is raised. A new value is stored in GoogleRadarSettings
    /// first and only then announced, so a handler reading the property sees the new value.
    /// </summary>
    public bool GoogleEarthHistory {
      get { return GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleEarthHistory; }
      set {
        if (GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleEarthHistory == value) {
          return;
        }
        GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleEarthHistory = value;
        // The string must match the property name exactly, or bindings to GoogleEarthHistory will
        // not refresh.
        OnPropertyChanged("GoogleEarthHistory");
      }
    }
    public bool GoogleEarthCache {
      get { return GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleEarthCache; }
      set {
        if (GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleEarthCache == value) {
          return;
        }
        GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleEarthCache = value;
        OnPropertyChanged("GoogleEarthCache");
      }
    }
    public bool GoogleChromeCookies {
      get { return GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleChromeCookies; }
      set {
        if (GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleChromeCookies == value) {
          return;
        }
        GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleChromeCookies = value;
        OnPropertyChanged("GoogleChromeCookies");
      }
    }
    public bool GoogleChromeHistory {
      get { return GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleChromeHistory; }
      set {
        if (GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleChromeHistory == value) {
          return;
        }
        GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleChromeHistory = value;
        OnPropertyChanged("GoogleChromeHistory");
      }
    }
    public bool GoogleChromeDownloadList {
      get { return GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleChromeDownloadList; }
      set {
        if (GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleChromeDownloadList == value) {
          return;
        }
        GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleChromeDownloadList = value;
        OnPropertyChanged("GoogleChromeDownloadList");
      }
    }
    public bool GoogleChromeCache {
      get { return GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleChromeCache; }
      set {
        if (GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleChromeCache == value) {
          return;
        }
        GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleChromeCache = value;
        OnPropertyChanged("GoogleChromeCache");
      }
    }
    public bool GooglePicasaCache {
      get { return GoogleRadarSettings.GoogleTracesCleaningOptionsGooglePicasaCache; }
      set {
        if (GoogleRadarSettings.GoogleTracesCleaningOptionsGooglePicasaCache == value) {
          return;
        }
        GoogleRadarSettings.GoogleTracesCleaningOptionsGooglePicasaCache = value;
        OnPropertyChanged("GooglePicasaCache");
      }
    }
    public bool YouTubeCookies {
      get { return GoogleRadarSettings.GoogleTracesCleaningOptionsYouTubeCookies; }
      set {
        if (GoogleRadarSettings.GoogleTracesCleaningOptionsYouTubeCookies == value) {
          return;
        }
        GoogleRadarSettings.GoogleTracesCleaningOptionsYouTubeCookies = value;
        OnPropertyChanged("YouTubeCookies");
      }
    }
    public bool GoogleCookies {
      get { return GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleCookies; }
      set {
        if (GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleCookies == value) {
          return;
        }
        GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleCookies = value;
        OnPropertyChanged("GoogleCookies");
      }
    }
    /// <summary>
    /// DOM cookies are a separate option from GoogleChromeCookies, stored in its own setting and
    /// toggled by its own command.
    /// </summary>
    public bool GoogleChromeDOMCookies {
      get { return GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleChromeDOMCookies; }
      set {
        if (GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleChromeDOMCookies == value) {
          return;
        }
        GoogleRadarSettings.GoogleTracesCleaningOptionsGoogleChromeDOMCookies = value;
        OnPropertyChanged("GoogleChromeDOMCookies");
      }
    }

    /// <summary>
    /// The argument is stored but not read anywhere in this class; commands are created only
    /// outside design mode.
    /// </summary>
    public TabGoogleTracesCleaningOptionsViewModel(GRadarViewModel gRadarViewModel) {
      // In the designer no settings or commands are wired, so the early return leaves the command
      // properties null for the preview.
      if (HelpProvider.IsDesign) {
        return;
      }
      _gRadarViewModel = gRadarViewModel;
      // Each command maps to the toggle of the same option; the alignment spacing has no effect on
      // behavior.
      ToggleGoogleCookiesCommand											= new RelayCommand(ToggleGoogleCookies);
      ToggleYouTubeCookiesCommand											= new RelayCommand(ToggleYouTubeCookies);
      ToggleGoogleChromeCookiesCommand                = new RelayCommand(ToggleGoogleChromeCookies);
      ToggleGoogleChromeCacheCommand                  = new RelayCommand(ToggleGoogleChromeCache);
      // This command binds to ToggleGoogleDOMChromeCookies, whose name orders its words
      // differently from both the command and the GoogleChromeDOMCookies property.
      ToggleGoogleChromeDOMCookiesCommand             = new RelayCommand(ToggleGoogleDOMChromeCookies);
      ToggleGoogleChromeDownloadListCommand           = new RelayCommand(ToggleGoogleChromeDownloadList);
      ToggleGoogleChromeHistoryCommand                = new RelayCommand(ToggleGoogleChromeHistory);
      ToggleGoogleEarthCacheCommand                   = new RelayCommand(ToggleGoogleEarthCache);
      ToggleGoogleEarthHistoryCommand                 = new RelayCommand(ToggleGoogleEarthHistory);
      ToggleGooglePicasaCacheCommand                  = new RelayCommand(ToggleGooglePicasaCache);
    }

    /// <summary>
    /// Going through the property rather than the setting keeps the change notification:
    /// GoogleCookies false becomes true, the setting is written, and
    /// PropertyChanged("GoogleCookies") is raised.
    /// </summary>
    public void ToggleGoogleCookies(object obj) {
      GoogleCookies = !GoogleCookies;
    }
    public void ToggleYouTubeCookies(object obj) {
      YouTubeCookies = !YouTubeCookies;
    }
    public void ToggleGoogleChromeCookies(object obj) {
      GoogleChromeCookies = !GoogleChromeCookies;
    }
    public void ToggleGoogleChromeCache(object obj) {
      GoogleChromeCache = !GoogleChromeCache;
    }
    public void ToggleGoogleChromeDownloadList(object obj) {
      GoogleChromeDownloadList = !GoogleChromeDownloadList;
    }
    public void ToggleGoogleChromeHistory(object obj) {
      GoogleChromeHistory = !GoogleChromeHistory;
    }
    public void ToggleGoogleEarthCache(object obj) {
      GoogleEarthCache = !GoogleEarthCache;
    }
    public void ToggleGoogleEarthHistory(object obj) {
      GoogleEarthHistory = !GoogleEarthHistory;
    }
    public void ToggleGooglePicasaCache(object obj) {
      GooglePicasaCache = !GooglePicasaCache;
    }
    /// <summary>
    /// Flips GoogleChromeDOMCookies through its setter, like the other nine toggles.
    /// </summary>
    public void ToggleGoogleDOMChromeCookies(object obj) {
      GoogleChromeDOMCookies = !GoogleChromeDOMCookies;
    }
  }
}
