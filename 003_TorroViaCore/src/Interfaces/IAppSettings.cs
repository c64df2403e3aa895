/*
 * Supplies the protected cookie domains as one string through a read-only property.
 */
namespace TorroVia.Core.Interfaces
{
    public interface IAppSettings
    {
        string ProtectedCookieDomains { get; }
    }
}
