/*
 * Fills a details panel each time a setting raises SettingBase.ShowLongDescriptionEvent. It puts
 * in the icon, the title and long description looked up through GetEntry on AbSettings.G.Language,
 * and the default value shown on the toggle.
 */
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using AntiBrowserSpyLibrary.Setting;
using Container = GoogleClean.Controls.Container;

namespace GoogleClean.Controls.Tab.Settings
{
    public partial class SettingsGooglePicasa : UserControl
    {
        public SettingsGooglePicasa()
        {
            InitializeComponent();

            SettingBase.ShowLongDescriptionEvent += ShowLongDescriptionEvent;
        }

        private void ShowLongDescriptionEvent(string title, string description, BitmapImage icon, bool defaultValue)
        {
            // Whether an icon is passed picks the layout: a null icon shows Notice and collapses
            // DefaultSettingGrid, and a non-null icon does the reverse.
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
