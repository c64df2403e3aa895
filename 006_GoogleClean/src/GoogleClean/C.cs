using AbSettings;

namespace GoogleClean
{
    /// <summary>
    /// Short access to the program's texts, settings and version.
    /// </summary>
    public static class C
    {
        public static Language L => Language.Instance;

        public static Properties.Settings S => Properties.Settings.Default;

        public static string VersionInfo => G.VersionInfo;
    }
}
