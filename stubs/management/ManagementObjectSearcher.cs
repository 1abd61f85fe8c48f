// STAND-IN for WMI (System.Management.dll of .NET Framework), whose queries throw
// NotImplementedException under Mono. Mono loads this file from beside Aufgaben.exe in place of its own.
// It has exactly the members that Aufgaben.Tools.SysInfos and Calravex.Utils.System.OSVersion call,
// with the names of the real assembly, and answers the WMI classes they query from this machine:
//   Win32_Processor        Caption                 /proc/cpuinfo, in the form Windows gives it
//                                                  ("Intel64 Family 6 Model 158 Stepping 10")
//   Win32_OperatingSystem  Caption, Version, ServicePackMajorVersion, InstallDate, OperatingSystemSKU
//                                                  Mono's registry, HKLM\SOFTWARE\Microsoft\Windows NT\
//                                                  CurrentVersion (seeded by stubs/seed-registry.sh)
//                          TotalVisibleMemorySize, FreePhysicalMemory   /proc/meminfo, in kB
//                          OSArchitecture          Environment.Is64BitOperatingSystem
//                          Locale                  the culture Mono takes from LANG, as hex LCID ("0407")
//   Win32_BaseBoard        Manufacturer, Product   /sys/class/dmi/id/board_vendor, board_name
//   Win32_BIOS             Caption                 /sys/class/dmi/id/bios_version
//   Win32_TimeZone         Caption                 TimeZoneInfo.Local, as "(UTC+01:00) Europe/Berlin"
// A value the machine does not have is null, as WMI leaves it; any other class gives no objects.
// It is not signed: Mono binds the program's reference (System.Management 4.0.0.0, public key token
// b03f5f7f11d50a3a) to the System.Management.dll beside it by name, without checking the token.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace System.Management
{
    /// <summary>Runs a WQL query "SELECT props FROM class" against this machine.</summary>
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string queryString;

        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        /// <summary>The scope (callers pass "root\CIMV2", the default namespace) is accepted as given.</summary>
        public ManagementObjectSearcher(string scope, string queryString)
        {
            this.queryString = queryString;
        }

        public ManagementObjectCollection Get()
        {
            var objects = new List<ManagementBaseObject>();
            Match m = Regex.Match(queryString ?? "", @"^\s*SELECT\s+(.+?)\s+FROM\s+(\w+)",
                                  RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (m.Success)
            {
                Dictionary<string, object> props = Machine.Read(m.Groups[2].Value);
                if (props != null)
                {
                    string select = m.Groups[1].Value.Trim();
                    if (select != "*")
                    {
                        // Like WMI, an object of "SELECT a, b FROM ..." has only the properties named.
                        var names = new HashSet<string>(select.Split(',').Select(s => s.Trim()),
                                                        StringComparer.OrdinalIgnoreCase);
                        props = props.Where(p => names.Contains(p.Key))
                                     .ToDictionary(p => p.Key, p => p.Value, StringComparer.OrdinalIgnoreCase);
                    }
                    objects.Add(new ManagementObject(props));
                }
            }
            return new ManagementObjectCollection(objects);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>The objects a query gave.</summary>
    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementBaseObject> objects;

        internal ManagementObjectCollection(List<ManagementBaseObject> objects)
        {
            this.objects = objects;
        }

        public ManagementObjectEnumerator GetEnumerator()
        {
            return new ManagementObjectEnumerator(objects);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public class ManagementObjectEnumerator : IEnumerator, IDisposable
        {
            private readonly List<ManagementBaseObject> objects;
            private int index = -1;

            internal ManagementObjectEnumerator(List<ManagementBaseObject> objects)
            {
                this.objects = objects;
            }

            public ManagementBaseObject Current => objects[index];

            object IEnumerator.Current => Current;

            public bool MoveNext()
            {
                return ++index < objects.Count;
            }

            public void Reset()
            {
                index = -1;
            }

            public void Dispose()
            {
            }
        }
    }

    /// <summary>One WMI object: its property values by name (case-insensitive, as in WMI).</summary>
    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> properties;

        internal ManagementBaseObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName] => GetPropertyValue(propertyName);

        /// <summary>The value, or null when the machine has none; a name the object lacks throws, as in WMI.</summary>
        public object GetPropertyValue(string propertyName)
        {
            if (propertyName == null || !properties.TryGetValue(propertyName, out object value))
                throw new ArgumentException("Not found", nameof(propertyName));
            return value;
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal ManagementObject(Dictionary<string, object> properties) : base(properties)
        {
        }
    }

    /// <summary>Reads the properties of one instance of a WMI class from this machine.</summary>
    internal static class Machine
    {
        internal static Dictionary<string, object> Read(string wmiClass)
        {
            var p = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            switch (wmiClass.ToLowerInvariant())
            {
                case "win32_processor":
                    p["Caption"] = ProcessorCaption();
                    break;
                case "win32_operatingsystem":
                    Dictionary<string, ulong?> mem = MemInfo();
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", false))
                    {
                        object product = key?.GetValue("ProductName");
                        p["Caption"] = product == null ? null : "Microsoft " + product;
                        p["Version"] = WindowsVersion(key);
                        p["ServicePackMajorVersion"] = ServicePack(key);
                        p["InstallDate"] = InstallDate(key?.GetValue("InstallDate"));
                    }
                    // Windows keeps the SKU number in no registry value, so it stays null here.
                    p["OperatingSystemSKU"] = null;
                    p["TotalVisibleMemorySize"] = mem["MemTotal"];
                    // WMI's "free" is the memory available without swapping (Windows' standby + free).
                    p["FreePhysicalMemory"] = mem["MemAvailable"] ?? mem["MemFree"];
                    p["OSArchitecture"] = Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit";
                    int lcid = CultureInfo.InstalledUICulture.LCID;
                    p["Locale"] = lcid.ToString("X4", CultureInfo.InvariantCulture);
                    break;
                case "win32_baseboard":
                    p["Manufacturer"] = Dmi("board_vendor");
                    p["Product"] = Dmi("board_name");
                    break;
                case "win32_bios":
                    p["Caption"] = Dmi("bios_version");
                    break;
                case "win32_timezone":
                    TimeZoneInfo tz = TimeZoneInfo.Local;
                    TimeSpan off = tz.BaseUtcOffset;
                    string utc = off == TimeSpan.Zero ? "UTC"
                        : "UTC" + (off < TimeSpan.Zero ? "-" : "+") + off.ToString(@"hh\:mm", CultureInfo.InvariantCulture);
                    p["Caption"] = "(" + utc + ") " + tz.Id;
                    break;
                default:
                    return null;
            }
            return p;
        }

        /// <summary>Windows' processor identifier from the first processor of /proc/cpuinfo.</summary>
        private static string ProcessorCaption()
        {
            var f = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string line in ReadLines("/proc/cpuinfo"))
            {
                if (line.Trim().Length == 0)
                {
                    if (f.Count > 0)
                        break;
                    continue;
                }
                int colon = line.IndexOf(':');
                if (colon > 0)
                    f[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }

            string bits = Environment.Is64BitOperatingSystem ? "64" : "32";
            if (f.TryGetValue("cpu family", out string family) && f.TryGetValue("model", out string model)
                && f.TryGetValue("stepping", out string stepping))
            {
                // x86: "Intel64 Family 6 Model 158 Stepping 10", "AMD64 Family 23 Model 113 Stepping 0".
                f.TryGetValue("vendor_id", out string vendor);
                string arch = bits == "32" ? "x86" : vendor == "GenuineIntel" ? "Intel64" : "AMD64";
                return $"{arch} Family {family} Model {model} Stepping {stepping}";
            }
            if (f.TryGetValue("CPU architecture", out string armArch) && f.TryGetValue("CPU part", out string part)
                && f.TryGetValue("CPU revision", out string revision))
            {
                // ARM: "ARMv8 (64-bit) Family 8 Model D40 Revision 1".
                part = part.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? part.Substring(2) : part;
                part = part.TrimStart('0').ToUpperInvariant();
                return $"ARMv{armArch} ({bits}-bit) Family {armArch} Model {(part.Length == 0 ? "0" : part)} Revision {revision}";
            }
            return null;
        }

        /// <summary>MemTotal, MemFree and MemAvailable of /proc/meminfo in kB (null when missing).</summary>
        private static Dictionary<string, ulong?> MemInfo()
        {
            var mem = new Dictionary<string, ulong?> { ["MemTotal"] = null, ["MemFree"] = null, ["MemAvailable"] = null };
            foreach (string line in ReadLines("/proc/meminfo"))
            {
                Match m = Regex.Match(line, @"^(\w+):\s*(\d+)\s*kB");
                if (m.Success && mem.ContainsKey(m.Groups[1].Value))
                    mem[m.Groups[1].Value] = ulong.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
            }
            return mem;
        }

        /// <summary>"Major.Minor.Build" as WMI gives it, e.g. "10.0.19045" or "6.1.7601".</summary>
        private static string WindowsVersion(RegistryKey key)
        {
            object major = key?.GetValue("CurrentMajorVersionNumber");
            object minor = key?.GetValue("CurrentMinorVersionNumber");
            object build = key?.GetValue("CurrentBuildNumber");
            if (build == null)
                return null;
            if (major != null && minor != null)
                return $"{major}.{minor}.{build}";
            object version = key.GetValue("CurrentVersion");
            return version == null ? null : $"{version}.{build}";
        }

        /// <summary>N of "Service Pack N" in CSDVersion; 0 when Windows names no service pack.</summary>
        private static object ServicePack(RegistryKey key)
        {
            if (key == null)
                return null;
            Match m = Regex.Match(key.GetValue("CSDVersion") as string ?? "", @"(\d+)\s*$");
            return m.Success ? ushort.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) : (ushort)0;
        }

        /// <summary>The registry's InstallDate (seconds since 1970 UTC) as CIM_DATETIME in local time,
        /// "yyyyMMddHHmmss.ffffff+UUU" with the UTC offset in minutes.</summary>
        private static string InstallDate(object seconds)
        {
            if (seconds == null)
                return null;
            DateTimeOffset t = DateTimeOffset.FromUnixTimeSeconds(Convert.ToInt64(seconds) & 0xFFFFFFFFL).ToLocalTime();
            int minutes = (int)t.Offset.TotalMinutes;
            return t.ToString("yyyyMMddHHmmss.ffffff", CultureInfo.InvariantCulture)
                   + (minutes < 0 ? "-" : "+") + Math.Abs(minutes).ToString("000", CultureInfo.InvariantCulture);
        }

        /// <summary>A DMI (SMBIOS) string of the firmware, or null when the machine gives none.</summary>
        private static string Dmi(string name)
        {
            string value = ReadLines("/sys/class/dmi/id/" + name).FirstOrDefault()?.Trim();
            return string.IsNullOrEmpty(value) ? null : value;
        }

        private static IEnumerable<string> ReadLines(string path)
        {
            try
            {
                return File.ReadAllLines(path);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return new string[0];
            }
        }
    }
}
