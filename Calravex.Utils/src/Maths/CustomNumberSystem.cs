/*
 * Converts between long values and strings in a positional number system whose digits are the
 * characters of AvailableChars. The base is the number of characters, and each digit's value is
 * its index in the string. The enum constructor and the CustomNumberSystemType setter fill
 * AvailableChars from a fixed table, while the string constructor takes the characters as given
 * once they pass its checks. ToBaseXSystem writes a value by repeated division, and BaseXToDec
 * reads one back by summing powers of the base, with GetNumberValue supplying each digit's value.
 */
using System;
using System.Linq;
using System.Text;
using Calravex.Utils.ExtentionMethods;

namespace Calravex.Utils.Maths
{
    public class CustomNumberSystem
    {
        private CustomNumberSystemType customNumberSystemType;
        public string AvailableChars { get; set; }

        public CustomNumberSystemType CustomNumberSystemType
        {
            get => customNumberSystemType;
            // Setting the type replaces AvailableChars with that type's characters, so it also
            // changes the base that both conversions use.
            set
            {
                customNumberSystemType = value;
                SetCustomNumberSystem();
            }
        }

        public CustomNumberSystem(CustomNumberSystemType customNumberSystemType)
        {
            CustomNumberSystemType = customNumberSystemType;
        }


        public CustomNumberSystem(string availableChars)
        {
            AvailableChars = availableChars;

            // At least two different characters are required, because with only one, division by a
            // base of 1 never reaches zero in ToBaseXSystem; a string such as "00" fails here.
            if (AvailableChars.IsNullOrWhitespace() || AvailableChars.Distinct().Count() < 2)
            {
                throw new ArgumentOutOfRangeException("availableChars", "Pleace specify a string which contains at least 2 different chars to use");
            }

            // The duplicate count is the length minus the number of distinct characters, so "0112"
            // reports 1. A string such as "001" passes the check above and throws here, since one
            // character would otherwise have two values.
            var duplicatesCount = GetDuplicateCharsCount();
            if (duplicatesCount > 0)
            {
                throw new ArgumentOutOfRangeException("availableChars",
                    $"There are {duplicatesCount} duplicate chars. Pleace specify a string which contains at least 2 DIFFERENT chars to use");
            }
        }

        /// <summary>
        /// Walks the exponents from the highest down, pairing exponent e with the character e
        /// places from the right end. In base 36, "1Z" gives 36^1·1 + 36^0·35 = 71. An empty string
        /// returns 0, and a character outside AvailableChars makes GetNumberValue throw.
        /// </summary>
        public long BaseXToDec(string baseXValue)
        {
            long decValue = 0;
            for (int e = baseXValue.Length - 1; e >= 0; e--)
            {
                decValue += (long)Math.Pow(AvailableChars.Length, e) * GetNumberValue(baseXValue, e);
            }

            return decValue;
        }

        public string ToBaseXSystem(long numberValue)
        {
            StringBuilder baseXValue = new StringBuilder();
            // Digits come out least significant first, so the result is reversed. An input of zero
            // gives the zero digit, and a negative input the digits of its amount after a '-'.
            bool negative = numberValue < 0;
            do
            {
                // In C# the remainder takes the sign of the dividend, so Math.Abs turns a negative
                // remainder into a valid index, and division truncates toward zero, so the loop
                // ends at 0 for either sign. In Trinary, 5 gives remainder 2 ('3'), then 1 ('2'),
                // which reverses to "23".
                long part = Math.Abs(numberValue % AvailableChars.Length);
                baseXValue.Append(AvailableChars[(int)part]);
                numberValue /= AvailableChars.Length;
            } while (numberValue != 0);

            return (negative ? "-" : "") + String.Join("", baseXValue.ToString().Reverse());
        }


        private int GetDuplicateCharsCount()
        {
            return AvailableChars.Length - AvailableChars.Distinct().Count();
        }

        /// <summary>
        /// Exponent 0 is the last character; the digit's value is its first index in
        /// AvailableChars.
        /// </summary>
        private int GetNumberValue(string baseXValue, int exponent)
        {
            var digit = baseXValue[baseXValue.Length - (exponent + 1)];
            var value = AvailableChars.IndexOf(digit);
            if (value < 0)
            {
                throw new ArgumentOutOfRangeException("baseXValue", $"'{digit}' is not a digit of this number system");
            }

            return value;
        }

        private void SetCustomNumberSystem()
        {
            switch (customNumberSystemType)
            {
                case CustomNumberSystemType.NumbersAndAlphabetHigh:
                    AvailableChars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                    break;
                case CustomNumberSystemType.NumbersAndAlphabetHighConfusionSafe:
                    AvailableChars = "0123456789ACDEFHJKLMNPQRSTUVWXYZ";
                    break;
                case CustomNumberSystemType.NumbersAndAlphabetLow:
                    AvailableChars = "0123456789abcdefghijklmnopqrstuvwxyz";
                    break;
                case CustomNumberSystemType.NumbersAndAlphabetComplete:
                    AvailableChars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";
                    break;
                case CustomNumberSystemType.NumbersAndAlphabetCompleteConfusionSafe:
                    AvailableChars = "0123456789ACDEFHJKLMNPQRSTUVWXYZabcdefghjkmnopqrstuvwxyz";
                    break;
                case CustomNumberSystemType.AlphabetHigh:
                    AvailableChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                    break;
                case CustomNumberSystemType.AlphabetLow:
                    AvailableChars = "abcdefghijklmnopqrstuvwxyz";
                    break;
                case CustomNumberSystemType.AlphabetComplete:
                    AvailableChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";
                    break;
                case CustomNumberSystemType.Base10Aplphabet:
                    AvailableChars = "ABCDEFGHIJ";
                    break;
                case CustomNumberSystemType.QuertyAlphabetHigh:
                    AvailableChars = "QWERTYUIOPASDFGHJKLZXCVBNM";
                    break;
                case CustomNumberSystemType.Trinary:
                    AvailableChars = "123";
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
