namespace Aufgaben.Geburtstagsliste.GUI
{
    partial class EditAnniversaryDataView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.dateiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.klebezettelImportierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.druckenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.schließenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridViewAnniversaries = new System.Windows.Forms.DataGridView();
            this.ColumnType = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnYear = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBoxEntry = new System.Windows.Forms.GroupBox();
            this.labelType = new System.Windows.Forms.Label();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.labelDate = new System.Windows.Forms.Label();
            this.dateTimePickerDate = new System.Windows.Forms.DateTimePicker();
            this.checkBoxYearUnknown = new System.Windows.Forms.CheckBox();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelNotes = new System.Windows.Forms.Label();
            this.textBoxNotes = new System.Windows.Forms.TextBox();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonApply = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.menuStripMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAnniversaries)).BeginInit();
            this.groupBoxEntry.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dateiToolStripMenuItem});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(640, 24);
            this.menuStripMain.TabIndex = 0;
            // 
            // dateiToolStripMenuItem
            // 
            this.dateiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importierenToolStripMenuItem,
            this.klebezettelImportierenToolStripMenuItem,
            this.exportierenToolStripMenuItem,
            this.druckenToolStripMenuItem,
            this.toolStripSeparator1,
            this.schließenToolStripMenuItem});
            this.dateiToolStripMenuItem.Name = "dateiToolStripMenuItem";
            this.dateiToolStripMenuItem.Text = "&Datei";
            // 
            // importierenToolStripMenuItem
            // 
            this.importierenToolStripMenuItem.Name = "importierenToolStripMenuItem";
            this.importierenToolStripMenuItem.Text = "CSV-Datei &importieren...";
            this.importierenToolStripMenuItem.Click += new System.EventHandler(this.importierenToolStripMenuItem_Click);
            // 
            // klebezettelImportierenToolStripMenuItem
            // 
            this.klebezettelImportierenToolStripMenuItem.Name = "klebezettelImportierenToolStripMenuItem";
            this.klebezettelImportierenToolStripMenuItem.Text = "&Klebezettel-CSV importieren...";
            this.klebezettelImportierenToolStripMenuItem.Click += new System.EventHandler(this.klebezettelImportierenToolStripMenuItem_Click);
            // 
            // exportierenToolStripMenuItem
            // 
            this.exportierenToolStripMenuItem.Name = "exportierenToolStripMenuItem";
            this.exportierenToolStripMenuItem.Text = "Als &HTML exportieren...";
            this.exportierenToolStripMenuItem.Click += new System.EventHandler(this.exportierenToolStripMenuItem_Click);
            // 
            // druckenToolStripMenuItem
            // 
            this.druckenToolStripMenuItem.Name = "druckenToolStripMenuItem";
            this.druckenToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.druckenToolStripMenuItem.Text = "&Drucken...";
            this.druckenToolStripMenuItem.Click += new System.EventHandler(this.druckenToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // schließenToolStripMenuItem
            // 
            this.schließenToolStripMenuItem.Name = "schließenToolStripMenuItem";
            this.schließenToolStripMenuItem.Text = "&Schließen";
            this.schließenToolStripMenuItem.Click += new System.EventHandler(this.schließenToolStripMenuItem_Click);
            // 
            // dataGridViewAnniversaries
            // 
            this.dataGridViewAnniversaries.AllowUserToAddRows = false;
            this.dataGridViewAnniversaries.AllowUserToDeleteRows = false;
            this.dataGridViewAnniversaries.AllowUserToResizeRows = false;
            this.dataGridViewAnniversaries.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewAnniversaries.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAnniversaries.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnType,
            this.ColumnName,
            this.ColumnDate,
            this.ColumnYear,
            this.ColumnAge,
            this.ColumnNotes});
            this.dataGridViewAnniversaries.Location = new System.Drawing.Point(12, 30);
            this.dataGridViewAnniversaries.MultiSelect = false;
            this.dataGridViewAnniversaries.Name = "dataGridViewAnniversaries";
            this.dataGridViewAnniversaries.ReadOnly = true;
            this.dataGridViewAnniversaries.RowHeadersVisible = false;
            this.dataGridViewAnniversaries.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAnniversaries.Size = new System.Drawing.Size(616, 300);
            this.dataGridViewAnniversaries.TabIndex = 1;
            this.dataGridViewAnniversaries.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewAnniversaries_CellFormatting);
            this.dataGridViewAnniversaries.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewAnniversaries_ColumnHeaderMouseClick);
            this.dataGridViewAnniversaries.SelectionChanged += new System.EventHandler(this.dataGridViewAnniversaries_SelectionChanged);
            // 
            // ColumnType
            // 
            this.ColumnType.DataPropertyName = "AnniversaryImage";
            this.ColumnType.HeaderText = "Typ";
            this.ColumnType.Name = "ColumnType";
            this.ColumnType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColumnType.Width = 40;
            // 
            // ColumnName
            // 
            this.ColumnName.DataPropertyName = "Name";
            this.ColumnName.HeaderText = "Name";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColumnName.Width = 180;
            // 
            // ColumnDate
            // 
            this.ColumnDate.DataPropertyName = "DisplayDate";
            this.ColumnDate.HeaderText = "Datum";
            this.ColumnDate.Name = "ColumnDate";
            this.ColumnDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColumnDate.Width = 60;
            // 
            // ColumnYear
            // 
            this.ColumnYear.DataPropertyName = "DisplayYear";
            this.ColumnYear.HeaderText = "Jahr";
            this.ColumnYear.Name = "ColumnYear";
            this.ColumnYear.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColumnYear.Width = 50;
            // 
            // ColumnAge
            // 
            this.ColumnAge.DataPropertyName = "CurrentAge";
            this.ColumnAge.HeaderText = "Alter/Jahre";
            this.ColumnAge.Name = "ColumnAge";
            this.ColumnAge.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ColumnAge.Width = 70;
            // 
            // ColumnNotes
            // 
            this.ColumnNotes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnNotes.DataPropertyName = "Notes";
            this.ColumnNotes.HeaderText = "Notizen";
            this.ColumnNotes.Name = "ColumnNotes";
            this.ColumnNotes.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // groupBoxEntry
            // 
            this.groupBoxEntry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxEntry.Controls.Add(this.labelType);
            this.groupBoxEntry.Controls.Add(this.comboBoxType);
            this.groupBoxEntry.Controls.Add(this.labelDate);
            this.groupBoxEntry.Controls.Add(this.dateTimePickerDate);
            this.groupBoxEntry.Controls.Add(this.checkBoxYearUnknown);
            this.groupBoxEntry.Controls.Add(this.labelName);
            this.groupBoxEntry.Controls.Add(this.textBoxName);
            this.groupBoxEntry.Controls.Add(this.labelNotes);
            this.groupBoxEntry.Controls.Add(this.textBoxNotes);
            this.groupBoxEntry.Controls.Add(this.buttonNew);
            this.groupBoxEntry.Controls.Add(this.buttonApply);
            this.groupBoxEntry.Controls.Add(this.buttonDelete);
            this.groupBoxEntry.Location = new System.Drawing.Point(12, 338);
            this.groupBoxEntry.Name = "groupBoxEntry";
            this.groupBoxEntry.Size = new System.Drawing.Size(616, 110);
            this.groupBoxEntry.TabIndex = 2;
            this.groupBoxEntry.TabStop = false;
            this.groupBoxEntry.Text = "Eintrag";
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(10, 22);
            this.labelType.Name = "labelType";
            this.labelType.Text = "Typ:";
            // 
            // comboBoxType
            // 
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.Location = new System.Drawing.Point(70, 19);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(130, 21);
            this.comboBoxType.TabIndex = 0;
            // 
            // labelDate
            // 
            this.labelDate.AutoSize = true;
            this.labelDate.Location = new System.Drawing.Point(220, 22);
            this.labelDate.Name = "labelDate";
            this.labelDate.Text = "Datum:";
            // 
            // dateTimePickerDate
            // 
            this.dateTimePickerDate.CustomFormat = "dd.MM.yyyy";
            this.dateTimePickerDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerDate.Location = new System.Drawing.Point(270, 19);
            this.dateTimePickerDate.Name = "dateTimePickerDate";
            this.dateTimePickerDate.Size = new System.Drawing.Size(100, 20);
            this.dateTimePickerDate.TabIndex = 1;
            // 
            // checkBoxYearUnknown
            // 
            this.checkBoxYearUnknown.AutoSize = true;
            this.checkBoxYearUnknown.Location = new System.Drawing.Point(385, 21);
            this.checkBoxYearUnknown.Name = "checkBoxYearUnknown";
            this.checkBoxYearUnknown.TabIndex = 2;
            this.checkBoxYearUnknown.Text = "Jahr unbekannt";
            this.checkBoxYearUnknown.UseVisualStyleBackColor = true;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(10, 50);
            this.labelName.Name = "labelName";
            this.labelName.Text = "Name:";
            // 
            // textBoxName
            // 
            this.textBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxName.Location = new System.Drawing.Point(70, 47);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(440, 20);
            this.textBoxName.TabIndex = 3;
            // 
            // labelNotes
            // 
            this.labelNotes.AutoSize = true;
            this.labelNotes.Location = new System.Drawing.Point(10, 78);
            this.labelNotes.Name = "labelNotes";
            this.labelNotes.Text = "Notizen:";
            // 
            // textBoxNotes
            // 
            this.textBoxNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxNotes.Location = new System.Drawing.Point(70, 75);
            this.textBoxNotes.Name = "textBoxNotes";
            this.textBoxNotes.Size = new System.Drawing.Size(440, 20);
            this.textBoxNotes.TabIndex = 4;
            // 
            // buttonNew
            // 
            this.buttonNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNew.Location = new System.Drawing.Point(528, 17);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(80, 23);
            this.buttonNew.TabIndex = 5;
            this.buttonNew.Text = "&Neu";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApply.Location = new System.Drawing.Point(528, 45);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(80, 23);
            this.buttonApply.TabIndex = 6;
            this.buttonApply.Text = "Ü&bernehmen";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDelete.Location = new System.Drawing.Point(528, 73);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(80, 23);
            this.buttonDelete.TabIndex = 7;
            this.buttonDelete.Text = "&Löschen";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // EditAnniversaryDataView
            // 
            this.AcceptButton = this.buttonApply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 460);
            this.Controls.Add(this.groupBoxEntry);
            this.Controls.Add(this.dataGridViewAnniversaries);
            this.Controls.Add(this.menuStripMain);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStripMain;
            this.MinimumSize = new System.Drawing.Size(560, 360);
            this.Name = "EditAnniversaryDataView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Geburtstage und Jubiläen bearbeiten";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditAnniversaryDataView_FormClosing);
            this.Shown += new System.EventHandler(this.EditAnniversaryDataView_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EditAnniversaryDataView_KeyDown);
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAnniversaries)).EndInit();
            this.groupBoxEntry.ResumeLayout(false);
            this.groupBoxEntry.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem dateiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importierenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem klebezettelImportierenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportierenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem druckenToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem schließenToolStripMenuItem;
        private System.Windows.Forms.DataGridView dataGridViewAnniversaries;
        private System.Windows.Forms.DataGridViewImageColumn ColumnType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnYear;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAge;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNotes;
        private System.Windows.Forms.GroupBox groupBoxEntry;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.ComboBox comboBoxType;
        private System.Windows.Forms.Label labelDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerDate;
        private System.Windows.Forms.CheckBox checkBoxYearUnknown;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelNotes;
        private System.Windows.Forms.TextBox textBoxNotes;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.Button buttonDelete;
    }
}
