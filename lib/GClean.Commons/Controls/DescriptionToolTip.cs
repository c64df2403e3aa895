using System.Windows;
using System.Windows.Controls;

namespace GClean.Commons.Controls
{
    /// <summary>
    /// A panel that explains the current page: an optional Title above the explanation given as
    /// content. The main window shows and hides it through its Visibility.
    /// </summary>
    public class DescriptionToolTip : ContentControl
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(nameof(Title), typeof(string), typeof(DescriptionToolTip));

        static DescriptionToolTip()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DescriptionToolTip), new FrameworkPropertyMetadata(typeof(DescriptionToolTip)));
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }
    }
}
