/*
 * Points the shared SQLite cookie reader at a profile's Network\Cookies database and its cookies
 * table, with host_key as the host column.
 */
using TorroVia.Core.Models.Cookies;
using CytaLin.Commons.Interfaces;

namespace TorroVia.Chromium.Models
{
    public sealed class ChromiumProfileCookieProvider : SqliteBasedProfileCookieProvider
    {
        public ChromiumProfileCookieProvider(string profilePath, ICytaLin log)
            : base(
                  System.IO.Path.Combine(profilePath, @"Network\Cookies"),
                  "cookies",
                  new ColumnNames
                  {
                      Host = "host_key"
                  },
                  log
              )
        { }
    }
}
