namespace Aufgaben
{
    partial class AufgabenTrayFormView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AufgabenTrayFormView));
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.aufgabenAnzeigenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.neueAufgabeErstellenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.erinnerungsAufgabeErstellenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.schnelleErinnerungsVorlagenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SeparatorToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.SchnellErinnerungsVorlagenBearbeitenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.neueEinfacheAufgabeErstellenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einstellungenToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.geburtstageUndJubiläenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.geburtstageBearbeitenToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.aktuelleGeburtstageUndJubiläenAnzeigenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einstellungenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundWorkerAppStatistics = new System.ComponentModel.BackgroundWorker();
            this.timerAlarm = new System.Windows.Forms.Timer(this.components);
            this.timerUpdateCheck = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "Calravex Aufgaben";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aufgabenAnzeigenToolStripMenuItem,
            this.neueAufgabeErstellenToolStripMenuItem,
            this.erinnerungsAufgabeErstellenToolStripMenuItem,
            this.schnelleErinnerungsVorlagenToolStripMenuItem,
            this.neueEinfacheAufgabeErstellenToolStripMenuItem,
            this.einstellungenToolStripMenuItem1,
            this.geburtstageUndJubiläenToolStripMenuItem,
            this.infoToolStripMenuItem,
            this.beendenToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(255, 224);
            // 
            // aufgabenAnzeigenToolStripMenuItem
            // 
            this.aufgabenAnzeigenToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.aufgabenAnzeigenToolStripMenuItem.Name = "aufgabenAnzeigenToolStripMenuItem";
            this.aufgabenAnzeigenToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.aufgabenAnzeigenToolStripMenuItem.Text = "Aufgaben anzeigen";
            this.aufgabenAnzeigenToolStripMenuItem.Click += new System.EventHandler(this.aufgabenAnzeigenToolStripMenuItem_Click);
            // 
            // neueAufgabeErstellenToolStripMenuItem
            // 
            this.neueAufgabeErstellenToolStripMenuItem.Name = "neueAufgabeErstellenToolStripMenuItem";
            this.neueAufgabeErstellenToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.neueAufgabeErstellenToolStripMenuItem.Text = "Neue Aufgabe erstellen...";
            this.neueAufgabeErstellenToolStripMenuItem.Click += new System.EventHandler(this.neueAufgabeErstellenToolStripMenuItem_Click);
            // 
            // erinnerungsAufgabeErstellenToolStripMenuItem
            // 
            this.erinnerungsAufgabeErstellenToolStripMenuItem.Name = "erinnerungsAufgabeErstellenToolStripMenuItem";
            this.erinnerungsAufgabeErstellenToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.erinnerungsAufgabeErstellenToolStripMenuItem.Text = "Erinnerungs-Aufgabe erstellen...";
            this.erinnerungsAufgabeErstellenToolStripMenuItem.Click += new System.EventHandler(this.erinnerungsAufgabeErstellenToolStripMenuItem_Click);
            // 
            // schnelleErinnerungsVorlagenToolStripMenuItem
            // 
            this.schnelleErinnerungsVorlagenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SeparatorToolStripMenuItem,
            this.SchnellErinnerungsVorlagenBearbeitenToolStripMenuItem});
            this.schnelleErinnerungsVorlagenToolStripMenuItem.Name = "schnelleErinnerungsVorlagenToolStripMenuItem";
            this.schnelleErinnerungsVorlagenToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.schnelleErinnerungsVorlagenToolStripMenuItem.Text = "schnelle Erinnerungs-Vorlagen";
            // 
            // SeparatorToolStripMenuItem
            // 
            this.SeparatorToolStripMenuItem.Name = "SeparatorToolStripMenuItem";
            this.SeparatorToolStripMenuItem.Size = new System.Drawing.Size(127, 6);
            // 
            // SchnellErinnerungsVorlagenBearbeitenToolStripMenuItem
            // 
            this.SchnellErinnerungsVorlagenBearbeitenToolStripMenuItem.Name = "SchnellErinnerungsVorlagenBearbeitenToolStripMenuItem";
            this.SchnellErinnerungsVorlagenBearbeitenToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.SchnellErinnerungsVorlagenBearbeitenToolStripMenuItem.Text = "bearbeiten";
            this.SchnellErinnerungsVorlagenBearbeitenToolStripMenuItem.Click += new System.EventHandler(this.SchnellErinnerungsVorlagenBearbeitenToolStripMenuItem_Click);
            // 
            // neueEinfacheAufgabeErstellenToolStripMenuItem
            // 
            this.neueEinfacheAufgabeErstellenToolStripMenuItem.Name = "neueEinfacheAufgabeErstellenToolStripMenuItem";
            this.neueEinfacheAufgabeErstellenToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.neueEinfacheAufgabeErstellenToolStripMenuItem.Text = "Neue einfache Aufgabe erstellen...";
            this.neueEinfacheAufgabeErstellenToolStripMenuItem.Click += new System.EventHandler(this.neueEinfacheAufgabeErstellenToolStripMenuItem_Click);
            // 
            // einstellungenToolStripMenuItem1
            // 
            this.einstellungenToolStripMenuItem1.Name = "einstellungenToolStripMenuItem1";
            this.einstellungenToolStripMenuItem1.Size = new System.Drawing.Size(254, 22);
            this.einstellungenToolStripMenuItem1.Text = "Einstellungen";
            this.einstellungenToolStripMenuItem1.Click += new System.EventHandler(this.einstellungenToolStripMenuItem1_Click);
            // 
            // geburtstageUndJubiläenToolStripMenuItem
            // 
            this.geburtstageUndJubiläenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.geburtstageBearbeitenToolStripMenuItem1,
            this.aktuelleGeburtstageUndJubiläenAnzeigenToolStripMenuItem,
            this.einstellungenToolStripMenuItem});
            this.geburtstageUndJubiläenToolStripMenuItem.Name = "geburtstageUndJubiläenToolStripMenuItem";
            this.geburtstageUndJubiläenToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.geburtstageUndJubiläenToolStripMenuItem.Text = "Geburtstage und Jubiläen";
            // 
            // geburtstageBearbeitenToolStripMenuItem1
            // 
            this.geburtstageBearbeitenToolStripMenuItem1.Name = "geburtstageBearbeitenToolStripMenuItem1";
            this.geburtstageBearbeitenToolStripMenuItem1.Size = new System.Drawing.Size(304, 22);
            this.geburtstageBearbeitenToolStripMenuItem1.Text = "Geburtstage bearbeiten...";
            this.geburtstageBearbeitenToolStripMenuItem1.Click += new System.EventHandler(this.geburtstageBearbeitenToolStripMenuItem_Click);
            // 
            // aktuelleGeburtstageUndJubiläenAnzeigenToolStripMenuItem
            // 
            this.aktuelleGeburtstageUndJubiläenAnzeigenToolStripMenuItem.Name = "aktuelleGeburtstageUndJubiläenAnzeigenToolStripMenuItem";
            this.aktuelleGeburtstageUndJubiläenAnzeigenToolStripMenuItem.Size = new System.Drawing.Size(304, 22);
            this.aktuelleGeburtstageUndJubiläenAnzeigenToolStripMenuItem.Text = "Aktuelle Geburtstage und Jubiläen anzeigen";
            this.aktuelleGeburtstageUndJubiläenAnzeigenToolStripMenuItem.Click += new System.EventHandler(this.aktuelleGeburtstageUndJubiläenAnzeigenToolStripMenuItem_Click);
            // 
            // einstellungenToolStripMenuItem
            // 
            this.einstellungenToolStripMenuItem.Name = "einstellungenToolStripMenuItem";
            this.einstellungenToolStripMenuItem.Size = new System.Drawing.Size(304, 22);
            this.einstellungenToolStripMenuItem.Text = "Einstellungen";
            this.einstellungenToolStripMenuItem.Click += new System.EventHandler(this.einstellungenToolStripMenuItem_Click);
            // 
            // infoToolStripMenuItem
            // 
            this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            this.infoToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.infoToolStripMenuItem.Text = "Info...";
            this.infoToolStripMenuItem.Click += new System.EventHandler(this.infoToolStripMenuItem_Click);
            // 
            // beendenToolStripMenuItem
            // 
            this.beendenToolStripMenuItem.Name = "beendenToolStripMenuItem";
            this.beendenToolStripMenuItem.Size = new System.Drawing.Size(254, 22);
            this.beendenToolStripMenuItem.Text = "Beenden";
            this.beendenToolStripMenuItem.Click += new System.EventHandler(this.beendenToolStripMenuItem_Click);
            // 
            // backgroundWorkerAppStatistics
            // 
            this.backgroundWorkerAppStatistics.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerAppStatistics_DoWork);
            // 
            // timerAlarm
            // 
            this.timerAlarm.Interval = 1000;
            this.timerAlarm.Tick += new System.EventHandler(this.timerAlarm_Tick);
            // 
            // timerUpdateCheck
            // 
            this.timerUpdateCheck.Interval = 1800000;
            this.timerUpdateCheck.Tick += new System.EventHandler(this.timerUpdateCheck_Tick);
            // 
            // AufgabenTrayFormView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "AufgabenTrayFormView";
            this.Opacity = 0.5D;
            this.Text = "AufgabenTrayFormView";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TrayForm_FormClosing);
            this.Load += new System.EventHandler(this.TrayForm_Load);
            this.Shown += new System.EventHandler(this.TrayForm_Shown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem aufgabenAnzeigenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem beendenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem neueAufgabeErstellenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem erinnerungsAufgabeErstellenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem infoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem geburtstageUndJubiläenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem geburtstageBearbeitenToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem aktuelleGeburtstageUndJubiläenAnzeigenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem einstellungenToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker backgroundWorkerAppStatistics;
        private System.Windows.Forms.ToolStripMenuItem neueEinfacheAufgabeErstellenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem einstellungenToolStripMenuItem1;
        private System.Windows.Forms.Timer timerAlarm;
        private System.Windows.Forms.Timer timerUpdateCheck;
        private System.Windows.Forms.ToolStripMenuItem schnelleErinnerungsVorlagenToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator SeparatorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SchnellErinnerungsVorlagenBearbeitenToolStripMenuItem;

        #endregion
    }
}
