namespace GClean.Commons.Controls.Icons
{
    /// <summary>
    /// The Google Chrome icon of the current programs. It is the icon of the shared art
    /// (GoogleCleanResources), so both program generations draw Chrome the same way.
    /// </summary>
    public class Chrome : GoogleCleanResources.Controls.Icons.Chrome
    {
    }
}
