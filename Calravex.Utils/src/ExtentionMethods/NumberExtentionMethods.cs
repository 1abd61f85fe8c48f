using System;

namespace Calravex.Utils.ExtentionMethods
{
    public static class NumberExtentionMethods
    {
        /// <summary>
        /// Cuts off the fractional part, or with truncate = false rounds to the nearest whole
        /// number (halves away from zero).
        /// </summary>
        public static int ToInt(this double value, bool truncate = true)
        {
            return truncate ? (int)value : (int)Math.Round(value, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Cuts off the fractional part.
        /// </summary>
        public static long ToLong(this double value)
        {
            return (long)value;
        }

        public static bool IsMultipleOf(this int value, int divisor)
        {
            return value % divisor == 0;
        }
    }
}
