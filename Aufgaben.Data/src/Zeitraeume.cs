/*
 * Supplies a fixed list of duration choices, each a German label paired with its TimeSpan, in
 * rising order from five minutes to twelve hours. The list is created once in a static property
 * without a setter. Callers all receive that same List instance, and it can still be modified.
 * Zeitraum holds one entry, and its ToString returns the label.
 */
using System;
using System.Collections.Generic;

namespace Aufgaben.Data
{
    public static class Zeitraeume
    {
        /// <summary>
        /// Each label has to be kept in step with its TimeSpan by hand; nothing derives one from
        /// the other.
        /// </summary>
        public static List<Zeitraum> ErinnerungDeaktivieren { get; } = new List<Zeitraum> { new Zeitraum("5 Minuten", TimeSpan.FromMinutes(5)), new Zeitraum("10 Minuten", TimeSpan.FromMinutes(10)), new Zeitraum("15 Minuten", TimeSpan.FromMinutes(15)), new Zeitraum("30 Minuten", TimeSpan.FromMinutes(30)), new Zeitraum("1 Stunde", TimeSpan.FromHours(1)), new Zeitraum("2 Stunden", TimeSpan.FromHours(2)), new Zeitraum("4 Stunden", TimeSpan.FromHours(4)), new Zeitraum("8 Stunden", TimeSpan.FromHours(8)), new Zeitraum("12 Stunden", TimeSpan.FromHours(12)) };
    }

    public class Zeitraum
    {
        public string DisplayName { get; set; }
        public TimeSpan Value { get; set; }
        public Zeitraum(string displayName, TimeSpan value)
        {
            DisplayName = displayName;
            Value = value;
        }

        /// <summary>
        /// Returning the label means any place that prints the object shows its text instead of the
        /// type name.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
