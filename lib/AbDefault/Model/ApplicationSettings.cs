using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace AbDefault.Model
{
    /// <summary>
    /// Base of a program's settings, kept as one JSON object in FilePath. A derived class
    /// declares its settings as properties that read through GetValue (with their default) and
    /// write through SetValue, which saves at once. Two programs may share one file (GClean and
    /// GRadar): a read or a change first takes the file again when someone else has written it.
    /// </summary>
    public abstract class ApplicationSettings
    {
        private readonly object _lock = new object();
        private Dictionary<string, JsonElement> _values;
        private DateTime _fileTime;

        protected ApplicationSettings(string filePath)
        {
            FilePath = filePath;
            Reload();
        }

        public string FilePath { get; }

        /// <summary>
        /// Reads the file again. A missing or broken file holds no settings, so the defaults apply.
        /// </summary>
        public void Reload()
        {
            lock (_lock)
            {
                _fileTime = File.GetLastWriteTimeUtc(FilePath);
                try
                {
                    _values = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath));
                }
                catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException || exception is JsonException)
                {
                    _values = null;
                }

                _values ??= new Dictionary<string, JsonElement>();
            }
        }

        /// <summary>
        /// Writes the settings into the file, created with its folder when missing. False when the
        /// file could not be written.
        /// </summary>
        public bool Save()
        {
            lock (_lock)
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
                    File.WriteAllText(FilePath, JsonSerializer.Serialize(_values, new JsonSerializerOptions { WriteIndented = true }));
                    _fileTime = File.GetLastWriteTimeUtc(FilePath);
                    return true;
                }
                catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// The stored value of the calling property, or defaultValue when none is stored.
        /// </summary>
        protected T GetValue<T>(T defaultValue, [CallerMemberName] string name = null)
        {
            lock (_lock)
            {
                ReloadWhenChanged();
                return _values.TryGetValue(name, out var element) ? element.Deserialize<T>() : defaultValue;
            }
        }

        /// <summary>
        /// Stores the value of the calling property and saves the file at once.
        /// </summary>
        protected void SetValue<T>(T value, [CallerMemberName] string name = null)
        {
            lock (_lock)
            {
                ReloadWhenChanged();
                _values[name] = JsonSerializer.SerializeToElement(value);
                Save();
            }
        }

        private void ReloadWhenChanged()
        {
            if (File.GetLastWriteTimeUtc(FilePath) != _fileTime)
            {
                Reload();
            }
        }
    }
}
