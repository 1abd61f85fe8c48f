/*
 * Date arithmetic and German date texts for display. The GetEnd* methods step forward one day at a
 * time to the month's last day, a Sunday or a Friday, keeping the time of day.
 * GetNextAnniversaryDate places a yearly date in the year nearest to a reference date.
 * RelativeDateTextEx picks a format by the int constants and hands relative text to
 * SimpleDateText, which calls RelativeDateText only for offsets of -2 to 2 days.
 */
using System;

namespace Aufgaben.Tools
{
    public static class DateUtils
    {
        #region Public Constants

        /// <summary>
        /// Values for RelativeDateTextEx's displayType; any value other than 0 or 2 falls through
        /// to the short date.
        /// </summary>
        public const int DateWithDayOfWeek = 2;
        public const int RelativeDate = 0;
        public const int ShortDate = 1;

        #endregion Public Constants

        #region Public Methods

        public static DateTime GetEndOfMonth(this DateTime date)
        {
            DateTime result = date;
            // Day 10 of a 28-day month steps 18 times to day 28. A date already on the last day is
            // returned unchanged.
            while (result.Day < DateTime.DaysInMonth(date.Year, date.Month))
                result = result.AddDays(1d);
            return result;
        }

        public static DateTime GetEndOfWeek(this DateTime date)
        {
            DateTime result = date;
            // The week ends on Sunday; a Sunday input is returned as is.
            while (result.DayOfWeek != DayOfWeek.Sunday)
                result = result.AddDays(1d);
            return result;
        }

        public static DateTime GetEndOfWorkingWeek(DateTime dateTime)
        {
            DateTime result = dateTime;
            while (result.DayOfWeek != DayOfWeek.Friday)
                result = result.AddDays(1d);
            return result;
        }
        
        public static DateTime GetNextAnniversaryDate(DateTime date, DateTime currentDate)
        {
            // Clamps the day to the month's length in the reference year, so day 29 of month 2
            // becomes day 28 in a non-leap year.
            int day = Math.Min(date.Day, DateTime.DaysInMonth(currentDate.Year, date.Month));
            var checkDate = new DateTime(currentDate.Year, date.Month, day);
            var diff = currentDate.Subtract(checkDate).TotalDays;
            // Keeps the result within about half a year of currentDate. Example: anniversary day 5
            // of month 1 and currentDate on day 20 of month 12 give a diff of about +349, so the
            // following year is chosen.
            if (diff < -182)
                checkDate = checkDate.AddYears(-1);
            else if (diff > 182)
                checkDate = checkDate.AddYears(1);
            // The day is clamped again in the year chosen, so 29 Feb stays 29 Feb in a leap year.
            return date.Date.AddYears(checkDate.Year - date.Year);
        }
        /// <summary>
        /// Sunday counts as the last day of the week: it is never lower, every other day is lower
        /// than Sunday, and the rest follow enum order Monday to Saturday.
        /// </summary>
        public static bool IsDayOfWeekLowerThan(DayOfWeek dayOfWeek, DayOfWeek last)
        {
            if (dayOfWeek.Equals(System.DayOfWeek.Sunday))
                return false;
            if (last.Equals(System.DayOfWeek.Sunday))
                return true;
            return dayOfWeek < last;
        }

        public static string RelativeDateTextEx(this DateTime date, int displayType)
        {
            string timeText = string.Empty;
            // Midnight and 23:59 both mean "no time", so no clock text is shown for them.
            if ((date.TimeOfDay != new TimeSpan(0, 0, 0)) && (date.TimeOfDay != new TimeSpan(23, 59, 0)))
                timeText = string.Format("{0:00}:{1:00}", date.TimeOfDay.Hours, date.TimeOfDay.Minutes);

            // A date equal to DateTime.MaxValue's date stands for an open date and shows
            // "irgendwann" in every display type.
            if (date.Date == DateTime.MaxValue.Date)
                return "irgendwann";

            // With no time text the result keeps a trailing space.
            if (displayType == RelativeDate)
                return SimpleDateText(date) + " " + timeText;

            if (displayType == DateWithDayOfWeek)
                return date.ToString("ddd., dd.MM.yyyy") + " " + timeText;

            return date.ToShortDateString() + " " + timeText;
        }

        public static string SimpleDateText(DateTime date)
        {
            // Counts whole calendar days from today; the time of day is ignored.
            int dayDiff = (int)date.Date.Subtract(DateTime.Today).TotalDays;
            if (dayDiff.IsInRange(-2, 2))
                return RelativeDateText(dayDiff);

            // Three to seven days back show only the weekday name.
            if (dayDiff < -2 && dayDiff > -8)
                return date.LocalWeekdayName();

            // Further in the future or past, the abbreviated weekday is followed by the date with
            // a two-digit year, formatted in the current culture.
            return date.ToString("ddd., dd.MM.yy");
        }

        #endregion Public Methods

        #region Private Methods

        private static string RelativeDateText(int dayDiff)
        {
            switch (dayDiff)
            {
                case -2:
                    return "vorgestern";
                case -1:
                    return "gestern";
                case 0:
                    return "heute";
                case 1:
                    return "morgen";
                case 2:
                    return "übermorgen";
                default:
                    // Only reached if a caller passes an offset outside -2..2; SimpleDateText
                    // checks the range first.
                    throw new ArgumentOutOfRangeException("dayDiff", "Diese Methode darf nur mit einer DateDiff von -2 bis +2 aufgerufen werden!");
            }
        }

        #endregion Private Methods
    }
}
