/*
 * Applies the file system's Encrypt or Decrypt call to every file and folder under a root path,
 * subfolders first. Path and Encrypt are set from the command line before EncryptOrDecryptFiles
 * runs, and FilesProcessed reports a running count of files handled. Each failure is logged and
 * the walk goes on.
 */
using System.Collections.Generic;
using System.IO;
using AbSettings;

namespace GDesktopFilesEncrypter.Helper
{
    internal static class EncryptionHelper
    {
        internal delegate void d_FilesProcessed(int files);

        /// <summary>
        /// Raised on the thread that runs EncryptOrDecryptFiles, once per file with the running
        /// count; folders are not counted.
        /// </summary>
        internal static event d_FilesProcessed FilesProcessed;

        private static string rootPath;

        public static string Path
        {
            get { return rootPath; }
            set
            {
                // Quotes around the argument are removed; a null value throws
                // NullReferenceException here.
                rootPath = value.Replace("\"", "");
            }
        }

        public static bool Encrypt { get; set; }

        private static int filesCount;

        public static void EncryptOrDecryptFiles()
        {
            // Reset so each run counts from one. Example: a root with files a and b and a
            // subfolder s holding c walks s first, so handlers get 1 for c, then 2 and 3 for a and
            // b.
            filesCount = 0;
            List<string> visitedDirsAndFiles = new List<string>();
            RecursivelyEncryptOrDecryptFiles(rootPath, visitedDirsAndFiles);
            EncryptOrDecryptFile(rootPath);
        }

        private static void RecursivelyEncryptOrDecryptFiles(string path, ICollection<string> visitedDirsAndFiles)
        {
            try
            {
                // Paths are compared as exact strings, so a folder reached again under the same
                // string is skipped; as a list, each check scans every path seen so far.
                if (visitedDirsAndFiles.Contains(path))
                {
                    return;
                }
                visitedDirsAndFiles.Add(path);
                foreach (string dir in Directory.GetDirectories(path))
                {
                    try
                    {
                        RecursivelyEncryptOrDecryptFiles(dir, visitedDirsAndFiles);
                    }
                    catch (System.Exception ex)
                    {
                        // An error in one subfolder is logged, and the remaining subfolders and
                        // the files of this folder are still processed.
                        G.log(ex);
                    }
                }

                foreach (string file in Directory.GetFiles(path))
                {
                    EncryptOrDecryptFile(file);

                    if (FilesProcessed != null)
                        FilesProcessed(++filesCount);
                }
                // The folder itself is processed after its contents.
                EncryptOrDecryptFile(path);
            }
            catch (System.Exception ex)
            {
                G.log(ex);
            }
        }

        private static void EncryptOrDecryptFile(string file)
        {
            try
            {
                if (Encrypt)
                {
                    // File.Encrypt and File.Decrypt use the NTFS encrypting file system for the
                    // current user; failures such as an unsupported drive are logged and skipped.
                    System.IO.File.Encrypt(file);
                }
                else
                {

                    System.IO.File.Decrypt(file);
                }
            }
            catch (System.Exception ex)
            {
                G.log(ex);
            }
        }
    }
}
