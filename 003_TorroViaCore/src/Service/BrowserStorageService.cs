using TorroVia.Core.Endpoint;
using TorroVia.Core.Enums;
using TorroVia.Core.Models.Storage;

namespace TorroVia.Core.Service
{
    /// <summary>
    /// Stores the executable and profile paths that the user chose for a browser in place of the
    /// default ones, one entry per browser type.
    /// </summary>
    public class BrowserStorageService
    {
        private readonly StorageEndpoint<BrowserStorage> _storageEndpoint;

        public BrowserStorageService(StorageEndpoint<BrowserStorage> storageEndpoint)
        {
            _storageEndpoint = storageEndpoint;
        }

        /// <summary>
        /// Null when nothing is stored for the browser type.
        /// </summary>
        public BrowserPathData GetBrowserPathData(BrowserType browserType)
        {
            return _storageEndpoint.Read().Data.FirstOrDefault(d => d.BrowserType == browserType);
        }

        /// <summary>
        /// Replaces the stored entry of the same browser type.
        /// </summary>
        public void SaveBrowserPathData(BrowserPathData browserPathData)
        {
            var storage = _storageEndpoint.Read();
            storage.Data.RemoveAll(d => d.BrowserType == browserPathData.BrowserType);
            storage.Data.Add(browserPathData);
            _storageEndpoint.Write(storage);
        }
    }
}
