using System;
using System.Windows.Forms;

namespace Aufgaben.GUI
{
    public class AboutBox : Form
    {
        public AboutBox()
        {
            throw new NotImplementedException("issue 8");
        }
    }
}
