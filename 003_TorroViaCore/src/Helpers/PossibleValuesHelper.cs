/*
 * Maps each SettingType to the enum listing its allowed values, with BoolEnum as the default, and
 * turns such an enum into its numeric values.
 */
using System;
using System.Collections.Generic;
using TorroVia.Core.Enums;

namespace TorroVia.Core.Helpers
{
	public static class PossibleValuesHelper
	{

		public static Type GetValueType(SettingType settingType)
		{
			return settingType switch
			{
				SettingType.ReferrerHeader => typeof(ReferrerHeaderState),
				SettingType.TrackingProtection => typeof(TrackingProtectionState),
				SettingType.TrackingContent => typeof(TrackingProtectionContentState),
				SettingType.TrackingPrevention => typeof(TrackingPreventionState),
				SettingType.Cookies => typeof(TrackingProtectionCookiesState),
				SettingType.WebRtcIpHandling => typeof(WebRtcIpHandlingPolicy),
				_ => typeof(BoolEnum),
			};
		}
				
		public static IEnumerable<int> GetValueList(Type type)
		{
			
			var values = Enum.GetValues(type);
			var list = new List<int>();

			foreach (var value in values)
			{
				// Each boxed member is unboxed straight to int, which throws unless the enum's
				// underlying type is int.
				list.Add((int)value);
			}

			return list;
		}
	}
}
