/*
 * Describes a repeating schedule and computes the next date it falls on. An instance holds the
 * rule: its type, interval, weekdays, day of month and nth special day. GetNewDate reads that rule
 * and dispatches to the daily, work-day, weekly or one of the two monthly helpers, each of which
 * steps a date by one occurrence. The CalculateNext overloads call GetNewDate repeatedly until the
 * result reaches today. GetNextDueDate adjusts a stored due date first: for the monthly types it
 * steps back before calling CalculateNext, and for weekly and work-day rules it moves the date
 * onto an allowed day. ToString renders the same fields as a German phrase.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Aufgaben.Tools;

using Calravex.Utils.ExtentionMethods;
using Calravex.Utils.Logging;

namespace Aufgaben.Data
{
	/// <summary>
	/// Holds one rule. Only the fields matching RecurrenceType are read when a date is computed:
	/// WeekDays for weekly, DayInMonth for Monthly1, and SpecialRecurrenceDay with
	/// NthSpecialDayInMonth for Monthly2.
	/// </summary>
	public class Recurrence
	{
		/// <summary>
		/// Monthly1 picks a fixed day of the month (DayInMonth), while Monthly2 picks the nth
		/// SpecialRecurrenceDay of the month.
		/// </summary>
		public enum RecurrenceTypes
		{
			RecurrenceDaily,
			RecurrenceWorkDay,
			RecurrenceWeekly,
			RecurrenceMonthly1,
			RecurrenceMonthly2,
			RecurrenceYearly
		};

		/// <summary>
		/// Backed by byte so a value can index specialRecurrenceDayNames. Monday to Saturday have
		/// the values 2 to 7, one above the matching DayOfWeek, and Sunday is 8.
		/// </summary>
		public enum SpecialRecurrenceDays : byte
		{
			Workday,
			WeekendDay,
			Monday,
			Tuesday,
			Wednesday,
			Thursday,
			Friday,
			Saturday,
			Sunday
		};

		/// <summary>
		/// Indexed by the byte value of SpecialRecurrenceDay, so its order must stay in step with
		/// the enum.
		/// </summary>
		private readonly string[] specialRecurrenceDayNames =
		{
			"Arbeitstag",
			"Wochenendtag",
			"Montag",
			"Dienstag",
			"Mittwoch",
			"Donnerstag",
			"Freitag",
			"Samstag",
			"Sonntag"
		};

		/// <summary>
		/// Indexed by the int value of DayOfWeek, which starts with Sunday = 0, hence Sonntag comes
		/// first.
		/// </summary>
		public string[] WeekDayNames =
			{ "Sonntag", "Montag", "Dienstag", "Mittwoch", "Donnerstag", "Freitag", "Samstag" };

		/// <summary>
		/// When set, the instance CalculateNext starts from today, keeping the time of day, instead
		/// of from a lastDate in the past.
		/// </summary>
		public bool CalculateNextAlertFromToday { get; set; }

		/// <summary>
		/// Used only by Monthly1, where it is passed on as a one-element day list.
		/// </summary>
		public int DayInMonth { get; set; }

		/// <summary>
		/// 0 to 3 select the first to fourth match, 4 the last but one and 5 the last. Other values
		/// make Monthly and ToString throw.
		/// </summary>
		public int NthSpecialDayInMonth { get; set; }

		/// <summary>
		/// Counts days, weeks or months per step depending on RecurrenceType. ToString leaves it
		/// out when it is 1.
		/// </summary>
		public int RecurrenceInterval { get; set; }

		public RecurrenceTypes RecurrenceType { get; set; }

		public SpecialRecurrenceDays SpecialRecurrenceDay { get; set; }

		public List<DayOfWeek> WeekDays { get; set; }

		public Recurrence()
		{
			WeekDays = new List<DayOfWeek>();
			RecurrenceInterval = 1;
		}

		/// <summary>
		/// Steps once, then keeps stepping until the date lies after today, or on or after today
		/// when includeToday is set. Example: daily with interval 1 and lastDate two days ago gives
		/// yesterday, then today, then tomorrow. Each step must move the date forward for the loop
		/// to end.
		/// </summary>
		public static DateTime CalculateNext(DateTime lastDate, Recurrence recurrenceData, bool includeToday = false)
		{
			var newDate = lastDate;

			newDate = GetNewDate(newDate, recurrenceData);
			if (!includeToday)
			{
				while (newDate.Date <= DateTime.Today.Date)
				{
					newDate = GetNewDate(newDate, recurrenceData);
				}
			}
			else
			{
				while (newDate.Date < DateTime.Today.Date)
				{
					newDate = GetNewDate(newDate, recurrenceData);
				}
			}

			return newDate;
		}

		public static DateTime Daily(DateTime originalDate, int interval)
		{
			return originalDate.AddDays(interval);
		}

		/// <summary>
		/// Counts only Monday to Friday; Saturdays and Sundays are passed over without counting.
		/// Example: from a Friday with interval 1, Saturday and Sunday are skipped and Monday is
		/// returned. An interval of 0 or less returns the input unchanged.
		/// </summary>
		public static DateTime DailyOnWorkDays(DateTime originalDate, int interval)
		{
			var newDate = originalDate;
			var count = 0;

			while (count < interval)
			{
				newDate = newDate.AddDays(1);
				if (newDate.DayOfWeek != DayOfWeek.Saturday && newDate.DayOfWeek != DayOfWeek.Sunday)
				{
					count++;
				}
			}

			return newDate;
		}

		/// <summary>
		/// Walks the target month, interval months after originalDate's month, from its last day
		/// downward and takes the second matching day, keeping originalDate's time of day. If fewer
		/// than two days match, originalDate is returned unchanged.
		/// </summary>
		public static DateTime GetLastButOneDayInMonth(DateTime originalDate, SpecialRecurrenceDays day, int interval)
		{
			var newDate = originalDate;

			// Only the year and month of this anchor matter; the loop replaces the day.
			var referenzDate = new DateTime(originalDate.Year, originalDate.Month, 1).AddMonths(interval);

			var daysInMonth = DateTime.DaysInMonth(referenzDate.Year, referenzDate.Month);

			var counter = 0;
			for (var i = daysInMonth; i >= 1; i--)
			{
				referenzDate = new DateTime(referenzDate.Year, referenzDate.Month, i);

				if (MatchesSpecialRecurrenceDay(referenzDate, day))
				{
					counter++;
					if (counter == 2)
					{
						newDate = referenzDate.Add(originalDate.TimeOfDay);
						break;
					}
				}
			}

			return newDate;
		}

		/// <summary>
		/// Same backward scan as GetLastButOneDayInMonth, but it stops at the first match from the
		/// end of the month.
		/// </summary>
		public static DateTime GetLastDayInMonth(DateTime originalDate, SpecialRecurrenceDays day, int interval)
		{
			var newDate = originalDate;

			var referenzDate = new DateTime(originalDate.Year, originalDate.Month, 1).AddMonths(interval);

			var lastDay = DateTime.DaysInMonth(referenzDate.Year, referenzDate.Month);

			for (var i = lastDay; i >= 1; i--)
			{
				referenzDate = new DateTime(referenzDate.Year, referenzDate.Month, i);

				if (MatchesSpecialRecurrenceDay(referenzDate, day))
				{
					newDate = referenzDate.Add(originalDate.TimeOfDay);
					break;
				}
			}

			return newDate;
		}

		/// <summary>
		///     Bestimmt das neue Datum gemäß den angegebenen Recurrenz-Parametern
		/// </summary>
		public static DateTime GetNewDate(DateTime newDate, Recurrence recurrenceData)
		{
			// Every exception raised in the switch, including the one from default, is logged and
			// rethrown as ArgumentOutOfRangeException with the original as inner exception.
			try
			{
				switch (recurrenceData.RecurrenceType)
				{
					case RecurrenceTypes.RecurrenceDaily:
						newDate = Daily(newDate, recurrenceData.RecurrenceInterval);
						break;

					case RecurrenceTypes.RecurrenceWorkDay:
						newDate = DailyOnWorkDays(newDate, recurrenceData.RecurrenceInterval);
						break;

					case RecurrenceTypes.RecurrenceWeekly:
						newDate = Weekly(newDate, recurrenceData.RecurrenceInterval, recurrenceData.WeekDays.ToArray());
						break;

					case RecurrenceTypes.RecurrenceMonthly1:
						// Monthly1 reuses the list overload of Monthly with a single day, which
						// leads to getDayInNextMonth.
						var days = new List<int>();
						days.Add(recurrenceData.DayInMonth);

						newDate = Monthly(newDate, days, recurrenceData.RecurrenceInterval);
						break;

					case RecurrenceTypes.RecurrenceMonthly2:
						newDate = Monthly(newDate, recurrenceData.SpecialRecurrenceDay,
							recurrenceData.NthSpecialDayInMonth, recurrenceData.RecurrenceInterval);
						break;

					// Any RecurrenceType without a case above ends up here.
					default:
						throw new InvalidEnumArgumentException("RecurrenceType", (int) recurrenceData.RecurrenceType,
							typeof(RecurrenceTypes));
				}
			}
			catch (Exception ex)
			{
				// newDate still holds the input date here, because the assignment inside the
				// switch did not complete.
				Logger.Instance.Error("Fehler beim erstellen der Wiederholung", ex.Message, newDate.ToShortDateString(), recurrenceData.ToString());
				throw new ArgumentOutOfRangeException(
					string.Format("Datum außerhalb des gültigen Bereichs! Datum: {0}, Wiederholungsregel:{1}",
						newDate.ToShortDateString(), recurrenceData), ex);
			}

			return newDate;
		}

		/// <summary>
		/// Walks the target month forward from day 1 and returns the index-th matching day
		/// (counting from 1) with originalDate's time of day. When fewer days match, originalDate
		/// is returned unchanged. Example: Monday with index 2 in a month starting on a Wednesday
		/// finds Mondays on the 6th and 13th and returns the 13th.
		/// </summary>
		public static DateTime GetNthDayInMonth(DateTime originalDate, SpecialRecurrenceDays day, int index, int interval)
		{
			var newDate = originalDate;

			var referenzDate = new DateTime(originalDate.Year, originalDate.Month, 1).AddMonths(interval);

			var daysInMonth = DateTime.DaysInMonth(referenzDate.Year, referenzDate.Month);

			var counter = 0;
			for (var i = 1; i <= daysInMonth; i++)
			{
				referenzDate = new DateTime(referenzDate.Year, referenzDate.Month, i);

				if (MatchesSpecialRecurrenceDay(referenzDate, day))
				{
					counter++;
					if (counter == index)
					{
						newDate = referenzDate.Add(originalDate.TimeOfDay);
						break;
					}
				}
			}

			return newDate;
		}

		/// <summary>
		///     Bestimmt das nächste monatliche Datum bezogen auf den x.-te Tag (Montag, Dienstag, ..., Sonntag, Arbeitstag,
		///     Wochenendtag)
		/// </summary>
		/// <param name="originalDate">Originaldatum</param>
		/// <param name="specialRecurrenceDay">Wochentag</param>
		/// <param name="nthOccurrence">x.-ter Tag, 0 - 5, wobei 4 der vorletzte Tag und 5 der letzte Tag des Monats ist.</param>
		/// <param name="interval">Monatsintervall</param>
		/// <example>
		///     Original Datum: 21.09.2016
		///     Wochentag: Samstag
		///     x.-ter Tag: 0
		///     Monatsintervall: 2
		///
		///     Ergebnis: 05.11.2016
		/// </example>
		public static DateTime Monthly(DateTime originalDate, SpecialRecurrenceDays specialRecurrenceDay, int nthOccurrence, int interval)
		{
			// Accepts 0 to 5. An interval of 0 keeps originalDate's month.
			if (nthOccurrence > 5 || nthOccurrence < 0)
			{
				throw new ArgumentOutOfRangeException("nthOccurrence",
					"Der Parameter darf nicht kleiner als 0 und nicht größer als 5 sein!");
			}
			if (interval < 0)
			{
				throw new ArgumentOutOfRangeException("interval", "Der Parameter darf nicht kleiner als 0 sein!");
			}

			DateTime result;

			switch (nthOccurrence)
			{
				case 0:
				case 1:
				case 2:
				case 3:
					// The helper counts from 1, so 0 means the first match and 3 the fourth.
					result = GetNthDayInMonth(originalDate, specialRecurrenceDay, nthOccurrence + 1, interval);
					break;

				case 4:
					result = GetLastButOneDayInMonth(originalDate, specialRecurrenceDay, interval);
					break;

				case 5:
					result = GetLastDayInMonth(originalDate, specialRecurrenceDay, interval);
					break;

				default:
					throw new ArgumentOutOfRangeException("nthOccurrence", "Ungültiger Zähler für den x. Tag im Monat");
			}

			return result;
		}

		/// <summary>
		///     Bestimmt das nächste monatliche Datum bezogen auf die Monatstage (1, 11, 21) (Liste mit beliebigen Monatstagen)
		/// </summary>
		/// <param name="originalDate">Originaldatum</param>
		/// <param name="daysInMonth">Liste der Monatstage</param>
		/// <param name="interval">Monatsintervall</param>
		public static DateTime Monthly(DateTime originalDate, List<int> daysInMonth, int interval)
		{
			// An empty list is rejected here because both helpers read First or Min.
			if (daysInMonth.Count == 0)
			{
				throw new ArgumentException("Die Liste der Monatstage darf nicht leer sein.", "daysInMonth");
			}

			// One day gives that day interval months later, clamped to the month's length. Several
			// days give the next listed day, which may still fall in the current month.
			return daysInMonth.Count != 1 ? getNextDayInMonth(originalDate, daysInMonth, interval) : getDayInNextMonth(
				originalDate, daysInMonth, interval);
		}

		public static DateTime Weekly(DateTime originalDate, int interval, DayOfWeek[] wochenTage)
		{
			var newDate = originalDate;

			// With a single weekday and interval 0, getNextWeekDayWithInterval would return the
			// same date, so CalculateNext could not move forward.
			if (interval == 0 && wochenTage.Length == 1)
			{
				throw new ArgumentOutOfRangeException("wochenTage",
					"Bei einem Intervall der Größe 0 müssen mindestens 2 Wochentage angegeben werden!");
			}

			if (wochenTage.Length == 0)
			{
				throw new ArgumentOutOfRangeException("wochenTage", "Es muss mindestens ein Wochentag angegeben werden");
			}

			// For a single day, the date steps to that weekday and jumps interval weeks only when
			// originalDate already falls on it.
			if (wochenTage.Length == 1)
			{
				return getNextWeekDayWithInterval(originalDate, interval, wochenTage[0]);
			}

			// With several days, interval 0 steps like interval 1 to the next chosen weekday.
			if (wochenTage.Length > 1 && interval <= 1)
			{
				return getNextWeekday(originalDate, wochenTage);
			}

			// For several days with interval 2 or more, weeks are skipped only when the step wraps
			// round to the first day of the week.
			if (wochenTage.Length > 1)
			{
				return getNextWeekDayWithInterval(originalDate, interval, wochenTage);
			}

			return newDate;
		}

		/// <summary>
		/// Adds the days in Monday-to-Sunday order; days already present keep their place.
		/// </summary>
		public void AddAllWeekdays()
		{
			AddWeekDay(DayOfWeek.Monday);
			AddWeekDay(DayOfWeek.Tuesday);
			AddWeekDay(DayOfWeek.Wednesday);
			AddWeekDay(DayOfWeek.Thursday);
			AddWeekDay(DayOfWeek.Friday);
			AddWeekDay(DayOfWeek.Saturday);
			AddWeekDay(DayOfWeek.Sunday);
		}

		/// <summary>
		/// Keeps WeekDays free of duplicates.
		/// </summary>
		public void AddWeekDay(DayOfWeek weekday)
		{
			if (!WeekDays.Contains(weekday))
			{
				WeekDays.Add(weekday);
			}
		}

		/// <summary>
		/// Unlike the static overload, this steps only once unless includeToday is set, so the
		/// result may still lie in the past. With includeToday it repeats until the date is today
		/// or later.
		/// </summary>
		public DateTime CalculateNext(DateTime lastDate, bool includeToday = false)
		{
			var newDate = lastDate;

			// Example: daily with interval 1 and lastDate a week ago at 09:00 restarts at today
			// 09:00, and the single step gives tomorrow 09:00.
			if (CalculateNextAlertFromToday && newDate < DateTime.Today)
			{
				newDate = DateTime.Today.Add(newDate.TimeOfDay);
			}

			newDate = GetNewDate(newDate, this);
			if (includeToday)
			{
				while (newDate.Date < DateTime.Today.Date)
				{
					newDate = GetNewDate(newDate, this);
				}
			}

			return newDate;
		}

		/// <summary>
		///     Überprüft ob ein bestimmter Wochentag bereits in der Liste der Wochentage vorhanden ist.
		/// </summary>
		public bool ContainsWeekday(DayOfWeek weekday)
		{
			return WeekDays.Contains(weekday);
		}

		/// <summary>
		/// FindAll with an always-true predicate builds a new list, so changing the copy's WeekDays
		/// leaves this instance's list untouched.
		/// </summary>
		public Recurrence Copy()
		{
			return new Recurrence
			{
				RecurrenceType = RecurrenceType,
				CalculateNextAlertFromToday = CalculateNextAlertFromToday,
				RecurrenceInterval = RecurrenceInterval,
				WeekDays = WeekDays.FindAll(w => true),
				DayInMonth = DayInMonth,
				NthSpecialDayInMonth = NthSpecialDayInMonth,
				SpecialRecurrenceDay = SpecialRecurrenceDay
			};
		}

		/// <summary>
		/// Works on recurrenceData, not on this. For the monthly types the step back lets the
		/// forward step land on lastDate again, so a due date today or later is kept and an earlier
		/// one is moved up to today or later. Example: Monthly1 with interval 2 and lastDate 15 May
		/// goes back to 15 March, then steps to 15 May.
		/// </summary>
		public DateTime GetNextDueDate(DateTime lastDate, Recurrence recurrenceData)
		{
			if (recurrenceData.RecurrenceType.Equals(RecurrenceTypes.RecurrenceMonthly2))
			{
				return CalculateNext(lastDate.AddMonths(-1), recurrenceData, true);
			}
			if (recurrenceData.RecurrenceType.Equals(RecurrenceTypes.RecurrenceMonthly1))
			{
				return CalculateNext(lastDate.AddMonths(-recurrenceData.RecurrenceInterval), recurrenceData, true);
			}
			if (recurrenceData.RecurrenceType.Equals(RecurrenceTypes.RecurrenceWeekly))
			{
				// Changes the caller's rule: an empty weekday list gets lastDate's weekday, which
				// also makes the following loop stop at once.
				if (recurrenceData.WeekDays.Count == 0)
				{
					recurrenceData.WeekDays.Add(lastDate.DayOfWeek);
				}

				// Moves lastDate forward to the nearest listed weekday, at most six days, since
				// the list is not empty here.
				while (!recurrenceData.ContainsWeekday(lastDate.DayOfWeek))
				{
					lastDate = lastDate.AddDays(1);
				}
			}

			// A work-day rule due on a Saturday or Sunday moves to the next work day. Other cases
			// return lastDate as given or as moved above.
			if (recurrenceData.RecurrenceType.Equals(RecurrenceTypes.RecurrenceWorkDay) && lastDate.DayOfWeek.IsWeekendDay())
			{
				return lastDate.GetNextWorkDay();
			}

			return lastDate;
		}

		/// <summary>
		///     Löscht einen Wochentag von der Liste der Wochentage.
		/// </summary>
		public void RemoveWeekday(DayOfWeek weekday)
		{
			WeekDays.Remove(weekday);
		}

		/// <summary>
		/// Examples: Monthly2 with 0 and Monday gives "Jeden ersten Montag im Monat"; daily with
		/// interval 3 gives "Jeden 3. Tag"; weekly with interval 1 on Monday and Friday gives
		/// "Jeden Montag, Freitag".
		/// </summary>
		public override string ToString()
		{
			// Computed first, so an undefined RecurrenceType throws even on the Monthly2 path.
			var recurrenceTypeStr = getRecurrenceTypeStr();

			if (RecurrenceType == RecurrenceTypes.RecurrenceMonthly2)
			{
				return "Jeden " + getNthSpecialDayInMonthStr() + " " + getSpecialRecurrenceDayStr() + " im Monat";
			}

			var every = "Jeden";
			var occurence = RecurrenceInterval == 1 ? string.Empty : string.Format("{0}. ", RecurrenceInterval);

			if (RecurrenceType == RecurrenceTypes.RecurrenceWeekly)
			{
				return "Jeden " + occurence + weekdaysToString();
			}

			return every + " " + occurence + recurrenceTypeStr;
		}

		/// <summary>
		/// Used for a single listed day. When that day is beyond the target month's length it is
		/// clamped, so 31 in a February of 28 days gives 28. Otherwise originalDate moved by
		/// interval months gets the wanted day.
		/// </summary>
		private static DateTime getDayInNextMonth(DateTime originalDate, List<int> daysInMonth, int interval)
		{
			var newDate = originalDate;

			var nextMonth = originalDate.FirstDayInMonth().AddMonths(interval);
			var daysInNextMonth = DateTime.DaysInMonth(nextMonth.Year, nextMonth.Month);

			if (daysInMonth.First() > daysInNextMonth)
			{
				newDate = nextMonth.ChangeDay(daysInNextMonth);
			}
			else
			{
				nextMonth = originalDate.AddMonths(interval);
				newDate = nextMonth.ChangeDay(daysInMonth.First());
			}
			return newDate;
		}

		/// <summary>
		/// Example: Monday (2) gives 1 = DayOfWeek.Monday and Saturday (7) gives 6. Sunday (8) has
		/// no DayOfWeek one below it, so it is mapped directly to 0.
		/// </summary>
		private static DayOfWeek getDayOfWeekFromSpecialReccurrenceDay(SpecialRecurrenceDays day)
		{
			return day == SpecialRecurrenceDays.Sunday ? DayOfWeek.Sunday : (DayOfWeek) ((int) day - 1);
		}

		/// <summary>
		/// Called only when originalDate.Day is below the largest listed day, so the sorted list
		/// holds a later day and FirstOrDefault returns the smallest such day. Example: {1, 11, 21}
		/// on the 5th gives 11.
		/// </summary>
		private static DateTime getNextDayInCurrentMonth(DateTime originalDate, List<int> daysInMonth, int interval)
		{
			var day = daysInMonth.FirstOrDefault(d => d > originalDate.Day);
			// A listed day past the month's end is clamped to the month's last day.
			if (day > originalDate.DaysInMonth())
			{
				day = originalDate.DaysInMonth();
			}
			// Clamping can land back on originalDate.Day when that is already the last day: {15,
			// 31} on 28 February gives 28. The smallest listed day is then taken in the month
			// interval months ahead, clamped the same way.
			if (day == originalDate.Day)
			{
				var nextMonth = originalDate.FirstDayInMonth().AddMonths(interval);
				if (daysInMonth.Min() <= nextMonth.DaysInMonth())
				{
					return nextMonth.ChangeDay(daysInMonth.Min()).CutSeconds();
				}
				return nextMonth.LastDayInMonth().CutSeconds();
			}

			return originalDate.ChangeDay(day).CutSeconds();
		}

		private static DateTime getNextDayInMonth(DateTime originalDate, List<int> daysInMonth, int interval)
		{
			// Sorts the caller's list in place. getNextDayInCurrentMonth relies on this ascending
			// order for FirstOrDefault.
			daysInMonth.Sort();

			DateTime newDate;
			// Example with {1, 11, 21}: the 21st or later moves to the 1st, interval months ahead,
			// while any earlier day stays in this month.
			if (originalDate.Day < daysInMonth.Max())
			{
				newDate = getNextDayInCurrentMonth(originalDate, daysInMonth, interval);
			}
			else
			{
				newDate = getNextDayInNextMonth(originalDate, daysInMonth, interval);
			}
			return newDate;
		}

		/// <summary>
		/// Takes the smallest listed day in the month interval months ahead, clamped to that
		/// month's length.
		/// </summary>
		private static DateTime getNextDayInNextMonth(DateTime originalDate, List<int> daysInMonth, int interval)
		{
			DateTime newDate;
			var smallestDay = daysInMonth.Min();
			var nextMonth = originalDate.FirstDayInMonth().AddMonths(interval);
			var daysInNextMonth = nextMonth.DaysInMonth();

			if (smallestDay <= daysInNextMonth)
			{
				newDate = nextMonth.ChangeDay(smallestDay).CutSeconds();
			}
			else
			{
				newDate = nextMonth.ChangeDay(daysInNextMonth).CutSeconds();
			}

			return newDate;
		}

		/// <summary>
		///     Findet den nächsten Wochentag aus einem Array vom Weekday des Recurrenz-Datums
		/// </summary>
		private static DateTime getNextWeekday(DateTime originalDate, DayOfWeek[] wochenTage)
		{
			var newDate = originalDate;
			// The original day is skipped even when it is a listed weekday, so the result is at
			// least one day later. Example: a Monday with {Monday, Thursday} gives Thursday.
			while (!wochenTage.Contains(newDate.DayOfWeek) || newDate.Date.Equals(originalDate.Date))
			{
				newDate = newDate.AddDays(1);
			}
			return newDate;
		}

		/// <summary>
		/// Moves to the given weekday within the coming six days without applying the interval;
		/// only when originalDate already is that weekday does it jump interval weeks. Example with
		/// Friday and interval 3: from Wednesday it gives the Friday two days later, and from a
		/// Friday it gives the date 21 days later.
		/// </summary>
		private static DateTime getNextWeekDayWithInterval(DateTime originalDate, int interval, DayOfWeek wochenTag)
		{
			var newDate = originalDate;

			while (!newDate.DayOfWeek.Equals(wochenTag))
			{
				newDate = newDate.AddDays(1);
			}

			if (newDate.Date.Equals(originalDate.Date))
			{
				newDate = originalDate.AddDays(7 * interval);
			}

			return newDate;
		}

		/// <summary>
		/// Starts the day after originalDate at midnight, because .Date drops the time, and finds
		/// the next listed weekday. Only when that day is the first of the week are interval - 1
		/// more weeks added. Example with {Monday, Wednesday} and interval 2: Monday gives
		/// Wednesday, and Wednesday gives the Monday twelve days later.
		/// </summary>
		private static DateTime getNextWeekDayWithInterval(DateTime originalDate, int interval, DayOfWeek[] wochenTage)
		{
			var newDate = originalDate.Date.AddDays(1);

			while (!wochenTage.Contains(newDate.DayOfWeek))
			{
				newDate = newDate.AddDays(1);
			}

			if (isFirstWeekday(newDate.DayOfWeek, wochenTage))
			{
				newDate = newDate.AddDays(7 * (interval - 1));
			}

			return newDate;
		}

		/// <summary>
		/// The sort keys are Monday 0 through Saturday 5 and Sunday 6. The sorted copy replaces
		/// only the local parameter, so the caller's array keeps its order.
		/// </summary>
		private static bool isFirstWeekday(DayOfWeek dayOfWeek, DayOfWeek[] wochenTage)
		{
			// The week runs from Monday to Sunday (as GetEndOfWeek counts it), so Sunday sorts last.
			wochenTage = wochenTage.OrderBy(w => ((int) w + 6) % 7).ToArray();

			var first = wochenTage.First();
			return first.Equals(dayOfWeek);
		}

		/// <summary>
		/// Workday and WeekendDay are decided by IsWeekend; named days are compared with DayOfWeek
		/// through the offset mapping.
		/// </summary>
		private static bool MatchesSpecialRecurrenceDay(DateTime date, SpecialRecurrenceDays day)
		{
			if (day == SpecialRecurrenceDays.Workday)
			{
				return date.IsWeekend() == false;
			}
			if (day == SpecialRecurrenceDays.WeekendDay)
			{
				return date.IsWeekend();
			}
			if (day >= SpecialRecurrenceDays.Monday)
			{
				return getDayOfWeekFromSpecialReccurrenceDay(day).Equals(date.DayOfWeek);
			}

			return false;
		}

		/// <summary>
		/// Gives the German ordinal for ToString, following the 0-to-5 meaning of
		/// NthSpecialDayInMonth.
		/// </summary>
		private string getNthSpecialDayInMonthStr()
		{
			switch (NthSpecialDayInMonth)
			{
				case 0:
					return "ersten";

				case 1:
					return "zweiten";

				case 2:
					return "dritten";

				case 3:
					return "vierten";

				case 4:
					return "vorletzten";

				case 5:
					return "letzten";

				default:
					throw new IndexOutOfRangeException(string.Format("Fehlerhafter Wert für 'NthSpecialDayInMonth':{0}",
						NthSpecialDayInMonth));
			}
		}

		private string getRecurrenceTypeStr()
		{
			switch (RecurrenceType)
			{
				case RecurrenceTypes.RecurrenceDaily:
					return "Tag";

				case RecurrenceTypes.RecurrenceWorkDay:
					return "Arbeitstag";

				case RecurrenceTypes.RecurrenceWeekly:
					return "Woche";

				case RecurrenceTypes.RecurrenceMonthly1:
					return "Monat";

				// Monthly1 and Monthly2 both render as Monat.
				case RecurrenceTypes.RecurrenceMonthly2:
					return "Monat";

				case RecurrenceTypes.RecurrenceYearly:
					return "Jahr";

				default:
					throw new ArgumentOutOfRangeException(string.Format("Ungültiger Wert für '{0}': {1}", "RecurrenceType",
						RecurrenceType));
			}
		}

		private string getSpecialRecurrenceDayStr()
		{
			// Guards the array index against byte values outside the enum.
			if ((byte) SpecialRecurrenceDay >= specialRecurrenceDayNames.Length)
			{
				throw new ArgumentOutOfRangeException(string.Format("Ungültiger Wert für {0}. SpecialRecurrenceDay: {1}",
					"SpecialRecurrenceDay", SpecialRecurrenceDay));
			}

			return specialRecurrenceDayNames[(byte) SpecialRecurrenceDay];
		}

		private string weekdaysToString()
		{
			var weekdayNames = new List<string>();
			// Sorted by DayOfWeek value, so Sunday is listed first: {Monday, Sunday} gives
			// "Sonntag, Montag".
			foreach (var weekday in WeekDays.OrderBy(w => w))
			{
				weekdayNames.Add(WeekDayNames[(int) weekday]);
			}
			return string.Join(", ", weekdayNames);
		}
	}
}
