namespace AntiBrowserSpyLibrary.Models.Cookies
{
    /// <summary>
    /// One cookie host in a profile's cookie lists.
    /// </summary>
    public class CookieListItem
    {
        public CookieListItem(string source)
        {
            Source = source;
        }

        public string Source { get; }

        public override string ToString()
        {
            return Source;
        }
    }
}
