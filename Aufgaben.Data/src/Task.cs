/*
 * Holds one task with its dates, alert, recurrence, links, sub-tasks and checklist steps, and
 * derives from them the due, overdue and alert states that lists and tooltips show. Assign copies
 * a whole task (Copy builds on it), and the date-moving methods shift BeginDate and the alert by
 * the same number of days as DueDate so their distances stay the same. A handler on TaskSteps
 * raises AllTaskStepsChecked whenever the list changes while every step is done, except while
 * Assign is refilling the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using Aufgaben.Tools;

namespace Aufgaben.Data
{
    public class Task
    {
        public String AlarmSound { get; set; }
        public AlertData Alert { get; set; }

        /// <summary>
        /// DateTime.MinValue when there is no alert object.
        /// </summary>
        public System.DateTime AlertDate
        {
            get { return Alert?.AlertTime ?? DateTime.MinValue; }
        }

        /// <summary>
        /// Ermittelt, ob der Alert-Zeitpunkt überschritten wurde. Alert, SnoozedAlert und die Zeiteinstellungen des Alerts werden dabei berücksichtigt.
        /// </summary>
        /// <returns>true: wenn AlertTime oder ggf. SnoozedAlert überschritten wurden.</returns>
        public bool AlertDateExceeded
        {
            get
            {
                // A finished task never counts as exceeded, whatever its alert says.
                if (Done) return false;
                if (Alert == null) return false;

                if (this.AlertEnabled && (this.Alert.AlertTime.CutSeconds() < DateTime.Now))
                {
                    return true;
                }

                // The snoozed time is checked even when the alert itself is disabled, so a snoozed
                // alert still fires.
                if (this.Alert.AlertIsSnoozed && (this.Alert.SnoozedAlert.CutSeconds() < DateTime.Now))
                {
                    return true;
                }

                return false;
            }
        }

        public bool AlertEnabled
        {
            get => HasAlert && Alert.AlertEnabled;
            // Ignored while HasAlert is false, i.e. when there is no alert or its AlertTime is
            // still DateTime.MinValue.
            set
            {
            	if(HasAlert)
				{
            	    Alert.AlertEnabled = value;
				}
            }
        }

        public string AlertTimeForDisplay
        {
            get
            {
                // A snoozed alert shows its snooze time instead of AlertTime; no alert gives an
                // empty string.
                return Alert != null ? !Alert.AlertIsSnoozed ? AlertDate.RelativeDateTextEx(Settings.Instance.DateDisplayKind)
                                                            : Alert.SnoozedAlert.RelativeDateTextEx(Settings.Instance.DateDisplayKind)
                                                                : string.Empty;
            }
        }

		/// <summary>
		/// False for an empty step list, so a task without steps never raises AllTaskStepsChecked.
		/// </summary>
		public bool AllTaskStepsAreChecked => TaskSteps.Any() && CountOpenTaskSteps() == 0;
        public DateTime BeginDate { get; set; }
        public string Cathegory { get; set; }

        /// <summary>
        /// Days truncates: Begin on the 1st at 18:00 and Due on the 3rd at 09:00 give 1 day 15
        /// hours, so 1. A DueDate on DateTime.MaxValue's day gives 0.
        /// </summary>
        public int DaysBetweenBeginAndDueDate { get { return DueDateIsMaxDate() ? 0 : DueDate.Subtract(BeginDate).Days; } }
        public bool DeleteFinishedTasks { get; set; }
        public string Details { get; set; }
        public bool Done { get; set; }
        public DateTime DueDate { get; set; }
        public string DueDateForDisplay { get { return DueDate.RelativeDateTextEx(Settings.Instance.DateDisplayKind); } }
        public DateTime FinishedAtDate { get; set; }
        public bool FinishTaskOnLinkClick { get; set; }
        public bool HasAlert { get => Alert != null && (Alert.AlertTime != DateTime.MinValue.Date); }
        /// <summary>
        /// True for an enabled alert or a snoozed one; false whenever AlertTime is unset.
        /// </summary>
        public bool HasEnabledAlertOrSnoozedAlert { get { return HasAlert && (AlertEnabled || Alert.AlertIsSnoozed); } }
        public bool IsAssigning { get; set; }

        public List<Link> Links { get; set; }

        public int Prio { get; set; }
        public Recurrence RecurrenceData { get; set; }
        public List<Task> SubTasks { get; set; }

        public bool SyncronizeDates { get; set; }
        public int TaskID { get; set; }
        /// <summary>
        /// Both bounds are exclusive and compared with the current time of day, so a DueDate of
        /// today at 00:00 no longer counts as due once the day has begun.
        /// </summary>
        public bool TaskIsDue { get { return (!Done && (BeginDate < System.DateTime.Now) && (DueDate > System.DateTime.Now)); } }
        public string Title { get; set; }

        public event EventHandler AllTaskStepsChecked;

        public BindingList<TaskStep> TaskSteps { get; set; } = new BindingList<TaskStep>();

        private readonly Random rnd = new Random();

        /// <summary>
        /// With testData false only the step handler is registered and SubTasks and Links stay
        /// null; with true a random task is built for test lists.
        /// </summary>
        public Task(bool testData)
        {
            TaskSteps.ListChanged += TaskStepsOnListChanged;

            if (testData)
            {
                SubTasks = new List<Task>();
                Links = new List<Link>();
                Title = "generierte Testaufgabe";
                Cathegory = "Testdaten";
                Details = "Testdaten" + Environment.NewLine + "Diese Testdaten wurden" + Environment.NewLine + "automatisch erzeugt.";
                // Next(1, 7) yields 1 to 6, so about one task in six gets no due date
                // (DateTime.MaxValue).
                int r = rnd.Next(1, 7);

                if (r == 6)
                {
                    DueDate = DateTime.MaxValue;
                }
                else
                {
                    DueDate = DateTime.Today.AddDays(rnd.Next(0, 30));
                }

                r = rnd.Next(0, 5);

                if (r == 0)
                {
                    BeginDate = DueDate;
                }
                else
                {
                    // r is 1 to 4 here: a DueDate on the 20th with r = 3 begins on the 17th.
                    BeginDate = DueDate.AddDays(-r);
                }
            }
        }

        public Task()
        {
            TaskSteps.ListChanged += TaskStepsOnListChanged;

            SubTasks = new List<Task>();
            Links = new List<Link>();
            Prio = 1;
            BeginDate = DateTime.Today;
            DueDate = DateTime.Today;
            Title = string.Empty;
            Details = string.Empty;
            Cathegory = string.Empty;
            FinishedAtDate = DateTime.MinValue;
            TaskID = -1;
            SyncronizeDates = Settings.Instance.SynchronizeDates;
        }

        /// <summary>
        /// Does nothing for null. TaskID is copied too, so the copy and its source share an ID
        /// until a caller assigns a new one.
        /// </summary>
        public void Assign(Task task)
        {
            if (task != null)
            {
                // Set so that clearing and refilling TaskSteps below does not raise
                // AllTaskStepsChecked halfway through.
                IsAssigning = true;

                TaskID = task.TaskID;
                Title = task.Title;
                Details = task.Details;
                Prio = task.Prio;
                Cathegory = task.Cathegory;
                BeginDate = task.BeginDate;
                DueDate = task.DueDate;

                Alert = task.Alert?.Clone();

                Done = task.Done;
                FinishedAtDate = task.FinishedAtDate;
                AlarmSound = task.AlarmSound;
                SyncronizeDates = task.SyncronizeDates;
                DeleteFinishedTasks = task.DeleteFinishedTasks;
                FinishTaskOnLinkClick = task.FinishTaskOnLinkClick;
                // A new list, but it holds the same sub-task objects as the source.
                SubTasks = task.SubTasks.FindAll(t => t != null);
                Links.Clear();
                CopyLinks(task.Links);
                TaskSteps.Clear();
                CopyTaskSteps(task.TaskSteps);

                if (task.RecurrenceData != null)
                {
                    RecurrenceData = task.RecurrenceData.Copy();
                }
                else
                {
                    RecurrenceData = null;
                }

                IsAssigning = false;
            }
        }

        public bool BeginDateIsMaxDate()
        {
            return this.BeginDate.Date == DateTime.MaxValue.Date;
        }

        /// <summary>
        /// Deep enough that alert, links, steps and recurrence can be changed without touching the
        /// source; sub-tasks stay shared.
        /// </summary>
        public Task Copy()
        {
            Task result = new Task();
            result.Assign(this);
            return result;
        }

        public int CountOpenSubTasks()
        {
            // Open means not Done.
            if (SubTasks.Count > 0)
            {
                return SubTasks.Count(subTask => !subTask.Done);
            }
            return 0;
        }

        public int CountOpenTaskSteps()
        {
            return TaskSteps.Count(ts => !ts.IsDone);
        }

        public void CreateNewAlert()
        {
            // Set on the AlertData itself: the AlertEnabled setter drops the value while AlertTime is unset.
            Alert = new AlertData { AlertEnabled = true };
        }

        /// <summary>
        /// Splits off the current occurrence of a recurring task: the returned copy gets a new ID
        /// and no recurrence, and this task moves on to the next date. Requires RecurrenceData to
        /// be set.
        /// </summary>
        public Task DeleteActiveTaskFromSequence()
        {
            Task buffer = Copy();

            buffer.TaskID = Settings.Instance.GetNewTaskId();
            buffer.RecurrenceData = null;
            var next = RecurrenceData.CalculateNext(this.DueDate);
            // Due on the 10th with the next date on the 17th gives deltaDays 7, and BeginDate and
            // AlertTime move by the same 7 days.
            int deltaDays = (int)next.Date.Subtract(this.DueDate.Date).TotalDays;
            DueDate = next;
            BeginDate = BeginDate.AddDays(deltaDays);

            if (HasAlert)
            {
                Alert.AlertTime = Alert.AlertTime.AddDays(deltaDays);
                // The moved alert starts unsnoozed and enabled; the setter works here because
                // HasAlert is true.
                Alert.AlertIsSnoozed = false;
                AlertEnabled = true;
            }

            return buffer;
        }

        public void DeleteAlert()
        {
            Alert = null;
        }

        public bool DueDateIsMaxDate()
        {
            return this.DueDate.Date == DateTime.MaxValue.Date;
        }

        /// <summary>
        /// Compares Title, DueDate, BeginDate, alert and Details only; TaskID, Done, steps and
        /// links do not take part.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is Task task)
            {
                if (task.Title.Equals(Title))
                {
                    if (task.DueDate.Equals(DueDate))
                    {
                        if (task.BeginDate.Equals(BeginDate))
                        {
                            if (alertEquals(task.Alert))
                            {
                                if (task.Details.Equals(Details))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                return false;
            }
            return false;
        }

        public string GetAlarmInfoForTooltip()
        {
            // A snoozed alert takes precedence, and its text marks it as postponed.
            if (HasAlert && Alert.AlertIsSnoozed)
            {
                return string.Format("Erinnerung: {0} um {1:00}:{2:00} Uhr (verschoben)", Alert.SnoozedAlert.Date.ToShortDateString(), Alert.SnoozedAlert.TimeOfDay.Hours, Alert.SnoozedAlert.Minute);
            }
            if (HasAlert)
            {
                return string.Format("Erinnerung: {0} um {1:00}:{2:00} Uhr", Alert.AlertTime.Date.ToShortDateString(), Alert.AlertTime.TimeOfDay.Hours, Alert.AlertTime.Minute);
            }
            return string.Empty;
        }

        public string GetRecurrenceInfoForTooltip()
        {
            // With no recurrence the result is just the prefix.
            return "Wiederholung: " + RecurrenceData?.ToString();
        }

        public bool HasOpenSubTasks()
        {
            return CountOpenSubTasks() != 0;
        }

        public bool HasOpenTaskSteps()
        {
            return CountOpenTaskSteps() != 0;
        }

        /// <summary>
        /// Shifts DueDate by days, counted from today when the task is overdue, and moves BeginDate
        /// and an enabled alert by the same total shift. Tasks with no due date are left unchanged.
        /// </summary>
        public void MoveDueDate(int days)
        {
            if (DueDateIsMaxDate())
            {
                return;
            }

            DateTime oldDate = DueDate;
            //if task is overdue set duedate to today
            if (DueDate < DateTime.Today)
            {
                DueDate = DateTime.Today;
            }
            DueDate = DueDate.AddDays(days);
            // Example: today is the 10th, DueDate was the 7th, days = 2: DueDate becomes the 12th,
            // diff is 5 days, so BeginDate and AlertTime move 5 days as well.
            TimeSpan diff = DueDate.Subtract(oldDate);

            if (!BeginDateIsMaxDate())
            {
                BeginDate = BeginDate.AddDays(diff.Days);
            }

            if (HasAlert && Alert.AlertIsSnoozed)
            {
                // A snoozed alert is turned back into a plain enabled one so that the check below
                // moves its AlertTime.
                Alert.AlertIsSnoozed = false;
                Alert.AlertEnabled = true;
            }

            if (AlertEnabled)
            {
                Alert.AlertTime = Alert.AlertTime.AddDays(diff.Days);
            }
        }

        public void ResetTaskStepStatus()
        {
            foreach (var taskStep in TaskSteps)
            {
                taskStep.IsDone = false;
            }
        }

        public void SetDone()
        {
            Done = true;
        }

        /// <summary>
        /// Both directions drop the alert. Marking unfinished resets FinishedAtDate to MinValue,
        /// which DeleteOldDoneTasks in TasksController compares against.
        /// </summary>
        public void SetFinished(bool setUnfinished = false)
        {
            if (!setUnfinished)
            {
                Done = true;
                FinishedAtDate = DateTime.Now;
                Alert = null;
            }
            else
            {
                Done = false;
                FinishedAtDate = DateTime.MinValue;
                Alert = null;
            }
        }

        public TimeSpan SpanBetweenBeginAndDue()
        {
            // Negative if BeginDate lies after DueDate.
            return (DueDate.Subtract(BeginDate));
        }

        public override string ToString()
        {
            string result = string.Format("Title={0}; Begin:{1}; Due:{2}; isFinished:{3}; Alert Enabled:{4}",
                                          Title,
                                          BeginDate.ToShortDateString(),
                                          DueDate.ToShortDateString(),
                                          Done,
                                          AlertEnabled);

            if (HasAlert)
            {
                result += string.Format("; Alert:{0}", Alert.AlertTime);
            }

            if (Alert != null && Alert.AlertIsSnoozed)
            {
                result += string.Format("; SnoozedAlert:{0}", Alert.SnoozedAlert);
            }
            return result;
        }

        /// <summary>
        /// Two missing alerts count as equal; one missing alert counts as unequal; otherwise
        /// AlertData.Equals decides.
        /// </summary>
        private bool alertEquals(AlertData alertData)
        {
            if (alertData == null && Alert == null)
            {
                return true;
            }

            if (alertData == null || Alert == null)
            {
                return false;
            }

            return alertData.Equals(Alert);
        }

        private void CopyLinks(List<Link> taskLinks)
        {
            foreach (Link link in taskLinks)
            {
                Links.Add(link.Copy());
            }
        }

        private void CopyTaskSteps(IEnumerable<TaskStep> taskSteps)
        {
            foreach (var taskStep in taskSteps)
            {
                TaskSteps.Add(taskStep.Copy());
            }
        }

        /// <summary>
        /// Runs on every list change, so each further change while all steps stay checked raises
        /// the event again.
        /// </summary>
        private void TaskStepsOnListChanged(
            object sender, ListChangedEventArgs e)
        {
            if (AllTaskStepsAreChecked && !IsAssigning)
            {
                AllTaskStepsChecked?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
