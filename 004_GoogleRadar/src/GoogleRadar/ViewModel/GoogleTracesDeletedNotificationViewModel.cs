/*
 * Notice shown after traces were deleted, with a "do not show again" box. Closing it clears the
 * traces tab's FinishedDialogShown flag and can switch the notice off.
 */
using System.Windows.Input;
using AntiBrowserSpyLibrary.Utils;

namespace GoogleRadar.ViewModel
{
    public class GoogleTracesDeletedNotificationViewModel : NotificationViewModel
    {
        #region fields

        private bool _doNotShowAgain;

        #endregion

        #region properties

        public bool DoNotShowAgain
        {
            get { return _doNotShowAgain; }
            set
            {
                _doNotShowAgain = value;
                InvokePropertyChanged("DoNotShowAgain");
            }
        }

        public ICommand CustomCloseCommand { get; set; }

        #endregion

        #region constructor

        public GoogleTracesDeletedNotificationViewModel(int duration = 5)
            : base(duration)
        {
            Duration = duration;

            InitCommands();
            // This reads GRadarViewModel.Instance.TabGoogleTracesViewModel, so it must not run
            // before that view model exists. The box starts checked when the notice is currently
            // turned off.
            DoNotShowAgain = !GRadarViewModel.Instance.TabGoogleTracesViewModel.ShowTracesDeleted;
        }

        #endregion

        #region methods

        private void InitCommands()
        {
            CustomCloseCommand = new RelayCommand((p) => this.CustomClose(p));
        }
        private void CustomClose(object obj)
        {
            GRadarViewModel.Instance.TabGoogleTracesViewModel.FinishedDialogShown = false;
            // A checked box only turns the notice off; an unchecked box leaves ShowTracesDeleted
            // as it is.
            if (DoNotShowAgain)
            {
                GRadarViewModel.Instance.TabGoogleTracesViewModel.ShowTracesDeleted = false;
            }
            CloseNotificationCommand.Execute(obj);
        }

        #endregion
    }
}
