using System;
using System.Windows.Forms;

namespace Aufgaben.GUI
{
    public class SelfDisappearingInfoPanelView : Form
    {
        public static void ShowInfo(string text, int seconds)
        {
            throw new NotImplementedException("issue 8");
        }
    }
}
