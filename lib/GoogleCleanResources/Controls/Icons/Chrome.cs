/*
 * Draws a 16 by 16 icon from two ellipses stacked in a Grid: a ring stroked 3 units wide and a dot
 * inset 5 units, both in one brush. UpdateFill picks MouseOverColor while the mouse is over the
 * control and Color otherwise. It runs from the constructor, on mouse enter and leave, and
 * whenever either brush property changes, so the paint always matches the current state.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GoogleCleanResources.Controls.Icons
{
    /// <summary>
    /// The Google Chrome icon, drawn as a ring around a dot in Color, or in MouseOverColor while
    /// the mouse is over it.
    /// </summary>
    public class Chrome : UserControl
    {
        /// <summary>
        /// Both brushes default to black, so hovering shows no change until MouseOverColor is set
        /// to a different brush.
        /// </summary>
        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register(nameof(Color), typeof(Brush), typeof(Chrome),
            new PropertyMetadata(Brushes.Black, (d, e) => ((Chrome)d).UpdateFill()));

        public static readonly DependencyProperty MouseOverColorProperty = DependencyProperty.Register(nameof(MouseOverColor), typeof(Brush), typeof(Chrome),
            new PropertyMetadata(Brushes.Black, (d, e) => ((Chrome)d).UpdateFill()));

        private readonly Ellipse _ring = new Ellipse { StrokeThickness = 3 };
        /// <summary>
        /// A 5-unit margin on all sides of a 16-unit control leaves a 6-unit dot centred inside the
        /// ring.
        /// </summary>
        private readonly Ellipse _dot = new Ellipse { Margin = new Thickness(5) };

        public Chrome()
        {
            Width = 16;
            Height = 16;
            Content = new Grid { Children = { _ring, _dot } };
            MouseEnter += (s, e) => UpdateFill();
            MouseLeave += (s, e) => UpdateFill();
            // Runs once here so the ellipses are painted before either property is ever set;
            // without it they would have no brush until the first change.
            UpdateFill();
        }

        public Brush Color
        {
            get => (Brush)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public Brush MouseOverColor
        {
            get => (Brush)GetValue(MouseOverColorProperty);
            set => SetValue(MouseOverColorProperty, value);
        }

        private void UpdateFill()
        {
            var brush = IsMouseOver ? MouseOverColor : Color;
            _ring.Stroke = brush;
            _dot.Fill = brush;
        }
    }
}
