namespace Aufgaben.Data
{
    /// <summary>
    /// The unit of a quick reminder template's value; UnitFaktor gives its length in minutes.
    /// ToString gives the name for list controls.
    /// </summary>
    public class QuickAlarmTemplateUnit
    {
        public string Name { get; set; }
        public int UnitFaktor { get; set; }

        public QuickAlarmTemplateUnit()
        {
        }

        public QuickAlarmTemplateUnit(string name, int unitFaktor)
        {
            Name = name;
            UnitFaktor = unitFaktor;
        }

        public static QuickAlarmTemplateUnit[] GetAlarmTemplateUnits()
        {
            return new[]
            {
                new QuickAlarmTemplateUnit("Minuten", 1),
                new QuickAlarmTemplateUnit("Stunden", 60),
                new QuickAlarmTemplateUnit("Tage", 24 * 60)
            };
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
