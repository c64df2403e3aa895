/*
 * Slides a highlight element, Bullet, beneath the settings tab radio buttons, with one Checked
 * handler per tab. Once the view has loaded, it records tab widths plus right margins. Each
 * handler passes its tab's index to Animate, which hands the move and resize to ViewHelper and
 * remembers the current tab.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using GClean.Commons.Controls;
using GClean.Helper;
using MessageBox = System.Windows.MessageBox;

namespace GClean.View.Views
{
    public partial class SettingsView
    {
        /// <summary>
        /// Index of the tab under the bullet; it starts at 0, matching OnLoaded sizing the bullet
        /// to General_Settings.
        /// </summary>
        private int _currentIndex;
        private double[] _widths;
        public SettingsView()
        {
            InitializeComponent();

            // In the designer, the view skips wiring Loaded and the tab handlers.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            Loaded += OnLoaded;

            General_Settings.Checked += TriggerFirst;
            Security_Preferences.Checked += TriggerSecond;
            Cleaning_Options.Checked += TriggerThird;
        }

        private void InitWidthArray()
        {
            // The array holds two entries, for General_Settings and Security_Preferences, each its
            // rendered width plus right margin.
            _widths = new double[2];

            _widths[0] = General_Settings.ActualWidth + General_Settings.Margin.Right;
            _widths[1] = Security_Preferences.ActualWidth + Security_Preferences.Margin.Right;
        }

        /// <summary>
        /// Runs after layout, because ActualWidth stays 0 until the view is arranged.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Bullet.Width = General_Settings.ActualWidth;
            InitWidthArray();
        }

        private void TriggerFirst(object sender, RoutedEventArgs e)
        {
            Animate(sender as FrameworkElement, 0);
        }

        private void TriggerSecond(object sender, RoutedEventArgs e)
        {
            Animate(sender as FrameworkElement, 1);
        }

        private void TriggerThird(object sender, RoutedEventArgs e)
        {
            Animate(sender as FrameworkElement, 2);
        }

        private void Animate(FrameworkElement element, int index)
        {
            // Checking the tab that is already current, or a sender that is not a
            // FrameworkElement, leaves the bullet alone.
            if (_currentIndex == index || element == null)
            {
                return;
            }

            ViewHelper.AnimateX(Bullet, _widths, ref _currentIndex, index);
            // The bullet takes the checked tab's width, clamped to at least 0.
            ViewHelper.AnimateWidth(Bullet, element.ActualWidth >= 0 ? element.ActualWidth : 0);

            _currentIndex = index;
        }
    }
}
