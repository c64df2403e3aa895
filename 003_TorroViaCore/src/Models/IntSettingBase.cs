/*
 * Models a browser setting stored as an integer in the profile settings files. It can have several
 * possible values, and one value, DisabledValue, is the only one that counts as off. Its tree
 * shape and its Switch, Refresh and ReadCurrentValue flow match the bool base. The value type
 * comes from PossibleValuesHelper based on the setting type, and it decides both whether a toggle
 * is offered and which fallback is used when nothing is stored.
 */
using TorroVia.Core.Enums;
using TorroVia.Core.Helpers;
using TorroVia.Core.Interfaces;
using CytaLin.Commons.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorroVia.Core.Models
{
    public abstract class IntSettingBase : ISetting
    {
        /// <summary>
        /// Toggle writes EnabledValue when turning the setting on, and IsEnabledValue treats every
        /// value except DisabledValue as on.
        /// </summary>
        protected readonly int EnabledValue;
        protected readonly int DisabledValue;
        protected readonly IBrowser _browser;
        protected readonly ICytaLin _log;

        public string Name { get; }
        public int IntValue { get; set; }
        public int FallbackValue { get; }

        public SettingType SettingType { get; }
        public Type ValueType { get; protected set; }

        public ISetting ParentSetting { get; }

        public List<ISetting> Children { get; }

        /// <summary>
        /// A toggle is offered only when the value enum has two members or fewer, for example an
        /// off and an on state.
        /// </summary>
        public bool HasToggle => Enum.GetValues(ValueType).Length <= 2;

        protected IntSettingBase(IBrowser browser, ISetting parentSetting, ICytaLin log, SettingType settingType,
            string name, int fallbackValue, int enabledValue, int disabledValue = 0)
        {
            _browser = browser;
            Children = new List<ISetting>();
            if (parentSetting != null)
            {
                ParentSetting = parentSetting;
                // The parent's Children list must already exist, because this setting adds itself
                // to it.
                parentSetting.Children.Add(this);
            }

            _log = log;
            SettingType = settingType;
            Name = name;
            FallbackValue = fallbackValue;
            ValueType = PossibleValuesHelper.GetValueType(settingType);

            EnabledValue = enabledValue;
            DisabledValue = disabledValue;
        }

        public bool IsEnabled()
        {
            return IsEnabledValue(IntValue);
        }

        /// <summary>
        /// This base is always settable and does not check the parent's state, unlike the bool
        /// base, unless a subclass overrides it.
        /// </summary>
        public virtual bool IsSettable()
        {
            return true;
        }

        public void Refresh()
        {
            IntValue = ReadCurrentValue();
        }


        public Result Toggle()
        {
            // Example with EnabledValue 1 and DisabledValue 0: a current value of 2 counts as
            // enabled, so Toggle switches it to 0.
            return Switch(IsEnabled() ? DisabledValue : EnabledValue);
        }

        public Result Switch(int newValue)
        {
            if (_browser.IsActive())
            {
                return Result.BrowserActive;
            }

            try
            {
                WriteNewValue(newValue);
                Refresh();
                // Success means the re-read IntValue equals the request. An exception while
                // writing is logged and reported as Failed.
                return newValue == IntValue ? Result.Successful : Result.Undetermined;
            }
            catch (Exception e)
            {
                _log?.Warn($"Error while changing value of '{SettingType}' for browser '{_browser.BrowserType}' to '{newValue}'",
                    e);
                return Result.Failed;
            }
        }

        public object GetRecommendation(bool skipCache = false)
        {
            return _browser.GetRecommendationService().GetIntRecommendation(SettingType, skipCache);
        }

        public bool IsSetToRecommendation(bool skipCache = false)
        {
            if (!IsSettable())
            {
                return ParentSetting?.IsSetToRecommendation(skipCache) ?? false;
            }

            // The recommendation comes back as a boxed int and is unboxed here.
            return IntValue == (int)GetRecommendation(skipCache);
        }

        public Result SwitchToRecommendation()
        {
            if (!IsSettable())
            {
                return Result.Failed;
            }

            var result = Switch((int)GetRecommendation(skipCache: false));
            if (result == Result.Successful)
            {
                // Children are switched only after this setting succeeds. All stops at the first
                // child that does not succeed, so the children after it are not changed.
                return Children.All(c => c.SwitchToRecommendation() == Result.Successful)
                    ? Result.Successful
                    : Result.Failed;
            }

            return result;
        }

        protected virtual bool WriteNewValue(int newValue)
        {
            return ProfileSettingHelper.WriteIntSettingToAllProfileSettingFiles(_browser, Name, newValue);
        }

        protected virtual int ReadCurrentValue()
        {
            var value =
                ProfileSettingHelper.GetIntSettingValueFromAllProfileSettingFiles(_browser, Name, FallbackValue);

            if (value == null)
            {
                // With no stored value, the first possible value that differs from the
                // recommendation is used. For example, values 0, 1 and 2 with recommendation 0
                // give 1. If no value differs, FirstOrDefault gives 0.
                return PossibleValuesHelper.GetValueList(ValueType).FirstOrDefault(x =>
                    x != (int)GetRecommendation(skipCache: false));
                // use different from recommendation val as fallback;
            }

            return value.GetValueOrDefault();
        }

        protected virtual bool IsEnabledValue(int value)
        {
            // Only the exact DisabledValue counts as off. Subclasses can override this to use a
            // different rule.
            return value != DisabledValue;
        }
    }
}
