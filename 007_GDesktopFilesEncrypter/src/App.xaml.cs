/*
 * Runs the program as a WPF app that encrypts or decrypts a folder tree named on the command line.
 * The static constructor first copies each string default from the app's own settings into the
 * shared settings object, or into G.S_OtherSettings when that object has no property of the same
 * name. Startup then routes three kinds of unhandled exception to C.ReportBug, parses the two
 * arguments into EncryptionHelper, and shows MainWindow, whose view model does the work. On exit
 * the notification scheduler is hidden and disposed, and the process is killed from a pool thread
 * after half a second.
 */
using System;
using System.Windows;
using System.IO;
using System.Threading;
using AbSettings;


namespace GDesktopFilesEncrypter
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// Static field initializers run before the static constructor body, so this timestamp is
        /// taken before the settings copy, and the startup time logged in Application_Startup
        /// includes that copy.
        /// </summary>
        private static readonly DateTime _startupTime = DateTime.Now;

        static App()
        {
            try
            {
                //copy the default properties to the G.S-Dictionary
                foreach (System.Configuration.SettingsProperty property in GDesktopFilesEncrypter.Properties.Settings.Default.Properties)
                {
                    if (property.PropertyType == typeof(string))
                    {
                        // Properties are matched by exact name through reflection; on a match the
                        // shared settings property gets this default, and continue keeps the same
                        // name out of G.S_OtherSettings.
                        if (typeof(AbSettings.Properties.Settings).GetProperty(property.Name) != null)
                        {
                            typeof(AbSettings.Properties.Settings).GetProperty(property.Name).SetValue(AbSettings.Properties.Settings.Default, property.DefaultValue, null);
                            continue;
                        }

                        G.S_OtherSettings.Add(property.Name, property.DefaultValue as string);
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                // Only a NullReferenceException is caught here; any other exception from the copy
                // leaves the static constructor.
                G.log("Something is WRONG. Do you have the project AbCore.AbSettings referenced in your project?");
                G.log(ex.Message);
                G.log(ex.StackTrace);
            }
        }

        private static Mutex s_mutex;

        private static string MUTEXNAME
        {
            get
            {
                return "Obrotia.GDesktopFilesEncrypter";
            }
        }

        public static App Instance { get; private set; }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            Instance = this;

            // These three hooks cover exceptions on any thread of the domain, on the WPF
            // dispatcher and on Windows Forms message loops.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            this.Dispatcher.UnhandledException += Dispatcher_UnhandledException;
            System.Windows.Forms.Application.ThreadException += Application_ThreadException;
            string startupTimeDiff = "Static initialization took: " + (DateTime.Now - _startupTime).TotalMilliseconds + "ms";
            G.log(startupTimeDiff);

            //only allow one instance of our application   
            AbGui.WpfSingleInstance.Make(MUTEXNAME, this);
            string[] args = e.Args;

            //exit unless exactly two arguments are given
            if (args.Length != 2)
            {
                // Shutdown does not end this method, so the return is what keeps the window from
                // being shown.
                Application.Current.Shutdown();
                return;
            }

            // The first argument is compared case-sensitively with "encrypt" or "decrypt": the
            // arguments encrypt and "Index Files" set Encrypt to true and Path to Index Files,
            // while Encrypt or any other word shuts the app down.
            if (args[0].Equals("encrypt"))
            {
                Helper.EncryptionHelper.Encrypt = true;
            }
            else if (args[0].Equals("decrypt"))
            {
                Helper.EncryptionHelper.Encrypt = false;
            }
            else
            {
                Application.Current.Shutdown();
                return;
            }

            Helper.EncryptionHelper.Path = args[1];

            new View.MainWindow().Show();
        }

        private void Dispatcher_UnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // Marking the exception handled stops WPF from ending the app itself; C.ReportBug then
            // either ignores the exception or kills the process.
            e.Handled = true;
            Thread.Sleep(2000);
            C.ReportBug(e.Exception);
        }

        void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            C.ReportBug(e.Exception);
        }

        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            C.ReportBug((Exception)e.ExceptionObject);
        }

        /// <summary>
        /// Releases s_mutex only when it has been set; any exception from ReleaseMutex, such as
        /// when the calling thread does not own the mutex, is swallowed.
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
            catch (Exception)
            {
            }
        }

        private void Application_Exit(object sender, System.Windows.ExitEventArgs e)
        {
            this.ForceQuitNow();
        }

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
                //we need a new thread, because the current thread might have been closed.
                ThreadPool.QueueUserWorkItem(d =>
                {
                    Thread.Sleep(500);
                    // Kill ends the process even if foreground threads are still running; the
                    // half-second delay lets the exit handler return first.
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                });
            }
            catch
            {
            }
        }
    }
}
