/*
 * Shows one notification balloon at a time as a popup at the bottom right corner of the screen
 * work area. A dispatcher timer closes it after the time-out. One shared instance is created on
 * first use. Each new balloon first closes the previous popup and stops its timer, so at most one
 * of each exists. Setting Visibility to anything but Visible closes the current balloon and turns
 * new ones away; Dispose does the same for good.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace AbGui.Controls.NotifyIcon
{
    /// <summary>
    /// Shows balloons above the tray: one at a time, in the bottom right corner of the work area,
    /// each closing itself after its time-out. While collapsed or disposed no balloon shows.
    /// </summary>
    public class NotificationScheduler : IDisposable
    {
        private static NotificationScheduler _instance;

        private Popup _popup;
        private DispatcherTimer _timer;
        private Visibility _visibility = Visibility.Visible;
        private bool _disposed;

        public static NotificationScheduler Instance => _instance ??= new NotificationScheduler();

        public Visibility Visibility
        {
            get { return _visibility; }
            set
            {
                _visibility = value;
                if (value != Visibility.Visible)
                {
                    CloseBalloon();
                }
            }
        }

        /// <summary>
        /// timeOut is in milliseconds, so the default 4000 keeps a balloon open for four seconds.
        /// </summary>
        public void Balloon(UIElement balloon, int timeOut = 4000, PopupAnimation popupAnimation = PopupAnimation.Fade)
        {
            if (_disposed || Visibility != Visibility.Visible)
            {
                return;
            }

            CloseBalloon();
            var workArea = SystemParameters.WorkArea;
            // The balloon is measured with unlimited space to get its natural size before it is
            // placed. For example, an element 300 by 80 in a work area with right edge 1920 and
            // bottom 1040 opens at (1620, 960).
            balloon.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            _popup = new Popup
            {
                Child = balloon,
                AllowsTransparency = true,
                PopupAnimation = popupAnimation,
                Placement = PlacementMode.AbsolutePoint,
                HorizontalOffset = workArea.Right - balloon.DesiredSize.Width,
                VerticalOffset = workArea.Bottom - balloon.DesiredSize.Height,
                StaysOpen = true,
                IsOpen = true
            };
            _timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(timeOut) };
            _timer.Tick += (s, e) => CloseBalloon();
            _timer.Start();
        }

        public void Dispose()
        {
            CloseBalloon();
            _disposed = true;
        }

        private void CloseBalloon()
        {
            _timer?.Stop();
            _timer = null;
            if (_popup != null)
            {
                _popup.IsOpen = false;
                // Detaching the child lets the same element go into a later popup, since a WPF
                // element can have only one logical parent.
                _popup.Child = null;
                _popup = null;
            }
        }
    }
}
