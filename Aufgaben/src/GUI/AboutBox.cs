/*
 * Fills a fixed dialog from the running application. Title, product name and version come from
 * Application, and the build date comes from SysInfos.GetBuildDate as day, month, year and time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Aufgaben.Tools;

namespace Aufgaben.GUI
{
    /// <summary>
    /// The info box: program name, version and build date of the running program.
    /// </summary>
    public class AboutBox : Form
    {
        private Label labelProductName;
        private Label labelVersion;
        private Label labelBuildDate;
        private Button buttonClose;

        public AboutBox()
        {
            InitializeComponent();
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            Text = "Info über " + Application.ProductName;
            labelProductName.Text = Application.ProductName;
            labelVersion.Text = "Version " + Application.ProductVersion;
            // GetBuildDate reads the file of its calling assembly, which is this program.
            labelBuildDate.Text = "Erstellt am " + SysInfos.GetBuildDate().ToString("dd.MM.yyyy HH:mm");
        }

        /// <summary>
        /// The one button is both AcceptButton and CancelButton with DialogResult OK, so Enter,
        /// Escape and a click all close the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            labelProductName = new Label();
            labelVersion = new Label();
            labelBuildDate = new Label();
            buttonClose = new Button();
            SuspendLayout();
            // 
            // labelProductName
            // 
            labelProductName.AutoSize = true;
            labelProductName.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
            labelProductName.Location = new Point(16, 16);
            labelProductName.Name = "labelProductName";
            // 
            // labelVersion
            // 
            labelVersion.AutoSize = true;
            labelVersion.Location = new Point(18, 56);
            labelVersion.Name = "labelVersion";
            // 
            // labelBuildDate
            // 
            labelBuildDate.AutoSize = true;
            labelBuildDate.Location = new Point(18, 78);
            labelBuildDate.Name = "labelBuildDate";
            // 
            // buttonClose
            // 
            buttonClose.DialogResult = DialogResult.OK;
            buttonClose.Location = new Point(187, 110);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new Size(85, 25);
            buttonClose.Text = "Schließen";
            // 
            // AboutBox
            // 
            AcceptButton = buttonClose;
            CancelButton = buttonClose;
            ClientSize = new Size(284, 147);
            Controls.Add(labelProductName);
            Controls.Add(labelVersion);
            Controls.Add(labelBuildDate);
            Controls.Add(buttonClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutBox";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
