/*
 * A single-member enum returned by IExtension.GetExtensionType to classify an extension.
 */
namespace TorroVia.Core.Enums
{
    public enum ExtensionType
    {
        StealthBrowser
    }
}
