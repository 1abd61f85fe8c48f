/*
 * Shows a caller-supplied list of backups, each a name with its time, newest first in a read-only
 * grid, and lets the user pick at most one backup per type to restore. The constructor fills the
 * grid once through showBackups, and every selection change rechecks the picked rows and enables
 * the restore button only for a valid choice. SelectedBackups maps selected row indices back into
 * allBackups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Aufgaben.Tools.GUI
{
    public partial class RestoreView : Form
    {
        /// <summary>
        /// Replaced in the constructor and again by showBackups with a sorted list; its order must
        /// stay equal to the grid's row order.
        /// </summary>
        private List<KeyValuePair<string, DateTime>> allBackups = new List<KeyValuePair<string, DateTime>>();

        /// <summary>
        /// Computed on each read from the current grid selection, in row order.
        /// </summary>
        public List<KeyValuePair<string, DateTime>> SelectedBackups
        {
            get
            {
                return getSelectedBackups();
            }
        }

        public RestoreView(List<KeyValuePair<string, DateTime>> backups)
        {
            // Must run before showBackups, which fills the grid this call creates.
            InitializeComponent();
            allBackups = backups;
            showBackups();
        }

        private void dataGridViewBackups_SelectionChanged(object sender, EventArgs e)
        {
            // Disabling after the message keeps an invalid choice from being confirmed through the
            // button's OK dialog result.
            if (moreThanOneItemOfAKindSelected())
            {
                MessageBox.Show("Sie können nur eine Version pro Sicherungstyp wiederherstellen", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                buttonRestore.Enabled = false;
                return;
            }

            buttonRestore.Enabled = dataGridViewBackups.SelectedRows.Count > 0;
        }

        private List<KeyValuePair<string, DateTime>> getSelectedBackups()
        {
            var selectedBackups = new List<KeyValuePair<string, DateTime>>();
            foreach (DataGridViewRow row in dataGridViewBackups.Rows)
            {
                if (row.Selected == true)
                {
                    // Row index equals list index because showBackups added one row per entry in
                    // list order, and the grid allows neither sorting nor added rows.
                    selectedBackups.Add(allBackups[row.Index]);
                }
            }
            return selectedBackups;
        }

        /// <summary>
        /// Substrings are tested case-sensitively in this order, so a name holding both "tasks" and
        /// "settings" counts as Aufgaben; no match gives an empty type, which the duplicate check
        /// never counts.
        /// </summary>
        private string getTypeFromBackupName(string backupName)
        {
            if (backupName.Contains("tasks"))
                return "Aufgaben";
            if (backupName.Contains("geburtstage"))
                return "Geburtstage";
            if (backupName.Contains("settings"))
                return "Einstellungen";
            return "";
        }

        private bool moreThanOneItemOfAKindSelected()
        {
            // More than three selected rows are rejected whatever their types, since only three
            // types exist.
            if (dataGridViewBackups.SelectedRows.Count > 3)
                return true;

            int tasksNr = 0;
            int bdayNr = 0;
            int settingsNr = 0;
            foreach (DataGridViewRow row in dataGridViewBackups.SelectedRows)
            {
                if (row.Cells[0].Value.ToString().Equals("Aufgaben"))
                    tasksNr++;
                else if (row.Cells[0].Value.ToString().Equals("Geburtstage"))
                    bdayNr++;
                else if (row.Cells[0].Value.ToString().Equals("Einstellungen"))
                    settingsNr++;
                // Checked after each row so the first repeat returns at once, e.g. rows Aufgaben,
                // Geburtstage, Aufgaben return true on the third.
                if (tasksNr > 1 || settingsNr > 1 || bdayNr > 1)
                    return true;
            }
            return false;
        }

        private void RestoreView_KeyDown(object sender, KeyEventArgs e)
        {
            // The form's KeyPreview lets Escape reach this handler even while the grid has focus.
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        private void showBackups()
        {
            dataGridViewBackups.Rows.Clear();
            List<DataGridViewRow> backupList = new List<DataGridViewRow>();

            // Sorting by time descending puts the newest backup in the first row; ToList builds a
            // new list, leaving the caller's list in its own order.
            allBackups = allBackups.OrderByDescending(b => b.Value).ToList();
            foreach (KeyValuePair<string, DateTime> backup in allBackups)
            {
                DataGridViewRow row = new DataGridViewRow();
                row.Cells.Add(new DataGridViewTextBoxCell());
                row.Cells.Add(new DataGridViewTextBoxCell());
                row.Cells[0].Value = getTypeFromBackupName(backup.Key);
                row.Cells[1].Value = backup.Value;
                backupList.Add(row);
            }
            dataGridViewBackups.Rows.AddRange(backupList.ToArray());
        }
    }
}
