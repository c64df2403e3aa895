/*
 * Plain record of one browser's type together with its executable path and profile path.
 */
using TorroVia.Core.Enums;

namespace TorroVia.Core.Models.Storage
{
    public class BrowserPathData
    {
        public BrowserType BrowserType { get; set; }
        public string ExecutablePath { get; set; }
        public string ProfilePath { get; set; }
    }
}
