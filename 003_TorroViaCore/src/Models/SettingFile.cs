/*
 * Base for a settings file that keeps its last known text and encoding next to its path.
 * Subclasses supply typed reads and writes. They get fresh text from LoadContent and save edits
 * through WriteNewContentToSettingFile, which opens the file for exclusive writing with retries
 * and writes in the stored encoding. Content and Encoding are replaced on each load and after each
 * successful write.
 */
using TorroVia.Core.Helpers;
using TorroVia.Core.Interfaces;
using CytaLin.Commons.Interfaces;
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Threading;

namespace TorroVia.Core.Models
{
    public abstract class SettingFile : ISettingFile
    {
        protected readonly ICytaLin _log;
        public abstract bool WriteBoolSetting(string settingName, bool value);

        public abstract bool ReadBoolSetting(string settingName, bool fallbackValue);

        public abstract int ReadIntSetting(string settingName, int fallbackValue);

        public abstract long ReadLongSetting(string settingName, long fallbackValue);

        public abstract bool WriteIntSetting(string settingName, int value);

        public abstract string ReadStringSetting(string settingName, string fallbackValue);
        public abstract bool WriteStringSetting(string settingName, string value);


        public abstract bool RemoveSetting(string settingName);
        public abstract bool RemoveValueFromArray(string path, string value);
        public abstract IEnumerable<string> ReadValuesFromArray(string path, string arrayPath);
        public string FullPath { get; set; }
        public string Content { get; set; }
        public Encoding Encoding { get; set; }

        protected SettingFile(string fullPath, ICytaLin log, FileContent fileContent)
        {
            FullPath = fullPath;
            _log = log;
            // A null FileContent, such as from a failed load, leaves both Content and Encoding
            // null.
            Content = fileContent?.Content;
            Encoding = fileContent?.Encoding;
        }

        public string LoadContent()
        {

            // A missing file keeps the cached Content instead of clearing it, so the last known
            // text is returned.
            if (File.Exists(FullPath))
            {
                var fileContent = FileHelper.LoadFileContent(FullPath, _log);
                Content = fileContent?.Content;
                Encoding = fileContent?.Encoding;
            }

            return Content;
        }

        protected bool WriteNewContentToSettingFile(string newContent)
        {
            // FileMode.Create empties the file before writing, so newContent must be the complete
            // document.
            using (var writeStreamIfPossible = GetWriteStream(FullPath))
            {
                if (writeStreamIfPossible == null)
                {
                    return false;
                }   

                // The encoding from the last load is reused so the file keeps its original
                // encoding when it is rewritten.
                using (var sw = new StreamWriter(writeStreamIfPossible, Encoding))
                {
                    sw.Write(newContent);
                    // The cache is updated only after Write succeeds, so a later LoadContent of a
                    // missing file returns the new text.
                    Content = newContent;
                }
            }
            return true;
        }

        private FileStream GetWriteStream(string path)
        {
            // This HResult is the Windows sharing-violation code, which means another process has
            // the file open.
            const int ERROR_SHARING_VIOLATION = unchecked((int)0x80070020);

            int numTries = 10;
            // Counting down from 10 to 0 inclusive gives up to 11 attempts with 100 ms pauses,
            // roughly 1.1 seconds in all. Exceptions other than IOException, such as access
            // denied, are not caught here and go up to the caller.
            while (numTries >= 0)
            {
                try
                {
                    return new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None);
                }
                catch (IOException ex)
                {
                    if (ex.HResult != ERROR_SHARING_VIOLATION)
                    {
                        // Some other issue...
                        _log?.Error(ex);
                        return null;
                    }

                    // Wait a moment in case another process has the file open briefly.
                    Thread.Sleep(100);
                    numTries--;
                }
            }

            // We never got the stream, so return null to let the caller know.
            _log?.Error($"Failed to get a write handle to {path}.");
            return null;
        }
        /// <summary>
        /// Whitespace-only text counts as not loaded.
        /// </summary>
        public bool ContentLoaded => !String.IsNullOrWhiteSpace(Content);
    }
}
