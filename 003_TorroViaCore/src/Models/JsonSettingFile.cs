/*
 * Reads and writes single values in a JSON settings file through JsonHelper. The constructor loads
 * the file once through FileHelper. After that, each call reloads the current text from disk with
 * LoadContent before it reads or edits. A read returns the caller's fallback when the path is
 * blank, the key is missing, or parsing throws. A write returns false in the same cases, or when
 * the file cannot be opened for writing, and writes the whole new document otherwise.
 */
using TorroVia.Core.Helpers;
using CytaLin.Commons.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorroVia.Core.Models
{
    public class JsonSettingFile : SettingFile
    {
        public JsonSettingFile(string fullPath, ICytaLin log) : base(fullPath, log, FileHelper.LoadFileContent(fullPath, log))
        {

        }
        public override bool ReadBoolSetting(string settingName, bool fallbackValue)
        {
            if (string.IsNullOrWhiteSpace(FullPath))
            {
                return fallbackValue;
            }

            try
            {

                // The helper returns null for a missing key, and the ?? turns that into the
                // fallback, so a key that exists with the value false is kept as false.
                return JsonHelper.GetValuefromJson<bool>(LoadContent(), settingName) ?? fallbackValue;
            }
            catch (Exception e)
            {
                _log.Error("Error while reading bool setting value " + settingName, e);
                return fallbackValue;
            }
        }

        public override int ReadIntSetting(string settingName, int fallbackValue)
        {
            if (string.IsNullOrWhiteSpace(FullPath))
            {
                return fallbackValue;
            }


            try
            {

                return JsonHelper.GetValuefromJson<int>(LoadContent(), settingName) ?? fallbackValue;
            }
            catch (Exception e)
            {
                _log.Error("Error while reading int setting value " + settingName, e);
                return fallbackValue;
            }
        }
        public override long ReadLongSetting(string settingName, long fallbackValue)
        {
            if (string.IsNullOrWhiteSpace(FullPath))
            {
                return fallbackValue;
            }

            try
            {
                return JsonHelper.GetValuefromJson<long>(LoadContent(), settingName) ?? fallbackValue;
            }
            catch (Exception e)
            {
                _log.Error("Error while reading long setting value " + settingName, e);
                return fallbackValue;
            }
        }
        public override string ReadStringSetting(string settingName, string fallbackValue)
        {
            if (string.IsNullOrWhiteSpace(FullPath))
            {
                return fallbackValue;
            }


            try
            {

                // An empty path or a thrown error gives the fallback, and a missing key does too
                // through ??.
                return JsonHelper.GetStringValuefromJson(LoadContent(), settingName) ?? fallbackValue;
            }
            catch (Exception e)
            {
                _log.Error("Error while reading string setting value " + settingName, e);
                return fallbackValue;
            }
        }

        public override IEnumerable<string> ReadValuesFromArray(string path, string arrayPath)
        {
            if (!string.IsNullOrWhiteSpace(FullPath))
            {
                try
                {

                    // An error is logged and falls through to the empty result below, so callers
                    // never get null.
                    return JsonHelper.GetValuesFromArray(LoadContent(), path, arrayPath);
                }
                catch (Exception e)
                {
                    _log.Error("Error while reading values from array for " + path + " and " + arrayPath, e);
                }
            }

            return Enumerable.Empty<string>();
        }

        public override bool RemoveSetting(string settingName)
        {
            // Removing single settings is not supported for JSON files.
            throw new NotSupportedException();
        }

        public override bool RemoveValueFromArray(string path, string value)
        {
            if (string.IsNullOrWhiteSpace(FullPath))
            {
                return false;
            }


            try
            {
                var content = LoadContent();
                var resultJson = JsonHelper.RemoveValueFromArray(content, path, value);

                // If the edited text matches the original, nothing was removed. The method then
                // returns false without rewriting the file.
                if (resultJson == content)
                {
                    return false; // no change
                }
                else
                {
                    return WriteNewContentToSettingFile(resultJson);
                }
            }
            catch (Exception e)
            {
                _log?.Error("Error while removing value from array " + path, e);
                return false;
            }
        }


        public override bool WriteBoolSetting(string settingName, bool value)
        {
            if (string.IsNullOrWhiteSpace(FullPath))
            {
                return false;
            }

            try
            {
                // A null result from the helper means the value could not be set. The && then
                // skips the write, so the file stays as it was.
                var newContent = JsonHelper.SetValueInJson(LoadContent(), settingName, value);

                return newContent != null && WriteNewContentToSettingFile(newContent);
            }
            catch (Exception e)
            {
                _log?.Error("Error while setting bool value", e);
                return false;
            }
        }


        public override bool WriteIntSetting(string settingName, int value)
        {
            if (string.IsNullOrWhiteSpace(FullPath))
            {
                return false;
            }

            try
            {
                var newContent = JsonHelper.SetValueInJson(LoadContent(), settingName, value);

                // This follows the same rule as the bool write: a null edit result leaves the file
                // untouched and returns false.
                return newContent != null && WriteNewContentToSettingFile(newContent);
            }
            catch (Exception e)
            {
                _log?.Error("Error while setting int value", e);
                return false;
            }
        }

        public override bool WriteStringSetting(string settingName, string value)
        {
            if (string.IsNullOrWhiteSpace(FullPath))
            {
                return false;
            }


            try
            {
                var newContent = JsonHelper.SetValueInJson(LoadContent(), settingName, value);
                // Because the file is rewritten whole, a write also keeps any outside changes that
                // LoadContent picked up just before it.
                return newContent != null && WriteNewContentToSettingFile(newContent);
            }
            catch (Exception e)
            {
                _log?.Error("Error while setting string value", e);
                return false;
            }
        }
    }
}
