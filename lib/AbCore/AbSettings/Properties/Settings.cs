namespace AbSettings.Properties
{
    /// <summary>
    /// The settings every legacy program shares. Each program's static App constructor copies its
    /// own string settings onto the properties of the same name.
    /// </summary>
    public class Settings
    {
        public static Settings Default { get; } = new Settings();

        public string AppName { get; set; }

        public string AppVersion { get; set; }

        public string Year { get; set; }

        public string BuyLink_de { get; set; }

        public string BuyLink_en { get; set; }
    }
}
