/*
 * Holds the two registry root keys as UIntPtr handle values for code that opens registry keys.
 */
namespace Aufgaben.Tools {
    public static class RegHive {
        public static readonly System.UIntPtr HKEY_CURRENT_USER = new System.UIntPtr(2147483649u);
        public static readonly System.UIntPtr HKEY_LOCAL_MACHINE = new System.UIntPtr(2147483650u);
    }

}
