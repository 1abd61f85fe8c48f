/*
 * Reports details of the running Windows install from three sources. A WMI query of
 * Win32_OperatingSystem supplies the caption, the version and the edition; the kernel32
 * GetVersionEx call supplies the product type; and the NT CurrentVersion registry key supplies the
 * update build revision. Caption, Version and WindowsEdition each rerun the WMI query on every
 * read, and each run overwrites all three shared static fields together. ProductType fills the
 * native struct and reuses it once a call has succeeded, while PatchVersion reads the registry on
 * every access. The numeric SKU from WMI is turned into an edition name by a fixed lookup table.
 */
using Calravex.Utils.ExtentionMethods;

using Microsoft.Win32;

using System;
using System.Linq;
using System.Management;

using static System.Environment;

namespace Calravex.Utils.System {
    public static class OSVersion {
        /// <summary>
        /// Subkey path opened under HKEY_LOCAL_MACHINE by both registry helpers below.
        /// </summary>
        const string winNtCurrentVersion = @"Software\Microsoft\Windows NT\CurrentVersion";

        /// <summary>
        /// caption, version and windowsEdition are written together by retrieveOsVersionFromWmi and
        /// stay null until a property that runs the query is read.
        /// </summary>
        static string caption;
        /// <summary>
        /// Becomes true only when GetVersionEx succeeds; while it is false, every ProductType read
        /// calls GetVersionEx again.
        /// </summary>
        static bool hasVersionInformations;
        /// <summary>
        /// Filled by GetVersionEx; of its fields, only wProductType is read.
        /// </summary>
        static OSVERSIONINFOEX osVersionInfo;
        static Version version;
        static string windowsEdition;

        /// <summary>
        /// Every read runs a full WMI query, so reading this in a loop costs one query per
        /// iteration.
        /// </summary>
        public static string Caption {
            get {
                retrieveOsVersionFromWmi();
                return caption;
            }
        }
        /// <summary>
        /// Read fresh from the registry each time; gives 0 when the key cannot be opened or
        /// ReadWord returns null.
        /// </summary>
        public static int PatchVersion => retrieveUbrFromRegistry();

        /// <summary>
        /// Gives "Workstation", "Server", or an empty string for any other product-type byte.
        /// </summary>
        public static string ProductType => getWindowsProductType();

        public static Version Version {
            get {
                retrieveOsVersionFromWmi();
                return version;
            }
        }
        public static string WindowsEdition {
            get {
                retrieveOsVersionFromWmi();
                return windowsEdition;
            }
        }

        /// <summary>
        /// The caller must set dwOSVersionInfoSize before the call; the struct is filled in place
        /// through the reference.
        /// </summary>
        [global::System.Runtime.InteropServices.DllImportAttribute("kernel32.dll", EntryPoint = "GetVersionEx")]
        private static extern bool GetVersionEx(ref OSVERSIONINFOEX osVersionInfo);

        /// <summary>
        /// Maps the WMI OperatingSystemSKU number to an edition name. Some numbers share a name,
        /// for example 48 and 49 both give "Professional", and several give "Not supported". Any
        /// number that is not listed falls to the default arm, so 200 yields "unknown: 200".
        /// </summary>
        static string getWindowsEdition(int operatingSystemSKU) => operatingSystemSKU switch {
            6 => "Business",
            16 => "Business N",
            18 => "HPC Edition",
            64 => "Server Hyper Core V",
            101 => "Home",
            99 => "Home China",
            98 => "Home N",
            100 => "Home Single Language",
            80 => "Server Datacenter (evaluation installation)",
            8 => "Server Datacenter (full installation)",
            12 => "Server Datacenter (core installation)",
            39 => "Server Datacenter without Hyper-V (core installation)",
            37 => "Server Datacenter without Hyper-V (full installation)",
            121 => "Education",
            122 => "Education N",
            4 => "Enterprise",
            70 => "Enterprise E",
            72 => "Enterprise Evaluation",
            27 => "Enterprise N",
            84 => "Enterprise N Evaluation",
            125 => "Enterprise 2015 LTSB",
            129 => "Enterprise 2015 LTSB Evaluation",
            126 => "Enterprise 2015 LTSB N",
            130 => "Enterprise 2015 LTSB N Evaluation",
            10 => "Server Enterprise (full installation)",
            14 => "Server Enterprise (core installation)",
            41 => "Server Enterprise without Hyper-V (core installation)",
            15 => "Server Enterprise for Itanium-based Systems",
            38 => "Server Enterprise without Hyper-V (full installation)",
            60 => "Windows Essential Server Solution Additional",
            62 => "Windows Essential Server Solution Additional SVC",
            59 => "Windows Essential Server Solution Management",
            61 => "Windows Essential Server Solution Management SVC",
            2 => "Home Basic",
            67 => "Not supported",
            5 => "Home Basic N",
            3 => "Home Premium",
            68 => "Not supported",
            26 => "Home Premium N",
            34 => "Windows Home Server 2011",
            19 => "Windows Storage Server 2008 R2 Essentials",
            42 => "Microsoft Hyper-V Server",
            123 => "IoT Core",
            131 => "IoT Core Commercial",
            30 => "Windows Essential Business Server Management Server",
            32 => "Windows Essential Business Server Messaging Server",
            31 => "Windows Essential Business Server Security Server",
            104 => "Mobile",
            133 => "Mobile Enterprise",
            77 => "Windows MultiPoint Server Premium (full installation)",
            76 => "Windows MultiPoint Server Standard (full installation)",
            48 => "Professional",
            69 => "Not supported",
            49 => "Professional",
            103 => "Professional with Media Center",
            50 => "Windows Small Business Server 2011 Essentials",
            54 => "Server For SB Solutions EM",
            51 => "Server For SB Solutions",
            55 => "Server For SB Solutions EM",
            24 => "Windows Server 2008 for Windows Essential Server Solutions",
            35 => "Windows Server 2008 without Hyper-V for Windows Essential Server Solutions",
            33 => "Server Foundation",
            9 => "Windows Small Business Server",
            25 => "Small Business Server Premium",
            63 => "Small Business Server Premium (core installation)",
            56 => "Windows MultiPoint Server",
            79 => "Server Standard (evaluation installation)",
            7 => "Server Standard",
            13 => "Server Standard (core installation)",
            40 => "Server Standard without Hyper-V (core installation)",
            36 => "Server Standard without Hyper-V",
            52 => "Server Solutions Premium",
            53 => "Server Solutions Premium (core installation)",
            11 => "Starter",
            66 => "Not supported",
            47 => "Starter N",
            23 => "Storage Server Enterprise",
            46 => "Storage Server Enterprise (core installation)",
            20 => "Storage Server Express",
            43 => "Storage Server Express (core installation)",
            96 => "Storage Server Standard (evaluation installation)",
            21 => "Storage Server Standard",
            44 => "Storage Server Standard (core installation)",
            95 => "Storage Server Workgroup (evaluation installation)",
            22 => "Storage Server Workgroup",
            45 => "Storage Server Workgroup (core installation)",
            1 => "Ultimate",
            71 => "Not supported",
            28 => "Ultimate N",
            17 => "Web Server (full installation)",
            _ => "unknown: " + operatingSystemSKU.ToString()
        };
        static string getWindowsProductType() {
            if (!hasVersionInformations) {
                retrieveOsVersionInfo();
            }

            // The byte is cast to WindowsProductType, and both the DomainController and Server
            // values are reported as "Server".
            return (WindowsProductType)osVersionInfo.wProductType switch {
                WindowsProductType.Workstation => "Workstation",
                WindowsProductType.DomainController => "Server",
                WindowsProductType.Server => "Server",
                _ => ""
            };
        }
        /// <summary>
        /// Runs the WMI query so that the caption, version and edition fields are populated.
        /// </summary>
        static void init() {
            retrieveOsVersionFromWmi();
        }
        /// <summary>
        /// Returns the EditionID value, or an empty string when the key cannot be opened.
        /// </summary>
        static string retrieveOsEditionFromRegistry() {
            using RegistryKey localKey = Registry.LocalMachine.OpenSubKey(winNtCurrentVersion);

            return localKey != null ? localKey.ReadString("EditionID") : string.Empty;
        }
        /// <summary>
        /// Takes the first instance returned by the query for all three values.
        /// </summary>
        static void retrieveOsVersionFromWmi() {
            global::System.Diagnostics.Stopwatch taskStopwatch = new global::System.Diagnostics.Stopwatch();

            taskStopwatch.Start();

            using (ManagementObjectSearcher searcher =
              new ManagementObjectSearcher("SELECT Caption, Version, OperatingSystemSKU FROM Win32_OperatingSystem")) {
                global::System.Collections.Generic.IEnumerable<ManagementObject> results = searcher.Get().OfType<ManagementObject>();

                caption = results.FirstOrDefault().GetPropertyValue("Caption").ToString() ?? "Unknown";
                version = new Version((results.FirstOrDefault().GetPropertyValue("Version") ?? "0.0.0.0").ToString());
                // A missing SKU becomes 0, which the table maps to "unknown: 0".
                windowsEdition = getWindowsEdition(Convert.ToInt32(results.FirstOrDefault().GetPropertyValue("OperatingSystemSKU") ?? 0));
            }

            taskStopwatch.Stop();
        }
        static void retrieveOsVersionInfo() {
            osVersionInfo = new OSVERSIONINFOEX();

            // The size field must be the struct's marshalled size before the call, because
            // GetVersionEx reads it to tell which structure it was given.
            osVersionInfo.dwOSVersionInfoSize = global::System.Runtime.InteropServices.Marshal.SizeOf(typeof(OSVERSIONINFOEX));

            if (GetVersionEx(ref osVersionInfo)) {
                hasVersionInformations = true;
            }
        }
        /// <summary>
        /// Returns the UBR registry value, or 0 when the key is absent or the value reads as null.
        /// </summary>
        static int retrieveUbrFromRegistry() {
            using RegistryKey localKey = Registry.LocalMachine.OpenSubKey(winNtCurrentVersion);

            return localKey != null ? localKey.ReadWord("UBR") ?? 0 : 0;
        }

        /// <summary>
        /// Marshalled with sequential layout, so field order and field sizes must match the native
        /// structure; the ByValTStr attribute embeds a 128-character inline buffer.
        /// </summary>
        struct OSVERSIONINFOEX {
            public int dwOSVersionInfoSize;

            public int dwMajorVersion;

            public int dwMinorVersion;

            public int dwBuildNumber;

            public int dwPlatformId;

            [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szCSDVersion;

            public short wServicePackMajor;

            public short wServicePackMinor;

            public short wSuiteMask;

            /// <summary>
            /// The only field read after the call; getWindowsProductType casts it to
            /// WindowsProductType.
            /// </summary>
            public byte wProductType;

            public byte wReserved;
        }
    }
}
