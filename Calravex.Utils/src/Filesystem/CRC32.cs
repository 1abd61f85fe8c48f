/*
 * Computes the standard reflected CRC-32 of a file's bytes, using polynomial 0xEDB88320, a start
 * value of 0xFFFFFFFF and a final complement. The constructor fills a 256-entry lookup table once.
 * GetCRC32 then streams the file in 4096-byte chunks and folds each byte through that table, so
 * one instance can checksum many files.
 */
using System;
using System.IO;

namespace Calravex.Utils.Filesystem
{
    public class CRC32
    {
        private long Poly = 0xedb88320;
        /// <summary>
        /// Entry i holds the remainder of byte i after eight shift-and-XOR steps. The values fit in
        /// 32 bits even though they are stored as long.
        /// </summary>
        private long[] pTable = new long[256];

        public CRC32()
        {
            for (int i = 0; i < 256; ++i)
            {
                long Crc = (long)i;
                for (int j = 0; j < 8; ++j)
                {
                    if ((Crc & 1) == 1)
                    {
                        Crc = ((Crc >> 1) ^ Poly);
                    }
                    else
                    {
                        Crc >>= 1;
                    }
                }
                this.pTable[i] = Crc;
            }
        }

        public UInt32 GetCRC32(string FileName)
        {
            int bufferSize = 4096;
            FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read);
            long fileLength = fs.Length;
            long Value = 0xffffffff;
            while (fileLength > 0)
            {
                if (fileLength < bufferSize)
                {
                    bufferSize = (int)fileLength;
                }

                byte[] bContent = new byte[bufferSize];
                fs.Read(bContent, 0, bufferSize);
                for (int i = 0; i < bufferSize; ++i)
                {
                    // Shifts the running value right by one byte, masked to 32 bits, and XORs in
                    // the table entry indexed by its low byte XOR the data byte. For the ASCII
                    // text 123456789 the final result is 0xCBF43926.
                    Value = (((Value & 0xffffff00) / 0x100) & 0x00ffffff) ^ this.pTable[(((byte)Value ^ bContent[i]) & 0xff)];
                }
                fileLength -= bufferSize;
            }
            fs.Close();
            // An empty file skips the loop, so 0xFFFFFFFF complements to 0.
            Value = ~Value & 0xffffffff;
            return (UInt32)Value;
        }
    }
}
