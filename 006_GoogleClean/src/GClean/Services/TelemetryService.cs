/*
 * Keeps the last reported values of four metrics in ti.json under local app data. A local
 * telemetry event is sent only when a value changes, or once per metric on the first run. The
 * constructor loads the file. Each Update method then sets the new value, rewrites the whole file
 * and sends its event only after the write succeeds. The Version field chooses how the file is
 * read and written.
 */
using AbTelemetry;
using AbCommons.Helper;
using AbCommons.Models;
using AbLog.Commons.Interfaces;
using GClean.Model.Telemetry;
using System;
using System.IO;

namespace GClean.Services
{
    public class TelemetryService
    {
        /// <summary>
        /// Combined with the local app data path in the constructor.
        /// </summary>
        private static string _telemetryInformationFileName = "ti.json";

        /// <summary>
        /// Category, action and label strings passed to AbTelemetryFacade.AddLocalEventTelemetry
        /// for each metric.
        /// </summary>
        private static string _configurationCategory = "configuration";
        private static string _configurationGRadarAutostartAction = "gradar_autostart";
        private static string _configurationGRadarAutostartLabel = "gradar_autostart:enabled";

        private static string _environmentCategory = "environment";
        private static string _environmentGoogleEarthAction = "google_earth_installed";
        private static string _environmentGoogleEarthLabel = "google_earth:installed";
        private static string _environmentGoogleToolbarAction = "google_toolbar_installed";
        private static string _environmentGoogleToolbarLabel = "google_toolbar:installed";
        private static string _environmentGoogleChromeProfilesAction = "google_chrome_profiles";
        private static string _environmentGoogleChromeProfilesLabel = "google_chrome:profile_count";

        private readonly IAbLog _log;
        private readonly AppInformation _appInformation;
        private readonly string _telemetryInformationFilePath;

        /// <summary>
        /// Not null once the constructor has run, because ReadInformation falls back to a new
        /// instance.
        /// </summary>
        private TelemetryInformationV1 _telemetryInformation;
        /// <summary>
        /// True only when no file existed at construction. Together with the flags below, it forces
        /// one event per metric on a first run even when the value equals the default. For example,
        /// UpdateBrowserProfileCounts(0) still sends 0.
        /// </summary>
        private bool _initialTelemetryInformation;
        /// <summary>
        /// Held in memory only. After the first successful write the file exists, so on the next
        /// start the initial flag is false and these flags have no effect.
        /// </summary>
        private bool _initialGRadarEventSent;
        private bool _initialGoogleEarthEventSent;
        private bool _initialGoogleToolbarEventSent;
        private bool _initialBrowserProfileEventSent;

        public TelemetryService(IAbLog log, AppInformation appInformation)
        {
            _log = log;
            _appInformation = appInformation;

            _telemetryInformationFilePath = Path.Combine(ApplicationPathHelper.GetApplicationLocalAppDataPath(_appInformation), _telemetryInformationFileName);

            // Must run before any Update method, because each one reads _telemetryInformation.
            ReadInformation();

            _log?.Info("TelemetryService initalized");
        }

        public void UpdateGRadarAutostart(bool currentValue)
        {
            var previousValue = _telemetryInformation.GRadarAutoStart;

            // The event is raised only after the file write succeeds; if the write fails, the
            // previous value is restored, so the same change is retried on the next call.
            if (currentValue != previousValue || (_initialTelemetryInformation && !_initialGRadarEventSent))
            {
                _telemetryInformation.GRadarAutoStart = currentValue;

                if (WriteInformation())
                {
                    // Sends the flag as 1 or 0. The final argument is false here, while the three
                    // environment events pass true.
                    AbTelemetryFacade.AddLocalEventTelemetry(
                        _configurationCategory,
                        _configurationGRadarAutostartAction,
                        _configurationGRadarAutostartLabel,
                        _telemetryInformation.GRadarAutoStart ? 1 : 0,
                        null,
                        false);

                    _initialGRadarEventSent = true;
                }
                else
                {
                    _telemetryInformation.GRadarAutoStart = previousValue;
                }
            }
        }

        public void UpdateGoogleEarthInstallation(bool currentValue)
        {
            var previousValue = _telemetryInformation.GoogleEarthInstalled;

            // Same pattern of comparing, writing and then sending as the autostart update,
            // including restoring the value if the write fails.
            if (currentValue != previousValue || (_initialTelemetryInformation && !_initialGoogleEarthEventSent))
            {
                _telemetryInformation.GoogleEarthInstalled = currentValue;

                if (WriteInformation())
                {
                    AbTelemetryFacade.AddLocalEventTelemetry(
                        _environmentCategory,
                        _environmentGoogleEarthAction,
                        _environmentGoogleEarthLabel,
                        _telemetryInformation.GoogleEarthInstalled ? 1 : 0,
                        null,
                        true);

                    _initialGoogleEarthEventSent = true;
                }
                else
                {
                    _telemetryInformation.GoogleEarthInstalled = previousValue;
                }
            }
        }

        public void UpdateGoogleToolbarInstallation(bool currentValue)
        {
            var previousValue = _telemetryInformation.GoogleToolbarInstalled;

            if (currentValue != previousValue || (_initialTelemetryInformation && !_initialGoogleToolbarEventSent))
            {
                _telemetryInformation.GoogleToolbarInstalled = currentValue;

                if (WriteInformation())
                {
                    AbTelemetryFacade.AddLocalEventTelemetry(
                        _environmentCategory,
                        _environmentGoogleToolbarAction,
                        _environmentGoogleToolbarLabel,
                        _telemetryInformation.GoogleToolbarInstalled ? 1 : 0,
                        null,
                        true);

                    _initialGoogleToolbarEventSent = true;
                }
                else
                {
                    _telemetryInformation.GoogleToolbarInstalled = previousValue;
                }
            }
        }

        /// <summary>
        /// The count itself is the event value. For example, 3 profiles sends 3, and a second call
        /// with 3 sends nothing.
        /// </summary>
        public void UpdateBrowserProfileCounts(int currentValue)
        {
            var previousValue = _telemetryInformation.ChromeBrowserProfiles;

            if (currentValue != previousValue || (_initialTelemetryInformation && !_initialBrowserProfileEventSent))
            {
                _telemetryInformation.ChromeBrowserProfiles = currentValue;

                if (WriteInformation())
                {
                    AbTelemetryFacade.AddLocalEventTelemetry(
                        _environmentCategory,
                        _environmentGoogleChromeProfilesAction,
                        _environmentGoogleChromeProfilesLabel,
                        _telemetryInformation.ChromeBrowserProfiles,
                        null,
                        true);

                    _initialBrowserProfileEventSent = true;
                }
                else
                {
                    _telemetryInformation.ChromeBrowserProfiles = previousValue;
                }
            }
        }

        private void ReadInformation()
        {
            if (File.Exists(_telemetryInformationFilePath))
            {
                _log?.Info("Reading existing information from file");

                try
                {
                    // The file is read twice: first as the base class to get Version, then in full
                    // as the matching subclass.
                    var tmpTelemetry = SerializationHelper.JsonDeserializeFromFile<TelemetryInformationBase>(_telemetryInformationFilePath);

                    switch (tmpTelemetry.Version)
                    {
                        case 1:
                            _telemetryInformation = SerializationHelper.JsonDeserializeFromFile<TelemetryInformationV1>(_telemetryInformationFilePath);
                            break;
                        default:
                            // The exception is caught below, so an unknown version leaves the
                            // object null and falls back to defaults without setting the initial
                            // flag. The next change then overwrites the file as version 1.
                            throw new NotSupportedException("Unsupported version found");
                    }
                }
                catch (Exception e)
                {
                    _log?.Error("Error while reading file", e);
                }
            }
            else
            {
                _telemetryInformation = new TelemetryInformationV1();
                _initialTelemetryInformation = true;
            }

            // Also covers a read that failed or produced nothing.
            if (_telemetryInformation == null)
            {
                _telemetryInformation = new TelemetryInformationV1();
            }
        }

        private bool WriteInformation()
        {
            _log?.Info("Writing information to file");

            try
            {
                // Only version 1 can be written. Any other version throws, the exception is
                // caught, and false is returned, so the caller restores its previous value.
                switch (_telemetryInformation.Version)
                {
                    case 1:
                        SerializationHelper.JsonSerializeToFile(_telemetryInformation, _telemetryInformationFilePath);
                        break;
                    default:
                        throw new NotImplementedException(string.Format("Missing implementation of Telemetry version {0}", _telemetryInformation.Version));
                }

                // True means the file was saved, which is the only case in which callers send
                // their event.
                return true;
            }
            catch (Exception e)
            {
                _log?.Error("Error while writing to file", e);

                return false;
            }
        }
    }
}
