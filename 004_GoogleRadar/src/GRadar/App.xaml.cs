using System.IO;
using System.Windows;
using AbCommons.Helper;
using AbCommons.Models;
using AbNotification;
using AntiBrowserSpyLibrary.Manager;
using GClean.Commons.Model.Settings;
using GRadar.ViewModel.ViewModels;

namespace GRadar
{
    /// <summary>
    /// Sets up the application base, the settings GRadar shares with GClean (GClean's file) and the
    /// engine, then starts the root view model, which puts the icon in the tray and starts the
    /// jobs. The program has no window; it ends through the tray menu (Shutdown).
    /// </summary>
    public partial class App : AbstractApplication
    {
        public static GRadarSettings GRadarSettings { get; private set; }

        public static GRadarBaseViewModel GRadarBaseViewModel { get; private set; }

        public static LibraryManager LibraryManager { get; private set; }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            InitializeApplication(new AppInformation { AppName = "GRadar", Purpose = Purpose.Standard },
                Path.Combine(ApplicationPathHelper.GetApplicationPath(), "GClean.Language.json"));
            GRadarSettings = new GRadarSettings();
            LibraryManager = LibraryManager.Instance;

            GRadarBaseViewModel = new GRadarBaseViewModel(Log, AppInformation, Language, new NotificationManager());
        }
    }
}
