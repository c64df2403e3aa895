/*
 * Drives the notification window that appears after an unattended clean. The window closes when
 * the close command fires, or by itself after a 20-second countdown driven by a one-second
 * DispatcherTimer. Header dragging is wired according to App.AppDesign, just as in the main
 * window's view model.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using AbSettings;
using AntiBrowserSpyLibrary.Utils;

namespace IndexDatFileDeleter.ViewModel
{
    // ReSharper disable once ClassNeverInstantiated.Global
    public class NotifyWindowViewModel : ViewModelBase<Window>
    {
        private bool mIsGerman;
        private ICommand mCloseButton;
        /// <summary>
        /// Seconds left before closing; each timer tick subtracts one, so 20 ticks bring it to 0
        /// and close the window.
        /// </summary>
        private int mRemainingTime = 20;
        private bool mButtonEnabled = true;

        public ICommand CloseButton { get => mCloseButton; set => mCloseButton = value; }

        public bool ButtonEnabled
        {
            get { return mButtonEnabled; }
            set
            {
                if (value == mButtonEnabled) return;

                mButtonEnabled = value;
                OnPropertyChanged();
            }
        }

        public bool IsGerman
        {
            get { return mIsGerman; }
            set
            {
                if (value == mIsGerman) return;

                mIsGerman = value;
                OnPropertyChanged();
            }
        }

        public NotifyWindowViewModel(Window window)
            : base(window)
        {
            InitWindowDragging();
            InitCommands();
            InitCloseTimer();
            mIsGerman = LanguageFactory.IsGerman();
        }

        private void InitCloseTimer()
        {
            // Created on the constructor's thread, so Tick runs on the window's dispatcher and may
            // touch Model directly.
            DispatcherTimer dispatcherTimer = new DispatcherTimer();
            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            dispatcherTimer.Interval = new TimeSpan(0, 0, 1);
            dispatcherTimer.Start();
        }

        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            mRemainingTime--;
            // Only the exact value 0 closes the window. Later ticks push the count below zero, so
            // Close is not called again by the timer.
            if (mRemainingTime == 0) Model.Close();
        }

        private void InitWindowDragging()
        {
            // As in MainWindowViewModel, the window passed in must be a NotifyWindowGC under
            // GoogleClean and a NotifyWindow otherwise, or the cast throws.
            if (App.AppDesign == App.Design.GoogleClean)

                ((View.NotifyWindowGC)Model).Header.MouseLeftButtonDown += (sender, e) => { Model.DragMove(); };
            else

                ((View.NotifyWindow)Model).Header.MouseLeftButtonDown += (sender, e) => { Model.DragMove(); };
        }

        private void InitCommands()
        {
            CloseButton = new RelayCommand(CloseApplication);
        }

        private void CloseApplication(object obj)
        {
            Model.Close();
        }
    }
}
