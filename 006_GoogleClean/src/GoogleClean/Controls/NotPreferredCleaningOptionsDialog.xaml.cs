/*
 * A dialog that offers the setting tied to a browser cleaning type before cleaning proceeds.
 * CleaningType is mapped to a SettingType, and BrowserManager supplies the matching SettingBase.
 * Its translated title and description and its default, preferred and toggle command are copied
 * onto the XAML controls. Pressing OK runs the cleaning command passed in, if it can execute, and
 * then sets DialogResult. Loading and closing the dialog show and hide the main window's popup
 * overlay.
 */
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Setting;
using AntiBrowserSpyLibrary.Utils;
using GoogleClean.View;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace GoogleClean.Controls
{
    /// <summary>
    /// Interaction logic for NotPreferredCleaningOptionsDialog.xaml
    /// </summary>
    public partial class NotPreferredCleaningOptionsDialog : Window, INotifyPropertyChanged
    {
        public ICommand ProceedButton { get; set; }

        /// <summary>
        /// Recomputed on every read through GetSettingBase, so the constructor performs the same
        /// lookup each time it reads this property.
        /// </summary>
        public SettingBase SettingBase
        {
            get
            {
                return GetSettingBase();
            }
        }

        private readonly BrowserCleaningType CleaningType;

        private readonly ICommand CleaningCommand;

        public NotPreferredCleaningOptionsDialog(BrowserCleaningType cleaningType = default, ICommand command = null)
        {
            Owner = MainWindow.Instance;
            InitializeComponent();
            // CleaningType has to be assigned before SettingBase is first read below, because
            // GetSettingBase switches on it.
            CleaningType = cleaningType;
            CleaningCommand = command;
            ProceedButton = new RelayCommand(Proceed);
            // When no setting matches, the texts and toggle are left as the XAML defines them, and
            // okButton receives no command.
            if (SettingBase != null)
            {
                SettingTitle.Text = AbSettings.G.Language.GetEntry(SettingBase.Title);
                SettingDescription.Text = AbSettings.G.Language.GetEntry(SettingBase.Description);
                toggleButton.PreferredValue = SettingBase.DefaultValue;
                toggleButton.ClickCommand = SettingBase.SetPreferredValueCommand;
                toggleButton.Status = SettingBase.PreferredValue;
                okButton.Command = ProceedButton;
            }
        }

        /// <summary>
        /// Only COOKIES and INTERNETSITES are mapped. Any other type leaves the enum's default
        /// value, which makes the method return null without calling BrowserManager.
        /// </summary>
        private SettingBase GetSettingBase()
        {
            var type = default(SettingType);
            switch (CleaningType)
            {
                case BrowserCleaningType.COOKIES:
                    type = SettingType.GENERALBROWSER_DELETE_COOKIES;
                    break;
                case BrowserCleaningType.INTERNETSITES:
                    type = SettingType.INTERNET_FAVORITES_DELETE_CACHES;
                    break;
            }
            return type != default ? BrowserManager.GetSettingBaseByType(type) : null;
        }

        /// <summary>
        /// The command is executed with a null parameter and only when CanExecute(null) allows it.
        /// DialogResult is set to true in every case, which closes a window shown with ShowDialog.
        /// </summary>
        private void Proceed(object obj)
        {
            if (CleaningCommand != null && CleaningCommand.CanExecute(null))
            {
                CleaningCommand.Execute(null);
            }
            DialogResult = true;
        }

        #region - Window Events -

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            MainWindow.Instance.TogglePopupOverlay(false);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.Instance.TogglePopupOverlay(true);
        }
        #endregion

        #region - INotifyChanged -
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
