using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Aufgaben.Geburtstagsliste
{
    public class TrayAnniversaryView : Form
    {
        public TrayAnniversaryView()
        {
            throw new NotImplementedException("issue 6");
        }

        public void AddAnniversaries(List<Anniversary> anniversaries)
        {
            throw new NotImplementedException("issue 6");
        }
    }
}
