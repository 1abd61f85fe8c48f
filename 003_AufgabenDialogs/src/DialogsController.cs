using System;
using System.Windows.Forms;
using Aufgaben.Data;

namespace Aufgaben.Dialogs
{
    /// <summary>
    /// Entry points of the dialogs that the tray and the task list open.
    /// </summary>
    public static class DialogsController
    {
        /// <summary>
        /// Raised when a dialog has changed the tasks, so that the task list shows them anew.
        /// </summary>
        public static event EventHandler RefreshTaskList;

        /// <summary>
        /// Shows the reminder window for one due task and returns at once. When the window
        /// closes, whatever the action, the tasks are saved and RefreshTaskList is raised (the
        /// tray's alarm timer waits for it).
        /// </summary>
        /// <param name="owner">The owner window, or null for none (the tray passes null).</param>
        /// <param name="topMost">Keeps the window in front of other programs' windows.</param>
        /// <param name="showInTaskbar">Shows the window in the taskbar, so that it can be found
        /// again without an owner window.</param>
        public static void ShowAlert(Task task, IWin32Window owner, bool topMost, bool showInTaskbar)
        {
            var alertView = new AufgabenErinnerungView(task) { TopMost = topMost, ShowInTaskbar = showInTaskbar };
            alertView.FormClosed += (sender, e) =>
            {
                TasksController.SaveTasks();
                RefreshTaskList?.Invoke(sender, EventArgs.Empty);
            };
            alertView.Show(owner);
        }

        public static bool AddSimpleTask()
        {
            throw new NotImplementedException("issue 4");
        }

        public static void EditCategories()
        {
            throw new NotImplementedException("issue 3");
        }
    }
}
