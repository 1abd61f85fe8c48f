using System;
using System.Windows.Forms;
using Aufgaben.Data;

namespace Aufgaben.Dialogs
{
    public class EditTaskView : Form
    {
        public Task Task { get; private set; }

        public EditTaskView(Task task, bool isNewTask)
        {
            throw new NotImplementedException("issue 4");
        }
    }
}
