/*
 * Updates a details panel whenever SettingBase.ShowLongDescriptionEvent fires. It sets the icon,
 * the title and long description passed through GetEntry on AbSettings.G.Language, and the default
 * value on the toggle.
 */
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using AntiBrowserSpyLibrary.Setting;
using Container = GoogleClean.Controls.Container;

namespace GoogleClean.Controls.Tab.Settings
{
    public partial class SettingsGoogleUpdater : UserControl
    {
        public SettingsGoogleUpdater()
        {
            InitializeComponent();

            SettingBase.ShowLongDescriptionEvent += ShowLongDescriptionEvent;
        }

        private void ShowLongDescriptionEvent(string title, string description, BitmapImage icon, bool defaultValue)
        {
            // Example: with icon null, Notice is Visible and DefaultSettingGrid is Collapsed; with
            // an icon, Notice collapses and the grid with the default-value toggle shows.
            Notice.Visibility = icon != null ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
            SettingIcon.Source = icon;
            SettingTitle.Text = AbSettings.G.Language.GetEntry(title);
            LongDescription.Text = AbSettings.G.Language.GetEntry(description);
            DefaultSettingGrid.Visibility = icon != null ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            DefaultSettingToggleButton.PreferredValue = defaultValue;
            DefaultSettingToggleButton.Status = defaultValue;
        }
    }
}
