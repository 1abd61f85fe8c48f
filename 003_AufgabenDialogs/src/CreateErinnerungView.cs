using System;
using System.Windows.Forms;
using Aufgaben.Data;

namespace Aufgaben.Dialogs
{
    public class CreateErinnerungView : Form
    {
        public CreateErinnerungView()
        {
            throw new NotImplementedException("issue 4");
        }

        public Task GetTask()
        {
            throw new NotImplementedException("issue 4");
        }
    }
}
