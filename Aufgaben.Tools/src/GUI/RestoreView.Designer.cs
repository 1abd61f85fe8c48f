namespace Aufgaben.Tools.GUI
{
    partial class RestoreView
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
            this.dataGridViewBackups = new System.Windows.Forms.DataGridView();
            this.ColumnType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonRestore = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBackups)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewBackups
            // 
            this.dataGridViewBackups.AllowUserToAddRows = false;
            this.dataGridViewBackups.AllowUserToDeleteRows = false;
            this.dataGridViewBackups.AllowUserToResizeRows = false;
            this.dataGridViewBackups.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewBackups.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewBackups.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnType,
            this.ColumnDate});
            this.dataGridViewBackups.Location = new System.Drawing.Point(2, 2);
            this.dataGridViewBackups.Name = "dataGridViewBackups";
            this.dataGridViewBackups.ReadOnly = true;
            this.dataGridViewBackups.RowHeadersVisible = false;
            this.dataGridViewBackups.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewBackups.Size = new System.Drawing.Size(399, 308);
            this.dataGridViewBackups.TabIndex = 0;
            this.dataGridViewBackups.SelectionChanged += new System.EventHandler(this.dataGridViewBackups_SelectionChanged);
            // 
            // ColumnType
            // 
            this.ColumnType.HeaderText = "Sicherungstyp";
            this.ColumnType.Name = "ColumnType";
            this.ColumnType.ReadOnly = true;
            this.ColumnType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnDate
            // 
            this.ColumnDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnDate.HeaderText = "Sicherungszeit";
            this.ColumnDate.Name = "ColumnDate";
            this.ColumnDate.ReadOnly = true;
            this.ColumnDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // buttonRestore
            // 
            this.buttonRestore.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonRestore.Enabled = false;
            this.buttonRestore.Location = new System.Drawing.Point(281, 316);
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.Size = new System.Drawing.Size(120, 23);
            this.buttonRestore.TabIndex = 1;
            this.buttonRestore.Text = "&Wiederherstellen";
            this.buttonRestore.UseVisualStyleBackColor = true;
            // 
            // RestoreView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 346);
            this.Controls.Add(this.buttonRestore);
            this.Controls.Add(this.dataGridViewBackups);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RestoreView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Daten aus automatischer Sicherung wiederherstellen";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RestoreView_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBackups)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dataGridViewBackups;
        private System.Windows.Forms.Button buttonRestore;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDate;
    }
}
