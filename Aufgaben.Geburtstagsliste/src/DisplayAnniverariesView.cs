using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Aufgaben.Helpsystem;
using Aufgaben.Images;

namespace Aufgaben.Geburtstagsliste
{
    /// <summary>
    /// Shows the anniversaries of the configured period with the day they fall on relative to today.
    /// </summary>
    public partial class DisplayAnniverariesView : Form
    {
        public string IntervalText
        {
            get { return labelInterval.Text; }
            set { labelInterval.Text = value; }
        }

        public DisplayAnniverariesView()
        {
            InitializeComponent();
            Icon = ImageProvider.GetBirthdayIcon();
        }

        public void ShowAnniversaries(List<Anniversary> anniversaries)
        {
            dataGridViewAnniversaries.Rows.Clear();
            foreach (var anniversary in anniversaries)
            {
                // The list holds the anniversaries of the period, so the date meant is the one
                // nearest today, which may lie a few days back.
                var date = Tools.DateUtils.GetNextAnniversaryDate(anniversary.Date, DateTime.Today);
                var age = anniversary.CurrentAge == -1 ? "-" : anniversary.CurrentAge.ToString();
                dataGridViewAnniversaries.Rows.Add(anniversary.AnniversaryImage, anniversary.Name,
                    DateUtils.RelativeDateText(date) + " (" + anniversary.DisplayDate + ")", age);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Counts as shown for the day, so the automatic reminder does not open it again today.
        /// </summary>
        private void DisplayAnniverariesView_Shown(object sender, EventArgs e)
        {
            AnniversaryList.Instance.LastAnniversaryDialogShownDate = DateTime.Now;
            AnniversaryList.SaveDataToXML();
        }

        private void DisplayAnniverariesView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                HelpsystemController.OpenPDFHelp();
            }
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
    }
}
