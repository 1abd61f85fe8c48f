/*
 * Lists the due tasks and applies the actions of the single reminder window to the selected ones,
 * through AufgabenErinnerungView and TasksController. The form works on its own copy of the task
 * list. After each action it saves, drops the tasks that are no longer due, rebuilds the list and
 * raises RefreshTaskList, and it closes once the copy is empty. The alarm starts on Shown, and its
 * player is disposed on FormClosed. Pause acts on all reminders and closes at once, without that
 * pruning.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aufgaben.Data;
using Aufgaben.Tools;

namespace Aufgaben.Dialogs
{
    /// <summary>
    /// The reminder window for several due tasks: the actions of the single reminder window for
    /// the selected tasks. It closes when no listed task is due any more.
    /// </summary>
    public class MultipleAufgabenErinnerungView : Form
    {
        /// <summary>
        /// Raised after each action, once the tasks are saved.
        /// </summary>
        public event EventHandler RefreshTaskList;

        /// <summary>
        /// A copy of the constructor argument, so removing tasks in afterAction leaves the caller's
        /// list unchanged.
        /// </summary>
        private readonly List<Task> tasks;
        /// <summary>
        /// Stays null until Shown runs; the null check on close covers a form that closes before
        /// that.
        /// </summary>
        private MP3Player mp3Player;

        private Label labelInfo;
        private ListView listViewTasks;
        private ColumnHeader columnHeaderTitle;
        private ColumnHeader columnHeaderDue;
        private Button buttonErledigt;
        private Button buttonBearbeiten;
        private Button buttonErinnerungAus;
        private Button buttonAlleAuswaehlen;
        private NumericUpDown numericUpDownSnooze;
        private Label labelMinuten;
        private Button buttonSnooze;
        private ComboBox comboBoxPause;
        private Button buttonPause;

        public MultipleAufgabenErinnerungView(List<Task> tasks)
        {
            InitializeComponent();
            StartPosition = Settings.Instance.AlertPosition == AlertPosition.Center ? FormStartPosition.CenterScreen : FormStartPosition.Manual;
            this.tasks = new List<Task>(tasks);
            // The lower bound keeps the value at or above Minimum (1); a stored setting of 0 would
            // otherwise make NumericUpDown throw.
            numericUpDownSnooze.Value = Math.Max(1, Settings.Instance.DefaultAlarmSleep);
            comboBoxPause.DataSource = Zeitraeume.ErinnerungDeaktivieren;
            fillList();
        }

        /// <summary>
        /// Lists the tasks and selects the first one.
        /// </summary>
        private void fillList()
        {
            listViewTasks.BeginUpdate();
            listViewTasks.Items.Clear();
            foreach (var task in tasks)
            {
                listViewTasks.Items.Add(new ListViewItem(new[] { task.Title, task.DueDateForDisplay }) { Tag = task });
            }
            listViewTasks.EndUpdate();
            // Selecting the first task lets the buttons act without a click in the list; an empty
            // list leaves nothing selected.
            if (listViewTasks.Items.Count > 0) listViewTasks.Items[0].Selected = true;
        }

        private List<Task> selectedTasks()
        {
            return listViewTasks.SelectedItems.Cast<ListViewItem>().Select(item => (Task)item.Tag).ToList();
        }

        /// <summary>
        /// Applies the action to the selected tasks, then finishes it with afterAction.
        /// </summary>
        private void forSelectedTasks(Action<Task> action)
        {
            var selected = selectedTasks();
            // With nothing selected, nothing is saved or refreshed.
            if (selected.Count == 0) return;

            selected.ForEach(action);
            afterAction();
        }

        /// <summary>
        /// Saves, keeps only the tasks that are still due, raises RefreshTaskList and closes when
        /// none is left.
        /// </summary>
        private void afterAction()
        {
            TasksController.SaveTasks();
            // A task stays only while AlertDateExceeded is true, so a finished, turned-off or
            // snoozed task drops out here.
            tasks.RemoveAll(t => !t.AlertDateExceeded);
            fillList();
            RefreshTaskList?.Invoke(this, EventArgs.Empty);
            // Closing comes after RefreshTaskList, so listeners update from the saved state first.
            if (tasks.Count == 0) Close();
        }

        private void MultipleAufgabenErinnerungView_Load(object sender, EventArgs e)
        {
            // Centred through StartPosition (set in the constructor); the corners are set here.
            DialogTools.SetPosition(this);
        }

        private void MultipleAufgabenErinnerungView_Shown(object sender, EventArgs e)
        {
            // The titles are joined for the alarm, e.g. tasks "A" and "B" give "A, B".
            mp3Player = AufgabenErinnerungView.StartAlarmOutput(string.Join(", ", tasks.Select(t => t.Title)));
        }

        private void MultipleAufgabenErinnerungView_FormClosed(object sender, FormClosedEventArgs e)
        {
            mp3Player?.Dispose();
        }

        private void buttonErledigt_Click(object sender, EventArgs e)
        {
            forSelectedTasks(task => TasksController.FinishTask(task, false));
        }

        private void buttonBearbeiten_Click(object sender, EventArgs e)
        {
            // Only the first selected task is opened.
            var task = selectedTasks().FirstOrDefault();
            if (task == null) return;

            var edited = AufgabenErinnerungView.Edit(task, this);
            // A null result means the edit was cancelled: nothing is saved and the list stays as
            // it is.
            if (edited == null) return;
            // Edit may return a different object, so the entry is replaced by reference;
            // afterAction then checks the edited task.
            tasks[tasks.FindIndex(t => ReferenceEquals(t, task))] = edited;
            afterAction();
        }

        private void buttonErinnerungAus_Click(object sender, EventArgs e)
        {
            forSelectedTasks(AufgabenErinnerungView.TurnOff);
        }

        private void buttonSnooze_Click(object sender, EventArgs e)
        {
            forSelectedTasks(task => AufgabenErinnerungView.Snooze(task, (int)numericUpDownSnooze.Value));
        }

        private void buttonAlleAuswaehlen_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listViewTasks.Items)
            {
                item.Selected = true;
            }
            listViewTasks.Focus();
        }

        private void buttonPause_Click(object sender, EventArgs e)
        {
            // The selected item is a Zeitraum because the DataSource is
            // Zeitraeume.ErinnerungDeaktivieren. This path skips afterAction, so the task list is
            // neither pruned nor rebuilt before the form closes.
            AufgabenErinnerungView.PauseAll((Zeitraum)comboBoxPause.SelectedItem);
            RefreshTaskList?.Invoke(this, EventArgs.Empty);
            Close();
        }

        private void InitializeComponent()
        {
            labelInfo = new Label();
            listViewTasks = new ListView();
            columnHeaderTitle = new ColumnHeader();
            columnHeaderDue = new ColumnHeader();
            buttonErledigt = new Button();
            buttonBearbeiten = new Button();
            buttonErinnerungAus = new Button();
            buttonAlleAuswaehlen = new Button();
            numericUpDownSnooze = new NumericUpDown();
            labelMinuten = new Label();
            buttonSnooze = new Button();
            comboBoxPause = new ComboBox();
            buttonPause = new Button();
            ((System.ComponentModel.ISupportInitialize)numericUpDownSnooze).BeginInit();
            SuspendLayout();
            //
            // labelInfo
            //
            labelInfo.Location = new Point(12, 9);
            labelInfo.Name = "labelInfo";
            labelInfo.Size = new Size(436, 18);
            labelInfo.Text = "Diese Aufgaben sind fällig:";
            //
            // listViewTasks
            //
            listViewTasks.Columns.AddRange(new[] { columnHeaderTitle, columnHeaderDue });
            listViewTasks.FullRowSelect = true;
            listViewTasks.HideSelection = false;
            listViewTasks.Location = new Point(12, 30);
            listViewTasks.Name = "listViewTasks";
            listViewTasks.Size = new Size(436, 160);
            listViewTasks.View = View.Details;
            columnHeaderTitle.Text = "Aufgabe";
            columnHeaderTitle.Width = 280;
            columnHeaderDue.Text = "Fällig";
            columnHeaderDue.Width = 130;
            //
            // buttonErledigt
            //
            buttonErledigt.Location = new Point(12, 198);
            buttonErledigt.Name = "buttonErledigt";
            buttonErledigt.Size = new Size(103, 25);
            buttonErledigt.Text = "Erledigt";
            buttonErledigt.Click += buttonErledigt_Click;
            //
            // buttonBearbeiten
            //
            buttonBearbeiten.Location = new Point(123, 198);
            buttonBearbeiten.Name = "buttonBearbeiten";
            buttonBearbeiten.Size = new Size(103, 25);
            buttonBearbeiten.Text = "Bearbeiten...";
            buttonBearbeiten.Click += buttonBearbeiten_Click;
            //
            // buttonErinnerungAus
            //
            buttonErinnerungAus.Location = new Point(234, 198);
            buttonErinnerungAus.Name = "buttonErinnerungAus";
            buttonErinnerungAus.Size = new Size(103, 25);
            buttonErinnerungAus.Text = "Erinnerung aus";
            buttonErinnerungAus.Click += buttonErinnerungAus_Click;
            //
            // buttonAlleAuswaehlen
            //
            buttonAlleAuswaehlen.Location = new Point(345, 198);
            buttonAlleAuswaehlen.Name = "buttonAlleAuswaehlen";
            buttonAlleAuswaehlen.Size = new Size(103, 25);
            buttonAlleAuswaehlen.Text = "Alle auswählen";
            buttonAlleAuswaehlen.Click += buttonAlleAuswaehlen_Click;
            //
            // numericUpDownSnooze
            //
            numericUpDownSnooze.Location = new Point(12, 234);
            numericUpDownSnooze.Maximum = 9999;
            numericUpDownSnooze.Minimum = 1;
            numericUpDownSnooze.Name = "numericUpDownSnooze";
            numericUpDownSnooze.Size = new Size(60, 20);
            //
            // labelMinuten
            //
            labelMinuten.Location = new Point(78, 237);
            labelMinuten.Name = "labelMinuten";
            labelMinuten.Size = new Size(60, 18);
            labelMinuten.Text = "Minuten";
            //
            // buttonSnooze
            //
            buttonSnooze.Location = new Point(145, 231);
            buttonSnooze.Name = "buttonSnooze";
            buttonSnooze.Size = new Size(303, 25);
            buttonSnooze.Text = "Später erinnern";
            buttonSnooze.Click += buttonSnooze_Click;
            //
            // comboBoxPause
            //
            comboBoxPause.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxPause.Location = new Point(12, 266);
            comboBoxPause.Name = "comboBoxPause";
            comboBoxPause.Size = new Size(126, 21);
            //
            // buttonPause
            //
            buttonPause.Location = new Point(145, 264);
            buttonPause.Name = "buttonPause";
            buttonPause.Size = new Size(303, 25);
            buttonPause.Text = "Alle Erinnerungen pausieren";
            buttonPause.Click += buttonPause_Click;
            //
            // MultipleAufgabenErinnerungView
            //
            ClientSize = new Size(460, 300);
            ControlBox = false;
            Controls.Add(labelInfo);
            Controls.Add(listViewTasks);
            Controls.Add(buttonErledigt);
            Controls.Add(buttonBearbeiten);
            Controls.Add(buttonErinnerungAus);
            Controls.Add(buttonAlleAuswaehlen);
            Controls.Add(numericUpDownSnooze);
            Controls.Add(labelMinuten);
            Controls.Add(buttonSnooze);
            Controls.Add(comboBoxPause);
            Controls.Add(buttonPause);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "MultipleAufgabenErinnerungView";
            Text = "Erinnerungen";
            TopMost = true;
            Load += MultipleAufgabenErinnerungView_Load;
            Shown += MultipleAufgabenErinnerungView_Shown;
            FormClosed += MultipleAufgabenErinnerungView_FormClosed;
            ((System.ComponentModel.ISupportInitialize)numericUpDownSnooze).EndInit();
            ResumeLayout(false);
        }
    }
}
