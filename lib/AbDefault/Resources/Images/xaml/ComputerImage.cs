using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AbDefault.Resources.Images.xaml
{
    /// <summary>
    /// The picture beside the buy screen's title. It holds the picture's place (a fixed size with
    /// a thin outline) until the artwork is supplied, so the buy screen's width arithmetic,
    /// which reads its ActualWidth and Margin, already works.
    /// </summary>
    public class ComputerImage : UserControl
    {
        public ComputerImage()
        {
            Width = 120;
            Height = 90;
            Content = new Border
            {
                BorderBrush = Brushes.LightGray,
                BorderThickness = new Thickness(1),
                CornerRadius = new CornerRadius(4)
            };
        }
    }
}
