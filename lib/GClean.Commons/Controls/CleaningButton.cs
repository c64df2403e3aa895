using System.Windows;
using System.Windows.Controls;

namespace GClean.Commons.Controls
{
    /// <summary>
    /// A button that starts a cleaning. It takes no clicks while the view model has set
    /// Processing (so the work is not started twice) or while there is nothing it can clean
    /// (CanBeCleaned false); in both cases it shows as disabled.
    /// </summary>
    public class CleaningButton : Button
    {
        public static readonly DependencyProperty ProcessingProperty =
            DependencyProperty.Register(nameof(Processing), typeof(bool), typeof(CleaningButton),
                new PropertyMetadata(false, (d, e) => d.CoerceValue(IsEnabledProperty)));

        public static readonly DependencyProperty CanBeCleanedProperty =
            DependencyProperty.Register(nameof(CanBeCleaned), typeof(bool), typeof(CleaningButton),
                new PropertyMetadata(true, (d, e) => d.CoerceValue(IsEnabledProperty)));

        public bool Processing
        {
            get => (bool)GetValue(ProcessingProperty);
            set => SetValue(ProcessingProperty, value);
        }

        public bool CanBeCleaned
        {
            get => (bool)GetValue(CanBeCleanedProperty);
            set => SetValue(CanBeCleanedProperty, value);
        }

        protected override bool IsEnabledCore => base.IsEnabledCore && !Processing && CanBeCleaned;
    }
}
