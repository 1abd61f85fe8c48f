/*
 * Lists imported entries that match existing ones by name and date, lets the user pick an action
 * per row, and returns the chosen rows. Set Dubletten before showing the form, because the list is
 * bound to the grid in the Shown handler. While cells are drawn, year and notes cells are shown
 * bold on yellow when the imported and original values differ. F1 opens the help PDF and Escape
 * closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Aufgaben.Helpsystem;

namespace Aufgaben.Geburtstagsliste.GUI
{
    public partial class DublettenListeView : Form
    {
        public List<AnniversaryDuplicate> Dubletten { get; set; }
        /// <summary>
        /// Scans the grid again on every read, so it reflects the current row values.
        /// </summary>
        public List<AnniversaryDuplicate> SelectedItems { get { return getSelectedItems(); } }
        private Font boldFont;

        public DublettenListeView()
        {
            InitializeComponent();
        }

        private static bool isChecked(DataGridViewRow row)
        {
            // Column 0 is the action column; an empty cell counts as not selected.
            return row.Cells[0].Value != null && (bool)row.Cells[0].Value;
        }

        private void dataGridViewDubletten_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if(dataGridViewDubletten.Rows[e.RowIndex].DataBoundItem is AnniversaryDuplicate duplicate)
            {
                hilightDifferentValues(e, duplicate);
            }
        }

        private void DublettenListeView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                HelpsystemController.OpenPDFHelp();
            }
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void DublettenListeView_Shown(object sender, EventArgs e)
        {
            // The choices are added before binding so the bound action values have matching combo
            // entries.
            ColumnCheck.Items.AddRange(new object[] { DuplicateAction.Ignorieren, DuplicateAction.Ersetzen, DuplicateAction.Neu });
            loadDublettenToGrid();
        }

        private List<AnniversaryDuplicate> getSelectedItems()
        {
            List<AnniversaryDuplicate> selectedDubletten = new List<AnniversaryDuplicate>();

            foreach (DataGridViewRow row in dataGridViewDubletten.Rows)
            {
                if (isChecked(row))
                {
                    selectedDubletten.Add(row.DataBoundItem as AnniversaryDuplicate);
                }
            }

            return selectedDubletten;
        }

        private void hilightDifferentValues(DataGridViewCellFormattingEventArgs e, AnniversaryDuplicate duplicate)
        {
            if ((isNotesColumn(e.ColumnIndex) && duplicate.IsNotesDifferent) || (isYearColumn(e.ColumnIndex) && duplicate.IsYearDifferent))
            {
                // One bold font is built from the first highlighted cell, reused for later cells,
                // and disposed with the form.
                e.CellStyle.Font = boldFont ??= new Font(e.CellStyle.Font, FontStyle.Bold);
                e.CellStyle.BackColor = Color.Yellow;
            }
        }

        private bool isNotesColumn(int columnIndex)
        {
            // Both the imported and the original column match, so the two differing cells are
            // highlighted together.
            return columnIndex.Equals(ColumnNotes.Index) || columnIndex.Equals(columnNotesOriginal.Index);
        }

        private bool isYearColumn(int columnIndex)
        {
            return columnIndex.Equals(ColumnYear.Index) || columnIndex.Equals(columnYearOriginal.Index);
        }

        private void loadDublettenToGrid()
        {
            // Must be set before DataSource, so that only the designer columns are shown.
            dataGridViewDubletten.AutoGenerateColumns = false;
            dataGridViewDubletten.DataSource = Dubletten;
        }
    }
}
