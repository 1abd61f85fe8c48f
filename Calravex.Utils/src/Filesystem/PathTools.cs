/*
 * Replaces the characters Windows forbids in file names with a replacement string.
 */
using System.Text;

namespace Calravex.Utils.Filesystem
{
    public static class PathTools
    {
        public static string StripForbiddenCharsFromFilename(string fileName, string replacement = "_")
        {
            var path = new StringBuilder(fileName);
            var forbiddenChars = "\\/:*?\"<>|";
            for (int i = 0; i < forbiddenChars.Length; i++)
            {
                char invalidFileNameChar = forbiddenChars[i];
                // Each of the nine characters is replaced everywhere in turn, so "a:b?.txt"
                // becomes "a_b_.txt"; an empty replacement deletes them instead.
                path.Replace(invalidFileNameChar.ToString(), replacement);
            }
            return path.ToString();
        }
    }
}
