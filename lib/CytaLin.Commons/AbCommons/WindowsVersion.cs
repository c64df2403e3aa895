namespace AbCommons.Helpers
{
    /// <summary>
    /// Windows releases in the order they came out, so versions compare with &lt; and &gt;.
    /// </summary>
    public enum WindowsVersion
    {
        Unknown,
        Windows7,
        Windows8,
        Windows81,
        Windows10,
        Windows11
    }
}
