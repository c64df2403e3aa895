namespace AntiBrowserSpyLibrary.Utils
{
    /// <summary>
    /// Both the user's choice for a cleaning (Clean, Ignore, ForceNotToClean) and the outcome of
    /// checking or performing it: Warning means traces were found, Deleted that they were removed,
    /// Cleaned that there were none, NotInstalled that the program is missing, Undefined that the
    /// cleaning is not offered for it.
    /// </summary>
    public enum CleaningResult
    {
        Undefined,
        Clean,
        Ignore,
        ForceNotToClean,
        Yes,
        NeedsTobeCleaned,
        Cleaned,
        TracesExist,
        NotInstalled,
        Deleted,
        Warning
    }
}
