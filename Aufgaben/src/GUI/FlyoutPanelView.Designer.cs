namespace Aufgaben.GUI
{
    partial class FlyoutPanelView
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBoxMessageIcon = new System.Windows.Forms.PictureBox();
            this.labelHeader = new System.Windows.Forms.Label();
            this.labelInfoText = new System.Windows.Forms.Label();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonCustom = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.backgroundWorkerAnimateShow = new System.ComponentModel.BackgroundWorker();
            this.timerHide = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMessageIcon)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxMessageIcon
            // 
            this.pictureBoxMessageIcon.Location = new System.Drawing.Point(3, 25);
            this.pictureBoxMessageIcon.Name = "pictureBoxMessageIcon";
            this.pictureBoxMessageIcon.Size = new System.Drawing.Size(56, 50);
            this.pictureBoxMessageIcon.TabIndex = 0;
            this.pictureBoxMessageIcon.TabStop = false;
            // 
            // labelHeader
            // 
            this.labelHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelHeader.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.labelHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHeader.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelHeader.Location = new System.Drawing.Point(-1, -1);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(308, 22);
            this.labelHeader.TabIndex = 1;
            this.labelHeader.Text = "Information";
            // 
            // labelInfoText
            // 
            this.labelInfoText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInfoText.Location = new System.Drawing.Point(66, 25);
            this.labelInfoText.Name = "labelInfoText";
            this.labelInfoText.Size = new System.Drawing.Size(237, 55);
            this.labelInfoText.TabIndex = 2;
            this.labelInfoText.Text = "label1";
            // 
            // panelButtons
            // 
            this.panelButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelButtons.Controls.Add(this.buttonCustom);
            this.panelButtons.Location = new System.Drawing.Point(3, 83);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(300, 32);
            this.panelButtons.TabIndex = 3;
            this.panelButtons.Visible = false;
            // 
            // buttonCustom
            // 
            this.buttonCustom.AutoSize = true;
            this.buttonCustom.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonCustom.Location = new System.Drawing.Point(3, 3);
            this.buttonCustom.Name = "buttonCustom";
            this.buttonCustom.Size = new System.Drawing.Size(135, 25);
            this.buttonCustom.TabIndex = 5;
            this.buttonCustom.Text = "Mehr Informationen...";
            this.buttonCustom.UseVisualStyleBackColor = true;
            this.buttonCustom.Click += new System.EventHandler(this.buttonCustom_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClose.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.buttonClose.Location = new System.Drawing.Point(285, -1);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(22, 22);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Text = "X";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // backgroundWorkerAnimateShow
            // 
            this.backgroundWorkerAnimateShow.WorkerReportsProgress = true;
            this.backgroundWorkerAnimateShow.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerAnimateFlyout_DoWork);
            this.backgroundWorkerAnimateShow.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerAnimateFlyout_ProgressChanged);
            // 
            // timerHide
            // 
            this.timerHide.Interval = 10000;
            this.timerHide.Tick += new System.EventHandler(this.timerHide_Tick);
            // 
            // FlyoutPanelView
            // 
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.labelInfoText);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.pictureBoxMessageIcon);
            this.Name = "FlyoutPanelView";
            this.Size = new System.Drawing.Size(306, 118);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMessageIcon)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxMessageIcon;
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Label labelInfoText;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonCustom;
        private System.Windows.Forms.Button buttonClose;
        private System.ComponentModel.BackgroundWorker backgroundWorkerAnimateShow;
        private System.Windows.Forms.Timer timerHide;
    }
}
