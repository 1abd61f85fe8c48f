using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Aufgaben.Dialogs
{
    /// <summary>
    /// Edits a copy of the task categories: add, rename and delete. Categories holds the edited
    /// list; the caller stores it when the dialog ends with OK.
    /// </summary>
    public class EditCategoriesView : Form
    {
        private ListBox listBoxCategories;
        private TextBox textBoxCategory;
        private Button buttonAdd;
        private Button buttonRename;
        private Button buttonDelete;
        private Button buttonOK;
        private Button buttonCancel;

        public List<string> Categories => listBoxCategories.Items.Cast<string>().ToList();

        public EditCategoriesView(IEnumerable<string> categories)
        {
            InitializeComponent();
            listBoxCategories.Items.AddRange(categories.Cast<object>().ToArray());
        }

        private void InitializeComponent()
        {
            listBoxCategories = new ListBox { Location = new Point(12, 12), Size = new Size(200, 186), Name = "listBoxCategories" };
            textBoxCategory = new TextBox { Location = new Point(12, 206), Size = new Size(200, 20), Name = "textBoxCategory" };
            buttonAdd = new Button { Location = new Point(220, 204), Size = new Size(100, 23), Text = "&Hinzufügen", Name = "buttonAdd" };
            buttonRename = new Button { Location = new Point(220, 12), Size = new Size(100, 23), Text = "&Umbenennen", Name = "buttonRename" };
            buttonDelete = new Button { Location = new Point(220, 41), Size = new Size(100, 23), Text = "&Löschen", Name = "buttonDelete" };
            buttonOK = new Button { Location = new Point(164, 240), Size = new Size(75, 23), Text = "OK", DialogResult = DialogResult.OK, Name = "buttonOK" };
            buttonCancel = new Button { Location = new Point(245, 240), Size = new Size(75, 23), Text = "Abbrechen", DialogResult = DialogResult.Cancel, Name = "buttonCancel" };

            listBoxCategories.SelectedIndexChanged += listBoxCategories_SelectedIndexChanged;
            buttonAdd.Click += buttonAdd_Click;
            buttonRename.Click += buttonRename_Click;
            buttonDelete.Click += buttonDelete_Click;

            Controls.AddRange(new Control[] { listBoxCategories, textBoxCategory, buttonAdd, buttonRename, buttonDelete, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new Size(332, 275);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Kategorien verwalten";
        }

        /// <summary>
        /// An empty name or one that another entry already has (ignoring case) is not accepted, so a
        /// rename may change the case of its own entry.
        /// </summary>
        private bool isNewName(string name, int ownIndex = -1)
        {
            return name.Length > 0 &&
                   !Categories.Where((c, i) => i != ownIndex).Any(c => c.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            var name = textBoxCategory.Text.Trim();
            if (isNewName(name))
            {
                listBoxCategories.SelectedIndex = listBoxCategories.Items.Add(name);
            }
        }

        private void buttonRename_Click(object sender, EventArgs e)
        {
            var name = textBoxCategory.Text.Trim();
            if (listBoxCategories.SelectedIndex >= 0 && isNewName(name, listBoxCategories.SelectedIndex))
            {
                listBoxCategories.Items[listBoxCategories.SelectedIndex] = name;
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (listBoxCategories.SelectedIndex >= 0)
            {
                listBoxCategories.Items.RemoveAt(listBoxCategories.SelectedIndex);
            }
        }

        private void listBoxCategories_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxCategories.SelectedItem != null)
            {
                textBoxCategory.Text = listBoxCategories.SelectedItem.ToString();
            }
        }
    }
}
