/*
 * Builds BackupMetaData for a new backup and asks each given browser for its version once;
 * ArchivePath stays unset and BackupEntries starts empty.
 */
using System.Collections.Generic;
using TorroVia.Core.Interfaces;

namespace TorroVia.Core.Models.Backup
{
    public static class BackupMetaDataFactory
    {
        public static BackupMetaData Create(System.DateTime dateTime, bool hasPassword, List<IBrowser> browsers, bool isAutomatic)
        {
            var browserVersions = new Dictionary<Enums.BrowserType, string>();
            // Dictionary.Add throws ArgumentException when two browsers report the same
            // BrowserType.
            foreach (var browser in browsers)
                browserVersions.Add(browser.BrowserType, browser.GetVersion());


            return new BackupMetaData
            {
                TimeStamp = dateTime,
                HasPassword = hasPassword,
                BrowserVersions = browserVersions,
                IsAutomatic = isAutomatic
            };
        }
    }
}
