/*
 * Handles exceptions raised on the Windows Forms UI thread. ShowException first sorts out known
 * cases, which get their own handling. A missing module or outdated framework gets its own
 * message, an access violation restarts the program, and a divide-by-zero from column-header
 * sizing is dropped silently. Any other exception opens a dialog with detailed program, system and
 * exception text. That text, with the user's description and mail address, is then posted to an
 * error-reporting address on a BackgroundWorker held in the shared bg field. SendException is also
 * called directly when startup fails.
 */
using Aufgaben.Data;
using Aufgaben.Tools;
using Calravex.Utils.Application;
using Calravex.Utils.ExtentionMethods;
using Calravex.Utils.Logging;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Aufgaben
{
    public static class GlobalExceptionHandler
    {
        private static BackgroundWorker bg;

        /// <summary>
        /// Attached to Application.ThreadException at startup, so it runs on the UI thread.
        /// </summary>
        public static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ShowException(e.Exception);
        }

        /// <summary>
        /// Returns as soon as the upload has been queued; the caller does not wait for it. The
        /// exception is reduced to a "Type - Message" line, and the full text travels as
        /// exceptionDetails.
        /// </summary>
        public static void SendException(Exception exception, string exceptionDetails,
            string userDetails, string userMailAdress)
        {
            // Each call replaces the shared worker field; the completion handler disposes the
            // worker that completed.
            bg = new BackgroundWorker();
            bg.DoWork += bg_DoWork;
            bg.RunWorkerCompleted += Bg_RunWorkerCompleted;
            string exceptionMessage = $@"{exception.GetType()} - {exception.Message}";
            // The array order must match the indices read in bg_DoWork: message, details,
            // description, mail address.
            bg.RunWorkerAsync(new[] {exceptionMessage, exceptionDetails, userDetails, userMailAdress});
        }

        /// <summary>
        /// Shows a dialog and returns false at the first missing file, so only one file is named
        /// even if several are missing.
        /// </summary>
        private static bool allModulesArePresent()
        {
            // These are the same file names that AssemblyChecker checks at startup.
            List<string> dllListe = new List<string>
            {
                "Aufgaben.Data.dll",
                "Aufgaben.Dialogs.dll",
                "Aufgaben.Geburtstagsliste.dll",
                "Aufgaben.Helpsystem.dll",
                "Aufgaben.Images.dll",
                "Aufgaben.Tools.dll",
                "Aufgaben.Update.dll",
                "Calravex.Utils.dll"
            };

            string appPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            foreach (string file in dllListe)
            {
                if (!File.Exists(Path.Combine(appPath, file)))
                {
                    MessageBox.Show(
                        @"Die Datei '" + file + @"' fehlt im Aufgaben-Programmverzeichnis '" + appPath + "'." + "\n\n" + @"Bitte installieren Sie das Programm neu.",
                        @"Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The logger comes from Calravex.Utils.dll, so logging is skipped when exactly
                    // that file is missing.
                    if (!file.Equals("calravex.utils.dll", StringComparison.OrdinalIgnoreCase))
                    {
                        Logger.Instance.Fatal($"Program DLL '{file}' missing");
                    }
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Runs on a thread-pool thread and sends the four strings as POST form fields. Any
        /// exception during the upload is swallowed, so a failed report never produces a second
        /// error.
        /// </summary>
        private static void bg_DoWork(object sender, DoWorkEventArgs e)
        {
            NameValueCollection values = new NameValueCollection
            {
                {"exceptionMessage", ((string[])e.Argument)[0]},
                {"details", ((string[])e.Argument)[1]},
                {"description", ((string[])e.Argument)[2]},
                {"mailadress", ((string[])e.Argument)[3]}
            };

            using (WebClient client = new WebClient())
            {
                try
                {
                    // The default address is passed through AppUtils.GetServerUrl, and the upload
                    // goes to whatever address that call returns.
                    Byte[] response =
                        client.UploadValues(AppUtils.GetServerUrl("https://www.calravex.example/aufgaben/errorReporting.php"),
                            "POST", values);
                    Encoding.UTF8.GetString(response);
                }
                catch (Exception)
                {
                }
            }
        }
        private static void Bg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ((BackgroundWorker)sender).Dispose();
        }

        /// <summary>
        /// Builds one line per SysInfos query, in a fixed order, for the details text.
        /// </summary>
        private static string GetDetailedSystemInformations()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(SysInfos.GetCPUCaption());
            sb.AppendLine(SysInfos.GetTotalPhysicalMemory());
            sb.AppendLine(SysInfos.GetFreePhysicalMemory());
            sb.AppendLine(SysInfos.GetBoardMaker());
            sb.AppendLine(SysInfos.GetBoardProductId());
            sb.AppendLine(SysInfos.GetBIOScaption());
            sb.AppendLine("Windows Version: " + SysInfos.GetOSCaptionAndVersion() + @" " +
                          SysInfos.GetWindowsArchitecture() + @" " + SysInfos.GetServicePack());
            sb.AppendLine(SysInfos.GetWindowsInstallDate());
            sb.AppendLine(SysInfos.GetLocaleSettings());
            sb.AppendLine(SysInfos.GetTimeZoneCaption());
            sb.AppendLine("User is Admin: " + SysInfos.IsUserAnAdmin());

            return sb.ToString();
        }
        /// <summary>
        /// The text is built in this order: program and uptime data, system data, data path and
        /// task count, the exception, then at most one level of inner exception. Exceptions nested
        /// deeper are not included.
        /// </summary>
        private static string GetExceptionDetails(Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Application: " + Application.ProductName);
            sb.AppendLine("Product Version: " + Application.ProductVersion);
            sb.AppendLine("Current Date: " + DateTime.Now);
            sb.AppendLine("System Uptime: " + SysInfos.GetSystemUptime(false));
            sb.AppendLine("Application Uptime: " + SysInfos.GetApplicationUptime());
            // WorkingSet is in bytes and is divided as an integer. For example, 52,428,800 bytes
            // is reported as 51200 kb.
            sb.AppendLine("Process Memory Usage: " + Environment.WorkingSet / 1024 + " kb");
            sb.AppendLine(GetDetailedSystemInformations());

            sb.AppendLine("-----------------------------------------------------------");
            sb.AppendLine("Data Path: " + Settings.GetDataPath());
            // TargetSite below is null for an exception that was never thrown (for example an
            // inner exception created with its outer one); the method name then stays empty.
            sb.AppendLine("Tasks-Count: " + TasksController.Tasks.Count);

            sb.AppendLine("Type: " + ex.GetType());
            sb.AppendLine("Message: " + ex.Message);
            sb.AppendLine("Source: " + ex.Source);
            sb.AppendLine("Method Name: " + ex.TargetSite?.Name);
            sb.AppendLine("-----------------------------------------------------");
            sb.AppendLine(ex.StackTrace);
            if (ex.InnerException != null)
            {
                sb.AppendLine("------------- INNER EXCEPTION --------------");
                sb.AppendLine("Message: " + ex.InnerException.Message);
                sb.AppendLine("Method Name: " + ex.InnerException.TargetSite?.Name);
                sb.AppendLine("-----------------------------------------------------");
                sb.AppendLine(ex.InnerException.StackTrace);
            }

            return sb.ToString();
        }
        /// <summary>
        /// Counts as known only when the type matches and the stack trace passes ContainsAll for
        /// all three sizing method names. Such an exception is neither shown nor logged.
        /// </summary>
        private static bool IsKnownDividedByZeroException(Exception ex)
        {
            return ex is DivideByZeroException && ex.StackTrace.ContainsAll(
                       "AutoResizeColumnHeadersHeight", "GetPreferredSize",
                       "MeasureTextPreferredSize");
        }
        /// <summary>
        /// The checks run left to right and stop at the first match. The file check may already
        /// have shown dialogs or requested an exit before the others run.
        /// </summary>
        private static bool isKnownException(Exception ex)
        {
            return IsKnownFileNotFoundException(ex) || IsKownAccessViolationException(ex) ||
                   IsKnownDividedByZeroException(ex);
        }
        private static bool IsKnownFileNotFoundException(Exception ex)
        {
            if (ex is FileNotFoundException)
            {
                // allModulesArePresent shows its own dialog for a missing file. If it reports one,
                // Application.Exit asks the message loops to end, but the code below still runs.
                bool handled = !allModulesArePresent();
                if (handled)
                {
                    Application.Exit();
                }
                // Matches on the exception message text. A System.Core load failure gets the
                // framework-update hint and is logged as an error.
                if (ex.Message.Contains("Could not load file or assembly 'System.Core, "))
                {
                    handled = true;
                    Logger.Instance.Error(ex.Message, ex.StackTrace);
                    MessageBox.Show(@"Die gewählte Funktion kann nicht ausgeführt werden, da Ihr System nicht auf dem aktuellen Stand ist." + "\r\n" +
                                    @"Bitte führen Sie Windows-Update aus um die verfügbaren Updates für das Microsoft .Net Framework zu installieren.",
                        "MessageTitle", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Only a missing module or an outdated framework counts as handled; any other
                // missing file reaches the report dialog.
                return handled;
            }
            return false;
        }
        private static bool IsKownAccessViolationException(Exception ex)
        {
            if (ex is AccessViolationException)
            {
                string errorMessage =
                    @"Das Programm „Aufgaben“ ist wegen einem Speicherzugriffsfehler abgestürzt. " + "\r\n" +
                    @"Dieser Fehler kann bei Hardware-Defekten oder fehlerhaften Treibern auftreten." + "\r\n" +
                    @"Bitte lassen Sie den Arbeitsspeicher Ihres Computers überprüfen." + "\r\n" +
                    @"Sie finden ein Diagnose-Programm für den Speicher" + "\r\n" +
                    @"in der Systemsteuerung in der Kategorie Verwaltung (Windows-Speicherdiagnose).";
                // Before Windows 7 the message leaves out the pointer to the memory diagnostic
                // tool.
                if (!SysInfos.IsWin7Up())
                {
                    errorMessage =
                        @"Das Programm „Aufgaben“ ist wegen einem Speicherzugriffsfehler abgestürzt. " + "\r\n" +
                        @"Dieser Fehler kann bei Hardware-Defekten oder fehlerhaften Treibern auftreten." + "\r\n" +
                        @"Bitte lassen Sie den Arbeitsspeicher Ihres Computers überprüfen.";
                }

                Logger.Instance.Fatal(ex.Message, ex.StackTrace);
                MessageBox.Show(errorMessage, @"Aufgaben - Fehler beim Speicherzugriff!", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                // The program is restarted with the "restartedAfterCrash" argument after the user
                // closes the dialog, and the exception counts as handled.
                SysTools.RestartApplication("restartedAfterCrash");
                return true;
            }
            return false;
        }

        private static void ShowException(Exception ex)
        {
            // Details are collected only after classification: a missing module, which a known
            // exception may report, would make collecting them throw. The same text goes into the
            // dialog and the report.
            if (!isKnownException(ex))
            {
                string exceptionDetails = GetExceptionDetails(ex);
                using (UnhandedExceptionView view = new UnhandedExceptionView())
                {
                    view.ExceptionDetails = exceptionDetails;
                    Logger.Instance.Error(@"Showing unhandled exception", ex.Message, ex.StackTrace);
                    DialogResult result = view.ShowDialog();
                    // The report is sent after the dialog closes, whatever the user chose, so it
                    // includes the description and mail address entered there.
                    SendException(ex, exceptionDetails, view.Description, view.Mailadress);
                    if (result == DialogResult.Retry)
                    {
                        // Only Retry restarts the program; any other result just returns to the
                        // message loop.
                        SysTools.RestartApplication("restartedAfterCrash");
                    }
                }
            }
        }
    }
}
