using System;
using System.Windows.Input;
using AbCommons.Commands;
using AbCommons.ViewModels;
using GRadar.Model;

namespace GRadar.ViewModel.ViewModels
{
    /// <summary>
    /// Tray notice that a masked browser still runs: it reports the user's answer through Result
    /// and leaves closing the notice to the receiver. Its checkbox turns the mask notices off.
    /// </summary>
    public class BrowserActiveNotificationViewModel : BaseViewModel
    {
        private readonly IAbLog _log;

        private bool _doNotShowAgain;

        public event Action<BrowserActiveNotificationResult> Result;

        public BrowserActiveNotificationSettings Settings { get; }

        public bool DoNotShowAgain
        {
            get => _doNotShowAgain;
            set => SetProperty(ref _doNotShowAgain, value);
        }

        public ICommand CloseBrowserCommand { get; }

        public ICommand IgnoreCommand { get; }

        public BrowserActiveNotificationViewModel(IAbLog log, BrowserActiveNotificationSettings settings)
        {
            _log = log;
            Settings = settings;
            CloseBrowserCommand = new RelayCommand(o => Answer(BrowserActiveNotificationResult.CloseBrowser));
            IgnoreCommand = new RelayCommand(o => Answer(BrowserActiveNotificationResult.Ignore));
        }

        private void Answer(BrowserActiveNotificationResult result)
        {
            _log?.Info($"Browser active notification answered: {result}");
            if (DoNotShowAgain)
            {
                App.GRadarSettings.BrowserMaskShowNotification = false;
            }

            Result?.Invoke(result);
        }
    }
}
