/*
 * Loads text files with a short retry on sharing conflicts and empties directories on a
 * best-effort basis. LoadFileContent opens the file via GetReadStream, reads all text and pairs it
 * with the encoding EncodingHelper finds; missing or unopenable files give null rather than an
 * exception.
 */
using TorroVia.Core.Models;
using CytaLin.Commons.Interfaces;
using System;
using System.IO;
using System.Threading;

namespace TorroVia.Core.Helpers
{
    public static class FileHelper
    {
        private const int SharingViolationHResult = unchecked((int)0x80070020);

        public static void DeleteDirectoryContents(string path, bool recursive)
        {
            if (string.IsNullOrWhiteSpace(path) || !Directory.Exists(path))
            {
                return;
            }

            DirectoryInfo di = new DirectoryInfo(path);

            // Files that cannot be deleted are skipped silently; listing errors from GetFiles or
            // GetDirectories are not caught.
            foreach (FileInfo file in di.GetFiles())
            {
                try
                {
                    file.Delete();
                }
                catch
                {
                    // Doesn't matter, if we can't delete it
                }
            }

            foreach (DirectoryInfo dir in di.GetDirectories())
            {
                if (recursive)
                {
                    DeleteDirectoryContents(dir.FullName, recursive);
                }
                // A subdirectory is removed only once empty, so without recursion only
                // already-empty ones go, and an undeletable file keeps its folder.
                if (dir.GetFiles().Length == 0 && dir.GetDirectories().Length == 0)
                {
                    dir.Delete();
                }
            }
        }

        public static FileContent LoadFileContent(string fullPath, ICytaLin log)
        {
            if (!File.Exists(fullPath))
                return null;

            FileStream fileStream = GetReadStream(fullPath, log);
            if (fileStream == null)
                return null;

            using (StreamReader sr = new StreamReader(fileStream, detectEncodingFromByteOrderMarks: true))
            {
                // GetEncoding reopens the file by path, which works alongside this FileShare.Read
                // handle; the reader disposes fileStream when done.
                return new FileContent(sr.ReadToEnd(), EncodingHelper.GetEncoding(fullPath));
            }
        }

        private static FileStream GetReadStream(string path, ICytaLin log)
        {
            FileStream fileStream = null;

            // Two attempts in total
            for (int i = 1; i >= 0; i--)
            {
                // A sharing violation waits 100 ms and retries, other IOExceptions log and give up
                // at once, and any other exception logs, waits and retries.
                try
                {
                    fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                    break;
                }
                catch (IOException e)
                {
                    if (e.HResult == SharingViolationHResult)
                    {
                        Thread.Sleep(100);
                    }
                    else
                    {
                        log?.Error(e);
                        return null;
                    }
                }
                catch (Exception e)
                {
                    // IO Exception might be the problem. Try one more time to be sure.
                    log?.Error($"Could not create file stream for {path}.", e);
                    Thread.Sleep(100);
                }
            }

            // Reached after both tries failed; the caller owns and must dispose a returned stream.
            if (fileStream == null)
            {
                log?.Error($"Failed to get a Read handle to {path}.");
                return null;
            }

            return fileStream;
        }
    }
}
