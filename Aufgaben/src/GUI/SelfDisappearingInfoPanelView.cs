/*
 * Shows a short text in a small, always-on-top window and closes it by timer. ShowInfo creates the
 * window, shows it without blocking the caller, and then starts its timer. The constructor places
 * the window above the bottom-right corner of the primary screen's working area and turns the
 * seconds into the timer interval. The first tick closes the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Aufgaben.GUI
{
    /// <summary>
    /// A small window with an information text that closes itself after a given time.
    /// </summary>
    public class SelfDisappearingInfoPanelView : Form
    {
        private IContainer components;
        private Label labelInfo;
        private Timer timerClose;

        private SelfDisappearingInfoPanelView(string text, int seconds)
        {
            InitializeComponent();
            labelInfo.Text = text;
            // Shown in the tray corner, where the action that triggered it came from.
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            // Width and Height are the outer size that results from the ClientSize set in
            // InitializeComponent, so this placement must run after that call.
            Location = new Point(workingArea.Right - Width - 8, workingArea.Bottom - Height - 8);
            // A WinForms Timer needs an interval of at least 1 ms, so a seconds value of 0 or less
            // throws here.
            timerClose.Interval = seconds * 1000;
        }

        /// <summary>
        /// Shows text for the given number of seconds without waiting for it.
        /// </summary>
        public static void ShowInfo(string text, int seconds)
        {
            var view = new SelfDisappearingInfoPanelView(text, seconds);
            view.Show();
            view.timerClose.Start();
        }

        protected override bool ShowWithoutActivation => true;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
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
            // 
            // timerClose
            // 
            timerClose.Tick += timerClose_Tick;
            // 
            // SelfDisappearingInfoPanelView
            // 
            BackColor = Color.LightYellow;
            ClientSize = new Size(320, 110);
            Controls.Add(labelInfo);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "SelfDisappearingInfoPanelView";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Aufgaben";
            TopMost = true;
            ResumeLayout(false);
        }
    }
}
