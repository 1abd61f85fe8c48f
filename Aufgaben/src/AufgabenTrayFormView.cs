/*
 * Keeps a hidden form alive as the program's tray presence: the tray icon's double-click and
 * context menu pass user actions to MainController, DialogsController and AnniversaryController,
 * and the quick reminder templates from the settings become extra menu items that create timed
 * reminder tasks. A one-second alarm timer backs up data and then checks for due alerts, showing a
 * window for several due tasks or a single alert otherwise. Each tick turns the timer off, and
 * only certain paths turn it back on, so the timer's Enabled state works as the guard against
 * overlapping checks. Power and session events from the system start, stop or trigger the
 * anniversary reminders. When started with a first argument that starts with "SetWindowsStartUp=",
 * it only changes the autostart setting and closes again without starting the program's work.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Aufgaben.Data;
using Aufgaben.Dialogs;
using Aufgaben.Geburtstagsliste;
using Aufgaben.GUI;
using Aufgaben.Tools;
using Aufgaben.Tools.GUI;
using Aufgaben.Update;
using Calravex.Utils.Logging;
using Microsoft.Win32;
using Task = Aufgaben.Data.Task;

namespace Aufgaben
{
    /// <summary>
    ///     hidden tray view
    /// </summary>
    public partial class AufgabenTrayFormView : Form
    {
        /// <summary>
        /// Set by the constructor to the form being built, so a second construction would replace
        /// the earlier reference.
        /// </summary>
        public static AufgabenTrayFormView Instance { get; set; }

        /// <summary>
        /// Assigned in the constructor before setStartOnWindows runs, which relies on it.
        /// </summary>
        private Settings AufgabenSettings;

        /// <summary>
        /// Non-null only while the template editor dialog is open; the click handler opens a new
        /// editor only when it is null.
        /// </summary>
        private EditQuickAlarmsView editQuickAlarmsView;

        /// <summary>
        /// Non-null while the window for several due alerts exists; showAlarm opens no second one
        /// while it is set, and AlertWindow_Closed clears it.
        /// </summary>
        private MultipleAufgabenErinnerungView multipleAufgabenErinnerungView;

        /// <summary>
        /// Set by setStartOnWindows; it stops the constructor before MainController.Initialize and
        /// makes TrayForm_Shown close the form.
        /// </summary>
        private bool startedForRegChange;

        /// <summary>
        /// Used by timerUpdateCheck_Tick; it is built with this form as its argument.
        /// </summary>
        private UpdateCheck updateCheck;

        /// <summary>
        ///     Konstruktor vom Tray-Form von Aufgaben
        /// </summary>
        public AufgabenTrayFormView()
        {
            // Must run first: the ProcessExit handler, the timers and the menus below all use
            // controls created here.
            InitializeComponent();

            Instance = this;

            // SysTools.RestartApplication ends the process by Environment.Exit, which skips
            // TrayForm_FormClosing; the icon left to its finalizer then keeps the process from ending.
            AppDomain.CurrentDomain.ProcessExit += (sender, args) => notifyIcon1.Dispose();

            updateCheck = new UpdateCheck(this);

            // One of the paths that turns the alarm timer back on after a tick has turned it off.
            DialogsController.RefreshTaskList += DialogsController_RefreshTaskList;

            AufgabenSettings = Settings.Instance;
            Settings.Instance.LastAppStatisticsUpdate = DateTime.Now;
            SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged;
            SystemEvents.SessionSwitch += SystemEvents_SessionSwitch;

            ShowInTaskbar = false;
            WindowState = FormWindowState.Minimized;

            Logger.Instance.MaxLines = 500;
            Logger.Instance.PurgeLog();
            Logger.Instance.LoggingLevel = Settings.Instance.LogLevel;

            // Runs before the licence check and before any controller is initialized, so an
            // autostart-only run has set its flag before the early return below.
            setStartOnWindows();

            if (!LicenceController.CheckLicence()) Application.Exit();

            // A run that only sets the autostart value ends without the program's work: under Mono,
            // a backup or download still running at the exit is aborted and reports an error.
            if (startedForRegChange) return;

            // Reached only in a normal run, never in an autostart-only run.
            MainController.Initialize(this);

            // Starts the alert checks; with the designer's interval of 1000 ms, the first tick
            // comes one second after this point.
            timerAlarm.Enabled = true;
        }


        internal void ShowAufgabenListeInfo()
        {
            // The balloon stays up for 20000 ms at most and points the user to the double-click,
            // which notifyIcon1_DoubleClick handles by showing the task list.
            notifyIcon1.ShowBalloonTip(20000, "Aufgaben wird weiterhin ausgeführt",
                "Das Programm Aufgaben wird weiterhin ausgeführt. Doppelklicken Sie auf das Aufgaben-Symbol in der Taskleiste, um die Aufgabenliste erneut zu öffnen.",
                ToolTipIcon.Info);
        }

        /// <summary>
        /// Uses only the first task of the list; a task without an alert shows nothing. When
        /// several tasks are due but the window for several alerts is already open, showAlarm comes
        /// here, so only the first due task gets a single alert.
        /// </summary>
        private static void showSingleAlert(List<Task> tasksToShow)
        {
            var task = tasksToShow.FirstOrDefault();
            if (task != null && task.HasAlert) DialogsController.ShowAlert(task, null, true, true);
        }

        private void aktuelleGeburtstageUndJubiläenAnzeigenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AnniversaryController.Instance.ShowAnniversaries(false);
        }

        /// <summary>
        /// Subscribed only to the window for several alerts; clearing the field lets a later tick
        /// open a new one.
        /// </summary>
        private void AlertWindow_Closed(object sender, EventArgs e)
        {
            timerAlarm.Enabled = true;

            MainController.RefreshAufgabenListe();
            multipleAufgabenErinnerungView = null;
        }

        private void aufgabenAnzeigenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainController.ShowAufgabenListe();
        }

        /// <summary>
        /// Runs on a thread-pool thread when the worker is started, not on the UI thread.
        /// </summary>
        private void backgroundWorkerAppStatistics_DoWork(object sender, DoWorkEventArgs e)
        {
            MainController.LogToWebserver();
        }

        private void beendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainController.CloseProgram();
        }

        /// <summary>
        /// The template is kept in Tag, where QuickAlarmTemplateToolStripMenuItemOnClick reads it
        /// back.
        /// </summary>
        private ToolStripMenuItem createToolStripMenuItem(QuickAlarmTemplate quickAlarmTemplate)
        {
            var menuItem = new ToolStripMenuItem {Text = quickAlarmTemplate.Title, Tag = quickAlarmTemplate};
            menuItem.Click += QuickAlarmTemplateToolStripMenuItemOnClick;
            return menuItem;
        }

        private void DialogsController_RefreshTaskList(object sender, EventArgs e)
        {
            MainController.RefreshAufgabenListe();
            timerAlarm.Enabled = true;
        }

        /// <summary>
        /// The "Einstellungen" item inside the birthdays submenu; it opens the anniversary
        /// settings, not the program settings.
        /// </summary>
        private void einstellungenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AnniversaryController.Instance.ShowSettings(null);
        }

        /// <summary>
        /// The "Einstellungen" item at the top level of the tray menu; it opens the program
        /// settings.
        /// </summary>
        private void einstellungenToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            MainController.ShowSettings();
        }

        private void erinnerungsAufgabeErstellenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainController.CreateNewAlarm();
        }

        private void geburtstageBearbeitenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainController.EditGeburtstage();
        }

        /// <summary>
        /// Rebuilds the submenu from scratch each time, so calling it again after an edit replaces
        /// the old template items instead of adding more. With two templates in the settings, the
        /// submenu ends up with four entries: the edit item, the separator and one item per
        /// template in settings order.
        /// </summary>
        private void generateQuickAlarmTemplatesMenu()
        {
            initializeQuickAlarmTemplatesStandardMenu();

            foreach (var quickAlarmTemplate in Settings.Instance.QuickAlarmTemplates)
                schnelleErinnerungsVorlagenToolStripMenuItem.DropDownItems.Add(
                    createToolStripMenuItem(quickAlarmTemplate));
        }

        private void infoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainController.ShowAboutBox(MainView.Instance);
        }

        private void initializeQuickAlarmTemplatesStandardMenu()
        {
            // From here on, the edit item comes before the separator, unlike the designer's order.
            schnelleErinnerungsVorlagenToolStripMenuItem.DropDownItems.Clear();
            schnelleErinnerungsVorlagenToolStripMenuItem.DropDownItems.Add(SchnellErinnerungsVorlagenBearbeitenToolStripMenuItem);
            schnelleErinnerungsVorlagenToolStripMenuItem.DropDownItems.Add(SeparatorToolStripMenuItem);
        }

        private void MultipleAufgabenErinnerungView_RefreshTaskList(object sender, EventArgs e)
        {
            MainController.RefreshAufgabenListe();
        }

        private void neueAufgabeErstellenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainController.CreateNewTask();
        }

        private void neueEinfacheAufgabeErstellenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The task list is refreshed only when the dialog reports that a task was added.
            if (DialogsController.AddSimpleTask()) MainController.RefreshAufgabenListe();
        }

        /// <summary>
        /// Reads blockingTasks.txt next to the entry assembly, one process name per line, on every
        /// call, which is every alarm tick. A missing or empty file means no blocking. Names are
        /// compared exactly and case-sensitively with Process.ProcessName, which has no extension,
        /// so a line "notepad" blocks while "notepad.exe" never matches.
        /// </summary>
        private bool noBlockingTasksFound()
        {
            var blockingTasksPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location),
                "blockingTasks.txt");

            if (File.Exists(blockingTasksPath))
            {
                var blockingProcessesList = File.ReadAllLines(blockingTasksPath, Encoding.UTF8).ToList();
                return
                    !Process.GetProcesses().Any(p => blockingProcessesList.Contains(p.ProcessName));
            }

            return true;
        }

        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            MainController.ShowAufgabenListe();
        }

        /// <summary>
        /// Builds a reminder task relative to the current time. With Minutes = 30 and
        /// BeginBeforeMinutes = 10 at 14:00, the alert and the due date are 14:30 and the begin
        /// date is 14:20. The task is saved before the list is refreshed. The info text uses the
        /// template's Value and Unit, not Minutes. A sender whose Tag is not a template does
        /// nothing.
        /// </summary>
        private void QuickAlarmTemplateToolStripMenuItemOnClick(object sender, EventArgs eventArgs)
        {
            var quickAlarmTemplate = ((ToolStripMenuItem) sender).Tag as QuickAlarmTemplate;
            if (quickAlarmTemplate != null)
            {
                var newTask = new Task
                {
                    TaskID = Settings.Instance.GetNewTaskId(),
                    Title = quickAlarmTemplate.Title,
                    DeleteFinishedTasks = true,
                    Cathegory = "Erinnerung aus Vorlage"
                };
                newTask.CreateNewAlert();
                newTask.Alert.AlertTime = DateTime.Now.AddMinutes(quickAlarmTemplate.Minutes);
                newTask.BeginDate = newTask.Alert.AlertTime.Subtract(TimeSpan.FromMinutes(quickAlarmTemplate.BeginBeforeMinutes));
                newTask.DueDate = newTask.Alert.AlertTime;
                TasksController.Tasks.Add(newTask);
                TasksController.SaveTasks();
                MainController.RefreshAufgabenListe();
                var alarmMessageString = $"in {quickAlarmTemplate.Value} {quickAlarmTemplate.Unit}";
                SelfDisappearingInfoPanelView.ShowInfo("Die Erinnerungs-Aufgabe '" + newTask.Title +
                    "'\n(Erinnerung " + alarmMessageString + ")\nwurde erzeugt.", 5);
            }
        }

        /// <summary>
        /// The dialog edits clones, so Cancel leaves the stored templates untouched; on OK the
        /// settings take clones of the edited list, so they share no objects with the dialog that
        /// is disposed below.
        /// </summary>
        private void SchnellErinnerungsVorlagenBearbeitenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (editQuickAlarmsView == null)
            {
                editQuickAlarmsView = new EditQuickAlarmsView();
                editQuickAlarmsView.QuickAlarmTemplates = Settings.Instance.QuickAlarmTemplates
                    .Select(qat => qat.Clone()).ToList();
                if (editQuickAlarmsView.ShowDialog(this) == DialogResult.OK)
                {
                    Settings.Instance.QuickAlarmTemplates.Clear();
                    Settings.Instance.QuickAlarmTemplates.AddRange(editQuickAlarmsView.QuickAlarmTemplates
                        .Select(qat => qat.Clone()));
                    Settings.Save();
                    generateQuickAlarmTemplatesMenu();
                }

                // ShowDialog does not dispose the form when it closes.
                editQuickAlarmsView.Dispose();
                editQuickAlarmsView = null;
            }
        }

        /// <summary>
        /// Looks only at the first argument. Its value is read from the end after lower-casing:
        /// "SetWindowsStartUp=TRUE" turns autostart on, while any other ending, such as "=yes",
        /// turns it off. The flag is set before Application.Exit is requested.
        /// </summary>
        private void setStartOnWindows()
        {
            if (Environment.GetCommandLineArgs().Length > 1)
                if (Environment.GetCommandLineArgs()[1]
                    .StartsWith("SetWindowsStartUp=", StringComparison.CurrentCulture))
                {
                    startedForRegChange = true;
                    if (Environment.GetCommandLineArgs()[1].ToLower().EndsWith("true", StringComparison.CurrentCulture))
                        AufgabenSettings.SetStartOnWindowsStartup(true);
                    else
                        AufgabenSettings.SetStartOnWindowsStartup(false);
                    Application.Exit();
                }
        }

        /// <summary>
        /// While alerts are paused until ErinnerungenInaktivBis, no task is checked and the timer
        /// simply runs on. When tasks are due, the timer is not restarted here; it waits for the
        /// alert window to close or for a RefreshTaskList event.
        /// </summary>
        private void showAlarm()
        {
            if (Settings.Instance.ErinnerungenInaktivBis > DateTime.Now)
            {
                timerAlarm.Enabled = true;
                return;
            }

            try
            {
                var expiredTasks = TasksController.Tasks.Where(t => t.AlertDateExceeded).ToList();
                if (expiredTasks.Any())
                {
                    if (expiredTasks.Count > 1 && multipleAufgabenErinnerungView == null)
                        showMultipleAlerts(expiredTasks);
                    else
                        showSingleAlert(expiredTasks);
                    // Saved once for each check that found due tasks, after the alert has been
                    // shown.
                    TasksController.SaveTasks();
                }
                else
                {
                    timerAlarm.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Exception(Logger.LogLevel.Warn, "unkritische Exception beim Beenden", ex);
                // Only an alert window that did open restarts the timer when it closes.
                timerAlarm.Enabled = multipleAufgabenErinnerungView == null &&
                                     Application.OpenForms.Cast<Form>().All(f => f.Name != "AufgabenErinnerungView");
            }
        }

        /// <summary>
        /// Both handlers are attached before Show, so the Closed event that turns the timer back on
        /// cannot be missed. The window is shown without a modal loop and is owned by this form.
        /// </summary>
        private void showMultipleAlerts(List<Task> tasksToShow)
        {
            multipleAufgabenErinnerungView = new MultipleAufgabenErinnerungView(tasksToShow);
            multipleAufgabenErinnerungView.Closed += AlertWindow_Closed;
            multipleAufgabenErinnerungView.RefreshTaskList += MultipleAufgabenErinnerungView_RefreshTaskList;
            try
            {
                multipleAufgabenErinnerungView.Show(this);
            }
            catch (Exception ex)
            {
                Logger.Instance.Error("Fehler beim Zeigen des Erinnerungsfensters für mehrere Erinnerungen", ex);
                // A window that was not shown never closes, which would restart the alarm timer.
                multipleAufgabenErinnerungView = null;
                timerAlarm.Enabled = true;
            }
        }

        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            // The anniversary timer stopped on Suspend is restarted on Resume; the anniversaries
            // are shown only when ShowDialogWhenAwake is set. Sleep blocks the raising thread for 2 s.
            if (AnniversaryList.Instance.ShowDialogWhenAwake && e.Mode == PowerModes.Resume)
            {
                Thread.Sleep(2000);
                AnniversaryController.Instance.StartTimer();
                if (AnniversaryList.Instance.ShowDialogOnStartupAndAwake)
                    AnniversaryController.Instance.ShowAnniversaries(true);
                else
                    AnniversaryController.ShowAnniversaryTrayInfo();
            }
            else if (e.Mode == PowerModes.Resume)
            {
                AnniversaryController.Instance.StartTimer();
            }

            // Checked apart from the Resume branches, so Suspend always stops the anniversary
            // timer, whatever ShowDialogWhenAwake says.
            if (e.Mode == PowerModes.Suspend)
            {
                AnniversaryController.Instance.StopTimer();
            }
        }

        /// <summary>
        /// On unlock, after a one-second pause, ShowDialogOnStartupAndAwake decides between the
        /// full anniversary dialog and the tray info; with ShowDialogWhenAwake off nothing is
        /// shown. Unlike resume from sleep, the anniversary timer is left as it is.
        /// </summary>
        private void SystemEvents_SessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            if (e.Reason == SessionSwitchReason.SessionUnlock)
            {
                Thread.Sleep(1000);
                if (AnniversaryList.Instance.ShowDialogWhenAwake && AnniversaryList.Instance.ShowDialogOnStartupAndAwake)
                {
                    AnniversaryController.Instance.ShowAnniversaries(true);
                }
                else if (AnniversaryList.Instance.ShowDialogWhenAwake && !AnniversaryList.Instance.ShowDialogOnStartupAndAwake)
                {
                    AnniversaryController.ShowAnniversaryTrayInfo();
                }
            }
        }

        private void timerAlarm_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so its 1-second ticks cannot stack up while an alert
            // window is open or a check is running. It is restarted by showAlarm when nothing is
            // due, alerts are paused or the check fails with no alert window open, by
            // AlertWindow_Closed, or by a RefreshTaskList event.
            timerAlarm.Enabled = false;
            // The backup call runs on every tick, even while alerts are paused or blocked.
            MainController.BackupData(false);
            // While a listed process is running, due alerts wait for the next tick, one second
            // later.
            if (noBlockingTasksFound())
                showAlarm();
            else
                timerAlarm.Enabled = true;
            // Called on every tick, whichever branch ran above.
            MainController.ShowTrayPopup();
        }

        /// <summary>
        /// Runs every 1800000 ms, which is 30 minutes, while this timer is enabled.
        /// </summary>
        private void timerUpdateCheck_Tick(object sender, EventArgs e)
        {
            updateCheck.CheckForUpdate(true);
        }

        private void TrayForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.WindowsShutDown)
            {
                e.Cancel = false;
            }

            // Ending the program disposes an open task list without its FormClosing, which stores
            // its size and position.
            if (MainView.Instance != null && MainView.Instance.Visible)
            {
                MainView.Instance.StoreWindowPlacement();
                Settings.Save();
            }

            // The icon leaves the tray with the form; left to its finalizer, the icon is removed
            // after the window system has gone, which ends the process with an error.
            notifyIcon1.Dispose();
        }

        /// <summary>
        /// Builds the template submenu from the settings before the form is first shown.
        /// </summary>
        private void TrayForm_Load(object sender, EventArgs e)
        {
            generateQuickAlarmTemplatesMenu();
        }

        /// <summary>
        /// The form is hidden at once, so only the tray icon stays visible. In an autostart-only
        /// run, closing here reaches TrayForm_FormClosing, which removes the icon; only a normal
        /// run asks whether the program should start with Windows.
        /// </summary>
        private void TrayForm_Shown(object sender, EventArgs e)
        {
            Hide();

            if (Debugger.IsAttached) notifyIcon1.Text = "Calravex Aufgaben - Debugging...";

            if (startedForRegChange) Close();
            else MainController.AskForStartWithWindows();
        }
    }
}
