using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Aufgaben.Geburtstagsliste
{
    /// <summary>
    /// Small pop-up in the corner of the screen next to the tray that lists the anniversaries of the
    /// pop-up period. It closes itself after a while or when it is clicked.
    /// </summary>
    public partial class TrayAnniversaryView : Form
    {
        public TrayAnniversaryView()
        {
            InitializeComponent();
            labelHeader.Click += TrayAnniversaryView_Click;
            tableLayoutPanelAnniversaries.Click += TrayAnniversaryView_Click;
        }

        public void AddAnniversaries(List<Anniversary> anniversaries)
        {
            foreach (var anniversary in anniversaries)
            {
                var date = Tools.DateUtils.GetNextAnniversaryDate(anniversary.Date, DateTime.Today);
                var text = anniversary.Name + ": " + DateUtils.RelativeDateText(date);
                if (anniversary.CurrentAge != -1)
                {
                    text += " (" + anniversary.CurrentAge + ")";
                }

                var pictureBox = new PictureBox { Image = anniversary.AnniversaryImage, Size = new Size(16, 16), Margin = new Padding(3) };
                var label = new Label { Text = text, AutoSize = true, Margin = new Padding(3, 4, 3, 3) };
                pictureBox.Click += TrayAnniversaryView_Click;
                label.Click += TrayAnniversaryView_Click;
                tableLayoutPanelAnniversaries.Controls.Add(pictureBox);
                tableLayoutPanelAnniversaries.Controls.Add(label);
            }
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            Close();
        }

        private void TrayAnniversaryView_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The size is known only once the rows are laid out, so the corner position is set here.
        /// </summary>
        private void TrayAnniversaryView_Load(object sender, EventArgs e)
        {
            var workingArea = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(workingArea.Right - Width - 4, workingArea.Bottom - Height - 4);
            timerClose.Start();
        }
    }
}
