/*
 * One browser setting, which may sit under a parent and hold children, exposing its value as an
 * int along with its ValueType. Toggle, Switch and SwitchToRecommendation each return a Result;
 * the recommendation methods accept skipCache, and Refresh is separate.
 */
using TorroVia.Core.Enums;
using System;
using System.Collections.Generic;

namespace TorroVia.Core.Interfaces
{
    public interface ISetting
    {
        SettingType SettingType { get; }

        ISetting ParentSetting { get; }

        List<ISetting> Children { get; }

        Type ValueType { get; }

        bool HasToggle { get; }

        int IntValue { get; }

        bool IsSetToRecommendation(bool skipCache = false);

        object GetRecommendation(bool skipCache = false);

        Result Toggle();

        Result Switch(int newValue);

        Result SwitchToRecommendation();

        bool IsEnabled();

        bool IsSettable();

        void Refresh();
    }
}
