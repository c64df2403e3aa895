using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;
using AbCommons.Helper;
using AbCommons.Models;
using AbLanguage;
using AbLanguage.Model;
using AbLog.Commons;

namespace AbDefault
{
    /// <summary>
    /// Base of the App class of each current program. It sets up what every part of the program
    /// reaches through the statics: the program's identity, its log file and its language. The
    /// texts of the language are also published as application resources (key = resource key),
    /// so XAML can use {DynamicResource Some.Key} and code TryFindResource; they follow a
    /// language switch, and the chosen language is remembered for the next start.
    /// </summary>
    public abstract class AbstractApplication : Application
    {
        private const string LanguageChoiceFileName = "Language.txt";

        private readonly ResourceDictionary _languageResources = new ResourceDictionary();
        private string _languageChoicePath;

        public static IAbLog Log { get; private set; }

        public static AppInformation AppInformation { get; private set; }

        public static Language Language { get; private set; }

        /// <summary>
        /// Called first in the program's OnStartup. The log goes to &lt;AppName&gt;.log in
        /// %LOCALAPPDATA%\Obrotia\&lt;AppName&gt;; the texts come from languageFile
        /// ({ "en": { key: text }, "de": { ... } }), in the language chosen at the last run.
        /// </summary>
        protected void InitializeApplication(AppInformation appInformation, string languageFile)
        {
            AppInformation = appInformation;
            var dataFolder = ApplicationPathHelper.GetApplicationLocalAppDataPath(appInformation);

            Log = new FileLog(Path.Combine(dataFolder, appInformation.AppName + ".log"));
            Log.Info($"{appInformation.AppName} {Assembly.GetEntryAssembly()?.GetName().Version} starts");
            DispatcherUnhandledException += OnDispatcherUnhandledException;
            AppDomain.CurrentDomain.UnhandledException += OnDomainUnhandledException;

            _languageChoicePath = Path.Combine(dataFolder, LanguageChoiceFileName);
            Language = new Language(languageFile, File.Exists(_languageChoicePath) ? File.ReadAllText(_languageChoicePath) : null);
            Resources.MergedDictionaries.Add(_languageResources);
            PublishTexts();
            Language.LanguageChanged += OnLanguageChanged;
        }

        private void OnLanguageChanged(LanguageMeta newLanguage)
        {
            ViewHelper.ExecuteOnGuiThread(PublishTexts);
            File.WriteAllText(_languageChoicePath, newLanguage.CultureName);
        }

        /// <summary>
        /// Replacing the values of a dictionary the application holds updates every
        /// DynamicResource that uses them.
        /// </summary>
        private void PublishTexts()
        {
            foreach (var text in Language.GetTranslations())
            {
                _languageResources[text.Key] = text.Value;
            }
        }

        /// <summary>
        /// Only records the error; whether the program goes on is left to WPF's default.
        /// </summary>
        private static void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            Log.Error("Unhandled exception on the GUI thread", e.Exception);
        }

        private static void OnDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Log.Error("Unhandled exception", e.ExceptionObject as Exception);
        }
    }
}
