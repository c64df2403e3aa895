namespace AbLog.Commons.Interfaces
{
    /// <summary>
    /// Severity of one log line, written in front of the message.
    /// </summary>
    public enum LogLevel
    {
        Debug,
        Info,
        Warn,
        Error
    }
}
