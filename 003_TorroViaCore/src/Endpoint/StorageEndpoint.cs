using CytaLin.Commons.Interfaces;
using System;
using System.IO;
using System.Text.Json;

namespace TorroVia.Core.Endpoint
{
    /// <summary>
    /// Keeps one object of type T as a JSON file. Read never returns null: a missing or unreadable
    /// file gives a new T, so callers can use the result at once.
    /// </summary>
    public class StorageEndpoint<T> where T : new()
    {
        private static readonly JsonSerializerOptions _jsonOptions = new JsonSerializerOptions { WriteIndented = true };

        private readonly string _filePath;
        private readonly ICytaLin _log;

        public StorageEndpoint(string filePath, ICytaLin log = null)
        {
            _filePath = filePath;
            _log = log;
        }

        public T Read()
        {
            try
            {
                if (File.Exists(_filePath))
                {
                    return JsonSerializer.Deserialize<T>(File.ReadAllText(_filePath), _jsonOptions) ?? new T();
                }
            }
            catch (Exception ex)
            {
                _log?.Error($"Error while reading {_filePath}", ex);
            }

            return new T();
        }

        /// <summary>
        /// The folder is created when missing. The new content goes to a temporary file first, so
        /// a failed write leaves the previous file whole.
        /// </summary>
        public void Write(T data)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_filePath)));
            var tempPath = _filePath + ".tmp";
            File.WriteAllText(tempPath, JsonSerializer.Serialize(data, _jsonOptions));
            File.Move(tempPath, _filePath, true);
        }
    }
}
