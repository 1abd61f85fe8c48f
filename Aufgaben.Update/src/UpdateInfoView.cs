using System;
using System.Drawing;
using System.Windows.Forms;

namespace Aufgaben.Update;

/// <summary>
/// Shows the information page of a new version and asks whether it is installed; "Diese Version
/// ignorieren" is read through IgnoreVersion after the dialog is closed.
/// </summary>
public class UpdateInfoView : Form
{
    private readonly WebBrowser webBrowserVersionInfo;
    private readonly Button buttonDownload;
    private readonly Button buttonCancel;
    private readonly CheckBox checkBoxIgnoreVersion;

    public UpdateInfoView()
    {
        webBrowserVersionInfo = new WebBrowser { Dock = DockStyle.Fill, AllowNavigation = false };
        checkBoxIgnoreVersion = new CheckBox { Text = "Diese Version ignorieren", AutoSize = true, Location = new Point(12, 14) };
        buttonDownload = new Button { DialogResult = DialogResult.OK, Size = new Size(130, 25), Location = new Point(262, 10), Anchor = AnchorStyles.Top | AnchorStyles.Right };
        buttonCancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Size = new Size(90, 25), Location = new Point(398, 10), Anchor = AnchorStyles.Top | AnchorStyles.Right };
        // The panel starts as wide as the window, so the buttons anchored to its right edge stay
        // inside when it docks.
        var panelButtons = new Panel { Dock = DockStyle.Bottom, Size = new Size(500, 45) };
        panelButtons.Controls.AddRange(new Control[] { checkBoxIgnoreVersion, buttonDownload, buttonCancel });

        Controls.Add(webBrowserVersionInfo);
        Controls.Add(panelButtons);
        AcceptButton = buttonDownload;
        CancelButton = buttonCancel;
        ClientSize = new Size(500, 400);
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Neue Version von Aufgaben verfügbar";
        Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
    }

    /// <summary>
    /// The HTML page of the new version.
    /// </summary>
    public string VersionInfo
    {
        set => webBrowserVersionInfo.DocumentText = value;
    }

    public string DownloadButtonText
    {
        set => buttonDownload.Text = value;
    }

    public bool IgnoreVersion => checkBoxIgnoreVersion.Checked;
}
