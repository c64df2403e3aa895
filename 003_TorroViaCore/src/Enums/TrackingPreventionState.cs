/*
 * Tracking prevention levels with the explicit values 0 to 3, from disabled to strict.
 */
namespace TorroVia.Core.Enums
{
    public enum TrackingPreventionState
    {
        Disabled = 0,
        Basic = 1,
        Balanced = 2,
        Strict = 3,
    }
}
