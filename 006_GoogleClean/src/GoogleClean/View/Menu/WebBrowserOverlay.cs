using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace GoogleClean.View.Menu
{
    /// <summary>
    /// Shows a web page above an element of the main window. The web browser is a native window
    /// that would not draw inside WPF content, so it lives in a borderless window of its own that
    /// the timer keeps on the element, hidden while the element is not shown.
    /// </summary>
    public class WebBrowserOverlay
    {
        private readonly FrameworkElement _placementTarget;
        private readonly Window _window;
        private Visibility _visibility = Visibility.Visible;

        public WebBrowserOverlay(FrameworkElement placementTarget, string url)
        {
            _placementTarget = placementTarget;
            WebBrowser = new WebBrowser();
            _window = new Window
            {
                WindowStyle = WindowStyle.None,
                ResizeMode = ResizeMode.NoResize,
                ShowInTaskbar = false,
                Owner = MainWindow.Instance,
                Content = WebBrowser
            };
            Timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(200) };
            Timer.Tick += (s, e) => OnSizeLocationChanged();
            WebBrowser.Navigate(url);
        }

        public WebBrowser WebBrowser { get; }

        public DispatcherTimer Timer { get; }

        /// <summary>
        /// Hides the page, for example while a help text is shown above it.
        /// </summary>
        public Visibility Visibility
        {
            get { return _visibility; }
            set
            {
                _visibility = value;
                OnSizeLocationChanged();
            }
        }

        /// <summary>
        /// Moves the window onto the element, or hides it while the element or the page is not
        /// to be seen.
        /// </summary>
        public void OnSizeLocationChanged()
        {
            if (!_placementTarget.IsVisible || _visibility != Visibility.Visible)
            {
                _window.Hide();
                return;
            }

            var topLeft = _placementTarget.PointToScreen(new Point(0, 0));
            var source = PresentationSource.FromVisual(_placementTarget);
            var scale = source?.CompositionTarget?.TransformFromDevice ?? System.Windows.Media.Matrix.Identity;
            var position = scale.Transform(topLeft);
            _window.Left = position.X;
            _window.Top = position.Y;
            _window.Width = _placementTarget.ActualWidth;
            _window.Height = _placementTarget.ActualHeight;
            if (!_window.IsVisible)
            {
                _window.Show();
            }
        }
    }
}
