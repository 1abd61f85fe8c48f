/*
 * Compresses a file into gzip format and expands one back by copying through a GZipStream in
 * fixed-size chunks. When asked, the input file is deleted only after every stream has been
 * closed. Any failure along the way, deletion included, is rethrown as GzipException carrying the
 * original exception. MoveToArchive is Compress with deletion always on.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace Calravex.Utils.Compression
{
    public static class Gzip
    {
        public static void Compress(string sourceFileName, string gZipFileName, bool deleteSourceFile = false)
        {
            try
            {
                using (FileStream sourceFileStream = new FileStream(sourceFileName, FileMode.Open, FileAccess.Read))
                {
                    // FileMode.Create overwrites an existing output file; if a later step fails,
                    // whatever was already written stays on disk.
                    using (FileStream gZipFileStream = new FileStream(gZipFileName, FileMode.Create))
                    {
                        // Disposed before the file stream around it, so the gzip trailer is
                        // written while the file is still open.
                        using (GZipStream gZipStream = new GZipStream(gZipFileStream, CompressionMode.Compress))
                        {
                            byte[] buffer = new byte[1024];
                            int readed;
                            while ((readed = sourceFileStream.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                gZipStream.Write(buffer, 0, readed);
                            }
                        }
                    }
                }

                // Reached only after the using blocks have released the source, so the file is no
                // longer open when it is deleted.
                if (deleteSourceFile)
                {
                    File.Delete(sourceFileName);
                }
            }
            catch (Exception ex)
            {
                throw new GzipException("Error while creating gz-file:" + ex.Message, ex);
            }
        }

        public static void Decompress(string gZipFileName, string targetFileName, bool deleteZipArchive = false)
        {
            try
            {
                using (FileStream gZipFileStream = new FileStream(gZipFileName, FileMode.Open, FileAccess.Read))
                {
                    using (FileStream targetFileStream = new FileStream(targetFileName, FileMode.Create))
                    {
                        using (GZipStream gZipStream = new GZipStream(gZipFileStream, CompressionMode.Decompress))
                        {
                            byte[] buffer = new byte[1024 * 1024];
                            int readed;
                            // Read returns 0 once the compressed data ends; the chunk size affects
                            // only speed, not the output.
                            while ((readed = gZipStream.Read(buffer, 0, buffer.Length)) != 0)
                            {
                                targetFileStream.Write(buffer, 0, readed);
                            }
                        }
                    }
                }

                if (deleteZipArchive)
                {
                    File.Delete(gZipFileName);
                }
            }
            catch (Exception ex)
            {
                throw new GzipException("Error while uncompressing gZip-Archive: " + ex.Message, ex);
            }
        }

        public static void MoveToArchive(string sourceFileName, string gZipFileName)
        {
            Compress(sourceFileName, gZipFileName, true);
        }
    }
}
