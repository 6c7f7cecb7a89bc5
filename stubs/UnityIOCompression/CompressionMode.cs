namespace Unity.IO.Compression
{
    /// <summary>
    /// Represents the compression mode used by the System.IO.Compression.DeflateStream class.
    /// </summary>
    public enum CompressionMode
    {
        /// <summary>
        ///  Value 0: Decompresses the underlying stream.
        /// </summary>
        Decompress = 0,
        /// <summary>
        /// Value 1: Compresses the underlying stream.
        /// </summary>
        Compress = 1
    }
}
