using System;

namespace CytaLin.Commons.Interfaces
{
    /// <summary>
    /// The application log. The same interface is also known as AbLog.Commons.Interfaces.IAbLog
    /// (a project-level alias), so a logger handed over under one name is accepted under the
    /// other. Implementations never throw.
    /// </summary>
    public interface ICytaLin
    {
        void Debug(string message, Exception exception = null);

        void Info(string message, Exception exception = null);

        void Warn(string message, Exception exception = null);

        void Error(string message, Exception exception = null);

        void Error(Exception exception);
    }
}
