using System;

namespace Aufgaben.Data
{
    public static class DateExtentionMethods
    {
        /// <summary>
        /// The count-th dayOfWeek after date (date itself does not count); the time of day is
        /// kept. E.g. Wednesday the 1st with (3, Sunday) gives Sunday the 19th.
        /// </summary>
        public static DateTime GetNextDayOfWeek(this DateTime date, int count, DayOfWeek dayOfWeek)
        {
            for (int found = 0; found < count;)
            {
                date = date.AddDays(1);
                if (date.DayOfWeek == dayOfWeek)
                    found++;
            }
            return date;
        }
    }
}
