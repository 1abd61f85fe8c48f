/*
 * A user control for editing a daily recurrence. Two radio buttons choose between every N days and
 * every N workdays, each with its own spinner limited to 1..999, and the event handlers write the
 * choice into a Recurrence object that the control owns. The RecurrenceData setter copies an
 * incoming Recurrence into that object and moves the controls to match. While it does so, the
 * _isInitializing flag stops the radio handlers from replacing the copied values with stale
 * spinner values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Aufgaben.Data;

namespace Aufgaben.Dialogs
{
    /// <summary>
    /// Class RecurrenceDailyDetailsView is a dialog to configure daily repetition details.
    /// </summary>
    public class RecurrenceDailyDetailsView : UserControl, IRecurrenceDetailsView
    {
        #region class variables

        /// <summary>
        /// Helper flag to ignore event processing whilst initilaizing the form.
        /// </summary>
        private bool _isInitializing;

        /// <summary>
        /// Holds the object of class Recurrecne.
        /// </summary>
        private Recurrence recurrenceData;

        private System.ComponentModel.IContainer components;
        private Label labelRecurrenceType;
        private RadioButton radioButtonEveryDay;
        private NumericUpDown numericUpDownDailyFrequency;
        private Label labelDay;
        private Label labelWorkDay;
        private NumericUpDown numericUpDownWorkDayFrequency;
        private RadioButton radioButtonEveryWorkDay;
        private Label labelEvery2;
        private Label labelEvery1;

        #endregion

        #region constructor

        /// <summary>
        /// Constructor initializes the components and the recurrence data object.
        /// </summary>
        public RecurrenceDailyDetailsView() : base()
        {
            InitializeComponent();

            // create recurrence data object
            recurrenceData = new Recurrence();
            // These defaults match the designer state, where the every-day radio is checked and
            // both spinners stand at 1.
            recurrenceData.RecurrenceType = Recurrence.RecurrenceTypes.RecurrenceDaily;
            recurrenceData.RecurrenceInterval = 1;
        }

        #endregion

        #region event handling

        /// <summary>
        /// Clicking the first "Jeden" label selects the every-day option, which in turn raises
        /// radioButtonEveryDay_CheckedChanged.
        /// </summary>
        private void labelEvery1_MouseDown(object sender, MouseEventArgs e)
        {
            radioButtonEveryDay.Checked = true;
        }

        /// <summary>
        /// Writes the spinner value without checking _isInitializing, so when SetRecurrenceData
        /// sets the spinner, the same value is also written back into recurrenceData.
        /// </summary>
        private void numericUpDownDailyFrequency_ValueChanged(object sender, EventArgs e)
        {
            recurrenceData.RecurrenceInterval = (int)numericUpDownDailyFrequency.Value;
        }

        /// <summary>
        /// The user can change this spinner only while the workday option is selected, because
        /// SetControlsEnabled disables it otherwise.
        /// </summary>
        private void numericUpDownWorkDayFrequency_ValueChanged(object sender, EventArgs e)
        {
            recurrenceData.RecurrenceInterval = (int)numericUpDownWorkDayFrequency.Value;
        }

        private void radioButtonEveryDay_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both buttons when the selection moves, so each handler acts
            // only for the button that became checked.
            if (radioButtonEveryDay.Checked)
            {
                SetControlsEnabled(true);
                // SetRecurrenceData checks the radio before it gives the spinner the new interval,
                // so copying the spinner here would overwrite the incoming interval. For example,
                // an incoming interval of 5 with the spinner still at 1 would store 1.
                if (!_isInitializing)
                {
                    recurrenceData.RecurrenceType = Recurrence.RecurrenceTypes.RecurrenceDaily;
                    recurrenceData.RecurrenceInterval = (int)numericUpDownDailyFrequency.Value;
                }
            }
        }

        private void radioButtonEveryWorkDay_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonEveryWorkDay.Checked)
            {
                // Passing false enables the workday label and spinner and disables the every-day
                // row.
                SetControlsEnabled(false);
                if (!_isInitializing)
                {
                    recurrenceData.RecurrenceType = Recurrence.RecurrenceTypes.RecurrenceWorkDay;
                    recurrenceData.RecurrenceInterval = (int)numericUpDownWorkDayFrequency.Value;
                }
            }
        }

        #endregion

        #region setter and getter

        /// <summary>
        /// RecurrenceData:
        /// Gets or sets the recurrence details data.
        /// </summary>
        public Recurrence RecurrenceData
        {
            // Returns the control's own instance, so a caller that keeps it sees later edits made
            // in the control.
            get { return recurrenceData; }
            // The setter copies values rather than replacing the reference; see SetRecurrenceData.
            set { SetRecurrenceData(value); }
        }

        #endregion

        #region worker methods

        /// <summary>
        /// SetControlsEnabled updates controls based on the seleced daily repetition type.
        /// </summary>
        /// <param name="everyDay">true if every day is selected; otherwise workday is selected</param>
        private void SetControlsEnabled(bool everyDay)
        {
            labelEvery1.Enabled = everyDay;
            numericUpDownDailyFrequency.Enabled = everyDay;
            labelDay.Enabled = everyDay;

            labelEvery2.Enabled = !everyDay;
            numericUpDownWorkDayFrequency.Enabled = !everyDay;
            labelWorkDay.Enabled = !everyDay;
        }

        /// <summary>
        /// SetRecurrenceData sets recurrence details data and updates the controls accordingly.
        /// </summary>
        /// <param name="value">data to be set and displayed</param>
        private void SetRecurrenceData(Recurrence value)
        {
            // Set before any control changes so that the radio CheckedChanged handlers leave
            // recurrenceData alone while the controls are updated.
            _isInitializing = true;

            // A null value leaves both the data and the controls as they were.
            if (value != null)
            {
                // recurrencess data has been passed in the parameter, set our recurrence data 
                // according to the passed in data
                recurrenceData.RecurrenceInterval = value.RecurrenceInterval;
                // Fields are copied into the existing instance, so the getter keeps returning the
                // object created in the constructor.
                recurrenceData.RecurrenceType = value.RecurrenceType;

                // enable/disable controls according to data
                if (recurrenceData.RecurrenceType == Recurrence.RecurrenceTypes.RecurrenceDaily)
                {
                    radioButtonEveryDay.Checked = true;

                    // NumericUpDown.Value throws ArgumentOutOfRangeException outside
                    // Minimum..Maximum (1..999); e.g. 0 or 1000 falls back to 1 in both the
                    // control and the data, here and for the workday spinner below.
                    try
                    {
                        // interval must be within numeric updwon control bounds:1..999
                        // otherwise it's just negleced and shown '1'
                        numericUpDownDailyFrequency.Value = recurrenceData.RecurrenceInterval;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        numericUpDownDailyFrequency.Value = 1;
                        recurrenceData.RecurrenceInterval = 1;
                    }
                }
                else
                {
                    // Any type other than RecurrenceDaily is shown as the workday option.
                    radioButtonEveryWorkDay.Checked = true;
                    try
                    {
                        numericUpDownWorkDayFrequency.Value = recurrenceData.RecurrenceInterval;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        numericUpDownWorkDayFrequency.Value = 1;
                        recurrenceData.RecurrenceInterval = 1;
                    }
                }
            }

            // Cleared only after both the radio and its spinner have been set, so later user
            // changes update recurrenceData again.
            _isInitializing = false;
        }

        #endregion

        #region further methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose; the base class then
            // disposes the child controls.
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
            labelRecurrenceType = new Label();
            radioButtonEveryDay = new RadioButton();
            numericUpDownDailyFrequency = new NumericUpDown();
            labelDay = new Label();
            labelWorkDay = new Label();
            numericUpDownWorkDayFrequency = new NumericUpDown();
            radioButtonEveryWorkDay = new RadioButton();
            labelEvery2 = new Label();
            labelEvery1 = new Label();
            ((System.ComponentModel.ISupportInitialize)numericUpDownDailyFrequency).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownWorkDayFrequency).BeginInit();
            SuspendLayout();
            //
            // labelRecurrenceType
            //
            labelRecurrenceType.AutoSize = true;
            labelRecurrenceType.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelRecurrenceType.Location = new Point(4, 4);
            labelRecurrenceType.Name = "labelRecurrenceType";
            labelRecurrenceType.Size = new Size(170, 20);
            labelRecurrenceType.TabIndex = 0;
            labelRecurrenceType.Text = "Tägliche Wiederholung";
            //
            // radioButtonEveryDay
            //
            radioButtonEveryDay.AutoSize = true;
            radioButtonEveryDay.Checked = true;
            radioButtonEveryDay.Location = new Point(8, 45);
            radioButtonEveryDay.Name = "radioButtonEveryDay";
            radioButtonEveryDay.Size = new Size(14, 13);
            radioButtonEveryDay.TabIndex = 1;
            radioButtonEveryDay.TabStop = true;
            radioButtonEveryDay.UseVisualStyleBackColor = true;
            radioButtonEveryDay.CheckedChanged += radioButtonEveryDay_CheckedChanged;
            //
            // numericUpDownDailyFrequency
            //
            numericUpDownDailyFrequency.Location = new Point(71, 43);
            numericUpDownDailyFrequency.Maximum = 999;
            numericUpDownDailyFrequency.Minimum = 1;
            numericUpDownDailyFrequency.Name = "numericUpDownDailyFrequency";
            numericUpDownDailyFrequency.Size = new Size(49, 20);
            numericUpDownDailyFrequency.TabIndex = 2;
            numericUpDownDailyFrequency.Value = 1;
            numericUpDownDailyFrequency.ValueChanged += numericUpDownDailyFrequency_ValueChanged;
            //
            // labelDay
            //
            labelDay.AutoSize = true;
            labelDay.Location = new Point(122, 45);
            labelDay.Name = "labelDay";
            labelDay.Size = new Size(26, 13);
            labelDay.TabIndex = 3;
            labelDay.Text = "Tag";
            //
            // labelWorkDay
            //
            labelWorkDay.AutoSize = true;
            labelWorkDay.Enabled = false;
            labelWorkDay.Location = new Point(124, 72);
            labelWorkDay.Name = "labelWorkDay";
            labelWorkDay.Size = new Size(90, 13);
            labelWorkDay.TabIndex = 9;
            labelWorkDay.Text = "Arbeitstag (Mo-Fr)";
            //
            // numericUpDownWorkDayFrequency
            //
            numericUpDownWorkDayFrequency.Enabled = false;
            numericUpDownWorkDayFrequency.Location = new Point(70, 70);
            numericUpDownWorkDayFrequency.Maximum = 999;
            numericUpDownWorkDayFrequency.Minimum = 1;
            numericUpDownWorkDayFrequency.Name = "numericUpDownWorkDayFrequency";
            numericUpDownWorkDayFrequency.Size = new Size(49, 20);
            numericUpDownWorkDayFrequency.TabIndex = 8;
            numericUpDownWorkDayFrequency.Value = 1;
            numericUpDownWorkDayFrequency.ValueChanged += numericUpDownWorkDayFrequency_ValueChanged;
            //
            // radioButtonEveryWorkDay
            //
            radioButtonEveryWorkDay.AutoSize = true;
            radioButtonEveryWorkDay.Location = new Point(8, 72);
            radioButtonEveryWorkDay.Name = "radioButtonEveryWorkDay";
            radioButtonEveryWorkDay.Size = new Size(14, 13);
            radioButtonEveryWorkDay.TabIndex = 7;
            radioButtonEveryWorkDay.TabStop = true;
            radioButtonEveryWorkDay.UseVisualStyleBackColor = true;
            radioButtonEveryWorkDay.CheckedChanged += radioButtonEveryWorkDay_CheckedChanged;
            //
            // labelEvery2
            //
            labelEvery2.AutoSize = true;
            labelEvery2.Enabled = false;
            labelEvery2.Location = new Point(29, 72);
            labelEvery2.Name = "labelEvery2";
            labelEvery2.Size = new Size(36, 13);
            labelEvery2.TabIndex = 10;
            labelEvery2.Text = "Jeden";
            //
            // labelEvery1
            //
            labelEvery1.AutoSize = true;
            labelEvery1.Location = new Point(29, 45);
            labelEvery1.Name = "labelEvery1";
            labelEvery1.Size = new Size(36, 13);
            labelEvery1.TabIndex = 11;
            labelEvery1.Text = "Jeden";
            labelEvery1.MouseDown += new MouseEventHandler(labelEvery1_MouseDown);
            //
            // RecurrenceDailyDetailsView
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(labelEvery1);
            Controls.Add(labelEvery2);
            Controls.Add(labelWorkDay);
            Controls.Add(numericUpDownWorkDayFrequency);
            Controls.Add(radioButtonEveryWorkDay);
            Controls.Add(labelDay);
            Controls.Add(numericUpDownDailyFrequency);
            Controls.Add(radioButtonEveryDay);
            Controls.Add(labelRecurrenceType);
            Name = "RecurrenceDailyDetailsView";
            Size = new Size(429, 233);
            ((System.ComponentModel.ISupportInitialize)numericUpDownDailyFrequency).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDownWorkDayFrequency).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
