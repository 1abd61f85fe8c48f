/*
 * Process-wide helpers: suppress system error dialogs, warn about a Windows version past its
 * support, and restart the running executable. CheckForDeprecatedOS relies on SysInfos for both
 * the version tests and the support dates, and shows at most one message per call.
 */
using System;
using System.Runtime.InteropServices;
using Calravex.Utils.Logging;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;

namespace Aufgaben.Tools
{
    /// <summary>
    /// System-Tools
    /// </summary>
    public class SysTools
    {
        [DllImport("kernel32.dll")]
        static extern ErrorModes SetErrorMode(ErrorModes uMode);

        /// <summary>
        /// Values mirror the Win32 SetErrorMode flags and can be combined.
        /// </summary>
        [Flags]
        public enum ErrorModes : uint
        {
            SYSTEM_DEFAULT = 0x0,
            SEM_FAILCRITICALERRORS = 0x0001,
            SEM_NOALIGNMENTFAULTEXCEPT = 0x0004,
            SEM_NOGPFAULTERRORBOX = 0x0002,
            SEM_NOOPENFILEERRORBOX = 0x8000
        }

        /// <summary>
        /// Methode öffnet keine unnötigen Messagedialoge wie z.B. wegen Fehlendem Laufwerk?
        /// </summary>
        public static void AvoidWindowsErrorMessages()
        {
            // Sets the whole mode to this single flag, replacing any earlier flags; the returned
            // previous mode is discarded.
            SetErrorMode(SysTools.ErrorModes.SEM_FAILCRITICALERRORS);
        }

        /// <summary>
        /// Überprüft, ob das aktuelle Betriebssystem noch unterstützt wird
        /// </summary>
        public static void CheckForDeprecatedOS()
        {
            // XP and Vista warn at once; Windows 7 only once its support end lies more than twelve
            // months back, e.g. thirteen months after it warns, eleven months after does not.
            if (SysInfos.IsWinXP() || SysInfos.IsWinVista())
            {
                string osName = SysInfos.IsWinXP() ? "Windows XP" : "Windows Vista";
                showDeprecatedOSMessage(osName);
                return;
            }

            if (SysInfos.IsWin7() && DateTime.Now > SysInfos.Windows7SupportEnd.AddMonths(12))
            {
                showDeprecatedOSMessage("Windows 7");
                return;
            }

            // Checked last and matches 6.2 only, so 8.1 gets no message.
            if (SysInfos.IsWin8())
            {
                showDeprecatedOSMessage("Windows 8.0");
            }
        }

        /// <summary>
        /// Neustart der Anwendung mit automatischem Nachladen eines Infofiles
        /// </summary>
        public static void RestartApplication(string infoText)
        {
            Thread.Sleep(1000);
            // infoText is passed as the raw argument string, so spaces in it split it into several
            // arguments of the new process.
            Process.Start(new ProcessStartInfo(Application.ExecutablePath, infoText));
            // Ends this process at once with exit code -1 once the new instance has been launched.
            Environment.Exit(-1);
        }

        /// <summary>
        /// {0} appears three times, and each is filled with the same OS name.
        /// </summary>
        const string deprecatedOSMessage = "Das von Ihnen verwendete Betriebssystem „{0}“ wird seit mehr als 1 Jahr nicht mehr vom Hersteller Microsoft mit Sicherheitsupdates versorgt." +
                "\r\n\r\nAufgaben wird daher auch nicht mehr unter {0} getestet. Bei Fehlern unter {0} kann keine Unterstützung gegeben werden.";

        private static void showDeprecatedOSMessage(string osName)
        {
            MessageBox.Show(string.Format(deprecatedOSMessage, osName), "Aufgaben - Veraltetes Betriebssystem entdeckt!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
