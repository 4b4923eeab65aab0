namespace norleVo.Common
{
    /// <summary>
    /// Progress callback of the native patch encoder (DeltaCompress.dll's DeltaEncode).
    /// </summary>
    public delegate void DeltaDLLProgress(int percentDone, bool done, bool error);

    /// <summary>
    /// Polled by the native patch encoder; returning true stops it.
    /// </summary>
    public delegate bool IsCancelledDelegate();
}
