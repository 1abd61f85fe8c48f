namespace Aufgaben.GUI
{
    partial class DebugToolsView
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxDebugLevel = new System.Windows.Forms.ComboBox();
            this.labelDebugLevel = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // comboBoxDebugLevel
            // 
            this.comboBoxDebugLevel.FormattingEnabled = true;
            this.comboBoxDebugLevel.Items.AddRange(new object[] {
            "Debug",
            "Info",
            "Warn",
            "Error",
            "Fatal"});
            this.comboBoxDebugLevel.Location = new System.Drawing.Point(90, 10);
            this.comboBoxDebugLevel.Name = "comboBoxDebugLevel";
            this.comboBoxDebugLevel.Size = new System.Drawing.Size(121, 21);
            this.comboBoxDebugLevel.TabIndex = 0;
            // 
            // labelDebugLevel
            // 
            this.labelDebugLevel.AutoSize = true;
            this.labelDebugLevel.Location = new System.Drawing.Point(13, 13);
            this.labelDebugLevel.Name = "labelDebugLevel";
            this.labelDebugLevel.Size = new System.Drawing.Size(71, 13);
            this.labelDebugLevel.TabIndex = 1;
            this.labelDebugLevel.Text = "Debug-Level:";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(197, 66);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "&Ok";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // DebugToolsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 99);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.labelDebugLevel);
            this.Controls.Add(this.comboBoxDebugLevel);
            this.Name = "DebugToolsView";
            this.Text = "DebugToolsView";
            this.Shown += new System.EventHandler(this.DebugToolsView_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox comboBoxDebugLevel;
        private System.Windows.Forms.Label labelDebugLevel;
        private System.Windows.Forms.Button button1;
    }
}
