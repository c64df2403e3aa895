/*
 * Extension methods on IBrowser that read one setting from every profile settings file and write
 * one value to all of those files.
 */
using System;
using System.Linq;
using TorroVia.Core.Interfaces;

namespace TorroVia.Core.Helpers
{
	public static class ProfileSettingHelper
	{
		public static bool? GetBoolSettingValueFromAllProfileSettingFiles(this IBrowser browser, string settingName, bool fallbackValue)
		{
			var setting =
				browser.GetAllProfileSettingFiles().Select(file => file.ReadBoolSetting(settingName, fallbackValue)).Distinct();

			// Distinct collapses equal values, so a single result means every file agrees.
			// Disagreement or having no files gives null: true, true, false yields null.
			return setting.Count() != 1 ? null : setting.First();
		}
		
		public static string? GetStringSettingValueFromAllProfileSettingFiles(this IBrowser browser, string settingName, string fallbackValue)
		{
			var setting =
				browser.GetAllProfileSettingFiles().Select(file => file.ReadStringSetting(settingName, fallbackValue)).Distinct();

			return setting.Count() != 1 ? null : setting.First();
		}
		
		public static int? GetIntSettingValueFromAllProfileSettingFiles(this IBrowser browser, string settingName, int fallbackValue)
		{
			var setting =
				browser.GetAllProfileSettingFiles().Select(file => file.ReadIntSetting(settingName, fallbackValue)).Distinct();

			return setting.Count() != 1 ? null : setting.First();
		}



		public static bool WriteBoolSettingToAllProfileSettingFiles(this IBrowser browser, string settingName,  bool value)
		{
			// All stops at the first file whose write returns false, so later files are left
			// unwritten, and it returns true when there are no files.
			return browser.GetAllProfileSettingFiles().All(file => file.WriteBoolSetting(settingName, value));
		}
		
		public static bool WriteStringSettingToAllProfileSettingFiles(this IBrowser browser, string settingName,  string value)
		{
			return browser.GetAllProfileSettingFiles().All(file => file.WriteStringSetting(settingName, value));
		}
		
		public static bool WriteIntSettingToAllProfileSettingFiles(this IBrowser browser, string settingName,  int value)
		{
			return browser.GetAllProfileSettingFiles().All(file => file.WriteIntSetting(settingName, value));
		}
	}
}
