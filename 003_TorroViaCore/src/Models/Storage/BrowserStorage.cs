/*
 * Holds a list of browser path records. The list is created empty so entries can be added without
 * a null check.
 */
using System.Collections.Generic;

namespace TorroVia.Core.Models.Storage
{
    public class BrowserStorage
    {
        public BrowserStorage()
        {
            Data = new List<BrowserPathData>();
        }
        public List<BrowserPathData> Data { get; set; }
    }
}
