/*
 * Static helpers about the running program, nearly all resolved through the entry assembly's
 * location. They cover its folder and version, the link timestamp read from its PE header, its
 * last write time, and whether its window is in the foreground. They also cover a per-user Run-key
 * autostart entry, a self-restart, and swapping a URL's host for one from configuration. The
 * autostart methods name the Run value after the executable's file name without extension and
 * store the full path as its data.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Threading;

namespace Calravex.Utils.Application
{
    public static class AppUtils
    {
        #region Methods

        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int GetWindowThreadProcessId(IntPtr handle, out int processId);

        /// <summary>
        /// True only when the foreground window belongs to this process; only the out process ID of
        /// GetWindowThreadProcessId is used, its returned thread ID is not.
        /// </summary>
        public static bool ApplicationIsActivated()
        {
            var activatedHandle = GetForegroundWindow();

            // Zero means no window is in the foreground at this moment.
            if (activatedHandle == IntPtr.Zero)
            {
                return false;
            }

            int currentProcessId = Process.GetCurrentProcess().Id;
            int procId;
            GetWindowThreadProcessId(activatedHandle, out procId);
            return procId == currentProcessId;
        }

        public static string GetApplicationDirectory()
        {
            return Path.GetDirectoryName(GetApplicationExePath());
        }

        public static string GetApplicationExePath()
        {
            return Assembly.GetEntryAssembly().Location;
        }

        public static Version GetAppVersion()
        {
            return Assembly.GetEntryAssembly().GetName().Version;
        }

        /// <summary>
        /// Hilfsmethode um an das Buid-Datum einer .NET-Exe zu kommen
        /// </summary>
        /// <returns>Build-Datum</returns>
        public static DateTime GetBuildDate()
        {
            string exePath = GetApplicationExePath();

            //Lese aus dem PE-Header die Informationen über das Erstelldatum
            byte[] b = new byte[2048];
            using (FileStream fileStream = new FileStream(exePath, FileMode.Open, FileAccess.Read))
            {
                fileStream.Read(b, 0, 2048);
            }

            //siehe PE-Header
            int i = BitConverter.ToInt32(b, 60);
            // Offset 60 of the DOS header holds the PE header's offset; the 4-byte signature,
            // 2-byte Machine and 2-byte NumberOfSections come next, so the link timestamp sits 8
            // bytes further. With 128 at offset 60 the stamp is read from bytes 136 to 139, which
            // must lie inside the 2048 bytes read.
            int secondsSince1970 = BitConverter.ToInt32(b, i + 8);

            // The stamp counts seconds from the Unix epoch in UTC; a stamp of 86400 lands one day
            // after it, and ToLocalTime then shifts it to the machine's time zone.
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            dt = dt.AddSeconds(secondsSince1970);
            dt = dt.ToLocalTime();

            return dt;
        }

        public static DateTime GetExeDate()
        {
            return File.GetLastWriteTime(GetApplicationExePath());
        }

        /// <summary>
        /// With "ServerAddress" set in the appSettings of the calling program's configuration file
        /// (e.g. "http://localhost:8750"), it takes the place of url's scheme and host and url's
        /// path is kept; empty or missing, url stays as it is.
        /// </summary>
        public static string GetServerUrl(string url)
        {
            string serverAddress = ConfigurationManager.AppSettings["ServerAddress"];
            if (string.IsNullOrEmpty(serverAddress)) return url;
            return serverAddress.TrimEnd('/') + new Uri(url).PathAndQuery.TrimEnd('/');
        }

        public static bool HasAutostartEntryInRegistry()
        {
            using RegistryKey rkApp = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
            var applicationName = Path.GetFileNameWithoutExtension(GetApplicationExePath());
            return rkApp.GetValue(applicationName) != null;
        }

        public static void RestartApplication(string infoText)
        {
            // The one-second pause comes before the new instance starts, and this process then
            // exits with code -1, so both run together only briefly.
            Thread.Sleep(1000);
            Process.Start(new ProcessStartInfo(AppUtils.GetApplicationExePath(), infoText));
            Environment.Exit(-1);
        }

        public static void ToggleAutostart()
        {
            using RegistryKey rkApp = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
            var applicationName = Path.GetFileNameWithoutExtension(GetApplicationExePath());
            // A present value is removed and a missing one is added, so each call flips the state.
            // Executables with the same file name in different folders share one entry.
            if (rkApp.GetValue(applicationName) == null)
            {
                rkApp.SetValue(applicationName, GetApplicationExePath());
            }
            else
            {
                rkApp.DeleteValue(applicationName);
            }
        }

        #endregion Methods
    }
}
