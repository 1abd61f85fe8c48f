/*
 * Shows the details of an unexpected error as read-only text and collects the user's description
 * and mail address. Each button sets only a DialogResult: OK, Retry or Cancel. The caller reads
 * that result together with ExceptionDetails, Description and Mailadress. When the form closes,
 * the mail address is stored in the settings unless the user cancelled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Aufgaben.Data;

namespace Aufgaben
{
    /// <summary>
    /// Shows an unexpected error and asks the user for a description and a mail address for the
    /// error report. OK sends the report, Retry sends it and restarts the program.
    /// </summary>
    public class UnhandedExceptionView : Form
    {
        private Label labelInfo;
        private TextBox textBoxDetails;
        private Label labelDescription;
        private TextBox textBoxDescription;
        private Label labelMail;
        private TextBox textBoxMail;
        private Button buttonSend;
        private Button buttonRestart;
        private Button buttonCancel;

        public UnhandedExceptionView()
        {
            InitializeComponent();
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            // The address is filled in from the value that FormClosed saved after an earlier
            // report.
            textBoxMail.Text = Settings.Instance.UserEMailAdress;
            ActiveControl = textBoxDescription;
        }

        public string ExceptionDetails
        {
            get => textBoxDetails.Text;
            set => textBoxDetails.Text = value;
        }

        public string Description => textBoxDescription.Text;

        public string Mailadress => textBoxMail.Text;

        private void UnhandedExceptionView_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The address is kept for the next report unless the user cancelled.
            if (DialogResult != DialogResult.Cancel && Settings.Instance.UserEMailAdress != Mailadress)
            {
                Settings.Instance.UserEMailAdress = Mailadress;
                // Settings are saved only when the address has changed, so closing with the same
                // address writes nothing.
                Settings.Save();
            }
        }

        private void InitializeComponent()
        {
            labelInfo = new Label();
            textBoxDetails = new TextBox();
            labelDescription = new Label();
            textBoxDescription = new TextBox();
            labelMail = new Label();
            textBoxMail = new TextBox();
            buttonSend = new Button();
            buttonRestart = new Button();
            buttonCancel = new Button();
            SuspendLayout();
            // 
            // labelInfo
            // 
            labelInfo.Location = new Point(12, 9);
            labelInfo.Name = "labelInfo";
            labelInfo.Size = new Size(520, 34);
            labelInfo.Text = "In Aufgaben ist ein unerwarteter Fehler aufgetreten. Bitte helfen Sie, ihn zu beheben, " +
                             "indem Sie den Fehlerbericht senden.";
            // 
            // textBoxDetails
            // 
            textBoxDetails.Location = new Point(12, 46);
            textBoxDetails.Multiline = true;
            textBoxDetails.Name = "textBoxDetails";
            textBoxDetails.ReadOnly = true;
            textBoxDetails.ScrollBars = ScrollBars.Both;
            textBoxDetails.Size = new Size(520, 170);
            textBoxDetails.WordWrap = false;
            // 
            // labelDescription
            // 
            labelDescription.AutoSize = true;
            labelDescription.Location = new Point(12, 226);
            labelDescription.Name = "labelDescription";
            labelDescription.Text = "Was haben Sie getan, als der Fehler auftrat?";
            // 
            // textBoxDescription
            // 
            textBoxDescription.Location = new Point(12, 244);
            textBoxDescription.Multiline = true;
            textBoxDescription.Name = "textBoxDescription";
            textBoxDescription.ScrollBars = ScrollBars.Vertical;
            textBoxDescription.Size = new Size(520, 70);
            // 
            // labelMail
            // 
            labelMail.AutoSize = true;
            labelMail.Location = new Point(12, 324);
            labelMail.Name = "labelMail";
            labelMail.Text = "Ihre E-Mail-Adresse für Rückfragen (freiwillig):";
            // 
            // textBoxMail
            // 
            textBoxMail.Location = new Point(12, 342);
            textBoxMail.Name = "textBoxMail";
            textBoxMail.Size = new Size(520, 20);
            // 
            // buttonSend
            // 
            buttonSend.DialogResult = DialogResult.OK;
            buttonSend.Location = new Point(12, 378);
            buttonSend.Name = "buttonSend";
            buttonSend.Size = new Size(120, 25);
            buttonSend.Text = "Bericht senden";
            // 
            // buttonRestart
            // 
            buttonRestart.DialogResult = DialogResult.Retry;
            buttonRestart.Location = new Point(138, 378);
            buttonRestart.Name = "buttonRestart";
            buttonRestart.Size = new Size(180, 25);
            buttonRestart.Text = "Senden und neu starten";
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(432, 378);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(100, 25);
            buttonCancel.Text = "Abbrechen";
            // 
            // UnhandedExceptionView
            // 
            AcceptButton = buttonSend;
            CancelButton = buttonCancel;
            ClientSize = new Size(544, 415);
            Controls.Add(labelInfo);
            Controls.Add(textBoxDetails);
            Controls.Add(labelDescription);
            Controls.Add(textBoxDescription);
            Controls.Add(labelMail);
            Controls.Add(textBoxMail);
            Controls.Add(buttonSend);
            Controls.Add(buttonRestart);
            Controls.Add(buttonCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "UnhandedExceptionView";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Aufgaben - unerwarteter Fehler";
            TopMost = true;
            FormClosed += UnhandedExceptionView_FormClosed;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
