using System;
using System.Windows.Forms;

namespace Aufgaben
{
    public class UnhandedExceptionView : Form
    {
        public string ExceptionDetails { get; set; }
        public string Description { get; private set; }
        public string Mailadress { get; private set; }

        public UnhandedExceptionView()
        {
            throw new NotImplementedException("issue 8");
        }
    }
}
