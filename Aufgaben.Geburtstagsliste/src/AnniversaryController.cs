/*
 * Runs one lazily created controller for anniversary reminders. Creating it starts a WinForms
 * timer, then either opens the anniversary dialog or shows a tray flyout, depending on the
 * AnniversaryList settings. Each timer tick runs the flyout check again. Static helpers fill an
 * embedded HTML template with a table of anniversaries and save the matching PNG icons next to the
 * output file, so the relative image names in the table resolve. Two instance fields, cleared by
 * the windows' Closed handlers, track whether the display dialog and the settings window are open,
 * so a second copy is not shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.IO;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;
using Aufgaben.Images;

namespace Aufgaben.Geburtstagsliste
{
    public class AnniversaryController
    {
        /// <summary>
        /// Backing field for the single instance. It is set once by Create and never cleared in
        /// this class.
        /// </summary>
        private static AnniversaryController _Instance;

        /// <summary>
        /// Every read goes through getInstance to Create, so the first access builds the controller
        /// and triggers its startup dialog or flyout.
        /// </summary>
        public static AnniversaryController Instance => getInstance();

        /// <summary>
        /// True while a dialog shown by ShowAnniversaries is open. DisplayAnniverariesViewOnClosed
        /// resets it to false.
        /// </summary>
        private bool anniversariesViewIsVisible;

        /// <summary>
        /// Non-null only while the settings window is open. AnniversarySettingsViewOnClosed sets it
        /// back to null, so the next ShowSettings builds a fresh window.
        /// </summary>
        private AnniversarySettingsView anniversarySettingsView;
        private Timer CheckAnniversaryTimer;

        private AnniversaryController()
        {
            // The timer is created and enabled before the startup display, so periodic flyouts run
            // whichever branch is taken.
            InitCheckAnniversaryTimer();
            if (AnniversaryList.Instance.ShowDialogOnStartupAndAwake)
            {
                // Uses the default automaticCall of true, so it does nothing if the dialog's
                // last-shown date is already today.
                ShowAnniversaries();
            }
            else
            {
                ShowAnniversaryTrayInfo();
            }
        }

        public static AnniversaryController Create()
        {
            // The first call constructs the instance and every later call returns that same
            // object.
            return _Instance ?? (_Instance = new AnniversaryController());
        }

        public static void ExportAnniversariesToHtml(List<Anniversary> list, string path)
        {
            // The label "exportiert" fills the {exportType} placeholder of the template.
            anniversariesToHtml(list, path, "exportiert");
        }

        public static string PrintAnniversaries(List<Anniversary> list)
        {
            // Uses a fixed file name in the temp folder, so each print overwrites the previous
            // file. The icons are written into the temp folder too. The returned path is rebuilt
            // the same way, so the caller can open the file just written.
            anniversariesToHtml(list, Path.Combine(Path.GetTempPath(), "aufgabenGeburtstageDruck.htm"), "gedruckt");
            return Path.Combine(Path.GetTempPath(), "aufgabenGeburtstageDruck.htm");
        }

        public static void ShowAnniversaryTrayInfo()
        {
            // The flyout needs both the global enable flag and the flyout setting. Each call
            // creates a new TrayAnniversaryView, and earlier ones are not tracked.
            if (AnniversaryList.Instance.AnniversariesEnabled && AnniversaryList.Instance.ShowFlyout)
            {
                var anniversaries = AnniversaryList.Instance.GetAnniversaries(true);
                if (anniversaries.Count > 0)
                {
                    var view = new TrayAnniversaryView();
                    view.AddAnniversaries(anniversaries);

                    view.Show();
                }
            }
        }

        public void ShowAnniversaries(bool automaticCall = true)
        {
            if (automaticCall)
            {
                // Only the date part is compared, so once the last-shown date is today, automatic
                // calls are skipped for the rest of that day. Manual calls pass false and bypass
                // this check.
                if (AnniversaryList.Instance.LastAnniversaryDialogShownDate.Date == DateTime.Today)
                {
                    return;
                }
            }

            if (AnniversaryList.Instance.AnniversariesEnabled)
            {
                if (AnniversaryList.Instance.GetAnniversaries(false).Count > 0)
                {
                    var view = new DisplayAnniverariesView();
                    view.Closed += DisplayAnniverariesViewOnClosed;
                    view.ShowAnniversaries(AnniversaryList.Instance.GetAnniversaries(false));
                    view.IntervalText = "Zeitraum: " + AnniversaryList.Instance.GetIntervalAsText();

                    // The view is built and filled before this check. If a dialog is already
                    // visible, the new view is returned from without being shown.
                    if (anniversariesViewIsVisible)
                    {
                        return;
                    }

                    anniversariesViewIsVisible = true;
                    view.Show();
                }
                else
                {
                    // Only a manual call reports an empty interval with a message box. Automatic
                    // calls stay silent.
                    if (!automaticCall)
                    {
                        MessageBox.Show(
                            "Im eingestellten Zeitraum von " + AnniversaryList.Instance.GetIntervalAsText() +
                            " sind keine Geburtstage oder Jubiläen vorhanden", "Keine Ereignisse vorhanden",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        public void ShowSettings(IWin32Window owner = null)
        {
            if (anniversarySettingsView == null)
            {
                anniversarySettingsView = new AnniversarySettingsView();
                anniversarySettingsView.Closed += AnniversarySettingsViewOnClosed;
                anniversarySettingsView.Show(owner);
            }
            else
            {
                // An open window is raised instead of a second one being created. The owner
                // argument is not used in this branch.
                anniversarySettingsView.BringToFront();
            }
        }

        public void StartTimer()
        {
            CheckAnniversaryTimer.Start();
            CheckAnniversaryTimer.Enabled = true;
        }

        public void StopTimer()
        {
            CheckAnniversaryTimer.Stop();
            CheckAnniversaryTimer.Enabled = false;
        }

        internal static Bitmap LoadImage(AnniversaryTypes anniversaryType)
        {
            // Any type not listed here falls through to the birthday image.
            switch (anniversaryType)
            {
                case AnniversaryTypes.Obit: return ImageProvider.GetImage(Images.Images.Todestag16);
                case AnniversaryTypes.WeddingAnniversary: return ImageProvider.GetImage(Images.Images.Hochzeitstag16);
                case AnniversaryTypes.Anniversary: return ImageProvider.GetImage(Images.Images.Jubilaeum16);
                case AnniversaryTypes.NameDay: return ImageProvider.GetImage(Images.Images.Namenstag16);
                default: return ImageProvider.GetImage(Images.Images.Geburtstag16);
            }
        }

        private static void anniversariesToHtml(List<Anniversary> list, string path, string exportType)
        {
            // Icons go into the output file's directory first, so the relative src names in the
            // table resolve when the page is opened.
            ExtractIconsToTargetPath(Path.GetDirectoryName(path));
            var sb = LoadPrintDoc();

            // StringBuilder.Replace swaps every occurrence of each placeholder in the template.
            sb.Replace("{exportType}", exportType);
            sb.Replace("{table}", anniversariesToHtmlTable(list));
            // Print time is formatted as day.month.year hours:minutes on a 24-hour clock.
            sb.Replace("{printdate}", DateTime.Now.ToString("dd.MM.yyyy HH:mm"));
            File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
        }

        private static string anniversariesToHtmlTable(List<Anniversary> list)
        {
            var sb = new StringBuilder("<table style=\"border-collapse: collapse;\" border=\"1\">\n");
            sb.AppendLine("<tr>");
            sb.AppendLine("<th>Typ</th><th>Name</th><th>Datum</th><th>Jahr</th><th>Alter/Jahre</th><th>Notizen</th>");
            sb.AppendLine("</tr>");

            foreach (var anniversary in list)
            {
                sb.AppendLine("<tr>");
                // The src is the bare file name from getAnniveraryImageFileName, relative to the
                // HTML file's folder.
                sb.AppendFormat("<td><image src=\"{0}\"></td>", getAnniveraryImageFileName(anniversary));
                sb.AppendFormat("<td>{0}</td>", anniversary.Name);
                // The "dd.MM." pattern gives day and month with a trailing dot. The year goes in
                // its own column, and only when it is known.
                sb.AppendFormat("<td>{0}</td>", anniversary.Date.ToString("dd.MM."));
                if (anniversary.YearUnknown)
                {
                    sb.Append("<td>-</td>");
                }
                else
                {
                    sb.AppendFormat("<td>{0}</td>", anniversary.Date.ToString("yyyy"));
                }

                // A CurrentAge of -1 marks an unknown age and is written as a dash, like an
                // unknown year.
                if (anniversary.CurrentAge != -1)
                {
                    sb.AppendFormat("<td>{0}</td>", anniversary.CurrentAge);
                }
                else
                {
                    sb.Append("<td>-</td>");
                }

                sb.AppendFormat("<td>{0}</td>", anniversary.Notes);
                sb.AppendLine("</tr>");
            }

            sb.AppendLine("</table>");
            return sb.ToString();
        }

        private static void ExtractIconsToTargetPath(string targetPath)
        {
            // The entry assembly's associated icon is saved as aufgaben.png. The table itself
            // never references this name.
            using (var icon = Icon.ExtractAssociatedIcon(Assembly.GetEntryAssembly().Location))
            using (var iconBitmap = icon.ToBitmap())
                iconBitmap.Save(Path.Combine(targetPath, "aufgaben.png"), ImageFormat.Png);

            // Each type image is saved under exactly the name getAnniveraryImageFileName returns
            // for that type.
            var bitmap = ImageProvider.GetImage(Images.Images.Geburtstag16);
            bitmap.Save(Path.Combine(targetPath, "geburtstag.png"), ImageFormat.Png);

            bitmap = ImageProvider.GetImage(Images.Images.Hochzeitstag16);
            bitmap.Save(Path.Combine(targetPath, "hochzeitstag.png"), ImageFormat.Png);

            bitmap = ImageProvider.GetImage(Images.Images.Todestag16);
            bitmap.Save(Path.Combine(targetPath, "todestag.png"), ImageFormat.Png);

            bitmap = ImageProvider.GetImage(Images.Images.Jubilaeum16);
            bitmap.Save(Path.Combine(targetPath, "jubilaeum.png"), ImageFormat.Png);

            bitmap = ImageProvider.GetImage(Images.Images.Namenstag16);
            bitmap.Save(Path.Combine(targetPath, "namenstag.png"), ImageFormat.Png);
        }

        private static string getAnniveraryImageFileName(Anniversary anniversary)
        {
            // These names must match the files written by ExtractIconsToTargetPath, or the
            // exported page shows broken images.
            switch (anniversary.AnniversaryType)
            {
                case AnniversaryTypes.Anniversary:
                    return "jubilaeum.png";
                case AnniversaryTypes.WeddingAnniversary:
                    return "hochzeitstag.png";
                case AnniversaryTypes.NameDay:
                    return "namenstag.png";
                case AnniversaryTypes.Obit:
                    return "todestag.png";
                default:
                    return "geburtstag.png";
            }
        }

        private static AnniversaryController getInstance()
        {
            return Create();
        }

        private static StringBuilder LoadPrintDoc()
        {
            // The resource name must equal the template's namespace-qualified manifest name. If it
            // is not found, GetManifestResourceStream returns null and the StreamReader
            // constructor throws.
            using (var textReader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Aufgaben.Geburtstagsliste.printTemplate.htm")))
            {
                return new StringBuilder(textReader.ReadToEnd());
            }
        }

        private void AnniversarySettingsViewOnClosed(object sender, EventArgs e)
        {
            anniversarySettingsView = null;
        }

        /// <summary>
        /// Runs on the UI thread at each interval. It shows a flyout only when the settings and the
        /// current list allow it.
        /// </summary>
        private void CheckAnniversaryTimer_Timer(object sender, EventArgs e)
        {
            ShowAnniversaryTrayInfo();
        }

        private void DisplayAnniverariesViewOnClosed(object sender, EventArgs eventArgs)
        {
            anniversariesViewIsVisible = false;
        }

        private void InitCheckAnniversaryTimer()
        {
            CheckAnniversaryTimer = new Timer();
            CheckAnniversaryTimer.Tick += CheckAnniversaryTimer_Timer;
            // Converts minutes to milliseconds, for example 30 × 60000 = 1,800,000. The setting is
            // read once, here. A result of zero or less makes the Interval setter throw.
            CheckAnniversaryTimer.Interval = AnniversaryList.Instance.FlyoutIntervalInMinutes * 60000;
            // Setting Enabled starts ticking immediately, without StartTimer being called.
            CheckAnniversaryTimer.Enabled = true;
        }
    }
}
