using Aufgaben.Helpsystem;
using Aufgaben.Tools;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Aufgaben.Dialogs
{
	/// <summary>
	/// Clas PrintDialogView is a dialog to print a html document.
	/// </summary>
	public class PrintDialogView : Form
    {
        #region class variables

        private System.ComponentModel.IContainer components;
        private Panel panelControls;
        private Button buttonPrintPreview;
        private Button buttonPrint;
        private WebBrowser webBrowserPrintDoc;

        #endregion

        #region constructor

        /// <summary>
        /// Constructor initializes the dialog component.
        /// </summary>
        public PrintDialogView()
        {
            InitializeComponent();

            // adjust Icon to the application's associated icon
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        #endregion

        #region event handling

        /// <summary>
        /// On click buttonPrint, print the current document.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            // The print and preview dialogs act on the page loaded through HtmlDocument; that
            // value goes to Navigate, so it is a URL or file path, and loading finishes
            // asynchronously.
            webBrowserPrintDoc.ShowPrintDialog();
        }

        /// <summary>
        /// On click buttonPrintPreview, display the print preview.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonPrintPreview_Click(object sender, EventArgs e)
        {
            webBrowserPrintDoc.ShowPrintPreviewDialog();
        }

        /// <summary>
        /// On pressing a key, act accordingly.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">e is used for determining the key pressed</param>
        private void PrintDialogView_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so this form handler sees F1 and Escape
            // before the focused control does.
            if (e.KeyCode == Keys.F1)
            {
                HelpsystemController.OpenPDFHelp();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // On a non-modal form Close also disposes it; when shown modally it only hides the
                // form and sets DialogResult to Cancel.
                Close();
            }
        }

        #endregion

        #region getter and setter

        /// <summary>
        /// HtmlDcument:
        /// Sets the document to print/display.
        /// </summary>
        public string HtmlDocument { set { webBrowserPrintDoc.Navigate(value); } }

        #endregion

        #region further methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so it stays null here and only
            // the base class disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support (do not modify).
        /// </summary>
        private void InitializeComponent()
        {
            panelControls = new Panel();
            buttonPrintPreview = new Button();
            buttonPrint = new Button();
            webBrowserPrintDoc = new WebBrowser();
            panelControls.SuspendLayout();
            SuspendLayout();
            //
            // panelControls
            //
            panelControls.Controls.Add(buttonPrintPreview);
            panelControls.Controls.Add(buttonPrint);
            panelControls.Dock = DockStyle.Top;
            panelControls.Location = new Point(0, 0);
            panelControls.Name = "panelControls";
            panelControls.Size = new Size(880, 42);
            panelControls.TabIndex = 0;
            //
            // buttonPrintPreview
            //
            buttonPrintPreview.Location = new Point(110, 3);
            buttonPrintPreview.Name = "buttonPrintPreview";
            buttonPrintPreview.Size = new Size(114, 33);
            buttonPrintPreview.TabIndex = 1;
            buttonPrintPreview.Text = "Druckvorschau";
            buttonPrintPreview.UseVisualStyleBackColor = true;
            buttonPrintPreview.Click += buttonPrintPreview_Click;
            //
            // buttonPrint
            //
            buttonPrint.Location = new Point(3, 3);
            buttonPrint.Name = "buttonPrint";
            buttonPrint.Size = new Size(101, 33);
            buttonPrint.TabIndex = 0;
            buttonPrint.Text = "Drucken";
            buttonPrint.UseVisualStyleBackColor = true;
            buttonPrint.Click += buttonPrint_Click;
            //
            // webBrowserPrintDoc
            //
            webBrowserPrintDoc.Dock = DockStyle.Fill;
            webBrowserPrintDoc.Location = new Point(0, 42);
            webBrowserPrintDoc.MinimumSize = new Size(20, 20);
            webBrowserPrintDoc.Name = "webBrowserPrintDoc";
            webBrowserPrintDoc.Size = new Size(880, 514);
            webBrowserPrintDoc.TabIndex = 1;
            //
            // PrintDialogView
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(880, 556);
            Controls.Add(webBrowserPrintDoc);
            Controls.Add(panelControls);
            KeyPreview = true;
            MinimizeBox = false;
            Name = "PrintDialogView";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Drucken";
            KeyDown += new KeyEventHandler(PrintDialogView_KeyDown);
            panelControls.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
