/*
 * A warning window about Chrome preferences sync that toggles the main window's popup overlay
 * while it is open and, on closing, saves whether the warning should appear again.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using AbSettings;
using AntiBrowserSpyLibrary;
using GoogleClean.View;
using GoogleClean.ViewModel;

namespace GoogleClean.Controls
{
    /// <summary>
    /// Interaction logic for GoogleChromeSyncWarningDialog.xaml
    /// </summary>
    public partial class GoogleChromeSyncWarningDialog
    {
        public GoogleChromeSyncWarningDialog()
        {
            Owner = MainWindow.Instance;
            InitializeComponent();
        }

        #region Events
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            MainWindow.Instance.TogglePopupOverlay(false);
            // Stores the inverse of IgnoreChecked, so a ticked ignore box saves false under
            // ShowGoogleChromePreferencesSyncWarning. DataContext must be a
            // GoogleChromeSyncWarningDialogViewModel or the cast throws.
            G.Sk.SetEntry("ShowGoogleChromePreferencesSyncWarning", !((GoogleChromeSyncWarningDialogViewModel)DataContext).IgnoreChecked);

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.Instance.TogglePopupOverlay();
        }

        private void IgnoreCheckBox_OnClick(object sender, RoutedEventArgs e)
        {
            var isChecked = ((CheckBox)sender).IsChecked;
            // An indeterminate box leaves the previous IgnoreChecked value in place.
            if(isChecked != null)
                ((GoogleChromeSyncWarningDialogViewModel)DataContext).IgnoreChecked = (bool)isChecked;
        }

        #endregion
    }
}
