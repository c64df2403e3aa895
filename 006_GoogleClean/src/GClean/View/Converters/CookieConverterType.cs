/*
 * Lists the two cookie converter types, Google and YouTube.
 */
namespace GClean.View.Converters
{
    public enum CookieConverterType
    {
        Google,
        YouTube
    }
}
