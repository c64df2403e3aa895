/*
 * One checkbox-like row per GoogleTraceCleaningOptions value, mirroring one boolean in
 * App.GRadarSettings. The constructor copies that setting into Value, and ToggleCommand writes the
 * negated Value back to the same setting and then flips Value, so both stay equal. Init and Toggle
 * each map every handled enum member to the same settings property. An option missing from either
 * switch throws ArgumentOutOfRangeException, from the constructor or from the command
 * respectively.
 */
using System;
using System.Windows.Input;
using AbCommons.Commands;
using AbCommons.ViewModels;
using AbDefault;
using AntiBrowserSpyLibrary.Utils;
using GClean.Commons.Model;

namespace GClean.ViewModel.ViewModels
{
    public class GoogleTracesCleaningViewModel : BaseViewModel
    {
        private bool _value;

        private const string LanguagePrefix = "GClean.GRadar.GoogleTraces.";

        private readonly GoogleTraceCleaningOptions _googleTraceCleaningOption;

        public bool Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }

        /// <summary>
        /// The enum value is concatenated by name, so GoogleEarthCache yields
        /// "GClean.GRadar.GoogleTraces.GoogleEarthCache", which SortingName uses as a translation
        /// key.
        /// </summary>
        public string Title => LanguagePrefix + _googleTraceCleaningOption;

        /// <summary>
        /// This is translated again on every read rather than cached.
        /// </summary>
        public string SortingName => AbstractApplication.Language.GetTranslation(Title);

        public ICommand ToggleCommand { get; private set; }

        public GoogleTracesCleaningViewModel(GoogleTraceCleaningOptions googleTraceCleaningOption)
        {
            // In design mode the option keeps its default, Value stays false, and ToggleCommand
            // stays null.
            if (HelpProvider.IsDesign) return;
            _googleTraceCleaningOption = googleTraceCleaningOption;
            Init();
            InitCommands();
        }

        private void Init()
        {
            // Copies the stored setting for this option into Value, for example
            // GoogleChromeCookies reads App.GRadarSettings.GoogleChromeCookies.
            switch (_googleTraceCleaningOption)
            {
                case GoogleTraceCleaningOptions.GoogleEarthHistory:
                    Value = App.GRadarSettings.GoogleEarthHistory;
                    break;
                case GoogleTraceCleaningOptions.GoogleEarthCache:
                    Value = App.GRadarSettings.GoogleEarthCache;
                    break;
                case GoogleTraceCleaningOptions.GoogleChromeCache:
                    Value = App.GRadarSettings.GoogleChromeCache;
                    break;
                case GoogleTraceCleaningOptions.GoogleChromeCookies:
                    Value = App.GRadarSettings.GoogleChromeCookies;
                    break;
                case GoogleTraceCleaningOptions.GoogleChromeDomCookies:
                    Value = App.GRadarSettings.GoogleChromeDomCookies;
                    break;
                case GoogleTraceCleaningOptions.GoogleChromeDownloadList:
                    Value = App.GRadarSettings.GoogleChromeDownloadList;
                    break;
                case GoogleTraceCleaningOptions.GoogleChromeHistory:
                    Value = App.GRadarSettings.GoogleChromeHistory;
                    break;
                case GoogleTraceCleaningOptions.GoogleCookies:
                    Value = App.GRadarSettings.GoogleCookies;
                    break;
                case GoogleTraceCleaningOptions.YouTubeCookies:
                    Value = App.GRadarSettings.YouTubeCookies;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Invalid GoogleTrace cleaning option enum.");
            }
            // Raised once more after the switch, whatever the setter did, so bindings pick up the
            // initial state.
            InvokePropertyChanged("Value");
        }
        
        private void InitCommands()
        {
            ToggleCommand = new RelayCommand(Toggle);
        }

        /// <summary>
        /// The parameter is ignored. For Value true the matching setting becomes false, then Value
        /// becomes false.
        /// </summary>
        private void Toggle(object obj)
        {
            switch (_googleTraceCleaningOption)
            {
                case GoogleTraceCleaningOptions.GoogleEarthHistory:
                    App.GRadarSettings.GoogleEarthHistory = !Value;
                    break;
                case GoogleTraceCleaningOptions.GoogleEarthCache:
                    App.GRadarSettings.GoogleEarthCache = !Value;
                    break;
                case GoogleTraceCleaningOptions.GoogleChromeCache:
                    App.GRadarSettings.GoogleChromeCache = !Value;
                    break;
                case GoogleTraceCleaningOptions.GoogleChromeCookies:
                    App.GRadarSettings.GoogleChromeCookies = !Value;
                    break;
                case GoogleTraceCleaningOptions.GoogleChromeDomCookies:
                    App.GRadarSettings.GoogleChromeDomCookies = !Value;
                    break;
                case GoogleTraceCleaningOptions.GoogleChromeDownloadList:
                    App.GRadarSettings.GoogleChromeDownloadList = !Value;
                    break;
                case GoogleTraceCleaningOptions.GoogleChromeHistory:
                    App.GRadarSettings.GoogleChromeHistory = !Value;
                    break;
                case GoogleTraceCleaningOptions.GoogleCookies:
                    App.GRadarSettings.GoogleCookies = !Value;
                    break;
                case GoogleTraceCleaningOptions.YouTubeCookies:
                    App.GRadarSettings.YouTubeCookies = !Value;
                    break;
                default:
                    // An unhandled option throws before Value changes, so the row and the settings
                    // stay as they were.
                    throw new ArgumentOutOfRangeException("Invalid GoogleTrace cleaning option enum.");
            }

            // This must follow the settings write: flipping first would make the switch store the
            // old value, leaving the setting and Value out of step.
            Value = !Value;
        }
    }
}
