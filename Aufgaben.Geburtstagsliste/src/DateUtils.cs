/*
 * Turns a date into German text giving its distance from today in whole calendar days.
 */
using System;

namespace Aufgaben.Geburtstagsliste
{
    class DateUtils
    {
        public static string RelativeDateText(DateTime date)
        {
            // The time of day is dropped first. For example, a date three days back gives -3,
            // which falls to the default case and returns "vor 3 Tagen".
            int days = (int)date.Date.Subtract(DateTime.Today).TotalDays;

            switch (days)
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
                    if (days < 0)
                    {
                        return $"vor {-days} Tagen";
                    }
                    return $"in {days} Tagen";
            }
        }
    }
}
