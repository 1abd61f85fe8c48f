/*
 * Exercises the reminder windows against a temporary data folder: each test loads the lists, adds
 * a task whose alert lies five minutes in the past, and shows the window through DialogsController
 * or builds it directly. It then presses the window's buttons and checks the task object, the
 * reloaded tasks file and the settings. Prepare must run inside the TempDataFolder scope before
 * any task is added. Click counts RefreshTaskList raises into refreshCount for the span of one
 * click, and Dispose disposes whatever windows a test left open.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Aufgaben.Data;
using Aufgaben.Dialogs;
using Xunit;

namespace Aufgaben.Tests
{
    /// <summary>
    /// J7: the reminder windows as the tray's alarm timer opens them (ShowAlert for one due task,
    /// MultipleAufgabenErinnerungView for several), driven through their buttons.
    /// </summary>
    public class AlertTests : IDisposable
    {
        /// <summary>
        /// Counts RefreshTaskList raises seen by Click, or by the multiple view's own event; xUnit
        /// builds a new instance for each test, so every test starts at zero.
        /// </summary>
        private int refreshCount;

        /// <summary>
        /// xUnit calls this after each test of the class; the forms are copied with ToList first
        /// because disposing a form removes it from OpenForms during the loop.
        /// </summary>
        public void Dispose()
        {
            // A failed test must not leave its window to the next one.
            foreach (var form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
        }

        /// <summary>
        /// The alert lies five minutes back, so AlertDateExceeded is true at once; CreateNewAlert
        /// runs first because the next line writes to the Alert it sets. A null recurrence gives a
        /// one-off task.
        /// </summary>
        private static Task AddDueTask(string title, Recurrence recurrence = null)
        {
            var task = new Task { Title = title, Details = "Details zu " + title, RecurrenceData = recurrence };
            task.CreateNewAlert();
            task.Alert.AlertTime = DateTime.Now.AddMinutes(-5);
            TasksController.AddNewTask(task);
            return task;
        }

        /// <summary>
        /// Loads the task and trash lists that AddDueTask and the windows work on, and turns speech
        /// and sound off so that only the speech test produces voice output. TopLeft places the
        /// window at the working area's origin, which the snooze test checks as (0, 0).
        /// </summary>
        private static void Prepare()
        {
            TasksController.LoadTasks();
            TasksController.LoadTrash();
            Settings.Instance.TextToSpeech = false;
            Settings.Instance.PlaySoundOnAlarm = false;
            Settings.Instance.AlertPosition = AlertPosition.TopLeft;
        }

        /// <summary>
        /// Searches nested containers as well; Single fails the test when the name is missing or
        /// occurs twice.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>Shows the single reminder window for the task and returns it.</summary>
        private Form ShowAlert(Task task)
        {
            // DoEvents lets the window load and lay out before it is looked up; Single fails when
            // no window or more than one with this name is open.
            DialogsController.ShowAlert(task, null, true, true);
            Application.DoEvents();
            return Application.OpenForms.Cast<Form>().Single(f => f.Name == "AufgabenErinnerungView");
        }

        private void Click(Form form, string button)
        {
            // The handler is attached only for this click, so refreshes raised elsewhere are not
            // counted; the finally detaches it even when the click throws, so the static event
            // does not keep this test instance alive.
            EventHandler onRefresh = (sender, e) => refreshCount++;
            DialogsController.RefreshTaskList += onRefresh;
            try
            {
                Find<Button>(form, button).PerformClick();
                Application.DoEvents();
            }
            finally
            {
                DialogsController.RefreshTaskList -= onRefresh;
            }
        }

        [Fact]
        public void SnoozedAlertIsQuietUntilTheSpanHasPassed()
        {
            using (new TempDataFolder())
            {
                Prepare();
                var task = AddDueTask("Zahnarzt anrufen");
                Assert.True(task.AlertDateExceeded);

                // The snooze field offers the default of the settings, which allow up to 9999 minutes.
                Settings.Instance.DefaultAlarmSleep = 2000;
                var view = ShowAlert(task);
                // The field already read 2000 when the window opened, so changing the setting now
                // must not alter it, which the next assert checks.
                Settings.Instance.DefaultAlarmSleep = 10;
                Assert.Equal(2000, Find<NumericUpDown>(view, "numericUpDownSnooze").Value);
                Assert.Equal(new Point(0, 0), view.Location);
                Assert.Equal("Zahnarzt anrufen", Find<Label>(view, "labelTitle").Text);
                Find<NumericUpDown>(view, "numericUpDownSnooze").Value = 15;
                // Taken before the click, so the snooze end must lie between snoozedAt + 15
                // minutes and the time after the click + 15 minutes.
                var snoozedAt = DateTime.Now;
                Click(view, "buttonSnooze");

                // Snoozing hides the window and asks once for the task list to be refreshed.
                Assert.False(view.Visible);
                Assert.Equal(1, refreshCount);
                Assert.False(task.AlertDateExceeded);
                Assert.InRange(task.Alert.SnoozedAlert, snoozedAt.AddMinutes(15), DateTime.Now.AddMinutes(15));
                // Once the 15 minutes have passed, the alert is due again.
                task.Alert.SnoozedAlert = task.Alert.SnoozedAlert.AddMinutes(-15);
                Assert.True(task.AlertDateExceeded);

                // The window saved the snooze when it closed.
                TasksController.LoadTasks();
                Assert.True(TasksController.Tasks.Single().Alert.AlertIsSnoozed);
            }
        }

        /// <summary>
        /// A taskbar at the top and one at the left leave the screen's working area away from its
        /// origin. Mono reads the working area from the desktop once, into the screen it keeps;
        /// the test sets it there.
        /// </summary>
        [Fact]
        public void AlertIsPlacedInsideTheWorkingArea()
        {
            // The original working area is kept in whole and written back in finally, because
            // PrimaryScreen is used again by later tests.
            var workarea = typeof(Screen).GetField("workarea", BindingFlags.NonPublic | BindingFlags.Instance);
            var screen = Screen.PrimaryScreen;
            var whole = screen.WorkingArea;
            // This rectangle spans x from 100 to 1100 and y from 40 to 740; TopRight therefore
            // puts the window's right edge at 1100 and its top at 40, so the expected X is 1100
            // minus the window's width.
            workarea.SetValue(screen, new Rectangle(100, 40, 1000, 700));
            try
            {
                using (new TempDataFolder())
                {
                    Prepare();
                    Settings.Instance.AlertPosition = AlertPosition.TopRight;
                    var view = ShowAlert(AddDueTask("Zählerstand ablesen"));
                    Assert.Equal(new Point(1100 - view.Width, 40), view.Location);
                }
            }
            finally
            {
                workarea.SetValue(screen, whole);
            }
        }

        [Fact]
        public void FinishingARecurringTaskLeavesTheNextOccurrenceWithAnAlert()
        {
            using (new TempDataFolder())
            {
                Prepare();
                var task = AddDueTask("Blumen gießen", new Recurrence { RecurrenceType = Recurrence.RecurrenceTypes.RecurrenceDaily });

                Click(ShowAlert(task), "buttonErledigt");

                // After reloading, the finished task is marked done, and Single with != fails
                // unless exactly one other task exists: the next occurrence, still open, with its
                // recurrence and an alert in the future.
                Assert.Equal(1, refreshCount);
                TasksController.LoadTasks();
                Assert.True(TasksController.Tasks.Single(t => t.TaskID == task.TaskID).Done);
                var next = TasksController.Tasks.Single(t => t.TaskID != task.TaskID);
                Assert.True(next.AlertEnabled && !next.Done && next.RecurrenceData != null);
                Assert.True(next.AlertDate > DateTime.Now);
            }
        }

        /// <summary>
        /// EditTaskView's title box and OK button are driven by a timer.
        /// </summary>
        [Fact]
        public void EditedTaskTakesThePlaceOfTheTask()
        {
            using (new TempDataFolder())
            {
                Prepare();
                var task = AddDueTask("Alter Titel");
                var view = ShowAlert(task);
                // The timer is started before the click because the edit window is filled in from
                // its ticks while the click is still running; it polls every 100 ms and stops once
                // the window is found, so it acts only once.
                var timer = new Timer { Interval = 100 };
                timer.Tick += (sender, e) =>
                {
                    var edit = Application.OpenForms.OfType<EditTaskView>().FirstOrDefault();
                    if (edit == null) return;
                    timer.Stop();
                    Find<TextBox>(edit, "textBoxTitle").Text = "Neuer Titel";
                    Find<Button>(edit, "buttonOK").PerformClick();
                };
                timer.Start();
                Click(view, "buttonBearbeiten");

                Assert.Equal(1, refreshCount);
                TasksController.LoadTasks();
                // The edited task replaces the old one rather than being added beside it, since
                // Single fails on two tasks.
                Assert.Equal("Neuer Titel", TasksController.Tasks.Single().Title);
            }
        }

        [Fact]
        public void PausingSetsErinnerungenInaktivBis()
        {
            using (var folder = new TempDataFolder())
            {
                Prepare();
                var task = AddDueTask("Bericht schreiben");
                var view = ShowAlert(task);
                // Single fails if the list of pause spans holds no one-hour entry or more than
                // one.
                var oneHour = Zeitraeume.ErinnerungDeaktivieren.Single(z => z.Value == TimeSpan.FromHours(1));
                Find<ComboBox>(view, "comboBoxPause").SelectedItem = oneHour;
                var pausedAt = DateTime.Now;
                Click(view, "buttonPause");

                // The pause end must lie between one hour after pausedAt and one hour after the
                // click.
                Assert.InRange(Settings.Instance.ErinnerungenInaktivBis, pausedAt.AddHours(1), DateTime.Now.AddHours(1));
                // Reads the settings file itself, so the pause counts only if it was written to
                // disk and not just set in memory.
                var saved = XmlStorage.DeserializeFromXMLFile<Settings>(Path.Combine(folder.Path, "Aufgaben.settings"));
                Assert.Equal(Settings.Instance.ErinnerungenInaktivBis, saved.ErinnerungenInaktivBis);
                // The task itself is left alone: it reminds again after the pause.
                Assert.True(task.AlertDateExceeded);
                // Settings.Instance is static, so the pause is cleared before the scope ends.
                Settings.Instance.ErinnerungenInaktivBis = DateTime.MinValue;
            }
        }

        [Fact]
        public void MultipleViewListsTheTasksStillDueAndClosesWhenNoneIsLeft()
        {
            using (new TempDataFolder())
            {
                Prepare();
                // The view is built directly rather than through DialogsController, so its own
                // RefreshTaskList event is the one counted.
                var tasks = new[] { "Erste", "Zweite", "Dritte" }.Select(title => AddDueTask(title)).ToList();
                var view = new MultipleAufgabenErinnerungView(tasks);
                view.RefreshTaskList += (sender, e) => refreshCount++;
                view.Show();
                Application.DoEvents();
                var list = Find<ListView>(view, "listViewTasks");

                // The first item is deselected explicitly so that only the second task is
                // finished.
                list.Items[0].Selected = false;
                list.Items[1].Selected = true;
                Find<Button>(view, "buttonErledigt").PerformClick();

                Assert.Equal(1, refreshCount);
                Assert.True(tasks[1].Done);
                // The finished task leaves the list while the window stays open for the two still
                // due.
                Assert.Equal(new[] { "Erste", "Dritte" }, list.Items.Cast<ListViewItem>().Select(item => item.Text));
                Assert.True(view.Visible);

                // Select all and snooze both remaining tasks; with none left the window hides
                // after DoEvents.
                Find<Button>(view, "buttonAlleAuswaehlen").PerformClick();
                Find<Button>(view, "buttonSnooze").PerformClick();
                Application.DoEvents();

                Assert.Equal(2, refreshCount);
                Assert.False(tasks[0].AlertDateExceeded || tasks[2].AlertDateExceeded);
                Assert.False(view.Visible);
            }
        }

        [Fact]
        public void TitleIsSpokenWhenTextToSpeechIsOn()
        {
            using (new TempDataFolder())
            {
                Prepare();
                Settings.Instance.TextToSpeech = true;
                var task = AddDueTask("Paket abholen");
                // With TextToSpeech on, the title is expected to appear on standard output, so
                // Console.Out is redirected to a StringWriter and restored in finally to keep
                // later tests writing to the real output.
                var output = new StringWriter();
                var standardOutput = Console.Out;
                Console.SetOut(output);
                try
                {
                    Click(ShowAlert(task), "buttonErinnerungAus");
                }
                finally
                {
                    Console.SetOut(standardOutput);
                }

                Assert.Contains("Paket abholen", output.ToString());
                // Turning the reminder off leaves the task no longer overdue.
                Assert.False(task.AlertDateExceeded);
            }
        }
    }
}
