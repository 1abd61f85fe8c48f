namespace Aufgaben.Data
{
    /// <summary>
    /// A reminder that the tray menu creates with one click: due Value Units from now, begun
    /// BeginBeforeMinutes before that.
    /// </summary>
    public class QuickAlarmTemplate
    {
        public string Title { get; set; } = string.Empty;
        public int Value { get; set; }
        public QuickAlarmTemplateUnit Unit { get; set; } = QuickAlarmTemplateUnit.GetAlarmTemplateUnits()[0];
        public int BeginBeforeMinutes { get; set; }

        /// <summary>
        /// Value converted to minutes through its unit.
        /// </summary>
        public int Minutes => Value * Unit.UnitFaktor;

        public QuickAlarmTemplate Clone()
        {
            return new QuickAlarmTemplate
            {
                Title = Title,
                Value = Value,
                Unit = new QuickAlarmTemplateUnit(Unit.Name, Unit.UnitFaktor),
                BeginBeforeMinutes = BeginBeforeMinutes
            };
        }
    }
}
