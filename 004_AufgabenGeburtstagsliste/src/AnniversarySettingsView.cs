using System;
using System.Windows.Forms;

namespace Aufgaben.Geburtstagsliste
{
    public class AnniversarySettingsView : Form
    {
        public AnniversarySettingsView()
        {
            throw new NotImplementedException("issue 6");
        }
    }
}
