/*
 * Passes its read and write delegates unchanged to SettingState and adds only the Google program
 * type they belong to.
 */
using AntiBrowserSpyLibrary.Utils;
using System;

namespace AntiBrowserSpyLibrary.Models.Setting
{
    /// <summary>
    /// One option of a Google program.
    /// </summary>
    public class GoogleSetting : SettingState
    {
        internal GoogleSetting(BaseSetting baseSetting, GoogleType googleType, Func<bool> read, Func<bool, bool> write)
            : base(baseSetting, read, write)
        {
            GoogleType = googleType;
        }

        public GoogleType GoogleType { get; }
    }
}
