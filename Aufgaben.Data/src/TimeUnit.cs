/*
 * Pairs a display name with an integer factor; ToString returns the name, so the object prints as
 * its label.
 */
namespace Aufgaben.Data
{
    public class TimeUnit
    {
        public string DisplayName { get; set; }
        public int UnitFaktor { get; set; }
        public TimeUnit(string displayName, int unitFaktor)
        {
            DisplayName = displayName;
            UnitFaktor = unitFaktor;
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
