/*
 * Cleans DOM storage by deleting each profile's Local Storage folder and its contents, using the
 * DomCookie data type.
 */
using TorroVia.Core.Enums;
using TorroVia.Core.Models.Cleaning;
using CytaLin.Commons.Interfaces;

namespace TorroVia.Chromium.Models.Cleaning
{
    public class ChromiumDomCookieCleaningStrategy : FolderCleaningStrategy
    {
        private static readonly FolderStrategy[] _folders = new FolderStrategy[]
        {
            new FolderStrategy("Local Storage", FolderStrategyType.DeleteFolderAndContent),
        };


        public ChromiumDomCookieCleaningStrategy(ChromiumBrowserBase browser, ICytaLin log)
            : base(browser, CleaningDataType.DomCookie, _folders, log) { }
    }
}
