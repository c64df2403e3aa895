using System.Runtime.InteropServices;

namespace TorroVia.Core.Helpers
{
    public static partial class ExternalBrowserHelper
    {
        /// <summary>
        /// The Shell's association manager, which implements IApplicationAssociationRegistration.
        /// </summary>
        [ComImport]
        [Guid("591209C7-767B-42B2-9FBA-44EE4615F2C7")]
        private class ApplicationAssociationRegistration
        {
        }
    }
}
