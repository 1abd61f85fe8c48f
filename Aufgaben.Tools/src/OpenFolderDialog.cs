using System.IO;
using System.Windows.Forms;

namespace Aufgaben.Tools {

    /// <summary>
    /// Öffnet eine Auswahlbox zum Suchen von Verzeichnissen
    /// </summary>
    public static class OpenFolderDialog {

        /// <summary>
        /// Liest oder schreibt das ausgewählte Verzeichnis
        /// </summary>
        public static string SelectedFolder { get; set; }

        /// <summary>
        /// Zeigt den Verzeichnis-Dialog an
        /// </summary>
        /// <param name="title">Zu zeigender Titel</param>
        /// <returns>True, wenn ein Verzeichnis ausgewählt wurde</returns>
        public static bool ShowDialog(string title = null) {
            // The user navigates to a folder and confirms a placeholder file name; only the folder
            // part of that name is kept.
            using(OpenFileDialog dialog = new OpenFileDialog()) {
                dialog.FileName = "Verzeichnis";
                dialog.CheckPathExists = true;
                dialog.ShowReadOnly = false;
                dialog.ReadOnlyChecked = true;
                // Without these two settings, OK would be refused because the placeholder file
                // does not exist.
                dialog.CheckFileExists = false;
                dialog.ValidateNames = false;
                dialog.InitialDirectory = SelectedFolder;
                dialog.Filter = "Ordner|Verzeichnis.Ordner";
                if(title != null)
                    dialog.Title = title;
                else dialog.Title = "Verzeichnis wählen...";

                var folderSelected = dialog.ShowDialog() == DialogResult.OK;

                // GetDirectoryName strips the placeholder name. Cancelling empties SelectedFolder,
                // so the next call starts without an initial directory.
                SelectedFolder = folderSelected ? Path.GetDirectoryName(dialog.FileName) : string.Empty;
                return folderSelected;
            }
        }
    }
}
