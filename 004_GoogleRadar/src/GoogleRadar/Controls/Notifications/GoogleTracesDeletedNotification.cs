/*
 * Shows a notification window at the bottom-right of the primary screen's working area, starts its
 * animation on load and closes when the view model raises ClosingRequest. The _closed flag
 * separates a close requested by the view model, which sets it, from any other close; in the
 * second case OnClosed runs the view model's CustomCloseCommand. Hovering stops the
 * NotificationManager's show timer and keeps the grid fully opaque.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AbSettings;
using GoogleRadar.Helper;
using GoogleRadar.ViewModel;

namespace GoogleRadar.Controls.Notifications
{
  /// <summary>
  ///   Логика взаимодействия для GoogleTracesDeletedNotification.xaml
  /// </summary>
  public partial class GoogleTracesDeletedNotification : Window
  {
    private readonly int _duration;
    private readonly NotificationManager _notificationManager;
    private bool _closed;
    public GoogleTracesDeletedNotification(NotificationManager notificationManager, int duration)
    {
      _duration = duration;
      _notificationManager = notificationManager;
      InitializeComponent();
      Loaded += OnLoaded;
      Closed += OnClosed;
      try
      {
        // Queued at ApplicationIdle so ActualWidth and ActualHeight are measured. The device-pixel
        // corner is converted to device-independent units: 1920×1040 at 150% scaling gives
        // 1280×693.3, so a 300-wide window gets Left 980.
        Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ApplicationIdle, (Action)(() =>
        {
          var screenRect = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
          var source = PresentationSource.FromVisual(this);
          if (source != null)
          {
            var transform = source.CompositionTarget.TransformFromDevice;
            var screenInDevice = transform.Transform(new Point(screenRect.Right, screenRect.Bottom));
            Left = screenInDevice.X - ActualWidth;
            Top = screenInDevice.Y - ActualHeight;
          }
        }));
      }
      catch(Exception ex)
      {
        G.log(ex);
      }

    }

    private void OnClosed(object sender, EventArgs e)
    {
      if (_closed)
      {
        return;
      }
      var notification = DataContext as GoogleTracesDeletedNotificationViewModel;
      notification?.CustomCloseCommand.Execute(null);
    }

    private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
    {
      NotificationViewModel.ShowNotificationAnimation(MainGrid, _duration);
      var notification = DataContext as NotificationViewModel;
      if (notification == null) return;
      // Subscribed only when DataContext is a NotificationViewModel at load time; otherwise
      // nothing from the view model closes the window.
      notification.ClosingRequest += (d, e) =>
      {
        if (_closed)
        {
          return;
        }
        _closed = true;
        Close();
      };
    }

    private void DefaultNotification_OnMouseEnter(object sender, MouseEventArgs e)
    {
      _notificationManager.StopShowTimer();
      MainGrid.BeginAnimation(OpacityProperty, null);
      MainGrid.Opacity = 1;
    }
  }
}
