/*
 * Lists the side choices for a corner radius: both, left or right.
 */
namespace GClean.View.Converters
{
    #region enum Region

    public enum CornerRadiusPosition
    {
        Both,
        Left,
        Right
    }

    #endregion
}
