/*
 * Makes gzip copies of three data files in the app data folder and restores them. AutoBackup
 * ensures a "backup" subfolder exists, then compresses tasks.xml, Geburtstage.xml and
 * Aufgaben.settings into files named by prefix and current minute. getBackupFiles lists those .gz
 * files newest first, and RestoreData offers them in a RestoreView dialog and unpacks each chosen
 * archive over the matching data file. Backup errors are shown in message boxes and do not stop
 * the other files; restore errors propagate to the caller.
 */
using Aufgaben.Tools.GUI;
using Calravex.Utils.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;

namespace Aufgaben.Tools
{
    public static class BackupAndRestore
    {
        #region Public Methods

        public static void AutoBackup(string appDataPath)
        {
            string backupPath = Path.Combine(appDataPath, "backup");
            if (!Directory.Exists(backupPath))
            {
                try
                {
                    Directory.CreateDirectory(backupPath);
                }
                catch (Exception ex)
                {
                    // Execution continues after this warning. Each CompressFile call then fails to
                    // create its target and shows its own message.
                    MessageBox.Show("Die automatische Datensicherung ist fehlgeschlagen" +
                                       "\nFehler beim Anlegen des Sicherungs-Ordners" +
                                       "\n\n" + ex.Message + "", "Fehler bei der Datensicherung",
                                       MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Logger.Instance.Error("Fehler bei der Datensicherung", ex.Message);
                }
            }

            // The three backups are independent, so their order does not matter; a missing source
            // file is simply skipped.
            backupTasks(appDataPath, backupPath);
            backupAnniversaries(appDataPath, backupPath);
            backupSettings(appDataPath, backupPath);
        }

        public static List<KeyValuePair<string, DateTime>> getBackupFiles(string backupFolder)
        {
            if (Directory.Exists(backupFolder))
            {
                var backups = new List<KeyValuePair<string, DateTime>>();
                // Only *.gz files directly in the folder are listed. Their date comes from the
                // last write time, not from the timestamp in the name.
                foreach (string file in Directory.GetFiles(backupFolder, "*.gz"))
                    backups.Add(new KeyValuePair<string, DateTime>(file, File.GetLastWriteTime(file)));
                // Sorted newest first by that write time.
                return backups.OrderByDescending(b => b.Value).ToList();
            }
            // A missing backup folder gives an empty list, so the dialog has nothing to offer.
            return new List<KeyValuePair<string, DateTime>>();
        }

        public static bool RestoreData(string appDataPath)
        {
            using (var rview = new RestoreView(getBackupFiles(Path.Combine(appDataPath, "backup"))))
            {
                if (rview.ShowDialog() == DialogResult.OK)
                {
                    // Each archive overwrites its target file. If two backups of the same file are
                    // selected, the one later in SelectedBackups wins.
                    foreach (var kvp in rview.SelectedBackups)
                    {
                        restoreZipFile(kvp.Key, appDataPath);
                    }
                    // True means the dialog was confirmed, even if nothing was selected.
                    return true;
                }
            }
            return false;
        }

        #endregion Public Methods

        #region Private Methods

        private static void backupAnniversaries(string appDataPath, string backupPath)
        {
            string filePath = Path.Combine(appDataPath, "Geburtstage.xml");
            backupPath = Path.Combine(backupPath, buildBackupFileName("backup_geburtstage"));
            CompressFile(filePath, backupPath);
        }

        private static void backupSettings(string appDataPath, string backupPath)
        {
            string filePath = Path.Combine(appDataPath, "Aufgaben.settings");
            backupPath = Path.Combine(backupPath, buildBackupFileName("backup_settings"));
            CompressFile(filePath, backupPath);
        }

        private static void backupTasks(string appDataPath, string backupPath)
        {
            string filePath = Path.Combine(appDataPath, "tasks.xml");
            backupPath = Path.Combine(backupPath, buildBackupFileName("backup_tasks"));
            CompressFile(filePath, backupPath);
        }

        /// <summary>
        /// The name has minute precision, so two backups of the same file within one minute share a
        /// name, and FileMode.Create overwrites the earlier one.
        /// </summary>
        private static string buildBackupFileName(string prefix)
        {
            return
                $"{prefix}_{DateTime.Now.Year}-{DateTime.Now.Month:00}-{DateTime.Now.Day:00}-{DateTime.Now.Hour:00}-{DateTime.Now.Minute:00}.gz";
        }

        private static void CompressFile(string source, string dest)
        {
            // A source that does not exist, such as a data file not yet written, produces no
            // backup and no message.
            if (File.Exists(source))
            {
                try
                {
                    // Compression reads from a copy in the temp folder under the same file name.
                    // Any earlier copy there is overwritten.
                    string tempSource = Path.Combine(Path.GetTempPath(), Path.GetFileName(source));
                    File.Copy(source, tempSource, true);
                    using (FileStream inFile = new FileStream(tempSource, FileMode.Open))
                    {
                        using (FileStream outFile = new FileStream(dest, FileMode.Create))
                        {
                            using (GZipStream Compress = new GZipStream(outFile, CompressionMode.Compress))
                            {
                                // The copy is streamed in 1 KB chunks through the gzip stream, so
                                // the whole file is never held in memory.
                                byte[] buffer = new byte[1024];
                                int bytesRead;
                                while ((bytesRead = inFile.Read(buffer, 0, buffer.Length)) > 0)
                                {
                                    Compress.Write(buffer, 0, bytesRead);
                                }
                            }
                        }
                    }
                    // The temp copy is removed only on success; after an exception it stays in the
                    // temp folder.
                    File.Delete(tempSource);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Die automatische Datensicherung ist fehlgeschlagen." +
                          "\nFehler beim Komprimieren" +
                          "\n\n" + ex.Message +
                          "\n" + dest, "Fehler bei der Datensicherung",
                          MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private static void restoreZipFile(string archiveFilePath, string appDataPath)
        {
            string newFileName = "tasks.xml";
            // The target is chosen by a case-sensitive substring of the archive name. "settings"
            // maps to Aufgaben.settings and "geburtstage" to Geburtstage.xml; any other name, such
            // as backup_tasks_….gz, restores tasks.xml.
            if (Path.GetFileName(archiveFilePath).Contains("settings"))
                newFileName = "Aufgaben.settings";
            else if (Path.GetFileName(archiveFilePath).Contains("geburtstage"))
                newFileName = "Geburtstage.xml";
            unzipFile(archiveFilePath, Path.Combine(appDataPath, newFileName));
        }

        private static void unzipFile(string archiveFilePath, string targetFileName)
        {
            using (FileStream sourceFile = new FileStream(archiveFilePath, FileMode.Open, FileAccess.Read))
            {
                // The backup is unpacked into memory first, so a damaged one leaves the current
                // data file as it is.
                using (MemoryStream destFile = new MemoryStream())
                {
                    using (GZipStream uncompressionStream = new GZipStream(sourceFile, CompressionMode.Decompress))
                    {
                        // A 1 MB buffer copies the decompressed data into the memory stream.
                        byte[] buffer = new byte[1024 * 1024];
                        int nRead;
                        while ((nRead = uncompressionStream.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            destFile.Write(buffer, 0, nRead);
                        }
                    }
                    // WriteAllBytes creates or overwrites the target file in one step.
                    File.WriteAllBytes(targetFileName, destFile.ToArray());
                }
            }
        }

        #endregion Private Methods
    }
}
