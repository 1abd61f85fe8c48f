/*
 * Checks before startup that every library file in the list exists next to the entry assembly. It
 * collects all missing names rather than stopping at the first one, then shows a single error
 * dialog that lists them. It returns false in that case so the caller can skip starting the
 * program.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Aufgaben
{
    internal static class AssemblyChecker
    {
        /// <summary>
        /// Each entry is a file name relative to the entry assembly's directory. Adding a name here
        /// makes startup refuse to run without that file.
        /// </summary>
        private static readonly string[] assemblyNames =
        {
          "Aufgaben.Data.dll", "Aufgaben.Dialogs.dll", "Aufgaben.Geburtstagsliste.dll",
          "Aufgaben.Helpsystem.dll", "Aufgaben.Images.dll", "Aufgaben.Tools.dll",
          "Aufgaben.Update.dll", "Calravex.Utils.dll"
        };

        public static bool checkAssemblies()
        {
            List<string> missingDLLs = new List<string>();

            foreach (string assemblyName in assemblyNames)
            {
                // The directory comes from the entry assembly's location, not from the working
                // directory, so the check does not depend on how the program was launched.
                if (!File.Exists(Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location),
                    assemblyName)))
                {
                    missingDLLs.Add(assemblyName);
                }
            }

            // The dialog appears only after the loop. With three files missing, the user sees one
            // dialog listing all three.
            if (missingDLLs.Any())
            {
                // The missing names are joined with CRLF so each file appears on its own line
                // below the message.
                MessageBox.Show(@"Eine oder mehrere DLL-Dateien, die für die Ausführung von 'Aufgaben' benötigt werden, wurden nicht gefunden." + "\n" +
                    @"Bitte installieren Sie das Programm 'Aufgaben' neu. Wenn der Fehler erneut auftritt, dann liegt möglicherweise ein Problem mit Ihrem Virenscanner oder Ihrer Festplatte vor. In diesem Fall sollten Sie einen IT-Spezialisten zu Rate ziehen. Die folgenden Dateien fehlen: " + "\n" + string.Join("\r\n", missingDLLs.ToArray()), @"Calravex Aufgaben - Schwerer Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
    }
}
