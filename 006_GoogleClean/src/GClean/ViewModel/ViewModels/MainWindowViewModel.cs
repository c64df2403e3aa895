/*
 * Drives the main window shell. It holds the name of the selected view and switches it through
 * ShowViewCommand or at startup, and it exposes visibility flags for optional tabs and buttons. It
 * also applies a box blur to the panel when ShowBlurEffect is set. The view names are public
 * fields so other view models, such as GRadarViewModel's navigation to settings, can pass the same
 * keys. A language change re-raises the German-only tab visibility so bindings re-evaluate it.
 */
using System.Windows;
using System.Windows.Input;
using AbCommons.Commands;
using AbCommons.Extensions;
using AbCommons.ViewModels;
using AbDefault;
using AbLanguage.Model;
using AntiBrowserSpyLibrary.Utils;
using AntiBrowserSpyLibrary.Utils.Delegates;
using GClean.Commons.Controls;
using GClean.View.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace GClean.ViewModel.ViewModels
{
    public class MainWindowViewModel : BaseViewModel
    {
        private readonly GCleanBaseViewModel _gCleanBaseViewModel;

        private const string DashboardView = "Dashboard";
        /// <summary>
        /// Public view keys compared against SelectedView by the view.
        /// </summary>
        public readonly string GRadarView = "GRadar";
        public readonly string SettingsView = "Settings";
        public readonly string BackupView = "Backup";

        public Visibility ShowMaximizeButton { get; set; }

        public Visibility ShowGoogleAntraegeTabs
        {
            get
            {
                // Visible only while German is the selected language; Language_LanguageChanged
                // makes bindings re-read it.
                if (!(AbstractApplication.Language.IsGermanSelected)) return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }

        private string _selectedView;

        private bool _showProgressOverlay;
        private bool _showBlurEffect;
        private Effect _panelEffect;

        public Effect PanelEffect
        {
            get { return _panelEffect; }
            set { SetProperty(ref _panelEffect, value); }
        }

        /// <summary>
        /// Both of these always return Collapsed, so the buy button and the related elements never
        /// show.
        /// </summary>
        public Visibility ShowBuyButton
        {
            get { return Visibility.Collapsed; }
        }

        public Visibility ShowCBElements
        {
            get { return Visibility.Collapsed; }
        }

        public event DefaultDelegate ShowGRadarScreen;
        public event DefaultDelegate ShowTrialScreen;

        public string DefaultMainView { get; } = DashboardView;

        public Visibility IsDebug { get; set; } = Visibility.Collapsed;

        public string SelectedView
        {
            get => _selectedView;
            set => SetProperty(ref _selectedView, value);
        }

        public bool ShowProgressOverlay
        {
            get => _showProgressOverlay;
            set => SetProperty(ref _showProgressOverlay, value);
        }

        public bool ShowBlurEffect
        {
            get => _showBlurEffect;
            set
            {
                // Setting true always builds a new box-kernel BlurEffect, even if the blur was
                // already on. Setting false removes the effect.
                if (value)
                {
                    PanelEffect = new BlurEffect
                    {
                        KernelType = KernelType.Box                        
                    };
                }
                else 
                {
                    PanelEffect = null;
                }

                // PanelEffect changes before the flag itself, so its notice is raised first.
                SetProperty(ref _showBlurEffect, value);
            }
        }

        public ICommand MinimizeCommand { get; set; }
        public ICommand CloseCommand { get; set; }

        public ICommand BuyFullVersionCommand { get; set; }
        public ICommand ShowViewCommand { get; set; }
        public ICommand ToggleDescriptionToolTipCommand { get; set; }

        public MainWindowViewModel(GCleanBaseViewModel gCleanBaseViewModel)
        {
            // In the designer the constructor stops early, leaving the commands null and
            // SelectedView unset.
            if (HelpProvider.IsDesign)
                return;

            _gCleanBaseViewModel = gCleanBaseViewModel;

            InitCommands();

            AbstractApplication.Language.LanguageChanged += Language_LanguageChanged;

            // Starting in GRadar mode opens the GRadar panel directly; otherwise the dashboard is
            // shown.
            if (App.GRadarMode)
            {
                SelectedView = GRadarView;
            }
            else
            {
                SelectedView = DefaultMainView;
            }
        }

        private void Language_LanguageChanged(LanguageMeta newLanguage)
        {
            InvokePropertyChanged("ShowGoogleAntraegeTabs");
        }

        private void InitCommands()
        {
            MinimizeCommand = new RelayCommand(Minimize);
            CloseCommand = new RelayCommand(Close);

            BuyFullVersionCommand = new RelayCommand(BuyFullVersion);
            ShowViewCommand = new RelayCommand(ShowView);
            ToggleDescriptionToolTipCommand = new RelayCommand(ToggleDescriptionToolTip);
        }

        private static void Minimize(object obj)
        {
            if (!(obj is Window window)) return;
            window.WindowState = WindowState.Minimized;
        }

        private static void Close(object obj)
        {
            (obj as Window)?.Close();
        }

        #region Commands

        /// <summary>
        /// Forwards the command parameter to ShowTrialScreen subscribers; nothing happens if none
        /// are attached.
        /// </summary>
        private void BuyFullVersion(object obj)
        {
            ShowTrialScreen?.Invoke(obj);
        }

        private void ShowView(object obj)
        {
            // A non-string parameter yields null, which clears the selected view.
            SelectedView = obj as string;
        }

        private void ToggleDescriptionToolTip(object obj)
        {
            if (!(obj is DescriptionToolTip tip)) return;
            // Only Visible counts as shown, so a tooltip in the Hidden state becomes Visible.
            tip.Visibility = tip.Visibility == Visibility.Visible
                ? Visibility.Collapsed
                : Visibility.Visible;
        }

        #endregion Commands
    }
}
