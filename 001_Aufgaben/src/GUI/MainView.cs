using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aufgaben.Data;
using Aufgaben.Dialogs;
using Aufgaben.Tools;
using Task = Aufgaben.Data.Task;

namespace Aufgaben.GUI
{
    /// <summary>
    /// The task list: shows the tasks that pass the filter stored in Settings, in the stored sort
    /// order. Closing it by the user only hides it.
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

        private readonly Pen gridLinePen = new Pen(Color.Gainsboro);
        private FormWindowState lastWindowState = FormWindowState.Normal;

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
            Instance = this;
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            dataGridViewTasks.DoubleBuffered(true);
            restoreWindowPlacement();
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

            Settings.Instance.CategoriesChanged += refreshTaskList;
            DialogsController.RefreshTaskList += refreshTaskList;
            RefreshTaskView(false);
        }

        /// <summary>
        /// Filters and sorts the tasks anew and rebuilds the rows; the result is also
        /// TasksController.FilteredTasks. The only caller passes false: the rows are rebuilt and no
        /// selection is carried over.
        /// </summary>
        public void RefreshTaskView(bool keepSelection)
        {
            var filter = new TasksFilter
            {
                FilterType = Settings.Instance.SelectedFilterOption,
                DaysToShow = Settings.Instance.ViewDaysValue,
                ShowDoneTasks = Settings.Instance.ShowCheckedTasks,
                SearchBemerkungen = Settings.Instance.SearchDetails,
                HideTasksWithAlarm = Settings.Instance.HideTasksWithAlarm,
                ShowTasksWithoutDueDate = Settings.Instance.ShowTasksWithoutDueDate,
                ShowAlwaysActiveTasks = Settings.Instance.ShowAlwaysActiveTasks
            };
            TasksController.FilteredTasks = filter.ApplyFilter();

            dataGridViewTasks.Rows.Clear();
            dataGridViewTasks.Rows.AddRange(TasksController.FilteredTasks.Select(createRow).ToArray());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Settings.Instance.CategoriesChanged -= refreshTaskList;
                DialogsController.RefreshTaskList -= refreshTaskList;
                gridLinePen.Dispose();
            }
            base.Dispose(disposing);
        }

        private static DataGridViewRow createRow(Task task)
        {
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

        private void refreshTaskList(object sender, EventArgs e)
        {
            RefreshTaskView(false);
        }

        private void dataGridViewTasks_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            AufgabenDataGridTools.SetCellFormatting(dataGridViewTasks.Rows[e.RowIndex].Tag as Task, e.CellStyle);
            if ((e.ColumnIndex == (int)TaskColumn.ColumnBegin || e.ColumnIndex == (int)TaskColumn.ColumnDue) &&
                e.Value is DateTime date)
            {
                e.Value = date.RelativeDateTextEx(Settings.Instance.DateDisplayKind);
                e.FormattingApplied = true;
            }
        }

        private void dataGridViewTasks_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            if (e.ColumnIndex == (int)TaskColumn.ColumnPrio && e.Value != null)
            {
                AufgabenDataGridTools.SetPrioColor(e);
            }
            e.Paint(e.ClipBounds, e.PaintParts & ~DataGridViewPaintParts.Border);
            AufgabenDataGridTools.drawGridLines(e, gridLinePen);
            e.Handled = true;
        }

        private void dataGridViewTasks_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Settings.Instance.ColumnData.ColumnWidths =
                dataGridViewTasks.Columns.Cast<DataGridViewColumn>().Select(c => c.Width).ToList();
        }

        private void MainView_FormClosing(object sender, FormClosingEventArgs e)
        {
            storeWindowPlacement();
            Settings.Save();
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // The list lives as long as the program; the tray shows it again.
                e.Cancel = true;
                Hide();
                MainViewClosedByUser?.Invoke(this, EventArgs.Empty);
            }
        }

        private void MainView_Resize(object sender, EventArgs e)
        {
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
            if (settings.TaskListSize.IsEmpty)
            {
                return;
            }

            StartPosition = FormStartPosition.Manual;
            if (settings.TaskListWindowState == FormWindowState.Maximized)
            {
                // The normal bounds first, so that un-maximizing returns to them.
                Bounds = settings.TaskListRestoreBounds;
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                Bounds = new Rectangle(settings.TaskListBounds.Location, settings.TaskListSize);
            }
        }

        private void storeWindowPlacement()
        {
            Settings settings = Settings.Instance;
            settings.TaskListWindowState = WindowState != FormWindowState.Minimized ? WindowState
                : MinimizedFormWasMaximized ? FormWindowState.Maximized : FormWindowState.Normal;
            settings.TaskListBounds = Bounds;
            settings.TaskListSize = Size;
            settings.TaskListRestoreBounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
        }

        private void InitializeComponent()
        {
            dataGridViewTasks = new DataGridViewPlus();
            columnId = new DataGridViewTextBoxColumn();
            columnDone = new DataGridViewCheckBoxColumn();
            columnPrio = new DataGridViewTextBoxColumn();
            columnAlarm = new DataGridViewImageColumn();
            columnTitle = new DataGridViewTextBoxColumn();
            columnCategory = new DataGridViewTextBoxColumn();
            columnBegin = new DataGridViewTextBoxColumn();
            columnDue = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)dataGridViewTasks).BeginInit();
            SuspendLayout();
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
            dataGridViewTasks.CellFormatting += dataGridViewTasks_CellFormatting;
            dataGridViewTasks.CellPainting += dataGridViewTasks_CellPainting;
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
            // 
            // MainView
            // 
            ClientSize = new Size(760, 420);
            Controls.Add(dataGridViewTasks);
            Name = "MainView";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Aufgaben";
            FormClosing += MainView_FormClosing;
            Resize += MainView_Resize;
            ((System.ComponentModel.ISupportInitialize)dataGridViewTasks).EndInit();
            ResumeLayout(false);
        }
    }
}
