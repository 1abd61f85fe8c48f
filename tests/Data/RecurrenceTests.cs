using System;
using Aufgaben.Data;
using Xunit;
using Days = Aufgaben.Data.Recurrence.SpecialRecurrenceDays;
using Types = Aufgaben.Data.Recurrence.RecurrenceTypes;

namespace Aufgaben.Tests
{
    /// <summary>
    /// The next occurrence of each recurrence kind, as Task and TasksController ask for it
    /// (Recurrence.CalculateNext from the due date).
    /// </summary>
    public class RecurrenceTests
    {
        private static Recurrence Rec(Types type, int interval, params DayOfWeek[] days)
        {
            var rec = new Recurrence { RecurrenceType = type, RecurrenceInterval = interval };
            foreach (var day in days) rec.AddWeekDay(day);
            return rec;
        }

        private static DateTime Next(Recurrence rec, int y, int m, int d, int h = 0, int min = 0)
        {
            return rec.CalculateNext(new DateTime(y, m, d, h, min, 0));
        }

        [Fact]
        public void DailyStepsByTheIntervalAndCanCatchUpFromToday()
        {
            var everyThirdDay = Rec(Types.RecurrenceDaily, 3);
            Assert.Equal(new DateTime(2024, 3, 7, 10, 30, 0), Next(everyThirdDay, 2024, 3, 4, 10, 30));

            var daily = Rec(Types.RecurrenceDaily, 1);
            daily.CalculateNextAlertFromToday = true;
            var lastDate = DateTime.Today.AddDays(-10).AddHours(8.25);
            Assert.Equal(DateTime.Today.AddDays(1).AddHours(8.25), daily.CalculateNext(lastDate));
        }

        [Fact]
        public void WorkDaysSkipTheWeekendWithoutCountingIt()
        {
            // Friday 8 March 2024: Monday is the first work day after it, Tuesday the second.
            Assert.Equal(new DateTime(2024, 3, 12, 18, 0, 0), Next(Rec(Types.RecurrenceWorkDay, 2), 2024, 3, 8, 18));
        }

        [Fact]
        public void WeeklyWithIntervalAndSeveralDays()
        {
            // Every 2nd week on Monday and Thursday: Thursday 7 March -> Monday 18 March, which
            // then goes on to Thursday 21 March of the same week.
            var monThuEvery2 = Rec(Types.RecurrenceWeekly, 2, DayOfWeek.Monday, DayOfWeek.Thursday);
            Assert.Equal(new DateTime(2024, 3, 18), Next(monThuEvery2, 2024, 3, 7));
            Assert.Equal(new DateTime(2024, 3, 21), Next(monThuEvery2, 2024, 3, 18));

            // Every week on Monday and Thursday: Monday 4 March -> Thursday 7 March.
            Assert.Equal(new DateTime(2024, 3, 7), Next(Rec(Types.RecurrenceWeekly, 1, DayOfWeek.Monday, DayOfWeek.Thursday), 2024, 3, 4));
            // Interval 0 with several days steps like interval 1: Thursday 7 March -> Monday 11 March.
            Assert.Equal(new DateTime(2024, 3, 11), Next(Rec(Types.RecurrenceWeekly, 0, DayOfWeek.Monday, DayOfWeek.Thursday), 2024, 3, 7));
            // Every 2nd week on Monday and Sunday, the week running Monday to Sunday: Sunday
            // 10 March -> Monday 18 March.
            Assert.Equal(new DateTime(2024, 3, 18), Next(Rec(Types.RecurrenceWeekly, 2, DayOfWeek.Monday, DayOfWeek.Sunday), 2024, 3, 10));

            // Every 3rd Monday: from a Monday three weeks on, from another day the next Monday.
            var every3rdMonday = Rec(Types.RecurrenceWeekly, 3, DayOfWeek.Monday);
            Assert.Equal(new DateTime(2024, 3, 25), Next(every3rdMonday, 2024, 3, 4));
            Assert.Equal(new DateTime(2024, 3, 11), Next(every3rdMonday, 2024, 3, 6));
        }

        [Fact]
        public void MonthlyByDayIsClampedToAShortMonth()
        {
            var on31st = Rec(Types.RecurrenceMonthly1, 1);
            on31st.DayInMonth = 31;
            Assert.Equal(new DateTime(2024, 2, 29, 12, 0, 0), Next(on31st, 2024, 1, 31, 12));
            Assert.Equal(new DateTime(2024, 3, 31, 12, 0, 0), Next(on31st, 2024, 2, 29, 12));
        }

        [Fact]
        public void NthLastButOneAndLastSpecialDayInMonthKeepTheTimeOfDay()
        {
            Recurrence Special(Days day, int nth, int interval)
            {
                var rec = Rec(Types.RecurrenceMonthly2, interval);
                rec.SpecialRecurrenceDay = day;
                rec.NthSpecialDayInMonth = nth;
                return rec;
            }

            // The example of Recurrence.Monthly: first Saturday two months after 21.09.2016.
            Assert.Equal(new DateTime(2016, 11, 5, 23, 59, 0), Next(Special(Days.Saturday, 0, 2), 2016, 9, 21, 23, 59));
            // Third work day of June 2024 (1 June is a Saturday).
            Assert.Equal(new DateTime(2024, 6, 5), Next(Special(Days.Workday, 2, 1), 2024, 5, 20));
            // Last but one Friday of April 2024 (5, 12, 19, 26).
            Assert.Equal(new DateTime(2024, 4, 19, 8, 30, 0), Next(Special(Days.Friday, 4, 1), 2024, 3, 15, 8, 30));
            // Last work day of March 2024 (30 and 31 March are a weekend).
            Assert.Equal(new DateTime(2024, 3, 29, 17, 0, 0), Next(Special(Days.Workday, 5, 1), 2024, 2, 10, 17));
            // First weekend day of September 2024 is Sunday the 1st.
            Assert.Equal(new DateTime(2024, 9, 1), Next(Special(Days.WeekendDay, 0, 1), 2024, 8, 10));
        }
    }
}
