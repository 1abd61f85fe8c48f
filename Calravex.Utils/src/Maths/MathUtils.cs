/*
 * Static number helpers: an equality check over a params array, a trial-division prime test and a
 * machine epsilon computed once when the type initialises. IsPrime screens with the small primes
 * and a perfect-square test, then divides by candidates of the form 6k±1. When the square root
 * exceeds 100000, it splits that work over four tasks.
 */
using Calravex.Utils.ExtentionMethods;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Calravex.Utils.Maths
{
    public class MathUtils
    {
        private static uint[] smallPrimeNumbers = new uint[] { 2, 3, 5, 7 };
        public static double Epsilon { get; set; } = getEpsilon();

        public static bool AreAllEual(params int[] values)
        {
            // An empty array returns true without calling First, because All never invokes the
            // predicate.
            return values.All(i => (i.Equals(values.First())));
        }

        public static bool IsPrime(ulong number)
        {
            long chunkDivider = 100000;

            if (smallPrimeNumbers.Any(sp => number == sp))
            {
                return true;
            }

            // This also rejects 0; 1 passes here but is rejected by the square test below, since
            // 1·1 = 1.
            if (smallPrimeNumbers.Any(sp => number % sp == 0))
            {
                return false;
            }

            double sqrtOfNumber = Math.Sqrt(number);

            // A square root with no fractional part whose square is the number means the number is
            // a perfect square, so it is not prime. Above 2^53 the double root of a non-square can
            // also come out whole, so the square is checked in whole numbers.
            if (istGanzeZahl(sqrtOfNumber) && (ulong)sqrtOfNumber * (ulong)sqrtOfNumber == number)
                return false;

            if (sqrtOfNumber > chunkDivider)
            {
                if (!checkDivision(number, 11, chunkDivider))
                {
                    return false;
                }

                long divisorPrime = setPrimeDivisor(11, chunkDivider);
                long chunkSize = (sqrtOfNumber.ToLong() - chunkDivider) / 4;

                long start1 = divisorPrime;
                // Each task captures its own start copy because divisorPrime is reassigned right
                // afterwards, and a lambda capturing divisorPrime could read a later value. The
                // tasks' limits are chunkSize, twice and three times that, then the root. The
                // number counts as prime only if all four tasks find no divisor.
                Task<bool> t1 = Task<bool>.Factory.StartNew(() => checkDivision(number, start1, chunkSize));
                divisorPrime = setPrimeDivisor(divisorPrime, chunkSize);

                long start2 = divisorPrime;
                Task<bool> t2 = Task<bool>.Factory.StartNew(() => checkDivision(number, start2, chunkSize * 2));
                divisorPrime = setPrimeDivisor(divisorPrime, chunkSize * 2);

                long start3 = divisorPrime;
                Task<bool> t3 = Task<bool>.Factory.StartNew(() => checkDivision(number, start3, chunkSize * 3));
                divisorPrime = setPrimeDivisor(divisorPrime, chunkSize * 3);

                long start4 = divisorPrime;
                Task<bool> t4 = Task<bool>.Factory.StartNew(() => checkDivision(number, start4, (long)sqrtOfNumber));

                Task.WaitAll(t1, t2, t3, t4);

                return t1.Result && t2.Result && t3.Result && t4.Result;
            }
            else
            {
                return checkDivision(number, 11, sqrtOfNumber.ToLong());
            }
        }

        /// <summary>
        /// Tests f and f+2 for f = 11, 17, 23 and so on, the 6k-1 and 6k+1 numbers that remain
        /// after multiples of 2 and 3. For example, 221 fails at f = 11 because 13 divides it.
        /// </summary>
        private static bool checkDivision(ulong number, long f, long max)
        {
            for (; f <= max; f += 6)
            {
                if (number % (ulong)f == 0 || number % (ulong)(f + 2) == 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Halves tempA until adding it to 1 leaves 1 unchanged, which under round-to-nearest-even
        /// happens at 2^-53. The result is therefore 2^-52, the gap between 1 and the next double.
        /// </summary>
        private static double getEpsilon()
        {
            double tempA = 1, tempB = 1, tempC = 0;
            while (tempC != tempB)
            {
                tempA *= 0.5;
                tempC = tempB + tempA;
            }
            return 2 * tempA;
        }

        private static bool istGanzeZahl(double sqrtOfNumber)
        {
            return Math.Abs(sqrtOfNumber % 1) < Epsilon;
        }

        /// <summary>
        /// Steps by 6 until reaching max, then backs off two steps, keeping the value on the 6k-1
        /// sequence. From 11 with max 100000, it stops at 100001 and returns 99989.
        /// </summary>
        private static long setPrimeDivisor(long divisor, long max)
        {
            for (; divisor < max; divisor += 6) { }
            return divisor - 12;
        }
    }
}
