using System.Windows.Input;
using AbCommons.Commands;
using AbCommons.ViewModels;
using AntiBrowserSpyLibrary.Manager.Static;
using AntiBrowserSpyLibrary.Models.Setting;
using AntiBrowserSpyLibrary.Utils;
using System.Threading.Tasks;
using AbCommons.Extensions.System.Threading.Tasks;
using AbDefault;
using System.Windows;
using GClean.View.Dialogs;

namespace GClean.ViewModel.ViewModels {
    /// <summary>
    /// Wraps a GlobalSetting. It has no browser or language key, and ToggleCommand has no
    /// can-execute check.
    /// </summary>
    public class GlobalSettingViewModel : BaseViewModel {
        #region PrivateVariables

        private readonly GlobalSetting _globalSetting;

        #endregion

        #region PropertyValues

        public bool PreferredValue => _globalSetting.PreferredValue;

        public bool Value => _globalSetting.Value;

        public bool IsSetToPreferredValue => _globalSetting.IsSetToPreferredValue;

        private bool _isChangingSettingNow;

        public bool IsChangingSettingNow
        {
            get => _isChangingSettingNow;
            set => SetProperty(ref _isChangingSettingNow, value);
        }

        public GlobalSettingType SettingType => _globalSetting.SettingType;

        public ICommand ToggleCommand { get; set; }

        #endregion

        #region Init

        public GlobalSettingViewModel(GlobalSetting globalSetting) {
            if (HelpProvider.IsDesign)
                return;

            _globalSetting = globalSetting;
            _globalSetting.ValueChanged += _globalSetting_ValueChanged;
            _globalSetting.PreferenceValueChanged += _globalSetting_PreferenceValueChanged;
            // The current value is read first, then the preferred value. Both happen after the
            // handlers are attached, so the first values notify the view.
            Refresh(true);
            RefreshSuggestion();
            InitCommands();
        }

        private void _globalSetting_ValueChanged(object sender, bool oldValue, bool newValue) {
            InvokePropertyChanged(nameof(Value));
            InvokePropertyChanged(nameof(IsSetToPreferredValue));
        }

        private void _globalSetting_PreferenceValueChanged(object sender, bool oldValue, bool newValue) {
            InvokePropertyChanged(nameof(PreferredValue));
            InvokePropertyChanged(nameof(IsSetToPreferredValue));
        }

        private void InitCommands() {
            ToggleCommand = new RelayCommand(Toggle);
        }

        #endregion

        #region Methods

        /// <summary>
        /// With log = true, true is passed on to GlobalSetting.Refresh.
        /// </summary>
        public void Refresh(bool log = true) {
            _globalSetting.Refresh(log);
        }
        public void RefreshSuggestion() {
            _globalSetting.RefreshPreferredValue();
        }

        private void Toggle(object obj) {
            IsChangingSettingNow = true;

            // The toggle writes !Value as read when the command fires. The busy flag is reset on
            // the UI context even if the task faults, the fault is logged, and a fault or a false
            // result is shown to the user.
            Task.Factory.StartNew(() => Toggle(!Value)).LogExceptions(AbstractApplication.Log).ContinueWith(result => {
                IsChangingSettingNow = false;
                if (result.IsFaulted || !result.Result)
                    ShowToggleFailed();
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Tells the user that the switch was not changed, so a switch that stays as it was is
        /// not taken for a change. Runs on the UI thread.
        /// </summary>
        public void ShowToggleFailed() {
            new GeneralMessageDialog {
                MessageTitle = AbstractApplication.Language.GetTranslation("GClean.Dialog.GlobalSettingFailed.Title"),
                Description = AbstractApplication.Language.GetTranslation("GClean.Dialog.GlobalSettingFailed.Description"),
                Owner = Application.Current.MainWindow
            }.ShowDialog();
        }

        public bool Toggle(bool trigger) {
            return _globalSetting.Toggle(trigger);
        }

        #endregion
    }
}
