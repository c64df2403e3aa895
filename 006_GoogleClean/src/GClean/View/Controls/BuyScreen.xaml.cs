/*
 * A purchase prompt whose texts, price and offer link come from dependency properties set by the
 * hosting window. Three computed texts (Paragraph1Part1Text, Paragraph1Part3Text, Buy2Text) are
 * built from resource strings with string.Format and have no stored value. They are re-announced
 * through PropertyChanged whenever the attached Language raises LanguageChanged or Price or
 * AppInformation change, so bindings read them again. Both buttons end in the OnClose event; the
 * yes button first opens the explicit WebsiteUrl or an offer URL. When SizeToContent is set,
 * header size changes measure the title and subtitle unwrapped and set Width so they fit beside
 * the image.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using AbCommons;
using AbCommons.Helper;
using AbCommons.Models;
using AbDefault.Helper;
using AbLanguage;
using AbLanguage.Model;
using GClean.Helper;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;

namespace GClean.View.Controls
{
    /// <summary>
    /// Interaction logic for BuyScreen.xaml
    /// </summary>
    public partial class BuyScreen : INotifyPropertyChanged
    {
        /// <summary>
        /// Only read by Header_OnSizeChanged; while false (the default) the header resize handler
        /// does nothing.
        /// </summary>
        public static readonly DependencyProperty SizeToContentProperty =
            DependencyProperty.Register("SizeToContent", typeof(bool),
                typeof(BuyScreen));

        /// <summary>
        /// Chooses which subtitle is measured in Header_OnSizeChanged and, when WebsiteUrl is
        /// empty, whether OnYesClick opens the TrialEnded or the SpecialOffer URL.
        /// </summary>
        public static readonly DependencyProperty FirstTimeDiscountProperty =
            DependencyProperty.Register("FirstTimeDiscount", typeof(bool),
                typeof(BuyScreen));

        /// <summary>
        /// Defaults to 0, and any change calls OnTextSourceChanged so the price texts are rebuilt;
        /// at 0 or below Paragraph1Part3Text is null and Buy2Text uses its fallback resource.
        /// </summary>
        public static readonly DependencyProperty PriceProperty =
            DependencyProperty.Register("Price", typeof(double),
                typeof(BuyScreen), new PropertyMetadata(0d, OnTextSourceChanged));

        /// <summary>
        /// Defaults to null, and any change refreshes the texts; Paragraph1Part1Text needs it
        /// non-null with a non-empty AppName, and OnYesClick passes it to GetOfferUrl.
        /// </summary>
        public static readonly DependencyProperty AppInformationProperty =
            DependencyProperty.Register("AppInformation", typeof(AppInformation),
                typeof(BuyScreen), new PropertyMetadata(null, OnTextSourceChanged));

        /// <summary>
        /// When non-empty, OnYesClick opens this address and skips the offer URLs entirely.
        /// </summary>
        public static readonly DependencyProperty WebsiteUrlProperty =
            DependencyProperty.Register("WebsiteUrl", typeof(string),
                typeof(BuyScreen));

        /// <summary>
        /// Feature1 to Feature5 have no change callback; their values reach the view only through
        /// XAML bindings.
        /// </summary>
        public static readonly DependencyProperty Feature1Property =
            DependencyProperty.Register("Feature1", typeof(string),
                typeof(BuyScreen));

        public static readonly DependencyProperty Feature2Property =
            DependencyProperty.Register("Feature2", typeof(string),
                typeof(BuyScreen));

        public static readonly DependencyProperty Feature3Property =
            DependencyProperty.Register("Feature3", typeof(string),
                typeof(BuyScreen));

        public static readonly DependencyProperty Feature4Property =
            DependencyProperty.Register("Feature4", typeof(string),
                typeof(BuyScreen));

        public static readonly DependencyProperty Feature5Property =
            DependencyProperty.Register("Feature5", typeof(string),
                typeof(BuyScreen));

        /// <summary>
        /// Registered without metadata, so these three visibilities default to Visibility.Visible
        /// until the host sets them.
        /// </summary>
        public static readonly DependencyProperty SupportFeatureVisibilityProperty =
            DependencyProperty.Register("SupportFeatureVisibility", typeof(Visibility),
                typeof(BuyScreen));

        public static readonly DependencyProperty UpdateFeatureVisibilityProperty =
            DependencyProperty.Register("UpdateFeatureVisibility", typeof(Visibility),
                typeof(BuyScreen));

        public static readonly DependencyProperty NoLimitFeatureVisibilityProperty =
            DependencyProperty.Register("NoLimitFeatureVisibility", typeof(Visibility),
                typeof(BuyScreen));
        

        /// <summary>
        /// Raised by Close from both buttons, after any URL has been opened.
        /// </summary>
        public event EventHandler OnClose;


        /// <summary>
        /// Kept so the setter can detach the handler from the previous instance when it is
        /// replaced.
        /// </summary>
        private Language _language;

        public BuyScreen()
        {
            InitializeComponent();
            ((FrameworkElement)this.Content).DataContext = this;
        }

        /// <summary>
        /// The parameter is never read, which is why OnTextSourceChanged can pass null.
        /// </summary>
        private void Instance_LanguageChanged(LanguageMeta newLanguage)
        {
            // Raising these three names makes bindings call the getters again, which repeat the
            // resource lookup and formatting under the current language.
            OnPropertyChanged("Paragraph1Part1Text");
            OnPropertyChanged("Paragraph1Part3Text");
            OnPropertyChanged("Buy2Text");
        }

        /// <summary>
        /// The window's bindings set Price and AppInformation after the texts were first read, so
        /// the texts are read again.
        /// </summary>
        private static void OnTextSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((BuyScreen)d).Instance_LanguageChanged(null);
        }

        public Language Language
        {
            get { return _language; }
            // Assigning does not itself refresh the texts; they update on the next LanguageChanged
            // or Price/AppInformation change.
            set
            {
                //Delete Event of old Objekt
                if (null != _language)
                {
                    // Detaching first means a replaced Language no longer refreshes this control;
                    // reassigning the same instance leaves one subscription.
                    _language.LanguageChanged -= Instance_LanguageChanged;
                }
                //Set Objekt
                _language = value;
                //Add Event of new Objekt
                if (null != _language)
                {
                    _language.LanguageChanged += Instance_LanguageChanged;
                }
            }
        }

        public string Discount
        {
            // Computed on every read for the TrialEnded dialog and never announced through
            // PropertyChanged.
            get { return DiscountAndUrlHelper.GetDiscountPercentage(DiscountAndUrlHelper.Dialog.TrialEnded); }
        }

        public string Paragraph1Part1Text
        {
            get
            {
                // TryFindResource returns null when the key is missing, and the as-cast yields
                // null for a non-string resource.
                var cacheResourceValue = this.TryFindResource("GClean.BuyScreen.Paragraph1Part1") as string;
                // Example: template "Get {0}" with AppName "Cleaner" and Year 0 gives "Get
                // Cleaner"; a positive Year appends a space and the year to the name.
                if (string.IsNullOrEmpty(cacheResourceValue) == false && AppInformation != null && string.IsNullOrEmpty(AppInformation.AppName) == false)
                {
                    string name = AppInformation.AppName;
                    if (AppInformation.Year > 0)
                    {
                        name = AppInformation.AppName + " " + AppInformation.Year;
                    }

                    cacheResourceValue = string.Format(cacheResourceValue, name);
                    return cacheResourceValue;
                }

                // Used when the template is missing or AppInformation is null or has no name; the
                // result may itself be null.
                cacheResourceValue = this.TryFindResource("GClean.BuyScreen.Paragraph1Part1Fallback") as string;
                return cacheResourceValue;
            }
        }

        public string Paragraph1Part3Text
        {
            get
            {
                var cacheResourceValue = this.TryFindResource("GClean.BuyScreen.Paragraph1Part3") as string;
                if (string.IsNullOrEmpty(cacheResourceValue) == false && Price > 0)
                {
                    // The TrialEnded offer price is used here, while Buy2Text uses the
                    // SpecialOffer price, so both texts can show different amounts for one Price.
                    double newPrice = DiscountAndUrlHelper.GetOfferPrice(DiscountAndUrlHelper.Dialog.TrialEnded, Price);
                    // Formatted as currency in the de-DE culture regardless of the user's culture,
                    // so 19.99 is shown as "19,99 €".
                    cacheResourceValue = string.Format(cacheResourceValue, newPrice.ToString("C", new CultureInfo("de-DE")));

                    return cacheResourceValue;
                }

                // Null when the template is missing or Price is not positive, so the bound element
                // shows nothing.
                return null;
            }
        }

        public string Buy2Text
        {
            get
            {
                var cacheResourceValue = this.TryFindResource("GClean.BuyScreen.Buy2") as string;
                if (string.IsNullOrEmpty(cacheResourceValue) == false)
                {
                    if (Price > 0)
                    {
                        double newPrice = DiscountAndUrlHelper.GetOfferPrice(DiscountAndUrlHelper.Dialog.SpecialOffer, Price);
                        cacheResourceValue = string.Format(cacheResourceValue, newPrice.ToString("C", new CultureInfo("de-DE")));
                        return cacheResourceValue;
                    }

                    // The fallback is only looked up when the Buy2 template exists; a missing Buy2
                    // key yields null even if the fallback exists.
                    var cacheResourceValue2 = this.TryFindResource("GClean.BuyScreen.Buy2Fallback") as string;
                    if (string.IsNullOrEmpty(cacheResourceValue2) == false)
                    {
                        return cacheResourceValue2;
                    }
                }

                return null;
            }
        }

        public bool SizeToContent
        {
            get => (bool)GetValue(SizeToContentProperty);
            set => SetValue(SizeToContentProperty, value);
        }

        public bool FirstTimeDiscount
        {
            get => (bool)GetValue(FirstTimeDiscountProperty);
            set => SetValue(FirstTimeDiscountProperty, value);
        }

        public double Price
        {
            get => (double)GetValue(PriceProperty);
            set => SetValue(PriceProperty, value);
        }

        public AppInformation AppInformation
        {
            get => (AppInformation)GetValue(AppInformationProperty);
            set => SetValue(AppInformationProperty, value);
        }

        public string WebsiteUrl
        {
            get => (string)GetValue(WebsiteUrlProperty);
            set => SetValue(WebsiteUrlProperty, value);
        }

        public string Feature1
        {
            get => (string)GetValue(Feature1Property);
            set => SetValue(Feature1Property, value);
        }

        public string Feature2
        {
            get => (string)GetValue(Feature2Property);
            set => SetValue(Feature2Property, value);
        }

        public string Feature3
        {
            get => (string)GetValue(Feature3Property);
            set => SetValue(Feature3Property, value);
        }

        public string Feature4
        {
            get => (string)GetValue(Feature4Property);
            set => SetValue(Feature4Property, value);
        }

        public string Feature5
        {
            get => (string)GetValue(Feature5Property);
            set => SetValue(Feature5Property, value);
        }
        
        public Visibility SupportFeatureVisibility
        {
            get => (Visibility)GetValue(SupportFeatureVisibilityProperty);
            set => SetValue(SupportFeatureVisibilityProperty, value);
        }

        public Visibility UpdateFeatureVisibility
        {
            get => (Visibility)GetValue(UpdateFeatureVisibilityProperty);
            set => SetValue(UpdateFeatureVisibilityProperty, value);
        }

        public Visibility NoLimitFeatureVisibility
        {
            get => (Visibility)GetValue(NoLimitFeatureVisibilityProperty);
            set => SetValue(NoLimitFeatureVisibilityProperty, value);
        }

        private void Close()
        {
            OnClose?.Invoke(this, new EventArgs());
        }

        private void OnYesClick(object sender, RoutedEventArgs e)
        {
            // An explicit WebsiteUrl takes priority over both offer URLs.
            if (string.IsNullOrEmpty(WebsiteUrl) == false)
            {
                InternetHelper.OpenUrl(WebsiteUrl);
            }
            else
            {
                if (FirstTimeDiscount)
                {
                    var url = DiscountAndUrlHelper.GetOfferUrl(AppInformation, DiscountAndUrlHelper.Dialog.TrialEnded);
                    // An empty offer URL opens nothing, but the control still closes below.
                    if (string.IsNullOrEmpty(url) == false)
                    {
                        InternetHelper.OpenUrl(url);
                    }
                }
                else
                {
                    var url = DiscountAndUrlHelper.GetOfferUrl(AppInformation, DiscountAndUrlHelper.Dialog.SpecialOffer);
                    if (string.IsNullOrEmpty(url) == false)
                    {
                        InternetHelper.OpenUrl(url);
                    }
                }
            }

            // Runs whatever the branch above did, so the yes button always raises OnClose.
            Close();
        }

        private void OnNoClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void Header_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Widens or narrows the control so the unwrapped title or subtitle fits on one line
            // beside ComputerImage, capped by the border's MaxWidth.
            if (SizeToContent)
            {
                // MaxWidth defaults to positive infinity; in that case, or when NaN or not
                // positive, no cap is applied and widthOfText stays NaN.
                double widthOfBorder = TrialScreenBorder.MaxWidth;
                double widthOfText = double.NaN;
                TextBlock selectedSubtitle = SubtitleWithoutDiscount;
                if (FirstTimeDiscount)
                {
                    selectedSubtitle = SubtitleWithDiscount;
                }

                TextWrapping oldTitleTextWrapping = Title.TextWrapping;
                TextWrapping oldSubtitleTextWrapping = selectedSubtitle.TextWrapping;

                // Wrapping is turned off and the blocks are measured with infinite space so
                // DesiredSize holds their single-line width; the old wrapping is restored right
                // after measuring.
                Title.TextWrapping = TextWrapping.NoWrap;
                selectedSubtitle.TextWrapping = TextWrapping.NoWrap;

                Title.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                selectedSubtitle.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                

                if (double.IsPositiveInfinity(widthOfBorder) == false && double.IsNaN(widthOfBorder) == false && widthOfBorder > 0)
                {
                    MaxWidth = widthOfBorder;
                    // Room left for text is the cap minus the image's rendered width and its
                    // horizontal margins.
                    widthOfText = widthOfBorder - ComputerImage.ActualWidth - ComputerImage.Margin.Left - ComputerImage.Margin.Right;
                }

                double titleWidthDesired = Title.DesiredSize.Width + Title.Margin.Left + Title.Margin.Right;
                double subtitleWidthDesired = selectedSubtitle.DesiredSize.Width + selectedSubtitle.Margin.Left + selectedSubtitle.Margin.Right;


                Title.TextWrapping = oldTitleTextWrapping;
                selectedSubtitle.TextWrapping = oldSubtitleTextWrapping;
                

                // Width is only changed when there is no cap or both lines fit in the room left;
                // otherwise Width stays as it is and the text wraps.
                if (double.IsNaN(widthOfText) || (double.IsNaN(widthOfText) == false && titleWidthDesired < widthOfText && subtitleWidthDesired < widthOfText))
                {
                    // The wider of title and subtitle decides; for example subtitle 250 against
                    // title 200, with subtitle margins 5 and 5 and an image of 100 with margins 10
                    // and 10, gives 250 + 10 + 120 = 380.
                    double minWidth = titleWidthDesired + Title.Margin.Left + Title.Margin.Right + ComputerImage.ActualWidth + ComputerImage.Margin.Left + ComputerImage.Margin.Right;
                    if (titleWidthDesired < subtitleWidthDesired)
                    {
                        minWidth = subtitleWidthDesired + selectedSubtitle.Margin.Left + selectedSubtitle.Margin.Right + ComputerImage.ActualWidth + ComputerImage.Margin.Left + ComputerImage.Margin.Right;
                    }
                    double border = TrialScreenBorder.BorderThickness.Left + TrialScreenBorder.BorderThickness.Right + TrialScreenBorder.Margin.Left + TrialScreenBorder.Margin.Right;
                    double header = Header.Margin.Right + Header.Margin.Left;
                    double headerContent = HeaderContent.Margin.Right + HeaderContent.Margin.Left;

                    // Adds the horizontal border thickness and margins of the border, Header and
                    // HeaderContent that surround the text row.
                    double minWidthNeeded = minWidth + border + header + headerContent;
                    // The cap still wins when the needed width exceeds it; with an infinite cap
                    // the needed width is always used.
                    Width = widthOfBorder < minWidthNeeded ? widthOfBorder : minWidthNeeded;
                }
            }
        }
    }
}
