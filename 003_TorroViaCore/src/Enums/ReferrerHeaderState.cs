/*
 * Three referrer header states fixed at 0, 1 and 2, so stored numbers map directly.
 */
namespace TorroVia.Core.Enums
{
    public enum ReferrerHeaderState
    {
        Never = 0,
        OnlyOnClickableLinks = 1,
        Always = 2
    }
}
