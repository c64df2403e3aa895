/*
 * Code-behind for a tab that shows or hides a progress overlay from any thread, and shows a help
 * popup only while the mouse is over its question element.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using GoogleClean.View;

namespace GoogleClean.Controls.Tab
{
    public partial class TabGoogleDesktop : UserControl
    {
        /// <summary>
        /// Points at the most recently constructed control; each new construction replaces it.
        /// </summary>
        public static TabGoogleDesktop Instance;

        public TabGoogleDesktop()
        {
            InitializeComponent();
            Instance = this;

        }

        /// <summary>
        /// Dispatcher.Invoke runs the change synchronously on the UI thread, so a worker thread can
        /// call this and wait for it. The title changes only when showing with a non-blank title,
        /// so (true, "") keeps the previous title. Hiding calls InvalidateRequerySuggested so
        /// commands re-check CanExecute at once.
        /// </summary>
        public void ShowProgressOverlay(bool trigger, string title = "Progress_Title_PerformAction")
        {
            Dispatcher.Invoke(new Action(
                   () =>
                   {
                       ProgressOverlay.Visibility = trigger ? Visibility.Visible : Visibility.Collapsed;
                       if (trigger && !string.IsNullOrWhiteSpace(title))
                       {
                           ProgressOverlay.ContainerTitle = title;
                       }
                       if (!trigger) CommandManager.InvalidateRequerySuggested();
                   }));
        }

        private void QuestionPopup_OnMouseEnter(object sender, MouseEventArgs e)
        {
            AnswerPopup.Visibility = Visibility.Visible;
        }

        private void QuestionPopup_OnMouseLeave(object sender, MouseEventArgs e)
        {
            AnswerPopup.Visibility = Visibility.Collapsed;
        }

    }
}
