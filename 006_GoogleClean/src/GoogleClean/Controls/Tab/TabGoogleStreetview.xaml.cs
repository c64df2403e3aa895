/*
 * Drives a paged form in the street view tab. Each group of text fields unlocks its page's Next
 * button once every field in the group has had focus, and ValidateMapInput turns the address
 * fields into a map address. ShowFormTab keeps a browser overlay for the map that exists only
 * while form page 1 shows, and leaving the street view main tab drops it and resets the inner
 * pages to 0.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using GoogleClean.View;
using GoogleClean.View.Menu;
using System.Windows.Data;

namespace GoogleClean.Controls.Tab
{
    public partial class TabGoogleStreetview : UserControl
    {
        /// <summary>
        /// Set before InitializeComponent, to the newest constructed control.
        /// </summary>
        public static TabGoogleStreetview Instance;

        /// <summary>
        /// One flag per input field, raised on that field's first focus; nothing in this control
        /// lowers them, so an enabled Next button stays enabled here.
        /// </summary>
        public bool PrenameClicked, NameClicked, EmailClicked, StreetClicked, StreetNoClicked, PlzClicked, CityClicked, RoofClicked, StockClicked, FacadeClicked;
        /// <summary>
        /// Built by ValidateMapInput, or null when an address field fails validation; ShowFormTab
        /// navigates to it when returning from page 2 to page 1.
        /// </summary>
        public string UrlForMap;
        /// <summary>
        /// Template whose two placeholders ValidateMapInput fills with escaped street and city
        /// text.
        /// </summary>
        private const string MapUrl = "https://api.map-service.example/api/map/map2.php?street=[[STREET]]&city=[[CITY]]";
        /// <summary>
        /// Non-null only after ShowFormTab(1); another form page, or leaving the street view main
        /// tab, sets it back to null.
        /// </summary>
        public WebBrowserOverlay WebBrowserOverlay;

        public TabGoogleStreetview()
        {
            Instance = this;
            InitializeComponent();
            // Reads MainWindow.Instance.MainTabControl, so the main window must exist before this
            // control is built.
            MainWindow.Instance.MainTabControl.SelectionChanged += MainTabControlOnSelectionChanged;
        }

        void MainTabControlOnSelectionChanged(object sender, SelectionChangedEventArgs selectionChangedEventArgs)
        {
            //not the correct tab?
            TabControl tab = selectionChangedEventArgs.Source as TabControl;
            // SelectionChanged bubbles up from nested selectors, so only the main tab control's own
            // events count. Leaving the street view tab drops the map overlay and returns to the
            // first page.
            if (tab != null && tab == sender && ((tab.SelectedItem as TabItem)?.Name != "TabStreetView"))
            {
                WebBrowserOverlay = null;
                ShowTab(0);
            }
        }

        /// <summary>
        /// Switches the inner TabControl, not FormTabControl, which ShowFormTab handles.
        /// </summary>
        public void ShowTab(int pos)
        {
            TabControl.SelectedIndex = pos;
        }

        public void ShowFormTab(int pos)
        {
            // Read before the index changes: true only for a move from page 2 back to page 1.
            bool goingBack = (FormTabControl.SelectedIndex == 2) && (pos == 1);

            FormTabControl.SelectedIndex = pos;

            if (pos == 1)
            {
                // A fresh overlay is made on every visit to page 1, opened at the bare map
                // address.
                WebBrowserOverlay = new WebBrowserOverlay(WebBrowserPlacementTarget, "https://api.map-service.example/api/map/map2.php");
                WebBrowserOverlay.Timer.Start();
                // Deferred to Loaded priority so the new page is laid out before the overlay reads
                // its size and position.
                Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() =>
                {
                    WebBrowserOverlay.OnSizeLocationChanged();
                }));

                // Returning from page 2 reloads the address already built from the form instead of
                // the bare one.
                if (goingBack)
                {
                    WebBrowserOverlay.WebBrowser.Navigate(UrlForMap);
                }
            }
            else if (WebBrowserOverlay != null)
            {
                WebBrowserOverlay.Timer.Stop();
                WebBrowserOverlay = null;
            }
        }

        private void QuestionPopup1_OnMouseEnter(object sender, MouseEventArgs e)
        {
            AnswerPopup1.Visibility = Visibility.Visible;
        }

        private void QuestionPopup1_OnMouseLeave(object sender, MouseEventArgs e)
        {
            AnswerPopup1.Visibility = Visibility.Collapsed;
        }

        private void QuestionPopup2_OnMouseEnter(object sender, MouseEventArgs e)
        {
            AnswerPopup2.Visibility = Visibility.Visible;
            // Hides the browser overlay while the help popup shows. WebBrowserOverlay is null off
            // the map step, and there is then nothing to hide.
            if (WebBrowserOverlay != null)
                WebBrowserOverlay.Visibility = Visibility.Collapsed;
        }

        private void QuestionPopup2_OnMouseLeave(object sender, MouseEventArgs e)
        {
            AnswerPopup2.Visibility = Visibility.Collapsed;
            if (WebBrowserOverlay != null)
                WebBrowserOverlay.Visibility = Visibility.Visible;
        }

        private void QuestionPopup3_OnMouseEnter(object sender, MouseEventArgs e)
        {
            AnswerPopup3.Visibility = Visibility.Visible;
        }

        private void QuestionPopup3_OnMouseLeave(object sender, MouseEventArgs e)
        {
            AnswerPopup3.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Pushes the current text to the bound source on focus so its validation runs even if
        /// nothing is typed. NextSecond enables once prename, name and email have each had focus,
        /// in any order: prename then name leaves it disabled until email is focused. The cast
        /// throws InvalidCastException if the sender is not a WatermarkTextBox.
        /// </summary>
        private void tb_email_GotFocus(object sender, RoutedEventArgs e)
        {
            EmailClicked = true;
            BindingExpression be = ((Xceed.Wpf.Toolkit.WatermarkTextBox)sender).GetBindingExpression(TextBox.TextProperty);
            if (be != null)
                be.UpdateSource();

            if (PrenameClicked && NameClicked)
                NextSecond.IsEnabled = true;
        }

        /// <summary>
        /// Same pattern as tb_email_GotFocus for the name field.
        /// </summary>
        private void tb_name_GotFocus(object sender, RoutedEventArgs e)
        {
            NameClicked = true;
            BindingExpression be = ((Xceed.Wpf.Toolkit.WatermarkTextBox)sender).GetBindingExpression(TextBox.TextProperty);
            if (be != null)
                be.UpdateSource();

            if (PrenameClicked && EmailClicked)
                NextSecond.IsEnabled = true;
        }

        private void tb_prename_GotFocus(object sender, RoutedEventArgs e)
        {
            PrenameClicked = true;
            BindingExpression be = ((Xceed.Wpf.Toolkit.WatermarkTextBox)sender).GetBindingExpression(TextBox.TextProperty);
            if (be != null)
                be.UpdateSource();

            if (NameClicked && EmailClicked)
                NextSecond.IsEnabled = true;
        }

        /// <summary>
        /// Same pattern for the address group: NextThird needs street, street number, TbPlz and
        /// city each focused once.
        /// </summary>
        private void tb_street_GotFocus(object sender, RoutedEventArgs e)
        {
            StreetClicked = true;
            BindingExpression be = ((Xceed.Wpf.Toolkit.WatermarkTextBox)sender).GetBindingExpression(TextBox.TextProperty);
            if (be != null)
                be.UpdateSource();

            if (StreetNoClicked && PlzClicked && CityClicked)
                NextThird.IsEnabled = true;
        }

        private void tb_streetno_GotFocus(object sender, RoutedEventArgs e)
        {
            StreetNoClicked = true;
            BindingExpression be = ((Xceed.Wpf.Toolkit.WatermarkTextBox)sender).GetBindingExpression(TextBox.TextProperty);
            if (be != null)
                be.UpdateSource();

            if (StreetClicked && PlzClicked && CityClicked)
                NextThird.IsEnabled = true;
        }

        private void tb_plz_GotFocus(object sender, RoutedEventArgs e)
        {
            PlzClicked = true;
            BindingExpression be = ((Xceed.Wpf.Toolkit.WatermarkTextBox)sender).GetBindingExpression(TextBox.TextProperty);
            if (be != null)
                be.UpdateSource();

            if (StreetNoClicked && StreetClicked && CityClicked)
                NextThird.IsEnabled = true;
        }

        private void tb_city_GotFocus(object sender, RoutedEventArgs e)
        {
            CityClicked = true;
            BindingExpression be = ((Xceed.Wpf.Toolkit.WatermarkTextBox)sender).GetBindingExpression(TextBox.TextProperty);
            if (be != null)
                be.UpdateSource();

            if (StreetNoClicked && PlzClicked && StreetClicked)
                NextThird.IsEnabled = true;
        }

        /// <summary>
        /// Same pattern for the last group: NextFourth needs roof, stock and facade each focused
        /// once.
        /// </summary>
        private void tb_roof_GotFocus(object sender, RoutedEventArgs e)
        {
            RoofClicked = true;
            BindingExpression be = ((Xceed.Wpf.Toolkit.WatermarkTextBox)sender).GetBindingExpression(TextBox.TextProperty);
            if (be != null)
                be.UpdateSource();

            if (StockClicked && FacadeClicked)
                NextFourth.IsEnabled = true;
        }

        private void tb_stock_GotFocus(object sender, RoutedEventArgs e)
        {
            StockClicked = true;
            BindingExpression be = ((Xceed.Wpf.Toolkit.WatermarkTextBox)sender).GetBindingExpression(TextBox.TextProperty);
            if (be != null)
                be.UpdateSource();

            if (RoofClicked && FacadeClicked)
                NextFourth.IsEnabled = true;
        }

        private void tb_facade_GotFocus(object sender, RoutedEventArgs e)
        {
            FacadeClicked = true;
            BindingExpression be = ((Xceed.Wpf.Toolkit.WatermarkTextBox)sender).GetBindingExpression(TextBox.TextProperty);
            if (be != null)
                be.UpdateSource();

            if (RoofClicked && StockClicked)
                NextFourth.IsEnabled = true;
        }

        /// <summary>
        /// Example: "Main St", "5", "12345", "Town" give street "Main St 5" and city "12345 Town",
        /// which Uri.EscapeDataString turns into "Main%20St%205" and "12345%20Town". Trim strips
        /// only outer spaces.
        /// </summary>
        private void ValidateMapInput(object sender, RoutedEventArgs e)
        {
            //Only update the url if all values are valid
            if (!Validation.GetHasError(TbStreet) && !Validation.GetHasError(TbStreetNo)
                && !Validation.GetHasError(TbPlz) && !Validation.GetHasError(TbCity))
            {
                string street = (TbStreet.Text.Trim() + " " + TbStreetNo.Text.Trim());
                string city = (TbPlz.Text.Trim() + " " + TbCity.Text.Trim());
                // Starts from the template each time so earlier replacements never carry over.
                UrlForMap = MapUrl;
                UrlForMap = UrlForMap.Replace("[[STREET]]", Uri.EscapeDataString(street));
                UrlForMap = UrlForMap.Replace("[[CITY]]", Uri.EscapeDataString(city));
            }
            else
            {
                // Any validation error clears the address instead of keeping one from earlier
                // input.
                UrlForMap = null;
            }
        }
    }
}
