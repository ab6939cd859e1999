/*
 * An extension method that reads a whole seekable stream into a byte array.
 */
using System;
using System.IO;
using System.Net.Http;

namespace CYRANIA.MobileApp.Utilities
{
    public static class StreamExtensions
    {
        public static byte[] ToByteArray(this Stream stream)
        {
            stream.Position = 0;
            byte[] buffer = new byte[stream.Length];
            // The loop repeats because Read may return fewer bytes than requested. Each pass asks
            // only for the bytes that remain.
            for (int totalBytesCopied = 0; totalBytesCopied < stream.Length;)
                totalBytesCopied += stream.Read(buffer, totalBytesCopied, Convert.ToInt32(stream.Length) - totalBytesCopied);
            return buffer;
        }
    }
}
