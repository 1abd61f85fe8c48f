/*
 * Edits a monthly recurrence rule held in one Recurrence object, into which each input's change
 * handler writes directly. Two radio buttons pick the mode: a day number every N months
 * (RecurrenceMonthly1), or an nth workday, weekend day or weekday in the month
 * (RecurrenceMonthly2). Their shared handler sets the type and enables only the matching inputs.
 * Loading a rule resets the combo boxes, copies the incoming fields, then pushes them into the
 * controls, whose handlers write the same values back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Aufgaben.Data;

namespace Aufgaben.Dialogs {
    /// <summary>
    /// User control for viewing and editing the details of a monthly recurrence rule.
    /// </summary>
    public class RecurrenceMonthlyView : UserControl, IRecurrenceDetailsView {
        /// <summary>
        /// This instance is never replaced. The setter copies into it, so the object returned by
        /// the getter stays live and reflects every later edit in the control.
        /// </summary>
        private readonly Recurrence recurrenceData;

        /// <summary>
        /// The object passed to the setter is never kept. Its fields are copied into the held
        /// instance, so later changes to that object do not reach this control.
        /// </summary>
        public Recurrence RecurrenceData {
            get {
                return recurrenceData;
            }
            set {
                // A null value is ignored and leaves the current rule unchanged.
                SetRecurrenceData(value);
            }
        }

        /// <summary>
        /// Default class constructor
        /// </summary>
        public RecurrenceMonthlyView() {
            // This runs while recurrenceData is still null. The designer code assigns Checked and
            // Value before it wires their handlers, so none of the handlers that write to the
            // field fires here. Keep that order when editing the designer code.
            InitializeComponent();

            // NthSpecialDayInMonth 0 matches the first entry of the position list.
            recurrenceData = new Recurrence {
                RecurrenceType = Recurrence.RecurrenceTypes.RecurrenceMonthly1,
                RecurrenceInterval = 1,
                SpecialRecurrenceDay = Recurrence.SpecialRecurrenceDays.Workday,
                NthSpecialDayInMonth = 0,
                DayInMonth = DateTime.Today.Day
            };
            // The designer's day field shows 1; it shows the stored day instead (its handler
            // writes the same value back).
            numericUpDownDayInMonth.Value = recurrenceData.DayInMonth;
        }

        private void comboBoxPosition_SelectedIndexChanged(object sender, EventArgs e) {
            // The item index is stored as is, so 0 is "Ersten" and 5 is "Letzten". Reordering or
            // inserting items changes the stored meaning.
            recurrenceData.NthSpecialDayInMonth = comboBoxPosition.SelectedIndex;
        }

        private void comboBoxValue_SelectedIndexChanged(object sender, EventArgs e) {
            // This index order must match the items of comboBoxValue and the reverse mapping in
            // SetRecurrenceData. Any other index, including -1 for no selection, throws.
            switch (comboBoxValue.SelectedIndex) {
                case 0:
                recurrenceData.SpecialRecurrenceDay = Recurrence.SpecialRecurrenceDays.Workday;
                break;

                case 1:
                recurrenceData.SpecialRecurrenceDay = Recurrence.SpecialRecurrenceDays.WeekendDay;
                break;

                case 2:
                recurrenceData.SpecialRecurrenceDay = Recurrence.SpecialRecurrenceDays.Monday;
                break;

                case 3:
                recurrenceData.SpecialRecurrenceDay = Recurrence.SpecialRecurrenceDays.Tuesday;
                break;

                case 4:
                recurrenceData.SpecialRecurrenceDay = Recurrence.SpecialRecurrenceDays.Wednesday;
                break;

                case 5:
                recurrenceData.SpecialRecurrenceDay = Recurrence.SpecialRecurrenceDays.Thursday;
                break;

                case 6:
                recurrenceData.SpecialRecurrenceDay = Recurrence.SpecialRecurrenceDays.Friday;
                break;

                case 7:
                recurrenceData.SpecialRecurrenceDay = Recurrence.SpecialRecurrenceDays.Saturday;
                break;

                case 8:
                recurrenceData.SpecialRecurrenceDay = Recurrence.SpecialRecurrenceDays.Sunday;
                break;

                default:
                throw new InvalidOperationException(string.Format("Ungültiger Index für den Wert: {0}", comboBoxValue.SelectedIndex));
            }
        }

        /// <summary>
        /// The designer limits this control to 1..31, and it is enabled only in the day-number
        /// mode, so picking 15 stores DayInMonth 15. The handler also runs when the constructor or
        /// SetRecurrenceData assigns a different Value, and writes that number back.
        /// </summary>
        private void numericUpDownDayInMonth_ValueChanged(object sender, EventArgs e) {
            recurrenceData.DayInMonth = (int)numericUpDownDayInMonth.Value;
        }

        /// <summary>
        /// The designer range 1..999 bounds what the user can store, so picking 3 stores
        /// RecurrenceInterval 3. A differing Value assigned by SetRecurrenceData also lands here
        /// and writes the same number back.
        /// </summary>
        private void numericUpDownInterval_ValueChanged(object sender, EventArgs e) {
            recurrenceData.RecurrenceInterval = (int)numericUpDownInterval.Value;
        }

        /// <summary>
        /// This handler never runs during construction, because it is attached after Checked is
        /// set. The designer's initial Enabled, ForeColor and Visible values are therefore the ones
        /// this method would set for the day-number mode, and the two must be kept in step.
        /// </summary>
        private void radioButtonMonthMode_CheckedChanged(object sender, EventArgs e) {
            // Both radio buttons share this handler, and switching modes raises it twice, once per
            // button. Reading the first button's state rather than sender gives both calls the
            // same result.
            SetGUIControlsEnabled(radioButtonEveryNthDayInMonth.Checked);
        }

        /// <summary>
        /// The checked radio button is what sets RecurrenceType. The due date hint shows only in
        /// the special-day mode.
        /// </summary>
        private void SetGUIControlsEnabled(bool everyMonth) {
            // True selects RecurrenceMonthly1, which activates the interval and day inputs and
            // their labels and deactivates the position and value combos. False selects
            // RecurrenceMonthly2 and inverts each of these settings.
            if (everyMonth) {
                recurrenceData.RecurrenceType = Recurrence.RecurrenceTypes.RecurrenceMonthly1;
                labelEvery1.ForeColor = SystemColors.ControlText;
                labelEvery2.ForeColor = SystemColors.GrayText;
            } else {
                recurrenceData.RecurrenceType = Recurrence.RecurrenceTypes.RecurrenceMonthly2;
                labelEvery1.ForeColor = SystemColors.GrayText;
                labelEvery2.ForeColor = SystemColors.ControlText;
            }

            labelMonthlyDueDateHint.Visible = !everyMonth;
            comboBoxPosition.Enabled = !everyMonth;
            comboBoxValue.Enabled = !everyMonth;
            numericUpDownInterval.Enabled = everyMonth;
            numericUpDownDayInMonth.Enabled = everyMonth;
            labelDayOfMonth.Enabled = everyMonth;
            labelMonth.Enabled = everyMonth;
            labelInMonth.Enabled = !everyMonth;
        }

        /// <summary>
        /// Loads a rule in three steps. It resets both combos to their first item, then copies the
        /// interval and type. Only for the two monthly types does it then copy the day fields,
        /// check a radio button and set that mode's inputs. The inputs of the inactive mode are not
        /// set from the copied fields.
        /// </summary>
        private void SetRecurrenceData(Recurrence value) {
            if (value != null) {
                // These resets fire the combo handlers, which overwrite SpecialRecurrenceDay with
                // Workday and NthSpecialDayInMonth with 0. The copies from value must come after
                // them.
                comboBoxValue.SelectedIndex = 0;
                comboBoxPosition.SelectedIndex = 0;

                // These two fields are copied for any non-null rule, including one of a
                // non-monthly type.
                recurrenceData.RecurrenceInterval = value.RecurrenceInterval;
                recurrenceData.RecurrenceType = value.RecurrenceType;

                // For any other type only the interval and type are taken over. No radio button or
                // value control is updated.
                if ((recurrenceData.RecurrenceType == Recurrence.RecurrenceTypes.RecurrenceMonthly1) || (recurrenceData.RecurrenceType == Recurrence.RecurrenceTypes.RecurrenceMonthly2)) {
                    recurrenceData.DayInMonth = value.DayInMonth;
                    recurrenceData.NthSpecialDayInMonth = value.NthSpecialDayInMonth;
                    recurrenceData.SpecialRecurrenceDay = value.SpecialRecurrenceDay;

                    if (recurrenceData.RecurrenceType == Recurrence.RecurrenceTypes.RecurrenceMonthly2) {
                        // Checking this button unchecks its sibling, and each button whose state
                        // changes raises CheckedChanged. That runs SetGUIControlsEnabled(false),
                        // which sets RecurrenceMonthly2 again. If the button was already checked,
                        // no event fires.
                        radioButtonEveryNthSpecialDayInMonth.Checked = true;

                        // This is the inverse of comboBoxValue_SelectedIndexChanged. Each
                        // assignment that changes the index fires that handler, which maps it
                        // back, so Friday becomes 6 and 6 becomes Friday. Index 0 after the reset
                        // fires nothing, and the data already holds Workday.
                        switch (recurrenceData.SpecialRecurrenceDay) {
                            case Recurrence.SpecialRecurrenceDays.Workday:
                            comboBoxValue.SelectedIndex = 0;
                            break;

                            case Recurrence.SpecialRecurrenceDays.WeekendDay:
                            comboBoxValue.SelectedIndex = 1;
                            break;

                            case Recurrence.SpecialRecurrenceDays.Monday:
                            comboBoxValue.SelectedIndex = 2;
                            break;

                            case Recurrence.SpecialRecurrenceDays.Tuesday:
                            comboBoxValue.SelectedIndex = 3;
                            break;

                            case Recurrence.SpecialRecurrenceDays.Wednesday:
                            comboBoxValue.SelectedIndex = 4;
                            break;

                            case Recurrence.SpecialRecurrenceDays.Thursday:
                            comboBoxValue.SelectedIndex = 5;
                            break;

                            case Recurrence.SpecialRecurrenceDays.Friday:
                            comboBoxValue.SelectedIndex = 6;
                            break;

                            case Recurrence.SpecialRecurrenceDays.Saturday:
                            comboBoxValue.SelectedIndex = 7;
                            break;

                            case Recurrence.SpecialRecurrenceDays.Sunday:
                            comboBoxValue.SelectedIndex = 8;
                            break;

                            // This throws after the interval, type and day fields were copied, so
                            // the held rule keeps them while the value combo still shows its first
                            // item.
                            default:
                            throw new InvalidOperationException(string.Format("Ungültiger Wert für SpecialRecurrenceDay {0}", recurrenceData.SpecialRecurrenceDay));
                        }

                        // NthSpecialDayInMonth is used directly as the item index, so it must lie
                        // in 0..5 or the ComboBox throws ArgumentOutOfRangeException.
                        comboBoxPosition.SelectedIndex = recurrenceData.NthSpecialDayInMonth;
                    } else {
                        // This follows the same event sequence as the special-day button. A state
                        // change runs SetGUIControlsEnabled(true), which sets RecurrenceMonthly1
                        // and enables the interval and day inputs.
                        radioButtonEveryNthDayInMonth.Checked = true;
                        // Values outside 1..999 for the interval or 1..31 for the day make
                        // NumericUpDown throw ArgumentOutOfRangeException; an interval such as 0
                        // falls back to 1 in the control and the data, as in the daily view.
                        // Each assignment also fires its ValueChanged handler, which writes the
                        // same value back.
                        try {
                            numericUpDownInterval.Value = recurrenceData.RecurrenceInterval;
                        } catch (ArgumentOutOfRangeException) {
                            numericUpDownInterval.Value = 1;
                            recurrenceData.RecurrenceInterval = 1;
                        }
                        // This assignment has no catch. A day outside 1..31 leaves the setter with
                        // ArgumentOutOfRangeException after the type, interval and radio button
                        // are already applied.
                        numericUpDownDayInMonth.Value = recurrenceData.DayInMonth;
                    }
                }
            }
        }

        #region Windows Designer Code

        /// <summary>
        /// Nothing in this class assigns components, so it stays null and Dispose skips it.
        /// </summary>
        private IContainer components;
        private Label labelRecurrenceType;
        private RadioButton radioButtonEveryNthDayInMonth;
        private Label labelEvery1;
        private NumericUpDown numericUpDownInterval;
        private Label labelMonth;
        private NumericUpDown numericUpDownDayInMonth;
        private Label labelDayOfMonth;
        private RadioButton radioButtonEveryNthSpecialDayInMonth;
        private Label labelEvery2;
        private ComboBox comboBoxPosition;
        private ComboBox comboBoxValue;
        private Label labelInMonth;
        private Label labelMonthlyDueDateHint;

        /// <summary>
        /// base.Dispose also disposes the child controls added to Controls, so only the components
        /// container is handled here.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls in the day-number mode's state, with both combos starting
        /// without a selected item. Each control gets Checked, Value or Items before its handler is
        /// attached, which the constructor relies on. BeginInit and EndInit let each NumericUpDown
        /// take Minimum, Maximum and Value in any order, and SuspendLayout defers layout until
        /// every control is added.
        /// </summary>
        private void InitializeComponent() {
            labelRecurrenceType = new System.Windows.Forms.Label();
            radioButtonEveryNthDayInMonth = new System.Windows.Forms.RadioButton();
            labelEvery1 = new System.Windows.Forms.Label();
            numericUpDownInterval = new System.Windows.Forms.NumericUpDown();
            labelMonth = new System.Windows.Forms.Label();
            numericUpDownDayInMonth = new System.Windows.Forms.NumericUpDown();
            labelDayOfMonth = new System.Windows.Forms.Label();
            radioButtonEveryNthSpecialDayInMonth = new System.Windows.Forms.RadioButton();
            labelEvery2 = new System.Windows.Forms.Label();
            comboBoxPosition = new System.Windows.Forms.ComboBox();
            comboBoxValue = new System.Windows.Forms.ComboBox();
            labelInMonth = new System.Windows.Forms.Label();
            labelMonthlyDueDateHint = new System.Windows.Forms.Label();
            ((ISupportInitialize)(numericUpDownInterval)).BeginInit();
            ((ISupportInitialize)(numericUpDownDayInMonth)).BeginInit();
            SuspendLayout();
            // 
            // labelRecurrenceType
            // 
            labelRecurrenceType.AutoSize = true;
            labelRecurrenceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelRecurrenceType.Location = new System.Drawing.Point(4, 4);
            labelRecurrenceType.Name = "labelRecurrenceType";
            labelRecurrenceType.Size = new System.Drawing.Size(188, 20);
            labelRecurrenceType.TabIndex = 1;
            labelRecurrenceType.Text = "Monatliche Wiederholung";
            // 
            // radioButtonEveryNthDayInMonth
            // 
            radioButtonEveryNthDayInMonth.AutoSize = true;
            radioButtonEveryNthDayInMonth.Checked = true;
            radioButtonEveryNthDayInMonth.Location = new System.Drawing.Point(8, 50);
            radioButtonEveryNthDayInMonth.Name = "radioButtonEveryNthDayInMonth";
            radioButtonEveryNthDayInMonth.Size = new System.Drawing.Size(14, 13);
            radioButtonEveryNthDayInMonth.TabIndex = 2;
            radioButtonEveryNthDayInMonth.TabStop = true;
            radioButtonEveryNthDayInMonth.UseVisualStyleBackColor = true;
            radioButtonEveryNthDayInMonth.CheckedChanged += new EventHandler(radioButtonMonthMode_CheckedChanged);
            // 
            // labelEvery1
            // 
            labelEvery1.AutoSize = true;
            labelEvery1.Location = new System.Drawing.Point(29, 50);
            labelEvery1.Name = "labelEvery1";
            labelEvery1.Size = new System.Drawing.Size(36, 13);
            labelEvery1.TabIndex = 3;
            labelEvery1.Text = "Jeden";
            // 
            // numericUpDownInterval
            // 
            numericUpDownInterval.Location = new System.Drawing.Point(71, 48);
            numericUpDownInterval.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            numericUpDownInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            numericUpDownInterval.Name = "numericUpDownInterval";
            numericUpDownInterval.Size = new System.Drawing.Size(38, 20);
            numericUpDownInterval.TabIndex = 4;
            numericUpDownInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            numericUpDownInterval.ValueChanged += new EventHandler(numericUpDownInterval_ValueChanged);
            // 
            // labelMonth
            // 
            labelMonth.AutoSize = true;
            labelMonth.Location = new System.Drawing.Point(116, 50);
            labelMonth.Name = "labelMonth";
            labelMonth.Size = new System.Drawing.Size(60, 13);
            labelMonth.TabIndex = 5;
            labelMonth.Text = ". Monat am";
            // 
            // numericUpDownDayInMonth
            // 
            numericUpDownDayInMonth.Location = new System.Drawing.Point(180, 48);
            numericUpDownDayInMonth.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            numericUpDownDayInMonth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            numericUpDownDayInMonth.Name = "numericUpDownDayInMonth";
            numericUpDownDayInMonth.Size = new System.Drawing.Size(41, 20);
            numericUpDownDayInMonth.TabIndex = 6;
            numericUpDownDayInMonth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            numericUpDownDayInMonth.ValueChanged += new EventHandler(numericUpDownDayInMonth_ValueChanged);
            // 
            // labelDayOfMonth
            // 
            labelDayOfMonth.AutoSize = true;
            labelDayOfMonth.Location = new System.Drawing.Point(224, 50);
            labelDayOfMonth.Name = "labelDayOfMonth";
            labelDayOfMonth.Size = new System.Drawing.Size(90, 13);
            labelDayOfMonth.TabIndex = 7;
            labelDayOfMonth.Text = ". Tag des Monats";
            // 
            // radioButtonEveryNthSpecialDayInMonth
            // 
            radioButtonEveryNthSpecialDayInMonth.AutoSize = true;
            radioButtonEveryNthSpecialDayInMonth.Location = new System.Drawing.Point(8, 87);
            radioButtonEveryNthSpecialDayInMonth.Name = "radioButtonEveryNthSpecialDayInMonth";
            radioButtonEveryNthSpecialDayInMonth.Size = new System.Drawing.Size(14, 13);
            radioButtonEveryNthSpecialDayInMonth.TabIndex = 8;
            radioButtonEveryNthSpecialDayInMonth.TabStop = true;
            radioButtonEveryNthSpecialDayInMonth.UseVisualStyleBackColor = true;
            radioButtonEveryNthSpecialDayInMonth.CheckedChanged += new EventHandler(radioButtonMonthMode_CheckedChanged);
            // 
            // labelEvery2
            // 
            labelEvery2.AutoSize = true;
            labelEvery2.ForeColor = System.Drawing.SystemColors.GrayText;
            labelEvery2.Location = new System.Drawing.Point(30, 87);
            labelEvery2.Name = "labelEvery2";
            labelEvery2.Size = new System.Drawing.Size(36, 13);
            labelEvery2.TabIndex = 9;
            labelEvery2.Text = "Jeden";
            // 
            // comboBoxPosition
            // 
            comboBoxPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxPosition.Enabled = false;
            comboBoxPosition.FormattingEnabled = true;
            comboBoxPosition.Items.AddRange(new object[] {
            "Ersten",
            "Zweiten",
            "Dritten",
            "Vierten",
            "Vorletzten",
            "Letzten"});
            comboBoxPosition.Location = new System.Drawing.Point(71, 84);
            comboBoxPosition.Name = "comboBoxPosition";
            comboBoxPosition.Size = new System.Drawing.Size(105, 21);
            comboBoxPosition.TabIndex = 10;
            comboBoxPosition.SelectedIndexChanged += new EventHandler(comboBoxPosition_SelectedIndexChanged);
            // 
            // comboBoxValue
            // 
            comboBoxValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxValue.Enabled = false;
            comboBoxValue.FormattingEnabled = true;
            comboBoxValue.Items.AddRange(new object[] {
            "Arbeitstag",
            "Wochenendtag",
            "Montag",
            "Dienstag",
            "Mittwoch",
            "Donnerstag",
            "Freitag",
            "Samstag",
            "Sonntag"});
            comboBoxValue.Location = new System.Drawing.Point(182, 84);
            comboBoxValue.Name = "comboBoxValue";
            comboBoxValue.Size = new System.Drawing.Size(121, 21);
            comboBoxValue.TabIndex = 11;
            comboBoxValue.SelectedIndexChanged += new EventHandler(comboBoxValue_SelectedIndexChanged);
            // 
            // labelInMonth
            // 
            labelInMonth.AutoSize = true;
            labelInMonth.Enabled = false;
            labelInMonth.Location = new System.Drawing.Point(310, 91);
            labelInMonth.Name = "labelInMonth";
            labelInMonth.Size = new System.Drawing.Size(51, 13);
            labelInMonth.TabIndex = 12;
            labelInMonth.Text = "Im Monat";
            // 
            // labelMonthlyDueDateHint
            // 
            labelMonthlyDueDateHint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            labelMonthlyDueDateHint.Location = new System.Drawing.Point(8, 127);
            labelMonthlyDueDateHint.Name = "labelMonthlyDueDateHint";
            labelMonthlyDueDateHint.Size = new System.Drawing.Size(379, 52);
            labelMonthlyDueDateHint.TabIndex = 13;
            labelMonthlyDueDateHint.Text = "Hinweis: das Fälligkeits- und Beginndatum wird beim Speichern der Aufgabe automatisch auf den nächsten gültigen Termin der gewählten  Wiederholungsregel gesetzt!";
            labelMonthlyDueDateHint.Visible = false;
            // 
            // RecurrenceMonthlyView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(labelMonthlyDueDateHint);
            Controls.Add(labelInMonth);
            Controls.Add(comboBoxValue);
            Controls.Add(comboBoxPosition);
            Controls.Add(labelEvery2);
            Controls.Add(radioButtonEveryNthSpecialDayInMonth);
            Controls.Add(labelDayOfMonth);
            Controls.Add(numericUpDownDayInMonth);
            Controls.Add(labelMonth);
            Controls.Add(numericUpDownInterval);
            Controls.Add(labelEvery1);
            Controls.Add(radioButtonEveryNthDayInMonth);
            Controls.Add(labelRecurrenceType);
            Name = "RecurrenceMonthlyView";
            Size = new System.Drawing.Size(429, 233);
            ((ISupportInitialize)(numericUpDownInterval)).EndInit();
            ((ISupportInitialize)(numericUpDownDayInMonth)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Windows Designer Code
    }
}
