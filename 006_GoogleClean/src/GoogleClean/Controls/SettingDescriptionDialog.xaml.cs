/*
 * A window owned by the main window whose message and title are set by callers through
 * ChangeMessage and ChangeTitle. It shows the main window's popup overlay while loaded and hides
 * it when closed.
 */
using GoogleClean.View;
using System.Windows;

namespace GoogleClean.Controls
{
    /// <summary>
    /// Interaction logic for SettingDescriptionDialog.xaml
    /// </summary>
    public partial class SettingDescriptionDialog : Window
    {
        public SettingDescriptionDialog()
        {
            Owner = MainWindow.Instance;
            InitializeComponent();
        }

        public void ChangeMessage(string msg)
        {
            textContent.Text = msg;
        }

        public void ChangeTitle(string titleString)
        {
            // Goes through the Container's Title property, so the text lands in its TitleTextBlock
            // by way of TitleCallback.
            container.Title = titleString;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            MainWindow.Instance.TogglePopupOverlay(false);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.Instance.TogglePopupOverlay(true);
        }
    }
}
