/*
 * A popup control whose Text property is copied into the TextBlock defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace GoogleClean.Controls
{
    /// <summary>
    /// Interaction logic for QuestionPopup.xaml
    /// </summary>
    public partial class QuestionPopup : UserControl
    {
        public QuestionPopup()
        {
            InitializeComponent();
        }

        #region -- Text

        /// <summary>
        /// Every change is copied into the TextBlock as it is, including null or empty strings,
        /// which clear the text.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(nameof(Text), typeof(string), typeof(QuestionPopup), new PropertyMetadata(TextChangedCallback));

        private static void TextChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((QuestionPopup)d).TextBlock.Text = (string)e.NewValue;
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Common")]
        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        #endregion

    }
}
