using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Aufgaben.GUI
{
    /// <summary>
    /// Pop-up in the tray corner with the number of due and overdue tasks. A click opens the task
    /// list; the pop-up closes itself after a few seconds.
    /// </summary>
    public class TrayNotifyView : Form
    {
        private const int ShowSeconds = 10;

        private IContainer components;
        private Label labelInfo;
        private Timer timerClose;

        public TrayNotifyView(int countTasksDue, int countTasksOverdue)
        {
            InitializeComponent();
            labelInfo.Text = $"{countTasksDue} {(countTasksDue == 1 ? "Aufgabe" : "Aufgaben")} fällig, {countTasksOverdue} überfällig" +
                             "\n\nKlicken, um die Aufgabenliste anzuzeigen.";
            // The tray sits in the bottom right corner of the working area.
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(workingArea.Right - Width - 8, workingArea.Bottom - Height - 8);
            timerClose.Interval = ShowSeconds * 1000;
            timerClose.Start();
        }

        /// <summary>
        /// The pop-up must not take the focus from the window the user works in.
        /// </summary>
        protected override bool ShowWithoutActivation => true;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void TrayNotifyView_Click(object sender, EventArgs e)
        {
            Close();
            MainController.ShowAufgabenListe();
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            components = new Container();
            labelInfo = new Label();
            timerClose = new Timer(components);
            SuspendLayout();
            // 
            // labelInfo
            // 
            labelInfo.Dock = DockStyle.Fill;
            labelInfo.Font = new Font("Segoe UI", 10F);
            labelInfo.Name = "labelInfo";
            labelInfo.Padding = new Padding(10);
            labelInfo.TextAlign = ContentAlignment.MiddleCenter;
            labelInfo.Click += TrayNotifyView_Click;
            // 
            // timerClose
            // 
            timerClose.Tick += timerClose_Tick;
            // 
            // TrayNotifyView
            // 
            BackColor = Color.LightYellow;
            ClientSize = new Size(280, 100);
            Controls.Add(labelInfo);
            Cursor = Cursors.Hand;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "TrayNotifyView";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Aufgaben";
            TopMost = true;
            Click += TrayNotifyView_Click;
            ResumeLayout(false);
        }
    }
}
