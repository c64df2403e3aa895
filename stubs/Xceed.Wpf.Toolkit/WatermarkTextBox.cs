// Stand-in for Xceed.Wpf.Toolkit.WatermarkTextBox (outside code no registry serves); see README.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// A text box that shows its Watermark, greyed, while it is empty and has no focus.
    /// </summary>
    public class WatermarkTextBox : TextBox
    {
        public static readonly DependencyProperty WatermarkProperty = DependencyProperty.Register(nameof(Watermark), typeof(object), typeof(WatermarkTextBox),
            new PropertyMetadata(null, (d, e) => ((WatermarkTextBox)d).UpdateWatermark()));

        private Brush _background;

        public WatermarkTextBox()
        {
            Loaded += (s, e) =>
            {
                _background = Background;
                UpdateWatermark();
            };
            TextChanged += (s, e) => UpdateWatermark();
            GotKeyboardFocus += (s, e) => UpdateWatermark();
            LostKeyboardFocus += (s, e) => UpdateWatermark();
        }

        public object Watermark
        {
            get => GetValue(WatermarkProperty);
            set => SetValue(WatermarkProperty, value);
        }

        private void UpdateWatermark()
        {
            if (!IsLoaded)
            {
                return;
            }

            if (string.IsNullOrEmpty(Text) && !IsKeyboardFocused && Watermark != null)
            {
                // The watermark is painted into Background as the text of its ToString in this
                // stub. Xceed shows it as content through WatermarkTemplate, so a watermark that
                // is not text shows here only as its ToString.
                Background = new VisualBrush(new TextBlock { Text = Watermark.ToString(), Foreground = Brushes.Gray, Margin = new Thickness(3, 1, 0, 0) })
                {
                    AlignmentX = AlignmentX.Left,
                    AlignmentY = AlignmentY.Center,
                    Stretch = Stretch.None
                };
            }
            else
            {
                Background = _background;
            }
        }
    }
}
