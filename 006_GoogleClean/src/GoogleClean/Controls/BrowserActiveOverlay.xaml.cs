/*
 * Exposes four dependency properties that drive the overlay's inner elements: ContainerTitle sets
 * Container.Title, ButtonText sets Button.Content, Text sets ContentTextBlock.Text and
 * ButtonCommand sets Button.Command. Each change callback casts the sender to the overlay and
 * copies the new value across, so a binding on the outer property reaches the inner element. The
 * callbacks fire only on real changes, so the inner elements keep what the XAML gives them until a
 * value other than the null default is assigned.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GoogleClean.ViewModel;
using MessageBox = System.Windows.MessageBox;

namespace GoogleClean.Controls
{
    /// <summary>
    /// Interaction logic for BrowserActiveOverlay.xaml
    /// </summary>
    public partial class BrowserActiveOverlay
    {
        /// <summary>
        /// Title or alert text for the container
        /// </summary>
        public static readonly DependencyProperty ContainerTitleProperty =
            DependencyProperty.Register(
                "ContainerTitle", typeof(string), typeof(BrowserActiveOverlay),
                new UIPropertyMetadata(ContainerTitleCallback));

        /// <summary>
        /// The cast cannot fail, because the property is registered with this type as its owner, so
        /// d is an overlay.
        /// </summary>
        private static void ContainerTitleCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrowserActiveOverlay overlayControl = (BrowserActiveOverlay)d;

            // A null value clears the container's title.
            overlayControl.Container.Title = (string)e.NewValue;
        }

        /// <summary>
        /// The CLR wrapper only forwards to GetValue/SetValue, and bindings call SetValue directly,
        /// so any extra logic belongs in the callback.
        /// </summary>
        [Browsable(true)]
        [Category("Common")]
        public string ContainerTitle
        {
            get { return (string)GetValue(ContainerTitleProperty); }
            set { SetValue(ContainerTitleProperty, value); }
        }


        /// <summary>
        /// Add some describing text for the alert 
        /// </summary>
        public static readonly DependencyProperty ButtonTextProperty =
            DependencyProperty.Register(
                "ButtonText", typeof(string), typeof(BrowserActiveOverlay),
                new UIPropertyMetadata(ButtonTextCallback));

        private static void ButtonTextCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrowserActiveOverlay overlayControl = (BrowserActiveOverlay)d;
            // Content takes the raw object, so no string conversion happens and null empties the
            // button.
            overlayControl.Button.Content = e.NewValue;
        }

        [Browsable(true)]
        [Category("Common")]
        public string ButtonText
        {
            get { return (string)GetValue(ButtonTextProperty); }
            set { SetValue(ButtonTextProperty, value); }
        }


        /// <summary>
        /// Add some describing text for the alert 
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(
                "Text", typeof(string), typeof(BrowserActiveOverlay),
                new UIPropertyMetadata(TextCallback));

        private static void TextCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrowserActiveOverlay overlayControl = (BrowserActiveOverlay)d;

            // A null value leaves the TextBlock showing nothing.
            overlayControl.ContentTextBlock.Text = (string)e.NewValue;
        }

        [Browsable(true)]
        [Category("Common")]
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }


        /// <summary>
        /// Command of the alert button
        /// </summary>
        public static readonly DependencyProperty ButtonCommandProperty =
            DependencyProperty.Register(
                "ButtonCommand",
                typeof(ICommand),
                typeof(BrowserActiveOverlay), new PropertyMetadata(ButtonCommandCallback));

        private static void ButtonCommandCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BrowserActiveOverlay overlayControl = (BrowserActiveOverlay)d;

            // A null value detaches the button from any command.
            overlayControl.Button.Command = e.NewValue as ICommand;
        }

        [Browsable(true)]
        [Category("Common")]
        public ICommand ButtonCommand
        {
            get { return (ICommand)GetValue(ButtonCommandProperty); }
            set { SetValue(ButtonCommandProperty, value); }
        }


        public BrowserActiveOverlay()
        {
            InitializeComponent();
        }
    }
}
