/*
 * Wraps a titled text popup as a user control. The Text and Title dependency properties copy each
 * new value straight into the named TextBlock and into Container's Title, so bindings and styles
 * set on the outer control reach the inner elements.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace GoogleClean.Controls
{
    /// <summary>
    /// Interaction logic for AnswerPopup.xaml
    /// </summary>
    public partial class AnswerPopup : UserControl
    {
        public AnswerPopup()
        {
            InitializeComponent();
        }

        #region Text DP
        /// <summary>
        /// Runs only when Text actually changes, and the null default is never pushed, so the
        /// TextBlock keeps its XAML text until a different value is set.
        /// </summary>
        private static void TextChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((AnswerPopup)d).TextBlock.Text = (string)e.NewValue;
        }

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(AnswerPopup), new PropertyMetadata(TextChangedCallback));

        [Browsable(true)]
        [Category("Common")]
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        #endregion

        #region Title DP
        /// <summary>
        /// Same pattern as Text, with Container.Title as the target.
        /// </summary>
        private static void TitleChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((AnswerPopup)d).Container.Title = (string)e.NewValue;
        }

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(AnswerPopup), new PropertyMetadata(TitleChangedCallback));

        [Browsable(true)]
        [Category("Common")]
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        #endregion
    }
}
