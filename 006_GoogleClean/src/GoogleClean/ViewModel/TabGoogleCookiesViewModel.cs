/*
 * Cookies tab for Google tracking cookies: the base class gets BrowserCleaningType.Cookies_Google,
 * and the progress overlay goes to TabGoogleCookies, skipped when no instance exists.
 */
using AntiBrowserSpyLibrary.Utils;
using GoogleClean.Controls.Tab;

namespace GoogleClean.ViewModel
{
    /// <summary>
    /// The Google tracking cookies of Google Chrome.
    /// </summary>
    public class TabGoogleCookiesViewModel : CookiesTabViewModel
    {
        public TabGoogleCookiesViewModel(GCleanBaseViewModel baseViewModel)
            : base(baseViewModel, BrowserCleaningType.Cookies_Google)
        {
        }

        protected override void ShowProgressOverlay(bool show)
        {
            TabGoogleCookies.Instance?.ShowProgressOverlay(show, "Progress_Title_PerformAction");
        }
    }
}
