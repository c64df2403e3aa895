/*
 * Panel for one Google product, set up by the base class with GoogleType.Toolbar; it reports
 * whether the product is installed to telemetry on creation.
 */
using AntiBrowserSpyLibrary.Utils;
using GClean.Services;

namespace GClean.ViewModel.ViewModels
{
    public class GoogleToolbarViewModel : GoogleViewBaseViewModel
    {
        public GoogleToolbarViewModel(GCleanBaseViewModel gCleanBaseViewModel, TelemetryService telemetryService) : base(gCleanBaseViewModel, GoogleType.Toolbar)
        {
            telemetryService.UpdateGoogleToolbarInstallation(GoogleEntityViewModel.IsInstalled);
        }
    }
}
