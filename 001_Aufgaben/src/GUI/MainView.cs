using System;
using System.Windows.Forms;

namespace Aufgaben.GUI
{
    public class MainView : Form
    {
        public static MainView Instance { get; private set; }

        public event EventHandler MainViewClosedByUser;

        public bool MinimizedFormWasMaximized { get; private set; }

        public MainView()
        {
            throw new NotImplementedException("issue 8");
        }

        public void RefreshTaskView(bool keepSelection)
        {
            throw new NotImplementedException("issue 8");
        }
    }
}
