using Microsoft.Win32;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace Calravex.Utils.System {
    /// <summary>
    /// Machine facts for the usage statistics, read from the registry, the environment and the
    /// screen. A missing registry value gives "n/a".
    /// </summary>
    public static class SystemInfo {
        const string winNtCurrentVersion = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";

        /// <summary>
        /// An anonymous ID of this user on this machine: the MD5 hash of user name, machine name,
        /// Windows product name and product ID.
        /// </summary>
        public static string GetProductID() {
            string text = Environment.UserName + Environment.MachineName + GetWindowsProductName() + readLocalMachine( winNtCurrentVersion, "ProductId" );
            using ( MD5 md5 = MD5.Create() ) {
                return string.Concat( md5.ComputeHash( Encoding.UTF8.GetBytes( text ) ).Select( b => b.ToString( "x2" ) ) );
            }
        }

        public static string GetWindowsProductName() {
            return readLocalMachine( winNtCurrentVersion, "ProductName" );
        }

        /// <summary>
        /// "Major.Minor.Build" from the Windows 10 values, else from CurrentVersion and
        /// CurrentBuildNumber, else the version the runtime reports.
        /// </summary>
        public static string GetWindowsVersion() {
            using ( RegistryKey key = Registry.LocalMachine.OpenSubKey( winNtCurrentVersion, false ) ) {
                object major = key?.GetValue( "CurrentMajorVersionNumber" );
                object minor = key?.GetValue( "CurrentMinorVersionNumber" );
                object build = key?.GetValue( "CurrentBuildNumber" );
                if ( major != null && minor != null && build != null ) {
                    return $"{major}.{minor}.{build}";
                }
                object version = key?.GetValue( "CurrentVersion" );
                if ( version != null && build != null ) {
                    return $"{version}.{build}";
                }
            }
            return Environment.OSVersion.Version.ToString( 3 );
        }

        /// <summary>
        /// The names of the installed framework versions (the subkeys of NDP), "v4" with its
        /// release number.
        /// </summary>
        public static IEnumerable<string> GetNetFrameworkList() {
            using ( RegistryKey ndpKey = Registry.LocalMachine.OpenSubKey( @"SOFTWARE\Microsoft\NET Framework Setup\NDP", false ) ) {
                if ( ndpKey == null ) {
                    return Enumerable.Empty<string>();
                }
                return ndpKey.GetSubKeyNames()
                    .Select( name => name == "v4" ? "v4 (" + readLocalMachine( @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Client", "Release" ) + ")" : name )
                    .ToList();
            }
        }

        public static string GetIEVersion() {
            return readLocalMachine( @"SOFTWARE\Microsoft\Internet Explorer", "Version" );
        }

        public static Version GetApplicationVersion() {
            return ( Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly() ).GetName().Version;
        }

        public static string GetScreenResolutionStr() {
            return string.Format( "{0}x{1}", Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height );
        }

        static string readLocalMachine( string subKey, string valueName ) {
            using ( RegistryKey key = Registry.LocalMachine.OpenSubKey( subKey, false ) ) {
                return key?.GetValue( valueName )?.ToString() ?? "n/a";
            }
        }
    }
}
