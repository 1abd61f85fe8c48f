using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Aufgaben.Data;

namespace Aufgaben.Dialogs
{
    public class MultipleAufgabenErinnerungView : Form
    {
        public event EventHandler RefreshTaskList;

        public MultipleAufgabenErinnerungView(List<Task> tasks)
        {
            throw new NotImplementedException("issue 5");
        }
    }
}
