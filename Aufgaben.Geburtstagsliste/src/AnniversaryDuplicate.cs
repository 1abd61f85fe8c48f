/*
 * Pairs an existing anniversary with another one so both can be compared side by side: name, date
 * and image come from the original, while years and notes are exposed for both.
 * ReplaceOriginalAnniversary copies the duplicate's date, year-unknown flag and notes onto the
 * original object.
 */
namespace Aufgaben.Geburtstagsliste
{
    using System.Drawing;

    public class AnniversaryDuplicate
    {
        /// <summary>
        /// Leaves both anniversaries null, so every derived property throws until they are set.
        /// </summary>
        public AnniversaryDuplicate()
        {
        }

        public AnniversaryDuplicate(
            Anniversary originalAnniversary,
            Anniversary duplicateAnniversary)
        {
            OriginalAnniversary = originalAnniversary;
            DuplicateAnniversary = duplicateAnniversary;
        }

        public Image AnniversaryImage => OriginalAnniversary.AnniversaryImage;

        public string DisplayDate => OriginalAnniversary.DisplayDate;

        public string DuplicateDisplayYear
        {
            get
            {
                return DuplicateAnniversary.DisplayYear;
            }
        }

        public string DuplicateNotes
        {
            get
            {
                return DuplicateAnniversary.Notes;
            }
        }

        public DuplicateAction DuplicateAction { get; set; }

        public Anniversary DuplicateAnniversary { get; set; }

        /// <summary>
        /// Throws if the original's Notes is null; a null duplicate Notes counts as different.
        /// </summary>
        public bool IsNotesDifferent => !OriginalAnniversary.Notes.Equals(DuplicateAnniversary.Notes);

        public bool IsYearDifferent => !OriginalAnniversary.DisplayYear.Equals(DuplicateAnniversary.DisplayYear);

        public string Name => OriginalAnniversary.Name;

        public Anniversary OriginalAnniversary { get; set; }

        public string OriginalDisplayYear => OriginalAnniversary.DisplayYear;

        public string OriginalNotes => OriginalAnniversary.Notes;

        public string SelectedDuplicateAction { get; set; }

        public bool UseDuplicate { get; set; }

        public void ReplaceOriginalAnniversary()
        {
            // Writes into the original instance itself, so every holder of that reference sees the
            // new values; Name is not copied.
            OriginalAnniversary.Date = DuplicateAnniversary.Date;
            OriginalAnniversary.YearUnknown = DuplicateAnniversary.YearUnknown;
            OriginalAnniversary.Notes = DuplicateAnniversary.Notes;
        }
    }
}
