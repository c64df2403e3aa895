/*
 * Three referrer header states, numbered 0 to 2.
 */
namespace TorroVia.Core.Enums
{
    public enum ReferrerHeaderStates
    {
        /// <summary>
        /// Zero, so an unset or default value reads as Never.
        /// </summary>
        Never = 0,
        OnlyOnClickableLinks = 1,
        Always = 2,
    }
}
