using System;
using System.Windows;
using System.Windows.Media;

namespace AbCommons.Helper
{
    /// <summary>
    /// Fits a window around one of its elements after the first layout, for windows that open
    /// oversized so that nothing limits the element's own layout.
    /// </summary>
    public static class WindowHelper
    {
        /// <summary>
        /// Sizes the window to the natural size of content plus the window's frame, at most the
        /// screen's work area. Unless keepPosition is set, the window is then placed again as its
        /// WindowStartupLocation asks (centred on the screen or on its owner; a manually placed
        /// window is only pulled back inside the work area), because the first placement was
        /// made for the oversized window.
        /// </summary>
        public static void ResizeToContent(Window window, FrameworkElement content, bool keepPosition)
        {
            var workArea = SystemParameters.WorkArea;

            // The first visual child of a window fills its client area, so the difference to the
            // window's size is the frame (border and title bar).
            var client = VisualTreeHelper.GetChildrenCount(window) > 0 ? VisualTreeHelper.GetChild(window, 0) as FrameworkElement : null;
            var frameWidth = client != null ? Math.Max(0, window.ActualWidth - client.ActualWidth) : 0;
            var frameHeight = client != null ? Math.Max(0, window.ActualHeight - client.ActualHeight) : 0;

            content.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            window.Width = Math.Min(content.DesiredSize.Width + frameWidth, workArea.Width);
            window.Height = Math.Min(content.DesiredSize.Height + frameHeight, workArea.Height);

            if (keepPosition)
            {
                return;
            }

            var owner = window.Owner;
            if (window.WindowStartupLocation == WindowStartupLocation.CenterOwner && owner != null)
            {
                window.Left = owner.Left + (owner.ActualWidth - window.Width) / 2;
                window.Top = owner.Top + (owner.ActualHeight - window.Height) / 2;
            }
            else if (window.WindowStartupLocation != WindowStartupLocation.Manual)
            {
                window.Left = workArea.Left + (workArea.Width - window.Width) / 2;
                window.Top = workArea.Top + (workArea.Height - window.Height) / 2;
            }
            else
            {
                window.Left = Math.Max(workArea.Left, Math.Min(window.Left, workArea.Right - window.Width));
                window.Top = Math.Max(workArea.Top, Math.Min(window.Top, workArea.Bottom - window.Height));
            }
        }
    }
}
