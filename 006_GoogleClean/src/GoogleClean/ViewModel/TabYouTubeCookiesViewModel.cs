/*
 * Cookies tab for YouTube cookies: the base class gets BrowserCleaningType.Cookies_Youtube, and
 * the progress overlay goes to TabYouTubeCookies, skipped when no instance exists.
 */
using AntiBrowserSpyLibrary.Utils;
using GoogleClean.Controls.Tab;

namespace GoogleClean.ViewModel
{
    /// <summary>
    /// The YouTube cookies of Google Chrome.
    /// </summary>
    public class TabYouTubeCookiesViewModel : CookiesTabViewModel
    {
        public TabYouTubeCookiesViewModel(GCleanBaseViewModel baseViewModel)
            : base(baseViewModel, BrowserCleaningType.Cookies_Youtube)
        {
        }

        protected override void ShowProgressOverlay(bool show)
        {
            TabYouTubeCookies.Instance?.ShowProgressOverlay(show, "Progress_Title_PerformAction");
        }
    }
}
