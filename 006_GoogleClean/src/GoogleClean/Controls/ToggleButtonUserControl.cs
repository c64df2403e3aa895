using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GoogleClean.Controls
{
    /// <summary>
    /// An on/off switch: shows Status and runs ClickCommand when clicked. It is green while Status
    /// is the preferred value and red otherwise.
    /// </summary>
    public class ToggleButtonUserControl : UserControl
    {
        private readonly Button _button = new Button { MinWidth = 60, Padding = new Thickness(8, 2, 8, 2) };

        public ToggleButtonUserControl()
        {
            Content = _button;
            Update();
        }

        public static readonly DependencyProperty StatusProperty = DependencyProperty.Register(nameof(Status), typeof(bool), typeof(ToggleButtonUserControl),
            new PropertyMetadata(false, (d, e) => ((ToggleButtonUserControl)d).Update()));

        [Browsable(true)]
        [Category("Common")]
        public bool Status
        {
            get => (bool)GetValue(StatusProperty);
            set => SetValue(StatusProperty, value);
        }

        public static readonly DependencyProperty PreferredValueProperty = DependencyProperty.Register(nameof(PreferredValue), typeof(bool), typeof(ToggleButtonUserControl),
            new PropertyMetadata(false, (d, e) => ((ToggleButtonUserControl)d).Update()));

        [Browsable(true)]
        [Category("Common")]
        public bool PreferredValue
        {
            get => (bool)GetValue(PreferredValueProperty);
            set => SetValue(PreferredValueProperty, value);
        }

        public static readonly DependencyProperty ClickCommandProperty = DependencyProperty.Register(nameof(ClickCommand), typeof(ICommand), typeof(ToggleButtonUserControl),
            new PropertyMetadata(null, (d, e) => ((ToggleButtonUserControl)d)._button.Command = (ICommand)e.NewValue));

        [Browsable(true)]
        [Category("Common")]
        public ICommand ClickCommand
        {
            get => (ICommand)GetValue(ClickCommandProperty);
            set => SetValue(ClickCommandProperty, value);
        }

        public static readonly DependencyProperty ClickCommandParameterProperty = DependencyProperty.Register(nameof(ClickCommandParameter), typeof(object), typeof(ToggleButtonUserControl),
            new PropertyMetadata(null, (d, e) => ((ToggleButtonUserControl)d)._button.CommandParameter = e.NewValue));

        [Browsable(true)]
        [Category("Common")]
        public object ClickCommandParameter
        {
            get => GetValue(ClickCommandParameterProperty);
            set => SetValue(ClickCommandParameterProperty, value);
        }

        private void Update()
        {
            _button.Content = Status ? "ON" : "OFF";
            _button.SetResourceReference(BackgroundProperty, Status == PreferredValue ? "GC_Green" : "GC_Red");
        }
    }
}
