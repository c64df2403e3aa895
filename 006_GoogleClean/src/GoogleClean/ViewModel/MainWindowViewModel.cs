using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Input;
using AbFlexTrans;
using AbSettings;
using AntiBrowserSpyLibrary.Utils;
using GoogleClean.View;

namespace GoogleClean.ViewModel
{
    /// <summary>
    /// The main window: its language, the manual, minimising and closing.
    /// </summary>
    public class MainWindowViewModel : ViewModelBase
    {
        public MainWindowViewModel(GCleanBaseViewModel baseViewModel)
        {
            BaseViewModel = baseViewModel;
            CloseButton = new RelayCommand(o => MainWindow.Instance.Close());
            MinimizeButton = new RelayCommand(o => MainWindow.Instance.WindowState = WindowState.Minimized);
            ManualButton = new RelayCommand(o => AbGui.Helper.CreateProcess(ManualPath), o => File.Exists(ManualPath));
        }

        public GCleanBaseViewModel BaseViewModel { get; }

        public List<string> Languages => LanguageManager.Instance?.GetSupportedLanguages() ?? new List<string>();

        /// <summary>
        /// The culture name of the current language; choosing another one switches every text.
        /// </summary>
        public string SelectedLanguage
        {
            get { return G.Language?.LanguageCultureName; }
            set
            {
                LanguageManager.Instance.SetLanguage(value);
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsGerman));
            }
        }

        public bool IsGerman => C.L.IsGerman();

        public ICommand CloseButton { get; }

        public ICommand MinimizeButton { get; }

        /// <summary>
        /// Opens the manual of the current language, which lies beside the program.
        /// </summary>
        public ICommand ManualButton { get; }

        private static string ManualPath => Path.Combine(AppContext.BaseDirectory, C.L.GetManualName());
    }
}
