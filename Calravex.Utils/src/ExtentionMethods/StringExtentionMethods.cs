using System.Linq;

namespace Calravex.Utils.ExtentionMethods
{
    public static class StringExtentionMethods
    {
        public static bool IsNullOrWhitespace(this string text)
        {
            return string.IsNullOrWhiteSpace(text);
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
