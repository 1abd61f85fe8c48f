/*
 * Static shortcuts for WinForms message boxes with fixed buttons and icons. Error and Info accept
 * an owner window, while the Question and Warning variants are shown without one. ExceptionMessage
 * builds its text and routes it through Error, and QuestionResultYes reduces QuestionYesNo to a
 * bool.
 */
using System;
using System.Windows.Forms;

namespace Calravex.Utils.Gui.WinForms
{
    public static class MessageBoxFactory
    {
        public static void Error(string message, string title = "Error", IWin32Window owner = null)
        {
            MessageBox.Show(owner, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ExceptionMessage(string message, Exception e, bool showStackMessage = false, string title = "Error", IWin32Window owner = null)
        {
            // The shown text becomes "message:\n<exception message>", plus a newline and the stack
            // trace when requested.
            var stackTraceMessage = showStackMessage ? "\n" + e.StackTrace : "";
            Error(message + ":\n" + e.Message + stackTraceMessage, title, owner);
        }

        public static void Info(string message, string title = "Information", IWin32Window owner = null)
        {
            MessageBox.Show(owner, message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static bool QuestionResultYes(string message, string title = "Question")
        {
            // Returns true only for Yes; any other result, No included, gives false.
            return QuestionYesNo(message, title) == DialogResult.Yes;
        }

        public static DialogResult QuestionYesNo(string message, string title = "Question")
        {
            return MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult QuestionYesNoCancel(string message, string title = "Question")
        {
            return MessageBox.Show(message, title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        public static void Warning(string message, string title = "Warning")
        {
            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
