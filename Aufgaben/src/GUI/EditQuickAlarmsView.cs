/*
 * A dialog for editing a caller-owned list of quick alarm templates. A grid bound to that list
 * sits below an edit panel with fields for title, value, unit and begin minutes. Double-clicking a
 * row loads that template into the panel. saveEntry writes the panel back into the current
 * template, adds it to the list if it is missing, rebinds the grid and starts a blank template.
 * Deleting from the context menu removes the selected templates from the same list, so cancelling
 * the dialog does not undo changes already made.
 */
using Aufgaben.Data;
using Aufgaben.Helpsystem;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Aufgaben.GUI
{
  public class EditQuickAlarmsView : Form
  {
    /// <summary>
    /// Must be set before Load. The dialog adds to and removes from this list directly.
    /// </summary>
    public List<QuickAlarmTemplate> QuickAlarmTemplates { get; set; }

    /// <summary>
    /// The template the edit panel works on: either a fresh instance not yet in the list, or the
    /// grid's bound instance after a double-click. Whether the list contains it decides whether a
    /// save adds a new entry or updates an existing one.
    /// </summary>
    private QuickAlarmTemplate currentQuickAlarmTemplate = null;
    /// <summary>
    /// The combo box is bound to this array, so selections are restored by finding an element here
    /// with a matching Name.
    /// </summary>
    private QuickAlarmTemplateUnit[] units = QuickAlarmTemplateUnit.GetAlarmTemplateUnits();

    private IContainer components = null;
    private Panel panelEdit;
    private DataGridViewPlus dataGridViewPlusQuickAlarmTemplates;
    private Panel panel1;
    private Button buttonCancel;
    private Button buttonSave;
    private Label labelTitle;
    private ComboBox comboBoxUnit;
    private NumericUpDown numericUpDownValue;
    private Label labelErinnerungIn;
    private TextBox textBoxTitel;
    private Button buttonSaveEntry;
    private Button buttonNeu;
    private DataGridViewTextBoxColumn columnTitle;
    private DataGridViewTextBoxColumn columnWert;
    private DataGridViewTextBoxColumn columnEinheit;
    private Label labelMinutenVorher;
    private NumericUpDown numericUpDownBeginMinutesBefore;
    private Label labelBeginnText;
    private ContextMenuStrip contextMenuStrip1;
    private ToolStripMenuItem deleteEntryToolStripMenuItem;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
    private DataGridViewTextBoxColumn ColumnBeginnVorher;

    public EditQuickAlarmsView()
    {
      InitializeComponent();
      this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
      // Only the designer columns are shown. This must happen before the DataSource is set in
      // Load.
      dataGridViewPlusQuickAlarmTemplates.AutoGenerateColumns = false;
      comboBoxUnit.DataSource = units;
      comboBoxUnit.SelectedIndex= 0;
      comboBoxUnit.DisplayMember = nameof(QuickAlarmTemplateUnit.Name);

      // Gives the change checks and saveEntry an instance to work on before any row has been
      // double-clicked.
      currentQuickAlarmTemplate = new QuickAlarmTemplate();
    }

    private void addNewQuickAlarmTemplate()
    {
      currentQuickAlarmTemplate = new QuickAlarmTemplate();
      textBoxTitel.Text = string.Empty;
      // These defaults apply after every save and every New click. The designer starts begin
      // minutes at 5, so only the very first template opens with 5 instead of 10.
      numericUpDownValue.Value= 5;
      numericUpDownBeginMinutesBefore.Value = 10;
      comboBoxUnit.SelectedIndex = 0;
      // Clearing an already empty title raises no TextChanged event, so the button is disabled
      // explicitly here.
      buttonSaveEntry.Enabled = false;
      textBoxTitel.Focus();
    }

    /// <summary>
    /// Compares each panel field with the stored template and stops at the first difference.
    /// Example: a title of "Tee" against a stored "Tee" with value 5 against 10 returns true at
    /// wertWeichtAb, so unit and begin are not checked.
    /// </summary>
    bool aktuellerDatensatzWurdeGeaendert()
    {
      return titelWeichtAb() || wertWeichtAb() || einheitWeichtAb() || beginnWeichtAb();
    }

    private void buttonNeu_Click(object sender, EventArgs e)
    {
      addNewQuickAlarmTemplate();
    }

    private void buttonSave_Click(object sender, EventArgs e)
    {
      // The pending entry is handled before DialogResult is set, because setting DialogResult
      // closes the modal form. Answering No discards the edits.
      CheckForCurrentAlarmTemplateUnsavedChanges();
      DialogResult = DialogResult.OK;
    }

    private void buttonSaveEntry_Click(object sender, EventArgs e)
    {
      saveEntry();
    }

    /// <summary>
    /// Prompts only when currentAlarmTemplateHasChanged reports pending edits. Yes adds or updates
    /// the template through saveEntry, which then resets the panel to a blank template.
    /// </summary>
    private void CheckForCurrentAlarmTemplateUnsavedChanges()
    {
      if (currentAlarmTemplateHasChanged())
        if (MessageBox.Show("Der aktuell bearbeitete Datensatz wurde noch nicht übernommen. Wollen Sie die Änderungen übernehmen?",
                        "nicht übernommene Änderungen",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question
                        )
         == DialogResult.Yes)
        {
          saveEntry();
        }
    }

    /// <summary>
    /// A blank title never counts as a change. A titled template that is not yet in the list always
    /// does.
    /// </summary>
    private bool currentAlarmTemplateHasChanged()
    {
      // A title of only spaces counts as blank, which matches the rule that enables the save-entry
      // button.
      bool textBoxTitelHasText = !string.IsNullOrWhiteSpace(textBoxTitel.Text);
      bool templateExistsInList = QuickAlarmTemplates.Contains(currentQuickAlarmTemplate);
      if (textBoxTitelHasText)
      {
        if (!templateExistsInList)
        {
          return true;
        }
        else
        {
          // The field comparisons run only for templates already in the list, so a fresh template
          // is never compared field by field.
          if (aktuellerDatensatzWurdeGeaendert())
          {
            return true;
          }
        }
      }
      return false;
    }

    private void dataGridViewPlusQuickAlarmTemplates_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      // RowIndex -1 is the column header row.
      if (e.RowIndex > -1)
      {
        var row = dataGridViewPlusQuickAlarmTemplates.Rows[e.RowIndex];
        if (row.DataBoundItem is QuickAlarmTemplate quickAlarmTemplate)
        {
          // This is the bound instance itself, so saveEntry writes into it in place and the
          // Contains check keeps it from being added a second time.
          currentQuickAlarmTemplate = quickAlarmTemplate;
          textBoxTitel.Text = currentQuickAlarmTemplate.Title;
          // NumericUpDown throws ArgumentOutOfRangeException for values outside 1..1000000.
          numericUpDownValue.Value = currentQuickAlarmTemplate.Value;
          // Matched by Name, not by instance, against the combo box's own unit objects.
          comboBoxUnit.SelectedItem = units.FirstOrDefault(u => u.Name.Equals(quickAlarmTemplate.Unit.Name));
          numericUpDownBeginMinutesBefore.Value = currentQuickAlarmTemplate.BeginBeforeMinutes;
        }
      }
    }

    private void deleteEntryToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // With FullRowSelect, clicking any cell selects its whole row, so SelectedRows reflects what
      // the user marked.
      if (dataGridViewPlusQuickAlarmTemplates.SelectedRows.Count > 0)
      {
        string pluralOrSingular = dataGridViewPlusQuickAlarmTemplates.SelectedRows.Count > 1 ? "gewählten Erinnerungsvorlagen" : "gewählte Erinnerungsvorlage";
        if (MessageBox.Show($"Wollen Sie die {pluralOrSingular} wirklich löschen?", "Frage", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
          // A row's DataBoundItem reads the list by the row's index, so the templates are taken
          // from the selected rows before the first removal shifts the list.
          foreach (var quickAlarmTemplate in dataGridViewPlusQuickAlarmTemplates.SelectedRows.Cast<DataGridViewRow>()
                     .Select(row => row.DataBoundItem).OfType<QuickAlarmTemplate>().ToList())
            QuickAlarmTemplates.Remove(quickAlarmTemplate);

          // If the template being edited was one of those removed, currentQuickAlarmTemplate still
          // points to it, and a later save adds it back as a new entry because Contains is now
          // false.
          refreshDataSource();
        }
      }
    }

    private void EditQuickAlarmsView_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      // Raised by F1 while the dialog has focus.
      HelpsystemController.OpenPDFHelp();
    }

    private void EditQuickAlarmsView_Load(object sender, EventArgs e)
    {
      // QuickAlarmTemplates must be non-null here. The grid then shows the caller's list itself,
      // not a copy.
      dataGridViewPlusQuickAlarmTemplates.DataSource = QuickAlarmTemplates;
    }

    bool beginnWeichtAb()
    {
      // The cast to int matches the int field, so a stored 10 compared with a control value of 10
      // counts as equal.
      return !currentQuickAlarmTemplate.BeginBeforeMinutes.Equals((int)numericUpDownBeginMinutesBefore.Value);
    }

    bool einheitWeichtAb()
    {
      // Units are compared by Name, the same way the double-click handler restores the selection.
      return !currentQuickAlarmTemplate.Unit.Name.Equals(getSelectedUnit().Name);
    }

    private QuickAlarmTemplateUnit getSelectedUnit()
    {
      // Without a ValueMember, SelectedValue is the selected unit object itself. The as cast
      // yields null for anything else.
      return comboBoxUnit.SelectedValue as QuickAlarmTemplateUnit;
    }

    private void refreshDataSource()
    {
      // A plain List raises no change notifications, and assigning the same instance again does
      // not rebind, so the source is cleared first to make the grid re-read the list. Its
      // CurrencyManager is refreshed as well: it would keep a row position beyond a shrunk list.
      dataGridViewPlusQuickAlarmTemplates.DataSource = null;
      ((CurrencyManager)BindingContext[QuickAlarmTemplates]).Refresh();
      dataGridViewPlusQuickAlarmTemplates.DataSource = QuickAlarmTemplates;
    }

    void saveEntry()
    {
      // When the current template is the grid's bound instance, these writes change the list entry
      // directly, and the refresh below shows the new values.
      currentQuickAlarmTemplate.Title = textBoxTitel.Text;
      currentQuickAlarmTemplate.Unit = getSelectedUnit();
      currentQuickAlarmTemplate.Value = (int)numericUpDownValue.Value;
      currentQuickAlarmTemplate.BeginBeforeMinutes = (int)numericUpDownBeginMinutesBefore.Value;
      if (!QuickAlarmTemplates.Contains(currentQuickAlarmTemplate))
      {
        QuickAlarmTemplates.Add(currentQuickAlarmTemplate);
      }
      refreshDataSource();
      // Starts a fresh template so the next save adds a new entry instead of overwriting the one
      // just stored.
      addNewQuickAlarmTemplate();
    }

    private void textBoxTitel_TextChanged(object sender, EventArgs e)
    {
      // This handler keeps the save-entry button usable only while the title has visible text.
      buttonSaveEntry.Enabled = !string.IsNullOrWhiteSpace(textBoxTitel.Text);
    }

    bool titelWeichtAb()
    {
      // The comparison is exact and case-sensitive, so "Tee" against "tee" or "Tee " counts as a
      // change.
      return !currentQuickAlarmTemplate.Title.Equals(textBoxTitel.Text);
    }

    bool wertWeichtAb()
    {
      return !currentQuickAlarmTemplate.Value.Equals((int)numericUpDownValue.Value);
    }

    protected override void Dispose(bool disposing)
    {
      // components holds the context menu, which was created with this container, so disposing it
      // releases the menu.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Four read-only columns are added to the grid, for title, value, unit and begin minutes. The
    /// cancel button doubles as the form's CancelButton, so Escape or Abbrechen closes with Cancel
    /// without the unsaved-entry prompt that Speichern shows. The grid uses full-row selection,
    /// takes edits only from code, and offers deletion through its context menu.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      this.panelEdit = new Panel();
      this.labelMinutenVorher = new Label();
      this.numericUpDownBeginMinutesBefore = new NumericUpDown();
      this.labelBeginnText = new Label();
      this.buttonNeu = new Button();
      this.buttonSaveEntry = new Button();
      this.comboBoxUnit = new ComboBox();
      this.numericUpDownValue = new NumericUpDown();
      this.labelErinnerungIn = new Label();
      this.textBoxTitel = new TextBox();
      this.labelTitle = new Label();
      this.panel1 = new Panel();
      this.buttonCancel = new Button();
      this.buttonSave = new Button();
      this.columnTitle = new DataGridViewTextBoxColumn();
      this.columnWert = new DataGridViewTextBoxColumn();
      this.columnEinheit = new DataGridViewTextBoxColumn();
      this.dataGridViewPlusQuickAlarmTemplates = new DataGridViewPlus();
      this.contextMenuStrip1 = new ContextMenuStrip(this.components);
      this.deleteEntryToolStripMenuItem = new ToolStripMenuItem();
      this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
      this.ColumnBeginnVorher = new DataGridViewTextBoxColumn();
      this.panelEdit.SuspendLayout();
      ((ISupportInitialize)(this.numericUpDownBeginMinutesBefore)).BeginInit();
      ((ISupportInitialize)(this.numericUpDownValue)).BeginInit();
      this.panel1.SuspendLayout();
      ((ISupportInitialize)(this.dataGridViewPlusQuickAlarmTemplates)).BeginInit();
      this.contextMenuStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelEdit
      // 
      this.panelEdit.Controls.Add(this.labelMinutenVorher);
      this.panelEdit.Controls.Add(this.numericUpDownBeginMinutesBefore);
      this.panelEdit.Controls.Add(this.labelBeginnText);
      this.panelEdit.Controls.Add(this.buttonNeu);
      this.panelEdit.Controls.Add(this.buttonSaveEntry);
      this.panelEdit.Controls.Add(this.comboBoxUnit);
      this.panelEdit.Controls.Add(this.numericUpDownValue);
      this.panelEdit.Controls.Add(this.labelErinnerungIn);
      this.panelEdit.Controls.Add(this.textBoxTitel);
      this.panelEdit.Controls.Add(this.labelTitle);
      this.panelEdit.Dock = DockStyle.Top;
      this.panelEdit.Location = new Point(0, 0);
      this.panelEdit.Name = "panelEdit";
      this.panelEdit.Size = new Size(464, 94);
      this.panelEdit.TabIndex = 0;
      // 
      // labelMinutenVorher
      // 
      this.labelMinutenVorher.AutoSize = true;
      this.labelMinutenVorher.Location = new Point(115, 64);
      this.labelMinutenVorher.Name = "labelMinutenVorher";
      this.labelMinutenVorher.Size = new Size(78, 13);
      this.labelMinutenVorher.TabIndex = 9;
      this.labelMinutenVorher.Text = "Minuten vorher";
      // 
      // numericUpDownBeginMinutesBefore
      // 
      this.numericUpDownBeginMinutesBefore.Increment = new decimal(new int[] { 5, 0, 0, 0 });
      this.numericUpDownBeginMinutesBefore.Location = new Point(54, 62);
      this.numericUpDownBeginMinutesBefore.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
      this.numericUpDownBeginMinutesBefore.Name = "numericUpDownBeginMinutesBefore";
      this.numericUpDownBeginMinutesBefore.Size = new Size(55, 20);
      this.numericUpDownBeginMinutesBefore.TabIndex = 8;
      this.numericUpDownBeginMinutesBefore.Value = new decimal(new int[] { 5, 0, 0, 0 });
      // 
      // labelBeginnText
      // 
      this.labelBeginnText.AutoSize = true;
      this.labelBeginnText.Location = new Point(8, 65);
      this.labelBeginnText.Name = "labelBeginnText";
      this.labelBeginnText.Size = new Size(40, 13);
      this.labelBeginnText.TabIndex = 7;
      this.labelBeginnText.Text = "Beginn";
      // 
      // buttonNeu
      // 
      this.buttonNeu.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.buttonNeu.Location = new Point(347, 10);
      this.buttonNeu.Name = "buttonNeu";
      this.buttonNeu.Size = new Size(101, 23);
      this.buttonNeu.TabIndex = 6;
      this.buttonNeu.Text = "Neue Vorlage";
      this.buttonNeu.UseVisualStyleBackColor = true;
      this.buttonNeu.Click += new EventHandler(this.buttonNeu_Click);
      // 
      // buttonSaveEntry
      // 
      this.buttonSaveEntry.Enabled = false;
      this.buttonSaveEntry.Location = new Point(337, 65);
      this.buttonSaveEntry.Name = "buttonSaveEntry";
      this.buttonSaveEntry.Size = new Size(111, 23);
      this.buttonSaveEntry.TabIndex = 5;
      this.buttonSaveEntry.Text = "&Eintrag speichern";
      this.buttonSaveEntry.UseVisualStyleBackColor = true;
      this.buttonSaveEntry.Click += new EventHandler(this.buttonSaveEntry_Click);
      // 
      // comboBoxUnit
      // 
      this.comboBoxUnit.DropDownStyle = ComboBoxStyle.DropDownList;
      this.comboBoxUnit.FormattingEnabled = true;
      this.comboBoxUnit.Location = new Point(145, 36);
      this.comboBoxUnit.Name = "comboBoxUnit";
      this.comboBoxUnit.Size = new Size(121, 21);
      this.comboBoxUnit.TabIndex = 4;
      // 
      // numericUpDownValue
      // 
      this.numericUpDownValue.Increment = new decimal(new int[] { 5, 0, 0, 0 });
      this.numericUpDownValue.Location = new Point(83, 36);
      this.numericUpDownValue.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
      this.numericUpDownValue.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.numericUpDownValue.Name = "numericUpDownValue";
      this.numericUpDownValue.Size = new Size(55, 20);
      this.numericUpDownValue.TabIndex = 3;
      this.numericUpDownValue.Value = new decimal(new int[] { 5, 0, 0, 0 });
      // 
      // labelErinnerungIn
      // 
      this.labelErinnerungIn.AutoSize = true;
      this.labelErinnerungIn.Location = new Point(8, 38);
      this.labelErinnerungIn.Name = "labelErinnerungIn";
      this.labelErinnerungIn.Size = new Size(69, 13);
      this.labelErinnerungIn.TabIndex = 2;
      this.labelErinnerungIn.Text = "Erinnerung in";
      // 
      // textBoxTitel
      // 
      this.textBoxTitel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.textBoxTitel.Location = new Point(49, 10);
      this.textBoxTitel.Name = "textBoxTitel";
      this.textBoxTitel.Size = new Size(292, 20);
      this.textBoxTitel.TabIndex = 1;
      this.textBoxTitel.TextChanged += new EventHandler(this.textBoxTitel_TextChanged);
      // 
      // labelTitle
      // 
      this.labelTitle.AutoSize = true;
      this.labelTitle.Location = new Point(13, 13);
      this.labelTitle.Name = "labelTitle";
      this.labelTitle.Size = new Size(30, 13);
      this.labelTitle.TabIndex = 0;
      this.labelTitle.Text = "Titel:";
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.buttonCancel);
      this.panel1.Controls.Add(this.buttonSave);
      this.panel1.Dock = DockStyle.Bottom;
      this.panel1.Location = new Point(0, 330);
      this.panel1.Name = "panel1";
      this.panel1.Size = new Size(464, 57);
      this.panel1.TabIndex = 2;
      // 
      // buttonCancel
      // 
      this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.buttonCancel.DialogResult = DialogResult.Cancel;
      this.buttonCancel.Location = new Point(379, 25);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new Size(75, 23);
      this.buttonCancel.TabIndex = 5;
      this.buttonCancel.Text = "&Abbrechen";
      this.buttonCancel.UseVisualStyleBackColor = true;
      // 
      // buttonSave
      // 
      this.buttonSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      this.buttonSave.Location = new Point(12, 25);
      this.buttonSave.Name = "buttonSave";
      this.buttonSave.Size = new Size(75, 23);
      this.buttonSave.TabIndex = 4;
      this.buttonSave.Text = "&Speichern";
      this.buttonSave.UseVisualStyleBackColor = true;
      this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
      // 
      // columnTitle
      // 
      this.columnTitle.DataPropertyName = "Title";
      this.columnTitle.HeaderText = "Titel";
      this.columnTitle.Name = "columnTitle";
      // 
      // columnWert
      // 
      this.columnWert.DataPropertyName = "Value";
      this.columnWert.HeaderText = "Wert";
      this.columnWert.Name = "columnWert";
      // 
      // columnEinheit
      // 
      this.columnEinheit.DataPropertyName = "Unit";
      this.columnEinheit.HeaderText = "Einheit";
      this.columnEinheit.Name = "columnEinheit";
      // 
      // dataGridViewPlusQuickAlarmTemplates
      // 
      this.dataGridViewPlusQuickAlarmTemplates.AllowUserToAddRows = false;
      this.dataGridViewPlusQuickAlarmTemplates.AllowUserToDeleteRows = false;
      this.dataGridViewPlusQuickAlarmTemplates.AllowUserToResizeRows = false;
      this.dataGridViewPlusQuickAlarmTemplates.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridViewPlusQuickAlarmTemplates.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.ColumnBeginnVorher});
      this.dataGridViewPlusQuickAlarmTemplates.ContextMenuStrip = this.contextMenuStrip1;
      this.dataGridViewPlusQuickAlarmTemplates.Dock = DockStyle.Fill;
      this.dataGridViewPlusQuickAlarmTemplates.EditMode = DataGridViewEditMode.EditProgrammatically;
      this.dataGridViewPlusQuickAlarmTemplates.Location = new Point(0, 94);
      this.dataGridViewPlusQuickAlarmTemplates.Name = "dataGridViewPlusQuickAlarmTemplates";
      this.dataGridViewPlusQuickAlarmTemplates.ReadOnly = true;
      this.dataGridViewPlusQuickAlarmTemplates.RowHeadersVisible = false;
      this.dataGridViewPlusQuickAlarmTemplates.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      this.dataGridViewPlusQuickAlarmTemplates.Size = new Size(464, 293);
      this.dataGridViewPlusQuickAlarmTemplates.TabIndex = 1;
      this.dataGridViewPlusQuickAlarmTemplates.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridViewPlusQuickAlarmTemplates_CellDoubleClick);
      // 
      // contextMenuStrip1
      // 
      this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.deleteEntryToolStripMenuItem});
      this.contextMenuStrip1.Name = "contextMenuStrip1";
      this.contextMenuStrip1.Size = new Size(119, 26);
      // 
      // deleteEntryToolStripMenuItem
      // 
      this.deleteEntryToolStripMenuItem.Name = "deleteEntryToolStripMenuItem";
      this.deleteEntryToolStripMenuItem.Size = new Size(118, 22);
      this.deleteEntryToolStripMenuItem.Text = "Löschen";
      this.deleteEntryToolStripMenuItem.Click += new EventHandler(this.deleteEntryToolStripMenuItem_Click);
      // 
      // dataGridViewTextBoxColumn1
      // 
      this.dataGridViewTextBoxColumn1.DataPropertyName = "Title";
      this.dataGridViewTextBoxColumn1.HeaderText = "Titel";
      this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
      this.dataGridViewTextBoxColumn1.ReadOnly = true;
      // 
      // dataGridViewTextBoxColumn2
      // 
      this.dataGridViewTextBoxColumn2.DataPropertyName = "Value";
      this.dataGridViewTextBoxColumn2.HeaderText = "Wert";
      this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
      this.dataGridViewTextBoxColumn2.ReadOnly = true;
      // 
      // dataGridViewTextBoxColumn3
      // 
      this.dataGridViewTextBoxColumn3.DataPropertyName = "Unit";
      this.dataGridViewTextBoxColumn3.HeaderText = "Einheit";
      this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
      this.dataGridViewTextBoxColumn3.ReadOnly = true;
      // 
      // ColumnBeginnVorher
      // 
      this.ColumnBeginnVorher.DataPropertyName = "BeginBeforeMinutes";
      this.ColumnBeginnVorher.HeaderText = "Beginn Minuten vor Erinnerung";
      this.ColumnBeginnVorher.Name = "ColumnBeginnVorher";
      this.ColumnBeginnVorher.ReadOnly = true;
      // 
      // EditQuickAlarmsView
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new Size(464, 387);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.dataGridViewPlusQuickAlarmTemplates);
      this.Controls.Add(this.panelEdit);
      this.Name = "EditQuickAlarmsView";
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "Schnell-Erinnerungs-Vorlagen bearbeiten";
      this.TopMost = true;
      this.Load += new EventHandler(this.EditQuickAlarmsView_Load);
      this.HelpRequested += new HelpEventHandler(this.EditQuickAlarmsView_HelpRequested);
      this.panelEdit.ResumeLayout(false);
      this.panelEdit.PerformLayout();
      ((ISupportInitialize)(this.numericUpDownBeginMinutesBefore)).EndInit();
      ((ISupportInitialize)(this.numericUpDownValue)).EndInit();
      this.panel1.ResumeLayout(false);
      ((ISupportInitialize)(this.dataGridViewPlusQuickAlarmTemplates)).EndInit();
      this.contextMenuStrip1.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
