using Microsoft.Win32;

namespace Calravex.Utils.ExtentionMethods
{
    public static class RegistryExtentionMethods
    {
        /// <summary>
        /// The value as text; empty when it does not exist.
        /// </summary>
        public static string ReadString(this RegistryKey key, string valueName)
        {
            return key.GetValue(valueName)?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// A DWORD value; null when it does not exist or is of another kind.
        /// </summary>
        public static int? ReadWord(this RegistryKey key, string valueName)
        {
            return key.GetValue(valueName) as int?;
        }
    }
}
