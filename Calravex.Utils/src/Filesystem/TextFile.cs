/*
 * Guesses a text file's encoding from its byte order mark and reads the file with that encoding.
 * GetEncoding opens the file separately from the later read, so each Load call reads the start of
 * the file twice.
 */
using System.IO;
using System.Text;

namespace Calravex.Utils.Filesystem
{
    public class TextFile
    {
        public static Encoding GetEncoding(string filename)
        {
            // Read the BOM
            byte[] byteOrderMark = new byte[4];
            using (var file = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                // A file shorter than four bytes leaves the remaining bytes at zero, so an empty
                // file matches no mark.
                file.Read(byteOrderMark, 0, 4);
            }
            // Analyze the BOM
            if (byteOrderMark[0] == 0x2b && byteOrderMark[1] == 0x2f && byteOrderMark[2] == 0x76)
                return Encoding.UTF7;
            if (byteOrderMark[0] == 0xef && byteOrderMark[1] == 0xbb && byteOrderMark[2] == 0xbf)
                return Encoding.UTF8;
            if (byteOrderMark[0] == 0xff && byteOrderMark[1] == 0xfe)
                return Encoding.Unicode; //UTF-16LE
            if (byteOrderMark[0] == 0xfe && byteOrderMark[1] == 0xff)
                return Encoding.BigEndianUnicode; //UTF-16BE
            // The checks run top to bottom and the first match wins.
            if (byteOrderMark[0] == 0 && byteOrderMark[1] == 0 && byteOrderMark[2] == 0xfe && byteOrderMark[3] == 0xff)
                return new UTF32Encoding(true, true); //UTF-32BE
            // Files without a recognized mark, plain UTF-8 without a BOM included, fall back to
            // the platform default encoding.
            return Encoding.Default;
        }

        public static string[] LoadLinesFromFile(string fileName)
        {
            return File.ReadAllLines(fileName, GetEncoding(fileName));
        }

        public static string LoadTextFromFile(string fileName)
        {
            return File.ReadAllText(fileName, GetEncoding(fileName));
        }
    }
}
