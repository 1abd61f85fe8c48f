/*
 * Maps Windows build numbers to release names. A fixed dictionary holds the known builds.
 * GetWindowsVersionByBuildNumber checks in order: a number above the highest key gets an Insider
 * Preview label, an exact key gets its name, a number strictly between the 8.1 and Windows 10 RTM
 * builds gets a beta label, and any other number is unknown.
 */
using System.Collections.Generic;
using System.Linq;

namespace Calravex.Utils.System {
    public static class WindowsBuildInfo {
        public const int Windows_10_RTM = 10240;
        public const int Windows_2000 = 2195;
        public const int Windows_7 = 7600;
        public const int Windows_7_SP1 = 7601;
        public const int Windows_8 = 9200;
        public const int Windows_81 = 9600;
        public const int Windows_Vista = 6000;
        public const int Windows_Vista_SP1 = 6001;
        public const int Windows_Vista_SP2 = 6002;
        public const int Windows_XP = 2600;

        /// <summary>
        /// The property returns the dictionary itself, which callers can change. Added keys change
        /// both the exact lookup and the Max threshold used below.
        /// </summary>
        public static Dictionary<int, string> WindowsBuilds { get; } = new Dictionary<int, string>() {

            { Windows_2000 , "Windows 2000" },
            { Windows_XP , "Windows XP" },
            { 3790 , "Server 2003" },
            { Windows_Vista , "Windows Vista" },
            { Windows_Vista_SP1 , "Windows Vista SP 1" },
            { Windows_Vista_SP2 , "Windows Vista SP 2" },
            { Windows_7 , "Windows 7" },
            { Windows_7_SP1 , "Windows 7 SP1" },
            { Windows_8 , "Windows 8" },
            { Windows_81 , "Windows 8.1" },
            { Windows_10_RTM , "Windows 10 1507" },
            {10586, "Windows 10 1511" },
            { 14393 , "Windows 10 1607" },
            { 15063 , "Windows 10 1703" },
            { 16299 , "Windows 10 1709" }

        };

        public static string GetWindowsVersionByBuildNumber( int buildNumber ) {
            // Max is recomputed on every call. With the table as given, the highest key is 16299,
            // so 17134 returns "Windows 10 Insider Preview (Build 17134)".
            if ( buildNumber > WindowsBuilds.Max( b => b.Key ) ) {
                return string.Format( "Windows 10 Insider Preview (Build {0})", buildNumber );
            }

            if ( WindowsBuilds.ContainsKey( buildNumber ) ) {
                return WindowsBuilds[buildNumber];
            }

            // This is reached only for numbers not in the table and not above its maximum. For
            // example, 9800 lies between 9600 and 10240 and gets the beta label.
            if ( IsWindows10Beta( buildNumber ) ) {
                return string.Format( "Windows 10 pre-RTM Beta Build {0}", buildNumber );
            }

            return string.Format( "Unknown Windows Build: {0}", buildNumber );
        }

        /// <summary>
        /// Both bounds are exclusive, so 9600 and 10240 are not counted as betas.
        /// </summary>
        public static bool IsWindows10Beta( int buildNumber ) {
            return buildNumber > Windows_81 && buildNumber < Windows_10_RTM;
        }
    }
}
