using System;
using System.Text;

namespace Calravex.Utils.ExtentionMethods
{
    /// <summary>
    /// Extension helpers for TimeSpan and for building spans from int counts. Each result is a new
    /// value and the input span is never changed.
    /// </summary>
    public static class TimeSpanExtentionMethods
    {
        /// <summary>
        /// The TimeSpan constructor throws ArgumentOutOfRangeException if the count exceeds the
        /// TimeSpan range, and Add throws OverflowException if the sum does. The other Add and
        /// Subtract helpers behave the same way.
        /// </summary>
        public static TimeSpan AddHours(this TimeSpan timeSpan, int hours)
        {
            return timeSpan.Add(new TimeSpan(hours, 0, 0));
        }

        public static TimeSpan AddMinutes(this TimeSpan timeSpan, int Minutes)
        {
            return timeSpan.Add(new TimeSpan(0, Minutes, 0));
        }

        public static TimeSpan AddSeconds(this TimeSpan timeSpan, int Seconds)
        {
            return timeSpan.Add(new TimeSpan(0, 0, Seconds));
        }

        /// <summary>
        /// Erstellt ein TimeSpan Objekt mit einer Anzahl von Stunden
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static TimeSpan Hours(this int value)
        {
            return TimeSpan.FromHours(value);
        }

        /// <summary>
        /// Erstellt ein TimeSpan Objekt mit einer Anzahl von Millisekunden
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static TimeSpan Milliseconds(this int value)
        {
            return TimeSpan.FromMilliseconds(value);
        }

        /// <summary>
        /// Erstellt ein TimeSpan Objekt mit einer Anzahl von Minuten
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static TimeSpan Minutes(this int value)
        {
            return TimeSpan.FromMinutes(value);
        }

        /// <summary>
        /// Erzeugt einen schön formatierten String der Zeitmenge des Parameters timeSpan
        /// </summary>
        /// <returns>Zeitwert als String</returns>
        [Obsolete("Diese Methode ist veraltet. Bitte verwende die Methode ToPrettyTimeString. Die kann auch mehr.")]
        public static String PrettyFormat(this TimeSpan timeSpan, bool showMs = false)
        {
            StringBuilder prettyTimeString = new StringBuilder();

            // Only positive components are written, so zero and negative spans give an empty
            // string. Every part ends in a space, e.g. 1 h 0 m 5 s gives "1 h 5 s ".
            if (timeSpan.Days > 0)
                prettyTimeString.Append(String.Format("{0} d ", timeSpan.Days));

            if (timeSpan.Hours > 0)
                prettyTimeString.Append(String.Format("{0} h ", timeSpan.Hours));

            if (timeSpan.Minutes > 0)
                prettyTimeString.Append(String.Format("{0} m ", timeSpan.Minutes));

            if (timeSpan.Seconds > 0)
                prettyTimeString.Append(String.Format("{0} s ", timeSpan.Seconds));

            if ((showMs) && (timeSpan.Milliseconds > 0))
                prettyTimeString.Append(String.Format("{0} ms ", timeSpan.Milliseconds));

            return prettyTimeString.ToString();
        }

        /// <summary>
        /// Seconds and milliseconds are always dropped. The minute part is raised one minute at a
        /// time until it is a multiple of minutes, e.g. 01:07 with 15 gives 01:15 and 01:50 with 15
        /// gives 02:00.
        /// </summary>
        public static TimeSpan RoudUpToFullXMinutes(this TimeSpan timeSpan, int minutes)
        {
            // Zero is allowed here and is handled separately below.
            if (minutes >= 60)
                throw new ArgumentOutOfRangeException("minutes", "Minutes should be from 0 to 59");

            // Zero means rounding up to the next full hour, judged by the minutes only: 01:00:30
            // gives 01:00 and 01:01 gives 02:00.
            if (minutes == 0 && timeSpan.Minutes != 0)
                return new TimeSpan(timeSpan.Days, timeSpan.Hours + 1, 0, 0);

            if (minutes == 0)
                return new TimeSpan(timeSpan.Days, timeSpan.Hours, 0, 0);

            Int32 _minutes = timeSpan.Minutes;
            Int32 _hours = timeSpan.Hours;

            // Reaching 60 carries into the hours. The TimeSpan constructor folds hours of 24 or
            // more into days.
            while (!_minutes.IsMultipleOf(minutes))
            {
                if (_minutes == 60)
                {
                    _minutes = 0;
                    _hours++;
                    // 0 is a multiple of every step: the full hour ends the loop.
                    continue;
                }

                _minutes++;
            }

            // If the loop ended on 60, this carries it into the hours.
            if (_minutes == 60)
            {
                _minutes = 0;
                _hours++;
            }

            return new TimeSpan(timeSpan.Days, _hours, _minutes, 0);
        }

        /// <summary>
        /// Seconds and milliseconds are dropped and the minute part is raised to the next multiple
        /// of minutesToRound, e.g. 10:07 with 15 gives 10:15 and 10:50 gives 11:00. A
        /// minutesToRound of 0 throws DivideByZeroException.
        /// </summary>
        public static TimeSpan RoundMinutesTo(this TimeSpan timeSpan, int minutesToRound)
        {
            Int32 minutes = timeSpan.Minutes;
            Int32 hours = timeSpan.Hours;

            while ((minutes % minutesToRound) != 0)
            {
                minutes++;
            }

            // Any minute count past 59 resets to 0 and adds one hour.
            if (minutes > 59)
            {
                minutes = 0;
                hours++;
            }

            return new TimeSpan(timeSpan.Days, hours, minutes, 0);
        }

        /// <summary>
        /// Rundet den aktuellen TimeSpan kaufmännisch auf volle Minuten
        /// Beispiel 00:02:27 => 00:02:00 00:02:53 => 00:03:00
        /// </summary>
        /// <returns></returns>
        public static TimeSpan RoundToFullMinutes(this TimeSpan timeSpan)
        {
            // Milliseconds are ignored, so 00:02:29.900 rounds down. Minutes + 1 may reach 60, and
            // the constructor carries it, e.g. 00:59:45 gives 01:00:00.
            if (timeSpan.Seconds < 30)
                return new TimeSpan(timeSpan.Days, timeSpan.Hours, timeSpan.Minutes, 0);

            return new TimeSpan(timeSpan.Days, timeSpan.Hours, timeSpan.Minutes + 1, 0);
        }

        /// <summary>
        /// Rundet den aktuellen TimeSpan auf volle Minuten nach oben auf
        /// Beispiel 00:02:27 => 00:03:00 00:02:00 => 00:02:00
        /// </summary>
        /// <returns></returns>
        public static TimeSpan RoundUpToFullMinutes(this TimeSpan timeSpan)
        {
            // Only whole seconds are checked, so 00:02:00.500 is returned unchanged with its
            // milliseconds.
            if (timeSpan.Seconds == 0)
                return timeSpan;

            return new TimeSpan(timeSpan.Days, timeSpan.Hours, timeSpan.Minutes + 1, 0);
        }

        /// <summary>
        /// Erstellt ein TimeSpan Objekt mit einer Anzahl von Sekunden
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static TimeSpan Seconds(this int value)
        {
            return TimeSpan.FromSeconds(value);
        }

        /// <summary>
        /// Bekommt einen Formatstring mit "Platzhaltern" und sucht alle Platzhalter und ersetzt sie durch
        /// von den Ticks abhängige Ausgabewerte.
        /// So wird in dem String [DD] der Wert der Tage aus TotalDays[0#] vorangestellt mit 0 eingetragen.
        /// [DD,]  -> TotalDays[0#.#]
        /// [DD]   -> TotalDays[0#]
        /// [D,]   -> TotalDays[#.#]
        /// [D]    -> TotalDays[#]
        /// [dd]   -> Days[0#]
        /// [d]    -> TotalDays[#]
        /// [HH,]  -> TotalHours[0#.#]
        /// [HH]   -> TotalHours[0#]
        /// [H,]   -> TotalHours[#.#]
        /// [H]    -> TotalHours[#]
        /// [h]    -> Hours[#]
        /// [hh]   -> Hours[0#]
        /// [MM,]  -> TotalMinutes[0#.#]
        /// [MM]   -> TotalMinutes[0#]
        /// [M,]   -> TotalMinutes[#.#]
        /// [M]    -> TotalMinutes[#]
        /// [mm]   -> Minutes[0#]
        /// [m]    -> Minutes[#]
        /// [SS,]  -> TotalSeconds[0#.#]
        /// [SS]   -> TotalSeconds[0#]
        /// [S,]   -> TotalSeconds[#.#]
        /// [S]    -> TotalSeconds[#]
        /// [ss]   -> Seconds[0#]
        /// [s]    -> Seconds[#]
        /// [MS]   -> TotalMilliseconds[00#]
        /// [ms]   -> Milliseconds[#]
        /// </summary>
        /// <param name="timeSpan"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public static String SmartFormat(this TimeSpan timeSpan, String formatStr)
        {
            // Replace "[DD,]" with total amount of days in decimal format
            formatStr = formatStr.Replace("[DD,]", timeSpan.TotalDays.ToString("0#.#"));
            // Replace "[DD]" with total amount of days
            formatStr = formatStr.Replace("[DD]", timeSpan.TotalDays.ToString("0#"));
            // Replace "[D,]" with total amount of days in decimal format
            formatStr = formatStr.Replace("[D,]", timeSpan.TotalDays.ToString("#.#"));
            // Replace "[D]" with total amount of days
            formatStr = formatStr.Replace("[D]", timeSpan.TotalDays.ToString("#"));
            // Replace "[dd]" with days
            formatStr = formatStr.Replace("[dd]", timeSpan.Days.ToString("0#"));
            // Replace "[d]" with total days
            formatStr = formatStr.Replace("[d]", timeSpan.TotalDays.ToString("#"));
            // Replace "[HH,]" with total amount of houres in decimal format
            formatStr = formatStr.Replace("[HH,]", timeSpan.TotalHours.ToString("0#.#"));
            // Replace "[HH]" with total amount of houres
            formatStr = formatStr.Replace("[HH]", timeSpan.TotalHours.ToString("0#"));
            // Replace "[H,]" with total amount of houres in decimal format
            formatStr = formatStr.Replace("[H,]", timeSpan.TotalHours.ToString("#.#"));
            // Replace "[H]" with total amount of houres
            formatStr = formatStr.Replace("[H]", timeSpan.TotalHours.ToString("#"));
            // Replace "[h]" with hours
            formatStr = formatStr.Replace("[h]", timeSpan.Hours.ToString("#"));
            // Replace "[hh]" with hours
            formatStr = formatStr.Replace("[hh]", timeSpan.Hours.ToString("0#"));
            // Replace "[MM,]" with total amount of minutes in decimal format
            formatStr = formatStr.Replace("[MM,]", timeSpan.TotalMinutes.ToString("0#.#"));
            // Replace "[MM]" with total minutes
            formatStr = formatStr.Replace("[MM]", timeSpan.TotalMinutes.ToString("0#"));
            // Replace "[M,]" with total amount of minutes in decimal format
            formatStr = formatStr.Replace("[M,]", timeSpan.TotalMinutes.ToString("#.#"));
            // Replace "[M]" with total amount of minutes
            formatStr = formatStr.Replace("[M]", timeSpan.TotalMinutes.ToString("#"));
            // Replace "[mm]" with minutes
            formatStr = formatStr.Replace("[mm]", timeSpan.Minutes.ToString("0#"));
            // Replace "[m]" with minutes
            formatStr = formatStr.Replace("[m]", timeSpan.Minutes.ToString("#"));
            // Replace "[SS,]" with total amount of seconds in decimal format
            formatStr = formatStr.Replace("[SS,]", timeSpan.TotalSeconds.ToString("0#.#"));
            // Replace "[SS]" with total seconds
            formatStr = formatStr.Replace("[SS]", timeSpan.TotalSeconds.ToString("0#"));
            // Replace "[S,]" with total amount of seconds in decimal format
            formatStr = formatStr.Replace("[S,]", timeSpan.TotalSeconds.ToString("#.#"));
            // Replace "[S]" with total amount of seconds
            formatStr = formatStr.Replace("[S]", timeSpan.TotalSeconds.ToString("#"));
            // Replace "[ss]" with seconds
            formatStr = formatStr.Replace("[ss]", timeSpan.Seconds.ToString("0#"));
            // Replace "[s]" with seconds
            formatStr = formatStr.Replace("[s]", timeSpan.Seconds.ToString("#"));
            // Replace "[MS]" with total milliseconds
            formatStr = formatStr.Replace("[MS]", timeSpan.TotalMilliseconds.ToString("00#"));
            // Replace "[ms]" with milliseconds
            formatStr = formatStr.Replace("[ms]", timeSpan.Milliseconds.ToString("#"));


            // Tokens are matched case-sensitively and replaced wherever they occur. "#" formats
            // print nothing for zero, e.g. [m] with 0 minutes gives "". The Total values are
            // rounded, so [D] for 1.6 days gives "2" while [dd] gives "01". Decimal separators
            // follow the current culture.
            return formatStr;
        }

        /// <summary>
        /// Subtracts the specified number of days from this instance.
        /// </summary>
        /// <param name="timeSpan"></param>
        /// <param name="days"></param>
        /// <returns></returns>
        public static TimeSpan SubtractDays(this TimeSpan timeSpan, int days)
        {
            return timeSpan.Subtract(new TimeSpan(days, 0, 0, 0));
        }

        /// <summary>
        /// Subtracts the specified number of hours from this instance.
        /// </summary>
        /// <param name="timeSpan"></param>
        /// <param name="hours"></param>
        /// <returns></returns>
        public static TimeSpan SubtractHours(this TimeSpan timeSpan, int hours)
        {
            return timeSpan.Subtract(new TimeSpan(hours, 0, 0));
        }

        /// <summary>
        /// Subtracts the specified number of minutes from this instance.
        /// </summary>
        /// <param name="timeSpan"></param>
        /// <param name="Minutes"></param>
        /// <returns></returns>
        public static TimeSpan SubtractMinutes(this TimeSpan timeSpan, int Minutes)
        {
            return timeSpan.Subtract(new TimeSpan(0, Minutes, 0));
        }

        /// <summary>
        /// Subtracts the specified number of seconds from this instance.
        /// </summary>
        /// <param name="timeSpan"></param>
        /// <param name="Seconds"></param>
        /// <returns></returns>
        public static TimeSpan SubtractSeconds(this TimeSpan timeSpan, int Seconds)
        {
            return timeSpan.Subtract(new TimeSpan(0, 0, Seconds));
        }

        /// <summary>
        /// Seconds are always written and milliseconds never are. Hours and minutes appear once the
        /// total reaches one hour or one minute, even when that component is 0. For example,
        /// exactly one day gives "1 d, 0 h, 0 m, 0 s" and 90 seconds gives "1 m, 30 s".
        /// </summary>
        public static string ToPrettyTimeString(this TimeSpan timeSpan, string daysIdentifier = "d", string hoursIdentifier = "h", string minutesIdentifier = "m", string secondsIdentifier = "s")
        {
            StringBuilder stringBuilder = new StringBuilder();

            if (timeSpan.Days >= 1)
                stringBuilder.Append(String.Format("{0} {1}, ", timeSpan.Days, daysIdentifier));

            if (timeSpan.TotalHours >= 1)
                stringBuilder.Append(String.Format("{0:0} {1}, ", timeSpan.Hours, hoursIdentifier));

            if (timeSpan.TotalMinutes >= 1)
                stringBuilder.Append(String.Format("{0:0} {1}, ", timeSpan.Minutes, minutesIdentifier));

            stringBuilder.Append(String.Format("{0:0} {1}", timeSpan.Seconds, secondsIdentifier));


            return stringBuilder.ToString();
        }

        /// <summary>
        /// With days shown, 1 d 02:05:00 gives "1 d 02:05:00". Otherwise the days are folded into
        /// the hour field, giving "26:05:00". The hour field is padded to two digits but may grow
        /// longer.
        /// </summary>
        public static string ToShortTimeString(this TimeSpan timeSpan, bool showDays = true, string daysIdentifier = "d")
        {
            if (timeSpan.Days > 0 & showDays)
            {
                return timeSpan.Days + " " + daysIdentifier + " " + timeSpan.ToString(@"hh\:mm\:ss");
            }
            else
            {
                return timeSpan.TotalHours.ToInt().ToString("00") + timeSpan.ToString(@"\:mm\:ss");
            }
        }
    }
}
