/*
 * Fills a detail panel for a setting: construction subscribes to
 * SettingBase.ShowLongDescriptionEvent, and the handler maps each raise's icon, language keys and
 * default value onto the panel's notice, icon, text and toggle elements.
 */
using System.Windows.Controls;
using AbSettings;
using AntiBrowserSpyLibrary.Setting;

namespace GoogleClean.Controls.Tab.Settings
{
    public partial class SettingsGoogleEarth : UserControl
    {
        public SettingsGoogleEarth()
        {
            InitializeComponent();
            SettingBase.ShowLongDescriptionEvent += ShowLongDescriptionEvent;
        }

        private void ShowLongDescriptionEvent(string title, string description, System.Windows.Media.Imaging.BitmapImage icon, bool defaultValue)
        {
            // With icon null, Notice becomes Visible and DefaultSettingGrid Collapsed; with any
            // icon set, it is the other way round.
            Notice.Visibility = icon == null ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            SettingIcon.Source = icon;
            SettingTitle.Text = G.Language.GetEntry(title);
            LongDescription.Text = G.Language.GetEntry(description);
            DefaultSettingGrid.Visibility = icon == null ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;

            DefaultSettingToggleButton.PreferredValue = defaultValue;
            DefaultSettingToggleButton.Status = defaultValue;
        }
    }
}
