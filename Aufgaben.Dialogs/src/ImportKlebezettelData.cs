using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Aufgaben.Data;
using Aufgaben.Tools;

namespace Aufgaben.Dialogs
{
    /// <summary>
    /// Imports the notes of the older program "Klebezettel NG" as tasks. Its data folder holds the
    /// notes in the INI file Klebezettel.ini, one section per note ([Zettel1], [Zettel2], ...)
    /// with the keys Text (the note), Erinnerung (1 when the note has a reminder) and
    /// ErinnerungZeit (the reminder time as a Delphi date/time number).
    /// </summary>
    public static class ImportKlebezettelData
    {
        private const string NotesFileName = "Klebezettel.ini";

        /// <summary>
        /// Lets the user choose the Klebezettel data folder and adds one task per note; a note with
        /// a reminder becomes a task with an alert at that time. Returns true when at least one
        /// note was imported.
        /// </summary>
        public static bool ImportDataFromKlebezettel()
        {
            if (!OpenFolderDialog.ShowDialog("Datenverzeichnis von Klebezettel wählen"))
            {
                return false;
            }

            var tasks = new List<Task>();
            var notesFile = Path.Combine(OpenFolderDialog.SelectedFolder, NotesFileName);
            if (File.Exists(notesFile))
            {
                var iniFile = new IniFile(notesFile);
                foreach (var section in iniFile.IniSections)
                {
                    var text = iniFile.ReadValue(section.SectionName, "Text").Trim();
                    if (text == "")
                    {
                        continue;
                    }
                    var task = new Task { Title = text };
                    var alertTime = iniFile.ReadBool(section.SectionName, "Erinnerung")
                        ? iniFile.ReadDelphiDateTime(section.SectionName, "ErinnerungZeit")
                        : DateTime.MinValue;
                    if (alertTime != DateTime.MinValue)
                    {
                        task.CreateNewAlert();
                        task.Alert.AlertTime = alertTime;
                        task.BeginDate = alertTime;
                        task.DueDate = alertTime;
                    }
                    tasks.Add(task);
                }
            }

            if (tasks.Count == 0)
            {
                MessageBox.Show("Im gewählten Verzeichnis wurden keine Notizen von Klebezettel gefunden.\n(Erwartet wird die Datei " + NotesFileName + ")",
                                "Import von Klebezettel", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            foreach (var task in tasks)
            {
                TasksController.AddNewTask(task);
            }
            TasksController.SaveTasks();
            return true;
        }
    }
}
