/*
 * Builds a reminder task from a title and a moment, given either as an offset from now ("in") or
 * as a date plus a time of day ("am"). The radio buttons decide, through updateControls, which
 * inputs are enabled, and OK reads only the enabled group. The caller checks for DialogResult.OK
 * and then takes the new task through GetTask.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Aufgaben.Data;
using Aufgaben.Tools;

namespace Aufgaben.Dialogs
{
    /// <summary>
    /// Dialog for a reminder task: a title and the moment of the reminder, either "in" a number of
    /// minutes, hours or days or "am" a date and time.
    /// </summary>
    public class CreateErinnerungView : Form
    {
        #region class variables

        /// <summary>
        /// Stays null until OK has passed the title check.
        /// </summary>
        private Task task;

        #endregion

        #region constructor

        public CreateErinnerungView()
        {
            InitializeComponent();

            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            comboBoxUnit.Items.AddRange(new object[]
            {
                new TimeUnit("Minuten", 1), new TimeUnit("Stunden", 60), new TimeUnit("Tage", 24 * 60)
            });
            // Selecting the first unit ensures OK's cast of SelectedItem never sees null.
            comboBoxUnit.SelectedIndex = 0;
            dateTimePickerDate.Value = DateTime.Today;
            // Used as a time of day and added to the picked date when OK is clicked.
            extendedTimePickerTime.Value = Settings.Instance.DefaultAlertTime;
            // The designer checks radioButtonIn, so the date and time inputs start disabled.
            updateControls();
        }

        #endregion

        #region setter and getter

        /// <summary>
        /// The reminder task made by OK: its alert is enabled, and begin and due are the moment of
        /// the alert. Null unless the dialog was confirmed.
        /// </summary>
        public Task GetTask()
        {
            return task;
        }

        #endregion

        #region event handling

        /// <summary>
        /// An empty title is refused with a message, and the dialog stays open.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Trimming makes a title of only spaces count as empty.
            if (textBoxTitle.Text.Trim() == string.Empty)
            {
                CommonTools.ShowWarning("Bitte geben Sie einen Titel für die Erinnerung ein.", "Titel fehlt");
                textBoxTitle.Focus();
                return;
            }

            // For the "in" case, 2 Stunden at 14:00 gives 2 × 60 = 120 minutes, so 16:00. For
            // "am", the picked date's time part is dropped and the chosen time of day is added.
            var alertTime = radioButtonIn.Checked
                ? DateTime.Now.AddMinutes((double)numericUpDownValue.Value * ((TimeUnit)comboBoxUnit.SelectedItem).UnitFaktor)
                : dateTimePickerDate.Value.Date.Add(extendedTimePickerTime.Value);

            task = new Task { Title = textBoxTitle.Text.Trim(), BeginDate = alertTime, DueDate = alertTime };
            // AlertTime is set on the alert that CreateNewAlert has just made, so the order of
            // these two calls matters.
            task.CreateNewAlert();
            task.Alert.AlertTime = alertTime;
            // Setting DialogResult closes the modal dialog; the early return above leaves it
            // unset, which keeps the dialog open.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Both radio buttons share this handler, so it runs for the one being unchecked and for
        /// the one being checked; running it twice gives the same result.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            updateControls();
        }

        #endregion

        #region worker methods

        private void updateControls()
        {
            numericUpDownValue.Enabled = radioButtonIn.Checked;
            comboBoxUnit.Enabled = radioButtonIn.Checked;
            dateTimePickerDate.Enabled = radioButtonAt.Checked;
            extendedTimePickerTime.Enabled = radioButtonAt.Checked;
        }

        #endregion

        #region Windows Designer Code

        private IContainer components;
        private Label labelTitle;
        private TextBox textBoxTitle;
        private RadioButton radioButtonIn;
        private NumericUpDown numericUpDownValue;
        private ComboBox comboBoxUnit;
        private RadioButton radioButtonAt;
        private DateTimePicker dateTimePickerDate;
        private ExtendedTimePicker extendedTimePickerTime;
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
            labelTitle = new Label();
            textBoxTitle = new TextBox();
            radioButtonIn = new RadioButton();
            numericUpDownValue = new NumericUpDown();
            comboBoxUnit = new ComboBox();
            radioButtonAt = new RadioButton();
            dateTimePickerDate = new DateTimePicker();
            extendedTimePickerTime = new ExtendedTimePicker();
            buttonOK = new Button();
            buttonCancel = new Button();
            ((ISupportInitialize)numericUpDownValue).BeginInit();
            SuspendLayout();
            //
            // labelTitle
            //
            labelTitle.AutoSize = true;
            labelTitle.Location = new Point(8, 12);
            labelTitle.Name = "labelTitle";
            labelTitle.Size = new Size(76, 13);
            labelTitle.TabIndex = 0;
            labelTitle.Text = "Erinnerung an:";
            //
            // textBoxTitle
            //
            textBoxTitle.Location = new Point(90, 9);
            textBoxTitle.Name = "textBoxTitle";
            textBoxTitle.Size = new Size(230, 20);
            textBoxTitle.TabIndex = 1;
            //
            // radioButtonIn
            //
            radioButtonIn.AutoSize = true;
            radioButtonIn.Checked = true;
            radioButtonIn.Location = new Point(8, 42);
            radioButtonIn.Name = "radioButtonIn";
            radioButtonIn.Size = new Size(33, 17);
            radioButtonIn.TabIndex = 2;
            radioButtonIn.TabStop = true;
            radioButtonIn.Text = "in";
            radioButtonIn.UseVisualStyleBackColor = true;
            radioButtonIn.CheckedChanged += radioButton_CheckedChanged;
            //
            // numericUpDownValue
            //
            numericUpDownValue.Location = new Point(90, 40);
            numericUpDownValue.Maximum = 9999;
            numericUpDownValue.Minimum = 1;
            numericUpDownValue.Name = "numericUpDownValue";
            numericUpDownValue.Size = new Size(60, 20);
            numericUpDownValue.TabIndex = 3;
            numericUpDownValue.Value = 10;
            //
            // comboBoxUnit
            //
            comboBoxUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxUnit.Location = new Point(156, 40);
            comboBoxUnit.Name = "comboBoxUnit";
            comboBoxUnit.Size = new Size(90, 21);
            comboBoxUnit.TabIndex = 4;
            //
            // radioButtonAt
            //
            radioButtonAt.AutoSize = true;
            radioButtonAt.Location = new Point(8, 72);
            radioButtonAt.Name = "radioButtonAt";
            radioButtonAt.Size = new Size(41, 17);
            radioButtonAt.TabIndex = 5;
            radioButtonAt.Text = "am";
            radioButtonAt.UseVisualStyleBackColor = true;
            radioButtonAt.CheckedChanged += radioButton_CheckedChanged;
            //
            // dateTimePickerDate
            //
            dateTimePickerDate.Format = DateTimePickerFormat.Short;
            dateTimePickerDate.Location = new Point(90, 70);
            dateTimePickerDate.Name = "dateTimePickerDate";
            dateTimePickerDate.Size = new Size(100, 20);
            dateTimePickerDate.TabIndex = 6;
            //
            // extendedTimePickerTime
            //
            extendedTimePickerTime.Location = new Point(196, 70);
            extendedTimePickerTime.Name = "extendedTimePickerTime";
            extendedTimePickerTime.Size = new Size(64, 21);
            extendedTimePickerTime.TabIndex = 7;
            //
            // buttonOK
            //
            buttonOK.Location = new Point(164, 106);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 23);
            buttonOK.TabIndex = 8;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += buttonOK_Click;
            //
            // buttonCancel
            //
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(245, 106);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.TabIndex = 9;
            buttonCancel.Text = "Abbrechen";
            buttonCancel.UseVisualStyleBackColor = true;
            //
            // CreateErinnerungView
            //
            AcceptButton = buttonOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(330, 140);
            Controls.Add(labelTitle);
            Controls.Add(textBoxTitle);
            Controls.Add(radioButtonIn);
            Controls.Add(numericUpDownValue);
            Controls.Add(comboBoxUnit);
            Controls.Add(radioButtonAt);
            Controls.Add(dateTimePickerDate);
            Controls.Add(extendedTimePickerTime);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CreateErinnerungView";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Erinnerungs-Aufgabe erstellen";
            ((ISupportInitialize)numericUpDownValue).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
