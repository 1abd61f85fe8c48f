namespace Aufgaben.Geburtstagsliste
{
    partial class DisplayAnniverariesView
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
            this.labelInterval = new System.Windows.Forms.Label();
            this.dataGridViewAnniversaries = new System.Windows.Forms.DataGridView();
            this.ColumnType = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAnniversaries)).BeginInit();
            this.SuspendLayout();
            // 
            // labelInterval
            // 
            this.labelInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInterval.Location = new System.Drawing.Point(12, 9);
            this.labelInterval.Name = "labelInterval";
            this.labelInterval.Size = new System.Drawing.Size(436, 20);
            this.labelInterval.TabIndex = 0;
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
            this.ColumnAge});
            this.dataGridViewAnniversaries.Location = new System.Drawing.Point(12, 32);
            this.dataGridViewAnniversaries.MultiSelect = false;
            this.dataGridViewAnniversaries.Name = "dataGridViewAnniversaries";
            this.dataGridViewAnniversaries.ReadOnly = true;
            this.dataGridViewAnniversaries.RowHeadersVisible = false;
            this.dataGridViewAnniversaries.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewAnniversaries.Size = new System.Drawing.Size(436, 196);
            this.dataGridViewAnniversaries.TabIndex = 1;
            // 
            // ColumnType
            // 
            this.ColumnType.HeaderText = "Typ";
            this.ColumnType.Name = "ColumnType";
            this.ColumnType.Width = 35;
            // 
            // ColumnName
            // 
            this.ColumnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnName.HeaderText = "Name";
            this.ColumnName.Name = "ColumnName";
            // 
            // ColumnDate
            // 
            this.ColumnDate.HeaderText = "Wann";
            this.ColumnDate.Name = "ColumnDate";
            this.ColumnDate.Width = 140;
            // 
            // ColumnAge
            // 
            this.ColumnAge.HeaderText = "Alter/Jahre";
            this.ColumnAge.Name = "ColumnAge";
            this.ColumnAge.Width = 70;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonClose.Location = new System.Drawing.Point(192, 238);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "&Schließen";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // DisplayAnniverariesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 271);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.dataGridViewAnniversaries);
            this.Controls.Add(this.labelInterval);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "DisplayAnniverariesView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Aktuelle Geburtstage und Jubiläen";
            this.Shown += new System.EventHandler(this.DisplayAnniverariesView_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DisplayAnniverariesView_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAnniversaries)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label labelInterval;
        private System.Windows.Forms.DataGridView dataGridViewAnniversaries;
        private System.Windows.Forms.DataGridViewImageColumn ColumnType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAge;
        private System.Windows.Forms.Button buttonClose;
    }
}
