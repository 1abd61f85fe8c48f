using Aufgaben.Data;

namespace Aufgaben.Dialogs
{
    /// <summary>
    /// A DefaultBeginDate with its German text, for the combo box of the settings window.
    /// </summary>
    public class DefaultBeginDateItem
    {
        private static readonly string[] descriptions =
        {
            "Am Fälligkeits-Tag", "1 Tag vorher", "2 Tage vorher", "3 Tage vorher", "1 Woche vorher", "Heute",
            "Benutzerdefiniert"
        };

        public DefaultBeginDate DefaultBeginDate { get; }

        public string Description => descriptions[(int)DefaultBeginDate];

        public DefaultBeginDateItem(DefaultBeginDate defaultBeginDate)
        {
            DefaultBeginDate = defaultBeginDate;
        }
    }
}
