namespace AntiBrowserSpyLibrary.Utils
{
    /// <summary>
    /// The privacy settings of a browser the current programs name. The engine offers those a
    /// TorroVia setting backs (SaveLogin, AutoFillFormsOnApps); the others are offered by nothing.
    /// </summary>
    public enum BrowserSettingType
    {
        AutoFillFormsOnApps,
        SaveLogin,
        BlockPersonalizedAds,
        BlockSocialPlugins,
        ClearWhenClose,
        KeepWhenClosingTabsAndWindows,
        EncryptedHTTPSVersion,
        DisableRevertingSecureConnection,
        DoNotShowWebhistoryInOmniboxAndStartPageAnymore,
        DisableWebhistory,
        PredictLoading,
        DisableSearchSuggest,
        PreloadPages,
        PredictSearchStartPage,
        DisableGoogleAlternateErrorPages,
        TranslationService,
        DragAndDropBackgroundPicture,
        OnlyMobileOptimizedPagesFromGoogleSearch,
        MetricsReporting
    }
}
