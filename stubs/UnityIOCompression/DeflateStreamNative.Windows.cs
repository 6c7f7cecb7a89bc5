namespace Unity.IO.Compression
{
    /// <summary>
    /// 0, 1 and 2 match the two-bit block type in a DEFLATE block header; 3 is invalid there.
    /// </summary>
    internal enum BlockType
    {
        Uncompressed = 0,
        Static = 1,
        Dynamic = 2
    }
}
