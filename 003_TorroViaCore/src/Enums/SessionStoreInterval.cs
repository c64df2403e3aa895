/*
 * Both members carry explicit numbers, so a cast yields those values and not their positions.
 */
namespace TorroVia.Core.Enums
{
    public enum SessionStoreInterval
    {
        Default = 15000,
        Long = 1800000
    }
}
