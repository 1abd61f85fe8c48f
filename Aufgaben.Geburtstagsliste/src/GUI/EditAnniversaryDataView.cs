/*
 * Edits the shared list in AnniversaryList.Instance.Anniversaries through a grid and the fields
 * below it. loadAnniversariesToGrid binds the grid to a copy of that list, which holds the same
 * entry objects. showEntry fills the fields and remembers the shown entry in editedAnniversary, so
 * Apply changes that object in place or adds a new one. Apply, delete and import each change the
 * shared list, save it, rebind the grid and then call showEntry, in that order. The loadingGrid
 * flag keeps the selection events of a rebind from overwriting the fields. A CSV import runs each
 * line through splitCsvLine and parseRecord, and holds back matches of existing entries for
 * DublettenListeView.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Aufgaben.Data;
using Aufgaben.Dialogs;
using Aufgaben.Helpsystem;
using Aufgaben.Images;

namespace Aufgaben.Geburtstagsliste.GUI
{
    /// <summary>
    /// Edits the birthday and anniversary list: add, change, delete and sort entries, import them
    /// from CSV, export the list as HTML and print it. Every change is saved at once.
    /// </summary>
    public partial class EditAnniversaryDataView : Form
    {
        /// <summary>
        /// German names of the AnniversaryTypes, in the order of the enum values.
        /// </summary>
        private static readonly string[] typeNames = { "Geburtstag", "Namenstag", "Hochzeitstag", "Jubiläum", "Todestag" };

        /// <summary>
        /// The entry shown below the grid; null while a new entry is being entered.
        /// </summary>
        private Anniversary editedAnniversary;
        /// <summary>
        /// The field last sorted by; null until the first header click, so the first click on any
        /// column sorts ascending.
        /// </summary>
        private AnniversaryList.SortField? lastSortField;
        /// <summary>
        /// Whether the last sort ran descending; it only flips when the same field is clicked
        /// again.
        /// </summary>
        private bool sortReverse;
        /// <summary>
        /// True while loadAnniversariesToGrid rebinds and reselects, so the SelectionChanged events
        /// raised then do not call showEntry.
        /// </summary>
        private bool loadingGrid;

        public EditAnniversaryDataView()
        {
            InitializeComponent();
            Icon = ImageProvider.GetBirthdayIcon();
            druckenToolStripMenuItem.Image = ImageProvider.GetImage(Images.Images.Drucken);
            // The combo box index equals the enum value: buttonApply casts SelectedIndex to
            // AnniversaryTypes and showEntry casts back, so typeNames must keep the enum order.
            comboBoxType.Items.AddRange(typeNames);
            // Only the designer columns are shown, each bound through its DataPropertyName;
            // otherwise every public property of Anniversary would get a column of its own.
            dataGridViewAnniversaries.AutoGenerateColumns = false;

            if (Settings.Instance.EditAnniversaryDataViewSizeSaved)
            {
                // Must be Manual before Bounds is set, or the designer's CenterScreen would move
                // the window when it is shown.
                StartPosition = FormStartPosition.Manual;
                Bounds = Settings.Instance.EditAnniversaryDataViewBounds;
                WindowState = Settings.Instance.EditAnniversaryDataViewWindowState;
            }
        }

        /// <summary>
        /// Imports the records of a CSV file whose fields lie at the positions given by fields
        /// (CsvSpecification or KlebezettelCsvSpecification). Records that cannot be read are
        /// reported and skipped; entries that already exist are offered in the duplicates list.
        /// </summary>
        public void ImportCsvFile(string fileName, Dictionary<string, int> fields, int expectedRecordLength)
        {
            string[] lines;
            try
            {
                // Reads the whole file first, so a read error ends the import before the list is
                // touched.
                lines = File.ReadAllLines(fileName);
            }
            catch (IOException ex)
            {
                MessageBox.Show(this, "Die Datei konnte nicht gelesen werden: " + ex.Message, "Fehler beim Import", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // This is the shared list itself: records added here are searched by later lines too,
            // so a record repeated in the same file comes up as a duplicate of its first
            // occurrence.
            var anniversaries = AnniversaryList.Instance.Anniversaries;
            var duplicates = new List<AnniversaryDuplicate>();
            // Line numbers counted from 1 for the message; the third line, i = 2, is reported as
            // 3.
            var badLines = new List<int>();
            int added = 0;
            int replaced = 0;

            for (int i = 0; i < lines.Length; i++)
            {
                // Blank and whitespace-only lines are skipped without being reported.
                if (lines[i].Trim().Length == 0)
                {
                    continue;
                }

                var anniversary = parseRecord(splitCsvLine(lines[i]), fields, expectedRecordLength);
                if (anniversary == null)
                {
                    badLines.Add(i + 1);
                    continue;
                }

                // Same name, type, day and month: the duplicates list shows only the year and the
                // notes of both entries side by side.
                var original = anniversaries.Find(a => a.Name == anniversary.Name && a.AnniversaryType == anniversary.AnniversaryType &&
                                                       a.Date.Month == anniversary.Date.Month && a.Date.Day == anniversary.Date.Day);
                if (original != null)
                {
                    // Not added yet; the user decides about it in the duplicates list.
                    duplicates.Add(new AnniversaryDuplicate(original, anniversary));
                }
                else
                {
                    anniversaries.Add(anniversary);
                    added++;
                }
            }

            if (duplicates.Count > 0)
            {
                using (var dublettenListeView = new DublettenListeView { Dubletten = duplicates })
                {
                    // Closing the list without saving keeps all existing entries as they are.
                    if (dublettenListeView.ShowDialog(this) == DialogResult.OK)
                    {
                        foreach (var duplicate in duplicates)
                        {
                            // Any other action, such as Ignorieren, leaves the existing entry and
                            // drops the imported one.
                            if (duplicate.DuplicateAction == DuplicateAction.Ersetzen)
                            {
                                duplicate.ReplaceOriginalAnniversary();
                                replaced++;
                            }
                            else if (duplicate.DuplicateAction == DuplicateAction.Neu)
                            {
                                anniversaries.Add(duplicate.DuplicateAnniversary);
                                added++;
                            }
                        }
                    }
                }
            }

            // Runs even when nothing changed; afterwards the grid has no selection and the fields
            // are empty for a new entry.
            AnniversaryList.SaveDataToXML();
            loadAnniversariesToGrid(null);
            showEntry(null);

            // added counts both new records and duplicates chosen as Neu, e.g. "3 Einträge
            // hinzugefügt, 1 Einträge ersetzt."
            var message = string.Format("{0} Einträge hinzugefügt, {1} Einträge ersetzt.", added, replaced);
            if (badLines.Count > 0)
            {
                // Lists the line numbers separated by commas, e.g. "…: 2, 7".
                message += "\n\nFolgende Zeilen konnten nicht gelesen werden und wurden nicht importiert: " + string.Join(", ", badLines);
            }
            MessageBox.Show(this, message, "Import abgeschlossen", MessageBoxButtons.OK,
                badLines.Count > 0 ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns null when the record has not the expected number of fields or a field cannot be
        /// read.
        /// </summary>
        private static Anniversary parseRecord(string[] record, Dictionary<string, int> fields, int expectedRecordLength)
        {
            // A semicolon outside quotes adds a field: with an expected length of 5, the line
            // "A;B;C;D;E;F" yields 6 fields and is rejected.
            if (record.Length != expectedRecordLength)
            {
                return null;
            }

            // fields must hold the keys Name, Date, AnniversaryType, YearUnknown and Notes; each
            // value is a position in the split record.
            var name = record[fields[nameof(Anniversary.Name)]].Trim();
            // The date is read in German form, e.g. "24.12.1980". Enum.TryParse ignores case and
            // also accepts numbers, so "birthday" gives Birthday, while a number that names no
            // member parses but then fails IsDefined.
            if (name.Length == 0
                || !DateTime.TryParse(record[fields[nameof(Anniversary.Date)]].Trim(), CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.None, out var date)
                || !Enum.TryParse(record[fields[nameof(Anniversary.AnniversaryType)]].Trim(), true, out AnniversaryTypes type)
                || !Enum.IsDefined(typeof(AnniversaryTypes), type))
            {
                return null;
            }

            // The year flag is written as 0/1 or as False/True.
            bool yearUnknown;
            var yearUnknownText = record[fields[nameof(Anniversary.YearUnknown)]].Trim();
            // "1" gives true and "0" false; other text goes to bool.TryParse, which accepts "True"
            // or "false" in any case, and anything else such as "ja" rejects the record.
            if (yearUnknownText == "0" || yearUnknownText == "1")
            {
                yearUnknown = yearUnknownText == "1";
            }
            else if (!bool.TryParse(yearUnknownText, out yearUnknown))
            {
                return null;
            }

            // date.Date drops any time of day; notes may be empty.
            return new Anniversary
            {
                Name = name,
                Date = date.Date,
                YearUnknown = yearUnknown,
                Notes = record[fields[nameof(Anniversary.Notes)]].Trim(),
                AnniversaryType = type
            };
        }

        /// <summary>
        /// Splits one line at semicolons; a field in double quotes may contain semicolons, and a
        /// doubled quote stands for a quote.
        /// </summary>
        private static string[] splitCsvLine(string line)
        {
            // Example: a;"b;c";"say ""hi""" splits into a, b;c and say "hi", with the enclosing
            // quotes removed.
            var fields = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;

            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                // A doubled quote counts as a literal quote only inside quotes; outside, ""
                // toggles quoting twice and adds nothing.
                if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                {
                    field.Append('"');
                    i++;
                }
                else if (c == '"')
                {
                    // A quote also toggles quoting in the middle of a field, and the quote itself
                    // is never kept.
                    quoted = !quoted;
                }
                else if (c == ';' && !quoted)
                {
                    fields.Add(field.ToString());
                    field.Clear();
                }
                else
                {
                    field.Append(c);
                }
            }

            // The last field is added after the loop, so n unquoted semicolons give n + 1 fields;
            // "a;" gives a and an empty field, and an empty line gives one empty field.
            fields.Add(field.ToString());
            return fields.ToArray();
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            // A name of only spaces counts as missing.
            if (textBoxName.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "Bitte geben Sie einen Namen ein.", "Name fehlt", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxName.Focus();
                return;
            }

            // An entry picked in the grid is the same object as in the shared list, so it is
            // changed in place.
            var anniversary = editedAnniversary ?? new Anniversary();
            anniversary.AnniversaryType = (AnniversaryTypes)comboBoxType.SelectedIndex;
            anniversary.Name = textBoxName.Text.Trim();
            // Only the day is kept, without the picker's time of day.
            anniversary.Date = dateTimePickerDate.Value.Date;
            anniversary.YearUnknown = checkBoxYearUnknown.Checked;
            // Unlike the name, the notes are stored untrimmed.
            anniversary.Notes = textBoxNotes.Text;
            if (editedAnniversary == null)
            {
                AnniversaryList.Instance.Anniversaries.Add(anniversary);
            }

            AnniversaryList.SaveDataToXML();
            loadAnniversariesToGrid(anniversary);
            // editedAnniversary then points at the saved entry, so a second Apply changes it again
            // rather than adding a copy.
            showEntry(anniversary);
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // showEntry disables the button when nothing is shown; this guard covers the same
            // case.
            if (editedAnniversary == null)
            {
                return;
            }

            if (MessageBox.Show(this, "Soll der Eintrag \"" + editedAnniversary.Name + "\" wirklich gelöscht werden?", "Eintrag löschen",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Removes by reference, so the shown object is removed, not another entry with
                // equal values.
                AnniversaryList.Instance.Anniversaries.Remove(editedAnniversary);
                AnniversaryList.SaveDataToXML();
                loadAnniversariesToGrid(null);
                showEntry(null);
            }
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            // Only clears the selection and the fields; nothing is added until Apply.
            loadAnniversariesToGrid(null);
            showEntry(null);
            textBoxName.Focus();
        }

        private void dataGridViewAnniversaries_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Shows -1 as "-", as DisplayAnniverariesView does.
            if (e.ColumnIndex == ColumnAge.Index && e.Value is int age && age == -1)
            {
                e.Value = "-";
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// The columns are in the order of AnniversaryList.SortField; a second click on the same
        /// column sorts the other way round.
        /// </summary>
        private void dataGridViewAnniversaries_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var sortField = (AnniversaryList.SortField)e.ColumnIndex;
            // Clicking Name three times gives ascending, descending, ascending; clicking another
            // column in between starts it again ascending.
            sortReverse = sortField == lastSortField && !sortReverse;
            lastSortField = sortField;
            // Sorts the shared list in place; the rebind then copies the new order into the grid.
            AnniversaryList.Instance.SortList(sortField, sortReverse);
            loadAnniversariesToGrid(editedAnniversary);
            // With programmatic sort mode the grid does not manage the arrows, so all are cleared
            // and only the clicked column gets one.
            foreach (DataGridViewColumn column in dataGridViewAnniversaries.Columns)
            {
                column.HeaderCell.SortGlyphDirection = SortOrder.None;
            }
            dataGridViewAnniversaries.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = sortReverse ? SortOrder.Descending : SortOrder.Ascending;
        }

        private void dataGridViewAnniversaries_SelectionChanged(object sender, EventArgs e)
        {
            // CurrentRow is null when the selection was cleared; the bound item is the entry
            // object of the shared list.
            if (!loadingGrid && dataGridViewAnniversaries.CurrentRow?.DataBoundItem is Anniversary anniversary)
            {
                showEntry(anniversary);
            }
        }

        private void druckenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var printDialogView = new PrintDialogView())
            {
                // The printout is built from the list in its current order.
                printDialogView.HtmlDocument = AnniversaryController.PrintAnniversaries(AnniversaryList.Instance.Anniversaries);
                printDialogView.ShowDialog(this);
            }
        }

        private void EditAnniversaryDataView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A minimized window is stored as Normal so the form does not reopen minimized.
            Settings.Instance.EditAnniversaryDataViewWindowState = WindowState == FormWindowState.Minimized ? FormWindowState.Normal : WindowState;
            // When maximized or minimized, RestoreBounds keeps the normal size and position.
            Settings.Instance.EditAnniversaryDataViewBounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            // The constructor only restores the bounds once this flag is set.
            Settings.Instance.EditAnniversaryDataViewSizeSaved = true;
            Settings.Save();
            // Keeps the order chosen by sorting.
            AnniversaryList.SaveDataToXML();
        }

        private void EditAnniversaryDataView_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see these keys first, so Escape closes the form even while
            // typing in a field.
            if (e.KeyCode == Keys.F1)
            {
                HelpsystemController.OpenPDFHelp();
            }
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// The grid is bound here, as in DublettenListeView, and starts without a selection so that
        /// the fields below it take a new entry.
        /// </summary>
        private void EditAnniversaryDataView_Shown(object sender, EventArgs e)
        {
            loadAnniversariesToGrid(null);
            showEntry(null);
        }

        private void exportierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog())
            {
                dialog.Title = "Geburtstage und Jubiläen exportieren";
                dialog.Filter = "HTML-Dateien (*.htm)|*.htm";
                dialog.FileName = "Geburtstage.htm";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Exports the list in its current order to the chosen file.
                    AnniversaryController.ExportAnniversariesToHtml(AnniversaryList.Instance.Anniversaries, dialog.FileName);
                }
            }
        }

        private void importierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The two import formats differ only in field positions and record length.
            importCsv(CsvSpecification.Fields, CsvSpecification.ExpectedRecordLength);
        }

        private void klebezettelImportierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            importCsv(KlebezettelCsvSpecification.Fields, KlebezettelCsvSpecification.ExpectedRecordLength);
        }

        private void importCsv(Dictionary<string, int> fields, int expectedRecordLength)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Title = "Geburtstage und Jubiläen importieren";
                dialog.Filter = "CSV-Dateien (*.csv)|*.csv|Alle Dateien (*.*)|*.*";
                // Cancelling the dialog leaves the list unchanged.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    ImportCsvFile(dialog.FileName, fields, expectedRecordLength);
                }
            }
        }

        /// <summary>
        /// Binds the grid again (sorting and adding replace or change the list) and selects the given
        /// entry, or none with null. The fields below the grid are left as they are.
        /// </summary>
        private void loadAnniversariesToGrid(Anniversary selected)
        {
            loadingGrid = true;
            // A copy of the list: binding the same list again would reuse its old list position,
            // which lies beyond the end after a delete.
            dataGridViewAnniversaries.DataSource = new List<Anniversary>(AnniversaryList.Instance.Anniversaries);
            // Binding makes the first row current; clearing the current cell and the selection
            // leaves no row selected when selected is null.
            dataGridViewAnniversaries.CurrentCell = null;
            dataGridViewAnniversaries.ClearSelection();
            foreach (DataGridViewRow row in dataGridViewAnniversaries.Rows)
            {
                // The copy holds the same objects as the shared list, so comparing references
                // finds the entry.
                if (selected != null && row.DataBoundItem == selected)
                {
                    // The current cell is set before the row is selected, since moving the current
                    // cell changes the selection.
                    dataGridViewAnniversaries.CurrentCell = row.Cells[ColumnName.Index];
                    row.Selected = true;
                }
            }
            loadingGrid = false;
        }

        private void schließenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void showEntry(Anniversary anniversary)
        {
            editedAnniversary = anniversary;
            // With null the fields are reset to Birthday, an empty name and notes, today's date
            // and a known year, and delete is disabled.
            comboBoxType.SelectedIndex = (int)(anniversary?.AnniversaryType ?? AnniversaryTypes.Birthday);
            textBoxName.Text = anniversary?.Name ?? string.Empty;
            dateTimePickerDate.Value = anniversary?.Date ?? DateTime.Today;
            checkBoxYearUnknown.Checked = anniversary?.YearUnknown ?? false;
            textBoxNotes.Text = anniversary?.Notes ?? string.Empty;
            buttonDelete.Enabled = anniversary != null;
        }
    }
}
