/*
 * Builds the network-issue balloon in code: a gray-bordered box in the system tooltip colours, at
 * most 320 units wide, holding wrapping text in German or English.
 */
using AbSettings;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AbGui.NotifyIcon
{
    /// <summary>
    /// The balloon that says the internet could not be reached.
    /// </summary>
    public class NetworkIssuePopup : UserControl
    {
        public NetworkIssuePopup()
        {
            // The language is chosen once, by LanguageFactory.IsGerman, when the control is
            // created. A later language switch does not change an existing popup.
            Content = new Border
            {
                Background = SystemColors.InfoBrush,
                BorderBrush = Brushes.Gray,
                BorderThickness = new Thickness(1),
                Padding = new Thickness(12),
                MaxWidth = 320,
                Child = new TextBlock
                {
                    TextWrapping = TextWrapping.Wrap,
                    Foreground = SystemColors.InfoTextBrush,
                    Text = LanguageFactory.IsGerman()
                        ? "Es konnte keine Verbindung zum Internet hergestellt werden. Bitte prüfen Sie Ihre Internetverbindung."
                        : "No connection to the internet could be made. Please check your internet connection."
                }
            };
        }
    }
}
