/*
 * Code-behind for the radar view, which keeps the Google traces interval box from being left with
 * text that is not an integer.
 */
using System.Windows;
using System.Windows.Controls;
using GClean.Commons.Controls;
using GClean.ViewModel.ViewModels;
using MessageBox = System.Windows.MessageBox;

namespace GClean.View.Views
{
    public partial class GRadarView
    {
        public GRadarView()
        {
            InitializeComponent();
        }

        private void GoogleTracesIntervalTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!(sender is TextBox textBox))
            {
                return;
            }

            // If the text does not parse, for example "abc" or an empty box, it is reset to the
            // view model's current GoogleTracesInterval.
            if (!int.TryParse(textBox.Text, out int _))
            {
                textBox.Text = ((GCleanBaseViewModel)textBox.DataContext).GRadarViewModel.GoogleTracesInterval.ToString();
            }
        }
    }
}
