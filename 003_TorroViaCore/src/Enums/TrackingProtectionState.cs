/*
 * Overall tracking protection modes, fixed at 0, 1 and 2.
 */
namespace TorroVia.Core.Enums
{
    public enum TrackingProtectionState
    {
        Standard = 0,
        Strict = 1,
        Custom = 2,
    }
}
