namespace GoogleClean.View
{
    /// <summary>
    /// The keys of the GoogleClean look in the App resources.
    /// </summary>
    public enum RcTypes
    {
        GC_BackgroundGradient,
        GC_Yellow,
        GC_Black,
        GC_Icon,
        GC_Topic
    }
}
