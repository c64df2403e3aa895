/*
 * Wraps one merged browser setting model for the settings list and passes its on/off value,
 * preference and type through. It also turns its text fields into translation keys under the
 * GClean.Setting. prefix. The model's ValueChanged and PreferredValueChanged events are raised
 * again as property notifications. ToggleCommand asks the model for the opposite value on a
 * background task while the passed toggle control shows its processing state.
 */
using AbCommons.Commands;
using AbCommons.ViewModels;
using AntiBrowserSpyLibrary.Utils;
using GClean.Commons.Controls;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using AbCommons.Extensions.System.Threading.Tasks;
using AbDefault;
using AntiBrowserSpyLibrary.Models.Setting;

namespace GClean.ViewModel.ViewModels
{
    public class MergedBrowserSettingViewModel : BaseViewModel
    {
        #region Private fields

        /// <summary>
        /// Properties read this model on every get, so the UI depends on the model's events to
        /// learn that values changed.
        /// </summary>
        private readonly MergedBrowserSetting _mergedBrowserSetting;
        private const string LanguagePrefix = "GClean.Setting.";

        #endregion Private fields

        #region Public properties

        public BrowserType BrowserType => _mergedBrowserSetting.BrowserType;

        public BrowserSettingType SettingType => _mergedBrowserSetting.SettingType;

        public bool Value => _mergedBrowserSetting.Value;

        public bool PreferredValue => _mergedBrowserSetting.PreferredValue;

        public bool IsUserPreferredValue => _mergedBrowserSetting.IsUserPreferredValue;

        public bool IsSetToPreferredValue => _mergedBrowserSetting.IsSetToPreferredValue;

        public string Title => LanguagePrefix + _mergedBrowserSetting.Title;

        public string Description => LanguagePrefix + _mergedBrowserSetting.Description;

        public string LongDescription => LanguagePrefix + _mergedBrowserSetting.LongDescription;

        public string SortingName => AbstractApplication.Language.GetTranslation(Title);

        public ICommand ToggleCommand { get; set; }

        #endregion Public properties

        #region Constructors

        public MergedBrowserSettingViewModel(MergedBrowserSetting mergedBrowserSetting)
        {
            _mergedBrowserSetting = mergedBrowserSetting;
            InitListener();
            // No CanExecute predicate is passed here; the control's Processing flag is what marks
            // a running toggle.
            ToggleCommand = new RelayCommand(Toggle);
        }

        #endregion Constructors

        #region Private methods

        private void InitListener()
        {
            _mergedBrowserSetting.PreferredValueChanged += OnPreferredValueChanged;
            _mergedBrowserSetting.ValueChanged += OnValueChanged;
        }

        /// <summary>
        /// A value change can make the setting match or miss its preference, so
        /// IsSetToPreferredValue is raised together with Value.
        /// </summary>
        private void OnValueChanged(object sender, bool oldValue, bool newValue)
        {
            InvokePropertyChanged(nameof(Value));
            InvokePropertyChanged(nameof(IsSetToPreferredValue));
        }

        /// <summary>
        /// A preference change affects both the preference display and the match state, but not
        /// Value itself.
        /// </summary>
        private void OnPreferredValueChanged(object sender, bool oldValue, bool newValue)
        {
            InvokePropertyChanged(nameof(PreferredValue));
            InvokePropertyChanged(nameof(IsUserPreferredValue));
            InvokePropertyChanged(nameof(IsSetToPreferredValue));
        }

        public void RefreshSetting()
        {
            _mergedBrowserSetting.Refresh();
        }

        private void Toggle(object obj)
        {
            AbstractApplication.Log?.Info($"[CMD] Toggle {BrowserType} - {SettingType} to {Value}");

            // The parameter must be the ToggleButtonUserControl whose Processing flag is set.
            // Anything else skips the toggle after a debug log.
            if (!(obj is ToggleButtonUserControl button))
            {
                AbstractApplication.Log?.Debug("Missing CommandParameter for ToggleButtonUserControl (" + BrowserType + ", " + SettingType + ")");
                return;
            }

            button.Processing = true;
            // Requests the opposite of Value on a worker thread, and the UI learns the new state
            // through ValueChanged. The continuation runs on the captured context and clears
            // Processing whether or not the toggle threw.
            Task.Factory.StartNew(() => _mergedBrowserSetting.Toggle(!Value)).LogExceptions(AbstractApplication.Log).ContinueWith(task =>
            {
                button.Processing = false;
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        public override string ToString()
        {
            return "Merged Browser Setting " + _mergedBrowserSetting.SettingType + " Type: " + _mergedBrowserSetting.BrowserType;
        }

        #endregion Private methods
    }
}
