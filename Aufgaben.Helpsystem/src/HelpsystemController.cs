/*
 * Opens the program's help in three ways: the PDF manual through the shell, with an online copy
 * offered after a yes/no prompt when the local file is missing; an HTML topic in a
 * ContextHelpView; and a fixed web page. The one context view is held in a static field and
 * replaced on each call. Errors from starting a process are shown in a message box rather than
 * thrown.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Aufgaben.Helpsystem
{
	public static class HelpsystemController
	{
		private static ContextHelpView contextHelpView;

		public static void OpenPDFHelp()
		{
			using var p = new Process();
			// The PDF must be in the startup folder; if it is not, the same Process is reused with
			// a web address as FileName.
			p.StartInfo.FileName = Path.Combine(Application.StartupPath, "Aufgaben-Hilfe.pdf");
			if (File.Exists(p.StartInfo.FileName)) tryOpenPDF(p);
			else
			{
				if (MessageBox.Show(
					"Die Hilfe-Datei 'Aufgaben-Hilfe.pdf' konnte leider nicht gefunden werden. Wollen Sie die Datei Online laden?",
					"Warnung", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					p.StartInfo.FileName = @"http://www.vendor.example/aufgaben/Aufgaben-Hilfe.pdf";
					tryOpenPDF(p);
				}
			}
		}

		public static void ShowContextHelpTopic(string topicName, Form parent)
		{
			// A visible earlier view is closed first, so only the newest topic stays open.
			if (contextHelpView != null && contextHelpView.Visible)
			{
				contextHelpView.Close();
				contextHelpView = null;
			}

			contextHelpView = new ContextHelpView();
			// For example, topic "Start" becomes <entry assembly folder>\help\Start.htm, and a
			// missing file shows the view's not-found page.
			contextHelpView.LoadHelpFile(Path.Combine(GetApplicationPath(), @"help\") + topicName + ".htm");
			contextHelpView.Show(parent);
		}

		/// <summary>
		/// Öffnet die Aufgaben-Spenden-Seite.
		/// </summary>
		public static void ShowSpendenSeite()
		{
			using (var process = new Process())
			{
				process.StartInfo.FileName = @"https://www.vendor.example/weblog/spenden-fur-aufgaben/";
				try
				{
					process.Start();
				}
				catch (Win32Exception e)
				{
					MessageBox.Show("Beim Versuch, die Spendenseite aufzurufen, ist leider ein Fehler aufgetreten: \n" +
					                e.Message +
					                "\n\nSie können die Spendenseite alternativ öffen, indem Sie folgende Adresse in Ihrem Internetbrowser aufrufen:" +
					                "http://aufgaben-spenden.vendor.example",
						"Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private static string GetApplicationPath()
		{
			return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
		}

		private static void tryOpenPDF(Process p)
		{
			try { p.Start(); }
			catch (Exception)
			{
				MessageBox.Show(
					"Die Hilfe-Datei konnte nicht gestartet werden. Möglicherweise ist kein Programm zur Anzeige von " +
					"PDF-Dateien installiert. Bitte installieren Sie den Adobe Reader in einer aktuellen Version.",
					"Problem beim Hilfe-Aufruf", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
