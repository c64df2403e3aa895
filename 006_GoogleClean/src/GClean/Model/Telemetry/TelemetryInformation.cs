/*
 * Version defaults to 1. TelemetryService first reads only the base class from the file to choose
 * which subclass to deserialize.
 */
namespace GClean.Model.Telemetry
{
    public class TelemetryInformationBase
    {
        public int Version { get; set; } = 1;
    }

    public class TelemetryInformationV1 : TelemetryInformationBase
    {
        public bool GRadarAutoStart { get; set; }

        public int ChromeBrowserProfiles { get; set; }

        public bool GoogleEarthInstalled { get; set; }

        public bool GoogleToolbarInstalled { get; set; }
    }
}
