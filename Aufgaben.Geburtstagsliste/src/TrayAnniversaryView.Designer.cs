namespace Aufgaben.Geburtstagsliste
{
    partial class TrayAnniversaryView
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
            this.components = new System.ComponentModel.Container();
            this.labelHeader = new System.Windows.Forms.Label();
            this.tableLayoutPanelAnniversaries = new System.Windows.Forms.TableLayoutPanel();
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.AutoSize = true;
            this.labelHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelHeader.Location = new System.Drawing.Point(6, 6);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.TabIndex = 0;
            this.labelHeader.Text = "Geburtstage und Jubiläen";
            // 
            // tableLayoutPanelAnniversaries
            // 
            this.tableLayoutPanelAnniversaries.AutoSize = true;
            this.tableLayoutPanelAnniversaries.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelAnniversaries.ColumnCount = 2;
            this.tableLayoutPanelAnniversaries.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelAnniversaries.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelAnniversaries.Location = new System.Drawing.Point(6, 26);
            this.tableLayoutPanelAnniversaries.Name = "tableLayoutPanelAnniversaries";
            this.tableLayoutPanelAnniversaries.TabIndex = 1;
            // 
            // timerClose
            // 
            this.timerClose.Interval = 15000;
            this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
            // 
            // TrayAnniversaryView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(200, 60);
            this.Controls.Add(this.tableLayoutPanelAnniversaries);
            this.Controls.Add(this.labelHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TrayAnniversaryView";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 6, 6);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Geburtstage und Jubiläen";
            this.TopMost = true;
            this.Click += new System.EventHandler(this.TrayAnniversaryView_Click);
            this.Load += new System.EventHandler(this.TrayAnniversaryView_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAnniversaries;
        private System.Windows.Forms.Timer timerClose;
    }
}
