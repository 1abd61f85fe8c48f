/*
 * Coordinates the application's windows and background chores through static state. Initialize
 * stores the tray form and loads tasks, categories and trash. It may open the task list, then
 * removes old done tasks, sends statistics, starts a backup and migrates settings. The main view,
 * the options window and the anniversary editor each live in a static field: later calls reuse the
 * open instance, and each window's Closed handler clears its field. A backup runs on a
 * BackgroundWorker, and when it completes a second worker trims the backup folder to twenty files.
 */
using Aufgaben.Data;
using Aufgaben.Dialogs;
using Aufgaben.Geburtstagsliste;
using Aufgaben.GUI;
using Aufgaben.Tools;
using Aufgaben.Update;
using Calravex.Utils.Logging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Aufgaben
{
    internal static class MainController
    {
        /// <summary>
        /// Holds the one open anniversary editor; null means none is open, and
        /// EditAnniversaryDataViewOnClosed resets it so the next EditGeburtstage call builds a new
        /// one.
        /// </summary>
        private static Geburtstagsliste.GUI.EditAnniversaryDataView editAnniversaryDataView = null;
        
        /// <summary>
        /// Time of the last popup check that passed; timeToShowPopup compares it against the flyout
        /// interval in minutes.
        /// </summary>
        private static DateTime LastTrayPopUp;

        /// <summary>
        /// Same single-instance rule as the anniversary editor, cleared by OptionenViewOnClosed.
        /// </summary>
        private static OptionenView optionenView = null;

        /// <summary>
        ///     Hält eine Referenz auf die tatsächliche Task-Liste. Dieser Wert kann auch null bzw. nicht sichtbar sein.
        /// </summary>
        public static MainView AufgabenListe { get; set; } = null;

        /// <summary>
        /// Runs when more than 12 hours have passed or the backup is manual; e.g. last backup 08:00
        /// and now 21:00 gives 13 hours and runs, while 19:00 gives 11 and skips.
        /// </summary>
        public static void BackupData(bool manualBackup = false)
        {
            if (DateTime.Now.Subtract(Settings.Instance.LastBackupTime).TotalHours > 12 || manualBackup)
            {
                // The timestamp is saved before the worker starts, so a backup that throws is only
                // logged and the next automatic attempt waits another 12 hours.
                Settings.Instance.LastBackupTime = DateTime.Now;
                Settings.Save();
                // Keeps the copying off the UI thread; the completed handler then starts backup
                // rotation.
                BackgroundWorker backgroundWorker1 = new BackgroundWorker();
                backgroundWorker1.DoWork += backupDataBackgroundWorker_DoWork;
                backgroundWorker1.RunWorkerCompleted += backupDataBackgroundWorker_RunWorkerCompleted;
                backgroundWorker1.RunWorkerAsync();
            }
        }

        public static void CloseProgram()
        {
            // With the question turned off, closing the stored tray form ends the program, so
            // Initialize must have set trayFormInstance first.
            if (!Settings.Instance.ShowExitQuestion)
            {
                Logger.Instance.Info("Programm durch Anwender ohne Rückfrage beendet");
                trayFormInstance.Close();
                return;
            }

            DontShowAgainDialogResult res = DontShowAgainDialog.ShowDialog(
                "Wenn Sie Aufgaben beenden, werden Sie nicht mehr an Aufgaben erinnert.\r\nWollen Sie wirklich das Programm beenden?",
                "Aufgaben beenden", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            // Stored whatever the answer, so ticking the box and then choosing No still suppresses
            // the question from then on.
            Settings.Instance.ShowExitQuestion = !res.DontShowAgain;
            Settings.Save();

            if (res.DialogResult == DialogResult.Yes)
            {
                Logger.Instance.Info("Programm durch Anwender nach Rückfrage beendet");
                trayFormInstance.Close();
            }
        }

        public static void CreateNewAlarm()
        {
            using (CreateErinnerungView erinnerungView = new CreateErinnerungView())
            {
                // Only on OK is the task added, the list refreshed and the tasks written to disk.
                if (erinnerungView.ShowDialog() == DialogResult.OK)
                {
                    TasksController.AddNewTask(erinnerungView.GetTask(), true);
                    MainController.RefreshAufgabenListe();
                    TasksController.SaveTasks();
                }
            }
        }

        public static void CreateNewTask()
        {
            using (EditTaskView taskView = new EditTaskView(null, false))
            {
                if (taskView.ShowDialog() == DialogResult.OK)
                {
                    TasksController.AddNewTask(taskView.Task, true);

                    // prüfen, ob Task-IDs doppelt vorkommen
                    try
                    {
                        // A duplicate ID is reported but not undone: the new task stays added and
                        // is still saved below.
                        TasksController.CheckForDuplicateTaskIds();
                    }
                    catch (InvalidConstraintException ex)
                    {
                        Logger.Instance.Error(ex.Message);

                        Calravex.Utils.Gui.WinForms.MessageBoxFactory.Error("Es wurden mehrfach verwendete Task-IDs entdeckt. Bitte kontaktieren Sie den Entwickler mit folgenden Informationen:.\n" + ex.Message, "Fehler", AufgabenListe);
                    }

                    Settings.Save();
                    MainController.RefreshAufgabenListe();
                    TasksController.SaveTasks();
                }
            }
        }

        public static void EditGeburtstage()
        {
            if (editAnniversaryDataView == null)
            {
                editAnniversaryDataView = new Geburtstagsliste.GUI.EditAnniversaryDataView();
                IWin32Window owner = null;
                editAnniversaryDataView.Closed += EditAnniversaryDataViewOnClosed;

                // The editor is owned by the main view only while that view is visible; otherwise
                // it opens without an owner.
                if (AufgabenListe != null && AufgabenListe.Visible)
                {
                    owner = AufgabenListe;
                }

                editAnniversaryDataView.Show(owner);
            }
            else
            {
                // A second call does not open another editor but brings the existing one forward.
                editAnniversaryDataView.BringToFront();
            }
        }

        public static void Initialize(Form trayForm)
        {
            trayFormInstance = trayForm;
            LastTrayPopUp = DateTime.Now;
            // Tasks load first because the optional task list, DeleteOldDoneTasks and
            // LogToWebserver below all read TasksController.Tasks.
            TasksController.LoadTasks();
            Settings.Instance.RestoreKategorien();
            TasksController.LoadTrash();
            if (Settings.Instance.ShowTaskListOnProgramStart)
            {
                MainController.ShowAufgabenListe();
            }
            // Runs before LogToWebserver, which reads the anniversary count from
            // AnniversaryList.Instance.
            AnniversaryController.Create();

            if (Settings.Instance.AutocleanDoneTasks)
            {
                TasksController.DeleteOldDoneTasks(Settings.Instance.AutocleanDoneTasksDays, true);
            }

            LogToWebserver();
            BackupData(manualBackup: false);
            SettingsMigration.Migrate();

            SysTools.CheckForDeprecatedOS();
        }

        public static void LogToWebserver()
        {
            // Recurring tasks are counted as those with non-null RecurrenceData, finished ones by
            // Done.
            AppStatistics.LogToWebserver(new TasksStatisticsData
            {
                    TotalTasksCount = TasksController.Tasks.Count,
                    RecurrenceTasksCount = TasksController.Tasks.Count(t => t.RecurrenceData != null),
                    FinishedTasksCount = TasksController.Tasks.Count(t => t.Done),
                    BirthdayCount = AnniversaryList.Instance.Anniversaries.Count
            });
        }

        /// <summary>
        ///     Falls die Hauptansicht sichtbar ist, wird diese einmal neu gerendert.
        /// </summary>
        public static void RefreshAufgabenListe()
        {
            // Only null is checked, so a view that was created and later hidden is refreshed too.
            if (AufgabenListe != null)
            {
                AufgabenListe.RefreshTaskView(false);
            }
        }

        public static void ShowAboutBox(IWin32Window parent)
        {
            using (AboutBox aboutBox1 = new AboutBox())
            {
                aboutBox1.ShowDialog(parent);
            }
        }

        public static void ShowAufgabenListe()
        {
            // The view is created once and the closed-by-user event is attached only then, so
            // repeated calls do not stack handlers.
            if (AufgabenListe == null)
            {
                AufgabenListe = new MainView();
                AufgabenListe.MainViewClosedByUser += aufgabenListe_MainViewClosedByUser;
            }
            AufgabenListe.Show();
            AufgabenListe.Activate();
            // A minimized window returns to Maximized when it was maximized before minimizing,
            // otherwise to Normal.
            if (AufgabenListe.WindowState == FormWindowState.Minimized)
            {
                AufgabenListe.WindowState = AufgabenListe.MinimizedFormWasMaximized
                    ? FormWindowState.Maximized
                    : FormWindowState.Normal;
            }
            // Every call, not only the first, starts an automatic update check tied to the tray
            // form.
            UpdateCheck updateCheck = new UpdateCheck(trayFormInstance);
            updateCheck.CheckForUpdate(isAutoCheck: true);
        }

        public static void ShowTrayPopup()
        {
            if (timeToShowPopup())
            {
                // Reset even when nothing is due, so the next popup waits a full interval; e.g.
                // with an interval of 30 and the last popup at 10:00, a call at 10:31 passes (31 >
                // 30).
                LastTrayPopUp = DateTime.Now;
                // The HideTasksWithAlarm setting is passed negated to both queries, so due and
                // overdue counts follow the same rule.
                int countTasksDue = TasksController.GetDueTasks(!Settings.Instance.HideTasksWithAlarm).Count();
                int countTasksOverdue = TasksController.GetOverdueTasks(!Settings.Instance.HideTasksWithAlarm).Count();
                if (countTasksDue > 0 || countTasksOverdue > 0)
                {
                    TrayNotifyView trayNotifyView = new TrayNotifyView(countTasksDue, countTasksOverdue);
                    trayNotifyView.Show();
                }
            }
        }

        /// <summary>
        /// Set only in Initialize; CloseProgram and ShowAufgabenListe rely on it.
        /// </summary>
        private static Form trayFormInstance;

        internal static void ShowSettings()
        {
            if (optionenView == null)
            {
                optionenView = new OptionenView();
                // The options backup button passes true, which skips the 12-hour check in
                // BackupData.
                optionenView.ExecuteBackupClicked += (sender, args) => BackupData(true);
                optionenView.Closed += OptionenViewOnClosed;

                IWin32Window owner = null;

                if (AufgabenListe != null && AufgabenListe.Visible)
                {
                    owner = AufgabenListe;
                }

                optionenView.Show(owner);
            }
            else
            {
                optionenView.BringToFront();
            }
        }

        private static void aufgabenListe_MainViewClosedByUser(object sender, EventArgs e)
        {
            // When the user closes the main view, the tray form shows a notice about the task
            // list.
            AufgabenTrayFormView.Instance.ShowAufgabenListeInfo();
        }

        #region Logik fuers ManuelleSichern

        /// <summary>
        ///     Handles the DoWork event of the backupDataBackgroundWorker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DoWorkEventArgs" /> instance containing the event data.</param>
        private static void backupDataBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // An exception is logged here; the completed handler ignores the result and starts
            // rotation either way.
            try
            {
                BackupAndRestore.AutoBackup(Settings.GetDataPath());
            }
            catch (Exception ex)
            {
                Logger.Instance.Error("Fehler beim Autobackup", ex.Message);
            }
        }

        /// <summary>
        ///     Handles the RunWorkerCompleted event of the backupDataBackgroundWorker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RunWorkerCompletedEventArgs" /> instance containing the event data.</param>
        private static void backupDataBackgroundWorker_RunWorkerCompleted(object sender,
            RunWorkerCompletedEventArgs e)
        {
            // Rotation runs after the backup finishes, so a newly written backup file is already
            // counted.
            BackgroundWorker backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += (o, args) => rotateBackups();
            backgroundWorker1.RunWorkerAsync();
        }

        private static void rotateBackups()
        {
            List<KeyValuePair<string, DateTime>> backupFiles = BackupAndRestore.getBackupFiles(System.IO.Path.Combine(Settings.GetDataPath(), "backup"));

            // Entries from index 20 upward are deleted from the end; with 23 files, indices 22, 21
            // and 20 go and 0 to 19 stay. Which files survive depends on the order getBackupFiles
            // returns.
            if (backupFiles.Count > 20)
            {
                for (int i = backupFiles.Count - 1; i > 19; i--)
                {
                    // The loop stops at the first file that still fails after tryDelete's retries,
                    // leaving any older-indexed extras in place.
                    if (!tryDelete(backupFiles[i].Key))
                    {
                        break;
                    }
                    backupFiles.RemoveAt(i);
                }
            }
        }

        #endregion

        private static void EditAnniversaryDataViewOnClosed(object sender, EventArgs eventArgs)
        {
            // Clearing the field lets the next EditGeburtstage call create a fresh editor.
            editAnniversaryDataView = null;
            
        }

        private static void OptionenViewOnClosed(object sender, EventArgs eventArgs)
        {
            // Clearing the field lets the next ShowSettings call create a fresh options window.
            optionenView = null;
        }

        private static bool timeToShowPopup()
        {
            TimeSpan timeSinceLastPopup = DateTime.Now.Subtract(LastTrayPopUp);
            // Both the flyout setting and a strictly greater elapsed time are required; an exact
            // match of the interval does not show the popup.
            return Settings.Instance.ShowTasksFlyout &&
                   timeSinceLastPopup.TotalMinutes >
                   Settings.Instance.ShowTasksFlyoutInterval;
        }

        /// <summary>
        ///     Try to delete a file up to three times. Exceptions are logged, not thrown.
        /// </summary>
        /// <param name="fileName">The path to the filename</param>
        private static bool tryDelete(string fileName)
        {
            int retryCounter = 0;

            // At most three attempts, each failure followed by a 2-second sleep, so a file that
            // never deletes blocks the calling thread about 6 seconds.
            while (retryCounter < 3)
            {
                try
                {
                    System.IO.File.Delete(fileName);
                    return true;
                }
                catch (Exception ex)
                {
                    Logger.Instance.Exception(Logger.LogLevel.Error, "Exception beim Löschen: " + fileName, ex);
                    retryCounter++;
                    Thread.Sleep(2000);
                }
            }
            return false;
        }

        public static void AskForStartWithWindows()
        {
            // The question is asked only on first start and only when autostart is not already
            // set.
            if (Settings.Instance.IsFirstStart && !Settings.Instance.IsStartingOnWindowsStartup())
            {
                DialogResult res = CommonTools.ShowQuestion(
                    "Möchten Sie, dass \"Aufgaben\" automatisch gestartet wird,\nwenn Sie Windows starten?", "Frage");
                if (res == DialogResult.Yes)
                {
                    Settings.Instance.SetStartOnWindowsStartup(true);
                }
            }
            // Cleared and saved on every path, so the question is asked at most once.
            Settings.Instance.IsFirstStart = false;
            Settings.Save();
        }
    }
}
