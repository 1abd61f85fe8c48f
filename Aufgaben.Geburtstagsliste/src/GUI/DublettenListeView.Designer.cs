namespace Aufgaben.Geburtstagsliste.GUI
{
    partial class DublettenListeView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing) boldFont?.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelInformation = new System.Windows.Forms.Label();
            this.dataGridViewDubletten = new System.Windows.Forms.DataGridView();
            this.buttonSave = new System.Windows.Forms.Button();
            this.ColumnCheck = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnType = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnYear = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNotes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnYearOriginal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnNotesOriginal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDubletten)).BeginInit();
            this.SuspendLayout();
            // 
            // labelInformation
            // 
            this.labelInformation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInformation.Location = new System.Drawing.Point(13, 13);
            this.labelInformation.Name = "labelInformation";
            this.labelInformation.Size = new System.Drawing.Size(810, 37);
            this.labelInformation.TabIndex = 0;
            this.labelInformation.Text = "Beim Import wurde festgestellt, dass die folgenden Einträge im Namen und Datum id" +
    "entisch mit bereits vorhandenen Einträgen sind. \r\nBitte wählen Sie die Einträge, " +
    "die Sie trotzdem importieren wollen.";
            // 
            // dataGridViewDubletten
            // 
            this.dataGridViewDubletten.AllowUserToAddRows = false;
            this.dataGridViewDubletten.AllowUserToDeleteRows = false;
            this.dataGridViewDubletten.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewDubletten.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDubletten.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnCheck,
            this.ColumnType,
            this.ColumnName,
            this.ColumnDate,
            this.ColumnYear,
            this.ColumnNotes,
            this.columnYearOriginal,
            this.columnNotesOriginal});
            this.dataGridViewDubletten.Location = new System.Drawing.Point(13, 54);
            this.dataGridViewDubletten.MultiSelect = false;
            this.dataGridViewDubletten.Name = "dataGridViewDubletten";
            this.dataGridViewDubletten.RowHeadersVisible = false;
            this.dataGridViewDubletten.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewDubletten.Size = new System.Drawing.Size(802, 274);
            this.dataGridViewDubletten.TabIndex = 1;
            this.dataGridViewDubletten.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewDubletten_CellFormatting);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSave.Location = new System.Drawing.Point(365, 341);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 2;
            this.buttonSave.Text = "&Speichern";
            this.buttonSave.UseVisualStyleBackColor = true;
            // 
            // ColumnCheck
            // 
            this.ColumnCheck.DataPropertyName = "DuplicateAction";
            this.ColumnCheck.HeaderText = "Aktion wählen";
            this.ColumnCheck.Name = "ColumnCheck";
            this.ColumnCheck.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnCheck.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnCheck.Width = 130;
            // 
            // ColumnType
            // 
            this.ColumnType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnType.DataPropertyName = "AnniversaryImage";
            this.ColumnType.HeaderText = "Typ";
            this.ColumnType.Name = "ColumnType";
            this.ColumnType.ReadOnly = true;
            this.ColumnType.Width = 31;
            // 
            // ColumnName
            // 
            this.ColumnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnName.DataPropertyName = "Name";
            this.ColumnName.HeaderText = "Name";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            this.ColumnName.Width = 60;
            // 
            // ColumnDate
            // 
            this.ColumnDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnDate.DataPropertyName = "DisplayDate";
            this.ColumnDate.HeaderText = "Datum";
            this.ColumnDate.Name = "ColumnDate";
            this.ColumnDate.ReadOnly = true;
            this.ColumnDate.Width = 63;
            // 
            // ColumnYear
            // 
            this.ColumnYear.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnYear.DataPropertyName = "DuplicateDisplayYear";
            this.ColumnYear.HeaderText = "Jahr (importiert)";
            this.ColumnYear.Name = "ColumnYear";
            this.ColumnYear.ReadOnly = true;
            this.ColumnYear.Width = 95;
            // 
            // ColumnNotes
            // 
            this.ColumnNotes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ColumnNotes.DataPropertyName = "DuplicateNotes";
            this.ColumnNotes.HeaderText = "Notizen (importiert)";
            this.ColumnNotes.Name = "ColumnNotes";
            this.ColumnNotes.ReadOnly = true;
            this.ColumnNotes.Width = 109;
            // 
            // columnYearOriginal
            // 
            this.columnYearOriginal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.columnYearOriginal.DataPropertyName = "OriginalDisplayYear";
            this.columnYearOriginal.HeaderText = "Jahr (original)";
            this.columnYearOriginal.Name = "columnYearOriginal";
            this.columnYearOriginal.Width = 87;
            // 
            // columnNotesOriginal
            // 
            this.columnNotesOriginal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.columnNotesOriginal.DataPropertyName = "OriginalNotes";
            this.columnNotesOriginal.HeaderText = "Notizen (original)";
            this.columnNotesOriginal.Name = "columnNotesOriginal";
            this.columnNotesOriginal.Width = 101;
            // 
            // DublettenListeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(827, 376);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.dataGridViewDubletten);
            this.Controls.Add(this.labelInformation);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "DublettenListeView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dubletten-Liste";
            this.Shown += new System.EventHandler(this.DublettenListeView_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DublettenListeView_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDubletten)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label labelInformation;
        private System.Windows.Forms.DataGridView dataGridViewDubletten;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnCheck;
        private System.Windows.Forms.DataGridViewImageColumn ColumnType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnYear;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNotes;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnYearOriginal;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnNotesOriginal;
    }
}
