/*
 * Holds the user's settings as one lazily loaded object that is read from and written to the XML
 * file Aufgaben.settings in the data folder. Instance loads that file on first access. It fills in
 * defaults for zero values, or builds first-start defaults when no file exists, and Save writes
 * the same static object back. Members marked XmlIgnore stay out of the file, and each TimeSpan is
 * stored through a SerializableTimeSpan companion. GetDataPath chooses the data folder from a
 * portable marker file, a registry value or the roaming application-data folder, and MoveDataPath
 * relocates it. The class also keeps the category list, raising CategoriesChanged on edits, hands
 * out task IDs and toggles autostart through the current user's Run registry key.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Aufgaben.Tools;
using Calravex.Utils;
using Calravex.Utils.Application;
using Calravex.Utils.Gui.WinForms;
using Calravex.Utils.Logging;
using Calravex.Utils.Types;
using SelectedFilterOptions = Aufgaben.Data.Filtertypes;
using Microsoft.Win32;

namespace Aufgaben.Data;

public class Settings
{
    /// <summary>
    /// The single shared object. It is created only by GetInstance and is the object Save
    /// serializes.
    /// </summary>
    private static Settings instance;

    [XmlIgnore]
    public static Settings Instance => GetInstance();
    public bool AutocleanDoneTasks { get; set; }
    public int AutocleanDoneTasksDays { get; set; }
    public int DateDisplayKind { get; set; }
    public bool DebugTrayPopup { get; set; }
    public int DefaultAlarmDate { get; set; }
    public int DefaultAlarmSleep { get; set; }

    [XmlIgnore]
    public TimeSpan DefaultAlertTime
    {
        // The persisted value lives in DefaultAlertTimeValue, which defaults to 10:00. This
        // property only forwards to it.
        get => DefaultAlertTimeValue.Duration;
        set => DefaultAlertTimeValue.Duration = value;
    }

    public DefaultBeginDate DefaultBegin { get; set; }

    [XmlIgnore]
    public TimeSpan DefaultBeginTime
    {
        // Forwards to DefaultBeginTimeValue, which the file stores and which starts at zero.
        get => DefaultBeginTimeValue.Duration;
        set => DefaultBeginTimeValue.Duration = value;
    }

    public bool DefaultDeleteFinishedTasks { get; set; }
    public DefaultDueDate DefaultDue { get; set; }

    [XmlIgnore]
    public TimeSpan DefaultDueTime
    {
        // Forwards to DefaultDueTimeValue, which defaults to 23:59.
        get => DefaultDueTimeValue.Duration;
        set => DefaultDueTimeValue.Duration = value;
    }

    public bool DeleteToTrash { get; set; }

    [XmlIgnore]
    public bool DeveloperVersion => File.Exists(Path.Combine(AppUtils.GetApplicationDirectory(), "develop.info")) ||
                                    LicenceController.IsBeta;
    public Rectangle EditAnniversaryDataViewBounds { get; set; }
    public bool EditAnniversaryDataViewSizeSaved { get; set; }
    public FormWindowState EditAnniversaryDataViewWindowState { get; set; }

    ///<summary>
    ///Bis zu welchem Zeitpunkt sollen die Erinnerungen inaktiv sein?
    ///</summary>
    public DateTime ErinnerungenInaktivBis { get; set; }
    /// <summary>
    /// True only while ErinnerungenInaktivBis lies in the future. The default DateTime.MinValue
    /// therefore means reminders are active.
    /// </summary>
    public bool ErinnerungIstInaktiv => ErinnerungenInaktivBis > DateTime.Now;
    public bool FinishTaskOnLinkClick { get; set; }
    public UpdateVersion IgnoreUpdateVersion { get; set; }
    public bool ImportedFromKlebezettel { get; set; }

    public bool IsFirstStart { get; set; }

    ///<summary>
    ///Zeitpunkt wann das letzte mal Statistikdaten an den Server gesendet wurden.
    ///</summary>
    public DateTime LastAppStatisticsUpdate { get; set; }
    public DateTime LastBackupTime { get; set; }

    public DateTime LastSpendenHinweis { get; set; }

    ///<summary>
    ///Wann wurde das letzte mal Informationen über ein neues Update angezeigt?
    ///</summary>
    public DateTime LastUpdateInfoShown { get; set; }
    public bool NoReminderForCleanupDoneTasks { get; set; }

    public bool PlaySoundOnAlarm { get; set; }
    public List<QuickAlarmTemplate> QuickAlarmTemplates { get; set; }
    public string Quicknote { get; set; }
    public bool SearchDetails { get; set; }
    public bool ShowExitQuestion { get; set; }
    public bool ShowTasksFlyout { get; set; }
    public int ShowTasksFlyoutInterval { get; set; }

    ///<summary>
    ///Wann wurde die Spendenseite das letzte mal angezeigt.
    ///</summary>
    public DateTime SpendenSeiteShown { get; set; }

    public bool SynchronizeDates { get; set; }
    public Rectangle TaskListBounds { get; set; }
    public Rectangle TaskListRestoreBounds { get; set; }
    public Size TaskListSize { get; set; }
    public FormWindowState TaskListWindowState { get; set; }

    [XmlIgnore]
    public TimeSpan UhrzeitAbends
    {
        // Like the other Uhrzeit properties below, this forwards to its Serializeable companion,
        // which the XML file stores under this property's name.
        get => UhrzeitAbendsSerializeable.Duration;
        set => UhrzeitAbendsSerializeable.Duration = value;
    }

    [XmlIgnore]
    public TimeSpan UhrzeitMittags
    {
        get => UhrzeitMittagsSerializeable.Duration;
        set => UhrzeitMittagsSerializeable.Duration = value;
    }

    [XmlIgnore]
    public TimeSpan UhrzeitMorgens
    {
        get => UhrzeitMorgensSerializeable.Duration;
        set => UhrzeitMorgensSerializeable.Duration = value;
    }

    [XmlIgnore]
    public TimeSpan UhrzeitNachmittags
    {
        get => UhrzeitNachmittagsSerializeable.Duration;
        set => UhrzeitNachmittagsSerializeable.Duration = value;
    }

    [XmlIgnore]
    public TimeSpan UhrzeitNachts
    {
        get => UhrzeitNachtsSerializeable.Duration;
        set => UhrzeitNachtsSerializeable.Duration = value;
    }

    [XmlIgnore]
    public TimeSpan UhrzeitVormittags
    {
        get => UhrzeitVormittagsSerializeable.Duration;
        set => UhrzeitVormittagsSerializeable.Duration = value;
    }

    public string UserEMailAdress { get; set; }
    public string UserSoundFile { get; set; }
    public bool UseUserSound { get; set; }

    /// <summary>
    /// These field initializers, like the constructor, run before deserialization. They become the
    /// values for any element missing from an existing file.
    /// </summary>
    public SerializableTimeSpan DefaultAlertTimeValue = new SerializableTimeSpan(10, 0, 0);
    public SerializableTimeSpan DefaultBeginTimeValue = new SerializableTimeSpan();
    public SerializableTimeSpan DefaultDueTimeValue = new SerializableTimeSpan(23, 59, 0);
    public DeleteTasksOnFinishActions DeleteTasksOnFinishAction = DeleteTasksOnFinishActions.DontDeleteTask;
    [XmlIgnore]
    public EventHandler CategoriesChanged;

    public ColumnsData ColumnData;
    public int CurrentSortColumn;
    public bool HideTasksWithAlarm;
    public List<string> Kategorien;
    /// <summary>
    /// Starts at Warn unless the file sets another level.
    /// </summary>
    public Logger.LogLevel LogLevel = Logger.LogLevel.Warn;
    public int SelectedFilter;
    public SelectedFilterOptions SelectedFilterOption;
    public int SettingsVersion;
    public bool ShowCheckedTasks;

    public bool ShowTaskListOnProgramStart = true;

    public bool ShowTasksWithoutDueDate = true;

    public bool SortOrderDesc;
    public int ViewDaysValue;

    public AlertPosition AlertPosition { get; set; } = AlertPosition.BottomRight;
    public bool ShowAlwaysActiveTasks { get; set; } = true;
    public bool TextToSpeech { get; set; } = true;

    [XmlElement("UhrzeitAbends")]
    public SerializableTimeSpan UhrzeitAbendsSerializeable { get; set; } = new(19, 0, 0);

    [XmlElement("UhrzeitMittags")]
    public SerializableTimeSpan UhrzeitMittagsSerializeable { get; set; } = new(12, 0, 0);

    [XmlElement("UhrzeitMorgens")]
    public SerializableTimeSpan UhrzeitMorgensSerializeable { get; set; } = new(6, 0, 0);

    [XmlElement("UhrzeitNachmittags")]
    public SerializableTimeSpan UhrzeitNachmittagsSerializeable { get; set; } = new(15, 0, 0);

    [XmlElement("UhrzeitNachts")]
    public SerializableTimeSpan UhrzeitNachtsSerializeable { get; set; } = new(23, 0, 0);

    [XmlElement("UhrzeitVormittags")]
    public SerializableTimeSpan UhrzeitVormittagsSerializeable { get; set; } = new(10, 0, 0);


    public Settings()
    {
        // Deserialization also runs this constructor, so Kategorien exists even for a file without
        // categories, and SetDefaultSettings can sort it.
        Kategorien = new List<string>();
        ColumnData = new ColumnsData();
        // Tasks are sorted by due date by default. The enum value is stored as a plain int.
        CurrentSortColumn = (int)TaskColumn.ColumnDue;
        ColumnData = new ColumnsData();
        ViewDaysValue = 1;
        // Thirty days is the default for a file with no value. SetDefaultSettings also turns a
        // stored 0 into 30.
        AutocleanDoneTasksDays = 30;
    }

    ///<summary>
    ///Gibt den Datenpfad zurück, in welchem die Einstellungen abgelegt sind
    ///</summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public static string GetDataPath()
    {
        // One thread at a time: Mono's registry can lose a key that two threads open at once, as
        // the auto-backup worker and the start's saving of the settings do.
        using var regKey = Registry.CurrentUser.OpenSubKey("Software\\Calravex\\Aufgaben");
        // The portable version always keeps its data next to the executable; so does a run with a
        // debugger attached, unless the registry names another folder (a moved data folder).
        if (IsPortableVersion() || (Debugger.IsAttached && regKey?.GetValue("dataPath") == null))
        {
            return Path.Combine(GetApplicationDirectory(), "daten");
        }

        // A dataPath value written by MoveDataPath redirects the installed version to the moved
        // folder.
        if (regKey?.GetValue("dataPath") != null)
        {
            return regKey.GetValue("dataPath").ToString();
        }

        // Fallback: a folder below the user's roaming application-data directory.
        return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            "Calravex\\Aufgaben");
    }

    public static bool IsPortableVersion()
    {
        // A usb.dat file beside the executable marks a portable install. This keeps its data in
        // the local daten folder.
        return File.Exists(Path.Combine(GetApplicationDirectory(), "usb.dat"));
    }

    public static void MoveDataPath()
    {
        // Nothing happens unless the user confirms a folder.
        if (OpenFolderDialog.ShowDialog("Neues Verzeichnis für die Aufgaben-Daten wählen"))
        {
            var dataPath = GetDataPath();
            // The data goes into an Aufgaben subfolder of the chosen folder. For example, picking
            // D:\Backup gives D:\Backup\Aufgaben.
            var newDataPath = Path.Combine(OpenFolderDialog.SelectedFolder, "Aufgaben");

            try
            {
                // The copy runs first. If it throws, the registry is untouched and the old folder
                // stays in use.
                FileSystemUtils.DirectoryCopy(dataPath, newDataPath, true);

                var regKey = Registry.CurrentUser.CreateSubKey("Software\\Calravex\\Aufgaben");

                if (regKey != null)
                {
                    // From here on, GetDataPath returns the new folder. The old one is deleted
                    // only after this value and the log location point to the copy.
                    regKey.SetValue("dataPath", newDataPath);
                    // Keeps the log's file name but moves it into the new folder, so logging
                    // follows the data.
                    Logger.Instance.LogFileName = Path.Combine(newDataPath, Path.GetFileName(Logger.Instance.LogFileName));
                    Directory.Delete(dataPath, true);
                    MessageBox.Show("Das Datenverzeichnis von Aufgaben wurde verschoben",
                        "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // The copy already exists at this point, but the old folder stays because the
                    // registry still points to it.
                    MessageBox.Show("Das Daten-Verzeichnis konnte nicht verschoben werden. Der Registry-Schlüssel konnte nicht erstellt oder geöffnet werden.",
                        "Fehler beim Verschieben", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Logger.Instance.Error("Das Daten-Verzeichnis konnte nicht verschoben werden. Der Registry-Schlüssel konnte nicht erstellt oder geöffnet werden.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Das Verzeichnis konnte nicht verschoben werden. Folgender Fehler ist aufgetreten:" + ex.Message,
                    "Fehler beim Verschieben", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Instance.Error("Fehler beim verschieben des Datenverzeichnisses", ex.Message, ex.StackTrace);
            }
        }
    }

    ///<summary>
    ///Serialisiert die Datei Aufgaben.settings (im Verzeichnis DataPath) mit den aktuellen Inhalten
    ///</summary>
    public static void Save()
    {
        // The folder is created on demand, so a first start or a freshly moved path can still be
        // saved.
        if (!Directory.Exists(GetDataPath()))
        {
            try
            {
                Directory.CreateDirectory(GetDataPath());
            }
            catch (Exception ex)
            {
                Logger.Instance.Exception(Logger.LogLevel.Error,
                    "Fehler beim Erstellen des Datenordners", ex);
                if (MessageBox.Show(
                        string.Format(
                            "Die Einstellungen konnten nicht gespeichert werden.\n Grund: der Speicherort {0} ist möglicherweise nicht verfügbar oder schreibgeschützt.\n\nFehlermeldung: {1}",
                            GetDataPath(), ex.Message),
                        "Fehler beim Speichern", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) ==
                    DialogResult.Retry)
                {
                    // Retry calls Save again from the start. The user may loop through retries
                    // until the folder can be created or they cancel.
                    Save();
                }

                // After a failed creation, nothing is serialized.
                return;
            }
        }

        try
        {
            // Writes the shared instance, not a passed object, to Aufgaben.settings. Only
            // UnauthorizedAccessException is caught here; other exceptions reach the caller.
            XmlStorage.SerializeToXMLFile(instance, GetSettingsPath(), Encoding.UTF8, true);
        }
        catch (UnauthorizedAccessException ex)
        {
            Logger.Instance.Exception(Logger.LogLevel.Error, "Fehler beim Speichern der Einstellungen", ex);
            MessageBox.Show(
                string.Format(
                    "Die Einstellungen konnten nicht gespeichert werden.\n Grund: der Speicherort {0} ist möglicherweise schreibgeschützt.\n\nFehlermeldung: {1}",
                    GetDataPath(), ex.Message), "Fehler beim Speichern",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    public void AddCategory(string category)
    {
        // The duplicate check ignores case. With "Work" present, adding "work" changes nothing and
        // raises no event.
        if (!Kategorien.Any(s =>
                s.Equals(category, StringComparison.OrdinalIgnoreCase)))
        {
            Kategorien.Add(category);
            // Rebuilds the list in default string order, which replaces the list object that
            // Kategorien refers to.
            Kategorien = Kategorien.OrderBy(c => c).ToList();
            // Saves before notifying, so handlers see the category already on disk.
            Save();
            CategoriesChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    ///<summary>
    ///Gibt eine neue, freie Task ID zurück.
    ///</summary>
    public int GetNewTaskId()
    {
        var max = 0;
        // With no tasks, the first ID is 0.
        if (TasksController.Tasks.Any())
        {
            // One above the highest existing ID. For example, tasks with IDs 3 and 7 give 8, and
            // the gap at 4 to 6 is not reused.
            max = TasksController.Tasks.Max(t => t.TaskID) + 1;
        }

        return max;
    }

    public bool IsStartingOnWindowsStartup()
    {
        var regKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
        // Autostart counts as on when the Run key holds any value named Aufgaben, whatever path it
        // contains.
        return regKey?.GetValue("Aufgaben") != null;
    }

    public void RestoreKategorien()
    {
        Logger.Instance.Info("Restore Kategorien aufgerufen");
        // Rebuilds categories only when the list is empty. A non-empty list is left as is.
        if (!Kategorien.Any())
        {
            Logger.Instance.Info("Kategorien werden bereinigt");
            // Takes every non-blank category from the loaded tasks. Distinct compares
            // case-sensitively and the result is not sorted here.
            var kategorien = TasksController.Tasks.Select(t => t.Cathegory)
                .Where(k => !string.IsNullOrWhiteSpace(k)).ToList();
            Kategorien.AddRange(kategorien.Distinct().ToList());
            Save();
        }
    }

    public void SetStartOnWindowsStartup(bool startOnWindowsStartup)
    {
        RegistryKey regKey;
        try
        {
            // Opening for writing can throw SecurityException when the user lacks rights to the
            // key.
            regKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
        }
        catch (SecurityException ex)
        {
            Logger.Instance.Error(ex.Message);
            // A user who is not an administrator gets a chance to elevate through a second
            // process. An administrator who is still refused only sees a message.
            if (!IsUserAnAdmin())
            {
                RunAsAdminAndSetStartOnWindowsStartupAsAdmin(startOnWindowsStartup);
            }
            else
            {
                MessageBox.Show("Sie haben keine Berechtigung, um diese Einstellung zu setzen.",
                    "Fehlende Berechtigung",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }

            return;
        }

        if (regKey != null)
        {
            if (startOnWindowsStartup)
            {
                // Writes the value only if it is absent, so an existing entry keeps the path it
                // already has.
                if (!IsStartingOnWindowsStartup())
                {
                    try
                    {
                        // Windows starts the program named in a Run value at logon, so this stores
                        // the current executable path.
                        regKey.SetValue("Aufgaben", Application.ExecutablePath);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Beim setzen dieser Einstellung ist ein unerwarteter Fehler aufgetreten:\n\n" + ex.Message,
                            "Fehler",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                if (IsStartingOnWindowsStartup())
                {
                    // Removed only if present, because DeleteValue on a missing name would throw.
                    regKey.DeleteValue("Aufgaben");
                }
            }
            regKey.Close();
        }
        else
        {
            Logger.Instance.Error("reg is null! Fehler beim öffnen des Schlüssels Software\\Microsoft\\Windows\\CurrentVersion\\Run");
        }
    }

    ///<summary>
    ///Aktualisiert die Kategorien in den Einstellungen mit der gegebenen Liste und speichert ggf. die Einstellungen in die Datei
    ///</summary>
    public void UpdateCategories(List<string> categories)
    {
        // A count difference alone decides a change. With equal counts, AreCategoriesEqual checks
        // that every given category is already present.
        if ((categories.Count != Kategorien.Count) || !AreCategoriesEqual(categories))
        {
            Kategorien.Clear();
            // Keeps the same list object and stores the new entries sorted.
            Kategorien.AddRange(categories.OrderBy(c => c));
            // Unlike AddCategory, handlers run before the file is written.
            CategoriesChanged?.Invoke(this, EventArgs.Empty);
            Save();
        }
    }

    private static string GetApplicationDirectory()
    {
        // Uses the path of the first command-line argument, the program being run, rather than the
        // working directory.
        return Path.GetDirectoryName(
            Environment.GetCommandLineArgs()[0]);
    }

    private static Settings GetInstance()
    {
        if (instance == null)
        {
            // Loaded only once per process. Later changes to the file are not seen through
            // Instance.
            instance = LoadSettingsFromXML();
            return instance;
        }

        return instance;
    }

    private static string GetSettingsPath()
    {
        return Path.Combine(GetDataPath(), "Aufgaben.settings");
    }

    private static void InitializeNewSettings(Settings settings)
    {
        // Only a missing settings file leads here. IsFirstStart marks the very first run.
        settings.IsFirstStart = true;
        settings.ShowTaskListOnProgramStart = true;
        settings.AutocleanDoneTasks = false;
        settings.AutocleanDoneTasksDays = 30;
        settings.FinishTaskOnLinkClick = false;
        settings.ShowTasksFlyoutInterval = 20;
        settings.DefaultAlarmSleep = 10;
        settings.ShowTasksFlyout = true;
        settings.DeleteToTrash = true;
        settings.ShowExitQuestion = true;
        // A fresh file starts at the current version, so SettingsMigration.Migrate finds nothing
        // to upgrade except the stored number.
        settings.SettingsVersion = SettingsMigration.GetSettingsVersion();
        settings.QuickAlarmTemplates = new List<QuickAlarmTemplate>();
        settings.ShowAlwaysActiveTasks = true;
    }

    private static Settings LoadSettingsFromXML()
    {
        Settings settings;
        var settingsPath = GetSettingsPath();
        if (File.Exists(settingsPath))
        {
            try
            {
                // When deserialization succeeds, fields missing from the file keep the constructor
                // and initializer values.
                settings = XmlStorage.DeserializeFromXMLFile<Settings>(settingsPath);
            }
            catch (InvalidOperationException ex)
            {
                MessageBoxFactory.Error("Fehler beim Laden der Einstellungen: " + ex.Message +
                                                      "\nBitte versuchen Sie, die Einstellungen über den Dialog 'Einstellungen' wiederherzustellen.",
                    "Fehler", null);
                // The user is told, and a fresh object with constructor defaults replaces the
                // unreadable file in memory. It overwrites the file only on the next Save.
                settings = new Settings();
            }

            // Applied to loaded files and to the fallback object alike, repairing values stored as
            // 0.
            SetDefaultSettings(settings);
        }
        else
        {
            settings = new Settings();
            InitializeNewSettings(settings);
        }

        if (settings.ColumnData == null)
        {
            // Guarantees a non-null ColumnData whichever path produced the object.
            settings.ColumnData = new ColumnsData();
        }

        return settings;
    }

    private static void SetDefaultSettings(Settings settings)
    {
        // A value of 0 is treated as unset. For example, a file without DefaultAlarmSleep reads 0
        // and becomes 10.
        if (settings.DefaultAlarmSleep == 0)
        {
            settings.DefaultAlarmSleep = 10;
        }

        if (settings.ShowTasksFlyoutInterval == 0)
        {
            // A loaded file falls back to 15, while a brand-new settings object starts at 20 in
            // InitializeNewSettings.
            settings.ShowTasksFlyoutInterval = 15;
        }

        if (settings.AutocleanDoneTasksDays == 0)
        {
            settings.AutocleanDoneTasksDays = 30;
        }

        // Keeps categories sorted in place after loading, matching the order that AddCategory and
        // UpdateCategories maintain.
        settings.Kategorien.Sort();
        settings.QuickAlarmTemplates ??= new List<QuickAlarmTemplate>();
    }

    ///<summary>
    ///Prüft ob die in den beiden Listen enthaltenen Kategorien identisch sind
    ///</summary>
    private bool AreCategoriesEqual(List<string> categories)
    {
        foreach (var cat in categories)
        {
            // Contains compares case-sensitively, so "Work" and "work" count as different
            // categories here.
            if (!Kategorien.Contains(cat))
            {
                return false;
            }
        }

        return true;
    }

    private void RunAsAdminAndSetStartOnWindowsStartupAsAdmin(bool startOnWindowsStartup)
    {
        // Starts a second copy of the program with an argument like SetWindowsStartUp=True or
        // SetWindowsStartUp=False, from bool's ToString.
        var startInfo = new ProcessStartInfo(Application.ExecutablePath,
            string.Format("SetWindowsStartUp={0}",
                startOnWindowsStartup))
        {
            Verb = "runas"
        };

        try
        {
            Process.Start(startInfo);
        }
        catch (System.ComponentModel.Win32Exception ex)
        {
            // Win32Exception is thrown, for instance, when the user declines the elevation prompt.
            Logger.Instance.Error(ex.Message);
            MessageBox.Show("Es konnten keine Admininstratorrechte abgerufen werden.\n\nZum Setzen dieser Einstellung benötigen Sie Administrator-Rechte.",
                "Fehler", MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
        catch (Exception ex)
        {
            Logger.Instance.Error(ex.Message);
        }
    }

    /// <summary>
    /// The shell32 function reports whether the current user belongs to the Administrators group.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "IsUserAnAdmin")]
    private static extern bool IsUserAnAdmin();
}
