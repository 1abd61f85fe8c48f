using Aufgaben.Data;

namespace Aufgaben.Dialogs
{
    /// <summary>
    /// A DefaultDueDate with its German text, for the combo box of the settings window.
    /// </summary>
    public class DefaultDueDateItem
    {
        private static readonly string[] descriptions =
        {
            "Heute", "Morgen", "Übermorgen", "Innerhalb einer Woche", "Bis Ende der aktuellen Arbeitswoche",
            "Bis Ende der aktuellen Woche", "Innerhalb 2 Wochen", "Innerhalb einem Monat",
            "Bis Ende des aktuellen Monats", "Irgendwann", "Benutzerdefiniert"
        };

        public DefaultDueDate DefaultDueDate { get; }

        public string Description => descriptions[(int)DefaultDueDate];

        public DefaultDueDateItem(DefaultDueDate defaultDueDate)
        {
            DefaultDueDate = defaultDueDate;
        }
    }
}
