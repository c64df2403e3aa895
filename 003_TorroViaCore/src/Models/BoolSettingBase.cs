/*
 * Models an on/off browser setting that is stored in the profile settings files. It keeps the
 * value as a bool and exposes it as 1 or 0 through IntValue. Settings form a tree: the constructor
 * adds each instance to its parent's Children, and a child is settable only while its ancestors
 * are enabled. Every change goes through Switch, which writes with the overridable WriteNewValue
 * and then calls Refresh. Refresh re-reads the value through ReadCurrentValue, and Switch compares
 * that re-read value with the request to decide the result.
 */
using TorroVia.Core.Helpers;
using TorroVia.Core.Interfaces;
using CytaLin.Commons.Interfaces;
using TorroVia.Core.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorroVia.Core.Models
{
    public abstract class BoolSettingBase : ISetting
    {
        protected readonly IBrowser _browser;
        protected readonly ICytaLin _log;

        public string Name { get; }
        public bool Value { get; set; }

        /// <summary>
        /// Any nonzero number stores true, and reading always gives 1 or 0.
        /// </summary>
        public int IntValue { get => Value ? 1 : 0; set => Value = value != 0; }

        public bool FallbackValue { get; }

        public SettingType SettingType { get; }
        public Type ValueType { get; protected set; }

        public ISetting ParentSetting { get; }
        public List<ISetting> Children { get; }

        public bool HasToggle => true;

        protected BoolSettingBase(IBrowser browser, ISetting parentSetting, ICytaLin log, SettingType settingType,
            string name, bool fallbackValue)
        {
            Children = new List<ISetting>();
            _browser = browser;
            _log = log;
            if (parentSetting != null)
            {
                ParentSetting = parentSetting;
                // The parent's Children list must already exist, because the new setting adds
                // itself to it here.
                parentSetting.Children.Add(this);
            }

            SettingType = settingType;
            Name = name;
            FallbackValue = fallbackValue;
            // Bool settings always report BoolEnum as their value type, whatever the setting type
            // is.
            ValueType = typeof(BoolEnum);
        }

        public bool IsEnabled()
        {
            return Value;
        }

        public virtual bool IsSettable()
        {
            // This check is recursive, so a grandchild is settable only if its parent and
            // grandparent are both enabled, up to a root with no parent.
            return ParentSetting == null || ParentSetting.IsEnabled() && ParentSetting.IsSettable();
        }

        public void Refresh()
        {
            Value = ReadCurrentValue();
        }

        public Result Toggle()
        {
            return Switch(IsEnabled() == false ? 1 : 0);
        }

        public Result Switch(int newValue)
        {
            // Nothing is written while the browser is running, and the caller gets BrowserActive
            // instead.
            if (_browser.IsActive())
            {
                return Result.BrowserActive;
            }

            try
            {
                WriteNewValue(newValue != 0);
                Refresh();
                // Success is judged by the value read back, not by what WriteNewValue returns. If
                // Switch(1) reads back false, the result is Undetermined. A request of 2 writes
                // true, reads back 1, and is also reported as Undetermined.
                return newValue == IntValue ? Result.Successful : Result.Undetermined;
            }
            catch (Exception e)
            {
                _log?.Warn($"Error while changing value of '{SettingType}' for browser '{_browser.BrowserType}' to '{newValue}'",
                    e);
                return Result.Failed;
            }
        }

        public Result SwitchToRecommendation()
        {
            if (!IsSettable())
            {
                return Result.Failed;
            }

            // The recommendation comes back as a boxed bool and is turned into 1 or 0 for Switch.
            var result = Switch((bool)GetRecommendation(skipCache: false) ? 1 : 0);
            if (result == Result.Successful)
            {
                // Children are handled only after this setting succeeds, and each child recurses
                // into its own children. All stops at the first child that does not succeed, so
                // the children after it are not changed.
                return Children.All(c => c.SwitchToRecommendation() == Result.Successful)
                    ? Result.Successful
                    : Result.Failed;
            }

            return result;
        }

        public object GetRecommendation(bool skipCache = false)
        {
            return _browser.GetRecommendationService().GetBoolRecommendation(SettingType, skipCache);
        }

        public virtual bool IsSetToRecommendation(bool skipCache = false)
        {
            if (!IsSettable())
            {
                // An unsettable setting takes its parent's answer, and a setting with no parent
                // counts as not set to its recommendation.
                return ParentSetting?.IsSetToRecommendation(skipCache) ?? false;
            }

            return Value == (bool)GetRecommendation(skipCache);
        }

        protected virtual bool WriteNewValue(bool newValue)
        {
            return ProfileSettingHelper.WriteBoolSettingToAllProfileSettingFiles(_browser, Name, newValue);
        }


        protected virtual bool ReadCurrentValue()
        {
            var value = ProfileSettingHelper.GetBoolSettingValueFromAllProfileSettingFiles(_browser, Name, FallbackValue);

            if (value == null)
            {
                // When no profile file gives a value, the opposite of the recommendation is
                // assumed. The setting then shows as not matching its recommendation instead of
                // falsely matching it.
                return !(bool)GetRecommendation(skipCache: false);
            }

            return value.GetValueOrDefault();
        }
    }
}
