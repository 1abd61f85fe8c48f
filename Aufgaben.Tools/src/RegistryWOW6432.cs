using System;
using Microsoft.Win32;

namespace Aufgaben.Tools
{
    /// <summary>
    /// Reads registry values through the 64-bit view, which a 32-bit process on 64-bit Windows
    /// does not see through Registry.LocalMachine.
    /// </summary>
    public static class RegistryWOW6432
    {
        /// <summary>
        /// hive is one of the RegHive handles; their values are those of RegistryHive. Gives null
        /// when the key or the value does not exist.
        /// </summary>
        public static string GetRegKey64(UIntPtr hive, string subKey, string valueName)
        {
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey((RegistryHive)unchecked((int)hive.ToUInt32()), RegistryView.Registry64))
            using (RegistryKey key = baseKey.OpenSubKey(subKey, false))
            {
                return key?.GetValue(valueName)?.ToString();
            }
        }
    }
}
