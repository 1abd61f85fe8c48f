/*
 * Extension helpers used across the tool: hour and minute arithmetic on TimeSpan, date rebuilds
 * that keep the time of day, weekend checks backed by one shared Saturday/Sunday array, integer
 * range tests, a registry read with a default, and an MD5 hex digest. Most methods stand alone,
 * but IsInRange builds on IsBetween, GetNextWorkDay loops on IsWeekend, and LastDayInMonth uses
 * DaysInMonth. DateUtils.SimpleDateText relies on IsInRange and LocalWeekdayName.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace Aufgaben.Tools
{
    public static class ExtentionMethods
    {
        #region Private Fields

        /// <summary>
        /// IsWeekend, IsWeekendDay and GetNextWorkDay all read this array, so changing it changes
        /// all three.
        /// </summary>
        private static DayOfWeek[] weekendDays = new DayOfWeek[] { System.DayOfWeek.Saturday, System.DayOfWeek.Sunday };

        #endregion Private Fields

        #region Public Methods

        public static TimeSpan AddHours(this TimeSpan timeSpan, int hours)
        {
            // A negative count subtracts, e.g. 10:30 with -2 gives 08:30.
            return timeSpan.Add(new TimeSpan(hours, 0, 0));
        }

        public static TimeSpan AddMinutes(this TimeSpan timeSpan, int Minutes)
        {
            return timeSpan.Add(new TimeSpan(0, Minutes, 0));
        }

        public static int AsInt(this object obj)
        {
            // Parses the object's text with the current culture, so "3.0" or an empty string
            // throws FormatException, and a null object throws before parsing.
            return int.Parse(obj.ToString());
        }

        public static DateTime ChangeDay(this DateTime date, int day)
        {
            // Throws if day is not valid for the month; milliseconds are dropped.
            return new DateTime(date.Year, date.Month, day, date.Hour, date.Minute, date.Second);
        }

        public static bool ContainsInvariant(this string text, string searchText)
        {
            // Despite the name, it uses the current culture and ignores case.
            return CultureInfo.CurrentCulture.CompareInfo.IndexOf(text, searchText, CompareOptions.IgnoreCase) != -1;
        }

        public static DateTime CutSeconds(this DateTime date)
        {
            // Seconds and milliseconds are dropped, and the rebuilt value has
            // DateTimeKind.Unspecified, as do ChangeDay, FirstDayInMonth and LastDayInMonth.
            return new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0);
        }

        public static int DaysInMonth(this DateTime date)
        {
            return DateTime.DaysInMonth(date.Year, date.Month);
        }

        /// <summary>
        /// Sets the protected DoubleBuffered property via reflection, since it is not public on
        /// DataGridView.
        /// </summary>
        public static void DoubleBuffered(this DataGridView dgv, bool setting)
        {
            var dgvType = dgv.GetType();
            var pi = dgvType.GetProperty("DoubleBuffered",
                BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(dgv, setting, null);
        }

        public static DateTime FirstDayInMonth(this DateTime date)
        {
            // The time of day is kept but milliseconds are lost, e.g. 17 Mar 14:05:30 gives 1 Mar
            // 14:05:30.
            return new DateTime(date.Year, date.Month, 1, date.Hour, date.Minute, date.Second);
        }

        public static string GetStringValue(this Microsoft.Win32.RegistryKey key, string valueName, string defaultValue = "")
        {
            object value = key.GetValue(valueName);
            // A missing value gives defaultValue, and a non-string value is returned as its
            // ToString text, e.g. a DWORD of 1 becomes "1".
            return value != null ? value.ToString() : defaultValue;
        }

        /// <summary>
        /// Exclusive at both ends: IsBetween(5, 5, 10) is false.
        /// </summary>
        public static bool IsBetween(this int value, int from, int to)
        {
            return (value > from && value < to);
        }

        /// <summary>
        /// Inclusive bounds, built by widening the exclusive check by one: IsInRange(2, -2, 2) is
        /// true.
        /// </summary>
        public static bool IsInRange(this int value, int min, int max)
        {
            // For example, IsInRange(3, -2, 2) calls IsBetween(3, -3, 3), which is false.
            return IsBetween(value, min - 1, max + 1);
        }

        public static bool IsWeekend(this DateTime date)
        {
            return weekendDays.Contains(date.DayOfWeek);
        }

        public static bool IsWeekendDay(this DayOfWeek dayOfWeek)
        {
            return weekendDays.Contains(dayOfWeek);
        }

        /// <summary>
        /// The first day after date that is not a weekend day; the time of day is kept.
        /// </summary>
        public static DateTime GetNextWorkDay(this DateTime date)
        {
            do
            {
                // The date is advanced before the first check, so a weekday input still moves on,
                // e.g. Friday gives Monday and Saturday gives Monday.
                date = date.AddDays(1);
            } while (date.IsWeekend());
            return date;
        }

        public static DateTime LastDayInMonth(this DateTime date)
        {
            // The day is set to the month's length, e.g. any date in February 2024 gives 29 Feb
            // 2024 at the same time.
            return new DateTime(date.Year, date.Month, date.DaysInMonth(), date.Hour, date.Minute, date.Second);
        }

        public static string LocalWeekdayName(this DateTime date)
        {
            // Gives the full weekday name in the current culture, e.g. "Montag" under German
            // settings.
            return date.ToString("dddd");
        }

        public static string MD5(this string str)
        {
            using (var md5 = new MD5CryptoServiceProvider())
            {
                // Lowercase hex with no dashes, 32 characters.
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(str))).Replace("-", "").ToLower();
            }
        }

        public static TimeSpan SubtractHours(this TimeSpan timeSpan, int hours)
        {
            // A negative count adds, e.g. 08:00 with -1 gives 09:00.
            return timeSpan.Subtract(new TimeSpan(hours, 0, 0));
        }

        public static TimeSpan SubtractMinutes(this TimeSpan timeSpan, int Minutes)
        {
            return timeSpan.Subtract(new TimeSpan(0, Minutes, 0));
        }
        #endregion Public Methods
    }
}
