/*
 * Starts the WPF app and routes it to one of four windows. First the static constructor copies
 * this project's string setting defaults into the shared AbSettings store. Then
 * Application_Startup sends all three unhandled-exception sources to C.ReportBug, passes MUTEXNAME
 * to WpfSingleInstance.Make and reads the command-line switches. The "gc" switch picks the
 * GoogleClean design, and "nogui" cleans index files at once and shows only a notify window. On
 * exit, ForceQuitNow releases the mutex, disposes C.N and kills the process half a second later.
 */
using System;
using System.Configuration;
using System.Reflection;
using System.Threading;
using AbGui;
using AbSettings;
using AntiBrowserSpyLibrary.IndexDatFileDeleter;
using AntiBrowserSpyLibrary.Utils;
using IndexDatFileDeleter.View;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using AbBugReporter;
using Application = System.Windows.Application;

namespace IndexDatFileDeleter
{
    public partial class App : Application
    {
        /// <summary>
        /// Set with the static fields, before the static constructor body runs, so the startup log
        /// line also counts the time spent copying settings.
        /// </summary>
        public static DateTime StartupTime = DateTime.Now;

        private static Mutex sMutex;
        public enum Design
        {
            GoogleClean,
            AntiBrowserSpy
        }

        /// <summary>
        /// AntiBrowserSpy unless the "gc" argument changes it; the view models read it to decide
        /// which window type to cast their Model to.
        /// </summary>
        public static Design AppDesign = Design.AntiBrowserSpy;
        public static App Instance { get; private set; }

        private static string MUTEXNAME
        {
            get { return "Obrotia.IndexDatFileDeleter"; }
        }

        // initialize this application (load properties from PropertyBag to AbSettings)
        static App()
        {
            //prevents the issue that dll values aren't set
            try
            {
                // Each string setting whose name matches a property on AbSettings' Settings has
                // its default written there by reflection. Any other string setting goes into
                // G.S_OtherSettings under its own name, and non-string settings are skipped.
                foreach (SettingsProperty p in IndexDatFileDeleter.Properties.Settings.Default.Properties)
                {
                    if (p.PropertyType != typeof(string)) continue; // we only want strings

                    Type t = typeof(AbSettings.Properties.Settings);
                    if (t.GetProperty(p.Name) != null)
                    {
                        t.GetProperty(p.Name).SetValue(AbSettings.Properties.Settings.Default, p.DefaultValue, null);
                    }
                    else
                    {
                        G.S_OtherSettings.Add(p.Name, p.DefaultValue as string);
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                // Only a NullReferenceException is caught; it is logged and startup goes on
                // without the remaining copied values.
                G.log("Something is WRONG. Do you have the project AbCore.AbSettings referenced in your project?");
                G.log(ex.Message);
                G.log(ex.StackTrace);
            }
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            Instance = this;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            Dispatcher.UnhandledException += Dispatcher_UnhandledException;
            System.Windows.Forms.Application.ThreadException += Application_ThreadException;
            // The cast truncates, so 412.7 ms since StartupTime is logged as 412ms.
            G.log("Static initialization took: " + (int)(DateTime.Now - StartupTime).TotalMilliseconds + "ms");
            WpfSingleInstance.Make(MUTEXNAME, this); //that actually means if we have a second instance, shut that one down!
            bool startWithGui = true;

            // Switches are matched case-sensitively and in any order, and unknown ones are
            // ignored. For example, "nogui gc" gives GoogleClean with no main window, so it cleans
            // first and then shows NotifyWindowGC.
            foreach (var arg in e.Args)
            {
                if (arg.Equals("gc"))
                {
                    AppDesign = Design.GoogleClean;
                }
                else if (arg.Equals("nogui"))
                {
                    startWithGui = false;
                }
            }

            switch (AppDesign)
            {
                case Design.GoogleClean:
                    if (startWithGui)
                    {
                        new MainWindowGC().Show();
                    }
                    else
                    {
                        FileCleaner.CleanIndexFiles(Settings.SkIndexDatFileDeleter);
                        new NotifyWindowGC().Show();
                    }
                    break;
                case Design.AntiBrowserSpy:
                    if (startWithGui)
                    {
                        new MainWindow().Show();
                    }
                    else
                    {
                        FileCleaner.CleanIndexFiles(Settings.SkIndexDatFileDeleter);
                        new NotifyWindow().Show();
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void Dispatcher_UnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Marking the exception handled keeps WPF from ending the app over it; the two-second
            // sleep blocks the UI thread before the report is sent.
            e.Handled = true;
            Thread.Sleep(2000);
            C.ReportBug(e.Exception);
        }

        private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            C.ReportBug(e.Exception);
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            C.ReportBug((Exception)e.ExceptionObject);
        }

        internal static void ReleaseMyMutex()
        {
            // Mutex.ReleaseMutex throws when the calling thread does not own the mutex; that
            // error, and any other, is swallowed so exit can go on.
            try
            {
                if (sMutex != null)
                    sMutex.ReleaseMutex();
            }
            catch (Exception) { }
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {
            ForceQuitNow();
        }

        private void ForceQuitNow()
        {
            ReleaseMyMutex();
            G.log("Exit");
            //thats a dirty trick to work around the wpfDragndrop issue
            //when the program shuts down it crashes unless the mouselistener gets disposed
            try
            {
                if (C.N != null)
                {
                    C.N.Visibility = Visibility.Collapsed;
                    C.N.Dispose();
                }

                // The kill runs on a pool thread 500 ms later, so normal WPF shutdown gets that
                // long first and the process ends either way.
                ThreadPool.QueueUserWorkItem(state =>
                {
                    Thread.Sleep(500);
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                });
            }
            catch
            {
            }
        }

    }
}
