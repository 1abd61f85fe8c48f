/*
 * Pairs a dialog's DialogResult with a DontShowAgain flag, returned together.
 */
using System.Windows.Forms;

namespace Aufgaben.Dialogs
{
    public class DontShowAgainDialogResult
    {
        public DialogResult DialogResult { get; set; }

        public bool DontShowAgain { get; set; }
    }
}
