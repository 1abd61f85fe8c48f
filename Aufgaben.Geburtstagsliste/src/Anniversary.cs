using System;
using System.Drawing;

namespace Aufgaben.Geburtstagsliste
{
    /// <summary>
    /// One entry of the birthday and anniversary list, stored in Geburtstage.xml. Only the settable
    /// properties are serialized; the display values are derived from them.
    /// </summary>
    public class Anniversary
    {
        public string Name { get; set; }

        /// <summary>
        /// When YearUnknown is set only day and month are meaningful.
        /// </summary>
        public DateTime Date { get; set; }

        public bool YearUnknown { get; set; }

        public string Notes { get; set; }

        public AnniversaryTypes AnniversaryType { get; set; }

        /// <summary>
        /// The years reached at the anniversary nearest today (up to half a year back or ahead),
        /// or -1 when the year is unknown.
        /// </summary>
        public int CurrentAge
        {
            get
            {
                if (YearUnknown)
                {
                    return -1;
                }
                return Tools.DateUtils.GetNextAnniversaryDate(Date, DateTime.Today).Year - Date.Year;
            }
        }

        public Image AnniversaryImage => AnniversaryController.LoadImage(AnniversaryType);

        public string DisplayDate => Date.ToString("dd.MM.");

        public string DisplayYear => YearUnknown ? "-" : Date.ToString("yyyy");

        /// <summary>
        /// Entries with an unknown year sort before all others.
        /// </summary>
        public int YearForSorting()
        {
            return YearUnknown ? 0 : Date.Year;
        }
    }
}
