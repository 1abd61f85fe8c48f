using System;
using System.Windows.Forms;

namespace Aufgaben.Geburtstagsliste.GUI
{
    public class EditAnniversaryDataView : Form
    {
        public EditAnniversaryDataView()
        {
            throw new NotImplementedException("issue 6");
        }
    }
}
