/*
 * Backs a WPF purchase-offer control whose XAML binds to the control's own properties, while the
 * hosting window supplies Price, AppInformation, FirstTimeDiscount, feature texts and a Language
 * through dependency properties. The three offer texts are built on each read from resource
 * strings and DiscountAndUrlHelper data. They are re-announced through PropertyChanged when the
 * Language raises LanguageChanged or when Price or AppInformation change. The Yes button opens a
 * purchase URL, and both buttons raise OnClose, leaving any closing to the host. When
 * SizeToContent is set, the header's SizeChanged handler measures the title and subtitle without
 * wrapping to choose the control's width.
 */
using AbCommons.Extensions;
using AbCommons.Helper;
using AbCommons.Models;
using AbDefault.Helper;
using AbDefault.Resources.Images.xaml;
using AbLanguage;
using AbLanguage.Model;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace GClean.View.Controls
{
    /// <summary>
    /// Interaction logic for BuyScreenCB.xaml
    /// </summary>
    public partial class BuyScreenCB : UserControl, INotifyPropertyChanged
    {
        public static readonly DependencyProperty SizeToContentProperty = DependencyProperty.Register(nameof(SizeToContent), typeof(bool), typeof(BuyScreenCB));
        public static readonly DependencyProperty FirstTimeDiscountProperty = DependencyProperty.Register(nameof(FirstTimeDiscount), typeof(bool), typeof(BuyScreenCB));
        /// <summary>
        /// Only Price and AppInformation carry a change callback, because the computed texts read
        /// them. Price defaults to 0, which the text getters treat as having no price.
        /// </summary>
        public static readonly DependencyProperty PriceProperty = DependencyProperty.Register("Price", typeof(double), typeof(BuyScreenCB), new PropertyMetadata(0d, OnTextSourceChanged));
        public static readonly DependencyProperty AppInformationProperty = DependencyProperty.Register(nameof(AppInformation), typeof(AppInformation), typeof(BuyScreenCB), new PropertyMetadata(null, OnTextSourceChanged));
        public static readonly DependencyProperty WebsiteUrlProperty = DependencyProperty.Register(nameof(WebsiteUrl), typeof(string), typeof(BuyScreenCB));
        public static readonly DependencyProperty Feature1Property = DependencyProperty.Register(nameof(Feature1), typeof(string), typeof(BuyScreenCB));
        public static readonly DependencyProperty Feature2Property = DependencyProperty.Register(nameof(Feature2), typeof(string), typeof(BuyScreenCB));
        public static readonly DependencyProperty Feature3Property = DependencyProperty.Register(nameof(Feature3), typeof(string), typeof(BuyScreenCB));
        public static readonly DependencyProperty Feature4Property = DependencyProperty.Register(nameof(Feature4), typeof(string), typeof(BuyScreenCB));
        public static readonly DependencyProperty Feature5Property = DependencyProperty.Register(nameof(Feature5), typeof(string), typeof(BuyScreenCB));
        public static readonly DependencyProperty SupportFeatureVisibilityProperty = DependencyProperty.Register(nameof(SupportFeatureVisibility), typeof(Visibility), typeof(BuyScreenCB));
        public static readonly DependencyProperty UpdateFeatureVisibilityProperty = DependencyProperty.Register(nameof(UpdateFeatureVisibility), typeof(Visibility), typeof(BuyScreenCB));
        public static readonly DependencyProperty NoLimitFeatureVisibilityProperty = DependencyProperty.Register(nameof(NoLimitFeatureVisibility), typeof(Visibility), typeof(BuyScreenCB));

        /// <summary>
        /// Kept so the LanguageChanged handler can be detached from it when another Language is
        /// assigned.
        /// </summary>
        private Language _language;

        /// <summary>
        /// Raised by Close after either button is clicked; the control closes no window itself.
        /// </summary>
        public event EventHandler OnClose;

        public BuyScreenCB()
        {
            // After the XAML loads, the content root's DataContext is set to this control so inner
            // bindings reach its properties. The control's own DataContext stays inherited from
            // the host, so the host's bindings on Price and AppInformation still resolve against
            // the host's data.
            InitializeComponent();

            ((FrameworkElement)this.Content).DataContext = this;
        }

        /// <summary>
        /// Raises PropertyChanged for the three computed texts so their bindings call the getters
        /// again. The argument is never read, which lets OnTextSourceChanged pass null, and
        /// Discount is not re-announced here.
        /// </summary>
        private void Instance_LanguageChanged(LanguageMeta newLanguage)
        {
            OnPropertyChanged(nameof(Paragraph1Part1Text));
            OnPropertyChanged(nameof(Paragraph1Part3Text));
            OnPropertyChanged(nameof(Buy2Text));
        }

        /// <summary>
        /// The window's bindings set Price and AppInformation after the texts were first read, so
        /// the texts are read again.
        /// </summary>
        private static void OnTextSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((BuyScreenCB)d).Instance_LanguageChanged(null);
        }

        public Language Language
        {
            get => _language;
            // Detaches from the previous Language before attaching to the new one. Assigning the
            // same instance again still leaves exactly one subscription, and assigning null only
            // detaches.
            set
            {
                if (_language != null)
                {
                    _language.LanguageChanged -= Instance_LanguageChanged;
                }

                _language = value;

                if (_language != null)
                {
                    _language.LanguageChanged += Instance_LanguageChanged;
                }
            }
        }

        /// <summary>
        /// Computed on every read for the CPC_PooperRedirectSite dialog, and no PropertyChanged is
        /// ever raised for it.
        /// </summary>
        public string Discount => DiscountAndUrlHelper.GetDiscountPercentage(DiscountAndUrlHelper.Dialog.CPC_PooperRedirectSite);

        /// <summary>
        /// Formats the Paragraph1Part1 resource with the app name, adding a space and the year when
        /// Year is positive; Year 0 gives the name alone. If the resource, AppInformation or
        /// AppName is missing or empty, the Paragraph1Part1Fallback resource is returned, which is
        /// null when not found.
        /// </summary>
        public string Paragraph1Part1Text
        {
            get
            {
                var resource = TryFindResource("GClean.BuyScreen.CB.Paragraph1Part1") as string;
                if (!string.IsNullOrEmpty(resource) && AppInformation != null && !string.IsNullOrEmpty(AppInformation.AppName))
                {
                    var appName = AppInformation.AppName;
                    if (AppInformation.Year > 0)
                    {
                        appName = $"{AppInformation.AppName} {AppInformation.Year}";
                    }

                    resource = string.Format(resource, appName);

                    return resource;
                }
                else
                {
                    resource = TryFindResource("GClean.BuyScreen.CB.Paragraph1Part1Fallback") as string;
                }

                return resource;
            }
        }

        /// <summary>
        /// Inserts the offer price for the CPC_PooperRedirectSite dialog into the Paragraph1Part3
        /// resource. There is no fallback, so a missing resource or a Price of 0 or less gives
        /// null.
        /// </summary>
        public string Paragraph1Part3Text
        {
            get
            {
                var resource = TryFindResource("GClean.BuyScreen.CB.Paragraph1Part3") as string;
                if (!string.IsNullOrEmpty(resource) && Price > 0)
                {
                    double offerPrice = DiscountAndUrlHelper.GetOfferPrice(DiscountAndUrlHelper.Dialog.CPC_PooperRedirectSite, Price);
                    // The de-DE culture fixes the currency format regardless of the UI culture, so
                    // an offer price of 19.99 shows as "19,99 €".
                    resource = string.Format(resource, offerPrice.ToString("C", new CultureInfo("de-DE")));

                    return resource;
                }

                return null;
            }
        }

        /// <summary>
        /// Uses the offer price for the BuyScreenCB dialog, unlike Paragraph1Part3Text, which uses
        /// CPC_PooperRedirectSite. With a Price of 0 or less it returns the Buy2Fallback resource.
        /// If the Buy2 resource itself is missing it returns null, even when the fallback exists.
        /// </summary>
        public string Buy2Text
        {
            get
            {
                var resource = TryFindResource("GClean.BuyScreen.CB.Buy2") as string;
                if (!string.IsNullOrEmpty(resource))
                {
                    if (Price > 0)
                    {
                        double offerPrice = DiscountAndUrlHelper.GetOfferPrice(DiscountAndUrlHelper.Dialog.BuyScreenCB, Price);
                        resource = string.Format(resource, offerPrice.ToString("C", new CultureInfo("de-DE")));

                        return resource;
                    }
                    else
                    {
                        var resourceFallback = TryFindResource("GClean.BuyScreen.CB.Buy2Fallback") as string;
                        if (!string.IsNullOrEmpty(resourceFallback))
                        {
                            return resourceFallback;
                        }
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

        /// <summary>
        /// Opens at most one URL, checked in order. A non-empty WebsiteUrl wins; otherwise
        /// FirstTimeDiscount selects the offer URL for CPC_PooperRedirectSite, and if it is false
        /// the URL for BuyScreenCB is used. An empty offer URL opens nothing, and Close runs in
        /// every case.
        /// </summary>
        private void OnYesClick(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(WebsiteUrl))
            {
                InternetHelper.OpenUrl(WebsiteUrl);
            }
            else if (FirstTimeDiscount)
            {
                string offerUrl = DiscountAndUrlHelper.GetOfferUrl(AppInformation, DiscountAndUrlHelper.Dialog.CPC_PooperRedirectSite);
                if (!string.IsNullOrEmpty(offerUrl))
                {
                    InternetHelper.OpenUrl(offerUrl);
                }
            }
            else
            {

                string offerUrl = DiscountAndUrlHelper.GetOfferUrl(AppInformation, DiscountAndUrlHelper.Dialog.BuyScreenCB);
                if (!string.IsNullOrEmpty(offerUrl))
                {
                    InternetHelper.OpenUrl(offerUrl);
                }
            }

            Close();
        }

        private void OnNoClick(object sender, System.Windows.RoutedEventArgs e)
        {
            Close();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Runs only when SizeToContent is true. It widens the control so the title and the
        /// subtitle shown for the current FirstTimeDiscount state sit on one line beside the image,
        /// provided they fit within TrialScreenBorder.MaxWidth.
        /// </summary>
        private void Header_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (SizeToContent)
            {
                double maxWidth = TrialScreenBorder.MaxWidth;
                double maxTextWidth = double.NaN;

                var selectedSubtitle = SubtitleWithoutDiscount;
                if (FirstTimeDiscount)
                {
                    selectedSubtitle = SubtitleWithDiscount;
                }


                TextWrapping titleTextWrapping = Title.TextWrapping;
                TextWrapping subtitleTextWrapping = selectedSubtitle.TextWrapping;

                //Trying to measure texts without wrapping to get actual size of text without band wrapping for determining width of the grid
                Title.TextWrapping = TextWrapping.NoWrap;
                selectedSubtitle.TextWrapping = TextWrapping.NoWrap;
                // Measuring with unlimited space while wrapping is off leaves each text's
                // single-line width in DesiredSize. DesiredSize keeps that value after the
                // original wrapping is restored below.
                Title.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
                selectedSubtitle.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));

                // A finite positive MaxWidth on the border also caps this control and sets
                // maxTextWidth to that width minus the image and its horizontal margins. Otherwise
                // maxTextWidth stays NaN.
                if (!double.IsPositiveInfinity(maxWidth) && !double.IsNaN(maxWidth) && maxWidth > 0)
                {
                    this.MaxWidth = maxWidth;
                    maxTextWidth = (maxWidth - ComputerImage.ActualWidth - ComputerImage.Margin.Left - ComputerImage.Margin.Right);
                }

                // DesiredSize already holds each text's margins.
                double titleTextWidth = Title.DesiredSize.Width;
                double subtitleTextWidth = selectedSubtitle.DesiredSize.Width;


                //Set text wrapping to original state
                Title.TextWrapping = titleTextWrapping;
                selectedSubtitle.TextWrapping = subtitleTextWrapping;

                //When max width is not set we assume no wrapping is wanted
                if (double.IsNaN(maxTextWidth) || (!double.IsNaN(maxTextWidth) && titleTextWidth < maxTextWidth && subtitleTextWidth < maxTextWidth))
                {
                    // Reached when there is no cap or when both texts are narrower than
                    // maxTextWidth. If either text is as wide or wider, Width is left as it was.
                    double textWidth = titleTextWidth;

                    if (textWidth < subtitleTextWidth)
                    {
                        textWidth = subtitleTextWidth;
                    }

                    // The widest text with its margins, the image, and the border, header and
                    // header-content margins are added together to get the control's total width.
                    var gridWidth = textWidth + ComputerImage.ActualWidth + ComputerImage.Margin.Left + ComputerImage.Margin.Right;
                    double borderWidth = TrialScreenBorder.BorderThickness.Left + TrialScreenBorder.BorderThickness.Right + TrialScreenBorder.Margin.Left + TrialScreenBorder.Margin.Right;
                    double headerWidth = Header.Margin.Right + Header.Margin.Left;
                    double headerContentWidth = HeaderContent.Margin.Right + HeaderContent.Margin.Left;
                    // Example: texts of 300 and 350, an image of 100 with margins of 10 and 10,
                    // border thickness 1 and 1 without margin, header margins 5 and 5, and
                    // header-content margins 10 and 10 give 470 + 2 + 10 + 20 = 502.
                    double messageBoxWidth = gridWidth + borderWidth + headerWidth + headerContentWidth;

                    // With no cap, MaxWidth is positive infinity and the 502 is used. With a cap
                    // of 600, maxTextWidth is 480, both texts fit, and 502 is kept; the cap only
                    // wins when the margins push the sum past it.
                    this.Width = maxWidth < messageBoxWidth ? maxWidth : messageBoxWidth;
                }
            }
        }
    }
}
