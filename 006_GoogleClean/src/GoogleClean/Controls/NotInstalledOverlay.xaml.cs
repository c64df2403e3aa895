/*
 * An overlay control whose Message property sets the text of the MessageTextBlock defined in its
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace GoogleClean.Controls
{
    /// <summary>
    /// Interaction logic for NotInstalledOverlay.xaml
    /// </summary>
    public partial class NotInstalledOverlay : UserControl
    {
        public NotInstalledOverlay()
        {
            InitializeComponent();
        }

        #region -- Message

        /// <summary>
        /// Null, empty or whitespace messages are ignored, so the text block keeps whatever text it
        /// had before, such as the XAML default or an earlier message. For example, setting "x" and
        /// then "" leaves "x" showing.
        /// </summary>
        public static readonly DependencyProperty MessageProperty = DependencyProperty.Register(nameof(Message), typeof(string), typeof(NotInstalledOverlay), new UIPropertyMetadata(MessageCallback));
        private static void MessageCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var message = (string)e.NewValue;
            if (!string.IsNullOrWhiteSpace(message))
            {
                ((NotInstalledOverlay)d).MessageTextBlock.Text = message;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Common")]
        public string Message
        {
            get => (string)GetValue(MessageProperty);
            set => SetValue(MessageProperty, value);
        }

        #endregion


    }
}
