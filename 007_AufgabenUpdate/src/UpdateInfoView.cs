using System;
using System.Windows.Forms;

namespace Aufgaben.Update
{
    public class UpdateInfoView : Form
    {
        public string VersionInfo { get; set; }
        public string DownloadButtonText { get; set; }
        public bool IgnoreVersion { get; private set; }

        public UpdateInfoView()
        {
            throw new NotImplementedException("issue 7");
        }
    }
}
