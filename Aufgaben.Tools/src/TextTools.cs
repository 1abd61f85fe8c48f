using System;
using System.Drawing.Printing;
using System.IO;
using System.Text.RegularExpressions;

namespace Aufgaben.Tools
{
    public static class TextTools
    {
        /// <summary>
        /// Ersetzt die Unix-ZeilenUmbrüche im Editor, da der die nicht akzeptiert
        /// </summary>
        public static string LinuxBreakToWindows(this string text)
        {
            // Converts only when the text contains no "\r\n" at all, for example "a\nb" becomes
            // "a\r\nb". Mixed text keeps its lone "\n" characters.
            return text.Contains("\r\n") ? text : text.Replace("\n", "\r\n");
        }

        /// <summary>
        /// Gibt an, ob der an den Parameter übergebene Text wie eine URL aussieht.
        /// </summary>
        public static bool TextLooksLikeURI(string uri)
        {
            // Text that already has a scheme, or names an existing file or folder, returns false.
            // Only schemeless text counts. A null argument throws.
            bool hasFilehandlerInName = uri.ToLower().StartsWith("http://") ||
                       uri.ToLower().StartsWith("ftp://") ||
                       uri.ToLower().StartsWith("file://") ||
                       uri.ToLower().StartsWith("phone://") ||
                       uri.ToLower().StartsWith("callto://") ||
                       uri.ToLower().StartsWith("file://") ||
                       uri.ToLower().StartsWith("mailto://") ||
                       uri.ToLower().StartsWith("https://") ||
                       uri.ToLower().StartsWith("notes://") ||
                       uri.ToLower().StartsWith("news://");

            if (hasFilehandlerInName == true)
                return false;

            // Query Datei?
            if (File.Exists(uri) == true)
                return false;

            // Query Ordner?
            if (Directory.Exists(uri) == true)
                return false;

            // Accepts a "www" prefix, or any text with a dot followed by at least one more
            // character, such as "name.ext".
            return uri.StartsWith("www", StringComparison.CurrentCultureIgnoreCase) || Regex.IsMatch(uri, ".+\\..+$");
        }
    }
}
