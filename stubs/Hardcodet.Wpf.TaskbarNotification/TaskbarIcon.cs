// Stand-in for Hardcodet.Wpf.TaskbarNotification.TaskbarIcon (outside code no registry serves); see README.
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://www.hardcodet.net/taskbar", "Hardcodet.Wpf.TaskbarNotification")]

namespace Hardcodet.Wpf.TaskbarNotification
{
    /// <summary>
    /// A tray icon declared in XAML: its icon, tooltip, double-click command and context menu are
    /// handed on to a WinForms NotifyIcon, which is shown while the element is visible.
    /// </summary>
    public class TaskbarIcon : FrameworkElement, IDisposable
    {
        public static readonly DependencyProperty IconSourceProperty = DependencyProperty.Register(nameof(IconSource), typeof(ImageSource), typeof(TaskbarIcon),
            new PropertyMetadata(null, (d, e) => ((TaskbarIcon)d).UpdateIcon()));

        public static readonly DependencyProperty ToolTipTextProperty = DependencyProperty.Register(nameof(ToolTipText), typeof(string), typeof(TaskbarIcon),
            new PropertyMetadata(null, (d, e) => ((TaskbarIcon)d)._notifyIcon.Text = Truncate((string)e.NewValue)));

        public static readonly DependencyProperty DoubleClickCommandProperty = DependencyProperty.Register(nameof(DoubleClickCommand), typeof(ICommand), typeof(TaskbarIcon));

        private readonly System.Windows.Forms.NotifyIcon _notifyIcon = new System.Windows.Forms.NotifyIcon();
        private bool _disposed;

        public TaskbarIcon()
        {
            _notifyIcon.Visible = Visibility == Visibility.Visible;
            _notifyIcon.DoubleClick += (s, e) =>
            {
                // The command is always called with null here, unlike the library's TaskbarIcon,
                // which passes DoubleClickCommandParameter.
                if (DoubleClickCommand?.CanExecute(null) == true)
                {
                    DoubleClickCommand.Execute(null);
                }
            };
            _notifyIcon.MouseUp += (s, e) =>
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right && ContextMenu != null)
                {
                    ContextMenu.DataContext = DataContext;
                    ContextMenu.Placement = PlacementMode.MousePoint;
                    ContextMenu.IsOpen = true;
                }
            };
        }

        public ImageSource IconSource
        {
            get => (ImageSource)GetValue(IconSourceProperty);
            set => SetValue(IconSourceProperty, value);
        }

        public string ToolTipText
        {
            get => (string)GetValue(ToolTipTextProperty);
            set => SetValue(ToolTipTextProperty, value);
        }

        public ICommand DoubleClickCommand
        {
            get => (ICommand)GetValue(DoubleClickCommandProperty);
            set => SetValue(DoubleClickCommandProperty, value);
        }

        /// <summary>
        /// The icon follows Visibility, also while the window that holds the element is hidden.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == VisibilityProperty)
            {
                _notifyIcon.Visible = (Visibility)e.NewValue == Visibility.Visible && !_disposed;
            }
        }

        public void Dispose()
        {
            _disposed = true;
            _notifyIcon.Visible = false;
            _notifyIcon.Dispose();
        }

        private void UpdateIcon()
        {
            // Only a BitmapImage with a UriSource that resolves to an application resource changes
            // the icon in this stub. Any other source leaves the icon as it was, whereas the
            // library resolves any image source from its text and throws when no resource is
            // found.
            var uri = (IconSource as System.Windows.Media.Imaging.BitmapImage)?.UriSource;
            var stream = uri == null ? null : Application.GetResourceStream(uri)?.Stream;
            if (stream != null)
            {
                using (stream)
                {
                    _notifyIcon.Icon = new System.Drawing.Icon(stream);
                }
            }
        }

        private static string Truncate(string text)
        {
            // The shell shows at most 127 characters.
            return text != null && text.Length > 127 ? text.Substring(0, 127) : text;
        }
    }
}
