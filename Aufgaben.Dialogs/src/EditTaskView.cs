using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aufgaben.Data;
using Aufgaben.Tools;

namespace Aufgaben.Dialogs
{
    /// <summary>
    /// Dialog for one task: title, details, category, priority, begin and due date, alert,
    /// recurrence, links and steps. It works on a copy, which Task holds; after OK the copy carries
    /// the values of the controls, after Cancel the caller ignores it.
    /// </summary>
    public class EditTaskView : Form
    {
        #region class variables

        /// <summary>
        /// Days between the begin date and the due date for the due-relative DefaultBeginDate
        /// values, in the order of the enum (OnDueDate .. OneWeekBefore).
        /// </summary>
        private static readonly int[] defaultBeginDaysBeforeDue = { 0, 1, 2, 3, 7 };

        /// <summary>
        /// The due date shown before the last change of the due date picker; SynchronizeDates moves
        /// the begin date by the difference.
        /// </summary>
        private DateTime lastDueDate;

        #endregion

        #region constructor

        /// <summary>
        /// Fills the controls from a copy of the task, or from a new task with the defaults of the
        /// settings when task is null.
        /// </summary>
        /// <param name="task">the task to edit; null for a new task</param>
        /// <param name="editTask">true when an existing task is edited, false for a new one; it
        /// chooses the window caption</param>
        public EditTaskView(Task task, bool editTask)
        {
            InitializeComponent();

            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            Text = editTask ? "Aufgabe bearbeiten" : "Neue Aufgabe";
            Task = task == null ? CreateNewTask() : task.Copy();
            loadTask();
        }

        #endregion

        #region setter and getter

        public Task Task { get; private set; }

        #endregion

        #region worker methods

        /// <summary>
        /// A new task with the defaults of the settings: begin and due date with their times, "delete
        /// when finished" and "finish on link click". Its TaskID is given when it is added.
        /// </summary>
        internal static Task CreateNewTask()
        {
            var dueDate = getDefaultDueDate(Settings.Instance.DefaultDue);
            return new Task
            {
                DueDate = dueDate.Add(Settings.Instance.DefaultDueTime),
                BeginDate = getDefaultBeginDate(Settings.Instance.DefaultBegin, dueDate).Add(Settings.Instance.DefaultBeginTime),
                DeleteFinishedTasks = Settings.Instance.DefaultDeleteFinishedTasks,
                FinishTaskOnLinkClick = Settings.Instance.FinishTaskOnLinkClick
            };
        }

        /// <summary>
        /// The due-relative values count back from the due date; a task without due date
        /// ("irgendwann") gets no begin date from them either. "Benutzerdefiniert" is today with the
        /// begin time of the settings.
        /// </summary>
        private static DateTime getDefaultBeginDate(DefaultBeginDate defaultBeginDate, DateTime dueDate)
        {
            if (defaultBeginDate == DefaultBeginDate.Today || defaultBeginDate == DefaultBeginDate.Custom)
            {
                return DateTime.Today;
            }

            if (dueDate == DateTime.MaxValue.Date)
            {
                return dueDate;
            }

            return dueDate.AddDays(-defaultBeginDaysBeforeDue[(int)defaultBeginDate]);
        }

        /// <summary>
        /// Counted from today; "Irgendwann" is DateTime.MaxValue's date, and "Benutzerdefiniert" is
        /// today with the due time of the settings.
        /// </summary>
        private static DateTime getDefaultDueDate(DefaultDueDate defaultDueDate)
        {
            var today = DateTime.Today;
            switch (defaultDueDate)
            {
                case DefaultDueDate.Tomorrow:
                    return today.AddDays(1);
                case DefaultDueDate.DayAfterTomorrow:
                    return today.AddDays(2);
                case DefaultDueDate.WithinOneWeek:
                    return today.AddDays(7);
                case DefaultDueDate.EndOfWorkingWeek:
                    return DateUtils.GetEndOfWorkingWeek(today);
                case DefaultDueDate.EndOfWeek:
                    return today.GetEndOfWeek();
                case DefaultDueDate.WithinTwoWeeks:
                    return today.AddDays(14);
                case DefaultDueDate.WithinOneMonth:
                    return today.AddMonths(1);
                case DefaultDueDate.EndOfMonth:
                    return today.GetEndOfMonth();
                case DefaultDueDate.Sometime:
                    return DateTime.MaxValue.Date;
                default:
                    return today;
            }
        }

        /// <summary>
        /// The alert the dialog offers when the task has none: "Am Fälligkeitstag" (0) takes the due
        /// date and time, "Wie Beginndatum" (1) the begin date and time, "Benutzerdefiniert" (2)
        /// today with the alert time of the settings; a date "irgendwann" also gives the latter.
        /// </summary>
        private DateTime getDefaultAlertTime()
        {
            var alertTime = Settings.Instance.DefaultAlarmDate == 0 ? Task.DueDate
                : Settings.Instance.DefaultAlarmDate == 1 ? Task.BeginDate
                : DateTime.MaxValue;
            return alertTime.Date == DateTime.MaxValue.Date ? DateTime.Today.Add(Settings.Instance.DefaultAlertTime) : alertTime;
        }

        private static DateTime getDate(DateTimePicker datePicker, ExtendedTimePicker timePicker, CheckBox sometime)
        {
            return (sometime.Checked ? DateTime.MaxValue.Date : datePicker.Value.Date).Add(timePicker.Value);
        }

        private static void setDate(DateTime date, DateTimePicker datePicker, ExtendedTimePicker timePicker, CheckBox sometime)
        {
            sometime.Checked = date.Date == DateTime.MaxValue.Date;
            if (!sometime.Checked)
            {
                datePicker.Value = date.Date;
            }
            timePicker.Value = date.TimeOfDay;
        }

        private void loadTask()
        {
            textBoxTitle.Text = Task.Title;
            textBoxDetails.Text = Task.Details;
            comboBoxCategory.Items.AddRange(Settings.Instance.Kategorien.ToArray());
            comboBoxCategory.Text = Task.Cathegory;
            comboBoxPrio.SelectedIndex = Task.Prio;
            setDate(Task.BeginDate, dateTimePickerBegin, extendedTimePickerBegin, checkBoxBeginSometime);
            setDate(Task.DueDate, dateTimePickerDue, extendedTimePickerDue, checkBoxDueSometime);
            lastDueDate = dateTimePickerDue.Value.Date;
            checkBoxSyncronizeDates.Checked = Task.SyncronizeDates;
            checkBoxAlert.Checked = Task.HasEnabledAlertOrSnoozedAlert;
            var alertTime = Task.HasAlert ? Task.AlertDate : getDefaultAlertTime();
            dateTimePickerAlert.Value = alertTime.Date;
            extendedTimePickerAlert.Value = alertTime.TimeOfDay;
            checkBoxDeleteFinishedTasks.Checked = Task.DeleteFinishedTasks;
            checkBoxFinishOnLinkClick.Checked = Task.FinishTaskOnLinkClick;

            // Only the kinds the two detail views edit are shown; any other recurrence (e.g. weekly)
            // leaves all three radio buttons unchecked and is kept unless another one is chosen.
            var recurrenceType = Task.RecurrenceData?.RecurrenceType;
            if (recurrenceType == null)
            {
                radioButtonNoRecurrence.Checked = true;
            }
            else if (recurrenceType == Recurrence.RecurrenceTypes.RecurrenceDaily || recurrenceType == Recurrence.RecurrenceTypes.RecurrenceWorkDay)
            {
                recurrenceDailyDetailsView.RecurrenceData = Task.RecurrenceData;
                radioButtonDaily.Checked = true;
            }
            else if (recurrenceType == Recurrence.RecurrenceTypes.RecurrenceMonthly1 || recurrenceType == Recurrence.RecurrenceTypes.RecurrenceMonthly2)
            {
                recurrenceMonthlyView.RecurrenceData = Task.RecurrenceData;
                radioButtonMonthly.Checked = true;
            }

            foreach (var link in Task.Links)
            {
                addLinkItem(link);
            }
            foreach (var taskStep in Task.TaskSteps)
            {
                checkedListBoxSteps.Items.Add(taskStep.Title, taskStep.IsDone);
            }
            updateControls();
        }

        /// <summary>
        /// Writes the controls into Task. A recurrence moves due and begin date to the next date of
        /// its rule, as the monthly view's hint tells the user.
        /// </summary>
        private void saveTask()
        {
            Task.Title = textBoxTitle.Text.Trim();
            Task.Details = textBoxDetails.Text;
            Task.Cathegory = comboBoxCategory.Text.Trim();
            if (Task.Cathegory != string.Empty)
            {
                Settings.Instance.AddCategory(Task.Cathegory);
            }
            Task.Prio = comboBoxPrio.SelectedIndex;
            Task.BeginDate = getDate(dateTimePickerBegin, extendedTimePickerBegin, checkBoxBeginSometime);
            Task.DueDate = getDate(dateTimePickerDue, extendedTimePickerDue, checkBoxDueSometime);
            Task.SyncronizeDates = checkBoxSyncronizeDates.Checked;
            Task.DeleteFinishedTasks = checkBoxDeleteFinishedTasks.Checked;
            Task.FinishTaskOnLinkClick = checkBoxFinishOnLinkClick.Checked;

            if (checkBoxAlert.Checked)
            {
                var alertTime = dateTimePickerAlert.Value.Date.Add(extendedTimePickerAlert.Value);
                // An unchanged alert keeps its snooze state.
                if (!Task.HasAlert || Task.AlertDate != alertTime)
                {
                    Task.CreateNewAlert();
                    Task.Alert.AlertTime = alertTime;
                }
                Task.AlertEnabled = true;
            }
            else if (Task.HasAlert)
            {
                // Turned off rather than removed, so that its time is shown again when it is switched on.
                Task.AlertEnabled = false;
                Task.Alert.AlertIsSnoozed = false;
            }

            if (radioButtonNoRecurrence.Checked)
            {
                Task.RecurrenceData = null;
            }
            else if (radioButtonDaily.Checked)
            {
                Task.RecurrenceData = recurrenceDailyDetailsView.RecurrenceData.Copy();
            }
            else if (radioButtonMonthly.Checked)
            {
                Task.RecurrenceData = recurrenceMonthlyView.RecurrenceData.Copy();
            }

            if (Task.RecurrenceData != null && !Task.DueDateIsMaxDate())
            {
                var days = (Task.RecurrenceData.GetNextDueDate(Task.DueDate, Task.RecurrenceData).Date - Task.DueDate.Date).Days;
                Task.DueDate = Task.DueDate.AddDays(days);
                if (!Task.BeginDateIsMaxDate())
                {
                    Task.BeginDate = Task.BeginDate.AddDays(days);
                }
            }
        }

        private void addLinkItem(Link link)
        {
            listViewLinks.Items.Add(new ListViewItem(new[] { link.Title, link.URI }) { Tag = link });
        }

        private void updateControls()
        {
            dateTimePickerBegin.Enabled = !checkBoxBeginSometime.Checked;
            dateTimePickerDue.Enabled = !checkBoxDueSometime.Checked;
            dateTimePickerAlert.Enabled = checkBoxAlert.Checked;
            extendedTimePickerAlert.Enabled = checkBoxAlert.Checked;
            recurrenceDailyDetailsView.Visible = radioButtonDaily.Checked;
            recurrenceMonthlyView.Visible = radioButtonMonthly.Checked;
        }

        #endregion

        #region event handling

        /// <summary>
        /// An empty title is refused with a message, and the dialog stays open.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (textBoxTitle.Text.Trim() == string.Empty)
            {
                CommonTools.ShowWarning("Bitte geben Sie einen Titel für die Aufgabe ein.", "Titel fehlt");
                textBoxTitle.Focus();
                return;
            }

            saveTask();
            DialogResult = DialogResult.OK;
        }

        private void buttonAddLink_Click(object sender, EventArgs e)
        {
            if (textBoxLinkURI.Text.Trim() == string.Empty)
            {
                return;
            }

            var link = new Link(textBoxLinkTitle.Text.Trim(), textBoxLinkURI.Text.Trim());
            Task.Links.Add(link);
            addLinkItem(link);
            textBoxLinkTitle.Clear();
            textBoxLinkURI.Clear();
        }

        private void buttonAddStep_Click(object sender, EventArgs e)
        {
            if (textBoxStep.Text.Trim() == string.Empty)
            {
                return;
            }

            Task.TaskSteps.Add(new TaskStep(textBoxStep.Text.Trim()));
            checkedListBoxSteps.Items.Add(textBoxStep.Text.Trim());
            textBoxStep.Clear();
        }

        /// <summary>
        /// Opens the selected link; with "Beim Klick auf einen Link Aufgabe erledigen" the
        /// task is then finished and the dialog confirmed like with OK.
        /// </summary>
        private void buttonOpenLink_Click(object sender, EventArgs e)
        {
            if (listViewLinks.SelectedItems.Count == 0)
            {
                return;
            }

            var link = (Link)listViewLinks.SelectedItems[0].Tag;

            CommonTools.StartLink(link.URI);
            if (checkBoxFinishOnLinkClick.Checked)
            {
                Task.SetFinished();
                buttonOK_Click(sender, e);
            }
        }

        private void buttonRemoveLink_Click(object sender, EventArgs e)
        {
            foreach (var item in listViewLinks.SelectedItems.Cast<ListViewItem>().ToList())
            {
                Task.Links.Remove((Link)item.Tag);
                listViewLinks.Items.Remove(item);
            }
        }

        private void buttonRemoveStep_Click(object sender, EventArgs e)
        {
            var index = checkedListBoxSteps.SelectedIndex;
            if (index >= 0)
            {
                Task.TaskSteps.RemoveAt(index);
                checkedListBoxSteps.Items.RemoveAt(index);
            }
        }

        /// <summary>
        /// The items of the list stand for Task.TaskSteps at the same index.
        /// </summary>
        private void checkedListBoxSteps_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            Task.TaskSteps[e.Index].IsDone = e.NewValue == CheckState.Checked;
        }

        private void controls_Changed(object sender, EventArgs e)
        {
            updateControls();
        }

        /// <summary>
        /// With "Datum automatisch anpassen" the begin date follows the due date by the same number
        /// of days.
        /// </summary>
        private void dateTimePickerDue_ValueChanged(object sender, EventArgs e)
        {
            var days = (dateTimePickerDue.Value.Date - lastDueDate).Days;
            lastDueDate = dateTimePickerDue.Value.Date;
            if (checkBoxSyncronizeDates.Checked && !checkBoxBeginSometime.Checked)
            {
                dateTimePickerBegin.Value = dateTimePickerBegin.Value.AddDays(days);
            }
        }

        #endregion

        #region Windows Designer Code

        private IContainer components;
        private TabControl tabControl;
        private TabPage tabPageTask;
        private TabPage tabPageRecurrence;
        private TabPage tabPageLinks;
        private TabPage tabPageSteps;
        private Label labelTitle;
        private TextBox textBoxTitle;
        private Label labelDetails;
        private TextBox textBoxDetails;
        private Label labelCategory;
        private ComboBox comboBoxCategory;
        private Label labelPrio;
        private ComboBox comboBoxPrio;
        private Label labelBegin;
        private DateTimePicker dateTimePickerBegin;
        private ExtendedTimePicker extendedTimePickerBegin;
        private CheckBox checkBoxBeginSometime;
        private Label labelDue;
        private DateTimePicker dateTimePickerDue;
        private ExtendedTimePicker extendedTimePickerDue;
        private CheckBox checkBoxDueSometime;
        private CheckBox checkBoxSyncronizeDates;
        private CheckBox checkBoxAlert;
        private DateTimePicker dateTimePickerAlert;
        private ExtendedTimePicker extendedTimePickerAlert;
        private CheckBox checkBoxDeleteFinishedTasks;
        private RadioButton radioButtonNoRecurrence;
        private RadioButton radioButtonDaily;
        private RadioButton radioButtonMonthly;
        private RecurrenceDailyDetailsView recurrenceDailyDetailsView;
        private RecurrenceMonthlyView recurrenceMonthlyView;
        private ListView listViewLinks;
        private ColumnHeader columnLinkTitle;
        private ColumnHeader columnLinkURI;
        private Label labelLinkTitle;
        private TextBox textBoxLinkTitle;
        private Label labelLinkURI;
        private TextBox textBoxLinkURI;
        private Button buttonAddLink;
        private Button buttonRemoveLink;
        private Button buttonOpenLink;
        private CheckBox checkBoxFinishOnLinkClick;
        private CheckedListBox checkedListBoxSteps;
        private TextBox textBoxStep;
        private Button buttonAddStep;
        private Button buttonRemoveStep;
        private Button buttonOK;
        private Button buttonCancel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support (do not modify).
        /// </summary>
        private void InitializeComponent()
        {
            tabControl = new TabControl();
            tabPageTask = new TabPage();
            tabPageRecurrence = new TabPage();
            tabPageLinks = new TabPage();
            tabPageSteps = new TabPage();
            labelTitle = new Label();
            textBoxTitle = new TextBox();
            labelDetails = new Label();
            textBoxDetails = new TextBox();
            labelCategory = new Label();
            comboBoxCategory = new ComboBox();
            labelPrio = new Label();
            comboBoxPrio = new ComboBox();
            labelBegin = new Label();
            dateTimePickerBegin = new DateTimePicker();
            extendedTimePickerBegin = new ExtendedTimePicker();
            checkBoxBeginSometime = new CheckBox();
            labelDue = new Label();
            dateTimePickerDue = new DateTimePicker();
            extendedTimePickerDue = new ExtendedTimePicker();
            checkBoxDueSometime = new CheckBox();
            checkBoxSyncronizeDates = new CheckBox();
            checkBoxAlert = new CheckBox();
            dateTimePickerAlert = new DateTimePicker();
            extendedTimePickerAlert = new ExtendedTimePicker();
            checkBoxDeleteFinishedTasks = new CheckBox();
            radioButtonNoRecurrence = new RadioButton();
            radioButtonDaily = new RadioButton();
            radioButtonMonthly = new RadioButton();
            recurrenceDailyDetailsView = new RecurrenceDailyDetailsView();
            recurrenceMonthlyView = new RecurrenceMonthlyView();
            listViewLinks = new ListView();
            columnLinkTitle = new ColumnHeader();
            columnLinkURI = new ColumnHeader();
            labelLinkTitle = new Label();
            textBoxLinkTitle = new TextBox();
            labelLinkURI = new Label();
            textBoxLinkURI = new TextBox();
            buttonAddLink = new Button();
            buttonRemoveLink = new Button();
            buttonOpenLink = new Button();
            checkBoxFinishOnLinkClick = new CheckBox();
            checkedListBoxSteps = new CheckedListBox();
            textBoxStep = new TextBox();
            buttonAddStep = new Button();
            buttonRemoveStep = new Button();
            buttonOK = new Button();
            buttonCancel = new Button();
            tabControl.SuspendLayout();
            tabPageTask.SuspendLayout();
            tabPageRecurrence.SuspendLayout();
            tabPageLinks.SuspendLayout();
            tabPageSteps.SuspendLayout();
            SuspendLayout();
            //
            // tabControl
            //
            tabControl.Controls.Add(tabPageTask);
            tabControl.Controls.Add(tabPageRecurrence);
            tabControl.Controls.Add(tabPageLinks);
            tabControl.Controls.Add(tabPageSteps);
            tabControl.Location = new Point(8, 8);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new Size(448, 326);
            tabControl.TabIndex = 0;
            //
            // tabPageTask
            //
            tabPageTask.Controls.Add(labelTitle);
            tabPageTask.Controls.Add(textBoxTitle);
            tabPageTask.Controls.Add(labelDetails);
            tabPageTask.Controls.Add(textBoxDetails);
            tabPageTask.Controls.Add(labelCategory);
            tabPageTask.Controls.Add(comboBoxCategory);
            tabPageTask.Controls.Add(labelPrio);
            tabPageTask.Controls.Add(comboBoxPrio);
            tabPageTask.Controls.Add(labelBegin);
            tabPageTask.Controls.Add(dateTimePickerBegin);
            tabPageTask.Controls.Add(extendedTimePickerBegin);
            tabPageTask.Controls.Add(checkBoxBeginSometime);
            tabPageTask.Controls.Add(labelDue);
            tabPageTask.Controls.Add(dateTimePickerDue);
            tabPageTask.Controls.Add(extendedTimePickerDue);
            tabPageTask.Controls.Add(checkBoxDueSometime);
            tabPageTask.Controls.Add(checkBoxSyncronizeDates);
            tabPageTask.Controls.Add(checkBoxAlert);
            tabPageTask.Controls.Add(dateTimePickerAlert);
            tabPageTask.Controls.Add(extendedTimePickerAlert);
            tabPageTask.Controls.Add(checkBoxDeleteFinishedTasks);
            tabPageTask.Location = new Point(4, 22);
            tabPageTask.Name = "tabPageTask";
            tabPageTask.Padding = new Padding(3);
            tabPageTask.Size = new Size(440, 300);
            tabPageTask.TabIndex = 0;
            tabPageTask.Text = "Aufgabe";
            tabPageTask.UseVisualStyleBackColor = true;
            //
            // labelTitle
            //
            labelTitle.AutoSize = true;
            labelTitle.Location = new Point(8, 12);
            labelTitle.Name = "labelTitle";
            labelTitle.Size = new Size(30, 13);
            labelTitle.TabIndex = 0;
            labelTitle.Text = "Titel:";
            //
            // textBoxTitle
            //
            textBoxTitle.Location = new Point(90, 9);
            textBoxTitle.Name = "textBoxTitle";
            textBoxTitle.Size = new Size(340, 20);
            textBoxTitle.TabIndex = 1;
            //
            // labelDetails
            //
            labelDetails.AutoSize = true;
            labelDetails.Location = new Point(8, 40);
            labelDetails.Name = "labelDetails";
            labelDetails.Size = new Size(42, 13);
            labelDetails.TabIndex = 2;
            labelDetails.Text = "Details:";
            //
            // textBoxDetails
            //
            textBoxDetails.AcceptsReturn = true;
            textBoxDetails.Location = new Point(90, 37);
            textBoxDetails.Multiline = true;
            textBoxDetails.Name = "textBoxDetails";
            textBoxDetails.ScrollBars = ScrollBars.Vertical;
            textBoxDetails.Size = new Size(340, 74);
            textBoxDetails.TabIndex = 3;
            //
            // labelCategory
            //
            labelCategory.AutoSize = true;
            labelCategory.Location = new Point(8, 122);
            labelCategory.Name = "labelCategory";
            labelCategory.Size = new Size(55, 13);
            labelCategory.TabIndex = 4;
            labelCategory.Text = "Kategorie:";
            //
            // comboBoxCategory
            //
            comboBoxCategory.Location = new Point(90, 119);
            comboBoxCategory.Name = "comboBoxCategory";
            comboBoxCategory.Size = new Size(160, 21);
            comboBoxCategory.Sorted = true;
            comboBoxCategory.TabIndex = 5;
            //
            // labelPrio
            //
            labelPrio.AutoSize = true;
            labelPrio.Location = new Point(262, 122);
            labelPrio.Name = "labelPrio";
            labelPrio.Size = new Size(48, 13);
            labelPrio.TabIndex = 6;
            labelPrio.Text = "Priorität:";
            //
            // comboBoxPrio
            //
            comboBoxPrio.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxPrio.Items.AddRange(new object[] {
            "niedrig",
            "normal",
            "hoch",
            "sehr hoch"});
            comboBoxPrio.Location = new Point(330, 119);
            comboBoxPrio.Name = "comboBoxPrio";
            comboBoxPrio.Size = new Size(100, 21);
            comboBoxPrio.TabIndex = 7;
            //
            // labelBegin
            //
            labelBegin.AutoSize = true;
            labelBegin.Location = new Point(8, 154);
            labelBegin.Name = "labelBegin";
            labelBegin.Size = new Size(40, 13);
            labelBegin.TabIndex = 8;
            labelBegin.Text = "Beginn:";
            //
            // dateTimePickerBegin
            //
            dateTimePickerBegin.Format = DateTimePickerFormat.Short;
            dateTimePickerBegin.Location = new Point(90, 150);
            dateTimePickerBegin.Name = "dateTimePickerBegin";
            dateTimePickerBegin.Size = new Size(100, 20);
            dateTimePickerBegin.TabIndex = 9;
            //
            // extendedTimePickerBegin
            //
            extendedTimePickerBegin.Location = new Point(196, 150);
            extendedTimePickerBegin.Name = "extendedTimePickerBegin";
            extendedTimePickerBegin.Size = new Size(64, 21);
            extendedTimePickerBegin.TabIndex = 10;
            //
            // checkBoxBeginSometime
            //
            checkBoxBeginSometime.AutoSize = true;
            checkBoxBeginSometime.Location = new Point(270, 152);
            checkBoxBeginSometime.Name = "checkBoxBeginSometime";
            checkBoxBeginSometime.Size = new Size(79, 17);
            checkBoxBeginSometime.TabIndex = 11;
            checkBoxBeginSometime.Text = "irgendwann";
            checkBoxBeginSometime.UseVisualStyleBackColor = true;
            checkBoxBeginSometime.CheckedChanged += controls_Changed;
            //
            // labelDue
            //
            labelDue.AutoSize = true;
            labelDue.Location = new Point(8, 183);
            labelDue.Name = "labelDue";
            labelDue.Size = new Size(34, 13);
            labelDue.TabIndex = 12;
            labelDue.Text = "Fällig:";
            //
            // dateTimePickerDue
            //
            dateTimePickerDue.Format = DateTimePickerFormat.Short;
            dateTimePickerDue.Location = new Point(90, 179);
            dateTimePickerDue.Name = "dateTimePickerDue";
            dateTimePickerDue.Size = new Size(100, 20);
            dateTimePickerDue.TabIndex = 13;
            dateTimePickerDue.ValueChanged += dateTimePickerDue_ValueChanged;
            //
            // extendedTimePickerDue
            //
            extendedTimePickerDue.Location = new Point(196, 179);
            extendedTimePickerDue.Name = "extendedTimePickerDue";
            extendedTimePickerDue.Size = new Size(64, 21);
            extendedTimePickerDue.TabIndex = 14;
            //
            // checkBoxDueSometime
            //
            checkBoxDueSometime.AutoSize = true;
            checkBoxDueSometime.Location = new Point(270, 181);
            checkBoxDueSometime.Name = "checkBoxDueSometime";
            checkBoxDueSometime.Size = new Size(79, 17);
            checkBoxDueSometime.TabIndex = 15;
            checkBoxDueSometime.Text = "irgendwann";
            checkBoxDueSometime.UseVisualStyleBackColor = true;
            checkBoxDueSometime.CheckedChanged += controls_Changed;
            //
            // checkBoxSyncronizeDates
            //
            checkBoxSyncronizeDates.AutoSize = true;
            checkBoxSyncronizeDates.Location = new Point(90, 208);
            checkBoxSyncronizeDates.Name = "checkBoxSyncronizeDates";
            checkBoxSyncronizeDates.Size = new Size(158, 17);
            checkBoxSyncronizeDates.TabIndex = 16;
            checkBoxSyncronizeDates.Text = "Datum automatisch anpassen";
            checkBoxSyncronizeDates.UseVisualStyleBackColor = true;
            //
            // checkBoxAlert
            //
            checkBoxAlert.AutoSize = true;
            checkBoxAlert.Location = new Point(8, 240);
            checkBoxAlert.Name = "checkBoxAlert";
            checkBoxAlert.Size = new Size(79, 17);
            checkBoxAlert.TabIndex = 17;
            checkBoxAlert.Text = "Erinnerung:";
            checkBoxAlert.UseVisualStyleBackColor = true;
            checkBoxAlert.CheckedChanged += controls_Changed;
            //
            // dateTimePickerAlert
            //
            dateTimePickerAlert.Format = DateTimePickerFormat.Short;
            dateTimePickerAlert.Location = new Point(90, 238);
            dateTimePickerAlert.Name = "dateTimePickerAlert";
            dateTimePickerAlert.Size = new Size(100, 20);
            dateTimePickerAlert.TabIndex = 18;
            //
            // extendedTimePickerAlert
            //
            extendedTimePickerAlert.Location = new Point(196, 238);
            extendedTimePickerAlert.Name = "extendedTimePickerAlert";
            extendedTimePickerAlert.Size = new Size(64, 21);
            extendedTimePickerAlert.TabIndex = 19;
            //
            // checkBoxDeleteFinishedTasks
            //
            checkBoxDeleteFinishedTasks.AutoSize = true;
            checkBoxDeleteFinishedTasks.Location = new Point(8, 270);
            checkBoxDeleteFinishedTasks.Name = "checkBoxDeleteFinishedTasks";
            checkBoxDeleteFinishedTasks.Size = new Size(216, 17);
            checkBoxDeleteFinishedTasks.TabIndex = 20;
            checkBoxDeleteFinishedTasks.Text = "Aufgabe nach dem Erledigen löschen";
            checkBoxDeleteFinishedTasks.UseVisualStyleBackColor = true;
            //
            // tabPageRecurrence
            //
            tabPageRecurrence.Controls.Add(radioButtonNoRecurrence);
            tabPageRecurrence.Controls.Add(radioButtonDaily);
            tabPageRecurrence.Controls.Add(radioButtonMonthly);
            tabPageRecurrence.Controls.Add(recurrenceDailyDetailsView);
            tabPageRecurrence.Controls.Add(recurrenceMonthlyView);
            tabPageRecurrence.Location = new Point(4, 22);
            tabPageRecurrence.Name = "tabPageRecurrence";
            tabPageRecurrence.Padding = new Padding(3);
            tabPageRecurrence.Size = new Size(440, 300);
            tabPageRecurrence.TabIndex = 1;
            tabPageRecurrence.Text = "Wiederholung";
            tabPageRecurrence.UseVisualStyleBackColor = true;
            //
            // radioButtonNoRecurrence
            //
            radioButtonNoRecurrence.AutoSize = true;
            radioButtonNoRecurrence.Location = new Point(8, 10);
            radioButtonNoRecurrence.Name = "radioButtonNoRecurrence";
            radioButtonNoRecurrence.Size = new Size(51, 17);
            radioButtonNoRecurrence.TabIndex = 0;
            radioButtonNoRecurrence.Text = "Keine";
            radioButtonNoRecurrence.UseVisualStyleBackColor = true;
            radioButtonNoRecurrence.CheckedChanged += controls_Changed;
            //
            // radioButtonDaily
            //
            radioButtonDaily.AutoSize = true;
            radioButtonDaily.Location = new Point(100, 10);
            radioButtonDaily.Name = "radioButtonDaily";
            radioButtonDaily.Size = new Size(58, 17);
            radioButtonDaily.TabIndex = 1;
            radioButtonDaily.Text = "Täglich";
            radioButtonDaily.UseVisualStyleBackColor = true;
            radioButtonDaily.CheckedChanged += controls_Changed;
            //
            // radioButtonMonthly
            //
            radioButtonMonthly.AutoSize = true;
            radioButtonMonthly.Location = new Point(200, 10);
            radioButtonMonthly.Name = "radioButtonMonthly";
            radioButtonMonthly.Size = new Size(70, 17);
            radioButtonMonthly.TabIndex = 2;
            radioButtonMonthly.Text = "Monatlich";
            radioButtonMonthly.UseVisualStyleBackColor = true;
            radioButtonMonthly.CheckedChanged += controls_Changed;
            //
            // recurrenceDailyDetailsView
            //
            recurrenceDailyDetailsView.Location = new Point(4, 36);
            recurrenceDailyDetailsView.Name = "recurrenceDailyDetailsView";
            recurrenceDailyDetailsView.Size = new Size(429, 233);
            recurrenceDailyDetailsView.TabIndex = 3;
            //
            // recurrenceMonthlyView
            //
            recurrenceMonthlyView.Location = new Point(4, 36);
            recurrenceMonthlyView.Name = "recurrenceMonthlyView";
            recurrenceMonthlyView.Size = new Size(429, 233);
            recurrenceMonthlyView.TabIndex = 4;
            //
            // tabPageLinks
            //
            tabPageLinks.Controls.Add(listViewLinks);
            tabPageLinks.Controls.Add(labelLinkTitle);
            tabPageLinks.Controls.Add(textBoxLinkTitle);
            tabPageLinks.Controls.Add(labelLinkURI);
            tabPageLinks.Controls.Add(textBoxLinkURI);
            tabPageLinks.Controls.Add(buttonAddLink);
            tabPageLinks.Controls.Add(buttonRemoveLink);
            tabPageLinks.Controls.Add(buttonOpenLink);
            tabPageLinks.Controls.Add(checkBoxFinishOnLinkClick);
            tabPageLinks.Location = new Point(4, 22);
            tabPageLinks.Name = "tabPageLinks";
            tabPageLinks.Padding = new Padding(3);
            tabPageLinks.Size = new Size(440, 300);
            tabPageLinks.TabIndex = 2;
            tabPageLinks.Text = "Links";
            tabPageLinks.UseVisualStyleBackColor = true;
            //
            // listViewLinks
            //
            listViewLinks.Columns.AddRange(new ColumnHeader[] {
            columnLinkTitle,
            columnLinkURI});
            listViewLinks.FullRowSelect = true;
            listViewLinks.HideSelection = false;
            listViewLinks.Location = new Point(6, 6);
            listViewLinks.Name = "listViewLinks";
            listViewLinks.Size = new Size(428, 150);
            listViewLinks.TabIndex = 0;
            listViewLinks.UseCompatibleStateImageBehavior = false;
            listViewLinks.View = View.Details;
            listViewLinks.ItemActivate += buttonOpenLink_Click;
            //
            // columnLinkTitle
            //
            columnLinkTitle.Text = "Titel";
            columnLinkTitle.Width = 130;
            //
            // columnLinkURI
            //
            columnLinkURI.Text = "Adresse oder Datei";
            columnLinkURI.Width = 290;
            //
            // labelLinkTitle
            //
            labelLinkTitle.AutoSize = true;
            labelLinkTitle.Location = new Point(6, 167);
            labelLinkTitle.Name = "labelLinkTitle";
            labelLinkTitle.Size = new Size(30, 13);
            labelLinkTitle.TabIndex = 1;
            labelLinkTitle.Text = "Titel:";
            //
            // textBoxLinkTitle
            //
            textBoxLinkTitle.Location = new Point(90, 164);
            textBoxLinkTitle.Name = "textBoxLinkTitle";
            textBoxLinkTitle.Size = new Size(344, 20);
            textBoxLinkTitle.TabIndex = 2;
            //
            // labelLinkURI
            //
            labelLinkURI.AutoSize = true;
            labelLinkURI.Location = new Point(6, 193);
            labelLinkURI.Name = "labelLinkURI";
            labelLinkURI.Size = new Size(48, 13);
            labelLinkURI.TabIndex = 3;
            labelLinkURI.Text = "Adresse:";
            //
            // textBoxLinkURI
            //
            textBoxLinkURI.Location = new Point(90, 190);
            textBoxLinkURI.Name = "textBoxLinkURI";
            textBoxLinkURI.Size = new Size(344, 20);
            textBoxLinkURI.TabIndex = 4;
            //
            // buttonAddLink
            //
            buttonAddLink.Location = new Point(90, 216);
            buttonAddLink.Name = "buttonAddLink";
            buttonAddLink.Size = new Size(100, 23);
            buttonAddLink.TabIndex = 5;
            buttonAddLink.Text = "Hinzufügen";
            buttonAddLink.UseVisualStyleBackColor = true;
            buttonAddLink.Click += buttonAddLink_Click;
            //
            // buttonRemoveLink
            //
            buttonRemoveLink.Location = new Point(196, 216);
            buttonRemoveLink.Name = "buttonRemoveLink";
            buttonRemoveLink.Size = new Size(100, 23);
            buttonRemoveLink.TabIndex = 6;
            buttonRemoveLink.Text = "Entfernen";
            buttonRemoveLink.UseVisualStyleBackColor = true;
            buttonRemoveLink.Click += buttonRemoveLink_Click;
            //
            // buttonOpenLink
            //
            buttonOpenLink.Location = new Point(334, 216);
            buttonOpenLink.Name = "buttonOpenLink";
            buttonOpenLink.Size = new Size(100, 23);
            buttonOpenLink.TabIndex = 7;
            buttonOpenLink.Text = "Link öffnen";
            buttonOpenLink.UseVisualStyleBackColor = true;
            buttonOpenLink.Click += buttonOpenLink_Click;
            //
            // checkBoxFinishOnLinkClick
            //
            checkBoxFinishOnLinkClick.AutoSize = true;
            checkBoxFinishOnLinkClick.Location = new Point(6, 272);
            checkBoxFinishOnLinkClick.Name = "checkBoxFinishOnLinkClick";
            checkBoxFinishOnLinkClick.Size = new Size(246, 17);
            checkBoxFinishOnLinkClick.TabIndex = 8;
            checkBoxFinishOnLinkClick.Text = "Beim Klick auf einen Link Aufgabe erledigen";
            checkBoxFinishOnLinkClick.UseVisualStyleBackColor = true;
            //
            // tabPageSteps
            //
            tabPageSteps.Controls.Add(checkedListBoxSteps);
            tabPageSteps.Controls.Add(textBoxStep);
            tabPageSteps.Controls.Add(buttonAddStep);
            tabPageSteps.Controls.Add(buttonRemoveStep);
            tabPageSteps.Location = new Point(4, 22);
            tabPageSteps.Name = "tabPageSteps";
            tabPageSteps.Padding = new Padding(3);
            tabPageSteps.Size = new Size(440, 300);
            tabPageSteps.TabIndex = 3;
            tabPageSteps.Text = "Schritte";
            tabPageSteps.UseVisualStyleBackColor = true;
            //
            // checkedListBoxSteps
            //
            checkedListBoxSteps.CheckOnClick = true;
            checkedListBoxSteps.Location = new Point(6, 6);
            checkedListBoxSteps.Name = "checkedListBoxSteps";
            checkedListBoxSteps.Size = new Size(428, 229);
            checkedListBoxSteps.TabIndex = 0;
            checkedListBoxSteps.ItemCheck += checkedListBoxSteps_ItemCheck;
            //
            // textBoxStep
            //
            textBoxStep.Location = new Point(6, 244);
            textBoxStep.Name = "textBoxStep";
            textBoxStep.Size = new Size(216, 20);
            textBoxStep.TabIndex = 1;
            //
            // buttonAddStep
            //
            buttonAddStep.Location = new Point(228, 242);
            buttonAddStep.Name = "buttonAddStep";
            buttonAddStep.Size = new Size(100, 23);
            buttonAddStep.TabIndex = 2;
            buttonAddStep.Text = "Hinzufügen";
            buttonAddStep.UseVisualStyleBackColor = true;
            buttonAddStep.Click += buttonAddStep_Click;
            //
            // buttonRemoveStep
            //
            buttonRemoveStep.Location = new Point(334, 242);
            buttonRemoveStep.Name = "buttonRemoveStep";
            buttonRemoveStep.Size = new Size(100, 23);
            buttonRemoveStep.TabIndex = 3;
            buttonRemoveStep.Text = "Entfernen";
            buttonRemoveStep.UseVisualStyleBackColor = true;
            buttonRemoveStep.Click += buttonRemoveStep_Click;
            //
            // buttonOK
            //
            buttonOK.Location = new Point(300, 342);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 23);
            buttonOK.TabIndex = 1;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += buttonOK_Click;
            //
            // buttonCancel
            //
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(381, 342);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.TabIndex = 2;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            //
            // EditTaskView
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(464, 374);
            Controls.Add(tabControl);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EditTaskView";
            StartPosition = FormStartPosition.CenterScreen;
            tabControl.ResumeLayout(false);
            tabPageTask.ResumeLayout(false);
            tabPageTask.PerformLayout();
            tabPageRecurrence.ResumeLayout(false);
            tabPageRecurrence.PerformLayout();
            tabPageLinks.ResumeLayout(false);
            tabPageLinks.PerformLayout();
            tabPageSteps.ResumeLayout(false);
            tabPageSteps.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
