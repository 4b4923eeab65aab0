namespace norleVo.Common
{
    /// <summary>
    /// Where a theme's top image sits in the client's header. The names are stored as text in
    /// the theme files and match the items of the header alignment combo box.
    /// </summary>
    public enum ImageAlign
    {
        Left,
        Right,
        Fill
    }

    /// <summary>
    /// Stored as a number in settings.bin. DefaultIE (0), the system's proxy, is what a fresh
    /// settings file means.
    /// </summary>
    public enum ProxyType
    {
        DefaultIE = 0,
        NoProxy = 1,
        CustomProxy = 2
    }

    /// <summary>
    /// How the designer updates itself, stored as a number in settings.bin: install new versions
    /// automatically (the default), only report them, or do nothing.
    /// </summary>
    public enum UpdateType
    {
        Automatic = 0,
        OnlyCheck = 1,
        DoNothing = 2
    }
}
