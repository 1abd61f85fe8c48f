/*
 * Eleven choices numbered 0 to 10 in declaration order; NumbersAndAlphabetHigh, the zero value, is
 * the default.
 */
namespace Calravex.Utils.Maths
{
    public enum CustomNumberSystemType
    {
        NumbersAndAlphabetHigh,
        NumbersAndAlphabetHighConfusionSafe,
        NumbersAndAlphabetLow,
        NumbersAndAlphabetComplete,
        NumbersAndAlphabetCompleteConfusionSafe,
        AlphabetHigh,
        AlphabetLow,
        AlphabetComplete,
        Base10Aplphabet,
        QuertyAlphabetHigh,
        Trinary,
    }
}
