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

        /// <summary>
        /// Asks only for a title and adds a task with the defaults of the settings (see
        /// EditTaskView.CreateNewTask), then saves the tasks. False on cancel or an empty title.
        /// </summary>
        public static bool AddSimpleTask()
        {
            string title;
            using (var form = new Form { Name = "SimpleTaskView", Text = "Neue einfache Aufgabe", ClientSize = new System.Drawing.Size(330, 70),
                       FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false, StartPosition = FormStartPosition.CenterScreen })
            {
                var textBoxTitle = new TextBox { Name = "textBoxTitle", Location = new System.Drawing.Point(90, 9), Width = 230 };
                var buttonOK = new Button { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(164, 38) };
                var buttonCancel = new Button { Name = "buttonCancel", Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(245, 38) };
                form.Controls.AddRange(new Control[] { new Label { Text = "Titel:", Location = new System.Drawing.Point(8, 12), AutoSize = true }, textBoxTitle, buttonOK, buttonCancel });
                form.AcceptButton = buttonOK;
                form.CancelButton = buttonCancel;
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                title = textBoxTitle.Text.Trim();
            }

            if (title == string.Empty)
            {
                return false;
            }

            var task = EditTaskView.CreateNewTask();
            task.Title = title;
            TasksController.AddNewTask(task, true);
            TasksController.SaveTasks();
            return true;
        }

        /// <summary>
        /// Opens the categories dialog; only OK stores its list through Settings.UpdateCategories.
        /// </summary>
        public static void EditCategories()
        {
            using (var view = new EditCategoriesView(Settings.Instance.Kategorien))
            {
                if (view.ShowDialog() == DialogResult.OK)
                {
                    Settings.Instance.UpdateCategories(view.Categories);
                }
            }
        }
    }
}
