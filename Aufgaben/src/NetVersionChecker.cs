/*
 * Reads the installed .NET Framework 4 release number from the registry and compares it with the
 * minimum this program needs. When the number is too low, the user can open the download page, and
 * the method returns false so startup stops.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Aufgaben
{
    internal static class NetVersionChecker
    {
        /// <summary>
        /// Release values below this constant count as too old.
        /// </summary>
        private const int FRAMEWORK_4_6_1 = 394254;
        private static readonly string netFrameworkDownloadUrl =
          "https://www.microsoft.com/de-de/download/details.aspx?id=56115";

        private static readonly string netFrameworkIsTooOld =
          @"Die auf dem Rechner eingesetzte Version des Microsoft" + "\n" +
          @" .Net Frameworks ist veraltet." + "\n" +
          @"Sie müssen die aktuelle Version des .Net-Frameworks installieren, um die neue Aufgaben-Version nutzen zu können." + "\n\n" +
          @"Wollen Sie die Downloadseite für das aktuelle .Net-Framework im Browser öffnen?";

        /// <summary>
        /// Returns false whether the user answers Yes or No; Yes only opens the download page
        /// first.
        /// </summary>
        public static bool IsMinimalNetVersionInstalled()
        {
            if (getNetReleaseFromRegistry() < FRAMEWORK_4_6_1)
            {
                if (MessageBox.Show(netFrameworkIsTooOld, @".Net Framework Version veraltet!", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Error) == DialogResult.Yes)
                {
                    openNetFrameworkDownloadPage();
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns 0 when the subkey or its Release value is absent, so a missing entry is treated
        /// as too old.
        /// </summary>
        private static int getNetReleaseFromRegistry()
        {
            using (var key = Microsoft.Win32.Registry.LocalMachine
              .OpenSubKey(@"Software\Microsoft\NET Framework Setup\NDP\v4\Client"))
            {
                // The ?. yields null when OpenSubKey finds no subkey, and that also falls through
                // to the 0 result.
                object releaseKey = key?.GetValue("Release");
                if (releaseKey != null)
                {
                    return Convert.ToInt32(releaseKey);
                }
            }

            return 0;
        }
        /// <summary>
        /// With UseShellExecute set, the address is handed to the shell, which opens it with the
        /// default handler for web links.
        /// </summary>
        private static void openNetFrameworkDownloadPage()
        {
            using (Process p = new Process())
            {
                p.StartInfo.FileName = netFrameworkDownloadUrl;
                p.StartInfo.UseShellExecute = true;
                try
                {
                    p.Start();
                }
                catch (Exception ex)
                {
                    // If the shell cannot start anything, the address is shown in the message so
                    // the user can open it by hand.
                    MessageBox.Show(@"Beim Aufruf der Download-Page ist ein Fehler aufgetreten: " + "\n" + ex.Message + "." + "\n" +
                                    @"Bitte rufen Sie die folgende Seite in Ihrem Browser auf: " + "\n" + " " + netFrameworkDownloadUrl);
                }
            }
        }
    }
}
