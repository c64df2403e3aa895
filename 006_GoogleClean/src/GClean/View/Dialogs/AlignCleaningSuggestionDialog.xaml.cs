using System;
using System.Windows;
using AbDefault;
using GClean.ViewModel.ViewModels;

namespace GClean.View.Dialogs
{
    /// <summary>
    /// Shown when a security suggestion was toggled and its paired cleaning option (saved logins,
    /// autofill) no longer agrees with it. Yes flips the cleaning option to match; No keeps it.
    /// </summary>
    public partial class AlignCleaningSuggestionDialog
    {
        private BaseCleaningViewModel _baseCleaning;
        private BaseSettingViewModel _baseSetting;

        /// <summary>
        /// The cleaning option that Yes flips. Set after construction, so its title is written
        /// here rather than bound.
        /// </summary>
        public BaseCleaningViewModel BaseCleaning
        {
            get => _baseCleaning;
            set
            {
                _baseCleaning = value;
                CleaningTitle.Text = AbstractApplication.Language.GetTranslation(value.Title);
            }
        }

        /// <summary>
        /// The security suggestion the user just toggled; only its title is shown.
        /// </summary>
        public BaseSettingViewModel BaseSetting
        {
            get => _baseSetting;
            set
            {
                _baseSetting = value;
                SettingTitle.Text = AbstractApplication.Language.GetTranslation(value.Title);
            }
        }

        public AlignCleaningSuggestionDialog()
        {
            InitializeComponent();
            // Turned off again in OnClosed; keep the two paired.
            App.GCleanBaseViewModel.MainWindowViewModel.ShowBlurEffect = true;
        }

        private void OnYesClick(object sender, RoutedEventArgs e)
        {
            BaseCleaning.ToggleSuggestion();
            Close();
        }

        private void OnNoClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        protected override void OnClosed(EventArgs e)
        {
            App.GCleanBaseViewModel.MainWindowViewModel.ShowBlurEffect = false;
            base.OnClosed(e);
        }
    }
}
