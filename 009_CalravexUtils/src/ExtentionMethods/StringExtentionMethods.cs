using System.Linq;
using System.Net;

namespace Calravex.Utils.ExtentionMethods
{
    public static class StringExtentionMethods
    {
        public static bool IsNullOrWhitespace(this string text)
        {
            return string.IsNullOrWhiteSpace(text);
        }

        /// <summary>
        /// Replaces the characters that HTML gives a meaning (&lt; &gt; &amp; &quot; ') by their
        /// entities.
        /// </summary>
        public static string EncodeHtml(this string text)
        {
            return WebUtility.HtmlEncode(text);
        }

        /// <summary>
        /// Removes start once when the text begins with it; otherwise the text is returned
        /// unchanged.
        /// </summary>
        public static string RemoveFromBegin(this string text, string start)
        {
            return text.StartsWith(start) ? text.Substring(start.Length) : text;
        }

        /// <summary>
        /// Removes end once when the text ends with it; otherwise the text is returned unchanged.
        /// </summary>
        public static string RemoveFromEnd(this string text, string end)
        {
            return text.EndsWith(end) ? text.Substring(0, text.Length - end.Length) : text;
        }

        /// <summary>
        /// True when every one of the parts occurs in the text (case-sensitive).
        /// </summary>
        public static bool ContainsAll(this string text, params string[] parts)
        {
            return text != null && parts.All(text.Contains);
        }
    }
}
