/*
 * Tests for the main task list window, built on a real MainView over a temporary data folder.
 * withView puts Settings.Instance into a fixed, quiet state, saves and reloads the given tasks
 * through TasksController, and registers the view in MainController's AufgabenListe property by
 * reflection before running a test. Tests find controls by name, raise protected grid events by
 * reflection, and answer modal dialogs from a timer in withModal. They check both the visible rows
 * and what reached Aufgaben.settings and the task files. The singleton settings, the task lists,
 * LicenceController.IsBeta and the logger level are shared across tests, so withView or a finally
 * block resets them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Aufgaben.Data;
using Aufgaben.GUI;
using Aufgaben.Tools;
using Calravex.Utils.Logging;
using Xunit;
using Task = Aufgaben.Data.Task;

namespace Aufgaben.Tests
{
    /// <summary>
    /// The task list window (jobs J2, J19): filter bar, sorting, finishing, deleting and editing,
    /// the clean-up reminder and the developer menu, on a real window over a temporary data folder.
    /// </summary>
    public class MainViewTests
    {
        /// <summary>
        /// Evaluated once for the class, so every task of a test is placed relative to the same
        /// midnight.
        /// </summary>
        private static readonly DateTime today = DateTime.Today;

        /// <summary>
        /// BeginDate is the due day at midnight, so a task begins on the day it is due; the
        /// always-active test moves BeginDate back by hand.
        /// </summary>
        private static Task task(string title, DateTime due, string category = "", bool done = false) =>
            new Task { Title = title, Cathegory = category, BeginDate = due.Date, DueDate = due, Done = done };

        /// <summary>
        /// With a daily interval of 1, finishing or deleting one occurrence moves the series
        /// exactly one day on, as the recurrence tests assert.
        /// </summary>
        private static Recurrence daily() =>
            new Recurrence { RecurrenceType = Recurrence.RecurrenceTypes.RecurrenceDaily, RecurrenceInterval = 1 };

        /// <summary>
        /// Saves the tasks, opens the list as MainController.ShowAufgabenListe joins it (without its
        /// update check) and runs test on it; settings not named here keep the list quiet.
        /// </summary>
        private static void withView(Action<MainView, TempDataFolder> test, params Task[] tasks)
        {
            using (var folder = new TempDataFolder())
            {
                Settings s = Settings.Instance;
                s.SelectedFilterOption = Filtertypes.All;
                s.ViewDaysValue = 1;
                // All optional filters start off, so each filter test sees only the effect of the
                // box it ticks.
                s.ShowCheckedTasks = s.HideTasksWithAlarm = s.ShowTasksWithoutDueDate = s.ShowAlwaysActiveTasks = s.SearchDetails = false;
                s.CurrentSortColumn = (int)TaskColumn.ColumnDue;
                s.SortOrderDesc = s.AutocleanDoneTasks = false;
                // Turning the cleanup reminder off keeps the flyout from appearing, and
                // DeleteToTrash lets the delete test find removed tasks in the trash.
                s.NoReminderForCleanupDoneTasks = s.DeleteToTrash = true;
                s.DeleteTasksOnFinishAction = DeleteTasksOnFinishActions.DontDeleteTask;
                // These categories are the ones the category combo box lists between "(alle)" and
                // "(keine)".
                s.Kategorien = new List<string> { "Arbeit", "Haus" };
                TasksController.Tasks = new List<Task>();
                foreach (Task t in tasks) TasksController.AddNewTask(t);
                // Saving and reloading makes the view work on tasks as read from disk, the same
                // path a real start takes.
                TasksController.SaveTasks();
                TasksController.LoadTasks();
                TasksController.LoadTrash();
                // MainController is reached by name through the assembly, and setting
                // AufgabenListe makes program code that looks up the list window find this view.
                PropertyInfo list = typeof(AufgabenTrayFormView).Assembly.GetType("Aufgaben.MainController").GetProperty("AufgabenListe");
                var view = new MainView();
                list.SetValue(null, view);
                try
                {
                    view.Show();
                    // Ten rounds of message pumping let the handlers posted during Show run before
                    // the test reads the grid.
                    for (int i = 0; i < 10; i++) Application.DoEvents();
                    test(view, folder);
                }
                finally
                {
                    // Cleared in finally, so a failing test does not leave a disposed view
                    // registered for later tests.
                    list.SetValue(null, null);
                    view.Dispose();
                }
            }
        }

        private static T get<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        private static ToolStripItem item(MainView view, string name) =>
            get<ToolStrip>(view, "toolStripMain").Items[name];

        /// <summary>
        /// Returns titles in the grid's display order; sortedTitles is used where only the set of
        /// rows matters.
        /// </summary>
        private static List<string> titles(MainView view) => get<DataGridView>(view, "dataGridViewTasks").Rows.Cast<DataGridViewRow>()
            .Select(r => (string)r.Cells[(int)TaskColumn.ColumnTitle].Value).ToList();

        private static List<string> sortedTitles(MainView view) => titles(view).OrderBy(t => t).ToList();

        /// <summary>
        /// Each row's Tag holds its Task, which the recurrence tests read to check due dates.
        /// </summary>
        private static DataGridViewRow row(MainView view, string title) => get<DataGridView>(view, "dataGridViewTasks").Rows
            .Cast<DataGridViewRow>().Single(r => (string)r.Cells[(int)TaskColumn.ColumnTitle].Value == title);

        private static void select(MainView view, string title) =>
            get<DataGridView>(view, "dataGridViewTasks").CurrentCell = row(view, title).Cells[(int)TaskColumn.ColumnTitle];

        /// <summary>Raises a grid event the way a mouse click on the grid does.</summary>
        private static void raise(MainView view, string onEvent, object args) => typeof(DataGridView)
            .GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null)
            .Invoke(get<DataGridView>(view, "dataGridViewTasks"), new[] { args });

        /// <summary>
        /// Reading the file proves a setting was saved, not only changed in memory.
        /// </summary>
        private static Settings storedSettings(TempDataFolder folder) =>
            XmlStorage.DeserializeFromXMLFile<Settings>(Path.Combine(folder.Path, "Aufgaben.settings"));

        /// <summary>
        /// Runs click (which opens a modal window) while a timer hands that window to answer.
        /// </summary>
        private static void withModal(Action click, Action<Form> answer)
        {
            bool answered = false;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
                if (form == null) return;
                // The timer stops at the first modal window it finds, so each call answers exactly
                // one dialog.
                timer.Stop();
                answered = true;
                answer(form);
            };
            timer.Start();
            click();
            timer.Dispose();
            // Fails when click returned without any dialog being shown.
            Assert.True(answered, "kein Dialog");
        }

        /// <summary>Answers a message box as its button does (Mono's buttons carry no DialogResult).</summary>
        private static void press(Form box, DialogResult result) => box.DialogResult = result;

        [Fact]
        public void PeriodAndCategoryComboBoxesFilterTheRowsAndAreStored()
        {
            withView((view, folder) =>
            {
                var period = get<ComboBox>(view, "comboBoxPeriod");
                var category = get<ComboBox>(view, "comboBoxCategory");
                // Ordered by due date: today at 23:00, then in 5 days, then in 40 days.
                Assert.Equal(new[] { "heute", "in 5 Tagen", "in 40 Tagen" }, titles(view));
                period.SelectedIndex = 1;
                Assert.Equal(new[] { "heute" }, titles(view));
                // Index 4 is the custom period whose length comes from the days spinner; 6 days
                // takes in the task due in 5 days.
                period.SelectedIndex = 4;
                get<NumericUpDown>(view, "numericUpDownDays").Value = 6;
                Assert.Equal(new[] { "heute", "in 5 Tagen" }, titles(view));
                Settings stored = storedSettings(folder);
                Assert.Equal(Filtertypes.Custom, stored.SelectedFilterOption);
                Assert.Equal(4, stored.SelectedFilter);
                Assert.Equal(6, stored.ViewDaysValue);

                period.SelectedIndex = 0;
                // "(keine)" selects tasks without a category, which here is only the task due in
                // 40 days.
                Assert.Equal(new[] { "(alle)", "Arbeit", "Haus", "(keine)" }, category.Items.Cast<string>());
                category.SelectedItem = "Haus";
                Assert.Equal(new[] { "in 5 Tagen" }, titles(view));
                category.SelectedItem = "(keine)";
                Assert.Equal(new[] { "in 40 Tagen" }, titles(view));
            }, task("in 40 Tagen", today.AddDays(40)), task("heute", today.AddHours(23), "Arbeit"), task("in 5 Tagen", today.AddDays(5), "Haus"));
        }

        [Fact]
        public void SearchTextFindsTitlesAndWithTheOptionAlsoDetails()
        {
            var withNote = task("Einkaufen", today.AddDays(1));
            withNote.Details = "Zahnpasta";
            withView((view, folder) =>
            {
                // The search ignores case: "zahn" matches "Zahnarzt". Only when details are
                // searched too does "Zahnpasta" bring in Einkaufen.
                get<TextBox>(view, "textBoxSearch").Text = "zahn";
                Assert.Equal(new[] { "Zahnarzt anrufen" }, titles(view));
                get<CheckBox>(view, "checkBoxSearchDetails").Checked = true;
                Assert.Equal(new[] { "Einkaufen", "Zahnarzt anrufen" }, sortedTitles(view));
                Assert.True(storedSettings(folder).SearchDetails);
            }, task("Zahnarzt anrufen", today.AddDays(2)), withNote, task("Sonstiges", today.AddDays(3)));
        }

        [Fact]
        public void FilterCheckBoxesChangeTheRowsAndAreStored()
        {
            var withAlarm = task("mit Erinnerung", today.AddHours(22));
            withAlarm.CreateNewAlert();
            withAlarm.Alert.AlertTime = today.AddHours(21);
            var undated = task("ohne Fälligkeit", DateTime.MaxValue);
            var running = task("läuft schon", today.AddDays(5));
            running.BeginDate = today.AddDays(-3);
            withView((view, folder) =>
            {
                // Period index 1 limits the list to today, leaving only the open task and the one
                // with an alarm at 21:00.
                get<ComboBox>(view, "comboBoxPeriod").SelectedIndex = 1;
                var open = new[] { "mit Erinnerung", "offen" };
                Assert.Equal(open, sortedTitles(view));
                foreach (var (box, shown) in new[] {
                    ("checkBoxShowDone", new[] { "erledigt", "mit Erinnerung", "offen" }),
                    ("checkBoxHideAlarm", new[] { "offen" }),
                    ("checkBoxWithoutDueDate", new[] { "mit Erinnerung", "offen", "ohne Fälligkeit" }),
                    ("checkBoxAlwaysActive", new[] { "läuft schon", "mit Erinnerung", "offen" }) })
                {
                    // Each box is ticked and then cleared, so every case is checked against the
                    // same base set of open tasks.
                    get<CheckBox>(view, box).Checked = true;
                    Assert.Equal(shown, sortedTitles(view));
                    get<CheckBox>(view, box).Checked = false;
                    Assert.Equal(open, sortedTitles(view));
                }
                get<CheckBox>(view, "checkBoxHideAlarm").Checked = true;
                Assert.True(storedSettings(folder).HideTasksWithAlarm);
            }, task("offen", today.AddHours(23)), task("erledigt", today.AddHours(20), done: true), withAlarm, undated, running);
        }

        [Fact]
        public void HeaderClickSortsAndASecondClickReverses()
        {
            withView((view, folder) =>
            {
                Action clickTitleHeader = () => raise(view, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(
                    (int)TaskColumn.ColumnTitle, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
                // Initially sorted by due date: Bären in 1 day, Ameisen in 2, Chamäleons in 3.
                Assert.Equal(new[] { "Bären", "Ameisen", "Chamäleons" }, titles(view));
                clickTitleHeader();
                Assert.Equal(new[] { "Ameisen", "Bären", "Chamäleons" }, titles(view));
                clickTitleHeader();
                Assert.Equal(new[] { "Chamäleons", "Bären", "Ameisen" }, titles(view));
                Settings stored = storedSettings(folder);
                Assert.Equal((int)TaskColumn.ColumnTitle, stored.CurrentSortColumn);
                Assert.True(stored.SortOrderDesc);
            }, task("Ameisen", today.AddDays(2)), task("Bären", today.AddDays(1)), task("Chamäleons", today.AddDays(3)));
        }

        [Fact]
        public void DoneCheckBoxFinishesARecurringTaskIntoItsNextOccurrenceAndReopens()
        {
            var series = task("Blumen gießen", today.AddHours(18));
            series.RecurrenceData = daily();
            withView((view, folder) =>
            {
                // Clicking the done cell of a recurring task keeps a finished copy at today 18:00,
                // and the row moves on to the next occurrence tomorrow at 18:00.
                raise(view, "OnCellContentClick",
                    new DataGridViewCellEventArgs((int)TaskColumn.ColumnDone, row(view, "Blumen gießen").Index));
                Task next = (Task)row(view, "Blumen gießen").Tag;
                Assert.Equal(today.AddDays(1).AddHours(18), next.DueDate);
                TasksController.LoadTasks();
                Assert.Equal(2, TasksController.Tasks.Count);
                Task finished = TasksController.Tasks.Single(t => t.Done);
                Assert.Equal(today.AddHours(18), finished.DueDate);

                get<CheckBox>(view, "checkBoxShowDone").Checked = true;
                // Only after done tasks are shown can the finished copy be clicked again, which
                // reopens it.
                raise(view, "OnCellContentClick", new DataGridViewCellEventArgs((int)TaskColumn.ColumnDone,
                    get<DataGridView>(view, "dataGridViewTasks").Rows.Cast<DataGridViewRow>().Single(r => ((Task)r.Tag).Done).Index));
                TasksController.LoadTasks();
                Assert.DoesNotContain(TasksController.Tasks, t => t.Done);
            }, series);
        }

        [Fact]
        public void DeleteAsksForOneOccurrenceOrTheSeriesAndMovesToTheTrash()
        {
            var series = task("Zeitung", today.AddHours(8));
            series.RecurrenceData = daily();
            withView((view, folder) =>
            {
                var delete = (ToolStripButton)item(view, "toolStripButtonDelete");
                select(view, "Zeitung");
                // For a recurring task, Yes removes only this occurrence, so the series moves on
                // one day.
                withModal(delete.PerformClick, box => press(box, DialogResult.Yes));
                Assert.Equal(today.AddDays(1).AddHours(8), ((Task)row(view, "Zeitung").Tag).DueDate);

                select(view, "Zeitung");
                // No removes the whole series. The next Yes confirms deleting the plain task
                // Brief.
                withModal(delete.PerformClick, box => press(box, DialogResult.No));
                select(view, "Brief");
                withModal(delete.PerformClick, box => press(box, DialogResult.Yes));
                Assert.Empty(titles(view));

                TasksController.LoadTasks();
                TasksController.LoadTrash();
                Assert.Empty(TasksController.Tasks);
                // The trash holds both Zeitung entries: the single occurrence at today 08:00 and
                // the series that moved on to tomorrow 08:00.
                Assert.Equal(new[] { today.AddHours(8), today.AddDays(1).AddHours(8) },
                    TasksController.TasksTrash.Where(t => t.Title == "Zeitung").Select(t => t.DueDate).OrderBy(d => d));
                Assert.Contains(TasksController.TasksTrash, t => t.Title == "Brief");
            }, series, task("Brief", today.AddDays(2)));
        }

        [Fact]
        public void EditingThroughEditTaskViewChangesTheRowAndTheSavedTask()
        {
            var reminder = task("Alter Titel", today.AddDays(1).AddHours(9));
            reminder.CreateNewAlert();
            reminder.Alert.AlertTime = today.AddDays(1).AddHours(8);
            withView((view, folder) =>
            {
                select(view, "Alter Titel");
                // The edit button opens the edit dialog modally; OK must apply the title and the
                // removed alert to both the row and the saved task.
                withModal(((ToolStripButton)item(view, "toolStripButtonEdit")).PerformClick, dialog =>
                {
                    get<TextBox>(dialog, "textBoxTitle").Text = "Neuer Titel";
                    get<CheckBox>(dialog, "checkBoxAlert").Checked = false;
                    get<Button>(dialog, "buttonOK").PerformClick();
                });
                Assert.Equal(new[] { "Neuer Titel" }, titles(view));
                TasksController.LoadTasks();
                Task saved = TasksController.Tasks.Single();
                Assert.Equal("Neuer Titel", saved.Title);
                Assert.False(saved.HasEnabledAlertOrSnoozedAlert);
            }, reminder);
        }

        [Fact]
        public void CleanupFlyoutButtonRemovesTheOldDoneTasks()
        {
            // With a 30-day limit, the task finished 40 days ago is due for cleanup, while the one
            // finished 5 days ago is not.
            Settings.Instance.AutocleanDoneTasksDays = 30;
            var old = task("alt erledigt", today.AddDays(-50), done: true);
            old.FinishedAtDate = today.AddDays(-40);
            var recent = task("neu erledigt", today.AddDays(-6), done: true);
            recent.FinishedAtDate = today.AddDays(-5);
            withView((view, folder) =>
            {
                // withView turns the reminder off; a list shown with it on reminds.
                Assert.Empty(view.Controls.OfType<FlyoutPanelView>());
                Settings.Instance.NoReminderForCleanupDoneTasks = false;
                using (var reminding = new MainView())
                {
                    reminding.Show();
                    for (int i = 0; i < 10; i++) Application.DoEvents();
                    // The flyout must be shown and lie wholly inside the window's client area.
                    FlyoutPanelView flyout = reminding.Controls.OfType<FlyoutPanelView>().Single();
                    Assert.True(flyout.Visible);
                    Assert.True(reminding.ClientRectangle.Contains(flyout.Bounds));
                    // The flyout's custom button asks for confirmation, and OK removes only the
                    // old finished task.
                    withModal(get<Button>(flyout, "buttonCustom").PerformClick, box => press(box, DialogResult.OK));
                }
                TasksController.LoadTasks();
                Assert.Equal(new[] { "neu erledigt", "offen" }, TasksController.Tasks.Select(t => t.Title).OrderBy(t => t));
            }, old, recent, task("offen", today.AddDays(1)));
        }

        [Fact]
        public void DeveloperMenuOnlyInDeveloperVersionCreatesBulkTasks()
        {
            withView((view, folder) =>
            {
                Assert.False(Settings.Instance.DeveloperVersion);
                Assert.False(item(view, "toolStripDropDownButtonDeveloper").Available);
                // A view created while IsBeta is set shows the developer menu; IsBeta is restored
                // in finally so later tests are unaffected.
                LicenceController.IsBeta = true;
                try
                {
                    using (var developerView = new MainView())
                    {
                        var menu = (ToolStripDropDownItem)item(developerView, "toolStripDropDownButtonDeveloper");
                        Assert.True(menu.Available);
                        menu.DropDownItems["bulkTasksToolStripMenuItem"].PerformClick();
                        // The bulk item adds 100 tasks to the one existing task, giving 101 rows;
                        // the last assertion shows they were saved as well.
                        Assert.Equal(101, titles(developerView).Count);
                        withModal(menu.DropDownItems["debugLevelToolStripMenuItem"].PerformClick, dialog =>
                        {
                            // Index 3 of the debug level list gives Logger.LogLevel.Error, which
                            // is applied to the logger and saved to the settings file.
                            get<ComboBox>(dialog, "comboBoxDebugLevel").SelectedIndex = 3;
                            get<Button>(dialog, "button1").PerformClick();
                        });
                        Assert.Equal(Logger.LogLevel.Error, Logger.Instance.LoggingLevel);
                        Assert.Equal(Logger.LogLevel.Error, storedSettings(folder).LogLevel);
                    }
                }
                finally
                {
                    LicenceController.IsBeta = false;
                    // Restores Warn in both places, so later tests and the settings written by
                    // them do not inherit Error.
                    Settings.Instance.LogLevel = Logger.Instance.LoggingLevel = Logger.LogLevel.Warn;
                }
                TasksController.LoadTasks();
                Assert.Equal(101, TasksController.Tasks.Count);
            }, task("vorhanden", today.AddDays(1)));
        }
    }
}
