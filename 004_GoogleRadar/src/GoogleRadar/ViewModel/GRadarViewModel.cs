/*
 * Single shared view model that both windows bind to. Its private constructor builds the
 * notification manager and one child view model per area, and Instance returns this one object,
 * created on first access. The notice view models reach the other view models through Instance.
 */
using System;
using System.Windows;
using AbSettings;
using AntiBrowserSpyLibrary;
using AntiBrowserSpyLibrary.Entities;
using AntiBrowserSpyLibrary.Utils;
using GoogleRadar.Helper;
using GoogleRadar.Properties;
using GoogleRadar.View;

namespace GoogleRadar.ViewModel
{
    public class GRadarViewModel
    {
        #region singleton

        /// <summary>
        /// Lazy&lt;T&gt; in its default mode builds the instance only once, even under concurrent
        /// access.
        /// </summary>
        private static readonly Lazy<GRadarViewModel> _instance = new Lazy<GRadarViewModel>(() =>
        {
            return new GRadarViewModel();
        });

        public readonly NotificationManager NotificationManager;
        #region properties

        public TabGeneralSettingsViewModel TabGeneralSettingsViewModel { get; set; }
        public TtorroViaCheckViewModel TtorroViaCheckViewModel { get; set; }
        public TtorroViaMaskViewModel TtorroViaMaskViewModel { get; set; }
        public TabGoogleTracesViewModel TabGoogleTracesViewModel { get; set; }
        public TabGoogleTracesCleaningOptionsViewModel TabGoogleTracesCleaningOptionsViewModel { get; set; }

        public MainWindowViewModel MainWindowViewModel { get; set; }

        #endregion

        private GRadarViewModel()
        {
            // In the designer the constructor stops here, leaving NotificationManager and every
            // child view model null.
            if (HelpProvider.IsDesign) { return; }

            this.NotificationManager = new NotificationManager();
            this.NotificationManager.EnableNotifications(true);   // Notifications allowed by default

            this.MainWindowViewModel = new MainWindowViewModel();
            this.TabGeneralSettingsViewModel = new TabGeneralSettingsViewModel();
            // Children that need the parent receive this directly, because reading Instance while
            // the Lazy factory is still running makes Lazy throw an InvalidOperationException.
            this.TtorroViaCheckViewModel = new TtorroViaCheckViewModel(this);
            this.TtorroViaMaskViewModel = new TtorroViaMaskViewModel();
            this.TabGoogleTracesCleaningOptionsViewModel = new TabGoogleTracesCleaningOptionsViewModel(this);
            this.TabGoogleTracesViewModel = new TabGoogleTracesViewModel(this);
        }
        public static GRadarViewModel Instance { get { return _instance.Value; } }
        #endregion
    }
}
