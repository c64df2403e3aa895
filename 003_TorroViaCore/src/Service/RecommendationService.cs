using TorroVia.Core.Endpoint;
using TorroVia.Core.Enums;
using TorroVia.Core.Models.Storage;

namespace TorroVia.Core.Service
{
    /// <summary>
    /// Answers which value each setting and cleaning should have. Stored recommendations, keyed by
    /// the enum names, come first; without one, a setting that protects the user is recommended
    /// on, any other setting off, and every cleaning but passwords and form data is recommended.
    /// </summary>
    public class RecommendationService
    {
        private static readonly SettingType[] _protectiveSettings =
        {
            SettingType.DoNotTrack, SettingType.AntiPhishing, SettingType.TrackingProtection, SettingType.BlockDangerousDownloads,
            SettingType.WarnAboutSoftware, SettingType.TrackingContent, SettingType.Cryptominers, SettingType.Fingerprinters,
            SettingType.SmartScreen, SettingType.DoNotSell, SettingType.AutoRedirectAmp, SettingType.AutoRedirectTrackingUrls,
            SettingType.ReduceLanguageFingerprinting, SettingType.BlockRecall, SettingType.BlockPings
        };

        private static readonly CleaningDataType[] _notRecommendedCleanings = { CleaningDataType.Password, CleaningDataType.FormData };

        private readonly StorageEndpoint<RecommendationStorage> _storageEndpoint;
        private RecommendationStorage _cache;

        public RecommendationService(StorageEndpoint<RecommendationStorage> storageEndpoint)
        {
            _storageEndpoint = storageEndpoint;
        }

        public bool GetBoolRecommendation(SettingType settingType, bool skipCache)
        {
            return GetStorage(skipCache).BoolRecommendations.TryGetValue(settingType.ToString(), out var value)
                ? value
                : _protectiveSettings.Contains(settingType);
        }

        public int GetIntRecommendation(SettingType settingType, bool skipCache)
        {
            return GetStorage(skipCache).IntRecommendations.TryGetValue(settingType.ToString(), out var value) ? value : 0;
        }

        public bool GetCleaningRecommendation(CleaningDataType cleaningDataType, bool skipCache)
        {
            return GetStorage(skipCache).CleaningRecommendations.TryGetValue(cleaningDataType.ToString(), out var value)
                ? value
                : !_notRecommendedCleanings.Contains(cleaningDataType);
        }

        private RecommendationStorage GetStorage(bool skipCache)
        {
            if (skipCache || _cache == null)
            {
                _cache = _storageEndpoint.Read();
            }

            return _cache;
        }
    }
}
