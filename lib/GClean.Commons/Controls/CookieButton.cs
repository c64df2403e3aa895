using System.Windows;
using System.Windows.Controls;

namespace GClean.Commons.Controls
{
    /// <summary>
    /// A button that deletes cookies. It takes no clicks while the view model has set
    /// Processing, so the work is not started twice, and shows as disabled meanwhile.
    /// </summary>
    public class CookieButton : Button
    {
        public static readonly DependencyProperty ProcessingProperty =
            DependencyProperty.Register(nameof(Processing), typeof(bool), typeof(CookieButton),
                new PropertyMetadata(false, (d, e) => d.CoerceValue(IsEnabledProperty)));

        public bool Processing
        {
            get => (bool)GetValue(ProcessingProperty);
            set => SetValue(ProcessingProperty, value);
        }

        protected override bool IsEnabledCore => base.IsEnabledCore && !Processing;
    }
}
