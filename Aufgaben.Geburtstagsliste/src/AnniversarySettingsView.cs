/*
 * Copies the reminder options from the shared AnniversaryList instance into the controls when the
 * form is built, and writes them back only when Save is clicked. Cancel, Escape and the window's
 * close box discard edits, because nothing reaches the list before Save. F1 opens the PDF help and
 * leaves the form open.
 */
using System;
using System.Windows.Forms;
using Aufgaben.Helpsystem;
using Aufgaben.Images;

namespace Aufgaben.Geburtstagsliste
{
    /// <summary>
    /// Edits the reminder options of the anniversary list; they are stored with the list in
    /// Geburtstage.xml.
    /// </summary>
    public partial class AnniversarySettingsView : Form
    {
        public AnniversarySettingsView()
        {
            // Must run first: it creates the controls and sets their Minimum and Maximum, which
            // the assignments below depend on.
            InitializeComponent();
            Icon = ImageProvider.GetBirthdayIcon();

            var list = AnniversaryList.Instance;
            checkBoxAnniversariesEnabled.Checked = list.AnniversariesEnabled;
            // The days in the past are stored as a negative offset to today and shown as a count.
            numericUpDownDaysInPast.Value = -list.DaysInPast;
            // A NumericUpDown throws when Value is outside its range, so the stored offsets must
            // lie within -365..0 and 0..365, and the interval within 1..1440, or construction
            // fails.
            numericUpDownDaysInFuture.Value = list.DaysInFuture;
            checkBoxShowDialogOnStartupAndAwake.Checked = list.ShowDialogOnStartupAndAwake;
            checkBoxShowDialogWhenAwake.Checked = list.ShowDialogWhenAwake;
            checkBoxShowDialogOnMidnight.Checked = list.ShowDialogOnMidnight;
            checkBoxShowFlyout.Checked = list.ShowFlyout;
            numericUpDownDaysInPastFlyout.Value = -list.DaysInPastFlyout;
            numericUpDownDaysInFutureFlyout.Value = list.DaysInFutureFlyout;
            numericUpDownFlyoutInterval.Value = list.FlyoutIntervalInMinutes;
        }

        private void AnniversarySettingsView_KeyDown(object sender, KeyEventArgs e)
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

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            var list = AnniversaryList.Instance;
            list.AnniversariesEnabled = checkBoxAnniversariesEnabled.Checked;
            // Turns the shown count back into the stored negative offset: 7 in the box is stored
            // as -7.
            list.DaysInPast = -(int)numericUpDownDaysInPast.Value;
            list.DaysInFuture = (int)numericUpDownDaysInFuture.Value;
            list.ShowDialogOnStartupAndAwake = checkBoxShowDialogOnStartupAndAwake.Checked;
            list.ShowDialogWhenAwake = checkBoxShowDialogWhenAwake.Checked;
            list.ShowDialogOnMidnight = checkBoxShowDialogOnMidnight.Checked;
            list.ShowFlyout = checkBoxShowFlyout.Checked;
            list.DaysInPastFlyout = -(int)numericUpDownDaysInPastFlyout.Value;
            list.DaysInFutureFlyout = (int)numericUpDownDaysInFutureFlyout.Value;
            list.FlyoutIntervalInMinutes = (int)numericUpDownFlyoutInterval.Value;
            // Runs after every property is set, so the file always gets the full edited set.
            AnniversaryList.SaveDataToXML();
            Close();
        }
    }
}
