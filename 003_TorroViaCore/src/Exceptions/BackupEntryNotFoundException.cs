using System;

namespace TorroVia.Core.Exceptions
{
    /// <summary>
    /// Thrown when a backup archive lacks the content that its metadata lists, for example after
    /// the archive was changed by hand.
    /// </summary>
    public class BackupEntryNotFoundException : Exception
    {
        public BackupEntryNotFoundException(string message) : base(message)
        {
        }
    }
}
