namespace Ionic.Zlib
{
    internal enum ZlibStreamFlavor { ZLIB = 1950, DEFLATE = 1951, GZIP = 1952 }

    internal enum BlockState
    {
        NeedMore = 0,     // block not completed, need more input or more output
        BlockDone,        // block flush performed
        FinishStarted,    // finish started, need only more output at next deflate
        FinishDone        // finish done, accept no more input or output
    }

    internal enum DeflateFlavor { Store, Fast, Slow }

    /// <summary>
    /// None is the zero value, so an unset flush type means None.
    /// </summary>
    public enum FlushType { None, Partial, Sync, Full, Finish }
    public enum CompressionMode { Compress, Decompress }

    /// <summary>
    /// Explicit numbers keep each strategy's value fixed even if members are reordered.
    /// </summary>
    public enum CompressionStrategy
    {
        Default = 0,
        Filtered = 1,
        HuffmanOnly = 2,
    }
}
