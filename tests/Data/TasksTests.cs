/*
 * Exercises the static TasksController with tasks built through NewTask, which registers them, and
 * WithAlert, which gives them an alert. Each test gets its own TempDataFolder and reloads the task
 * list and trash in the constructor, so it starts with no tasks. Sorting and deleting read
 * Settings.Instance, which SortBy and the tests set directly. Several tests compare whole result
 * lists, so the order in which tasks are added decides the expected order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Aufgaben.Data;
using Xunit;

namespace Aufgaben.Tests
{
    /// <summary>
    /// Task, TasksController, TasksFilter and TasksSorter on the task list of an empty temporary
    /// data folder.
    /// </summary>
    public class TasksTests : IDisposable
    {
        /// <summary>
        /// A field initializer runs before the constructor body, so the temporary folder exists
        /// before LoadTasks and LoadTrash read from it.
        /// </summary>
        private readonly TempDataFolder folder = new TempDataFolder();

        public TasksTests()
        {
            // xUnit builds a new instance for each test, so this reload empties the static task
            // list and trash left by the test before.
            TasksController.LoadTasks();
            TasksController.LoadTrash();
        }

        public void Dispose() => folder.Dispose();

        /// <summary>
        /// Midnight n days from today; tests add hours to it for alert times.
        /// </summary>
        private static DateTime Day(int fromToday) => DateTime.Today.AddDays(fromToday);

        /// <summary>
        /// Only tasks added here are in TasksController.Tasks, where FinishTask, DeleteTask,
        /// SaveTasks, the due queries, the filter and the sorter find them.
        /// </summary>
        private static Task NewTask(string title, DateTime begin, DateTime due, string category = "", string details = "")
        {
            var task = new Task { Title = title, BeginDate = begin, DueDate = due, Cathegory = category, Details = details };
            TasksController.AddNewTask(task);
            return task;
        }

        /// <summary>
        /// Alert is used right after CreateNewAlert, so the helper depends on that call creating
        /// the Alert object.
        /// </summary>
        private static Task WithAlert(Task task, DateTime time)
        {
            task.CreateNewAlert();
            task.Alert.AlertTime = time;
            return task;
        }

        private static Recurrence Daily(int interval) =>
            new Recurrence { RecurrenceType = Recurrence.RecurrenceTypes.RecurrenceDaily, RecurrenceInterval = interval };

        private static void SortBy(TaskColumn column, bool desc = false)
        {
            Settings.Instance.CurrentSortColumn = (int)column;
            Settings.Instance.SortOrderDesc = desc;
        }

        [Fact]
        public void AlertDateExceededWithAndWithoutSnooze()
        {
            // An alert five minutes ahead is not yet exceeded.
            var task = WithAlert(new Task(), DateTime.Now.AddMinutes(5));
            Assert.False(task.AlertDateExceeded);
            // Seconds are cut: an alert at the end of the current minute counts as reached.
            var now = DateTime.Now;
            task.Alert.AlertTime = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 59);
            Assert.True(task.AlertDateExceeded);
            // A done task never counts as exceeded, even with its alert time passed.
            task.Done = true;
            Assert.False(task.AlertDateExceeded);

            // A snoozed alert fires at its snooze time, even with the alert itself switched off.
            task.Done = false;
            task.AlertEnabled = false;
            task.Alert.AlertIsSnoozed = true;
            task.Alert.SnoozedAlert = DateTime.Now.AddMinutes(10);
            Assert.False(task.AlertDateExceeded);
            task.Alert.SnoozedAlert = DateTime.Now.AddMinutes(-1);
            Assert.True(task.AlertDateExceeded);
        }

        [Fact]
        public void MoveDueDateOfAnOverdueTaskCountsFromToday()
        {
            // Overdue by three days with a disabled, snoozed alert at 09:00 on the due day.
            var task = WithAlert(new Task { BeginDate = Day(-5), DueDate = Day(-3) }, Day(-3).AddHours(9));
            task.AlertEnabled = false;
            task.Alert.AlertIsSnoozed = true;

            // Counted from today, not from the old due date: due becomes Day(2) rather than
            // Day(-1), begin becomes today, and the alert keeps 09:00 on the new due day and is
            // re-enabled and unsnoozed.
            task.MoveDueDate(2);

            Assert.Equal((Day(0), Day(2), Day(2).AddHours(9)), (task.BeginDate, task.DueDate, task.AlertDate));
            Assert.Equal((true, false), (task.AlertEnabled, task.Alert.AlertIsSnoozed));
            // Adding days to DateTime.MaxValue would throw, so a task without due date has to stay
            // as it is.
            var undated = new Task { DueDate = DateTime.MaxValue };
            undated.MoveDueDate(2);
            Assert.Equal(DateTime.MaxValue, undated.DueDate);
        }

        [Fact]
        public void AssignTakesOverARemovedAlertAndTheFinishDate()
        {
            var original = WithAlert(NewTask("Arzt anrufen", Day(0), Day(1)), Day(1).AddHours(9));
            var edited = original.Copy();
            edited.DeleteAlert();
            // Assign has to carry over the absence of an alert, not only an alert that exists.
            original.Assign(edited);
            Assert.False(original.HasAlert);

            // SetFinished on the copy; Assign then takes over Done and the same FinishedAtDate.
            edited.SetFinished();
            original.Assign(edited);
            Assert.Equal((true, edited.FinishedAtDate), (original.Done, original.FinishedAtDate));
        }

        [Fact]
        public void DeleteActiveTaskFromSequenceMovesTheTaskToItsNextOccurrence()
        {
            // Weekly on Mondays; due Monday 4 March 2024.
            var task = WithAlert(NewTask("Wochenbericht", new DateTime(2024, 3, 1), new DateTime(2024, 3, 4, 17, 0, 0)), new DateTime(2024, 3, 4, 8, 0, 0));
            task.Alert.AlertIsSnoozed = true;
            task.RecurrenceData = new Recurrence { RecurrenceType = Recurrence.RecurrenceTypes.RecurrenceWeekly };
            task.RecurrenceData.AddWeekDay(DayOfWeek.Monday);
            task.TaskSteps.Add(new TaskStep("Zahlen sammeln") { IsDone = true });
            task.Links.Add(new Link("Vorlage", @"C:\Vorlagen\Bericht.docx"));

            // Returns a one-off copy of the current occurrence and moves the task itself on to the
            // next Monday.
            var removed = task.DeleteActiveTaskFromSequence();

            // The copy gets the next ID and keeps the due and alert times of 4 March.
            Assert.Equal((task.TaskID + 1, new DateTime(2024, 3, 4, 17, 0, 0), new DateTime(2024, 3, 4, 8, 0, 0)), (removed.TaskID, removed.DueDate, removed.AlertDate));
            Assert.Null(removed.RecurrenceData);
            Assert.Equal(("Zahlen sammeln", true), (removed.TaskSteps.Single().Title, removed.TaskSteps.Single().IsDone));
            // Steps are new objects, so ticking a step on one task leaves the other unchanged.
            Assert.NotSame(task.TaskSteps[0], removed.TaskSteps[0]);
            Assert.Equal(("Vorlage", @"C:\Vorlagen\Bericht.docx"), (removed.Links.Single().Title, removed.Links.Single().URI));
            // Next Monday is 11 March; begin keeps its three-day lead (1 to 4 March becomes 8 to
            // 11 March) and the alert keeps 08:00.
            Assert.Equal((new DateTime(2024, 3, 8), new DateTime(2024, 3, 11, 17, 0, 0), new DateTime(2024, 3, 11, 8, 0, 0)), (task.BeginDate, task.DueDate, task.AlertDate));
            Assert.Equal((true, false), (task.AlertEnabled, task.Alert.AlertIsSnoozed));
            Assert.NotNull(task.RecurrenceData);
        }

        [Fact]
        public void FinishTaskOfARecurringTaskAddsTheNextOccurrence()
        {
            // Counted from the due date: the next occurrence and its alert lie ahead.
            var ahead = WithAlert(NewTask("voraus", Day(2), Day(3)), Day(3).AddHours(9));
            // Due Day(3) plus 2 gives due Day(5), begin Day(4) and alert 09:00 on Day(5).
            ahead.RecurrenceData = Daily(2);
            // From the due date the alert would lie in the past: counted on past today (-7 -4 -1 +2).
            var overdue = WithAlert(NewTask("überfällig", Day(-11), Day(-10)), Day(-10).AddHours(9));
            overdue.RecurrenceData = Daily(3);
            // Without an alert, a next date of today is moved past today too.
            NewTask("ohne Erinnerung", Day(-1), Day(-1)).RecurrenceData = Daily(1);
            // Counted on from today as the recurrence asks: today + 3, not the +2 of its own cycle.
            var fromToday = NewTask("ab heute", Day(-10), Day(-10));
            // Today plus 3, whereas its own cycle from Day(-10) would reach Day(2).
            fromToday.RecurrenceData = Daily(3);
            fromToday.RecurrenceData.CalculateNextAlertFromToday = true;

            // A snapshot, because FinishTask adds each next occurrence to TasksController.Tasks
            // while the loop runs.
            foreach (var task in TasksController.Tasks.ToList())
            {
                TasksController.FinishTask(task, false);
                // The finished task gives up its recurrence and alert; the new occurrence carries
                // them on.
                Assert.Equal((true, null, null), (task.Done, task.RecurrenceData, task.Alert));
            }

            // Reloading shows that the done tasks and their next occurrences were written by
            // finishing.
            TasksController.LoadTasks();
            Task Next(string title) => TasksController.Tasks.Single(t => t.Title == title && !t.Done);
            var next = Next("voraus");
            Assert.Equal((Day(4), Day(5), Day(5).AddHours(9), true, 2), (next.BeginDate, next.DueDate, next.AlertDate, next.AlertEnabled, next.RecurrenceData.RecurrenceInterval));
            next = Next("überfällig");
            Assert.Equal((Day(1), Day(2), Day(2).AddHours(9), true), (next.BeginDate, next.DueDate, next.AlertDate, next.AlertEnabled));
            Assert.Equal((Day(1), Day(1)), (Next("ohne Erinnerung").BeginDate, Next("ohne Erinnerung").DueDate));
            Assert.Equal(Day(3), Next("ab heute").DueDate);
            // Four done tasks plus four next occurrences.
            Assert.Equal(8, TasksController.Tasks.Count);
        }

        [Fact]
        public void DeleteTaskPutsTheTaskInTheTrashWhenDeleteToTrash()
        {
            var first = NewTask("erste", Day(0), Day(0));
            var second = NewTask("zweite", Day(0), Day(0));

            // With DeleteToTrash the same object moves from Tasks to TasksTrash.
            Settings.Instance.DeleteToTrash = true;
            TasksController.DeleteTask(first.TaskID);
            Assert.Equal(new[] { second }, TasksController.Tasks);
            Assert.Same(first, Assert.Single(TasksController.TasksTrash));

            // Without it the task is removed and the trash still holds only the first.
            Settings.Instance.DeleteToTrash = false;
            TasksController.DeleteTask(second.TaskID);
            Assert.Empty(TasksController.Tasks);
            Assert.Single(TasksController.TasksTrash);
        }

        [Fact]
        public void DueAndOverdueTasks()
        {
            // The tasks that begin later or are done never appear in either list, and results keep
            // the order of adding.
            var now = DateTime.Now;
            var due = NewTask("fällig", now.AddDays(-1), now.AddDays(1));
            var dueWithAlert = WithAlert(NewTask("fällig mit Erinnerung", now.AddDays(-1), now.AddDays(1)), now.AddHours(1));
            var dueSnoozed = WithAlert(NewTask("fällig, verschoben", now.AddDays(-1), now.AddDays(1)), now.AddHours(-1));
            dueSnoozed.Alert.AlertIsSnoozed = true;
            NewTask("beginnt später", now.AddDays(1), now.AddDays(2));
            NewTask("erledigt", now.AddDays(-1), now.AddDays(1)).Done = true;
            var overdue = NewTask("überfällig", now.AddDays(-3), now.AddDays(-1));
            var overdueWithAlert = WithAlert(NewTask("überfällig mit Erinnerung", now.AddDays(-3), now.AddDays(-1)), now.AddDays(-1));
            NewTask("erledigt, überfällig", now.AddDays(-3), now.AddDays(-1)).Done = true;

            // With false, the task whose alert is an hour ahead is left out, while the one whose
            // alert passed but is snoozed stays.
            Assert.Equal(new[] { due, dueWithAlert, dueSnoozed }, TasksController.GetDueTasks());
            Assert.Equal(new[] { due, dueSnoozed }, TasksController.GetDueTasks(false));
            // With false, the overdue task with an unsnoozed alert that passed a day ago is left
            // out too.
            Assert.Equal(new[] { overdue, overdueWithAlert }, TasksController.GetOverdueTasks());
            Assert.Equal(new[] { overdue }, TasksController.GetOverdueTasks(false));
        }

        [Fact]
        public void CheckForDuplicateTaskIds()
        {
            NewTask("a", Day(0), Day(0));
            var b = NewTask("b", Day(0), Day(0));
            // All IDs are distinct here, so nothing is thrown.
            TasksController.CheckForDuplicateTaskIds();

            // Gives the new task b's ID on purpose to create a duplicate.
            TasksController.AddNewTask(new Task { Title = "c", TaskID = b.TaskID }, false);
            var ex = Assert.Throws<InvalidConstraintException>(TasksController.CheckForDuplicateTaskIds);
            // The message ends with the duplicated ID.
            Assert.EndsWith("gefunden! " + b.TaskID, ex.Message);
        }

        [Fact]
        public void SaveTasksAndLoadTasksRoundTrip()
        {
            // Details hold CRLF, and the alert is snoozed at 09:10, so both the text and the
            // snooze have to survive saving.
            var task = WithAlert(NewTask("Bericht", new DateTime(2024, 3, 1, 8, 0, 0), new DateTime(2024, 3, 4, 17, 30, 0), "Arbeit", "Zeile 1\r\nZeile 2"), new DateTime(2024, 3, 4, 9, 0, 0));
            task.Prio = 3;
            task.Alert.AlertIsSnoozed = true;
            task.Alert.SnoozedAlert = new DateTime(2024, 3, 4, 9, 10, 0);
            task.Links.Add(new Link("Wiki", "https://example.org/wiki"));
            task.TaskSteps.Add(new TaskStep("Entwurf") { IsDone = true });
            task.TaskSteps.Add(new TaskStep("Korrektur"));
            task.RecurrenceData = new Recurrence { RecurrenceType = Recurrence.RecurrenceTypes.RecurrenceWeekly, RecurrenceInterval = 2 };
            // Thursday is added before Monday, and the reloaded WeekDays must keep that order
            // rather than sort by weekday.
            task.RecurrenceData.AddWeekDay(DayOfWeek.Thursday);
            task.RecurrenceData.AddWeekDay(DayOfWeek.Monday);

            // Saving and reloading replaces the task objects, so loaded is compared by value.
            TasksController.SaveTasks();
            TasksController.LoadTasks();

            var loaded = Assert.Single(TasksController.Tasks);
            Assert.NotSame(task, loaded);
            Assert.Equal(task, loaded); // title, dates, details and the alert with its snooze
            Assert.Equal((task.TaskID, 3, "Arbeit"), (loaded.TaskID, loaded.Prio, loaded.Cathegory));
            Assert.Equal(("Wiki", "https://example.org/wiki"), (loaded.Links.Single().Title, loaded.Links.Single().URI));
            Assert.Equal(new[] { ("Entwurf", true), ("Korrektur", false) }, loaded.TaskSteps.Select(s => (s.Title, s.IsDone)));
            Assert.Equal((Recurrence.RecurrenceTypes.RecurrenceWeekly, 2), (loaded.RecurrenceData.RecurrenceType, loaded.RecurrenceData.RecurrenceInterval));
            Assert.Equal(new List<DayOfWeek> { DayOfWeek.Thursday, DayOfWeek.Monday }, loaded.RecurrenceData.WeekDays);
        }

        [Fact]
        public void TasksFilterSteps()
        {
            // Wednesday 13 March 2024: "this week" ends with Sunday the 17th.
            var wednesday = new DateTime(2024, 3, 13);
            NewTask("Bericht schreiben", wednesday, wednesday, "Arbeit");
            NewTask("Telefonat", wednesday, new DateTime(2024, 3, 17, 23, 59, 0), details: "wegen BERICHT");
            NewTask("nächster Montag", wednesday, new DateTime(2024, 3, 18), "Privat");
            NewTask("erledigt", wednesday, wednesday).Done = true;
            NewTask("irgendwann", wednesday, DateTime.MaxValue);
            // Due order makes the expected title lists below fixed.
            SortBy(TaskColumn.ColumnDue);
            string[] Titles(TasksFilter filter)
            {
                // Setting Today keeps the week and today filters independent of the real date.
                filter.Today = wednesday;
                return filter.ApplyFilter().Select(t => t.Title).ToArray();
            }

            // Sunday 23:59 still lies in this week, next Monday does not; done tasks and tasks
            // without due date stay hidden by default.
            Assert.Equal(new[] { "Bericht schreiben", "Telefonat" }, Titles(new TasksFilter { FilterType = Filtertypes.ThisWeek }));
            // "(keine)" matches the empty category; the done task with empty category stays
            // hidden.
            Assert.Equal(new[] { "Telefonat", "irgendwann" }, Titles(new TasksFilter { Category = "(keine)" }));
            Assert.Equal(new[] { "nächster Montag" }, Titles(new TasksFilter { Category = "Privat" }));
            // Title search ignores case; the details containing "BERICHT" only match with
            // SearchBemerkungen.
            Assert.Equal(new[] { "Bericht schreiben" }, Titles(new TasksFilter { FilterText = "bericht" }));
            Assert.Equal(new[] { "Bericht schreiben", "Telefonat" }, Titles(new TasksFilter { FilterText = "bericht", SearchBemerkungen = true }));
            Assert.Equal(new[] { "Bericht schreiben", "erledigt" }, Titles(new TasksFilter { FilterType = Filtertypes.Today, ShowDoneTasks = true }));
            Assert.Equal(new[] { "Bericht schreiben", "irgendwann" }, Titles(new TasksFilter { FilterType = Filtertypes.Today, ShowTasksWithoutDueDate = true }));
            // Without a filter type this shows the four tasks that are not done.
            Assert.Equal(4, Titles(new TasksFilter { ShowTasksWithoutDueDate = true }).Length);
        }

        [Fact]
        public void SortByPriorityBothWays()
        {
            // a and c share priority 1, c falling due earlier (Day(1) against Day(2)).
            var a = NewTask("a", Day(0), Day(2));
            var b = NewTask("b", Day(0), Day(1));
            var c = NewTask("c", Day(0), Day(1));
            var d = NewTask("d", Day(0), Day(0));
            (a.Prio, b.Prio, c.Prio, d.Prio) = (1, 3, 1, 0);

            SortBy(TaskColumn.ColumnPrio);
            // Ascending, c comes before a on the earlier due date.
            Assert.Equal(new[] { d, c, a, b }, TasksSorter.SortTaskList(TasksController.Tasks));
            SortBy(TaskColumn.ColumnPrio, true);
            // Descending, a comes before c, so the due-date tie-break reverses with the sort
            // order.
            Assert.Equal(new[] { b, a, c, d }, TasksSorter.SortTaskList(TasksController.Tasks));
        }
    }
}
