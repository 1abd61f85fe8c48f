namespace Aufgaben.Geburtstagsliste
{
    partial class AnniversarySettingsView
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
            this.checkBoxAnniversariesEnabled = new System.Windows.Forms.CheckBox();
            this.groupBoxDialog = new System.Windows.Forms.GroupBox();
            this.labelDaysInPast = new System.Windows.Forms.Label();
            this.numericUpDownDaysInPast = new System.Windows.Forms.NumericUpDown();
            this.labelDaysInFuture = new System.Windows.Forms.Label();
            this.numericUpDownDaysInFuture = new System.Windows.Forms.NumericUpDown();
            this.checkBoxShowDialogOnStartupAndAwake = new System.Windows.Forms.CheckBox();
            this.checkBoxShowDialogWhenAwake = new System.Windows.Forms.CheckBox();
            this.checkBoxShowDialogOnMidnight = new System.Windows.Forms.CheckBox();
            this.groupBoxFlyout = new System.Windows.Forms.GroupBox();
            this.checkBoxShowFlyout = new System.Windows.Forms.CheckBox();
            this.labelDaysInPastFlyout = new System.Windows.Forms.Label();
            this.numericUpDownDaysInPastFlyout = new System.Windows.Forms.NumericUpDown();
            this.labelDaysInFutureFlyout = new System.Windows.Forms.Label();
            this.numericUpDownDaysInFutureFlyout = new System.Windows.Forms.NumericUpDown();
            this.labelFlyoutInterval = new System.Windows.Forms.Label();
            this.numericUpDownFlyoutInterval = new System.Windows.Forms.NumericUpDown();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxDialog.SuspendLayout();
            this.groupBoxFlyout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDaysInPast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDaysInFuture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDaysInPastFlyout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDaysInFutureFlyout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFlyoutInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxAnniversariesEnabled
            // 
            this.checkBoxAnniversariesEnabled.Location = new System.Drawing.Point(12, 12);
            this.checkBoxAnniversariesEnabled.Name = "checkBoxAnniversariesEnabled";
            this.checkBoxAnniversariesEnabled.Size = new System.Drawing.Size(340, 17);
            this.checkBoxAnniversariesEnabled.TabIndex = 0;
            this.checkBoxAnniversariesEnabled.Text = "Erinnerung an Geburtstage und Jubiläen aktivieren";
            this.checkBoxAnniversariesEnabled.UseVisualStyleBackColor = true;
            // 
            // groupBoxDialog
            // 
            this.groupBoxDialog.Controls.Add(this.labelDaysInPast);
            this.groupBoxDialog.Controls.Add(this.numericUpDownDaysInPast);
            this.groupBoxDialog.Controls.Add(this.labelDaysInFuture);
            this.groupBoxDialog.Controls.Add(this.numericUpDownDaysInFuture);
            this.groupBoxDialog.Controls.Add(this.checkBoxShowDialogOnStartupAndAwake);
            this.groupBoxDialog.Controls.Add(this.checkBoxShowDialogWhenAwake);
            this.groupBoxDialog.Controls.Add(this.checkBoxShowDialogOnMidnight);
            this.groupBoxDialog.Location = new System.Drawing.Point(12, 38);
            this.groupBoxDialog.Name = "groupBoxDialog";
            this.groupBoxDialog.Size = new System.Drawing.Size(360, 150);
            this.groupBoxDialog.TabIndex = 1;
            this.groupBoxDialog.Text = "Dialog";
            // 
            // labelDaysInPast
            // 
            this.labelDaysInPast.AutoSize = true;
            this.labelDaysInPast.Location = new System.Drawing.Point(10, 24);
            this.labelDaysInPast.Name = "labelDaysInPast";
            this.labelDaysInPast.TabIndex = 2;
            this.labelDaysInPast.Text = "Tage in der Vergangenheit:";
            // 
            // numericUpDownDaysInPast
            // 
            this.numericUpDownDaysInPast.Location = new System.Drawing.Point(200, 22);
            this.numericUpDownDaysInPast.Name = "numericUpDownDaysInPast";
            this.numericUpDownDaysInPast.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownDaysInPast.TabIndex = 3;
            this.numericUpDownDaysInPast.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numericUpDownDaysInPast.Maximum = new decimal(new int[] { 365, 0, 0, 0 });
            // 
            // labelDaysInFuture
            // 
            this.labelDaysInFuture.AutoSize = true;
            this.labelDaysInFuture.Location = new System.Drawing.Point(10, 50);
            this.labelDaysInFuture.Name = "labelDaysInFuture";
            this.labelDaysInFuture.TabIndex = 4;
            this.labelDaysInFuture.Text = "Tage in der Zukunft:";
            // 
            // numericUpDownDaysInFuture
            // 
            this.numericUpDownDaysInFuture.Location = new System.Drawing.Point(200, 48);
            this.numericUpDownDaysInFuture.Name = "numericUpDownDaysInFuture";
            this.numericUpDownDaysInFuture.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownDaysInFuture.TabIndex = 5;
            this.numericUpDownDaysInFuture.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numericUpDownDaysInFuture.Maximum = new decimal(new int[] { 365, 0, 0, 0 });
            // 
            // checkBoxShowDialogOnStartupAndAwake
            // 
            this.checkBoxShowDialogOnStartupAndAwake.Location = new System.Drawing.Point(10, 76);
            this.checkBoxShowDialogOnStartupAndAwake.Name = "checkBoxShowDialogOnStartupAndAwake";
            this.checkBoxShowDialogOnStartupAndAwake.Size = new System.Drawing.Size(340, 17);
            this.checkBoxShowDialogOnStartupAndAwake.TabIndex = 6;
            this.checkBoxShowDialogOnStartupAndAwake.Text = "Beim Start den Dialog zeigen (sonst die Tray-Info)";
            this.checkBoxShowDialogOnStartupAndAwake.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowDialogWhenAwake
            // 
            this.checkBoxShowDialogWhenAwake.Location = new System.Drawing.Point(10, 100);
            this.checkBoxShowDialogWhenAwake.Name = "checkBoxShowDialogWhenAwake";
            this.checkBoxShowDialogWhenAwake.Size = new System.Drawing.Size(340, 17);
            this.checkBoxShowDialogWhenAwake.TabIndex = 7;
            this.checkBoxShowDialogWhenAwake.Text = "Nach Ruhezustand und Entsperren erinnern";
            this.checkBoxShowDialogWhenAwake.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowDialogOnMidnight
            // 
            this.checkBoxShowDialogOnMidnight.Location = new System.Drawing.Point(10, 124);
            this.checkBoxShowDialogOnMidnight.Name = "checkBoxShowDialogOnMidnight";
            this.checkBoxShowDialogOnMidnight.Size = new System.Drawing.Size(340, 17);
            this.checkBoxShowDialogOnMidnight.TabIndex = 8;
            this.checkBoxShowDialogOnMidnight.Text = "Um Mitternacht erinnern";
            this.checkBoxShowDialogOnMidnight.UseVisualStyleBackColor = true;
            // 
            // groupBoxFlyout
            // 
            this.groupBoxFlyout.Controls.Add(this.checkBoxShowFlyout);
            this.groupBoxFlyout.Controls.Add(this.labelDaysInPastFlyout);
            this.groupBoxFlyout.Controls.Add(this.numericUpDownDaysInPastFlyout);
            this.groupBoxFlyout.Controls.Add(this.labelDaysInFutureFlyout);
            this.groupBoxFlyout.Controls.Add(this.numericUpDownDaysInFutureFlyout);
            this.groupBoxFlyout.Controls.Add(this.labelFlyoutInterval);
            this.groupBoxFlyout.Controls.Add(this.numericUpDownFlyoutInterval);
            this.groupBoxFlyout.Location = new System.Drawing.Point(12, 196);
            this.groupBoxFlyout.Name = "groupBoxFlyout";
            this.groupBoxFlyout.Size = new System.Drawing.Size(360, 126);
            this.groupBoxFlyout.TabIndex = 9;
            this.groupBoxFlyout.Text = "Tray-Info";
            // 
            // checkBoxShowFlyout
            // 
            this.checkBoxShowFlyout.Location = new System.Drawing.Point(10, 20);
            this.checkBoxShowFlyout.Name = "checkBoxShowFlyout";
            this.checkBoxShowFlyout.Size = new System.Drawing.Size(340, 17);
            this.checkBoxShowFlyout.TabIndex = 10;
            this.checkBoxShowFlyout.Text = "Tray-Info anzeigen";
            this.checkBoxShowFlyout.UseVisualStyleBackColor = true;
            // 
            // labelDaysInPastFlyout
            // 
            this.labelDaysInPastFlyout.AutoSize = true;
            this.labelDaysInPastFlyout.Location = new System.Drawing.Point(10, 46);
            this.labelDaysInPastFlyout.Name = "labelDaysInPastFlyout";
            this.labelDaysInPastFlyout.TabIndex = 11;
            this.labelDaysInPastFlyout.Text = "Tage in der Vergangenheit:";
            // 
            // numericUpDownDaysInPastFlyout
            // 
            this.numericUpDownDaysInPastFlyout.Location = new System.Drawing.Point(200, 44);
            this.numericUpDownDaysInPastFlyout.Name = "numericUpDownDaysInPastFlyout";
            this.numericUpDownDaysInPastFlyout.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownDaysInPastFlyout.TabIndex = 12;
            this.numericUpDownDaysInPastFlyout.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numericUpDownDaysInPastFlyout.Maximum = new decimal(new int[] { 365, 0, 0, 0 });
            // 
            // labelDaysInFutureFlyout
            // 
            this.labelDaysInFutureFlyout.AutoSize = true;
            this.labelDaysInFutureFlyout.Location = new System.Drawing.Point(10, 72);
            this.labelDaysInFutureFlyout.Name = "labelDaysInFutureFlyout";
            this.labelDaysInFutureFlyout.TabIndex = 13;
            this.labelDaysInFutureFlyout.Text = "Tage in der Zukunft:";
            // 
            // numericUpDownDaysInFutureFlyout
            // 
            this.numericUpDownDaysInFutureFlyout.Location = new System.Drawing.Point(200, 70);
            this.numericUpDownDaysInFutureFlyout.Name = "numericUpDownDaysInFutureFlyout";
            this.numericUpDownDaysInFutureFlyout.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownDaysInFutureFlyout.TabIndex = 14;
            this.numericUpDownDaysInFutureFlyout.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numericUpDownDaysInFutureFlyout.Maximum = new decimal(new int[] { 365, 0, 0, 0 });
            // 
            // labelFlyoutInterval
            // 
            this.labelFlyoutInterval.AutoSize = true;
            this.labelFlyoutInterval.Location = new System.Drawing.Point(10, 98);
            this.labelFlyoutInterval.Name = "labelFlyoutInterval";
            this.labelFlyoutInterval.TabIndex = 15;
            this.labelFlyoutInterval.Text = "Wiederholen alle (Minuten):";
            // 
            // numericUpDownFlyoutInterval
            // 
            this.numericUpDownFlyoutInterval.Location = new System.Drawing.Point(200, 96);
            this.numericUpDownFlyoutInterval.Name = "numericUpDownFlyoutInterval";
            this.numericUpDownFlyoutInterval.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownFlyoutInterval.TabIndex = 16;
            this.numericUpDownFlyoutInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownFlyoutInterval.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(216, 332);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 17;
            this.buttonSave.Text = "&Speichern";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(297, 332);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 18;
            this.buttonCancel.Text = "&Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // AnniversarySettingsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 367);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.groupBoxFlyout);
            this.Controls.Add(this.groupBoxDialog);
            this.Controls.Add(this.checkBoxAnniversariesEnabled);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AnniversarySettingsView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Einstellungen Geburtstage und Jubiläen";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnniversarySettingsView_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDaysInPast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDaysInFuture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDaysInPastFlyout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDaysInFutureFlyout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFlyoutInterval)).EndInit();
            this.groupBoxDialog.ResumeLayout(false);
            this.groupBoxDialog.PerformLayout();
            this.groupBoxFlyout.ResumeLayout(false);
            this.groupBoxFlyout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.CheckBox checkBoxAnniversariesEnabled;
        private System.Windows.Forms.GroupBox groupBoxDialog;
        private System.Windows.Forms.Label labelDaysInPast;
        private System.Windows.Forms.NumericUpDown numericUpDownDaysInPast;
        private System.Windows.Forms.Label labelDaysInFuture;
        private System.Windows.Forms.NumericUpDown numericUpDownDaysInFuture;
        private System.Windows.Forms.CheckBox checkBoxShowDialogOnStartupAndAwake;
        private System.Windows.Forms.CheckBox checkBoxShowDialogWhenAwake;
        private System.Windows.Forms.CheckBox checkBoxShowDialogOnMidnight;
        private System.Windows.Forms.GroupBox groupBoxFlyout;
        private System.Windows.Forms.CheckBox checkBoxShowFlyout;
        private System.Windows.Forms.Label labelDaysInPastFlyout;
        private System.Windows.Forms.NumericUpDown numericUpDownDaysInPastFlyout;
        private System.Windows.Forms.Label labelDaysInFutureFlyout;
        private System.Windows.Forms.NumericUpDown numericUpDownDaysInFutureFlyout;
        private System.Windows.Forms.Label labelFlyoutInterval;
        private System.Windows.Forms.NumericUpDown numericUpDownFlyoutInterval;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
    }
}
