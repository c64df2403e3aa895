/*
 * A modal cookie manager window owned by the main window. Outside the designer it builds a
 * CookieManagerViewModel from the browser and cleaning type, records itself in the static Handle,
 * toggles the main window's popup overlay on load and again with false on close, and shows the
 * answer popup while the mouse is over the question element.
 */
using System.ComponentModel;
using System.Windows.Controls;
using AntiBrowserSpyLibrary;
using GoogleClean.View;
using GoogleClean.ViewModel;
using System.Windows;
using AntiBrowserSpyLibrary.Utils;

namespace GoogleClean.Controls
{
    /// <summary>
    /// Interaction logic for CookieManagerDialog.xaml
    /// </summary>
    public partial class CookieManagerDialog
    {
        public static CookieManagerDialog Handle { get; set; }

        public CookieManagerDialog(BrowserType browserType, BrowserCleaningType type = default(BrowserCleaningType))
        {
            Owner = MainWindow.Instance;
            InitializeComponent();

            if(!DesignerProperties.GetIsInDesignMode(this))
                DataContext = new CookieManagerViewModel(browserType, type);

            // Handle points at the most recently constructed dialog, and nothing in this class
            // clears it on close.
            Handle = this;
        }

        #region Events
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            MainWindow.Instance.TogglePopupOverlay(false);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.Instance.TogglePopupOverlay();
        }

        private void QuestionPopup_OnMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            AnswerPopup.Visibility = Visibility.Visible;
        }

        private void QuestionPopup_OnMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            AnswerPopup.Visibility = Visibility.Collapsed;
        }

        #endregion
    }
}
