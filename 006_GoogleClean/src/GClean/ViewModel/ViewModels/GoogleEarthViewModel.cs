/*
 * Panel for one Google product, set up by the base class with GoogleType.Earth; it reports whether
 * the product is installed to telemetry on creation.
 */
using AntiBrowserSpyLibrary.Utils;
using GClean.Services;

namespace GClean.ViewModel.ViewModels
{
    public class GoogleEarthViewModel : GoogleViewBaseViewModel
    {
        public GoogleEarthViewModel(GCleanBaseViewModel gCleanBaseViewModel, TelemetryService telemetryService) : base(gCleanBaseViewModel, GoogleType.Earth)
        {
            telemetryService.UpdateGoogleEarthInstallation(GoogleEntityViewModel.IsInstalled);
        }
    }
}
