/*
 * Writes gzip data that keeps the file name in the header. The constructor writes the header and
 * name at once; Write adds each byte to a running CRC-32 and a byte count and sends the data to a
 * DeflateStream; Dispose closes the deflater to emit its last block, then writes the CRC and size
 * trailer. The stream must be disposed: without that the last block and the trailer are never
 * written and the output is not a complete gzip file. Writing is the only operation it offers.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace magazyn.Commons.Utils
{
    /// <summary>
    /// Gzip packing that stores the original file name in the gzip header (FNAME, RFC 1952), which
    /// System.IO.Compression.GZipStream does not write.
    /// </summary>
    public static class GZipCompress
    {
        /// <summary>
        /// A write-only gzip stream: header with the given name, deflate data, then CRC-32 and size.
        /// </summary>
        public class NamedGZipStream : Stream
        {
            private const byte FLAG_FNAME = 0x08;

            private static readonly uint[] m_crcTable = CreateCrcTable();

            private readonly Stream m_baseStream;
            private readonly bool m_leaveOpen;
            private DeflateStream m_deflate;
            /// <summary>
            /// CRC-32 starts with all bits set and is inverted when the trailer is written.
            /// </summary>
            private uint m_crc = 0xffffffff;
            /// <summary>
            /// uint arithmetic wraps, so for input over 4 GiB this holds the size modulo 2^32, the
            /// value the gzip trailer stores.
            /// </summary>
            private uint m_size;

            public NamedGZipStream(Stream baseStream, string name, bool leaveOpen)
            {
                m_baseStream = baseStream;
                m_leaveOpen = leaveOpen;

                // Seconds since the Unix epoch, cut to int and written below in little-endian
                // order.
                int mtime = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
                // The flags byte sets FNAME only for a non-empty name, matching the name write
                // below, so readers never expect a name that is absent.
                byte[] header = new byte[]
                {
                    0x1f, 0x8b,     // ID1, ID2
                    0x08,           // CM = deflate
                    String.IsNullOrEmpty(name) ? (byte)0 : FLAG_FNAME,
                    (byte)mtime, (byte)(mtime >> 8), (byte)(mtime >> 16), (byte)(mtime >> 24),
                    0x00,           // XFL
                    0x0b            // OS = NTFS
                };
                m_baseStream.Write(header, 0, header.Length);

                if (!String.IsNullOrEmpty(name))
                {
                    // The name field is ISO 8859-1, zero-terminated.
                    byte[] nameBytes = Encoding.GetEncoding("ISO-8859-1").GetBytes(name);
                    // Characters outside ISO 8859-1 come out as '?' under the encoding's default
                    // replacement fallback.
                    m_baseStream.Write(nameBytes, 0, nameBytes.Length);
                    m_baseStream.WriteByte(0);
                }

                // leaveOpen is true so that disposing the deflater does not close the base stream
                // before the trailer is written.
                m_deflate = new DeflateStream(m_baseStream, CompressionMode.Compress, true);
            }

            private static uint[] CreateCrcTable()
            {
                uint[] table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++)
                        c = (c & 1) != 0 ? 0xedb88320 ^ (c >> 1) : c >> 1;
                    table[n] = c;
                }
                return table;
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                for (int i = offset; i < offset + count; i++)
                    m_crc = m_crcTable[(m_crc ^ buffer[i]) & 0xff] ^ (m_crc >> 8);
                m_size += (uint)count;

                m_deflate.Write(buffer, offset, count);
            }

            protected override void Dispose(bool disposing)
            {
                try
                {
                    if (disposing && m_deflate != null)
                    {
                        // Disposing the deflater flushes its final block, which has to land before
                        // the trailer.
                        m_deflate.Dispose();
                        // Null marks the stream finished: a second Dispose skips the trailer and
                        // CanWrite turns false.
                        m_deflate = null;

                        uint crc = m_crc ^ 0xffffffff;
                        byte[] trailer = new byte[]
                        {
                            (byte)crc, (byte)(crc >> 8), (byte)(crc >> 16), (byte)(crc >> 24),
                            (byte)m_size, (byte)(m_size >> 8), (byte)(m_size >> 16), (byte)(m_size >> 24)
                        };
                        m_baseStream.Write(trailer, 0, trailer.Length);
                        m_baseStream.Flush();

                        if (!m_leaveOpen)
                            m_baseStream.Dispose();
                    }
                }
                finally
                {
                    // In a finally block so the base Stream is marked disposed even when writing
                    // the trailer throws.
                    base.Dispose(disposing);
                }
            }

            public override void Flush()
            {
                m_deflate.Flush();
            }

            public override bool CanRead { get { return false; } }
            public override bool CanSeek { get { return false; } }
            public override bool CanWrite { get { return m_deflate != null; } }
            public override long Length { get { throw new NotSupportedException(); } }

            public override long Position
            {
                get { throw new NotSupportedException(); }
                set { throw new NotSupportedException(); }
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                throw new NotSupportedException();
            }

            public override long Seek(long offset, SeekOrigin origin)
            {
                throw new NotSupportedException();
            }

            public override void SetLength(long value)
            {
                throw new NotSupportedException();
            }
        }
    }
}
