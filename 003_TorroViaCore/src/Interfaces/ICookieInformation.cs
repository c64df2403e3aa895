/*
 * A read-only view of one browser cookie: its id, host, name, path, value, security flags and
 * timestamps, with only Expires nullable.
 */
using System;

namespace TorroVia.Core.Interfaces
{
    public interface ICookieInformation
    {
        int Id { get; }
        string Host { get; }
        string Name { get; }
        string Path { get; }
        string Value { get; }
        bool IsSecure { get; }
        bool IsHttpOnly { get; }
        DateTime Created { get; }
        DateTime LastAccessed { get; }
        DateTime? Expires { get; }
    }
}
