/*
 * Deletes listed files from every browser profile and checks that they are gone. Each entry is a
 * path relative to the profile folder. An entry containing * or ? is a wildcard: a bare * empties
 * the whole folder, and any other pattern deletes matching files directly in that folder. Cleanup
 * keeps going after a failure and then reports false, while the check stops at the first leftover.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using TorroVia.Core.Enums;
using TorroVia.Core.Helpers;
using TorroVia.Core.Interfaces;
using CytaLin.Commons.Interfaces;

namespace TorroVia.Core.Models.Cleaning
{
    public class FileCleaningStrategy : CleaningStrategyBase
    {
        /// <summary>
        /// Entries relative to each profile folder; null or empty means there is nothing to clean.
        /// </summary>
        protected string[] _files;

        public FileCleaningStrategy(IBrowser browser, CleaningDataType cleaningDataType, string[] files, ICytaLin log) : base(browser, cleaningDataType, log)
        {
            this._files = files;
        }

        protected override bool IsAllCleaned()
        {
            return AreFilesCleaned();
        }

        protected override bool DoCleanUp()
        {
            return CleanUpFiles();
        }

        protected virtual bool CleanUpFiles()
        {
            var toReturn = true;

            if (this._files == null || this._files.Length == 0)
                return toReturn;

            foreach (var profile in _browser.GetProfiles())
            {
                // The &= operator still evaluates the call, so every profile is cleaned even after
                // one fails.
                toReturn &= CleanupFilesFromBasePath(profile.FullPath, _files, _log);
            }


            return toReturn;
        }

        protected virtual bool AreFilesCleaned()
        {
            if (this._files == null || this._files.Length == 0)
                return true;

            foreach (var profile in _browser.GetProfiles())
            {
                // Returns at the first profile that still has a listed file.
                if (!AreFilesCleanedFromBasePath(profile.FullPath, _files)) return false;
            }

            return true;
        }

        public static bool CleanupFilesFromBasePath(string basePath, string[] fileEntries, ICytaLin log)
        {
            var toReturn = true;

            // fileEntries must not be null here, because foreach over null throws; the instance
            // callers check for this first.
            foreach (var fileEntry in fileEntries)
            {
                if (IsWildcardEntry(fileEntry))
                    toReturn &= CleanupWildcardEntry(basePath, fileEntry, log);
                else
                    toReturn &= CleanupSimpleEntry(basePath, fileEntry, log);
            }

            return toReturn;
        }

        protected static bool CleanupWildcardEntry(string basePath, string fileEntry, ICytaLin log)
        {
            var toReturn = true;
            var directoryPath = Path.Combine(basePath, Path.GetDirectoryName(fileEntry));
            // A missing folder means there is nothing to delete, and that counts as success.
            if (Directory.Exists(directoryPath))
            {
                var searchPattern = Path.GetFileName(fileEntry);
                try
                {
                    if (searchPattern.Equals("*"))
                    {
                        log?.Debug($"Deleting contents of {directoryPath}...");
                        FileHelper.DeleteDirectoryContents(directoryPath, true);
                    }
                    else
                    {
                        log?.Debug($"Enumerating {searchPattern} in {directoryPath}...");
                        // TopDirectoryOnly means files in subfolders are not touched for patterns
                        // other than *.
                        foreach (var file in Directory.EnumerateFiles(directoryPath, searchPattern, SearchOption.TopDirectoryOnly))
                        {
                            log?.Debug($"Deleting {file}...");
                            File.Delete(file);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any exception ends this entry, leaving its remaining matches undeleted, and
                    // marks it failed; other entries still run.
                    log?.Error($"Error while cleaning {Path.Combine(basePath, fileEntry)}", e);
                    toReturn = false;
                }
            }

            return toReturn;
        }

        protected static bool CleanupSimpleEntry(string basePath, string fileEntry, ICytaLin log)
        {
            var toReturn = true;
            var fullPath = Path.Combine(basePath, fileEntry);
            // File.Exists is false for a folder, so an entry naming a folder is not deleted and
            // counts as success.
            if (File.Exists(fullPath))
            {
                try
                {
                    log?.Debug($"Deleting {fullPath}...");
                    File.Delete(fullPath);
                }
                catch (Exception e)
                {
                    log?.Error($"Error while cleaning {fullPath}", e);
                    toReturn = false;
                }
            }

            return toReturn;
        }

        public static bool AreFilesCleanedFromBasePath(string basePath, string[] fileEntries)
        {
            // Unlike the cleanup, null or empty entries count as cleaned here.
            if (fileEntries == null || fileEntries.Length == 0)
                return true;

            foreach (var fileEntry in fileEntries)
            {
                if (IsWildcardEntry(fileEntry))
                {
                    if (!IsWildcardEntryCleaned(basePath, fileEntry)) return false;
                }
                else
                {
                    if (!IsSimpleEntryCleaned(basePath, fileEntry)) return false;
                }
            }

            return true;
        }

        protected static bool IsWildcardEntryCleaned(string basePath, string fileEntry)
        {
            var directoryPath = Path.Combine(basePath, Path.GetDirectoryName(fileEntry));
            if (Directory.Exists(directoryPath))
            {
                var searchPattern = Path.GetFileName(fileEntry);
                if (searchPattern.Equals("*"))
                {
                    // For *, any file or subfolder still present counts as not cleaned.
                    if (Directory.GetFileSystemEntries(directoryPath).Any())
                        return false;
                }
                else
                {
                    // Other patterns only look at files directly in the folder.
                    if (Directory.EnumerateFiles(directoryPath, searchPattern, SearchOption.TopDirectoryOnly).Any())
                        return false;
                }
            }

            return true;
        }

        protected static bool IsSimpleEntryCleaned(string basePath, string fileEntry)
        {
            return !File.Exists(Path.Combine(basePath, fileEntry));
        }

        protected static bool IsWildcardEntry(string fileEntry)
        {
            // An entry is a wildcard if it contains * or ? anywhere in it.
            return Regex.IsMatch(fileEntry, @"[*?]");
        }

        public override IEnumerable<string> GetToBeDeletedEntries(string columnName)
        {
            throw new NotImplementedException();
        }
    }
}
