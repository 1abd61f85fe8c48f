using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Aufgaben.Geburtstagsliste
{
    public class DisplayAnniverariesView : Form
    {
        public string IntervalText { get; set; }

        public DisplayAnniverariesView()
        {
            throw new NotImplementedException("issue 6");
        }

        public void ShowAnniversaries(List<Anniversary> anniversaries)
        {
            throw new NotImplementedException("issue 6");
        }
    }
}
