namespace GClean.Commons.Model.Pipe
{
    /// <summary>
    /// Whether a pipe to the GClean service carries GRadar's messages out or the service's in.
    /// </summary>
    public enum ICServiceMode
    {
        Receive,
        Send
    }
}
