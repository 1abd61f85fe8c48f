using System;
using System.Windows.Forms;

namespace Aufgaben.GUI
{
    public class TrayNotifyView : Form
    {
        public TrayNotifyView(int countTasksDue, int countTasksOverdue)
        {
            throw new NotImplementedException("issue 8");
        }
    }
}
