using System.Windows;
using System.Windows.Input;

namespace GClean.Commons.Controls
{
    /// <summary>
    /// An on/off switch. A click (mouse, or Space while focused) runs Command with
    /// CommandParameter and leaves IsChecked alone: the view models pass the switch itself as
    /// parameter, read IsChecked as the state before the click, set Processing while they work
    /// and set the new state at the end. Without a Command the switch flips itself. While
    /// Processing it is faded and takes no clicks.
    /// </summary>
    public partial class ToggleButtonUserControl
    {
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register(nameof(IsChecked), typeof(bool), typeof(ToggleButtonUserControl));

        public static readonly DependencyProperty ProcessingProperty =
            DependencyProperty.Register(nameof(Processing), typeof(bool), typeof(ToggleButtonUserControl),
                new PropertyMetadata(false, OnProcessingChanged));

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(ToggleButtonUserControl));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register(nameof(CommandParameter), typeof(object), typeof(ToggleButtonUserControl));

        public ToggleButtonUserControl()
        {
            InitializeComponent();
            Focusable = true;
        }

        /// <summary>
        /// Written with SetCurrentValue, so a view model that sets the switch in code keeps the
        /// binding of IsChecked alive for later changes.
        /// </summary>
        public bool IsChecked
        {
            get => (bool)GetValue(IsCheckedProperty);
            set => SetCurrentValue(IsCheckedProperty, value);
        }

        public bool Processing
        {
            get => (bool)GetValue(ProcessingProperty);
            set => SetValue(ProcessingProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        protected override bool IsEnabledCore => base.IsEnabledCore && !Processing;

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            Click();
            e.Handled = true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.Space)
            {
                Click();
                e.Handled = true;
            }
        }

        private void Click()
        {
            if (Command == null)
            {
                IsChecked = !IsChecked;
            }
            else if (Command.CanExecute(CommandParameter))
            {
                Command.Execute(CommandParameter);
            }
        }

        private static void OnProcessingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (ToggleButtonUserControl)d;
            control.Opacity = control.Processing ? 0.5 : 1;
            control.CoerceValue(IsEnabledProperty);
        }
    }
}
