/*
 * Names the JSON setting file used for Preferences and Local State; all behavior is inherited from
 * JsonSettingFile.
 */
using TorroVia.Core.Models;
using CytaLin.Commons.Interfaces;

namespace TorroVia.Chromium.Models.Settings
{
    public sealed class ChromiumSettingFile : JsonSettingFile
    {
        public ChromiumSettingFile(string fullPath, ICytaLin log) : base(fullPath, log)
        {
        }


    }
}
