using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;

namespace AbNotification
{
    /// <summary>
    /// Shows notifications one at a time in a small window at the bottom right of the work area,
    /// just above the tray; the next one waits until the shown one closes. A notification with a
    /// duration closes by itself after it, unless the mouse is over it. Call on the GUI thread.
    /// </summary>
    public class NotificationManager
    {
        private readonly Queue<(FrameworkElement Notification, int DurationMs)> _waiting = new Queue<(FrameworkElement, int)>();
        private Window _window;

        public void Show(FrameworkElement notification, int durationMs)
        {
            _waiting.Enqueue((notification, durationMs));
            if (_window == null)
            {
                ShowNext();
            }
        }

        public void CloseCurrent()
        {
            _window?.Close();
        }

        /// <summary>
        /// Drops the waiting notifications and closes the shown one.
        /// </summary>
        public void Clear()
        {
            _waiting.Clear();
            CloseCurrent();
        }

        private void ShowNext()
        {
            if (_waiting.Count == 0)
            {
                return;
            }

            var (notification, durationMs) = _waiting.Dequeue();
            var window = new Window
            {
                Content = notification,
                WindowStyle = WindowStyle.None,
                ResizeMode = ResizeMode.NoResize,
                SizeToContent = SizeToContent.WidthAndHeight,
                Topmost = true,
                ShowInTaskbar = false,
                ShowActivated = false
            };
            window.SizeChanged += (s, e) =>
            {
                window.Left = SystemParameters.WorkArea.Right - window.ActualWidth;
                window.Top = SystemParameters.WorkArea.Bottom - window.ActualHeight;
            };

            var timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(durationMs) };
            timer.Tick += (s, e) =>
            {
                if (!window.IsMouseOver)
                {
                    window.Close();
                }
            };
            window.Closed += (s, e) =>
            {
                timer.Stop();
                _window = null;
                ShowNext();
            };

            _window = window;
            window.Show();
            if (durationMs > 0)
            {
                timer.Start();
            }
        }
    }
}
