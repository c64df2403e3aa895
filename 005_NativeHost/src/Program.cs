/*
 * Runs as a browser native-messaging host that answers at most one request over standard input and
 * output, using 4-byte length-prefixed messages. Main calls Init first, so the log path exists
 * before anything is logged, then loops on ReadMessage. An unlock request is answered by
 * TryToUnlock, which reads the install date from settings and reports the days left in a 30-day
 * trial through WriteMessage. Diagnostics go to standard error and a log file, because standard
 * output carries only protocol frames.
 */
using System;
using System.Configuration;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Windows;
using AbGui;
using AbSettingsKeeper.Managers;

namespace NativeHost
{
    internal class Program
    {
        private const string Mutex = "NativeHost";

        private static readonly Stream _stdin = Console.OpenStandardInput();
        private static readonly Stream _stdout = Console.OpenStandardOutput();
        /// <summary>
        /// Shared by Main and ReadMessage: a zero length prefix clears it, and Main then leaves the
        /// loop even though an empty array came back.
        /// </summary>
        private static bool _listen = true;
        private const string ErrorFileName = "native.log";

        private const string AskForUnlockString = @"{""action"":""unlock""}";
        private static string _errorFilePath;
        private static string _webServerAddress;

        private static int Main(string[] args)
        {
            Init();
            try
            {
                byte[] dataIn;
                // End of input gives a zero prefix, so ReadMessage returns an empty array with
                // _listen cleared, and the loop stops.
                while ((dataIn = ReadMessage()) != null && _listen)
                {
                    if (dataIn.Length < 1)
                        continue;
                    // The literal JSON null is skipped and the next message is awaited.
                    if (Encoding.UTF8.GetString(dataIn) == "null") continue;

                    Log("1 " + Encoding.UTF8.GetString(dataIn));
                    Log("2 " + dataIn);

                    if (Encoding.UTF8.GetString(dataIn).Equals(AskForUnlockString))
                        TryToUnlock();

                    // Any other message ends the loop after one pass, answered or not, so the host
                    // exits after its first real message.
                    _listen = false;
                    Log("Set _listen to false");
                    break;
                }
            }
            catch (Exception ex)
            {
                Log("Exception in Main()");
                Log("-----------------------------------");
                Log(ex.ToString());
                if (ex.InnerException != null)
                    Log(ex.InnerException.ToString());
                Log("-----------------------------------");
            }
            // Always reports success, even when an exception was logged.
            return 0;
        }

        private static void Init()
        {
            WpfSingleInstance.Make(Mutex, null);

            _errorFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "Obrotia", "AntiBrowserSpy", ErrorFileName);

            // Falls back to the local address when the config file has no such connection string.
            _webServerAddress = GetConnectionStringByName("WebServerAddress", "http://localhost:60025");
        }

        private static void TryToUnlock()
        {
            var daysLeft = CheckTestVersion();
            // The day count is the bare JSON number in "message", e.g. {"action": "setDays",
            // "payload": { "errorCode": 0, "message": 19 }}.
            WriteMessage("{\"action\": \"setDays\", \"payload\": { \"errorCode\": 0, \"message\": " + daysLeft + " }}");
        }

        private static string GetConnectionStringByName(string name, string defaultValue)
        {
            string returnValue = null;

            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];

            if (settings != null)
                returnValue = settings.ConnectionString;

            return returnValue ?? defaultValue;
        }

        private static byte[] ReadMessage()
        {
            try
            {
                byte[] bytes = new byte[4];
                // With throwOnEndOfStream false, a short read at end of input leaves the buffer
                // zeroed, which reads as length 0.
                _stdin.ReadAtLeast(bytes, 4, false);
                int length = BitConverter.ToInt32(bytes, 0);
                if (length == 0)
                    _listen = false;

                bytes = new byte[length];
                _stdin.ReadExactly(bytes, 0, length);
                return bytes;
            }
            catch (Exception ex)
            {
                Log("Exception in ReadMessage()");
                Log("-----------------------------------");
                Log(ex.ToString());
                Log("-----------------------------------");
                // On failure an empty array comes back with _listen unchanged, so Main skips it
                // and reads again.
                return new byte[0];
            }
        }

        private static void WriteMessage(string stringData)
        {
            // The prefix is written little-endian, low byte first, ahead of the text.
            int jsonLength = stringData.Length;
            _stdout.WriteByte((byte)(jsonLength & 0xFF));
            _stdout.WriteByte((byte)((jsonLength >> 8) & 0xFF));
            _stdout.WriteByte((byte)((jsonLength >> 16) & 0xFF));
            _stdout.WriteByte((byte)((jsonLength >> 24) & 0xFF));
            Console.Write(stringData);
        }

        private static int CheckTestVersion()
        {
            var settingsKeeper = new AbSettingsKeeper.SettingsKeeper(ManagerType.Registry,
                "AntiBrowserSpy", true);
            DateTime? installDate =
                settingsKeeper.GetEntry("SettingKeyFirstTimeInstallDate")?.DateValue;
            // A missing or zero install date is reported as -1, the same value as an expired
            // trial.
            if (installDate == null)
                return -1;

            if (installDate.Value.Ticks == 0L)
                return -1;
            long testPeriod = DateTime.Now.Ticks - installDate.Value.Ticks;
            long trueTestPeriod = new TimeSpan(30, 0, 0, 0).Ticks;
            // Remaining time is 30 days minus elapsed time: installed 10.5 days ago leaves 19.5
            // days, reported as 19.
            TimeSpan difTesttime = new TimeSpan(trueTestPeriod - testPeriod);
            if(difTesttime < new TimeSpan())
                return -1;
            // An install date in the future leaves more than 30 days, so the result is capped at
            // 30.
            if (difTesttime.Days > 30)
                return 30;
            return (int)difTesttime.Days;
        }

        private static void Log(string message)
        {
            Console.Error.WriteLine(message);
            // The folder is created on every call, so logging works on first run.
            Directory.CreateDirectory(Path.GetDirectoryName(_errorFilePath));
            File.AppendAllText(_errorFilePath, message + Environment.NewLine);
        }
    }
}
