using AntiBrowserSpyLibrary.Cleaning;
using AntiBrowserSpyLibrary.Manager;
using AntiBrowserSpyLibrary.Utils;
using System.Collections.ObjectModel;
using System.Linq;

namespace AntiBrowserSpyLibrary.Entities
{
    /// <summary>
    /// One Google program with the cleanings of its traces.
    /// </summary>
    public class GoogleEntity
    {
        private readonly GoogleProduct _product;

        internal GoogleEntity(GoogleType googleType)
        {
            GoogleType = googleType;
            _product = GoogleProduct.Get(googleType);
            Cleanings = new ObservableCollection<GoogleCleaning>(_product?.Traces.Keys.Select(a => new GoogleCleaning(googleType, a, TextKey(googleType, a)))
                ?? Enumerable.Empty<GoogleCleaning>());
        }

        public GoogleType GoogleType { get; }

        public string Name => _product?.Name ?? GoogleType.ToString();

        public bool IsInstalled => _product?.IsInstalled ?? false;

        public bool IsActive => InstallManager.IsGoogleProductActive(GoogleType);

        public ObservableCollection<GoogleCleaning> Cleanings { get; }

        public void RefreshCleanings()
        {
            foreach (var cleaning in Cleanings)
            {
                cleaning.Refresh();
            }
        }

        private static string TextKey(GoogleType googleType, Actions action)
        {
            switch (action)
            {
                case Actions.ClearPicasaCache:
                    return "PicasaCleanCache";
                case Actions.ClearHistory:
                    return "EarthCleanHistory";
                default:
                    return googleType == GoogleType.GoogleEarth ? "EarthCleanCache" : "CleanCache";
            }
        }
    }
}
