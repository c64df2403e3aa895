using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using AbCommons.Commands;
using AbCommons.Extensions.System.Threading.Tasks;
using AbCommons.Helper;
using AbCommons.Helpers;
using AbCommons.Models;
using AbCommons.ViewModels;
using AbDefault.Model;
using AbLanguage;
using AbLanguage.Model;
using AbLog.Commons;
using AlbeLix.Helpers;

namespace AbDefault.ViewModel.ViewModels.Settings
{
    /// <summary>
    /// Base of a program's general settings page: saves the program's settings, offers the
    /// language choice, and collects what support needs (system facts, the log and further
    /// files the program names) into one zip file on the Desktop.
    /// </summary>
    public abstract class SettingsViewModelBase : BaseViewModel
    {
        private readonly AppInformation _appInformation;
        private readonly ApplicationSettings _settings;
        private readonly IAbLog _log;
        private readonly Language _language;
        private readonly string _userEmail;
        private volatile bool _isCollecting;

        protected SettingsViewModelBase(AppInformation appInformation, ApplicationSettings settings, IAbLog log, Language language, string userEmail)
        {
            _appInformation = appInformation;
            _settings = settings;
            _language = language;
            _log = log;
            _userEmail = userEmail;

            CollectSystemInformationCommand = new RelayCommand(CollectSystemInformation, _ => !_isCollecting);
            _language.LanguageChanged += newLanguage => InvokePropertyChanged(nameof(SelectedLanguage));
        }

        /// <summary>
        /// Further files the program wants in the support zip.
        /// </summary>
        public ICollection<string> AdditionalLogFiles { get; } = new List<string>();

        /// <summary>
        /// Writes the support zip on a worker thread. It cannot run again until that is done,
        /// and its CanExecuteChanged fires both when it starts and when it is done.
        /// </summary>
        public ICommand CollectSystemInformationCommand { get; }

        public IReadOnlyList<LanguageMeta> Languages => _language.Languages;

        public LanguageMeta SelectedLanguage
        {
            get => _language.CurrentLanguage;
            set
            {
                if (value != null)
                {
                    _language.SetLanguage(value.CultureName);
                }
            }
        }

        protected void SaveSettings()
        {
            if (!_settings.Save())
            {
                _log?.Warn($"The settings could not be saved to {_settings.FilePath}");
            }
        }

        private void CollectSystemInformation(object parameter)
        {
            if (_isCollecting)
            {
                return;
            }

            _isCollecting = true;
            CommandManager.InvalidateRequerySuggested();

            // Copied here, on the caller's thread, because the program may change the list while
            // the zip is written.
            var files = AdditionalLogFiles.ToList();

            Task.Run(() => WriteSupportZip(files)).LogExceptions(_log).ContinueWith(task =>
            {
                _isCollecting = false;
                if (!task.IsFaulted)
                {
                    ShowInExplorer(task.Result);
                }

                // The command manager of the GUI thread raises the change; from this worker
                // thread it would raise nothing.
                ViewHelper.ExecuteOnGuiThread(CommandManager.InvalidateRequerySuggested);
            });
        }

        /// <summary>
        /// Zips the log, the further files that exist and a text of the system facts onto the
        /// Desktop.
        /// </summary>
        private string WriteSupportZip(IEnumerable<string> additionalFiles)
        {
            var zipPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                $"{_appInformation.AppName}_SystemInformation_{DateTimeProvider.Now:yyyyMMdd_HHmmss}.zip");
            var files = additionalFiles.ToList();
            if (_log is FileLog fileLog)
            {
                files.Insert(0, fileLog.FilePath);
            }

            using (var archive = ZipFile.Open(zipPath, ZipArchiveMode.Create))
            {
                foreach (var file in files.Where(File.Exists))
                {
                    // Shared reading, because the log is still being written.
                    using (var source = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (var target = archive.CreateEntry(Path.GetFileName(file)).Open())
                    {
                        source.CopyTo(target);
                    }
                }

                using (var writer = new StreamWriter(archive.CreateEntry("SystemInformation.txt").Open(), Encoding.UTF8))
                {
                    writer.WriteLine($"Program: {_appInformation.AppName} ({_appInformation.Purpose}), version {Assembly.GetEntryAssembly()?.GetName().Version}");
                    writer.WriteLine($"Operating system: {RuntimeInformation.OSDescription} ({WindowsVersionHelper.Version})");
                    writer.WriteLine($".NET: {RuntimeInformation.FrameworkDescription}, {RuntimeInformation.ProcessArchitecture}");
                    writer.WriteLine($"Culture: {CultureInfo.CurrentUICulture.Name}, program language: {_language.CurrentLanguage.CultureName}");
                    writer.WriteLine($"Registered e-mail: {_userEmail}");
                }
            }

            _log?.Info($"System information written to {zipPath}");
            return zipPath;
        }

        /// <summary>
        /// Opens the folder with the new zip selected, so the user finds it to send it on.
        /// </summary>
        private void ShowInExplorer(string zipPath)
        {
            Process.Start("explorer.exe", $"/select,\"{zipPath}\"")?.Dispose();
        }
    }
}
