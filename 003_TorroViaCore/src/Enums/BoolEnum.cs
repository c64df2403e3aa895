/*
 * Maps false and true to the fixed integers 0 and 1.
 */
namespace TorroVia.Core.Enums
{
    public enum BoolEnum
    {
        False = 0,
        True = 1
    }
}
