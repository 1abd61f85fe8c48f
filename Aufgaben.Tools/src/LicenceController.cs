/*
 * Time limits derived from the build date returned by SysInfos.GetBuildDate. When IsBeta is set,
 * CheckLicence shows a notice once the build is more than BETA_RUNTIME_DAYS old, and returns false
 * only after a further 90 days. VersionIsTooOld becomes true once the build is over
 * VERSION_TOO_OLD_DAYS old, and showVersionTooOldMessage offers to open the download page through
 * OpenAufgabenWebsite. IsBeta defaults to false, and then CheckLicence returns true without any
 * message.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Aufgaben.Tools
{
    public static class LicenceController
    {
        #region Public Properties

        public const int BETA_RUNTIME_DAYS = 90;
        /// <summary>
        /// Computed once, when the class is first used.
        /// </summary>
        public static DateTime BetaExpireDate { get; } = SysInfos.GetBuildDate().AddDays(BETA_RUNTIME_DAYS);
        public const int VERSION_TOO_OLD_DAYS = 365;

        public static bool IsBeta { get; set; } = false;

        public static bool VersionIsTooOld
        {
            get
            {
                // Recomputed on every read and compared with the current time, including the time
                // of day.
                return DateTime.Now > SysInfos.GetBuildDate().AddDays(VERSION_TOO_OLD_DAYS);
            }
        }

        #endregion Public Properties

        #region Public Methods

        public static bool CheckLicence()
        {
            DateTime now = DateTime.Today;
            // With build day B, the expiry date is B+90; the notice appears from day B+91 on each
            // call.
            if ((now > BetaExpireDate.Date) && IsBeta)
            {
                MessageBox.Show("Diese Version des Programms 'Aufgaben' ist eine Preview-Version." +
                                   "\nPreview-Versionen sind zeitlich begrenzt lauffähig." +
                                   "\nBitte laden Sie sich die aktuelle Version des Programms unter " +
                                   "https://www.taskapp-download.example/weblog/aufgaben herunter", "Preview-Version abgelaufen",
                                   MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Today is read again because the modal message box may stay open past midnight.
                now = DateTime.Today;
                // A grace period: day B+180 still returns true, while from day B+181 the
                // difference exceeds 90 and the check fails.
                if (now.Subtract(BetaExpireDate.Date).TotalDays > 90)
                    return false;
            }

            return true;
        }
        #endregion Public Methods

        #region Private Methods

        private static void OpenAufgabenWebsite()
        {
            using (var process = new Process())
            {
                process.StartInfo.FileName = "https://www.taskapp-download.example/weblog/aufgaben";
                try
                {
                    process.Start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Fehler beim Versuch, die Webseite " +
                                    "'https://www.taskapp-download.example/weblog/aufgaben' zu öffnen : " + ex.Message + "\n", "Fehler",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private static void showVersionTooOldMessage()
        {
            if (MessageBox.Show("Diese Version des Programms 'Aufgaben' ist nicht mehr aktuell." +
                                "\nVeraltete Versionen können Fehler enthalten sowie mit aktuellen Windows-Versionen inkompatibel sein." +
                                "\n\nBitte laden Sie sich die aktuelle Version des Programms unter " +
                                "https://www.taskapp-download.example/weblog/aufgaben herunter." +
                                "\n\nWollen Sie nun die Downloadseite von Aufgaben öffnen, um die neue Version herunterzuladen?", "Programm-Version veraltet", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Only opened when the user answers Yes; otherwise nothing more happens.
                OpenAufgabenWebsite();
            }
        }

        #endregion Private Methods
    }
}
