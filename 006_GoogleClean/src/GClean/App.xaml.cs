using System.IO;
using System.Linq;
using System.Windows;
using AbCommons.Helper;
using AbCommons.Models;
using AbDefault;
using AntiBrowserSpyLibrary.Manager;
using GClean.Commons.Model.Settings;
using GClean.Services;
using GClean.View.Dialogs;
using GClean.View.Windows;
using GClean.ViewModel.ViewModels;

namespace GClean
{
    /// <summary>
    /// Sets up the application base, the settings stores shared with GRadar and the engine, then
    /// shows the main window on the root view model. GRadar starts the program with "-gradar",
    /// which opens the GRadar page.
    /// </summary>
    public partial class App : AbstractApplication
    {
        public static GCleanBaseViewModel GCleanBaseViewModel { get; private set; }

        public static bool GRadarMode { get; private set; }

        public static GCleanSettings Settings { get; private set; }

        public static GRadarSettings GRadarSettings { get; private set; }

        public static LibraryManager LibraryManager { get; private set; }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            InitializeApplication(new AppInformation { AppName = "GClean", Purpose = Purpose.Standard },
                Path.Combine(ApplicationPathHelper.GetApplicationPath(), "GClean.Language.json"));
            GRadarMode = e.Args.Contains("-gradar");

            var dataFolder = ApplicationPathHelper.GetApplicationLocalAppDataPath(AppInformation);
            Settings = new GCleanSettings(Path.Combine(dataFolder, "Settings.json"));
            GRadarSettings = new GRadarSettings(dataFolder);
            LibraryManager = LibraryManager.Instance;

            GCleanBaseViewModel = new GCleanBaseViewModel(Log, Language, AppInformation, new TelemetryService(Log, AppInformation));
            var mainWindow = new MainWindow { DataContext = GCleanBaseViewModel };
            mainWindow.Show();

            // The wizard greets the first start; the settings page can ask for it again.
            if (Settings.ShowWizardDialog)
            {
                Settings.ShowWizardDialog = false;
                Settings.Save();
                new WizardDialog { DataContext = GCleanBaseViewModel, Owner = mainWindow }.ShowDialog();
            }
        }
    }
}
