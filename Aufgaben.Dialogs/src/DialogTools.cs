/*
 * Moves a form to one corner of the working area of the screen it is on, choosing the corner from
 * Settings.Instance.AlertPosition. Any exception is logged at Info level with the form's name
 * rather than passed to the caller.
 */
using Aufgaben.Data;
using Aufgaben.Tools;
using Calravex.Utils.Logging;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Aufgaben.Dialogs
{
    static class DialogTools
    {
        /// <summary>
        /// Setzt die Position eines Fensters abhängig von den Einstellungen.
        /// </summary>
        /// <param name="form">Die Instanz des Fensters.</param>
        public static void SetPosition(Form form)
        {
            try
            {
                var screen = Screen.FromControl(form);
                // The working area excludes docked bars such as the taskbar, so the corner lines
                // up with the usable desktop of the form's own monitor.
                var screenWorkspace = screen.WorkingArea;

                // A value without a case leaves the location unchanged.
                switch (Settings.Instance.AlertPosition)
                {
                    case AlertPosition.BottomRight:
                        // Example: right 1920, bottom 1040 and a 300x100 form give location (1620,
                        // 940).
                        form.Location = new Point(screenWorkspace.Right - form.Width, screenWorkspace.Bottom - form.Height);
                        break;
                    case AlertPosition.TopRight:
                        form.Location = new Point(screenWorkspace.Right - form.Width, screenWorkspace.Top);
                        break;
                    case AlertPosition.BottomLeft:
                        form.Location = new Point(screenWorkspace.Left, screenWorkspace.Bottom - form.Height);
                        break;
                    case AlertPosition.TopLeft:
                        form.Location = new Point(screenWorkspace.Left, screenWorkspace.Top);
                        break;
                }
            }
            catch (Exception ex)
            {
                // The null check keeps the handler itself from failing when form is null.
                var windowName = form is null ? "{object is null}" : form.Name;
                Logger.Instance.Exception(Logger.LogLevel.Info, "Fehler beim Setzen der Position für Fenster: " + windowName, ex);
            }
        }
    }
}
