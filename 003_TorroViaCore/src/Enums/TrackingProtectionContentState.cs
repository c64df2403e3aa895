/*
 * Content tracking protection states with explicit values: disabled, private only, or all.
 */
namespace TorroVia.Core.Enums
{
    public enum TrackingProtectionContentState
    {
        Disabled = 0,
        Private = 1,
        All = 2
    }
}
