/*
 * Code-behind that moves the Bullet indicator under whichever of the two toggles, Street_View or
 * Google_Search, was just checked. When the view loads, it records each toggle's width plus its
 * right margin and sizes Bullet to the first toggle. Each Checked event passes that width table
 * and _currentIndex to ViewHelper.AnimateX, then resizes Bullet to the checked toggle.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using GClean.Commons.Controls;
using GClean.Helper;

namespace GClean.View.Views
{
    /// <summary>
    /// Interaction logic for AntrageView.xaml
    /// </summary>
    public partial class AntrageView : UserControl
    {
        /// <summary>
        /// Index of the toggle Bullet currently sits under, which starts at 0 for Street_View.
        /// </summary>
        private int _currentIndex;
        
        private double[] _widths;

        public AntrageView()
        {
            InitializeComponent();

            // In the designer no handlers are wired, so _widths stays null.
            if (DesignerProperties.GetIsInDesignMode(this)) return;

            Loaded += OnLoaded;
            Street_View.Checked += TriggerFirst;
            Google_Search.Checked += TriggerSecond;
        }

        private void InitWidthArray()
        {
            // Slot order must match the indexes used by TriggerFirst (0) and TriggerSecond (1).
            _widths = new double[2];
            _widths[0] = Street_View.ActualWidth + Street_View.Margin.Right;
            _widths[1] = Google_Search.ActualWidth + Google_Search.Margin.Right;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitWidthArray();
            Bullet.Width = Street_View.ActualWidth;
        }

        private void TriggerFirst(object sender, RoutedEventArgs e)
        {
            Animate(sender as FrameworkElement, 0);
        }

        private void TriggerSecond(object sender, RoutedEventArgs e)
        {
            Animate(sender as FrameworkElement, 1);
        }

        private void Animate(FrameworkElement element, int index)
        {
            // Re-checking the current toggle, or a sender that is not a FrameworkElement, does
            // nothing.
            if (_currentIndex == index || element == null) return;
            ViewHelper.AnimateX(Bullet, _widths, ref _currentIndex, index);
            ViewHelper.AnimateWidth(Bullet, element.ActualWidth >= 0 ? element.ActualWidth : 0);
            // This is set to index after AnimateX, whatever AnimateX did with the ref.
            _currentIndex = index;
        }
    }
}
