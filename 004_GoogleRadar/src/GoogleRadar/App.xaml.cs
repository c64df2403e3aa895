/*
 * Starts and stops the tray program. A static constructor copies string setting defaults into
 * AbSettings before any App exists. Application_Startup then wires the language and crash
 * handlers, checks the trial and handles setup arguments, and on a normal start opens MainWindow
 * under a single-instance guard. Application_Exit resets browser user agents and ends the process
 * through ForceQuitNow. The shutdown and exit paths check C.N for null before disposing it.
 */
using AbGui;
using AbSettings;
using AbSettingsKeeper;
using AntiBrowserSpyLibrary.Entities;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Setting;
using AntiBrowserSpyLibrary.Utils;
using GoogleRadar.Helper;
using GoogleRadar.View;
using System;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using GoogleClean;
using Microsoft.Win32;

namespace GoogleRadar
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public static App Instance { get; private set; }
        /// <summary>
        /// Set when the static fields are initialized, before the static constructor body runs;
        /// Application_Startup logs the time elapsed since then.
        /// </summary>
        private static readonly DateTime _startupTime = DateTime.Now;

        /// <summary>
        /// Runs once, before App is first used. Each string-typed GoogleClean setting has its
        /// default written through reflection to the AbSettings property of the same name; a name
        /// with no such property goes into G.S_OtherSettings instead, and non-string settings are
        /// skipped.
        /// </summary>
        static App()
        {
            try
            {
                foreach (SettingsProperty prop in GoogleClean.Properties.Settings.Default.Properties)
                {
                    if (prop.PropertyType != typeof(string)) { continue; }

                    if (typeof(AbSettings.Properties.Settings).GetProperty(prop.Name) != null)
                    {
                        typeof(AbSettings.Properties.Settings).GetProperty(prop.Name).SetValue(
                            AbSettings.Properties.Settings.Default, prop.DefaultValue, null);
                    }
                    else
                    {
                        G.S_OtherSettings.Add(key: prop.Name, value: prop.DefaultValue as string);
                    }
                }
            }
            catch (NullReferenceException ee)
            {
                // Only a NullReferenceException is caught and logged; any other exception leaves
                // the static constructor and surfaces as a TypeInitializationException.
                G.log("Something is WRONG. Do you have the project AbCore.AbSettings referenced in your project?");
                G.log(ee.Message);
                G.log(ee.StackTrace);
            }
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            Instance = this;
            SetNotificationTexts();
            // Re-runs on every language change, so notices created afterwards read their texts in
            // the new language.
            G.CurrentLanguageChanged += (d, ev) => SetNotificationTexts();
            
            // These three handlers catch exceptions from any thread, from the WPF dispatcher and
            // from Windows Forms threads, and each passes the exception to C.ReportBug.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            Dispatcher.UnhandledException += Dispatcher_UnhandledException;
            System.Windows.Forms.Application.ThreadException += Application_ThreadException;
            G.log("Static initialization took: " + (DateTime.Now - _startupTime).TotalMilliseconds + "ms");

            // Once the trial is over, autostart is switched off in both the setting and the
            // registry, and the program shuts down without opening a window.
            if (C.Is30DayTrialOverCheck(definedBy: C.NewMajorVersionDefinedBy.HigherMajorVersionNumber))
            {
                GoogleRadarSettings.StartAtLogon = false;
                StartAtLogonHelper.SetAutoStart(false);
                ShutDownGoogleRadar();
            }
            else
            {
                // A choice stored under this older key is moved into GoogleTracesPerformLastAction
                // and the entry is removed, so the move happens once. A value int.Parse cannot
                // read throws before the removal, which leaves the entry in place.
                var googleTraceAction = G.Sk.GetEntry("GoogleRadar.DontAskAgain.LastChoicece");
                if (googleTraceAction != null)
                {
                    GoogleRadarSettings.GoogleTracesPerformLastAction = int.Parse(googleTraceAction.Value);
                    G.Sk.RemoveEntry("GoogleRadar.DontAskAgain.LastChoicece");
                }

                // Autostart is registered again when the setting asks for it but the current user
                // has no "GRadar" entry.
                if (GoogleRadarSettings.StartAtLogon && !AntiBrowserSpyLibrary.Utils.AutostartHelper.IsAutoStartEnabledXP("GRadar", RegistryHive.CurrentUser))
                {
                    StartAtLogonHelper.SetAutoStart(true);
                }
                
                // Commands from Setup
                string[] args = e.Args;
                // Only a single argument counts, and it is compared case-sensitively; any other
                // number of arguments leads to the normal start.
                if (args.Length == 1)
                {
                    // Config mode opens only the settings window and returns before the
                    // single-instance guard and MainWindow.
                    if (args[0].Equals("CONFIG"))
                    {
                        ConfigWindow configWindow = new ConfigWindow();
                        // Its close button only hides it; with no tray program that ends GRadar.
                        configWindow.IsVisibleChanged += (d, ev) => { if (!configWindow.IsVisible) Shutdown(); };
                        configWindow.Show();
                        return;
                    }
                    else if (args[0].Equals("-uninstall"))
                    {
                        try
                        {
                            GoogleRadarSettings.StartAtLogon = false;
                            StartAtLogonHelper.SetAutoStart(false);
                        }
                        catch (Exception ex) { G.log(ex); }
                        ShutDownGoogleRadar();
                        return;
                    }
                    else if (args[0].StartsWith("-install"))
                    {
                        try
                        {
                            bool withAutostart = args[0].Equals("-installWithAutostart");

                            GoogleRadarSettings.StartAtLogon = withAutostart;
                            StartAtLogonHelper.SetAutoStart(withAutostart);
                        }
                        catch (Exception ex) { G.log(ex); }
                        GoogleRadarSettings.GoogleTracesShowDeletedNotification = true;
                        GoogleRadarSettings.GoogleTracesShowFoundNotification = true;
                    }
                }

                WpfSingleInstance.Make(MUTEXNAME, this);

                MainWindow mainWindow = new MainWindow();
                mainWindow.Show();
            }
        }
        private void Application_Exit(object sender, ExitEventArgs e)
        {
            // Resets the user agent of the browsers the mask disguises first on exit, so a changed
            // browser identity does not outlast the program.
            DisableUserAgentChanges();
            if (C.N != null) { C.N.Dispose(); }
            // ForceQuitNow comes last because it ends the process.
            ForceQuitNow();
        }

        /// <summary>
        /// Used on the trial and uninstall paths, where no window was opened.
        /// </summary>
        private static void ShutDownGoogleRadar()
        {
            if (C.N != null) { C.N.Dispose(); }
            Current.Shutdown();
        }

        /// <summary>
        /// The title and message of the "settings changed" notice, as resources in the user's
        /// language.
        /// </summary>
        private void SetNotificationTexts()
        {
            // These keys must match the ones SettingsChangedNotificationViewModel looks up;
            // TryFindResource returns null for a key it cannot find, so a mismatch leaves that
            // notice's Title and Message null.
            Resources["Agent.Notificaton.Title.UpdatesAvailable"] = C.L.BrowserCheckChangeSettingWindowTitle;
            Resources["Agent.Notificaton.Desc.UpdatesAvailable"] = C.L.BrowserCheckChangeSettingWindowDesc;
        }

        /// <summary>
        /// One exception from any browser is logged and stops the rest of the list, because
        /// List.ForEach stops at the first throw.
        /// </summary>
        public static void DisableUserAgentChanges()
        {    // Make sure user-agent is set to default in the registry
            try
            {
                ViewModel.TtorroViaMaskViewModel.InstalledBrowser.ForEach(b => SettingManager.SetUserAgentSetting(b, false));
            }
            catch (Exception ex) { G.log(ex); }
        }

        /// <summary>
        /// Marking the exception as handled keeps WPF from ending the program; the handler then
        /// blocks the UI thread for two seconds before it reports.
        /// </summary>
        private void Dispatcher_UnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            e.Handled = true;
            Thread.Sleep(2000);
            C.ReportBug(e.Exception);
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            C.ReportBug(e.Exception);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            C.ReportBug((Exception)e.ExceptionObject);
        }

        readonly static string MUTEXNAME = "Obrotia.GoogleRadar";
        static Mutex s_mutex = null;

        /// <summary>
        /// Does nothing when no mutex is held. Any failure, such as releasing from a thread that
        /// does not own the mutex, is ignored.
        /// </summary>
        internal static void ReleaseMyMutex()
        {
            try
            {
                if (s_mutex != null)
                {
                    s_mutex.ReleaseMutex();
                }
            }
            catch
            {
                // ignore
            }
        }

        /// <summary>
        /// Ends the program hard. After C.N is hidden and disposed, a thread-pool item waits 500 ms
        /// and kills the process, so no thread still running can keep it alive. Exceptions along
        /// the way are swallowed.
        /// </summary>
        private void ForceQuitNow()
        {
            ReleaseMyMutex();

            G.log("Exit");
            try
            {
                if (C.N != null)
                {
                    C.N.Visibility = Visibility.Collapsed;
                    C.N.Dispose();
                }

                ThreadPool.QueueUserWorkItem(d =>
                                                 {
                                                     Thread.Sleep(500);
                                                     Process.GetCurrentProcess().Kill();
                                                 });
            }
            catch { }
        }
    }
}
