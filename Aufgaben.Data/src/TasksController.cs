/*
 * Keeps the program's task list, the deleted-task trash and a filtered list in static fields,
 * loads them from XML files in the data path and writes them back after changes. LoadTasks and
 * LoadTrash must run before the other members, since most of them use Tasks or TasksTrash
 * directly; only AddNewTask creates Tasks when it is null. Finishing a recurring task adds the
 * next occurrence as a new task before the old one is marked done. The remaining members build
 * grid cells for priority and alarm state.
 */
using Aufgaben.Images;
using Aufgaben.Tools;
using Calravex.Utils.Logging;
using Calravex.Utils.Gui.WinForms;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Aufgaben.Data
{
	public static class TasksController
	{
		/// <summary>
		/// Only reset to an empty list in LoadTasks here.
		/// </summary>
		public static List<Task> FilteredTasks;
		public static List<Task> Tasks;
		public static List<Task> TasksTrash;

		/// <summary>
		/// With setTaskId false the caller's TaskID is kept, so duplicates are possible;
		/// CheckForDuplicateTaskIds detects them.
		/// </summary>
		public static void AddNewTask(Task task, bool setTaskId = true)
		{
			if (Tasks == null)
			{
				Tasks = new List<Task>();
			}

			if (setTaskId)
			{
				task.TaskID = Settings.Instance.GetNewTaskId();
			}

			Tasks.Add(task);
		}

		public static void CheckForDuplicateTaskIds()
		{
			var taskIdGroups = Tasks.GroupBy(t => t.TaskID).ToList();
			if (taskIdGroups.Any(tg => tg.Count() > 1))
			{
				// IDs 1, 2, 2, 5, 5 give a message that ends with "2, 5".
				throw new InvalidConstraintException("Doppelte Task-IDs gefunden! " + string.Join(", ", taskIdGroups.Where(tg => tg.Count() > 1).Select(tg => tg.Key)));
			}
		}

		public static DataGridViewImageCell createAlarmIndicatorCell(Task task, int newWith = 0)
		{
			DataGridViewImageCell alarmCell = new DataGridViewImageCell();
			UpdateAlarmIndicatorCell(alarmCell, task, newWith);
			return alarmCell;
		}

		/// <summary>
		/// Removes done tasks finished before today minus days: days = 30 on the 31st removes tasks
		/// finished before the 1st. Tasks with FinishedAtDate at MinValue fall under the cutoff as
		/// soon as they are marked Done.
		/// </summary>
		public static void DeleteOldDoneTasks(int days, bool autoClean = false)
		{
			int deleteCount = Tasks.Count(t => t.Done && t.FinishedAtDate < DateTime.Today.AddDays(-days));

			if (Settings.Instance.DeleteToTrash)
			{
				TasksTrash.AddRange(Tasks.Where(t => t.Done && (t.FinishedAtDate < DateTime.Today.AddDays(-days))));
				SaveTrash();
			}

			Tasks.RemoveAll(t => t.Done && (t.FinishedAtDate < DateTime.Today.AddDays(-days)));
			// SaveTasks returns the new file size minus the old one, so the negation is the number
			// of bytes saved; a failed save returns 0.
			long shrinkedBytes = -SaveTasks();
			if (!autoClean)
			{
				// The 0,000 format shows at least four digits with a group separator.
				string message = $"Die Datenbank wurde bereinigt. Es wurden {deleteCount} Aufgaben gelöscht. Die Datenbank wurde um {shrinkedBytes:0,000} Bytes verkleinert.";
				if (deleteCount == 0)
				{
					message = $"Es wurden keine Aufgaben gefunden, die gelöscht werden können.";
				}
				else if (deleteCount == 1)
				{
					message = $"Die Datenbank wurde bereinigt. Es wurde 1 Aufgabe gelöscht.";
				}
			    MessageBox.Show(string.Format(message), "Datenbereinigung", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
		}

		/// <summary>
		/// Neither list is saved here; callers call SaveTasks (and SaveTrash) themselves.
		/// </summary>
		public static void DeleteTask(int selectedTaskId)
		{
			if (Settings.Instance.DeleteToTrash)
			{
				var taskstoDelete = Tasks.Where(t => t.TaskID == selectedTaskId);
				// AddRange reads the matches before RemoveAll runs, so they reach the trash before
				// they leave Tasks.
				TasksTrash.AddRange(taskstoDelete);
			}

			Tasks.RemoveAll(t => t.TaskID == selectedTaskId);
		}

		/// <summary>
		/// The task itself moves on to its next occurrence; only the split-off past occurrence goes
		/// to the trash.
		/// </summary>
		public static void DeleteTaskFromSequence(Task task)
		{
			var buffer = task.DeleteActiveTaskFromSequence();

            if(Settings.Instance.DeleteToTrash)
            {
                TasksTrash.Add(buffer);
                SaveTrash();
            }
			
			SaveTasks();
		}

		public static void FinishTask(Task task, bool deleteDoneTask)
		{
			// Must come before SetFinished: the next occurrence is copied while the task is still
			// open and still has its alert, and GetNextTaskFromRecurrence also clears
			// RecurrenceData on the finished task.
			if (task.RecurrenceData != null)
			{
				GetNextTaskFromRecurrence(task);
			}
			task.SetFinished();

			if (deleteDoneTask || task.DeleteFinishedTasks)
			{
				DeleteTask(task.TaskID);
			}

			SaveTasks();
		}

		/// <summary>
		/// Done tasks are included; tasks without a due date (DateTime.MaxValue) are not.
		/// </summary>
		public static List<Task> getAllActiveTasks(DateTime? now = null)
		{
			var beginDate = now ?? DateTime.Now;
			return Tasks.FindAll(t => (t.BeginDate <= beginDate) && (t.DueDate.Date != DateTime.MaxValue.Date));
		}

		public static IEnumerable<Task> GetDueTasks(bool includeTasksWithAlert = true)
		{
			if (includeTasksWithAlert)
			{
				return Tasks.Where(t => t.TaskIsDue);
			}
			else
			{
				// Without alerts here means leaving out tasks whose alert is enabled and not
				// snoozed; a snoozed task stays in. The query is lazy and reads the tasks at
				// enumeration time.
				return Tasks.Where(t => t.TaskIsDue && (!t.AlertEnabled || (t.HasAlert && t.Alert.AlertIsSnoozed)));
			}
		}

		public static int GetExeededTasks()
		{
			return Tasks.Count(t => t.AlertDateExceeded);
		}

		/// <summary>
		/// Adds the next occurrence of a recurring task as a new task with a new ID, shifted dates,
		/// a fresh alert and unchecked steps, and returns it. The source task loses its recurrence,
		/// so only the new task repeats.
		/// </summary>
		public static Task GetNextTaskFromRecurrence(Task task)
		{
			var next = task.RecurrenceData.CalculateNext(task.DueDate);
			// DueDate on the 10th with next on the 17th gives deltaDays 7.
			int deltaDays = (int)next.Subtract(task.DueDate.Date).TotalDays;

			if (task.HasAlert)
			{
				// If the shifted alert would already be in the past, the next date is counted on
				// past today instead.
				if (task.Alert.AlertTime.AddDays(deltaDays) < DateTime.Now)
				{
					next = Recurrence.CalculateNext(task.DueDate, task.RecurrenceData);
					deltaDays = (int)next.Subtract(task.DueDate.Date).TotalDays;
				}
			}
			else
			{
				// Without an alert, a next date of today is skipped as well.
				if (next.Date.Equals(DateTime.Today))
				{
					next = Recurrence.CalculateNext(task.DueDate, task.RecurrenceData);
					deltaDays = (int)next.Subtract(task.DueDate.Date).TotalDays;
				}
			}

			Task result = task.Copy();
			result.DueDate = next;
			result.BeginDate = result.BeginDate.AddDays(deltaDays);
			if (task.HasAlert)
			{
				result.CreateNewAlert();
				// A new enabled, unsnoozed alert replaces the cloned one; an AlertTime of the 10th
				// at 09:00 becomes the 17th at 09:00 for deltaDays 7.
				result.Alert.AlertTime = task.Alert.AlertTime.AddDays(deltaDays);
			}
			task.RecurrenceData = null;
			result.ResetTaskStepStatus();
			AddNewTask(result);

			return result;
		}

		public static IEnumerable<Task> GetOverdueTasks(bool includeTasksWithAlert = true)
		{
			if (includeTasksWithAlert)
			{
				// Compared with the current time, so a due date of today at 00:00 is already
				// overdue during today.
				return Tasks.Where(t => (!t.Done && (t.DueDate < System.DateTime.Now)));
			}
			else
			{
				return Tasks.Where(t => (!t.Done && (t.DueDate < System.DateTime.Now)) && (!t.AlertEnabled || (t.HasAlert && t.Alert.AlertIsSnoozed)));
			}
		}

		public static Task GetTaskByTaskId(int taskId)
		{
			// First match, or null if no task has that ID.
			return Tasks.Find(t => (t.TaskID == taskId));
		}

		/// <summary>
		/// A missing file gives an empty list; an InvalidOperationException from deserialization is
		/// logged, shown to the user and also replaced by an empty list, which the next SaveTasks
		/// would write over the broken file.
		/// </summary>
		public static void LoadTasks()
		{
			try
			{
				Tasks = File.Exists(GetTasksFileName()) ? XmlStorage.DeserializeFromXMLFile<List<Task>>(GetTasksFileName()) : new List<Task>();
			}
			catch (InvalidOperationException ex)
			{
				Logger.Instance.Exception(Logger.LogLevel.Fatal, "Fehler beim Laden der Tasks", ex);

				MessageBoxFactory.Error("Fehler beim Laden der Aufgaben-Liste: " + ex.Message + ".\nOffenbar ist die Speicher-Datei der Aufgaben defekt. Bitte versuchen Sie, die Aufgaben über die Einstellungen wiederherzustellen.", "Fehler");
				Tasks = new List<Task>();
			}
			FilteredTasks = new List<Task>();
		}

		/// <summary>
		/// Same as LoadTasks for the trash file, but a broken file is only logged and not shown to
		/// the user.
		/// </summary>
		public static void LoadTrash()
		{
			if (File.Exists(Path.Combine(Settings.GetDataPath(), "TasksTrash.xml")))
			{
				try
				{
					TasksTrash = XmlStorage.DeserializeFromXMLFile<List<Task>>(Path.Combine(Settings.GetDataPath(), "TasksTrash.xml"));
				}
				catch (InvalidOperationException ex)
				{
					Logger.Instance.Exception(Logger.LogLevel.Fatal, "Fehler beim Laden der Papierkorb-Datei", ex);
					TasksTrash = new List<Task>();
				}
			}
			else
			{
				TasksTrash = new List<Task>();
			}
		}

		/// <summary>
		/// Valid priorities are 0 (low) to 3 (very high); any other value throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public static DataGridViewTextBoxCell PrioToGridCell(int prio)
		{
			var result = new DataGridViewTextBoxCell();
			switch (prio)
			{
				case 0:
					result.Value = "▼";
					result.ToolTipText = "Priorität niedrig";
					break;
				case 1:
					result.Value = "●";
					result.ToolTipText = "Priorität normal";
					break;
				case 2:
					result.Value = "!";
					result.ToolTipText = "Priorität hoch";
					break;
				case 3:
					result.Value = "!!";
					result.ToolTipText = "Priorität sehr hoch";
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(prio), prio, "Falscher Wert für die Priorität");
			}

			return result;
		}

		/// <summary>
		/// Returns how much the file grew, negative when it shrank; for a new file that is its
		/// whole size.
		/// </summary>
		public static long SaveTasks()
		{
			Logger.Instance.Debug("Begin SaveTasks");
			try
			{
                long fileSizeBefore = 0;
                if (File.Exists(GetTasksFileName()))
                {
                    var fi = new FileInfo(GetTasksFileName());
                    fileSizeBefore = fi.Length;
                }
                XmlStorage.SerializeToXMLFile(Tasks, GetTasksFileName(), Encoding.UTF8, true);
                Logger.Instance.Debug("End SaveTasks");
                return new FileInfo(GetTasksFileName()).Length - fileSizeBefore;
            }
			catch (IOException ex)
			{
				Logger.Instance.Exception(Logger.LogLevel.Fatal, "Fehler bei SaveTasks", ex);
				// Retry calls SaveTasks again, and it keeps asking until a save succeeds or the
				// user cancels; cancel falls through to return 0.
				if (MessageBox.Show("Die Aufgaben konnten nicht gespeichert werden. Bitte überprüfen Sie, ob der Datenträger, auf dem die Aufgaben-Daten gespeichert sind, verfügbar ist.\n\nAufgetretener Fehler: \n" + ex.Message, "Warnung", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation) == DialogResult.Retry)
				{
					return SaveTasks();
				}
			}

            return 0;
        }

		/// <summary>
		/// Unlike SaveTasks, IO errors are not caught here and reach the caller.
		/// </summary>
		public static void SaveTrash()
		{
			Logger.Instance.Debug("Begin SaveTrash");
			string fileName = Path.Combine(Settings.GetDataPath(), "TasksTrash.xml");
			XmlStorage.SerializeToXMLFile(TasksTrash, fileName, Encoding.UTF8, true);
            Logger.Instance.Debug("End SaveTrash");
        }

		public static void UpdateAlarmIndicatorCell(DataGridViewImageCell cell, Task task, int newWidth = 0)
		{
			string info = string.Empty;
			// Reset first so a reused cell loses an icon that no longer applies.
			cell.Value = Aufgaben.Images.ImageProvider.GetImage(Images.Images.Empty);
			// Recurrence together with an enabled or snoozed alert gets the combined icon and both
			// tooltip texts; otherwise one of the two, or none.
			if (task.RecurrenceData != null && task.HasEnabledAlertOrSnoozedAlert)
			{
				info = task.GetRecurrenceInfoForTooltip() + ", " + task.GetAlarmInfoForTooltip();
				cell.Value = Aufgaben.Images.ImageProvider.GetImage(Images.Images.BellRepeat, newWidth);
			}
			else if (task.HasEnabledAlertOrSnoozedAlert)
			{
				cell.Value = Aufgaben.Images.ImageProvider.GetImage(Images.Images.Bell, newWidth);
				info = task.GetAlarmInfoForTooltip();
			}
			else if (task.RecurrenceData != null)
			{
				cell.Value = Aufgaben.Images.ImageProvider.GetImage(Images.Images.Repeat, newWidth);
				info = task.GetRecurrenceInfoForTooltip();
			}

			// Also set when empty, so a reused cell loses a tooltip that no longer applies.
			cell.ToolTipText = info;
		}

		private static string GetTasksFileName()
		{
			return Path.Combine(Settings.GetDataPath(), "tasks.xml");
		}
	}
}
