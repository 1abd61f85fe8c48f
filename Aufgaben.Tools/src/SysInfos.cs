/*
 * Collects system facts for display and reporting from WMI queries, the registry, the Environment
 * and Process classes and a few native calls. Most WMI getters return a labelled text from the
 * first instance that yields a value, and the label with "Unknown" otherwise. The XP, Vista and 7
 * tests read Environment.OSVersion, while the 8, 8.1 and 10 tests go through GetWinVersion, which
 * tries WMI and then the registry. .NET 4.x detection maps the registry release number to a
 * version name through netFramework4Versions, and GetProductID hashes user, machine, product name
 * and registry product id into one identifier.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Calravex.Utils.Logging;
using Microsoft.Win32;

namespace Aufgaben.Tools
{
    public static class SysInfos
    {
        /// <summary>
        /// Returns whether the current user is a member of the Administrators group.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern bool IsUserAnAdmin();

        /// <summary>
        /// Writes the WOW64 system directory path into lpBuffer and returns its length in
        /// characters, or 0 when there is no such directory or the call fails.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern uint GetSystemWow64Directory(
            [Out] StringBuilder lpBuffer,
            uint uSize);

        /// <summary>
        /// Milliseconds since the system was started, as a 64-bit count that does not wrap.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern ulong GetTickCount64();

        /// <summary>
        /// Ende des Supports für Windows 7
        /// </summary>
        public static DateTime Windows7SupportEnd
        {
            // Builds the same constant date on every read; SysTools.CheckForDeprecatedOS adds
            // twelve months to it before comparing.
            get
            {
                return new DateTime(2020, 1, 14);
            }
        }

        /// <summary>
        /// Ende des Supports für Windows Vista
        /// </summary>
        public static DateTime WindowsVistaSupportEnd
        {
            get
            {
                return new DateTime(2017, 4, 11);
            }
        }

        /// <summary>
        /// Ende des Supports für Windows XP
        /// </summary>
        public static DateTime WindowsXPSupportEnd
        {
            get
            {
                return new DateTime(2014, 4, 8);
            }
        }

        #region Hilfsmethoden
        /// <summary>
        /// Laufzeit der Anwendung
        /// </summary>
        public static TimeSpan GetApplicationUptime()
        {
            // DateTime.Now and Process.StartTime are both local times, so the difference is how
            // long this process has run.
            return (DateTime.Now - Process.GetCurrentProcess().StartTime);
        }

        /// <summary>
        /// BIOS-Version liefert eine Zeichenfolge zurück, die die Version des BIOS repräsentiert, die auf diesem Objekt verwendet wird
        /// </summary>        
        public static string GetBIOScaption()
        {
            // Returns from the first BIOS instance whose property read succeeds; a throwing
            // instance is skipped, and a null Caption leaves only the label. The query itself runs
            // outside the try, so its exceptions reach the caller.
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_BIOS"))
            {
                foreach (ManagementObject share in searcher.Get())
                {
                    try
                    {
                        return "BIOS Caption: " + share.GetPropertyValue("Caption")?.ToString();
                    }
                    catch
                    {
                    }
                }
            }

            return "BIOS Caption: Unknown";
        }

        /// <summary>
        /// Ermittelt den Motherboardhersteller
        /// </summary>
        public static string GetBoardMaker()
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_BaseBoard"))
            {
                foreach (ManagementObject share in searcher.Get())
                {
                    try
                    {
                        // Only the success text starts with a line break; the Unknown text at the
                        // end has none.
                        return Environment.NewLine + "Board Manufacturer: " + share.GetPropertyValue("Manufacturer")?.ToString();
                    }
                    catch
                    {
                    }
                }
            }

            return "Board Manufacturer: Unknown";
        }

        /// <summary>
        /// Liefert die Produktbezeichnung des Motherboards.
        /// </summary>
        public static string GetBoardProductId()
        {
            // Same Win32_BaseBoard query as GetBoardMaker, read for its Product property instead.
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_BaseBoard"))
            {
                foreach (ManagementObject share in searcher.Get())
                {
                    try
                    {
                        return "Product: " + share.GetPropertyValue("Product")?.ToString();
                    }
                    catch
                    {
                    }
                }
            }

            return "Product: Unknown";
        }

        /// <summary>
        /// Liefert dasDatum der Kompilierung
        /// </summary>
        public static DateTime GetBuildDate()
        {
            // GetCallingAssembly names the assembly of the method that calls this one, so the date
            // belongs to that assembly's file.
            string fileName = Assembly.GetCallingAssembly().Location;
            byte[] buffer = new byte[2048];

            using (Stream file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                // Only the first 2048 bytes are read; both offsets below must fall inside them, or
                // BitConverter throws.
                file.Read(buffer, 0, 2048);
            }

            // The 32-bit value at byte 60 is used as an offset into the file, and the 32-bit value
            // 8 bytes past it as seconds since the Unix epoch in UTC; e.g. 86400 gives one day
            // past the epoch, then shown in local time.
            int num = BitConverter.ToInt32(buffer, 60);
            int num2 = BitConverter.ToInt32(buffer, num + 8);
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            dt = dt.AddSeconds(num2);
            dt = dt.ToLocalTime();
            return dt;
        }

        /// <summary>
        /// Prozessorbezeichnung
        /// </summary>
        public static string GetCPUCaption()
        {
            // Takes the Caption of the first processor instance only; further processors are not
            // reported.
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_Processor"))
            {
                foreach (ManagementObject share in searcher.Get())
                {
                    try
                    {
                        return "CPU: " + share.GetPropertyValue("Caption")?.ToString();
                    }
                    catch
                    {
                    }
                }
            }

            return "CPU: Unknown";
        }

        /// <summary>
        /// Freier Arbeitsspeicher in Kilobyte
        /// </summary>
        public static string GetFreePhysicalMemory()
        {
            // WMI reports FreePhysicalMemory in kilobytes, so the " kb" suffix matches the raw
            // number; a null value leaves the label, no number and " kb".
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_OperatingSystem"))
            {
                foreach (ManagementObject share in searcher.Get())
                {
                    try
                    {
                        return "Free physical memory: " + share.GetPropertyValue("FreePhysicalMemory")?.ToString() + " kb";
                    }
                    catch
                    {
                    }
                }
            }

            return "Free physical memory: Unknown";
        }

        /// <summary>
        /// Liefert die Version des Internet Explorers zurück
        /// </summary>
        public static string GetIEVersion()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Internet Explorer", false))
            {
                // A missing key or Version value gives "n/a".
                object value = key?.GetValue("Version");
                return value == null ? "n/a" : value.ToString();
            }
        }

        /// <summary>
        /// Code der Sprache des Betriebssystems.
        /// </summary>
        public static string GetLocaleSettings()
        {
            using (ManagementObjectSearcher mos = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_OperatingSystem"))
            {
                foreach (ManagementObject share in mos.Get())
                {
                    try
                    {
                        // The Locale value is returned as WMI gives it, without converting it to a
                        // culture name.
                        return "Locale: " + share.GetPropertyValue("Locale")?.ToString();
                    }
                    catch
                    {
                    }
                }
            }

            return "Locale: Unknown";
        }

        /// <summary>
        /// Liefert die verwendeten Versionen des .Net Frameworks
        /// </summary>
        public static string GetNetFramework()
        {
            using RegistryKey netRegVersionKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\NET Framework Setup\NDP", false);

            // A missing NDP key leaves the buffer empty, so the result is an empty string.
            StringBuilder buffer = new StringBuilder();

            if (netRegVersionKey != null)
            {
                foreach (string netFrameVersion in netRegVersionKey.GetSubKeyNames())
                {
                    var netFrameVersionName = netFrameVersion;

                    // The v4 subkey is replaced by the name derived from the release number, e.g.
                    // release 461808 gives "4.7.2"; below every listed release it stays "v4".
                    if (netFrameVersion == "v4")
                        netFrameVersionName = getNet4VersionFromRegistry(); // für .Net 4.5 ff

                    // The separator goes before every name but the first, e.g. subkeys v3.5 and v4
                    // give "v3.5 | 4.7.2", in the order the registry returns them.
                    if (buffer.Length > 0)
                        buffer.Append(" | ");

                    buffer.Append(netFrameVersionName);
                }
            }

            return buffer.ToString();
        }

        /// <summary>
        /// Gibt den Namen des Betriebssystems mit angehängter Versionsnummer zurück.
        /// </summary>
        public static string GetOSCaptionAndVersion()
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_OperatingSystem"))
            {
                foreach (ManagementObject share in searcher.Get())
                {
                    try
                    {
                        // Joins the caption with " (Version 10.0.12345)" for a Version of
                        // 10.0.12345; the fallback below uses a different form.
                        return share.GetPropertyValue("Caption")?.ToString() + " (Version " + share.GetPropertyValue("Version")?.ToString() + ")";
                    }
                    catch
                    {
                    }
                }
            }

            return "Windows Version: Unknown";
        }

        /// <summary>
        /// Liefert den Namen des Geräts.
        /// </summary>
        public static string getPCName()
        {
            // Part of the GetProductID hash input.
            return Environment.MachineName;
        }

        /// <summary>
        /// Liste der Prozesse
        /// </summary>
        public static string GetProcessInfo()
        {
            // Builds one text line per running process, fields separated by tabs and each line
            // ended by "\n".
            StringBuilder sb = new StringBuilder();
            Process[] processes = Process.GetProcesses();

            for (int i = 0; i < processes.Length; ++i)
            {
                sb.AppendFormat("Id: {0} \t", processes[i].Id);
                sb.AppendFormat("Name: {0}\t", processes[i].ProcessName);

                // StartTime and TotalProcessorTime throw Win32Exception for processes this one may
                // not inspect; the message takes the value's place so the line keeps its fields.
                // Other exceptions, e.g. from a process that exited meanwhile, are not caught
                // here.
                try
                {
                    sb.AppendFormat("Startzeit: {0}\t", processes[i].StartTime);
                }
                catch (Win32Exception ex)
                {
                    sb.AppendFormat("Startzeit: Nicht verfügbar: " + ex.Message + "\t");
                }

                sb.AppendFormat("Priorität: {0}\t", processes[i].BasePriority);
                sb.AppendFormat("Hauptfenster-Titel: {0}\t", processes[i].MainWindowTitle);
                sb.AppendFormat("Prozess reagiert: {0}\t", processes[i].Responding);
                sb.AppendFormat("Anzahl Threads: {0}\t", processes[i].Threads.Count);

                try
                {
                    sb.AppendFormat("Prozessor-Zeit: {0}\t", processes[i].TotalProcessorTime);
                }
                catch (Win32Exception ex)
                {
                    sb.AppendFormat("Prozessor-Zeit: Nicht verfügbar: " + ex.Message + "\t");
                }

                // VirtualMemorySize64 is in bytes.
                sb.AppendFormat("Virtuelle Speichergröße: {0}\n", processes[i].VirtualMemorySize64);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Monster Hash, der aus einzelnen Parametern zusammengebaut wird.
        /// Die einzelnen Parameter werden getrennt im Reporting gesammelt
        /// fuer Statistische Daten herzunehmen.
        /// Alpha Versionen, auch von "dritten" untereinander, müssen möglichst
        /// eindeutig unterscheidbar sein.
        /// </summary>
        public static string GetProductID()
        {
            object ProductId;

            // In a 32-bit process on 64-bit Windows the registry view of HKLM\SOFTWARE is
            // redirected, so ProductId is fetched through RegistryWOW6432.GetRegKey64 instead.
            if (isWoW64())
            {
                string regkey64bProductId = RegistryWOW6432.GetRegKey64(RegHive.HKEY_LOCAL_MACHINE, @"SOFTWARE\Microsoft\Windows NT\CurrentVersion", "ProductId");
                // User name, machine name, product name and id are concatenated with no separator
                // before the MD5 extension, so equal inputs always give the same text and a
                // changed user name gives a different one.
                return (getUserName() + getPCName() + GetWindowsProductName() + regkey64bProductId).MD5();
            }

            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion", false))
            {
                ProductId = key.GetValue("ProductId");
            }

            // A missing ProductId is replaced by "n/a" so the other three parts still form the
            // hash.
            if (ProductId == null)
            {
                return (getUserName() + getPCName() + GetWindowsProductName() + "n/a").MD5();
            }
            return (getUserName() + getPCName() + GetWindowsProductName() + ProductId).MD5();
        }

        /// <summary>
        /// Die Bildschirmauflösung wird als Zeichenfolge zurückgegeben.
        /// </summary>
        public static object GetScreenResolutionStr()
        {
            // The whole screen, taskbar included, e.g. "1920x1080".
            return string.Format("{0}x{1}", Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
        }

        /// <summary>
        /// Gibt das Service Pack aus, falls eines installiert ist. Wird kein SP gefunden, gibt die Methode eine Leere Zeichenkette zurück.
        /// </summary>        
        public static string GetServicePack()
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_OperatingSystem"))
            {
                foreach (ManagementObject share in searcher.Get())
                {
                    try
                    {
                        // A ServicePackMajorVersion of 0 still gives "ServicePack 0"; the empty
                        // string comes only when the query yields no instance or every read
                        // throws.
                        return "ServicePack " + share.GetPropertyValue("ServicePackMajorVersion")?.ToString();
                    }
                    catch
                    {
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Einschaltdauer des Systems.
        /// </summary>
        public static TimeSpan GetSystemUptime(bool useTickCount = false)
        {
            // With useTickCount, or when the counter throws, the code falls through to
            // GetTickCount64, a 64-bit millisecond count that does not wrap.
            if (!useTickCount)
            {
                try
                {
                    // mit 3-6 Sekunden Startup etwas lang
                    using (PerformanceCounter uptime = new PerformanceCounter("System", "System Up Time"))
                    {
                        // http://stackoverflow.com/questions/11294158/uptime-performancecounter-always-shows-0
                        uptime.NextValue();
                        // A rate-type counter reports 0 on its first sample, so the first
                        // NextValue only primes it and the second gives the seconds since start.
                        return TimeSpan.FromSeconds(uptime.NextValue());
                    }
                }
                catch (Exception ex)
                {
                    // After logging, execution continues to the tick-count return below.
                    Logger.Instance.Fatal("Fehler bei der Ermittlung der Uptime", ex);
                }
            }

            // siehe Help: GetTickCount64 returns the number of milliseconds that have elapsed since the system was started
            return TimeSpan.FromMilliseconds(GetTickCount64());
        }

        /// <summary>
        /// Gibt den Namen der installierten Zeitzone zurück/
        /// </summary>        
        public static string GetTimeZoneCaption()
        {
            // Caption of the first Win32_TimeZone instance, the display name of the configured
            // zone.
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_TimeZone"))
            {
                foreach (ManagementObject share in searcher.Get())
                {
                    try
                    {
                        return "Time Zone: " + share.GetPropertyValue("Caption")?.ToString();
                    }
                    catch
                    {
                    }
                }
            }

            return "Time Zone: Unknown";
        }

        /// <summary>
        /// Gesamter Arbeitsspeicher in Kilobyte
        /// </summary>        
        public static string GetTotalPhysicalMemory()
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_OperatingSystem"))
            {
                foreach (ManagementObject share in searcher.Get())
                {
                    try
                    {
                        // TotalVisibleMemorySize is the memory WMI reports as usable by the
                        // system, in kilobytes, which can be lower than the installed amount.
                        return "Total physical memory: " + share.GetPropertyValue("TotalVisibleMemorySize")?.ToString() + " kb";
                    }
                    catch
                    {
                    }
                }
            }

            return "Total physical memory: Unknown";
        }

        /// <summary>
        /// Liefert den Namen des eingeloggten Users.
        /// </summary>        
        public static string getUserName()
        {
            // Part of the GetProductID hash input.
            return Environment.UserName;
        }

        /// <summary>
        /// Ermittelt die 32bit oder 64bit Windows Version 
        /// </summary>
        public static string GetWindowsArchitecture()
        {
            // Unlike the other WMI getters, one try covers the query too, so any WMI failure or an
            // empty result gives an empty string; a null OSArchitecture makes the result null.
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_OperatingSystem"))
                {
                    foreach (ManagementObject share in searcher.Get())
                    {
                        return share?.GetPropertyValue("OSArchitecture")?.ToString();
                    }
                }
            }
            catch (Exception)
            {
            }

            return "";
        }

        /// <summary>
        ///  Ermittelt das Installationsdatum von Windows
        /// </summary>        
        public static string GetWindowsInstallDate()
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_OperatingSystem"))
            {
                foreach (ManagementObject share in searcher.Get())
                {
                    try
                    {
                        // InstallDate is returned unconverted, in WMI's datetime string form.
                        return "Windows install date: " + share.GetPropertyValue("InstallDate")?.ToString();
                    }
                    catch
                    {
                    }
                }
            }

            return "Windows install date: Unknown";
        }

        /// <summary>
        /// Gibt den Windows Produktname wie aus der Registry gelesen zurueck
        /// </summary>
        public static string GetWindowsProductName(bool appendPlatform = false)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion", false))
            {
                // A missing key and a missing value both give "n/a".
                object value = key?.GetValue("ProductName");
                if (value == null)
                {
                    return "n/a";
                }
                // With appendPlatform the architecture follows in parentheses; when
                // GetWindowsArchitecture returns an empty string the text ends in " ()".
                return (appendPlatform) ? value.ToString() + " (" + GetWindowsArchitecture() + ")" : value.ToString();
            }
        }

        /// <summary>
        /// Ermittelt die Windows-Version "Major.Minor.Build".
        /// </summary>
        public static Version GetWinVersion()
        {
            // Version needs at least two dotted numeric parts: "10.0.12345" gives Major 10, Minor
            // 0, Build 12345, while the registry fallback text "Versioninfo not available" makes
            // the constructor throw.
            return new Version(SysInfos.GetWinVerString());
        }

        /// <summary>
        /// Returns the Version property of the first OS instance, or the registry-derived string
        /// when WMI fails or yields no value.
        /// </summary>
        public static string GetWinVerString()
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_OperatingSystem"))
                {
                    foreach (ManagementObject share in searcher.Get())
                    {
                        try
                        {
                            // A null Version makes ToString throw; the inner catch skips that
                            // instance, and the method ends at the registry fallback.
                            return (share["Version"]).ToString();
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception x)
            {
                // Only failures outside the per-instance try, such as a failing query, are logged.
                Logger.Instance.Exception(Logger.LogLevel.Warn, "Fehler beim Ermitteln der Windows-Version mit WMI", x);
            }

            return GetWinVerStringFromRegistry();
        }

        /// <summary>
        /// Verwendet bei WMI-Fehlern
        /// </summary>
        public static string GetWinVerStringFromRegistry()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion"))
            {
                if (key != null)
                {
                    // These numeric values are tried first; when all three exist the result is
                    // built from them, e.g. 10, 0 and "12345" give "10.0.12345".
                    object majorVersionNo = key.GetValue("CurrentMajorVersionNumber");
                    object minorVersionNo = key.GetValue("CurrentMinorVersionNumber");
                    object buildNumber = key.GetValue("CurrentBuildNumber");
                    if (majorVersionNo != null && minorVersionNo != null && buildNumber != null)
                    {
                        return $"{majorVersionNo}.{minorVersionNo}.{buildNumber}";
                    }
                    else
                    {
                        // Otherwise CurrentVersion and CurrentBuildNumber are read as strings with
                        // "0.0" and "0" as the defaults passed, e.g. "6.1" and "1234" give
                        // "6.1.1234".
                        string version = key.GetStringValue("CurrentVersion", "0.0");
                        string buildNoString = key.GetStringValue("CurrentBuildNumber", "0");
                        return version + "." + buildNoString;
                    }
                }

                // Reached only when the key can't be opened; GetWinVersion cannot parse this text.
                return "Versioninfo not available";
            }
        }
        #endregion

        /// <summary>
        /// Liefert eine Aussage, ob der Parameter ein 64Bit-Betriebssystem ist oder nicht
        /// </summary>
        public static bool is64Bit()
        {
            StringBuilder sbDir = new StringBuilder(260);

            // A positive length means a WOW64 system directory exists, which only 64-bit Windows
            // has; the path itself is discarded.
            if (GetSystemWow64Directory(sbDir, 260) > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// enthaelt die .Net Framework 4 Versionen und ihre entsprechenden Release-Nummern aus der Registry
        /// </summary>
        private static readonly Dictionary<int, string> netFramework4Versions = new Dictionary<int, string>
        {
            { 528040, "4.8" },
            { 461808, "4.7.2" },
            { 461308, "4.7.1" },
            { 460798, "4.7" },
            { 394802, "4.6.2" },
            { 394254, "4.6.1" },
            { 393295, "4.6" },
            { 379893, "4.5.2" },
            { 378675, "4.5.1" },
            { 378389, "4.5" }
        };

        public static bool IsMinimumNetFrameworkInstalled(string frameworkVersion)
        {
            // 0 when the release value is missing, so every listed version then counts as not
            // installed.
            int releaseKey = getNet4ReleaseVersion();

            // Only version strings listed in netFramework4Versions can be checked; e.g. "4.0" or
            // "4.6.0" return false whatever is installed.
            if (netFramework4Versions.ContainsValue(frameworkVersion))
            {
                int releaseKeyForMinimumFramework = netFramework4Versions.Where(f => f.Value.Equals(frameworkVersion)).FirstOrDefault().Key;
                // E.g. asking for "4.6" looks up 393295; an installed release of 394802 passes,
                // 379893 fails.
                return releaseKey >= releaseKeyForMinimumFramework;
            }

            return false;
        }

        /// <summary>
        /// Die Versionen von XP und Vista unterstützt Microsoft seit geraumer Zeit nicht mehr, daher veraltetes OS und Incompatibilitäten wahrscheinlich
        /// </summary>
        public static bool IsOutdatedOperatingSystem()
        {
            // Both tests read Environment.OSVersion; Windows 7 and 8 are not counted here.
            return IsWinXP() || IsWinVista();
        }

        public static bool IsWin10()
        {
            Version version = SysInfos.GetWinVersion();
            // Matches 10.0 only; any other major or minor number gives false.
            return version.Major == 10 && version.Minor == 0;
        }

        /// <summary>
        /// Gibt an, ob es sich beim aktuellen Betriebssystem um Windows 10 oder höher handelt.
        /// </summary>
        public static bool IsWin10Up()
        {
            // E.g. 10.0 gives true, 6.3 false.
            return SysInfos.GetWinVersion().Major >= 10;
        }

        public static bool IsWin7()
        {
            OperatingSystem OS = Environment.OSVersion;
            // Read from Environment.OSVersion, so no WMI or registry access is needed.
            return (OS.Version.Major == 6) && (OS.Version.Minor == 1);
        }

        public static bool IsWin7Up()
        {
            OperatingSystem OS = Environment.OSVersion;
            // Any major above 6 passes, and 6 passes only from minor 1 up: 6.0 gives false, 6.1
            // and 10.0 true.
            return (OS.Version.Major > 6) || ((OS.Version.Major == 6) && (OS.Version.Minor >= 1));
        }

        public static bool IsWin8()
        {
            Version version = GetWinVersion();
            // Matches 6.2 only, taken from the WMI or registry version; 6.3 falls into IsWin81Up's
            // range instead.
            return version.Major == 6 && version.Minor == 2;
        }

        public static bool IsWin81Up()
        {
            Version version = GetWinVersion();
            // E.g. 6.3 and 10.0 give true, 6.2 false.
            return (version.Major > 6) || ((version.Major == 6) && (version.Minor >= 3));
        }

        public static bool IsWinVista()
        {
            OperatingSystem OS = Environment.OSVersion;
            return (OS.Version.Major == 6) && (OS.Version.Minor == 0);
        }

        public static bool IsWinXP()
        {
            // Every 5.x version counts, whatever the minor number.
            return Environment.OSVersion.Version.Major == 5;
        }

        public static bool isWoW64()
        {
            // True only for a 32-bit process on 64-bit Windows; GetProductID then takes the
            // GetRegKey64 path.
            return Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess;
        }

        /// <summary>
        /// Liefert die höchste im Registry gefundene Release-Version (damit lässt sich die Laufzeit-Version bestimmen)
        /// </summary>
        private static int getNet4ReleaseVersion()
        {
            // die Clientversion wird mit Visual Studio installiert!
            using (RegistryKey ndpKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\NET Framework Setup\NDP\v4\Client", false))
            {
                // "is var" matches a null value too, and Convert.ToInt32 turns null into 0, so a
                // missing key or Release value yields 0.
                if (ndpKey?.GetValue("Release") is var releaseKey)
                    return Convert.ToInt32(releaseKey);
            }

            return 0;
        }

        /// <summary>
        /// die Dictionary durchsuchen um die Version zu einer Release-Nr zu finden und sortiert von hoch nach runter
        /// </summary>
        private static string getNet4VersionFromRegistry()
        {
            // Entries are visited in listed order, highest release first, so the first release not
            // above the installed one names the newest version present; e.g. installed 461814
            // skips 528040 and returns "4.7.2". The registry is read again for each entry.
            foreach (var item in netFramework4Versions)
            {
                if (getNet4ReleaseVersion() >= item.Key)
                {
                    return item.Value;
                }
            }

            // Reached when the release is below 378389 or missing, which reads as 0.
            return "v4";
        }
    }
}
