using AbLog.Commons.Interfaces;
using CytaLin.Commons.Interfaces;
using System;
using System.IO;

namespace AbLog.Commons
{
    /// <summary>
    /// Appends each log line, with time and level, to one text file. The folder is created on
    /// first use, and a line that cannot be written is dropped, so logging never throws.
    /// </summary>
    public class FileLog : ICytaLin
    {
        private readonly object _lock = new object();

        public string FilePath { get; }

        public FileLog(string filePath)
        {
            FilePath = filePath;
        }

        public void Debug(string message, Exception exception = null) => Write(LogLevel.Debug, message, exception);

        public void Info(string message, Exception exception = null) => Write(LogLevel.Info, message, exception);

        public void Warn(string message, Exception exception = null) => Write(LogLevel.Warn, message, exception);

        public void Error(string message, Exception exception = null) => Write(LogLevel.Error, message, exception);

        public void Error(Exception exception) => Write(LogLevel.Error, exception?.Message, exception);

        private void Write(LogLevel level, string message, Exception exception)
        {
            var line = $"{AlbeLix.Helpers.DateTimeProvider.Now:yyyy-MM-dd HH:mm:ss.fff} [{level}] {message}";
            if (exception != null)
            {
                line += Environment.NewLine + exception;
            }

            try
            {
                lock (_lock)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
                    File.AppendAllText(FilePath, line + Environment.NewLine);
                }
            }
            catch (Exception)
            {
                // A log line that cannot be written must not break the caller.
            }
        }
    }
}
