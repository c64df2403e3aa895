using System.Timers;

namespace AntiBrowserSpyLibrary.Setting.Global
{
    /// <summary>
    /// What GClean shares about the GRadar program: the timer by which it looks every few seconds
    /// whether GRadar runs.
    /// </summary>
    public static class GRadarSetting
    {
        public static Timer GRTimer { get; } = new Timer(3000);
    }
}
