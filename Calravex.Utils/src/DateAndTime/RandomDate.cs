/*
 * Produces random dates between a start and an end date by adding a random whole number of days to
 * the start.
 */
using System;
using System.Collections.Generic;

namespace Calravex.Utils.DateAndTime
{
    public class RandomDate
    {
        public DateTime EndDate { get; set; }
        public DateTime StartDate { get; set; }
        /// <summary>
        /// Whole days from StartDate to EndDate, computed once in the constructor, so later changes
        /// to either property leave it as is; a span of 2.5 days gives 2.
        /// </summary>
        private Int32 daysSpan;

        private Random rnd = new Random();

        public RandomDate(DateTime startDate, DateTime endDate)
        {
            StartDate = startDate;
            EndDate = endDate;
            daysSpan = EndDate.Subtract(StartDate).Days;
        }

        public IEnumerable<DateTime> GetRandomDates(int numberOfDates)
        {
            for (int i = 0; i < numberOfDates; i++)
            {
                // Dates are drawn lazily as the sequence is enumerated, so each enumeration yields
                // new dates.
                yield return Next();
            }
        }

        public DateTime Next()
        {
            // The upper bound is exclusive: a span of 3 yields StartDate plus 0, 1 or 2 days, so
            // EndDate itself never comes out; a span of 0 yields StartDate, and a negative span
            // makes Random.Next throw.
            return StartDate.AddDays(rnd.Next(0, daysSpan));
        }
    }
}
