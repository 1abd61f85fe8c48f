/*
 * Shows one HTML help topic in a tool window: LoadHelpFile sends the embedded browser to the file
 * if it exists and otherwise writes a fixed not-found page, and the window closes itself when it
 * loses focus or when Escape is pressed.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Aufgaben.Helpsystem
{
	public class ContextHelpView : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.WebBrowser webBrowser1;

		public ContextHelpView()
		{
			InitializeComponent();
		}

		public void LoadHelpFile(string helpFileName)
		{
			if (File.Exists(helpFileName))
			{
				webBrowser1.Navigate(helpFileName);
			}
			else
			{
				webBrowser1.DocumentText = @"<html><head><title=""Hilfethema nicht gefunden""></head><body><span style=""font-family: sans-serif; font-size: 24pt; color: grey;"">Hilfethema nicht gefunden</span></body></html>";
			}
		}

		/// <summary>
		/// Losing focus, for example when the user clicks the parent form, dismisses the help like
		/// a popup.
		/// </summary>
		private void ContextHelpView_Deactivate(object sender, EventArgs e)
		{
			Close();
		}

		private void ContextHelpView_FormClosed(object sender, FormClosedEventArgs e)
		{
		}

		private void ContextHelpView_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		private void ContextHelpView_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
				Close();
		}

		/// <summary>
		/// Escape is also handled here so that it closes the window while focus is inside the
		/// browser.
		/// </summary>
		private void webBrowser1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
				Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.webBrowser1 = new System.Windows.Forms.WebBrowser();
			this.SuspendLayout();
			this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
			this.webBrowser1.Location = new System.Drawing.Point(0, 0);
			this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.Size = new System.Drawing.Size(858, 438);
			this.webBrowser1.TabIndex = 0;
			this.webBrowser1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.webBrowser1_PreviewKeyDown);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(858, 438);
			this.Controls.Add(this.webBrowser1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.KeyPreview = true;
			this.Name = "ContextHelpView";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Hilfe zu \"Aufgaben\"";
			this.Deactivate += new System.EventHandler(this.ContextHelpView_Deactivate);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ContextHelpView_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ContextHelpView_FormClosed);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ContextHelpView_KeyDown);
			this.ResumeLayout(false);
		}
	}
}
