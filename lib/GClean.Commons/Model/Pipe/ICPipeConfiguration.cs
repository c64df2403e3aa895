namespace GClean.Commons.Model.Pipe
{
    /// <summary>
    /// One pipe to the GClean service: its name, its direction and the secret its messages carry.
    /// </summary>
    public class ICPipeConfiguration
    {
        public ICPipeConfiguration(ICServiceMode mode, string pipeName, string secret)
        {
            Mode = mode;
            PipeName = pipeName;
            Secret = secret;
        }

        public ICServiceMode Mode { get; }

        public string PipeName { get; }

        public string Secret { get; }
    }
}
