/*
 * Gzip-compresses a byte array and puts the original length in front as a four-byte Int32 from
 * BitConverter, so Decompress can size its output before reading. That prefix uses the machine's
 * byte order.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace Compressor
{
    public class Compressor
    {

        /// <summary>
        /// Compress data
        /// </summary>
        /// <param name="buffer">bytes to compress</param>
        /// <returns>compressed data</returns>
        public static byte[] Compress(byte[] buffer)
        {
            MemoryStream ms = new MemoryStream();

            // leaveOpen is true, so closing zip writes the gzip trailer without disposing ms,
            // which is read next.
            GZipStream zip = new GZipStream(ms, CompressionMode.Compress, true);
            zip.Write(buffer, 0, buffer.Length);
            zip.Close();

            ms.Position = 0;

            byte[] compressed = new byte[ms.Length];
            ms.Read(compressed, 0, compressed.Length);


            byte[] gzBuffer = new byte[compressed.Length + 4];

            Buffer.BlockCopy(compressed, 0, gzBuffer, 4, compressed.Length);
            // Example: 1000 input bytes that compress to 300 give a 304-byte result whose first
            // four bytes hold 1000.
            Buffer.BlockCopy(BitConverter.GetBytes(buffer.Length), 0, gzBuffer, 0, 4);

            return gzBuffer;
        }


        /// <summary>
        /// decompress data
        /// </summary>
        /// <param name="gzBuffer">data to decompress</param>
        /// <returns>decompressed data</returns>
        public static byte[] Decompress(byte[] gzBuffer)
        {
            MemoryStream ms = new MemoryStream();

            // The input must be at least four bytes long, or BitConverter throws
            // ArgumentException.
            int msgLength = BitConverter.ToInt32(gzBuffer, 0);
            ms.Write(gzBuffer, 4, gzBuffer.Length - 4);

            byte[] buffer = new byte[msgLength];
            ms.Position = 0;
            GZipStream zip = new GZipStream(ms, CompressionMode.Decompress);
            int offset = 0;
            // Read can return fewer bytes than asked for, hence the loop; if the stream ends
            // early, the unfilled tail of buffer stays zero.
            while (offset < buffer.Length)
            {
                int read = zip.Read(buffer, offset, buffer.Length - offset);
                if (read <= 0)
                {
                    break;
                }
                offset += read;
            }
            return buffer;
        }
    }
}
