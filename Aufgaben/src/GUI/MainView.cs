/*
 * Keeps a grid of tasks in step with the filter bar and the task store. Every change ends in
 * RefreshTaskView, which filters again and rebuilds all rows: a filter control, a header click, an
 * edit, a finish, a deletion, or a RefreshTaskList or CategoriesChanged event. Each row carries
 * its Task in Tag, and the selection, click and painting handlers read tasks back from there. The
 * constructor restores layout and column widths, then loads the filter while filterLoaded is
 * false. It subscribes to outside events and only then fills the grid. Closing stores the window
 * placement and saves Settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aufgaben.Data;
using Aufgaben.Dialogs;
using Aufgaben.Helpsystem;
using Aufgaben.Tools;
using Task = Aufgaben.Data.Task;

namespace Aufgaben.GUI
{
    /// <summary>
    /// The task list: shows the tasks that pass the filter bar (its values are stored in Settings),
    /// sorted by the column whose header was clicked last, and works on the selected tasks.
    /// Closing it by the user only hides it.
    /// </summary>
    public class MainView : Form
    {
        /// <summary>
        /// The most recently created task list.
        /// </summary>
        public static MainView Instance { get; private set; }

        /// <summary>
        /// Raised when the user closed (that is, hid) the list.
        /// </summary>
        public event EventHandler MainViewClosedByUser;

        /// <summary>
        /// Whether the list was maximized before it was minimized, so it can be restored to that.
        /// </summary>
        public bool MinimizedFormWasMaximized { get; private set; }

        /// <summary>
        /// The period of each entry of comboBoxPeriod, in the order of its items.
        /// </summary>
        private static readonly Filtertypes[] periods =
            { Filtertypes.All, Filtertypes.Today, Filtertypes.ThisWeek, Filtertypes.ThisMonth, Filtertypes.Custom };

        /// <summary>
        /// Item 0 of comboBoxCategory; index 0 or -1 sends null, no category, to TasksFilter.
        /// </summary>
        private const string AllCategories = "(alle)";
        /// <summary>
        /// Last item of comboBoxCategory; it is passed to TasksFilter as text like any category.
        /// </summary>
        private const string NoCategory = "(keine)";

        /// <summary>
        /// Draws the grid lines of every cell in CellPainting; it is disposed in Dispose.
        /// </summary>
        private readonly Pen gridLinePen = new Pen(Color.Gainsboro);
        /// <summary>
        /// The last state other than Minimized, kept by MainView_Resize, so that minimizing can
        /// tell whether the window was maximized.
        /// </summary>
        private FormWindowState lastWindowState = FormWindowState.Normal;

        /// <summary>
        /// False while the filter controls are filled from Settings, so that filling them neither
        /// stores nor refreshes anything.
        /// </summary>
        private bool filterLoaded;

        private ToolStrip toolStripMain;
        private ToolStripButton toolStripButtonNewTask;
        private ToolStripButton toolStripButtonNewAlarm;
        private ToolStripButton toolStripButtonNewSimpleTask;
        private ToolStripButton toolStripButtonEdit;
        private ToolStripButton toolStripButtonDone;
        private ToolStripButton toolStripButtonDelete;
        private ToolStripButton toolStripButtonSettings;
        private ToolStripButton toolStripButtonAnniversaries;
        private ToolStripButton toolStripButtonHelp;
        private ToolStripButton toolStripButtonInfo;
        private ToolStripDropDownButton toolStripDropDownButtonDeveloper;
        private ToolStripMenuItem debugLevelToolStripMenuItem;
        private ToolStripMenuItem testDataToolStripMenuItem;
        private ToolStripMenuItem recurrenceTestTasksToolStripMenuItem;
        private ToolStripMenuItem tasksWithContentToolStripMenuItem;
        private ToolStripMenuItem multipleAlertsToolStripMenuItem;
        private ToolStripMenuItem bulkTasksToolStripMenuItem;
        private Panel panelFilter;
        private Label labelPeriod;
        private ComboBox comboBoxPeriod;
        private NumericUpDown numericUpDownDays;
        private Label labelDays;
        private Label labelCategory;
        private ComboBox comboBoxCategory;
        private Label labelSearch;
        private TextBox textBoxSearch;
        private CheckBox checkBoxSearchDetails;
        private CheckBox checkBoxShowDone;
        private CheckBox checkBoxHideAlarm;
        private CheckBox checkBoxWithoutDueDate;
        private CheckBox checkBoxAlwaysActive;
        private DataGridViewPlus dataGridViewTasks;
        private DataGridViewTextBoxColumn columnId;
        private DataGridViewCheckBoxColumn columnDone;
        private DataGridViewTextBoxColumn columnPrio;
        private DataGridViewImageColumn columnAlarm;
        private DataGridViewTextBoxColumn columnTitle;
        private DataGridViewTextBoxColumn columnCategory;
        private DataGridViewTextBoxColumn columnBegin;
        private DataGridViewTextBoxColumn columnDue;

        public MainView()
        {
            InitializeComponent();
            // Set after InitializeComponent, so Instance never points to a form without its
            // controls.
            Instance = this;
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            dataGridViewTasks.DoubleBuffered(true);
            restoreWindowPlacement();
            // Stored widths apply only when their count matches the columns: the 8 columns take a
            // list of 8. An empty list on the first start, or one of another length, leaves the
            // designer widths.
            List<int> columnWidths = Settings.Instance.ColumnData.ColumnWidths;
            if (columnWidths.Count == dataGridViewTasks.Columns.Count)
            {
                for (int i = 0; i < columnWidths.Count; i++)
                {
                    dataGridViewTasks.Columns[i].Width = columnWidths[i];
                }
            }
            // Attached only now, so the designer widths above do not overwrite the stored ones.
            dataGridViewTasks.ColumnWidthChanged += dataGridViewTasks_ColumnWidthChanged;
            // The developer menu shows only when Settings.DeveloperVersion is set.
            toolStripDropDownButtonDeveloper.Visible = Settings.Instance.DeveloperVersion;
            // Runs before the subscriptions and the first refresh, so comboBoxCategory already
            // holds its items when RefreshTaskView reads it.
            loadFilter();

            // Both publishers outlive this form, so Dispose removes these handlers again.
            Settings.Instance.CategoriesChanged += categoriesChanged;
            DialogsController.RefreshTaskList += refreshTaskList;
            // No keepSelection here, since nothing is selected yet.
            RefreshTaskView(false);
        }

        /// <summary>
        /// Filters and sorts the tasks anew and rebuilds the rows; the result is also
        /// TasksController.FilteredTasks. With keepSelection the tasks selected before stay
        /// selected as far as they are still listed; otherwise the first row is selected.
        /// </summary>
        public void RefreshTaskView(bool keepSelection)
        {
            // The IDs are taken before Rows.Clear removes the rows and their selection. Without
            // keepSelection the list is empty and no row is re-selected.
            List<int> selectedTaskIds = keepSelection ? getSelectedTasks().Select(t => t.TaskID).ToList() : new List<int>();
            // Built anew on each call, so a change to Settings or to the category and search
            // controls takes effect at the next refresh.
            var filter = new TasksFilter
            {
                FilterType = Settings.Instance.SelectedFilterOption,
                DaysToShow = Settings.Instance.ViewDaysValue,
                ShowDoneTasks = Settings.Instance.ShowCheckedTasks,
                SearchBemerkungen = Settings.Instance.SearchDetails,
                HideTasksWithAlarm = Settings.Instance.HideTasksWithAlarm,
                ShowTasksWithoutDueDate = Settings.Instance.ShowTasksWithoutDueDate,
                ShowAlwaysActiveTasks = Settings.Instance.ShowAlwaysActiveTasks,
                // TasksFilter knows "(keine)" itself; null keeps every category.
                Category = comboBoxCategory.SelectedIndex > 0 ? (string)comboBoxCategory.SelectedItem : null,
                FilterText = textBoxSearch.Text
            };
            // The filtered list is shared through TasksController.FilteredTasks; the rows follow
            // its order, and the grid does not sort them itself.
            TasksController.FilteredTasks = filter.ApplyFilter();

            dataGridViewTasks.Rows.Clear();
            // One AddRange call adds all rows instead of one Add per task.
            dataGridViewTasks.Rows.AddRange(TasksController.FilteredTasks.Select(createRow).ToArray());
            foreach (DataGridViewColumn column in dataGridViewTasks.Columns)
            {
                // Only the column at CurrentSortColumn shows an arrow. With CurrentSortColumn 6
                // and SortOrderDesc true, Beginn shows a descending arrow and every other column
                // none.
                column.HeaderCell.SortGlyphDirection = column.Index != Settings.Instance.CurrentSortColumn ? SortOrder.None
                    : Settings.Instance.SortOrderDesc ? SortOrder.Descending : SortOrder.Ascending;
            }

            // Matching goes by TaskID, so a task that the new filter hides drops out of the
            // selection.
            List<DataGridViewRow> selectedRows = dataGridViewTasks.Rows.Cast<DataGridViewRow>()
                .Where(r => selectedTaskIds.Contains(((Task)r.Tag).TaskID)).ToList();
            if (selectedRows.Any())
            {
                // The title cell is used because the ID column is hidden, and a hidden cell cannot
                // become the current cell. Setting it before the loop lets the loop decide which
                // rows end up selected.
                dataGridViewTasks.CurrentCell = selectedRows[0].Cells[(int)TaskColumn.ColumnTitle];
                selectedRows.ForEach(r => r.Selected = true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Settings.Instance.CategoriesChanged -= categoriesChanged;
                DialogsController.RefreshTaskList -= refreshTaskList;
                gridLinePen.Dispose();
            }
            base.Dispose(disposing);
        }

        private static DataGridViewRow createRow(Task task)
        {
            // Tag holds the Task itself, which getSelectedTasks, the click handlers and
            // CellFormatting read back.
            var row = new DataGridViewRow { Tag = task };
            // One cell per TaskColumn value, in that order.
            row.Cells.AddRange(
                new DataGridViewTextBoxCell { Value = task.TaskID },
                new DataGridViewCheckBoxCell { Value = task.Done },
                TasksController.PrioToGridCell(task.Prio),
                TasksController.createAlarmIndicatorCell(task),
                new DataGridViewTextBoxCell { Value = task.Title },
                new DataGridViewTextBoxCell { Value = task.Cathegory },
                AufgabenDataGridTools.addBeginDateCell(task),
                AufgabenDataGridTools.addDueDateCell(task));
            return row;
        }

        private List<Task> getSelectedTasks()
        {
            // SelectedRows need not follow the row order, so the rows are sorted by Index;
            // editSelectedTask then takes the topmost selected task.
            return dataGridViewTasks.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index).Select(r => (Task)r.Tag).ToList();
        }

        private void refreshTaskList(object sender, EventArgs e)
        {
            RefreshTaskView(true);
        }

        private void categoriesChanged(object sender, EventArgs e)
        {
            // Refilled before the refresh, since RefreshTaskView reads the chosen category from
            // comboBoxCategory.
            fillCategories();
            RefreshTaskView(true);
        }

        #region filter bar

        private void loadFilter()
        {
            Settings settings = Settings.Instance;
            // The position in periods is the item index, so ThisMonth selects item 3, "Dieser
            // Monat".
            comboBoxPeriod.SelectedIndex = Array.IndexOf(periods, settings.SelectedFilterOption);
            // The value must lie between 0 and the designer Maximum of 9999, or NumericUpDown
            // throws ArgumentOutOfRangeException.
            numericUpDownDays.Value = settings.ViewDaysValue;
            // The days box only matters for Custom, the "Nächste" entry.
            numericUpDownDays.Enabled = settings.SelectedFilterOption == Filtertypes.Custom;
            fillCategories();
            checkBoxSearchDetails.Checked = settings.SearchDetails;
            checkBoxShowDone.Checked = settings.ShowCheckedTasks;
            checkBoxHideAlarm.Checked = settings.HideTasksWithAlarm;
            checkBoxWithoutDueDate.Checked = settings.ShowTasksWithoutDueDate;
            checkBoxAlwaysActive.Checked = settings.ShowAlwaysActiveTasks;
            // Set last: each assignment above raises its change event, and filter_Changed and
            // categoryOrSearch_Changed ignore those events until now.
            filterLoaded = true;
        }

        /// <summary>
        /// "(alle)", the categories of the settings and "(keine)"; the chosen one stays chosen while
        /// it exists. Settings has no field for it, so each start begins with "(alle)".
        /// </summary>
        private void fillCategories()
        {
            // The item is kept before Clear empties the list. On the first fill nothing is
            // selected yet, so "(alle)" is taken.
            object selected = comboBoxCategory.SelectedItem ?? AllCategories;
            comboBoxCategory.Items.Clear();
            comboBoxCategory.Items.Add(AllCategories);
            comboBoxCategory.Items.AddRange(Settings.Instance.Kategorien.ToArray());
            comboBoxCategory.Items.Add(NoCategory);
            // A category that no longer exists gives IndexOf -1, which Math.Max turns into 0,
            // "(alle)". Setting the index raises SelectedIndexChanged, which filters anew once
            // filterLoaded is true.
            comboBoxCategory.SelectedIndex = Math.Max(0, comboBoxCategory.Items.IndexOf(selected));
        }

        /// <summary>
        /// The period and the check boxes of the filter bar end here: their values are stored and
        /// saved, then the list is filtered anew.
        /// </summary>
        private void filter_Changed(object sender, EventArgs e)
        {
            // Without this guard, loadFilter sets the period first, and its event would store the
            // days box's still-default 0 as ViewDaysValue and save it.
            if (!filterLoaded)
            {
                return;
            }

            Settings settings = Settings.Instance;
            settings.SelectedFilter = comboBoxPeriod.SelectedIndex;
            // Both the index and its Filtertypes value are stored; index 4 gives Custom, which
            // enables the days box in the next line.
            settings.SelectedFilterOption = periods[comboBoxPeriod.SelectedIndex];
            settings.ViewDaysValue = (int)numericUpDownDays.Value;
            numericUpDownDays.Enabled = settings.SelectedFilterOption == Filtertypes.Custom;
            settings.SearchDetails = checkBoxSearchDetails.Checked;
            settings.ShowCheckedTasks = checkBoxShowDone.Checked;
            settings.HideTasksWithAlarm = checkBoxHideAlarm.Checked;
            settings.ShowTasksWithoutDueDate = checkBoxWithoutDueDate.Checked;
            settings.ShowAlwaysActiveTasks = checkBoxAlwaysActive.Checked;
            // Saved on every change, so each step of the days box saves Settings once.
            Settings.Save();
            RefreshTaskView(true);
        }

        /// <summary>
        /// The category and the search text have no field in Settings: they only filter anew.
        /// </summary>
        private void categoryOrSearch_Changed(object sender, EventArgs e)
        {
            if (filterLoaded)
            {
                RefreshTaskView(true);
            }
        }

        #endregion

        #region working on tasks

        private void editSelectedTask()
        {
            // Only the topmost selected task is edited; with no selection the method does nothing.
            Task task = getSelectedTasks().FirstOrDefault();
            if (task == null)
            {
                return;
            }

            using (var taskView = new EditTaskView(task, true))
            {
                // Only OK changes anything: the edited values are assigned to the listed task,
                // which is then saved and shown again.
                if (taskView.ShowDialog(this) == DialogResult.OK)
                {
                    task.Assign(taskView.Task);
                    TasksController.SaveTasks();
                    RefreshTaskView(true);
                }
            }
        }

        /// <summary>
        /// An open task is finished (a recurring one gets its next occurrence; it is deleted when
        /// the settings or the task say so), a done one is opened again.
        /// </summary>
        private void finishOrReopenTasks(List<Task> tasks)
        {
            // Each task is handled by its own Done state, so a mixed selection finishes the open
            // ones and reopens the done ones in one pass.
            foreach (Task task in tasks)
            {
                if (task.Done)
                {
                    task.SetFinished(true);
                }
                else
                {
                    // The second argument is true only when the finish action in the settings is
                    // DeleteTask.
                    TasksController.FinishTask(task,
                        Settings.Instance.DeleteTasksOnFinishAction == DeleteTasksOnFinishActions.DeleteTask);
                }
            }

            // FinishTask moves deleted tasks into the trash but does not save it.
            if (Settings.Instance.DeleteToTrash && tasks.Any(t => !TasksController.Tasks.Contains(t)))
            {
                // A task missing from TasksController.Tasks after the loop was deleted. The trash
                // is saved once, however many tasks went.
                TasksController.SaveTrash();
            }
            // Saved in every case, since each task's state changed.
            TasksController.SaveTasks();
            RefreshTaskView(true);
        }

        /// <summary>
        /// Asks once for the plain tasks; a recurring task asks whether only this occurrence goes
        /// (the task moves on to its next date) or the whole series.
        /// </summary>
        private void deleteSelectedTasks()
        {
            List<Task> tasks = getSelectedTasks();
            // RecurrenceData null marks a plain task. All plain tasks share one question, while
            // each recurring one gets its own.
            List<Task> plainTasks = tasks.Where(t => t.RecurrenceData == null).ToList();
            // One task names its title; more tasks give the count, e.g. "Sollen die 3 ausgewählten
            // Aufgaben gelöscht werden?". Only Yes deletes them.
            if (plainTasks.Any() && CommonTools.ShowQuestion(plainTasks.Count == 1
                    ? $"Soll die Aufgabe '{plainTasks[0].Title}' gelöscht werden?"
                    : $"Sollen die {plainTasks.Count} ausgewählten Aufgaben gelöscht werden?", "Aufgaben löschen") == DialogResult.Yes)
            {
                plainTasks.ForEach(t => TasksController.DeleteTask(t.TaskID));
            }

            foreach (Task task in tasks.Where(t => t.RecurrenceData != null))
            {
                DialogResult answer = CommonTools.ShowQuestion(
                    $"Die Aufgabe '{task.Title}' wiederholt sich.\n\nJa: nur diesen Termin löschen (die Aufgabe rückt zum nächsten Termin vor)\nNein: die ganze Serie löschen",
                    MessageBoxButtons.YesNoCancel, "Wiederkehrende Aufgabe löschen");
                // Yes keeps the series and drops only this date, No deletes the whole task, and
                // Cancel leaves it as it is.
                if (answer == DialogResult.Yes)
                {
                    TasksController.DeleteTaskFromSequence(task);
                }
                else if (answer == DialogResult.No)
                {
                    TasksController.DeleteTask(task.TaskID);
                }
            }

            // Saved whenever DeleteToTrash is on, even if every question was declined.
            if (Settings.Instance.DeleteToTrash)
            {
                TasksController.SaveTrash();
            }
            TasksController.SaveTasks();
            RefreshTaskView(true);
        }

        private void toolStripButtonNewTask_Click(object sender, EventArgs e)
        {
            MainController.CreateNewTask();
        }

        private void toolStripButtonNewAlarm_Click(object sender, EventArgs e)
        {
            MainController.CreateNewAlarm();
        }

        private void toolStripButtonNewSimpleTask_Click(object sender, EventArgs e)
        {
            // AddSimpleTask returns whether a task was added. Only then is the list rebuilt,
            // without keeping the selection.
            if (DialogsController.AddSimpleTask()) RefreshTaskView(false);
        }

        private void toolStripButtonEdit_Click(object sender, EventArgs e)
        {
            editSelectedTask();
        }

        private void toolStripButtonDone_Click(object sender, EventArgs e)
        {
            finishOrReopenTasks(getSelectedTasks());
        }

        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            deleteSelectedTasks();
        }

        private void dataGridViewTasks_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row. The grid is read-only, so the check box does not
            // toggle by itself; the refresh after finishing shows the new state.
            if (e.RowIndex >= 0 && e.ColumnIndex == (int)TaskColumn.ColumnDone)
            {
                finishOrReopenTasks(new List<Task> { (Task)dataGridViewTasks.Rows[e.RowIndex].Tag });
            }
        }

        private void dataGridViewTasks_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double click on the check box only finishes or reopens.
            if (e.RowIndex >= 0 && e.ColumnIndex != (int)TaskColumn.ColumnDone)
            {
                editSelectedTask();
            }
        }

        /// <summary>
        /// A click on another column sorts by it ascending; a second click reverses the order.
        /// </summary>
        private void dataGridViewTasks_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only the columns TasksSorter can sort by react.
            if (dataGridViewTasks.Columns[e.ColumnIndex].SortMode == DataGridViewColumnSortMode.NotSortable)
            {
                return;
            }

            Settings settings = Settings.Instance;
            // Computed before CurrentSortColumn is overwritten, since it compares with the old
            // column. Clicking column 4 twice gives ascending, then descending; a later click on
            // column 6 gives ascending again.
            settings.SortOrderDesc = settings.CurrentSortColumn == e.ColumnIndex && !settings.SortOrderDesc;
            settings.CurrentSortColumn = e.ColumnIndex;
            Settings.Save();
            // Settings are stored and saved first, because RefreshTaskView reads the sort column
            // and order back from them.
            RefreshTaskView(true);
        }

        #endregion

        #region other windows

        private void toolStripButtonSettings_Click(object sender, EventArgs e)
        {
            MainController.ShowSettings();
        }

        private void toolStripButtonAnniversaries_Click(object sender, EventArgs e)
        {
            MainController.EditGeburtstage();
        }

        private void toolStripButtonHelp_Click(object sender, EventArgs e)
        {
            HelpsystemController.OpenPDFHelp();
        }

        private void toolStripButtonInfo_Click(object sender, EventArgs e)
        {
            // The list is passed as the owner of the info box.
            MainController.ShowAboutBox(this);
        }

        private void MainView_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set, so F1 reaches the form whichever control has the focus.
            if (e.KeyCode == Keys.F1)
            {
                HelpsystemController.OpenPDFHelp();
                // Handled stops F1 from also reaching the focused control.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Reminds once per start of done tasks older than AutocleanDoneTasksDays, unless they are
        /// cleaned up automatically or the reminder is turned off in the settings.
        /// </summary>
        private void MainView_Shown(object sender, EventArgs e)
        {
            Settings settings = Settings.Instance;
            // With AutocleanDoneTasksDays 30, a task finished 31 days before today counts as old.
            // One finished 30 days before today at midnight does not, since the comparison against
            // today minus 30 days is strict.
            if (settings.AutocleanDoneTasks || settings.NoReminderForCleanupDoneTasks ||
                !TasksController.Tasks.Any(t => t.Done && t.FinishedAtDate < DateTime.Today.AddDays(-settings.AutocleanDoneTasksDays)))
            {
                return;
            }

            var flyout = new FlyoutPanelView(
                $"Es gibt erledigte Aufgaben, die älter als {settings.AutocleanDoneTasksDays} Tage sind. Sie können sie jetzt löschen.",
                MessageBoxIcon.Information, "Erledigte Aufgaben aufräumen", true, "Alte erledigte Aufgaben löschen");
            // The handler reads AutocleanDoneTasksDays again when clicked, so the number in force
            // at that moment is used; then it rebuilds the list.
            flyout.ButtonClicked += () =>
            {
                TasksController.DeleteOldDoneTasks(Settings.Instance.AutocleanDoneTasksDays);
                RefreshTaskView(true);
            };
            // Added to this form's controls so the flyout shows inside the task list.
            Controls.Add(flyout);
            flyout.ShowFlyout(FlyoutPanelView.FlyoutPositions.FlyoutPositionBottomRight, 30);
        }

        #endregion

        #region developer tools

        private void debugLevelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var debugToolsView = new DebugToolsView())
            {
                debugToolsView.ShowDialog(this);
            }
        }

        /// <summary>
        /// Runs one of the TestDataFactory generators, then saves tasks and settings (not all
        /// generators save) and shows the list anew.
        /// </summary>
        private void createTestData(Action generator)
        {
            // The generator runs first, then tasks and settings are saved, so the data of
            // generators that save nothing are kept as well.
            generator();
            TasksController.SaveTasks();
            Settings.Save();
            // No keepSelection, as the earlier tasks may be gone.
            RefreshTaskView(false);
        }

        private void testDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createTestData(TestDataFactory.GenerateTestData);
        }

        private void recurrenceTestTasksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createTestData(TestDataFactory.CreateRecurrenceTestTasks);
        }

        private void tasksWithContentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createTestData(TestDataFactory.GenerateTasksWithContent);
        }

        private void multipleAlertsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createTestData(TestDataFactory.GenerateTestDataForMultipleErinnerungen);
        }

        private void bulkTasksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The lambda fixes the count at 100, matching the menu text.
            createTestData(() => TestDataFactory.CreateSimpleBulkTestTasks(100));
        }

        #endregion

        private void dataGridViewTasks_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Row -1 is the header, which has no task.
            if (e.RowIndex < 0)
            {
                return;
            }

            // The style comes from the row's task and applies to every cell of the row, before the
            // date columns are handled.
            AufgabenDataGridTools.SetCellFormatting(dataGridViewTasks.Rows[e.RowIndex].Tag as Task, e.CellStyle);
            // Only DateTime values in Beginn and Fällig become relative text in DateDisplayKind,
            // and other values keep the grid's own formatting. FormattingApplied stops the grid
            // from formatting the text again.
            if ((e.ColumnIndex == (int)TaskColumn.ColumnBegin || e.ColumnIndex == (int)TaskColumn.ColumnDue) &&
                e.Value is DateTime date)
            {
                e.Value = date.RelativeDateTextEx(Settings.Instance.DateDisplayKind);
                e.FormattingApplied = true;
            }
        }

        private void dataGridViewTasks_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells are left to the grid.
            if (e.RowIndex < 0)
            {
                return;
            }

            if (e.ColumnIndex == (int)TaskColumn.ColumnPrio && e.Value != null)
            {
                AufgabenDataGridTools.SetPrioColor(e);
            }
            // Every part but the border is painted; drawGridLines then draws the lines with
            // gridLinePen, and Handled keeps the grid from painting the cell a second time.
            e.Paint(e.ClipBounds, e.PaintParts & ~DataGridViewPaintParts.Border);
            AufgabenDataGridTools.drawGridLines(e, gridLinePen);
            e.Handled = true;
        }

        private void dataGridViewTasks_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // All columns are stored, including the hidden ID column, so the count equals
            // Columns.Count as the constructor requires. They are written only by a later
            // Settings.Save, such as the one on closing.
            Settings.Instance.ColumnData.ColumnWidths =
                dataGridViewTasks.Columns.Cast<DataGridViewColumn>().Select(c => c.Width).ToList();
        }

        private void MainView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Placement and settings are saved for every close reason. Only a user close is
            // cancelled; a shutdown or Application.Exit lets the form close.
            StoreWindowPlacement();
            Settings.Save();
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // The list lives as long as the program; the tray shows it again.
                e.Cancel = true;
                Hide();
                // Raised after Hide, so handlers find the list already hidden.
                MainViewClosedByUser?.Invoke(this, EventArgs.Empty);
            }
        }

        private void MainView_Resize(object sender, EventArgs e)
        {
            // Going from Maximized to Minimized sets MinimizedFormWasMaximized true, and from
            // Normal it sets it false. Every other state is kept in lastWindowState.
            if (WindowState == FormWindowState.Minimized)
            {
                MinimizedFormWasMaximized = lastWindowState == FormWindowState.Maximized;
            }
            else
            {
                lastWindowState = WindowState;
            }
        }

        /// <summary>
        /// Nothing stored yet (first start) keeps the designer size, centred on the screen.
        /// </summary>
        private void restoreWindowPlacement()
        {
            Settings settings = Settings.Instance;
            // An empty size, width and height 0, means no placement was stored yet.
            if (settings.TaskListSize.IsEmpty)
            {
                return;
            }

            // Manual, so the stored Bounds are used instead of centring.
            StartPosition = FormStartPosition.Manual;
            if (settings.TaskListWindowState == FormWindowState.Maximized)
            {
                // The normal bounds first, so that un-maximizing returns to them.
                Bounds = settings.TaskListRestoreBounds;
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                // Location comes from TaskListBounds and size from TaskListSize, which
                // StoreWindowPlacement writes from the same Bounds.
                Bounds = new Rectangle(settings.TaskListBounds.Location, settings.TaskListSize);
            }
        }

        internal void StoreWindowPlacement()
        {
            Settings settings = Settings.Instance;
            // A minimized window is stored as Maximized or Normal according to
            // MinimizedFormWasMaximized, so the next start never opens minimized.
            settings.TaskListWindowState = WindowState != FormWindowState.Minimized ? WindowState
                : MinimizedFormWasMaximized ? FormWindowState.Maximized : FormWindowState.Normal;
            settings.TaskListBounds = Bounds;
            settings.TaskListSize = Size;
            // RestoreBounds holds the normal bounds while the window is maximized or minimized,
            // and in Normal state they equal Bounds. restoreWindowPlacement uses them for a
            // maximized start.
            settings.TaskListRestoreBounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
        }


        /// <summary>
        /// Builds the toolbar, filter bar and grid, and the grid columns must stay in createRow's
        /// cell order. The grid is added first and the tool strip last, so docking puts the tool
        /// strip at the top and the filter bar under it, and the grid fills the rest. The period
        /// box, days box and check boxes raise filter_Changed, while category and search raise
        /// categoryOrSearch_Changed.
        /// </summary>
        private void InitializeComponent()
        {
            toolStripMain = new ToolStrip();
            toolStripButtonNewTask = new ToolStripButton();
            toolStripButtonNewAlarm = new ToolStripButton();
            toolStripButtonNewSimpleTask = new ToolStripButton();
            toolStripButtonEdit = new ToolStripButton();
            toolStripButtonDone = new ToolStripButton();
            toolStripButtonDelete = new ToolStripButton();
            toolStripButtonSettings = new ToolStripButton();
            toolStripButtonAnniversaries = new ToolStripButton();
            toolStripButtonHelp = new ToolStripButton();
            toolStripButtonInfo = new ToolStripButton();
            toolStripDropDownButtonDeveloper = new ToolStripDropDownButton();
            debugLevelToolStripMenuItem = new ToolStripMenuItem();
            testDataToolStripMenuItem = new ToolStripMenuItem();
            recurrenceTestTasksToolStripMenuItem = new ToolStripMenuItem();
            tasksWithContentToolStripMenuItem = new ToolStripMenuItem();
            multipleAlertsToolStripMenuItem = new ToolStripMenuItem();
            bulkTasksToolStripMenuItem = new ToolStripMenuItem();
            panelFilter = new Panel();
            labelPeriod = new Label();
            comboBoxPeriod = new ComboBox();
            numericUpDownDays = new NumericUpDown();
            labelDays = new Label();
            labelCategory = new Label();
            comboBoxCategory = new ComboBox();
            labelSearch = new Label();
            textBoxSearch = new TextBox();
            checkBoxSearchDetails = new CheckBox();
            checkBoxShowDone = new CheckBox();
            checkBoxHideAlarm = new CheckBox();
            checkBoxWithoutDueDate = new CheckBox();
            checkBoxAlwaysActive = new CheckBox();
            dataGridViewTasks = new DataGridViewPlus();
            columnId = new DataGridViewTextBoxColumn();
            columnDone = new DataGridViewCheckBoxColumn();
            columnPrio = new DataGridViewTextBoxColumn();
            columnAlarm = new DataGridViewImageColumn();
            columnTitle = new DataGridViewTextBoxColumn();
            columnCategory = new DataGridViewTextBoxColumn();
            columnBegin = new DataGridViewTextBoxColumn();
            columnDue = new DataGridViewTextBoxColumn();
            toolStripMain.SuspendLayout();
            panelFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDownDays).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataGridViewTasks).BeginInit();
            SuspendLayout();
            // 
            // toolStripMain
            // 
            toolStripMain.GripStyle = ToolStripGripStyle.Hidden;
            toolStripMain.Items.AddRange(new ToolStripItem[] {
                toolStripButtonNewTask, toolStripButtonNewAlarm, toolStripButtonNewSimpleTask, new ToolStripSeparator(),
                toolStripButtonEdit, toolStripButtonDone, toolStripButtonDelete, new ToolStripSeparator(),
                toolStripButtonSettings, toolStripButtonAnniversaries, toolStripButtonHelp, toolStripButtonInfo,
                toolStripDropDownButtonDeveloper });
            toolStripMain.Name = "toolStripMain";
            // 
            // toolStripButtonNewTask
            // 
            toolStripButtonNewTask.Name = "toolStripButtonNewTask";
            toolStripButtonNewTask.Text = "Neu...";
            toolStripButtonNewTask.ToolTipText = "Neue Aufgabe erstellen";
            toolStripButtonNewTask.Click += toolStripButtonNewTask_Click;
            // 
            // toolStripButtonNewAlarm
            // 
            toolStripButtonNewAlarm.Name = "toolStripButtonNewAlarm";
            toolStripButtonNewAlarm.Text = "Erinnerung...";
            toolStripButtonNewAlarm.ToolTipText = "Erinnerungs-Aufgabe erstellen";
            toolStripButtonNewAlarm.Click += toolStripButtonNewAlarm_Click;
            // 
            // toolStripButtonNewSimpleTask
            // 
            toolStripButtonNewSimpleTask.Name = "toolStripButtonNewSimpleTask";
            toolStripButtonNewSimpleTask.Text = "Einfach...";
            toolStripButtonNewSimpleTask.ToolTipText = "Neue einfache Aufgabe erstellen";
            toolStripButtonNewSimpleTask.Click += toolStripButtonNewSimpleTask_Click;
            // 
            // toolStripButtonEdit
            // 
            toolStripButtonEdit.Name = "toolStripButtonEdit";
            toolStripButtonEdit.Text = "Bearbeiten...";
            toolStripButtonEdit.ToolTipText = "Die markierte Aufgabe bearbeiten (auch mit Doppelklick)";
            toolStripButtonEdit.Click += toolStripButtonEdit_Click;
            // 
            // toolStripButtonDone
            // 
            toolStripButtonDone.Name = "toolStripButtonDone";
            toolStripButtonDone.Text = "Erledigt / offen";
            toolStripButtonDone.ToolTipText = "Die markierten Aufgaben erledigen bzw. wieder öffnen";
            toolStripButtonDone.Click += toolStripButtonDone_Click;
            // 
            // toolStripButtonDelete
            // 
            toolStripButtonDelete.Name = "toolStripButtonDelete";
            toolStripButtonDelete.Text = "Löschen";
            toolStripButtonDelete.ToolTipText = "Die markierten Aufgaben löschen";
            toolStripButtonDelete.Click += toolStripButtonDelete_Click;
            // 
            // toolStripButtonSettings
            // 
            toolStripButtonSettings.Name = "toolStripButtonSettings";
            toolStripButtonSettings.Text = "Einstellungen";
            toolStripButtonSettings.Click += toolStripButtonSettings_Click;
            // 
            // toolStripButtonAnniversaries
            // 
            toolStripButtonAnniversaries.Name = "toolStripButtonAnniversaries";
            toolStripButtonAnniversaries.Text = "Geburtstage";
            toolStripButtonAnniversaries.ToolTipText = "Geburtstage bearbeiten";
            toolStripButtonAnniversaries.Click += toolStripButtonAnniversaries_Click;
            // 
            // toolStripButtonHelp
            // 
            toolStripButtonHelp.Name = "toolStripButtonHelp";
            toolStripButtonHelp.Text = "Hilfe";
            toolStripButtonHelp.ToolTipText = "Hilfe (F1)";
            toolStripButtonHelp.Click += toolStripButtonHelp_Click;
            // 
            // toolStripButtonInfo
            // 
            toolStripButtonInfo.Name = "toolStripButtonInfo";
            toolStripButtonInfo.Text = "Info";
            toolStripButtonInfo.Click += toolStripButtonInfo_Click;
            // 
            // toolStripDropDownButtonDeveloper
            // 
            toolStripDropDownButtonDeveloper.DropDownItems.AddRange(new ToolStripItem[] {
                debugLevelToolStripMenuItem, new ToolStripSeparator(), testDataToolStripMenuItem,
                recurrenceTestTasksToolStripMenuItem, tasksWithContentToolStripMenuItem, multipleAlertsToolStripMenuItem,
                bulkTasksToolStripMenuItem });
            toolStripDropDownButtonDeveloper.Name = "toolStripDropDownButtonDeveloper";
            toolStripDropDownButtonDeveloper.Text = "Entwickler";
            // 
            // debugLevelToolStripMenuItem
            // 
            debugLevelToolStripMenuItem.Name = "debugLevelToolStripMenuItem";
            debugLevelToolStripMenuItem.Text = "Debug-Level...";
            debugLevelToolStripMenuItem.Click += debugLevelToolStripMenuItem_Click;
            // 
            // testDataToolStripMenuItem
            // 
            testDataToolStripMenuItem.Name = "testDataToolStripMenuItem";
            testDataToolStripMenuItem.Text = "Beispieldaten erzeugen (ersetzt alle Aufgaben)";
            testDataToolStripMenuItem.Click += testDataToolStripMenuItem_Click;
            // 
            // recurrenceTestTasksToolStripMenuItem
            // 
            recurrenceTestTasksToolStripMenuItem.Name = "recurrenceTestTasksToolStripMenuItem";
            recurrenceTestTasksToolStripMenuItem.Text = "Testaufgaben mit Wiederholung erzeugen";
            recurrenceTestTasksToolStripMenuItem.Click += recurrenceTestTasksToolStripMenuItem_Click;
            // 
            // tasksWithContentToolStripMenuItem
            // 
            tasksWithContentToolStripMenuItem.Name = "tasksWithContentToolStripMenuItem";
            tasksWithContentToolStripMenuItem.Text = "Testaufgaben mit Schritten und Links erzeugen";
            tasksWithContentToolStripMenuItem.Click += tasksWithContentToolStripMenuItem_Click;
            // 
            // multipleAlertsToolStripMenuItem
            // 
            multipleAlertsToolStripMenuItem.Name = "multipleAlertsToolStripMenuItem";
            multipleAlertsToolStripMenuItem.Text = "Mehrere Erinnerungen erzeugen";
            multipleAlertsToolStripMenuItem.Click += multipleAlertsToolStripMenuItem_Click;
            // 
            // bulkTasksToolStripMenuItem
            // 
            bulkTasksToolStripMenuItem.Name = "bulkTasksToolStripMenuItem";
            bulkTasksToolStripMenuItem.Text = "100 Testaufgaben erzeugen";
            bulkTasksToolStripMenuItem.Click += bulkTasksToolStripMenuItem_Click;
            // 
            // panelFilter
            // 
            panelFilter.Controls.AddRange(new Control[] {
                labelPeriod, comboBoxPeriod, numericUpDownDays, labelDays, labelCategory, comboBoxCategory, labelSearch,
                textBoxSearch, checkBoxSearchDetails, checkBoxShowDone, checkBoxHideAlarm, checkBoxWithoutDueDate,
                checkBoxAlwaysActive });
            panelFilter.Dock = DockStyle.Top;
            panelFilter.Name = "panelFilter";
            panelFilter.Size = new Size(960, 58);
            // 
            // labelPeriod
            // 
            labelPeriod.AutoSize = true;
            labelPeriod.Location = new Point(8, 9);
            labelPeriod.Name = "labelPeriod";
            labelPeriod.Text = "Zeitraum:";
            // 
            // comboBoxPeriod
            // 
            comboBoxPeriod.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxPeriod.Items.AddRange(new object[] { "Alle", "Heute", "Diese Woche", "Dieser Monat", "Nächste" });
            comboBoxPeriod.Location = new Point(72, 6);
            comboBoxPeriod.Name = "comboBoxPeriod";
            comboBoxPeriod.Size = new Size(110, 21);
            comboBoxPeriod.SelectedIndexChanged += filter_Changed;
            // 
            // numericUpDownDays
            // 
            numericUpDownDays.Location = new Point(188, 6);
            numericUpDownDays.Maximum = 9999;
            numericUpDownDays.Name = "numericUpDownDays";
            numericUpDownDays.Size = new Size(52, 20);
            numericUpDownDays.ValueChanged += filter_Changed;
            // 
            // labelDays
            // 
            labelDays.AutoSize = true;
            labelDays.Location = new Point(244, 9);
            labelDays.Name = "labelDays";
            labelDays.Text = "Tage";
            // 
            // labelCategory
            // 
            labelCategory.AutoSize = true;
            labelCategory.Location = new Point(296, 9);
            labelCategory.Name = "labelCategory";
            labelCategory.Text = "Kategorie:";
            // 
            // comboBoxCategory
            // 
            comboBoxCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxCategory.Location = new Point(366, 6);
            comboBoxCategory.Name = "comboBoxCategory";
            comboBoxCategory.Size = new Size(130, 21);
            comboBoxCategory.SelectedIndexChanged += categoryOrSearch_Changed;
            // 
            // labelSearch
            // 
            labelSearch.AutoSize = true;
            labelSearch.Location = new Point(510, 9);
            labelSearch.Name = "labelSearch";
            labelSearch.Text = "Suchen:";
            // 
            // textBoxSearch
            // 
            textBoxSearch.Location = new Point(566, 6);
            textBoxSearch.Name = "textBoxSearch";
            textBoxSearch.Size = new Size(150, 20);
            textBoxSearch.TextChanged += categoryOrSearch_Changed;
            // 
            // checkBoxSearchDetails
            // 
            checkBoxSearchDetails.AutoSize = true;
            checkBoxSearchDetails.Location = new Point(724, 7);
            checkBoxSearchDetails.Name = "checkBoxSearchDetails";
            checkBoxSearchDetails.Text = "auch in Bemerkungen suchen";
            checkBoxSearchDetails.CheckedChanged += filter_Changed;
            // 
            // checkBoxShowDone
            // 
            checkBoxShowDone.AutoSize = true;
            checkBoxShowDone.Location = new Point(8, 33);
            checkBoxShowDone.Name = "checkBoxShowDone";
            checkBoxShowDone.Text = "erledigte anzeigen";
            checkBoxShowDone.CheckedChanged += filter_Changed;
            // 
            // checkBoxHideAlarm
            // 
            checkBoxHideAlarm.AutoSize = true;
            checkBoxHideAlarm.Location = new Point(160, 33);
            checkBoxHideAlarm.Name = "checkBoxHideAlarm";
            checkBoxHideAlarm.Text = "Aufgaben mit Erinnerung ausblenden";
            checkBoxHideAlarm.CheckedChanged += filter_Changed;
            // 
            // checkBoxWithoutDueDate
            // 
            checkBoxWithoutDueDate.AutoSize = true;
            checkBoxWithoutDueDate.Location = new Point(400, 33);
            checkBoxWithoutDueDate.Name = "checkBoxWithoutDueDate";
            checkBoxWithoutDueDate.Text = "Aufgaben ohne Fälligkeit anzeigen";
            checkBoxWithoutDueDate.CheckedChanged += filter_Changed;
            // 
            // checkBoxAlwaysActive
            // 
            checkBoxAlwaysActive.AutoSize = true;
            checkBoxAlwaysActive.Location = new Point(630, 33);
            checkBoxAlwaysActive.Name = "checkBoxAlwaysActive";
            checkBoxAlwaysActive.Text = "immer aktive Aufgaben anzeigen";
            checkBoxAlwaysActive.CheckedChanged += filter_Changed;
            // 
            // dataGridViewTasks
            // 
            dataGridViewTasks.AllowUserToAddRows = false;
            dataGridViewTasks.AllowUserToDeleteRows = false;
            dataGridViewTasks.AllowUserToResizeRows = false;
            dataGridViewTasks.BackgroundColor = SystemColors.Window;
            dataGridViewTasks.BorderStyle = BorderStyle.None;
            dataGridViewTasks.Columns.AddRange(columnId, columnDone, columnPrio, columnAlarm, columnTitle,
                columnCategory, columnBegin, columnDue);
            dataGridViewTasks.Dock = DockStyle.Fill;
            dataGridViewTasks.Name = "dataGridViewTasks";
            dataGridViewTasks.ReadOnly = true;
            dataGridViewTasks.RowHeadersVisible = false;
            dataGridViewTasks.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewTasks.CellContentClick += dataGridViewTasks_CellContentClick;
            dataGridViewTasks.CellDoubleClick += dataGridViewTasks_CellDoubleClick;
            dataGridViewTasks.CellFormatting += dataGridViewTasks_CellFormatting;
            dataGridViewTasks.CellPainting += dataGridViewTasks_CellPainting;
            dataGridViewTasks.ColumnHeaderMouseClick += dataGridViewTasks_ColumnHeaderMouseClick;
            // 
            // columnId
            // 
            columnId.HeaderText = "ID";
            columnId.Name = "columnId";
            columnId.Visible = false;
            // 
            // columnDone
            // 
            columnDone.HeaderText = "Erledigt";
            columnDone.Name = "columnDone";
            columnDone.Width = 55;
            // 
            // columnPrio
            // 
            columnPrio.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnPrio.HeaderText = "Prio";
            columnPrio.Name = "columnPrio";
            columnPrio.Width = 40;
            // 
            // columnAlarm
            // 
            columnAlarm.HeaderText = "";
            columnAlarm.Name = "columnAlarm";
            columnAlarm.Width = 24;
            // 
            // columnTitle
            // 
            columnTitle.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            columnTitle.HeaderText = "Aufgabe";
            columnTitle.Name = "columnTitle";
            // 
            // columnCategory
            // 
            columnCategory.HeaderText = "Kategorie";
            columnCategory.Name = "columnCategory";
            columnCategory.Width = 110;
            // 
            // columnBegin
            // 
            columnBegin.HeaderText = "Beginn";
            columnBegin.Name = "columnBegin";
            columnBegin.Width = 130;
            // 
            // columnDue
            // 
            columnDue.HeaderText = "Fällig";
            columnDue.Name = "columnDue";
            columnDue.Width = 130;
            foreach (DataGridViewColumn column in dataGridViewTasks.Columns)
            {
                // TasksSorter orders the rows; the grid itself does not sort.
                column.SortMode = DataGridViewColumnSortMode.Programmatic;
            }
            // TasksSorter has no order by ID or alarm.
            columnId.SortMode = DataGridViewColumnSortMode.NotSortable;
            columnAlarm.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // MainView
            // 
            ClientSize = new Size(960, 460);
            Controls.Add(dataGridViewTasks);
            Controls.Add(panelFilter);
            Controls.Add(toolStripMain);
            KeyPreview = true;
            Name = "MainView";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Aufgaben";
            FormClosing += MainView_FormClosing;
            KeyDown += MainView_KeyDown;
            Resize += MainView_Resize;
            Shown += MainView_Shown;
            toolStripMain.ResumeLayout(false);
            toolStripMain.PerformLayout();
            panelFilter.ResumeLayout(false);
            panelFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDownDays).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataGridViewTasks).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
