/*
 * Holds the current-user and local-machine registry root handles as UIntPtr values.
 */
using System;

using static System.Environment;

namespace Calravex.Utils.System {
    public static class RegHive {
        public static UIntPtr HKEY_CURRENT_USER = new UIntPtr(0x80000001);
        public static UIntPtr HKEY_LOCAL_MACHINE = new UIntPtr(0x80000002);
    }
}
