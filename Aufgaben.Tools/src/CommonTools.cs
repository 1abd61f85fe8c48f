/*
 * Static helpers for the running program's paths, file versions, text measurement, message boxes
 * with fixed icons and German default titles, and opening files, folders or URLs through
 * Process.Start. None of them keeps state. StartLink alone loops: for a rooted path it keeps
 * asking Retry/Cancel until the path exists, and a failed start can call StartLink again through
 * Retry.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Aufgaben.Tools
{
    public static class CommonTools
    {
        #region Public Methods

        /// <summary>
        /// %APPDATA%\Calravex\Aufgaben; the folder is not created here.
        /// </summary>
        public static string GetAppDataPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Calravex\\Aufgaben");
        }

        public static string GetApplicationExeName()
        {
            // Location is the full path of the entry assembly's file, folder included, not just
            // its name.
            return Assembly.GetEntryAssembly().Location;
        }

        public static string GetApplicationPath()
        {
            return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        }

        public static Version GetFileVersion(string fileName)
        {
            var file = FileVersionInfo.GetVersionInfo(fileName);
            // Built from the four numeric parts of the file version resource, which can differ
            // from the assembly version.
            return new Version(file.FileMajorPart, file.FileMinorPart, file.FileBuildPart, file.FilePrivatePart);
        }

        public static SizeF MeasureStringSize(string textToMeasure, Font font)
        {
            // The 1x1 bitmap only supplies a Graphics object to measure with; the result depends
            // on the text and font alone.
            var bitmap = new Bitmap(1, 1);
            var graphics = Graphics.FromImage(bitmap);
            SizeF size = graphics.MeasureString(textToMeasure, font);
            bitmap.Dispose();
            graphics.Dispose();
            return size;
        }

        public static void ShowError(string text, string title = "Fehler")
        {
            MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowInformation(string text, string title = "Information")
        {
            MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult ShowQuestion(string text, string title = "Frage")
        {
            return MessageBox.Show(text, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Same as the overload above, but the caller chooses the buttons.
        /// </summary>
        public static DialogResult ShowQuestion(string text, MessageBoxButtons messageBoxButtons, string title = "Frage")
        {
            return MessageBox.Show(text, title, messageBoxButtons, MessageBoxIcon.Question);
        }

        public static void ShowWarning(string text, string title = "Warnung")
        {
            MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void StartLink(string uri)
        {
            try
            {
                var startInfo = new ProcessStartInfo();
                if (Path.IsPathRooted(uri)) // Wenn es der Link auf eine Datei ist prüfen, ob diese vorhanden ist
                {
                    while ((!File.Exists(uri)) && (!Directory.Exists(uri))) // Solange der Pfad nicht vorhanden ist
                        if (MessageBox.Show("Die verknüpfte Datei oder der Pfad wurde nicht gefunden.", "Fehler beim Link-Aufruf", 
                            MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Cancel) // Nachfragen, ob ein Retry durchgeführt werden soll
                            return;
                    // For a folder path this is the folder's parent; for a file path it is the
                    // folder holding the file.
                    startInfo.WorkingDirectory = Path.GetDirectoryName(uri);
                }
                // A value that is not rooted, such as a URL, is passed on here with no existence
                // check.
                startInfo.FileName = uri;
                using (var process = new Process())
                {
                    process.StartInfo = startInfo;
                    try
                    {
                        process.Start();
                    }
                    catch (Exception ex)
                    {
                        // Retry restarts StartLink from the top, so a rooted path is checked
                        // again; each retry adds one level of recursion.
                        if (MessageBox.Show("Es ist ein Fehler aufgetreten\n" + ex.Message, "Fehler beim Link-Aufruf",
                            MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                            StartLink(uri);
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches errors outside the start call, such as Path methods rejecting invalid
                // path characters.
                MessageBox.Show("Es ist ein Fehler aufgetreten\n" + ex.Message, "Fehler beim Link-Aufruf", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion Public Methods
    }
}
