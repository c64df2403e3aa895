/*
 * Places a notification window in the bottom-right corner of the primary screen's working area and
 * animates it in when loaded. It closes each time the view model raises ClosingRequest, and the
 * window sends nothing back to the view model when it closes. Hovering halts the
 * NotificationManager's show timer and leaves the grid fully opaque.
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
  ///   Логика взаимодействия для SettingsOptimizedNotification.xaml
  /// </summary>
  public partial class SettingsOptimizedNotification : Window
  {
    private readonly int _duration;
    private readonly NotificationManager _notificationManager;

    public SettingsOptimizedNotification(NotificationManager notificationManager, int duration)
    {
      _duration = duration;
      _notificationManager = notificationManager;
      InitializeComponent();
      Loaded += OnLoaded;
      try
      {
        // Waits for ApplicationIdle so the actual size is known. The corner is converted from
        // device pixels to device-independent units, so the window's right and bottom edges meet
        // the working area at any DPI scaling.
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

    private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
    {
      // The animation starts on Loaded, once MainGrid is in the visual tree, and uses the duration
      // given to the constructor.
      NotificationViewModel.ShowNotificationAnimation(MainGrid, _duration);
      var notification = DataContext as NotificationViewModel;
      if (notification == null) return;
      notification.ClosingRequest += (o, args) => Close();
    }

    private void DefaultNotification_OnMouseEnter(object sender, MouseEventArgs e)
    {
      _notificationManager.StopShowTimer();
      MainGrid.BeginAnimation(OpacityProperty, null);
      MainGrid.Opacity = 1;
    }
  }
}
