/*
 * Fills the task store with sample data for manual testing: recurring tasks, bulk tasks, tasks
 * with alerts, tasks with many steps, links and long details, and a set of everyday examples.
 * Public entry points build tasks through private helpers. They then either pass them to
 * TasksController.AddNewTask or append them directly to TasksController.Tasks, taking IDs from
 * Settings.Instance.GetNewTaskId in that case. Most entry points finish with
 * TasksController.SaveTasks.
 */
using Aufgaben.Data;
using System;
using System.Linq;
using System.Text;

namespace Aufgaben
{
	public static class TestDataFactory
	{
		/// <summary>
		/// Adds six recurring tasks: daily with intervals 1 and 3, work-day with interval 2, weekly
		/// with intervals 1 and 2 on today's weekday, and weekly on Monday, Wednesday and Friday.
		/// </summary>
		public static void CreateRecurrenceTestTasks()
		{
			TasksController.AddNewTask(CreateDailyRecurrenceTask(1), true);
			TasksController.AddNewTask(CreateDailyRecurrenceTask(3), true);
			TasksController.AddNewTask(CreateWorkDailyRecurrenceTask(2), true);
			TasksController.AddNewTask(CreateWeeklyRecurrenceTask(1, DateTime.Today.DayOfWeek), true);
			TasksController.AddNewTask(CreateWeeklyRecurrenceTask(2, DateTime.Today.DayOfWeek), true);
			TasksController.AddNewTask(CreateWeeklyRecurrenceTask(1, DayOfWeek.Monday, DayOfWeek.Wednesday, DayOfWeek.Friday), true);
			TasksController.SaveTasks();
		}

		/// <summary>
		/// Appends to the list directly instead of calling AddNewTask, so each task gets its ID
		/// here; a count of zero or less adds nothing but still saves.
		/// </summary>
		public static void CreateSimpleBulkTestTasks(int numberOfTasks)
		{
			for (int i = 0; i < numberOfTasks; i++)
			{
				var task = new Task(true) { TaskID = Settings.Instance.GetNewTaskId() };
				TasksController.Tasks.Add(task);
			}
			TasksController.SaveTasks();
		}

		/// <summary>
		/// The category is registered in the settings only when it has visible characters, so the
		/// empty default leaves the category list untouched.
		/// </summary>
		public static Task CreateSimpleTestTask(string title, string category = "")
		{
			var task = new Task() { Title = title, Cathegory = category };
			TasksController.AddNewTask(task, true);
			if (!string.IsNullOrWhiteSpace(category))
			{
				Settings.Instance.AddCategory(category);
			}
			return task;
		}

		/// <summary>
		/// Prio is set after the task has already been handed to AddNewTask, by changing that same
		/// object.
		/// </summary>
		public static Task CreateSimpleTestTask(string title, string category, int prio)
		{
			var task = CreateSimpleTestTask(title, category);
			task.Prio = prio;
			return task;
		}

		/// <summary>
		/// alertInPast puts each alert one minute before or after the current time, so both overdue
		/// and upcoming alerts can be produced; every task begins and is due today.
		/// </summary>
		public static void CreateTestDataWithAlarm(int numberOfTasks, bool alertInPast)
		{
			for (int i = 0; i < numberOfTasks; i++)
			{
				var task = new Task()
				{
					TaskID = Settings.Instance.GetNewTaskId(),
					Title = "generierte Testaufgabe",
					Cathegory = "Testdaten",
					Details = "Testdaten\r\nDiese Testdaten wurden\r\nautomatisch erzeugt.",
					BeginDate = DateTime.Today,
					DueDate = DateTime.Today,
					Alert = new AlertData()
				};
				task.Alert.AlertEnabled = true;
				task.Alert.AlertTime = alertInPast ? DateTime.Now.AddMinutes(-1) : DateTime.Now.AddMinutes(1);

				TasksController.Tasks.Add(task);
			}
			TasksController.SaveTasks();
		}

		/// <summary>
		/// Sizes steps, links and details to give lists of 100, 20, 3 and 1 entries and a
		/// 1024-position details text.
		/// </summary>
		public static void GenerateTasksWithContent()
		{
			// steps
			var task1 = CreateSimpleTestTask("Test-Task mit sehr vielen Steps", "Testdaten");
			addSteps(task1, 100);

			var task2 = CreateSimpleTestTask("Test-Task mit vielen Steps, Links und Content", "Testdaten");
			addSteps(task2, 20);
			addLinks(task2, 20);
			addContent(task2, 1024);

			var task3 = CreateSimpleTestTask("Test-Task mit 3 Steps", "");
			addSteps(task3, 3);

			var task4 = CreateSimpleTestTask("Test-Task mit 3 Steps und 1 Link", "");
			addSteps(task4, 3);
			addLinks(task4, 1);
		}

		public static void GenerateTestData()
		{
			// Emptying the list first means only the seven sample tasks below are in memory when
			// SaveTasks runs.
			TasksController.Tasks.Clear();

			gelberSack();
			robertAnrufen();
			autoInDieWerkstattBringen();
			datensicherung();
			postAbheften();
			spendeAnDenEntwicklerVonAufgabenUeberweisen();
			waehlenGehen();

			TasksController.SaveTasks();
		}

		public static void GenerateTestDataForMultipleErinnerungen()
		{
			for (int i = 0; i < 5; i++)
			{
				var task = new Task
				{
					TaskID = Settings.Instance.GetNewTaskId(),
					Title = $"Erinnerung Test {i}",
					DeleteFinishedTasks = true,
					Alert = new AlertData()
				};
				task.Alert.AlertTime = DateTime.Now.AddMinutes(1);
				// Drops seconds and fractions so the alert sits on a whole minute, e.g. 14:32:47
				// plus one minute becomes 14:33:00.
				task.Alert.AlertTime = task.Alert.AlertTime.Date + new TimeSpan(0, task.Alert.AlertTime.TimeOfDay.Hours, task.Alert.AlertTime.TimeOfDay.Minutes, 0);
				task.Alert.AlertEnabled = true;

				TasksController.Tasks.Add(task);
			}
			TasksController.SaveTasks();
		}

		/// <summary>
		/// Each position adds one piece: multiples of 7 become a space, multiples of 250 that are
		/// not multiples of 7 become a line break, the rest an X. For 1024 this gives a space at 0
		/// and line breaks at 250, 500, 750 and 1000.
		/// </summary>
		private static void addContent(Task task, int length)
		{
			var builder = new StringBuilder();
			for (int i = 0; i < length; i++)
			{
				if (i % 7 == 0)
				{
					builder.Append(" ");
				}
				else if (i % 250 == 0)
				{
					builder.AppendLine("");
				}
				else
				{
					builder.Append("X");
				}
			}
			task.Details = builder.ToString();
		}

		private static void addLinks(Task task, int count)
		{
			for (int i = 0; i < count; i++)
			{
				// D3 pads the number to three digits, so 7 gives Link Nummer 007.
				task.Links.Add(new Link($"Link Nummer {i:D3}", "https://www.calravex.example"));
			}
		}

		private static void addSteps(Task task, int count)
		{
			for (int i = 0; i < count; i++)
			{
				task.TaskSteps.Add(new TaskStep($"Schritt Nummer {i:D3}"));
			}
		}

		private static void autoInDieWerkstattBringen()
		{
			var task = CreateSimpleTestTask("Auto in die Werkstatt bringen", "Auto", 3);
			// Begins tomorrow at 07:00 and is due at 08:00; the alert is set to the due time.
			task.BeginDate = DateTime.Today.AddDays(1).AddHours(7);
			task.DueDate = DateTime.Today.AddDays(1).AddHours(8);
			task.Alert = new AlertData();
			task.Alert.AlertEnabled = true;
			task.Alert.AlertTime = task.DueDate;
		}

		private static Task CreateDailyRecurrenceTask(int interval = 1)
		{
			var task = new Task();
			task.RecurrenceData = new Recurrence();
			task.RecurrenceData.CalculateNextAlertFromToday = true;
			task.RecurrenceData.RecurrenceInterval = interval;
			task.RecurrenceData.RecurrenceType = Recurrence.RecurrenceTypes.RecurrenceDaily;
			task.Title = $"Test tägliche Wiederholung Intervall = {interval}";
			return task;
		}

		private static Task CreateWeeklyRecurrenceTask(int interval, params DayOfWeek[] weekdays)
		{
			var task = new Task();
			task.RecurrenceData = new Recurrence();
			task.RecurrenceData.CalculateNextAlertFromToday = true;
			task.RecurrenceData.RecurrenceInterval = interval;
			task.RecurrenceData.RecurrenceType = Recurrence.RecurrenceTypes.RecurrenceWeekly;
			task.RecurrenceData.WeekDays = weekdays.ToList();
			// The title is built only after all recurrence fields are assigned, so whatever
			// GetRecurrenceInfoForTooltip reads from the task is already in place.
			task.Title = "Test wöchentliche Wiederholung " + task.GetRecurrenceInfoForTooltip();
			return task;
		}

		private static Task CreateWorkDailyRecurrenceTask(int interval = 1)
		{
			var task = new Task();
			task.RecurrenceData = new Recurrence();
			task.RecurrenceData.CalculateNextAlertFromToday = true;
			task.RecurrenceData.RecurrenceInterval = interval;
			task.RecurrenceData.RecurrenceType = Recurrence.RecurrenceTypes.RecurrenceWorkDay;
			task.Title = $"Test arbeitstägliche Wiederholung Intervall = {interval}";
			return task;
		}

		private static void datensicherung()
		{
			var task = CreateSimpleTestTask("Datensicherung", "PC", 2);
			task.BeginDate = DateTime.Today.AddDays(1);
			// Due tomorrow at 19:00; that day's weekday becomes the one the weekly recurrence
			// uses.
			task.DueDate = task.BeginDate.AddHours(19);
			task.Links.Add(new Link()
			{
				Title = "Datensicherungs-Script",
				URI = @"c:\programme\datensicherung.bat"
			});
			task.RecurrenceData = new Recurrence();
			task.RecurrenceData.RecurrenceType = Recurrence.RecurrenceTypes.RecurrenceWeekly;
			// Relies on a newly created Recurrence already holding a WeekDays list.
			task.RecurrenceData.WeekDays.Add(task.DueDate.DayOfWeek);
			task.Alert = new AlertData();
			task.Alert.AlertEnabled = true;
			task.Alert.AlertTime = task.DueDate;
			task.TaskSteps.Add(new TaskStep("Festplatte anschließen"));
			task.TaskSteps.Add(new TaskStep("Datensicherungsscript starten"));
		}

		private static void gelberSack()
		{
			var task = CreateSimpleTestTask("Gelber Sack Abholung", "Haushalt");
			task.RecurrenceData = new Recurrence()
			{
				RecurrenceType = Recurrence.RecurrenceTypes.RecurrenceMonthly2,
				SpecialRecurrenceDay = Recurrence.SpecialRecurrenceDays.Friday,
				NthSpecialDayInMonth = 2,
				RecurrenceInterval = 1
			};
			// The begin date comes from Recurrence.CalculateNext, starting two months before
			// today, with the second-Friday monthly rule set above. The due date is that day plus
			// the end-of-day offset.
			task.BeginDate = Recurrence.CalculateNext(DateTime.Now.Date.AddMonths(-2), task.RecurrenceData, false);
			task.DueDate = task.BeginDate.Add(ApplicationConstants.END_OF_DAY);
		}

		private static void postAbheften()
		{
			var task = CreateSimpleTestTask("Post abheften", "Büro");
			task.BeginDate = DateTime.Today.AddDays(-1);
			task.DueDate = task.BeginDate.Add(ApplicationConstants.END_OF_DAY);
		}

		private static void robertAnrufen()
		{
			var task = CreateSimpleTestTask("Robert anrufen", "Anruf", 0);
			task.BeginDate = DateTime.Today;
			task.DueDate = DateTime.Today.Add(ApplicationConstants.END_OF_DAY);
		}

		private static void spendeAnDenEntwicklerVonAufgabenUeberweisen()
		{
			var task = CreateSimpleTestTask("Spende an den Entwickler von Aufgaben überweisen", "Bank");
			// Runs from two days ago to the end of today.
			task.BeginDate = DateTime.Today.AddDays(-2);
			task.DueDate = DateTime.Today.Add(ApplicationConstants.END_OF_DAY);
			task.Details = "Kontoinhaber Max Mustermann\r\n" +
				"IBAN DE00 0000 0000 0000 0000 00\r\n" +
				"BIC XXXXDEXXXXX\r\n" +
				"Beispielbank";
		}

		private static void waehlenGehen()
		{
			var task = CreateSimpleTestTask("Wählen gehen", "", 3);
			// Both dates use the same GetNextDayOfWeek call, so the 09:00 begin and the 16:00 due
			// time fall on the same day; the alert fires at the due time.
			task.DueDate = DateTime.Today.GetNextDayOfWeek(3, DayOfWeek.Sunday).AddHours(16);
			task.BeginDate = DateTime.Today.GetNextDayOfWeek(3, DayOfWeek.Sunday).AddHours(9);
			task.Alert = new AlertData();
			task.Alert.AlertEnabled = true;
			task.Alert.AlertTime = task.DueDate;
		}
	}
}
