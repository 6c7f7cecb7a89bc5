// Stand-in for Unity.IO.Compression's DeflateStream (a managed DEFLATE library that Unity games
// ship): hands on to System.IO.Compression.DeflateStream, which reads and writes the same raw
// DEFLATE data. The library's own CompressionMode and BlockType files stand beside it.
using System.IO;

namespace Unity.IO.Compression
{
    public class DeflateStream : Stream
    {
        private readonly System.IO.Compression.DeflateStream m_Stream;

        public DeflateStream(Stream stream, CompressionMode mode)
        {
            m_Stream = new System.IO.Compression.DeflateStream(stream, mode == CompressionMode.Decompress
                ? System.IO.Compression.CompressionMode.Decompress : System.IO.Compression.CompressionMode.Compress);
        }

        public override bool CanRead { get { return m_Stream.CanRead; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return m_Stream.CanWrite; } }
        public override long Length { get { throw new System.NotSupportedException(); } }
        public override long Position { get { throw new System.NotSupportedException(); } set { throw new System.NotSupportedException(); } }
        public override void Flush() { m_Stream.Flush(); }
        public override int Read(byte[] buffer, int offset, int count) { return m_Stream.Read(buffer, offset, count); }
        public override long Seek(long offset, SeekOrigin origin) { throw new System.NotSupportedException(); }
        public override void SetLength(long value) { throw new System.NotSupportedException(); }
        public override void Write(byte[] buffer, int offset, int count) { m_Stream.Write(buffer, offset, count); }
        protected override void Dispose(bool disposing) { if (disposing) m_Stream.Dispose(); base.Dispose(disposing); }
    }
}
