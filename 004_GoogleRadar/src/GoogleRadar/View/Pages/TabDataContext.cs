using System.Windows;
using GoogleRadar.ViewModel;

namespace GoogleRadar.View.Pages
{
    /// <summary>
    /// Gives a settings page the program's view model, whose tab view models it binds.
    /// </summary>
    internal static class TabDataContext
    {
        public static void Init(FrameworkElement page)
        {
            page.DataContext = GRadarViewModel.Instance;
        }
    }
}
