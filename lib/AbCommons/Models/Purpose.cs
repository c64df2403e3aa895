namespace AbCommons.Models
{
    /// <summary>
    /// The edition of a program: the standard one, or the one handed out through the website.
    /// </summary>
    public enum Purpose
    {
        Standard,
        WebsiteVersion
    }
}
