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

        public static void ShowAlert(Task task, IWin32Window owner, bool playSound, bool speak)
        {
            throw new NotImplementedException("issue 5");
        }

        public static bool AddSimpleTask()
        {
            throw new NotImplementedException("issue 4");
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
