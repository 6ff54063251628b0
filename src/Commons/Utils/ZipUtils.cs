/*
 * Gunzips a stream into text and gzips a file into a named archive. Decompress copies the
 * decompressed bytes into memory and then picks the text encoding from a leading byte-order mark
 * through GetEncoding, falling back to the caller's encoding. Both methods rethrow any failure as
 * an Exception with a prefixed message and the original as its inner exception.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace magazyn.Commons.Utils
{
    public class ZipUtils
    {
        public static string Decompress(string file, string nameSpace, Encoding encoding)
        {
            try
            {
                Trace.TraceInformation("Decompressing file " + file);
                using (var output = new MemoryStream())
                using (var innerStream = db.GetStreamFromEmbeddedResource(file, nameSpace))
                using (GZipStream gzip = new GZipStream(innerStream, CompressionMode.Decompress))
                {
                    // The gzip stream is drained in 1 KB reads until Read returns 0, because one
                    // read may return less than the whole content.
                    int size = 1024;
                    byte[] buffer = new byte[size];
                    int readSize = gzip.Read(buffer, 0, size);
                    while (readSize > 0)
                    {
                        output.Write(buffer, 0, readSize);
                        readSize = gzip.Read(buffer, 0, size);
                    }
                    byte[] decBuffer = output.ToArray();
                    return GetEncoding(decBuffer, encoding).GetString(decBuffer, 0, decBuffer.Length);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Error decompressing file: " + e.Message, e);
            }
        }


        public static void Compress(string srcPath, string name, string dstPath)
        {
            try
            {
                // FileMode.Create overwrites an existing destination file.
                using (FileStream srcFs = new FileStream(srcPath, FileMode.Open, FileAccess.Read))
                using (FileStream dstFs = new FileStream(dstPath, FileMode.Create))
                using (GZipCompress.NamedGZipStream gzFs =  new GZipCompress.NamedGZipStream(dstFs, name, false))
                {

                    // The whole source is read into one array, whose length must fit in an int.
                    if (srcFs.Length > int.MaxValue)
                        throw new Exception("src file to big. Max size = " + int.MaxValue);

                    int size = (int)srcFs.Length;
                    byte[] buffer = new byte[size];
                    // A single Read must return the whole file; a shorter read throws.
                    int readSize = srcFs.Read(buffer, 0, size);
                    if (readSize != size)
                        throw new Exception("Error while reading file. Size: "+ size+", read: " + readSize);

                    gzFs.Write(buffer, 0, readSize);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Error compressing file: " + e.Message, e);
            }
        }


        public static Encoding GetEncoding(byte[] buffer, Encoding defaultEncoding)
        {
            // Fewer than four bytes always fall back to defaultEncoding, even when they start with
            // a three-byte mark.
            if (buffer.Length < 4)
                return defaultEncoding;

            // The marks are checked in this order, and the first match wins.
            if (buffer[0] == 0x2b && buffer[1] == 0x2f && buffer[2] == 0x76)
                return Encoding.UTF7;

            if (buffer[0] == 0xef && buffer[1] == 0xbb && buffer[2] == 0xbf)
                return Encoding.UTF8;

            if (buffer[0] == 0xff && buffer[1] == 0xfe)
                return Encoding.Unicode; //UTF-16LE

            if (buffer[0] == 0xfe && buffer[1] == 0xff)
                return Encoding.BigEndianUnicode; //UTF-16BE

            if (buffer[0] == 0 && buffer[1] == 0 && buffer[2] == 0xfe && buffer[3] == 0xff)
                return Encoding.UTF32;


            return defaultEncoding;
        }

    }
}
