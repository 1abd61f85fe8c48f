/*
 * Runs the tray program inside the test process. runTray builds the tray form, runs it in
 * Application.Run and hands it to a callback from a one-shot timer, so each check runs on the
 * message-loop thread and any exception is rethrown once the loop has ended. Each test works in a
 * TempDataFolder, calls setQuietStart so a start opens nothing by itself, and writes tasks with
 * saveTasks. It reaches private menu items, timers and MainController's static members by
 * reflection. Modal dialogs block the code that opened them, so further timers ticking on the same
 * loop find them in Application.OpenForms and answer them. Shared singletons such as
 * Settings.Instance and AnniversaryList.Instance are put back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Aufgaben.Data;
using Aufgaben.Geburtstagsliste;
using Aufgaben.GUI;
using Microsoft.Win32;
using Xunit;
using Task = Aufgaben.Data.Task;

namespace Aufgaben.Tests
{
    /// <summary>
    /// The program as Program.Main starts it: the tray form in Application.Run, its menu, the task
    /// list, the pop-ups, the backup rotation and the start-with-Windows switch.
    /// </summary>
    public class TrayProgramTests
    {
        /// <summary>
        /// Looked up by name rather than with typeof. Assembly.GetType returns null for an unknown
        /// name, so every GetMethod, GetField or GetProperty call on it below would then throw a
        /// NullReferenceException.
        /// </summary>
        private static readonly Type mainController = typeof(AufgabenTrayFormView).Assembly.GetType("Aufgaben.MainController");

        /// <summary>
        /// Settings every test sets, so that a start shows no list, makes no backup and no pop-up.
        /// </summary>
        private static void setQuietStart()
        {
            Settings s = Settings.Instance;
            s.ShowTaskListOnProgramStart = false;
            s.IsFirstStart = false;
            s.AutocleanDoneTasks = false;
            // A last backup time of now means no time has passed since the last backup when the
            // tray starts.
            s.LastBackupTime = DateTime.Now;
            s.ShowTasksFlyout = false;
            s.ErinnerungenInaktivBis = DateTime.MinValue;
            // A fresh empty list drops templates left by an earlier test or by a settings file, so
            // tests add only their own.
            s.QuickAlarmTemplates = new List<QuickAlarmTemplate>();
        }

        private static void saveTasks(params Task[] tasks)
        {
            // The list is replaced before adding, so tasks from an earlier test are not saved
            // again. With no arguments this saves an empty task list.
            TasksController.Tasks = new List<Task>();
            foreach (Task task in tasks) TasksController.AddNewTask(task);
            TasksController.SaveTasks();
        }

        /// <summary>
        /// The begin date is always five days back, and the due date is dueInDays from now. For
        /// example, dueInDays -1 gives a task that was due yesterday, so it is overdue. Both times
        /// are taken at the moment of the call.
        /// </summary>
        private static Task task(string title, int dueInDays, bool done = false) =>
            new Task { Title = title, BeginDate = DateTime.Now.AddDays(-5), DueDate = DateTime.Now.AddDays(dueInDays), Done = done };

        /// <summary>
        /// GetField with NonPublic finds only fields declared on the runtime type, not private
        /// fields of base classes. An unknown name makes GetField return null, and the call then
        /// throws a NullReferenceException.
        /// </summary>
        private static T field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        /// <summary>
        /// Depth-first: each child comes right before its own descendants, so controls inside
        /// panels or group boxes of a dialog are found as well.
        /// </summary>
        private static IEnumerable<Control> allControls(Control c) =>
            c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(allControls(x)));

        /// <summary>
        /// Runs the tray form in Application.Run like Program.Main; during runs inside the message
        /// loop, after which the tray form is closed.
        /// </summary>
        private static void runTray(Action<AufgabenTrayFormView> during)
        {
            var tray = new AufgabenTrayFormView();
            Exception error = null;
            // The timer ticks only once Application.Run pumps messages, so during runs inside the
            // running loop, 300 ms after the start, and not before the tray form exists there.
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                // Stopped first, so a modal dialog opened by during cannot make the timer tick
                // again and run during a second time.
                timer.Stop();
                try { during(tray); }
                catch (Exception ex) { error = ex; }
                // During may already have closed the tray, as the exit test does. Closing the main
                // form ends Application.Run.
                if (!tray.IsDisposed) tray.Close();
            };
            timer.Start();
            Application.Run(tray);
            timer.Dispose();
            // ExceptionDispatchInfo keeps the original stack trace, so a failed assertion inside
            // during reports where it failed.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        [Fact]
        public void StartShowsTaskListInFilterOrderWithoutDoneTasks()
        {
            using (new TempDataFolder())
            {
                setQuietStart();
                Settings s = Settings.Instance;
                s.ShowTaskListOnProgramStart = true;
                s.SelectedFilterOption = Filtertypes.All;
                s.ShowCheckedTasks = s.HideTasksWithAlarm = s.SortOrderDesc = false;
                // Ascending by due date, the tasks due in -1, 1 and 20 days come out as
                // "überfällig", "morgen", "später". The done task, due in 2 days, is hidden.
                s.CurrentSortColumn = (int)TaskColumn.ColumnDue;
                saveTasks(task("später", 20), task("erledigt", 2, done: true), task("überfällig", -1), task("morgen", 1));
                List<string> shown = null, withDone = null;
                try
                {
                    runTray(tray =>
                    {
                        Func<List<string>> titles = () => MainView.Instance.Controls.OfType<DataGridView>().Single().Rows
                            .Cast<DataGridViewRow>().Select(r => (string)r.Cells[(int)TaskColumn.ColumnTitle].Value).ToList();
                        Assert.True(MainView.Instance.Visible);
                        shown = titles();
                        s.ShowCheckedTasks = true;
                        // With done tasks shown, the refreshed list puts "erledigt" (due in 2
                        // days) between the tasks due in 1 and 20 days.
                        MainView.Instance.RefreshTaskView(false);
                        withDone = titles();
                    });
                }
                finally
                {
                    s.ShowCheckedTasks = false;
                    // The list lives as long as the program; the next start gets a new one.
                    mainController.GetProperty("AufgabenListe").SetValue(null, null);
                    // The null-conditional call covers a run that failed before the view was
                    // created.
                    MainView.Instance?.Dispose();
                }
                Assert.Equal(new[] { "überfällig", "morgen", "später" }, shown);
                Assert.Equal(new[] { "überfällig", "morgen", "erledigt", "später" }, withDone);
            }
        }

        [Fact]
        public void QuickAlarmTemplateFromTrayMenuCreatesReminderAndShowsInfo()
        {
            using (new TempDataFolder())
            {
                setQuietStart();
                Settings.Instance.QuickAlarmTemplates.Add(new QuickAlarmTemplate
                {
                    Title = "Tee ist fertig", Value = 2, Unit = QuickAlarmTemplateUnit.GetAlarmTemplateUnits()[1], BeginBeforeMinutes = 10
                });
                saveTasks(task("vorhanden", 3));
                DateTime clicked = DateTime.MinValue;
                string info = null;
                runTray(tray =>
                {
                    var menu = field<ToolStripMenuItem>(tray, "schnelleErinnerungsVorlagenToolStripMenuItem");
                    // Taken just before the click. The alert time is then checked to lie between 1
                    // s before and 5 s after click time plus 120 minutes.
                    clicked = DateTime.Now;
                    menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Tee ist fertig").PerformClick();
                    // The info panel opened by the click is expected to be the only one, and its
                    // message is the text of its first control.
                    info = Application.OpenForms.OfType<SelfDisappearingInfoPanelView>().Single().Controls[0].Text;
                });
                Assert.Contains("'Tee ist fertig'", info);
                Assert.Contains("in 2 Stunden", info);

                // Reloading from the data folder shows that the reminder was saved and not only
                // added in memory.
                TasksController.LoadTasks();
                Task reminder = TasksController.Tasks.Single(t => t.Title == "Tee ist fertig");
                Assert.True(reminder.AlertEnabled);
                Assert.InRange(reminder.Alert.AlertTime, clicked.AddMinutes(120).AddSeconds(-1), clicked.AddMinutes(120).AddSeconds(5));
                Assert.Equal(reminder.Alert.AlertTime, reminder.DueDate);
                Assert.Equal(reminder.Alert.AlertTime.AddMinutes(-10), reminder.BeginDate);
                // The task saved before the start plus the new reminder.
                Assert.Equal(2, TasksController.Tasks.Count);
            }
        }

        [Fact]
        public void QuickAlarmTemplateEditorDeletesTheSelectedRowsAndAsksForAChangedBegin()
        {
            using (new TempDataFolder())
            {
                setQuietStart();
                saveTasks();
                foreach (var (title, begin) in new[] { ("Tee", 5), ("Pizza", 10), ("Wäsche", 15) })
                    Settings.Instance.QuickAlarmTemplates.Add(new QuickAlarmTemplate { Title = title, Value = 5, BeginBeforeMinutes = begin });
                List<string> left = null;
                int step = 0;
                Exception error = null;
                // Ticks every 200 ms. While the editor and its questions run modally, their loops
                // keep the timer ticking, and step records how far the dialog has got.
                var steps = new System.Windows.Forms.Timer { Interval = 200 };
                steps.Tick += (s, e) =>
                {
                    EditQuickAlarmsView editor = Application.OpenForms.OfType<EditQuickAlarmsView>().FirstOrDefault(f => f.Visible);
                    // Any other visible modal form is taken to be the question the editor asked.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal && f != editor);
                    var grid = editor?.Controls.Find("dataGridViewPlusQuickAlarmTemplates", true).OfType<DataGridView>().Single();
                    try
                    {
                        // Nothing happens until the editor is open. An early return leaves step
                        // unchanged, so the same step is tried on the next tick.
                        if (editor == null) return;
                        if (step == 0)
                        {
                            // As a click on the second row and a Ctrl+click on the first select them.
                            grid.ClearSelection();
                            grid.Rows[1].Selected = true;
                            grid.Rows[0].Selected = true;
                            // BeginInvoke queues the click, so this tick handler returns before
                            // the delete question opens modally.
                            editor.BeginInvoke(new Action(field<ToolStripMenuItem>(editor, "deleteEntryToolStripMenuItem").PerformClick));
                        }
                        else if (step == 2)
                        {
                            // After rows 0 and 1 ("Tee" and "Pizza") are deleted, only "Wäsche"
                            // should be left.
                            left = grid.Rows.Cast<DataGridViewRow>().Select(r => ((QuickAlarmTemplate)r.DataBoundItem).Title).ToList();
                            // The protected OnCellDoubleClick is invoked for column 0 of row 0, as
                            // a double-click on the first cell would raise it.
                            typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, 0) });
                            editor.Controls.Find("numericUpDownBeginMinutesBefore", true).OfType<NumericUpDown>().Single().Value = 30;
                            editor.BeginInvoke(new Action(field<Button>(editor, "buttonSave").PerformClick));
                        }
                        // Steps 1 and 3 answer the question of deleting and of taking over the edit.
                        else if (box == null) return;
                        else box.DialogResult = DialogResult.Yes;
                        // Step counts only the ticks that acted: delete, confirm, edit and save,
                        // confirm. After the fourth the timer stops.
                        if (++step == 4) steps.Stop();
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                        steps.Stop();
                        // Here editor is never null, because the early return happens before any
                        // code that can throw. Closing it ends its modal loop, so the menu click
                        // in runTray returns.
                        editor.Close();
                    }
                };
                runTray(tray =>
                {
                    steps.Start();
                    field<ToolStripMenuItem>(tray, "SchnellErinnerungsVorlagenBearbeitenToolStripMenuItem").PerformClick();
                });
                steps.Dispose();
                if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
                Assert.Equal(new[] { "Wäsche" }, left);
                // All four steps ran, so both questions were answered.
                Assert.Equal(4, step);
                QuickAlarmTemplate kept = Settings.Instance.QuickAlarmTemplates.Single();
                Assert.Equal("Wäsche", kept.Title);
                Assert.Equal(30, kept.BeginBeforeMinutes);
            }
        }

        [Fact]
        public void AlarmTimerRunsOnWhenAnAlertWindowCannotOpen()
        {
            using (new TempDataFolder())
            {
                setQuietStart();
                // A snooze time above the 9999 minutes that the settings window and the alert
                // window's field allow (from an edited settings file): the window cannot be created.
                Settings.Instance.DefaultAlarmSleep = 10000;
                Task due = task("fällig", 1);
                due.CreateNewAlert();
                // The alert lies five minutes in the past, so it is already due at the first alarm
                // check.
                due.Alert.AlertTime = DateTime.Now.AddMinutes(-5);
                saveTasks(due);
                bool running = false;
                try
                {
                    runTray(tray =>
                    {
                        var watch = Stopwatch.StartNew();
                        // Messages are pumped for 2.5 s so the alarm timer can tick and try to
                        // open the alert window.
                        while (watch.Elapsed.TotalSeconds < 2.5)
                        {
                            Application.DoEvents();
                            Thread.Sleep(20);
                        }
                        // The test passes if the alarm timer is still enabled after that failed
                        // attempt.
                        running = field<System.Windows.Forms.Timer>(tray, "timerAlarm").Enabled;
                    });
                }
                finally
                {
                    // Put back in finally, because the settings object outlives this test.
                    Settings.Instance.DefaultAlarmSleep = 10;
                }
                Assert.True(running);
            }
        }

        [Fact]
        public void ResumeRestartsTheAnniversaryTimerAlsoWithoutTheWakeReminder()
        {
            using (new TempDataFolder())
            {
                setQuietStart();
                saveTasks();
                AnniversaryList.Instance.ShowDialogWhenAwake = false;
                bool running = false;
                try
                {
                    runTray(tray =>
                    {
                        // Mono raises no PowerModeChanged: the tray's handler is called as the event would.
                        MethodInfo handler = typeof(AufgabenTrayFormView).GetMethod("SystemEvents_PowerModeChanged", BindingFlags.Instance | BindingFlags.NonPublic);
                        // Suspend first, then resume, in the order the system would report them.
                        handler.Invoke(tray, new object[] { null, new PowerModeChangedEventArgs(PowerModes.Suspend) });
                        handler.Invoke(tray, new object[] { null, new PowerModeChangedEventArgs(PowerModes.Resume) });
                        // The anniversary timer is a private field of the controller singleton,
                        // not of the tray.
                        running = field<System.Windows.Forms.Timer>(AnniversaryController.Instance, "CheckAnniversaryTimer").Enabled;
                    });
                }
                finally
                {
                    AnniversaryList.Instance.ShowDialogWhenAwake = true;
                }
                Assert.True(running);
            }
        }

        [Fact]
        public void ExitQuestionWithDontShowAgainStoresShowExitQuestionFalse()
        {
            using (var folder = new TempDataFolder())
            {
                setQuietStart();
                Settings.Instance.ShowExitQuestion = true;
                saveTasks();
                var answer = new System.Windows.Forms.Timer { Interval = 300 };
                answer.Tick += (s, e) =>
                {
                    // The exit question is the only modal form expected while the menu click
                    // waits.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (dialog == null) return;
                    answer.Stop();
                    // The exit question is expected to hold exactly one check box, the one that
                    // stops the question being shown again.
                    allControls(dialog).OfType<CheckBox>().Single().Checked = true;
                    // The Yes button is found by its DialogResult or by its text "Ja", with the
                    // mnemonic ampersand removed.
                    allControls(dialog).OfType<Button>()
                        .First(b => b.DialogResult == DialogResult.Yes || b.Text.Replace("&", "") == "Ja").PerformClick();
                };
                try
                {
                    runTray(tray =>
                    {
                        answer.Start();
                        // The click returns only after the modal question closes. The answer timer
                        // ticks meanwhile inside that question's loop.
                        field<ToolStripMenuItem>(tray, "beendenToolStripMenuItem").PerformClick();
                        // Answering Yes closes the tray, so it is already disposed when the click
                        // returns.
                        Assert.True(tray.IsDisposed);
                    });
                    Assert.False(Settings.Instance.ShowExitQuestion);
                    // The saved settings file must hold the new value too, not only the object in
                    // memory.
                    Assert.Contains("<ShowExitQuestion>false</ShowExitQuestion>", File.ReadAllText(Path.Combine(folder.Path, "Aufgaben.settings")));
                }
                finally
                {
                    answer.Dispose();
                    Settings.Instance.ShowExitQuestion = true;
                }
            }
        }

        [Fact]
        public void TrayPopupShowsDueAndOverdueCountsOnlyAfterInterval()
        {
            using (new TempDataFolder())
            {
                Settings.Instance.ShowTasksFlyout = true;
                // Together with the calls at 19 and 21 minutes ago below, an interval of 20 lets a
                // pop-up appear only once 20 minutes have passed.
                Settings.Instance.ShowTasksFlyoutInterval = 20;
                Settings.Instance.HideTasksWithAlarm = false;
                // Set in memory only: ShowTrayPopup counts from TasksController.Tasks without a
                // save.
                TasksController.Tasks = new List<Task> { task("fällig", 1), task("überfällig 1", -1), task("überfällig 2", -2), task("erledigt", -1, done: true) };
                FieldInfo lastPopup = mainController.GetField("LastTrayPopUp", BindingFlags.Static | BindingFlags.NonPublic);
                MethodInfo showTrayPopup = mainController.GetMethod("ShowTrayPopup");
                try
                {
                    // 19 minutes is under the 20-minute interval, so no pop-up may open.
                    lastPopup.SetValue(null, DateTime.Now.AddMinutes(-19));
                    showTrayPopup.Invoke(null, null);
                    Assert.Empty(Application.OpenForms.OfType<TrayNotifyView>());

                    lastPopup.SetValue(null, DateTime.Now.AddMinutes(-21));
                    showTrayPopup.Invoke(null, null);
                    // A second call right after the first must not add a second pop-up, which
                    // Single checks below.
                    showTrayPopup.Invoke(null, null);
                    TrayNotifyView popup = Application.OpenForms.OfType<TrayNotifyView>().Single();
                    // The done task is not counted: one task due and two overdue.
                    Assert.StartsWith("1 Aufgabe fällig, 2 überfällig", popup.Controls[0].Text);
                }
                finally
                {
                    // ToList copies the forms first, because closing a form changes
                    // Application.OpenForms during the loop.
                    foreach (Form popup in Application.OpenForms.OfType<TrayNotifyView>().ToList()) popup.Close();
                    Settings.Instance.ShowTasksFlyout = false;
                }
            }
        }

        [Fact]
        public void BackupKeepsTheNewestTwentyFiles()
        {
            using (var folder = new TempDataFolder())
            {
                setQuietStart();
                saveTasks(task("gesichert", 1));
                Settings.Save();
                string backupFolder = Directory.CreateDirectory(Path.Combine(folder.Path, "backup")).FullName;
                // Twenty-one empty files dated 1 to 21 days back, so alt_21 is the oldest and
                // alt_01 the newest.
                for (int i = 1; i <= 21; i++)
                {
                    string file = Path.Combine(backupFolder, $"alt_{i:00}.gz");
                    File.WriteAllText(file, "");
                    File.SetLastWriteTime(file, DateTime.Now.AddDays(-i));
                }

                mainController.GetMethod("BackupData").Invoke(null, new object[] { true });
                // tasks and settings are added (23 files), then the three oldest are removed.
                var watch = Stopwatch.StartNew();
                // Polled for up to 20 s, because the new files and the removal may finish after
                // BackupData returns.
                while (Directory.GetFiles(backupFolder, "*.gz").Length != 20 && watch.Elapsed.TotalSeconds < 20)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }

                string[] kept = Directory.GetFiles(backupFolder, "*.gz").Select(Path.GetFileName).ToArray();
                Assert.Equal(20, kept.Length);
                Assert.Contains(kept, f => f.StartsWith("backup_tasks_"));
                Assert.Contains(kept, f => f.StartsWith("backup_settings_"));
                // The three oldest files went, and alt_01 to alt_18 stay beside the two new
                // backups.
                Assert.DoesNotContain(kept, f => f == "alt_19.gz" || f == "alt_20.gz" || f == "alt_21.gz");
            }
        }

        [Fact]
        public void UnhandledErrorShowsTheReportDialogWithTheDetailsOfThisMachine()
        {
            using (new TempDataFolder())
            {
                string details = null;
                var answer = new System.Windows.Forms.Timer { Interval = 300 };
                answer.Tick += (s, e) =>
                {
                    UnhandedExceptionView view = Application.OpenForms.OfType<UnhandedExceptionView>().FirstOrDefault();
                    if (view == null) return;
                    answer.Stop();
                    details = view.ExceptionDetails;
                    // Setting DialogResult closes the modal dialog, so the handler call below
                    // returns.
                    view.DialogResult = DialogResult.OK;
                };
                // Started before the throw, because the handler shows the report dialog modally
                // and does not return until the timer answers it.
                answer.Start();
                try
                {
                    // The inner exception was never thrown itself, so it has no TargetSite.
                    throw new InvalidOperationException("Testfehler", new ArgumentException("innen"));
                }
                catch (InvalidOperationException ex)
                {
                    // Called directly, as Application.ThreadException would call it for an
                    // exception on the UI thread.
                    GlobalExceptionHandler.Application_ThreadException(null, new System.Threading.ThreadExceptionEventArgs(ex));
                }
                finally
                {
                    answer.Dispose();
                }
                Assert.Contains("Message: Testfehler", details);
                Assert.Contains("Message: innen", details);
                // The system details are WMI's, which the stand-in answers from this machine and the
                // registry stand-in.
                string memTotal = File.ReadAllLines("/proc/meminfo").First(l => l.StartsWith("MemTotal:"))
                    .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1];
                // The value compared is the second field of the MemTotal line in /proc/meminfo,
                // the number of kilobytes.
                Assert.Contains($"Total physical memory: {memTotal} kb", details);
                // Fixed values expected from the registry data this test setup supplies.
                Assert.Contains("Windows Version: Microsoft Windows 10 Pro (Version 10.0.19045)", details);
                Assert.Contains("Time Zone: ", details);
            }
        }

        [Fact]
        public void SetWindowsStartUpArgumentSetsAndRemovesRunValue()
        {
            using (new TempDataFolder())
            {
                // CodeBase is the file itself, also where the runner works on shadow copies.
                string exe = new Uri(typeof(AufgabenTrayFormView).Assembly.CodeBase).LocalPath;
                // Read from Mono's registry file: this process caches a key it has opened before
                // and would not see what the other process wrote.
                string runFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                    ".mono/registry/CurrentUser/software/microsoft/windows/currentversion/run/values.xml");
                // Returns null when the Run key holds no value named Aufgaben. It is read again
                // after each process, so no state is kept between reads.
                Func<object> runValue = () => XDocument.Load(runFile).Root.Elements("value")
                    .FirstOrDefault(v => (string)v.Attribute("name") == "Aufgaben")?.Value;
                foreach (string value in new[] { "true", "false" })
                {
                    // The switch runs as a separate process, as a command-line start would, and is
                    // expected to exit without showing the tray.
                    using (Process program = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" SetWindowsStartUp={value}") { UseShellExecute = false }))
                    {
                        // WaitForExit returns false after 60 s, so a program that keeps running
                        // fails the test.
                        Assert.True(program.WaitForExit(60000));
                    }
                    // Turning the switch on must store the path of the program file, and turning
                    // it off must remove the value entirely.
                    if (value == "true") Assert.Equal(exe, runValue());
                    else Assert.Null(runValue());
                }
            }
        }
    }
}
