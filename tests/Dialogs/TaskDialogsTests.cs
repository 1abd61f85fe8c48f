/*
 * Drives the task creation dialogs while they run modally. run starts a 50 ms timer, calls the
 * code that opens a dialog, and on each tick tries the current step until that step reports it has
 * acted, so steps proceed in order across several dialogs and message boxes. fill, the usual step,
 * waits for a window, sets its controls and clicks a button. Entry points are reached through
 * DialogsController or by reflection into MainController's static methods. setDefaults fixes the
 * default dates and times in Settings.Instance so each expected date can be computed from today,
 * and the tests read back either the dialog's Task or the reloaded tasks file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aufgaben.Data;
using Aufgaben.Dialogs;
using Xunit;
using Task = Aufgaben.Data.Task;

namespace Aufgaben.Tests
{
    /// <summary>
    /// The new task, reminder task and simple task dialogs (jobs J3, J4, J5), driven through their
    /// controls by a timer while they are shown modally.
    /// </summary>
    public class TaskDialogsTests
    {
        /// <summary>
        /// Taken once when the class is first used; every expected date is built from it.
        /// </summary>
        private static readonly DateTime today = DateTime.Today;

        /// <summary>
        /// Calls show (which opens modal dialogs) while a timer runs the steps one after another;
        /// a step returns false while the window it waits for is not open yet.
        /// </summary>
        private static void run(Action show, params Func<bool>[] steps)
        {
            // A step returning false is simply retried on the next tick; after 200 ticks, about
            // ten seconds, a TimeoutException names the step that is stuck. On any error the
            // remaining steps are skipped and all open forms are closed so that show returns. The
            // stored error is then rethrown, and the final assert fails when show returned before
            // every step had run.
            int step = 0, ticks = 0;
            Exception error = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                try
                {
                    if (++ticks > 200) throw new TimeoutException("Schritt " + step);
                    if (steps[step]()) step++;
                }
                catch (Exception ex)
                {
                    error = ex;
                    step = steps.Length;
                    foreach (var form in Application.OpenForms.Cast<Form>().ToList()) form.Close();
                }
                if (step == steps.Length) timer.Stop();
            };
            timer.Start();
            show();
            timer.Dispose();
            if (error != null) throw new Exception("Dialog-Schritt fehlgeschlagen", error);
            Assert.Equal(steps.Length, step);
        }

        /// <summary>
        /// Matches a form's Name or its type name, so a step can wait for a message box by its
        /// class name; hidden forms are ignored.
        /// </summary>
        private static Form find(string name) =>
            Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && (f.Name == name || f.GetType().Name == name));

        private static T get<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>Clicks after the timer tick has returned, so a message box it opens does not block the timer.</summary>
        private static void click(Form form, string button) => form.BeginInvoke(new Action(get<Button>(form, button).PerformClick));

        /// <summary>
        /// Returns false while the window is not open, which makes run try again on the next tick;
        /// the button is clicked through click, after the tick has returned.
        /// </summary>
        private static Func<bool> fill(string formName, Action<Form> act, string button = "buttonOK") => () =>
        {
            var form = find(formName);
            if (form == null) return false;
            act(form);
            click(form, button);
            return true;
        };

        /// <summary>
        /// Looks up MainController by name in the application assembly and invokes the
        /// parameterless method on no instance, so it must be public and static.
        /// </summary>
        private static void callMainController(string method) =>
            typeof(AufgabenTrayFormView).Assembly.GetType("Aufgaben.MainController").GetMethod(method).Invoke(null, null);

        /// <summary>
        /// The fixed times 7:30, 18:00 and 10:45 reappear in the expected values below.
        /// SynchronizeDates is off, so changing the due date does not move the begin date unless a
        /// test turns it on.
        /// </summary>
        private static void setDefaults(DefaultBeginDate begin, DefaultDueDate due, int alarmDate = 0)
        {
            Settings.Instance.DefaultBegin = begin;
            Settings.Instance.DefaultDue = due;
            Settings.Instance.DefaultAlarmDate = alarmDate;
            Settings.Instance.DefaultBeginTime = new TimeSpan(7, 30, 0);
            Settings.Instance.DefaultDueTime = new TimeSpan(18, 0, 0);
            Settings.Instance.DefaultAlertTime = new TimeSpan(10, 45, 0);
            Settings.Instance.SynchronizeDates = false;
            Settings.Instance.DefaultDeleteFinishedTasks = false;
        }

        /// <summary>
        /// Opens a new task in the edit view, lets act fill it, and returns the view's Task after
        /// checking that OK closed it; nothing is read from the tasks file.
        /// </summary>
        private static Task showEditTaskView(Action<Form> act)
        {
            using (var view = new EditTaskView(null, false))
            {
                run(() => view.ShowDialog(), fill("EditTaskView", act));
                Assert.Equal(DialogResult.OK, view.DialogResult);
                return view.Task;
            }
        }

        [Fact]
        public void NewTaskFromTypedValuesArrivesInTasksXml()
        {
            using (new TempDataFolder())
            {
                TasksController.LoadTasks();
                setDefaults(DefaultBeginDate.OnDueDate, DefaultDueDate.Today);
                // With SynchronizeDates on and the begin date set to the due date, moving the due
                // date to today + 5 moves the begin date too; the begin time of 8:00 then gives
                // today + 5 at 8:00.
                Settings.Instance.SynchronizeDates = true;
                run(() => callMainController("CreateNewTask"), fill("EditTaskView", f =>
                {
                    // The surrounding spaces are expected to be trimmed from the saved title.
                    get<TextBox>(f, "textBoxTitle").Text = " Steuererklärung ";
                    get<TextBox>(f, "textBoxDetails").Text = "Belege sammeln";
                    get<ComboBox>(f, "comboBoxCategory").Text = "Finanzen";
                    get<ComboBox>(f, "comboBoxPrio").SelectedIndex = 3;
                    get<ExtendedTimePicker>(f, "extendedTimePickerBegin").Value = new TimeSpan(8, 0, 0);
                    // "Datum automatisch anpassen" moves the begin date along with the due date.
                    get<DateTimePicker>(f, "dateTimePickerDue").Value = today.AddDays(5);
                    get<ExtendedTimePicker>(f, "extendedTimePickerDue").Value = new TimeSpan(17, 30, 0);
                    get<CheckBox>(f, "checkBoxAlert").Checked = true;
                    get<DateTimePicker>(f, "dateTimePickerAlert").Value = today.AddDays(4);
                    get<ExtendedTimePicker>(f, "extendedTimePickerAlert").Value = new TimeSpan(9, 15, 0);
                    get<CheckBox>(f, "checkBoxDeleteFinishedTasks").Checked = true;
                    get<TabControl>(f, "tabControl").SelectedIndex = 2;
                    get<TextBox>(f, "textBoxLinkTitle").Text = "Formular";
                    get<TextBox>(f, "textBoxLinkURI").Text = "https://example.org/formular";
                    get<Button>(f, "buttonAddLink").PerformClick();
                    get<TabControl>(f, "tabControl").SelectedIndex = 3;
                    get<TextBox>(f, "textBoxStep").Text = "Belege sortieren";
                    get<Button>(f, "buttonAddStep").PerformClick();
                    get<CheckedListBox>(f, "checkedListBoxSteps").SetItemChecked(0, true);
                }));

                TasksController.LoadTasks();
                var task = Assert.Single(TasksController.Tasks);
                Assert.Equal("Steuererklärung", task.Title);
                Assert.Equal("Belege sammeln", task.Details);
                Assert.Equal("Finanzen", task.Cathegory);
                // A category typed into the box is added to the settings' category list as well.
                Assert.Contains("Finanzen", Settings.Instance.Kategorien);
                Assert.Equal(3, task.Prio);
                Assert.Equal(today.AddDays(5).AddHours(8), task.BeginDate);
                Assert.Equal(today.AddDays(5).Add(new TimeSpan(17, 30, 0)), task.DueDate);
                Assert.True(task.AlertEnabled);
                Assert.Equal(today.AddDays(4).Add(new TimeSpan(9, 15, 0)), task.AlertDate);
                Assert.True(task.DeleteFinishedTasks);
                var link = Assert.Single(task.Links);
                Assert.Equal(("Formular", "https://example.org/formular"), (link.Title, link.URI));
                var taskStep = Assert.Single(task.TaskSteps);
                Assert.Equal(("Belege sortieren", true), (taskStep.Title, taskStep.IsDone));
                Assert.Null(task.RecurrenceData);
            }
        }

        [Fact]
        public void DefaultDatesOfTheSettingsGiveTheNewTasksDates()
        {
            using (new TempDataFolder())
            {
                // The first date from today onwards with the given weekday, today included; on a
                // Friday, EndOfWorkingWeek therefore expects today itself.
                DateTime next(DayOfWeek day) => Enumerable.Range(0, 7).Select(i => today.AddDays(i)).First(d => d.DayOfWeek == day);
                var dueDates = new Dictionary<DefaultDueDate, DateTime>
                {
                    [DefaultDueDate.Today] = today, [DefaultDueDate.Tomorrow] = today.AddDays(1),
                    [DefaultDueDate.DayAfterTomorrow] = today.AddDays(2), [DefaultDueDate.WithinOneWeek] = today.AddDays(7),
                    [DefaultDueDate.EndOfWorkingWeek] = next(DayOfWeek.Friday), [DefaultDueDate.EndOfWeek] = next(DayOfWeek.Sunday),
                    [DefaultDueDate.WithinTwoWeeks] = today.AddDays(14), [DefaultDueDate.WithinOneMonth] = today.AddMonths(1),
                    [DefaultDueDate.EndOfMonth] = new DateTime(today.Year, today.Month, DateTime.DaysInMonth(today.Year, today.Month)),
                    [DefaultDueDate.Sometime] = DateTime.MaxValue.Date, [DefaultDueDate.Custom] = today
                };
                // The dictionary must cover every value of the enum, so a new value cannot go
                // untested.
                Assert.Equal(Enum.GetValues(typeof(DefaultDueDate)).Length, dueDates.Count);
                foreach (var due in dueDates)
                {
                    setDefaults(DefaultBeginDate.OnDueDate, due.Key);
                    var task = showEditTaskView(f => get<TextBox>(f, "textBoxTitle").Text = "x");
                    // The key is part of each tuple so a failing assert shows which case it was.
                    // OnDueDate puts the begin on the due day at 7:30, while the due time is
                    // 18:00.
                    Assert.Equal((due.Key, due.Value.AddHours(18)), (due.Key, task.DueDate));
                    Assert.Equal((due.Key, due.Value.Add(new TimeSpan(7, 30, 0))), (due.Key, task.BeginDate));
                }

                // Due dates lie seven days ahead, so OneDayBefore gives day 6 and ThreeDaysBefore
                // day 4, while OneWeekBefore, 7 − 7, gives today, as do Today and Custom.
                var beginDays = new Dictionary<DefaultBeginDate, int>
                {
                    [DefaultBeginDate.OnDueDate] = 7, [DefaultBeginDate.OneDayBefore] = 6, [DefaultBeginDate.TwoDaysBefore] = 5,
                    [DefaultBeginDate.ThreeDaysBefore] = 4, [DefaultBeginDate.OneWeekBefore] = 0, [DefaultBeginDate.Today] = 0,
                    [DefaultBeginDate.Custom] = 0
                };
                Assert.Equal(Enum.GetValues(typeof(DefaultBeginDate)).Length, beginDays.Count);
                foreach (var begin in beginDays)
                {
                    setDefaults(begin.Key, DefaultDueDate.WithinOneWeek);
                    var task = showEditTaskView(f => get<TextBox>(f, "textBoxTitle").Text = "x");
                    Assert.Equal((begin.Key, today.AddDays(begin.Value).Add(new TimeSpan(7, 30, 0))), (begin.Key, task.BeginDate));
                }

                // The three reminder choices of the settings window: due date, begin date, today at the alert time.
                var alertTimes = new[] { today.AddDays(7).AddHours(18), today.AddDays(6).Add(new TimeSpan(7, 30, 0)), today.Add(new TimeSpan(10, 45, 0)) };
                for (int alarmDate = 0; alarmDate < 3; alarmDate++)
                {
                    setDefaults(DefaultBeginDate.OneDayBefore, DefaultDueDate.WithinOneWeek, alarmDate);
                    var task = showEditTaskView(f =>
                    {
                        get<TextBox>(f, "textBoxTitle").Text = "x";
                        get<CheckBox>(f, "checkBoxAlert").Checked = true;
                    });
                    Assert.Equal((alarmDate, alertTimes[alarmDate]), (alarmDate, task.AlertDate));
                }
            }
        }

        [Fact]
        public void ChosenRecurrenceArrivesInRecurrenceData()
        {
            using (new TempDataFolder())
            {
                setDefaults(DefaultBeginDate.OneDayBefore, DefaultDueDate.Today);
                // By the asserts, position index 0 and value index 2 are expected to give
                // NthSpecialDayInMonth 0 and Monday.
                var task = showEditTaskView(f =>
                {
                    get<TextBox>(f, "textBoxTitle").Text = "Zählerstand melden";
                    get<RadioButton>(f, "radioButtonMonthly").Checked = true;
                    get<RadioButton>(f, "radioButtonEveryNthSpecialDayInMonth").Checked = true;
                    get<ComboBox>(f, "comboBoxPosition").SelectedIndex = 0;
                    get<ComboBox>(f, "comboBoxValue").SelectedIndex = 2;
                });

                Assert.Equal(Recurrence.RecurrenceTypes.RecurrenceMonthly2, task.RecurrenceData.RecurrenceType);
                Assert.Equal(Recurrence.SpecialRecurrenceDays.Monday, task.RecurrenceData.SpecialRecurrenceDay);
                Assert.Equal(0, task.RecurrenceData.NthSpecialDayInMonth);
                // As the monthly view's hint says, due and begin move to the next date of the rule:
                // the first Monday of this month, or of the next one when that has passed.
                DateTime firstMonday(DateTime month) =>
                    Enumerable.Range(0, 7).Select(i => new DateTime(month.Year, month.Month, 1).AddDays(i)).First(d => d.DayOfWeek == DayOfWeek.Monday);
                // If the first Monday of this month is today or later it is used, otherwise next
                // month's; for example, on the 10th with the first Monday on the 3rd, the expected
                // due date falls in next month.
                var expected = firstMonday(today) >= today ? firstMonday(today) : firstMonday(today.AddMonths(1));
                Assert.Equal(expected.AddHours(18), task.DueDate);
                // OneDayBefore puts the begin the day before that Monday at 7:30.
                Assert.Equal(expected.AddDays(-1).Add(new TimeSpan(7, 30, 0)), task.BeginDate);
            }
        }

        /// <summary>
        /// The recurrence views store what they show: a new monthly rule keeps the day its field
        /// shows, and an interval outside the spinners' 1..999 (e.g. 0 in a data file) becomes 1.
        /// </summary>
        [Fact]
        public void RecurrenceViewsStoreWhatTheyShow()
        {
            var monthly = new RecurrenceMonthlyView();
            // A new monthly view's data holds the same day as its field shows.
            Assert.Equal(monthly.RecurrenceData.DayInMonth, (int)get<NumericUpDown>(monthly, "numericUpDownDayInMonth").Value);
            monthly.RecurrenceData = new Recurrence { RecurrenceType = Recurrence.RecurrenceTypes.RecurrenceMonthly1, RecurrenceInterval = 0, DayInMonth = 15 };
            Assert.Equal((1, 1m), (monthly.RecurrenceData.RecurrenceInterval, get<NumericUpDown>(monthly, "numericUpDownInterval").Value));

            var daily = new RecurrenceDailyDetailsView
            {
                RecurrenceData = new Recurrence { RecurrenceType = Recurrence.RecurrenceTypes.RecurrenceWorkDay, RecurrenceInterval = 0 }
            };
            // Interval 0 becomes 1 both in the stored data and in the work day spinner.
            Assert.Equal((1, 1m), (daily.RecurrenceData.RecurrenceInterval, get<NumericUpDown>(daily, "numericUpDownWorkDayFrequency").Value));
            // The radio buttons still set the type afterwards.
            get<RadioButton>(daily, "radioButtonEveryDay").Checked = true;
            Assert.Equal(Recurrence.RecurrenceTypes.RecurrenceDaily, daily.RecurrenceData.RecurrenceType);
        }

        [Fact]
        public void ReminderTaskGetsAnEnabledAlertAtItsMoment()
        {
            using (new TempDataFolder())
            {
                TasksController.LoadTasks();
                // before and after bracket the first dialog, so a reminder two hours ahead must
                // lie between before + 2 h and after + 2 h; the assert expects unit index 1 to
                // mean hours.
                var before = DateTime.Now;
                run(() => callMainController("CreateNewAlarm"), fill("CreateErinnerungView", f =>
                {
                    get<TextBox>(f, "textBoxTitle").Text = "Anrufen";
                    get<NumericUpDown>(f, "numericUpDownValue").Value = 2;
                    get<ComboBox>(f, "comboBoxUnit").SelectedIndex = 1;
                }));
                var after = DateTime.Now;
                run(() => callMainController("CreateNewAlarm"), fill("CreateErinnerungView", f =>
                {
                    get<TextBox>(f, "textBoxTitle").Text = "Paket abholen";
                    get<RadioButton>(f, "radioButtonAt").Checked = true;
                    get<DateTimePicker>(f, "dateTimePickerDate").Value = today.AddDays(3);
                    get<ExtendedTimePicker>(f, "extendedTimePickerTime").Value = new TimeSpan(14, 20, 0);
                }));

                TasksController.LoadTasks();
                // Tasks are saved in the order they were created.
                Assert.Equal(new[] { "Anrufen", "Paket abholen" }, TasksController.Tasks.Select(t => t.Title));
                var inTwoHours = TasksController.Tasks[0];
                Assert.InRange(inTwoHours.AlertDate, before.AddHours(2), after.AddHours(2));
                Assert.Equal(today.AddDays(3).Add(new TimeSpan(14, 20, 0)), TasksController.Tasks[1].AlertDate);
                foreach (var task in TasksController.Tasks)
                {
                    // A reminder task gets its begin, due and alert moments all set to the same
                    // time.
                    Assert.True(task.AlertEnabled);
                    Assert.Equal(task.AlertDate, task.BeginDate);
                    Assert.Equal(task.AlertDate, task.DueDate);
                }
            }
        }

        [Fact]
        public void SimpleTaskGetsTheDefaultDates()
        {
            using (var folder = new TempDataFolder())
            {
                TasksController.LoadTasks();
                setDefaults(DefaultBeginDate.Today, DefaultDueDate.Tomorrow);
                bool added = false;
                // AddSimpleTask returns whether a task was added; with Today and Tomorrow as
                // defaults the task starts today at 7:30 and is due tomorrow at 18:00.
                run(() => added = DialogsController.AddSimpleTask(),
                    fill("SimpleTaskView", f => get<TextBox>(f, "textBoxTitle").Text = "Blumen gießen"));

                Assert.True(added);
                TasksController.LoadTasks();
                var task = Assert.Single(TasksController.Tasks);
                Assert.Equal("Blumen gießen", task.Title);
                Assert.Equal(today.Add(new TimeSpan(7, 30, 0)), task.BeginDate);
                Assert.Equal(today.AddDays(1).AddHours(18), task.DueDate);
            }
        }

        [Fact]
        public void EmptyTitleIsRefused()
        {
            using (var folder = new TempDataFolder())
            {
                TasksController.LoadTasks();
                setDefaults(DefaultBeginDate.Today, DefaultDueDate.Today);
                // Both dialogs, given a title of only spaces, must show a message box captioned
                // Titel fehlt; the dialog stays open after it and is then cancelled.
                foreach (var dialog in new[] { ("CreateNewTask", "EditTaskView"), ("CreateNewAlarm", "CreateErinnerungView") })
                {
                    string message = null;
                    run(() => callMainController(dialog.Item1),
                        fill(dialog.Item2, f => get<TextBox>(f, "textBoxTitle").Text = "  "),
                        () =>
                        {
                            var messageBox = find("MessageBoxForm");
                            if (messageBox == null) return false;
                            message = messageBox.Text;
                            messageBox.Close();
                            return true;
                        },
                        // The dialog is still open after the message; it is then cancelled.
                        fill(dialog.Item2, f => { }, "buttonCancel"));
                    // The dialog name is part of the tuple so a failure shows which dialog it was.
                    Assert.Equal((dialog.Item2, "Titel fehlt"), (dialog.Item2, message));
                }

                // Starts true so that false can only come from the call; an empty title adds no
                // task and writes no tasks.xml.
                bool added = true;
                run(() => added = DialogsController.AddSimpleTask(), fill("SimpleTaskView", f => { }));
                Assert.False(added);
                Assert.Empty(TasksController.Tasks);
                Assert.False(File.Exists(Path.Combine(folder.Path, "tasks.xml")));
            }
        }
    }
}
