/*
 * Base view model for the pop-up notices. It holds a title, a message, a duration and a loaded
 * flag, and every setter raises PropertyChanged even when the value is unchanged.
 * CloseNotificationCommand is turned into a ClosingRequest event for whatever shows the notice. A
 * static helper animates a notice grid in and out.
 */
using System;
using System.Windows.Input;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Threading;
using AbSettings;
using AntiBrowserSpyLibrary.Utils;

namespace GoogleRadar.ViewModel
{
    public class NotificationViewModel : ViewModelBase
    {
        #region fileds

        private string _title;
        private string _message;
        private int _duration;
        private bool _isLoaded;

        #endregion

        #region properties

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                InvokePropertyChanged("Title");
            }
        }
        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                InvokePropertyChanged("Message");
            }
        }
        public int Duration
        {
            get { return _duration; }
            set
            {
                _duration = value;
                InvokePropertyChanged("Duration");
            }
        }
        public bool IsLoaded
        {
            get { return _isLoaded; }
            set
            {
                _isLoaded = value;
                InvokePropertyChanged("IsLoaded");
            }
        }
        public ICommand CloseNotificationCommand { get; set; }

        #endregion

        #region events

        /// <summary>
        /// Raised by CloseNotificationCommand; with no subscriber, closing does nothing.
        /// </summary>
        public event EventHandler ClosingRequest;

        #endregion

        #region constructor

        public NotificationViewModel(int duration = 5)
        {
            Duration = duration;
            InitCommands();
        }
        #endregion

        #region methods

        private void InitCommands()
        {
            CloseNotificationCommand = new RelayCommand((p) => this.CloseNotification(p));
        }

        private void CloseNotification(object obj)
        {
            if (this.ClosingRequest != null)
                ClosingRequest(this, EventArgs.Empty);
        }
        /// <summary>
        /// http://stackoverflow.com/questions/453105/creating-a-notification-system-with-wpf
        /// </summary>
        public static void ShowNotificationAnimation(Grid grid, int duration)
        {
            // Replaces the grid's RenderTransform with a new ScaleTransform and grows the grid's
            // height from 0 to full size in 500 ms.
            var scale = new ScaleTransform();
            grid.RenderTransform = scale;

            var growAnimation = new DoubleAnimation(0, 1, TimeSpan.FromMilliseconds(500));
            scale.BeginAnimation(ScaleTransform.ScaleYProperty, growAnimation);

            // Opacity rises from its current value to 1 by second duration and then fades linearly
            // to 0 over the next two seconds. With duration 5, for example, the grid is fully
            // opaque at 5 s and invisible at 7 s. The default HoldEnd fill keeps it at opacity 0
            // afterwards, since the animation does not remove the grid.
            DoubleAnimationUsingKeyFrames fadeAnimation = new DoubleAnimationUsingKeyFrames();
            SplineDoubleKeyFrame opaqueKeyFrame = new SplineDoubleKeyFrame(1, new TimeSpan(0, 0, 0, duration));
            SplineDoubleKeyFrame transparentKeyFrame = new SplineDoubleKeyFrame(0, new TimeSpan(0, 0, 0, duration + 2));
            fadeAnimation.KeyFrames.Add(opaqueKeyFrame);
            fadeAnimation.KeyFrames.Add(transparentKeyFrame);
            grid.BeginAnimation(UIElement.OpacityProperty, fadeAnimation);
        }
        #endregion
    }
}
