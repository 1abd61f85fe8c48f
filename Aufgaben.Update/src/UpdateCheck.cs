/*
 * Runs the program's self-update: it downloads a release-info XML and, if that release is newer
 * than the running executable and not marked as ignored, downloads the update executable into a
 * temp subfolder. CheckForUpdate starts the chain and sets the two temp paths the later steps
 * share. Two BackgroundWorkers run the downloads one after the other: info first, then the
 * executable. runUpdater copies the updater and its libraries to the temp folder.
 * startUpdaterProcess then asks the user through a dialog, starts the updater with elevation if
 * needed, and the tray form is closed once that succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Aufgaben.Data;
using Aufgaben.Tools;
using Calravex.Utils.Application;
using Calravex.Utils.Logging;

namespace Aufgaben.Update;

public class UpdateCheck
{
    /// <summary>
    /// Closed by runUpdater once the updater has been launched.
    /// </summary>
    private Form _trayFormInstance;
    /// <summary>
    /// When true, failures while downloading or reading the release info produce no message box.
    /// </summary>
    private bool AutoCheck;

    private BackgroundWorker backgroundWorkerDownloadUpdateExe;
    private BackgroundWorker backgroundWorkerDownloadUpdateInfo;
    /// <summary>
    /// Set by CheckForUpdate, which must run before runUpdater or startUpdaterProcess read this
    /// path.
    /// </summary>
    private string localUpdateExe;

    private string localUpdateInfoPath;

    public UpdateCheck(Form trayFormView)
    {
        _trayFormInstance = trayFormView;
    }

    /// <summary>
    /// Used in startUpdaterProcess to decide whether the updater must be started with the runas
    /// verb.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "IsUserAnAdmin")]
    private static extern bool IsUserAnAdmin();

    [DllImport("urlmon.dll", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern int URLDownloadToFile(
        [MarshalAs(UnmanagedType.IUnknown)] object pCaller,
        [MarshalAs(UnmanagedType.LPWStr)] string szURL,
        [MarshalAs(UnmanagedType.LPWStr)] string szFileName,
        int dwReserved,
        IntPtr lpfnCB
    );

    public void CheckForUpdate(bool isAutoCheck = true)
    {
        AutoCheck = isAutoCheck;
        // benötigte Order im Temp-Ordner erstellen
        Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "aufgaben_update"));
        // Update-Info XML
        localUpdateInfoPath = Path.Combine(Path.GetTempPath(), "aufgaben_update\\aufgaben_autoUpdate4.xml");
        // Update-Datei
        localUpdateExe = Path.Combine(Path.GetTempPath(), "aufgaben_update\\aufgaben_autoupdate4.exe");

        // An executable left from an earlier download skips the info download; startUpdaterProcess
        // re-checks its version against the local info file before anything is installed.
        if (File.Exists(localUpdateExe))
        {
            runUpdater();
            return;
        }

        // Each call creates a fresh worker; its completion handler continues the chain in
        // CheckUpdateInfo.
        backgroundWorkerDownloadUpdateInfo = new BackgroundWorker();
        backgroundWorkerDownloadUpdateInfo.RunWorkerCompleted +=
            BackgroundWorkerDownloadUpdateInfoRunWorkerCompleted;
        backgroundWorkerDownloadUpdateInfo.DoWork += BackgroundWorkerDownloadUpdateInfoDoWork;
        backgroundWorkerDownloadUpdateInfo.RunWorkerAsync();
    }

    /// <summary>
    /// Returns false if updater.exe is missing next to the program or if any copy throws. Copies
    /// overwrite older ones, and the updater is stored as "Aufgaben Update.exe", the name
    /// startUpdaterProcess launches.
    /// </summary>
    private static bool copyUpdaterToTemp()
    {
        var sourceUpdater = Path.Combine(Application.StartupPath, "updater.exe");

        if (File.Exists(sourceUpdater))
        {
            try
            {
                //try to create the folder
                Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "aufgaben_update"));
                //then copy the update utility
                File.Copy(sourceUpdater, Path.Combine(Path.GetTempPath(), "aufgaben_update", "Aufgaben Update.exe"), true);
                // The three libraries are placed next to the renamed updater so it can run from
                // the temp folder.
                File.Copy(Path.Combine(Application.StartupPath, "Aufgaben.Tools.dll"),
                    Path.Combine(Path.GetTempPath(), "aufgaben_update", "Aufgaben.Tools.dll"), true);
                File.Copy(Path.Combine(Application.StartupPath, "Calravex.Utils.dll"),
                    Path.Combine(Path.GetTempPath(), "aufgaben_update", "Calravex.Utils.dll"), true);
                File.Copy(Path.Combine(Application.StartupPath, "Aufgaben.Data.dll"),
                    Path.Combine(Path.GetTempPath(), "aufgaben_update", "Aufgaben.Data.dll"), true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        return false;
    }

    private void backgroundWorkerDownloadUpdateExe_DoWork(object sender, DoWorkEventArgs e)
    {
        downloadUpdateExe();
    }

    private void backgroundWorkerDownloadUpdateExe_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        // A failed download leaves no update file (downloadUpdateExe), so there is nothing to install.
        if (File.Exists(localUpdateExe)) runUpdater();
    }

    private void BackgroundWorkerDownloadUpdateInfoDoWork(object sender, DoWorkEventArgs e)
    {
        downloadUpdateInfoFile();
    }

    private void BackgroundWorkerDownloadUpdateInfoRunWorkerCompleted(object sender,
        RunWorkerCompletedEventArgs e)
    {
        // downloadUpdateInfoFile deletes the old file before downloading, so a missing file means
        // the download failed; if that delete itself failed, the older file is read instead.
        if (File.Exists(localUpdateInfoPath))
            //Versionsinfo liegt lokal vor
            CheckUpdateInfo(localUpdateInfoPath);
    }

    private void CheckUpdateInfo(string updateInfoFileName)
    {
        try
        {
            var versionInfo = XmlStorage.DeserializeFromXMLFile<ReleaseInfo>(updateInfoFileName);
            if (CommonTools.GetFileVersion(CommonTools.GetApplicationExeName()) < versionInfo.VersionNumber.ToVersion() &&
                !IgnoreThisVersion(versionInfo.VersionNumber))
            {
                backgroundWorkerDownloadUpdateExe = new BackgroundWorker();
                backgroundWorkerDownloadUpdateExe.DoWork += backgroundWorkerDownloadUpdateExe_DoWork;
                backgroundWorkerDownloadUpdateExe.RunWorkerCompleted +=
                    backgroundWorkerDownloadUpdateExe_RunWorkerCompleted;
                backgroundWorkerDownloadUpdateExe.RunWorkerAsync();
            }
        }
        catch (Exception ex)
        {
            // Deserialization or version-reading errors stay silent on automatic checks and are
            // shown only when the user started the check.
            if (!AutoCheck)
                ShowErrorMessage("Beim Prüfen der Update-Infos ist ein Fehler aufgetreten.", ex.Message);
        }
    }

    private void downloadUpdateExe()
    {
        using (var client = new WebClient())
        {
            // The old executable is removed first, so after a failed download no outdated file is
            // found by the completion handler.
            if (File.Exists(localUpdateExe))
                try
                {
                    File.Delete(localUpdateExe);
                }
                catch (Exception ex)
                {
                    Logger.Instance.Error("Fehler beim Löschen der alten Updatedatei", ex.Message);
                }

            //neuste Version downloaden
            client.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore);
            // Both the cache policy and the header keep an intermediate or local cache from
            // returning an older executable.
            client.Headers.Add("Cache-Control", "no-cache");

            try
            {
                client.DownloadFile(getUpdateHost() + "/aufgaben/aufgaben_autoupdate4.exe", localUpdateExe);
            }
            catch (Exception ex)
            {
                Logger.Instance.Error("Fehler beim Herunterladen der Aktualisierungsdatei", ex.Message);
                // a partial file must not be taken for the update
                File.Delete(localUpdateExe);
            }
        }
    }

    /// <summary>
    ///     Lade Update-Info
    /// </summary>
    private void downloadUpdateInfoFile()
    {
        using (var client = new WebClient())
        {
            if (File.Exists(localUpdateInfoPath))
                //alte Infodatei löschen
                try
                {
                    File.Delete(localUpdateInfoPath);
                }
                catch (Exception ex)
                {
                    Logger.Instance.Error(string.Format("Error on deleting '{0}': {1}", localUpdateInfoPath, ex));
                }

            //neuste Version downloaden
            try
            {
                // The info file always goes to the fixed temp path the completion handler and
                // startUpdaterProcess read.
                client.DownloadFile(getUpdateHost() + "/aufgaben/aufgaben_autoUpdate4.xml", localUpdateInfoPath);
            }
            catch (Exception ex)
            {
                if (!AutoCheck)
                    ShowErrorMessage("Beim Herunterladen der Update-Infos ist ein Fehler aufgetreten.", ex.Message);
            }
        }
    }

    /// <summary>
    /// A marker file named updateTest.pid in the program folder takes precedence over the beta
    /// licence flag; otherwise the default server is used.
    /// </summary>
    private string getUpdateHost()
    {
        if (File.Exists(Path.Combine(Application.StartupPath, "updateTest.pid")))
            return AppUtils.GetServerUrl("https://updatetest.vendor.example");
        if (LicenceController.IsBeta)
            return AppUtils.GetServerUrl("https://vendor.example/beta");
        return AppUtils.GetServerUrl("https://vendor.example");
    }

    private bool IgnoreThisVersion(UpdateVersion updateVersion)
    {
        // A null setting means no version is ignored.
        return Settings.Instance.IgnoreUpdateVersion != null &&
               Settings.Instance.IgnoreUpdateVersion.Equals(updateVersion);
    }

    private void runUpdater()
    {
        // The updater is only started if all copies succeeded, and the form is only closed if the
        // start reported success.
        if (copyUpdaterToTemp() && startUpdaterProcess()) _trayFormInstance.Close();
    }

    private void ShowErrorMessage(string errorText, string exceptionMessage = "")
    {
        // Text and exception message go on separate lines.
        MessageBox.Show(errorText + "\n" + exceptionMessage, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    private bool startUpdaterProcess()
    {
        var difference = DateTime.Now.Subtract(Settings.Instance.LastUpdateInfoShown);
        // Example: if the dialog was last shown 5 minutes ago, TotalMinutes is 5, below 10, so
        // nothing is shown or started.
        if (difference.TotalMinutes < 10) return false;

        // The embedded HTML template has placeholders that are filled from the release info below.
        using (var reader =
               new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Aufgaben.Update.updateInfo.htm")))
        {
            var strb = new StringBuilder(reader.ReadToEnd());

            localUpdateInfoPath = Path.Combine(Path.GetTempPath(), "aufgaben_update\\aufgaben_autoUpdate4.xml");

            // An executable without its info file cannot be checked, so it is deleted and a new
            // automatic check is started. Because the executable is now gone, that check downloads
            // the info instead of coming back here.
            if (!File.Exists(localUpdateInfoPath) && File.Exists(localUpdateExe))
            {
                File.Delete(localUpdateExe);
                Logger.Instance.Warn("LocalUpdate Exe " + localUpdateExe +
                                     " existiert, aber localUpdateInfoPath " + localUpdateInfoPath +
                                     " nicht!");
                CheckForUpdate();
                return false;
            }

            var versionInfo = XmlStorage.DeserializeFromXMLFile<ReleaseInfo>(localUpdateInfoPath);

            strb.Replace("{Versionsnummer}", versionInfo.VersionNumber.ToString());
            strb.Replace("{Datum}", versionInfo.ReleaseDate.ToShortDateString());
            // UpdateSize is divided by 1024² and shown with up to two decimals, for example
            // 3,500,000 gives 3.34 MB.
            strb.Replace("{DownloadSize}", $"{versionInfo.UpdateSize / Math.Pow(1024, 2):0.##} MB");
            strb.Replace("{Neuerungen}", versionInfo.ReleaseNotes);

            var updaterPath = Path.Combine(Path.GetTempPath(), "aufgaben_update", "Aufgaben Update.exe");

            // This catches an executable left from an earlier run whose release is not newer than
            // the running version or has since been ignored. It is deleted so the next check
            // downloads afresh.
            if (IgnoreThisVersion(versionInfo.VersionNumber) ||
                versionInfo.VersionNumber.ToVersion() <= CommonTools.GetFileVersion(CommonTools.GetApplicationExeName()))
            {
                if (File.Exists(localUpdateExe))
                    File.Delete(localUpdateExe);
                return false;
            }

            using (var uInfoView = new UpdateInfoView())
            {
                uInfoView.VersionInfo = strb.ToString();
                uInfoView.DownloadButtonText = "Update installieren";

                // Set before the dialog opens, so the 10-minute wait counts from its display
                // whatever the user answers.
                Settings.Instance.LastUpdateInfoShown = DateTime.Now;
                if (uInfoView.ShowDialog() != DialogResult.OK)
                {
                    // The stored version makes both CheckUpdateInfo and this method skip that
                    // release from now on.
                    if (uInfoView.IgnoreVersion) Settings.Instance.IgnoreUpdateVersion = versionInfo.VersionNumber;
                    Settings.Save();

                    //Dialog abgebrochen
                    return false;
                }
            }

            if (File.Exists(updaterPath))
            {
                using (var p = new Process())
                {
                    p.StartInfo.FileName = updaterPath;
                    // The program folder is passed quoted so paths with spaces arrive as one
                    // argument.
                    p.StartInfo.Arguments = "\"" + Application.StartupPath + "\"";

                    // The portable version is never started with runas, even when the user is not
                    // an administrator.
                    if (!IsUserAnAdmin() &&
                        !Settings.IsPortableVersion())
                        p.StartInfo.Verb = "runas"; // Ausführung als Administrator

                    // Any process of the user can write to the temp folder: the updater and its DLLs are
                    // held open read-only until it has started, so that nothing replaces them, and it
                    // starts only when they equal the files in the program folder.
                    var copies = new List<FileStream>();
                    try
                    {
                        foreach (var file in new[] { "updater.exe", "Aufgaben.Tools.dll", "Calravex.Utils.dll", "Aufgaben.Data.dll" })
                        {
                            // updater.exe was copied under the name "Aufgaben Update.exe", so its
                            // copy is looked up through updaterPath.
                            var copy = file == "updater.exe" ? updaterPath : Path.Combine(Path.GetTempPath(), "aufgaben_update", file);
                            // FileShare.Read still lets File.ReadAllBytes below read the file, but
                            // blocks anyone from opening it for writing while the stream is held.
                            copies.Add(new FileStream(copy, FileMode.Open, FileAccess.Read, FileShare.Read));
                            // Any byte difference returns false before the start, and the finally
                            // block still releases every stream opened so far.
                            if (!File.ReadAllBytes(copy).SequenceEqual(File.ReadAllBytes(Path.Combine(Application.StartupPath, file))))
                                return false;
                        }

                        // The streams stay open until the process has started; only then does the
                        // finally block release them.
                        p.Start();
                    }
                    catch (Win32Exception)
                    {
                        // Aktualisierung wurde als Admin nicht zugelassen -> dann nehmen wir diesen Pfad eben nicht
                        return false;
                    }
                    catch (IOException)
                    {
                        // Raised when a copy cannot be opened or read, for example when it is
                        // missing or held for writing elsewhere.
                        return false;
                    }
                    finally
                    {
                        foreach (var copy in copies) copy.Dispose();
                    }
                }
            }

            // Returning true lets runUpdater close the tray form.
            return true;
        }
    }
}
