/*
 * Shows the reminder for one due task and lets the user finish it, edit it, turn its alert off,
 * snooze it, or pause every reminder. Each button handler calls one of the static helpers and then
 * closes the window; after editing, the window closes only when the edit was confirmed. The sound
 * starts in Shown and is disposed in FormClosed. Snooze and TurnOff change the task's Alert in
 * place and save nothing, while PauseAll writes the settings at once.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Aufgaben.Data;
using Aufgaben.Tools;
using Calravex.Utils.Logging;

namespace Aufgaben.Dialogs
{
    /// <summary>
    /// The reminder window for one due task (opened by DialogsController.ShowAlert). Every action
    /// closes it; the static helpers are shared with MultipleAufgabenErinnerungView.
    /// </summary>
    internal class AufgabenErinnerungView : Form
    {
        /// <summary>
        /// The task shown here; the helpers change its Alert object directly rather than a copy.
        /// </summary>
        private readonly Task task;
        /// <summary>
        /// Set in Shown, and stays null when no sound is played.
        /// </summary>
        private MP3Player mp3Player;

        private Label labelTitle;
        private Label labelDueDate;
        private TextBox textBoxDetails;
        private Button buttonErledigt;
        private Button buttonBearbeiten;
        private Button buttonErinnerungAus;
        private NumericUpDown numericUpDownSnooze;
        private Label labelMinuten;
        private Button buttonSnooze;
        private ComboBox comboBoxPause;
        private Button buttonPause;

        public AufgabenErinnerungView(Task task)
        {
            InitializeComponent();
            // Manual makes the form keep whatever Location is given to it, so that Load can place
            // it in a corner.
            StartPosition = Settings.Instance.AlertPosition == AlertPosition.Center ? FormStartPosition.CenterScreen : FormStartPosition.Manual;
            this.task = task;
            labelTitle.Text = task.Title;
            labelDueDate.Text = "Fällig: " + task.DueDateForDisplay;
            textBoxDetails.Text = task.Details;
            // The control's Minimum is 1, and a value below it would throw; for example, a
            // DefaultAlarmSleep of 0 becomes 1.
            numericUpDownSnooze.Value = Math.Max(1, Settings.Instance.DefaultAlarmSleep);
            comboBoxPause.DataSource = Zeitraeume.ErinnerungDeaktivieren;
        }

        /// <summary>
        /// Snoozes the alert for the given minutes: the alert itself is turned off, so only the
        /// snoozed alert fires again.
        /// </summary>
        internal static void Snooze(Task task, int minutes)
        {
            // With AlertEnabled off the original AlertTime cannot fire again, so only SnoozedAlert
            // remains. For example, snoozing 10 minutes at 14:05 sets it to 14:15.
            task.Alert.AlertEnabled = false;
            task.Alert.AlertIsSnoozed = true;
            task.Alert.SnoozedAlert = DateTime.Now.AddMinutes(minutes);
        }

        /// <summary>
        /// Turns this reminder off, a pending snooze included; the alert time is kept.
        /// </summary>
        internal static void TurnOff(Task task)
        {
            task.Alert.AlertEnabled = false;
            // SnoozedAlert keeps its old value, but it is ignored once the flag is cleared.
            task.Alert.AlertIsSnoozed = false;
        }

        /// <summary>
        /// Pauses all reminders for the chosen span (showAlarm honours ErinnerungenInaktivBis).
        /// </summary>
        internal static void PauseAll(Zeitraum zeitraum)
        {
            // For example, a one-hour span chosen at 09:00 pauses reminders until 10:00; saving
            // right away keeps the pause if the program ends.
            Settings.Instance.ErinnerungenInaktivBis = DateTime.Now.Add(zeitraum.Value);
            Settings.Save();
        }

        /// <summary>
        /// Opens the task in EditTaskView; on OK the edited copy takes the task's place in
        /// TasksController.Tasks and is returned, otherwise null.
        /// </summary>
        internal static Task Edit(Task task, IWin32Window owner)
        {
            using (var editTaskView = new EditTaskView(task, true))
            {
                if (editTaskView.ShowDialog(owner) != DialogResult.OK) return null;
                // ReferenceEquals finds this very object, not an equal one. When it is no longer
                // in the list (index -1), the list stays unchanged, but the edited task is still
                // returned.
                var index = TasksController.Tasks.FindIndex(t => ReferenceEquals(t, task));
                if (index >= 0) TasksController.Tasks[index] = editTaskView.Task;
                return editTaskView.Task;
            }
        }

        /// <summary>
        /// Speaks the text when Settings.TextToSpeech and plays the alarm sound when
        /// Settings.PlaySoundOnAlarm (the user's file when UseUserSound and it exists, else
        /// aufgaben-alarm.mp3 beside the exe). Returns the playing player, or null.
        /// </summary>
        internal static MP3Player StartAlarmOutput(string text)
        {
            // Speech does not depend on the sound settings, so it can run without any sound.
            if (Settings.Instance.TextToSpeech) TextToSpeech.Instance.Speak(text);
            if (!Settings.Instance.PlaySoundOnAlarm) return null;

            var songFile = Path.Combine(Application.StartupPath, "aufgaben-alarm.mp3");
            // A missing user file falls back to the bundled sound rather than to silence.
            if (Settings.Instance.UseUserSound && File.Exists(Settings.Instance.UserSoundFile))
            {
                songFile = Settings.Instance.UserSoundFile;
            }
            if (!File.Exists(songFile)) return null;

            var player = new MP3Player();
            try
            {
                player.Open(songFile);
                player.Play();
            }
            catch (MciException ex)
            {
                Logger.Instance.Exception(Logger.LogLevel.Warn, "Fehler beim Abspielen des Erinnerungsklangs", ex);
            }
            // The player is returned even after an MCI error, so the caller still owns it and
            // disposes it.
            return player;
        }

        private void AufgabenErinnerungView_Load(object sender, EventArgs e)
        {
            // Centred through StartPosition (set in the constructor); the corners are set here.
            DialogTools.SetPosition(this);
        }

        private void AufgabenErinnerungView_Shown(object sender, EventArgs e)
        {
            // Starting the output here rather than in the constructor makes it begin only once the
            // window is visible.
            mp3Player = StartAlarmOutput(task.Title);
        }

        private void AufgabenErinnerungView_FormClosed(object sender, FormClosedEventArgs e)
        {
            mp3Player?.Dispose();
        }

        private void buttonErledigt_Click(object sender, EventArgs e)
        {
            TasksController.FinishTask(task, false);
            Close();
        }

        private void buttonBearbeiten_Click(object sender, EventArgs e)
        {
            // A cancelled edit leaves the reminder open, so another action can still be chosen.
            if (Edit(task, this) != null) Close();
        }

        private void buttonErinnerungAus_Click(object sender, EventArgs e)
        {
            TurnOff(task);
            Close();
        }

        private void buttonSnooze_Click(object sender, EventArgs e)
        {
            Snooze(task, (int)numericUpDownSnooze.Value);
            Close();
        }

        private void buttonPause_Click(object sender, EventArgs e)
        {
            PauseAll((Zeitraum)comboBoxPause.SelectedItem);
            Close();
        }

        /// <summary>
        /// AcceptButton makes Enter snooze, and ControlBox false hides the title-bar close box, so
        /// the window is normally closed through its action buttons.
        /// </summary>
        private void InitializeComponent()
        {
            labelTitle = new Label();
            labelDueDate = new Label();
            textBoxDetails = new TextBox();
            buttonErledigt = new Button();
            buttonBearbeiten = new Button();
            buttonErinnerungAus = new Button();
            numericUpDownSnooze = new NumericUpDown();
            labelMinuten = new Label();
            buttonSnooze = new Button();
            comboBoxPause = new ComboBox();
            buttonPause = new Button();
            ((System.ComponentModel.ISupportInitialize)numericUpDownSnooze).BeginInit();
            SuspendLayout();
            //
            // labelTitle
            //
            labelTitle.AutoEllipsis = true;
            labelTitle.Font = new Font(Font, FontStyle.Bold);
            labelTitle.Location = new Point(12, 9);
            labelTitle.Name = "labelTitle";
            labelTitle.Size = new Size(376, 20);
            //
            // labelDueDate
            //
            labelDueDate.Location = new Point(12, 31);
            labelDueDate.Name = "labelDueDate";
            labelDueDate.Size = new Size(376, 18);
            //
            // textBoxDetails
            //
            textBoxDetails.Location = new Point(12, 52);
            textBoxDetails.Multiline = true;
            textBoxDetails.Name = "textBoxDetails";
            textBoxDetails.ReadOnly = true;
            textBoxDetails.ScrollBars = ScrollBars.Vertical;
            textBoxDetails.Size = new Size(376, 70);
            textBoxDetails.TabStop = false;
            //
            // buttonErledigt
            //
            buttonErledigt.Location = new Point(12, 132);
            buttonErledigt.Name = "buttonErledigt";
            buttonErledigt.Size = new Size(118, 25);
            buttonErledigt.Text = "Erledigt";
            buttonErledigt.Click += buttonErledigt_Click;
            //
            // buttonBearbeiten
            //
            buttonBearbeiten.Location = new Point(141, 132);
            buttonBearbeiten.Name = "buttonBearbeiten";
            buttonBearbeiten.Size = new Size(118, 25);
            buttonBearbeiten.Text = "Bearbeiten...";
            buttonBearbeiten.Click += buttonBearbeiten_Click;
            //
            // buttonErinnerungAus
            //
            buttonErinnerungAus.Location = new Point(270, 132);
            buttonErinnerungAus.Name = "buttonErinnerungAus";
            buttonErinnerungAus.Size = new Size(118, 25);
            buttonErinnerungAus.Text = "Erinnerung aus";
            buttonErinnerungAus.Click += buttonErinnerungAus_Click;
            //
            // numericUpDownSnooze
            //
            numericUpDownSnooze.Location = new Point(12, 167);
            numericUpDownSnooze.Maximum = 9999;
            numericUpDownSnooze.Minimum = 1;
            numericUpDownSnooze.Name = "numericUpDownSnooze";
            numericUpDownSnooze.Size = new Size(60, 20);
            //
            // labelMinuten
            //
            labelMinuten.Location = new Point(78, 170);
            labelMinuten.Name = "labelMinuten";
            labelMinuten.Size = new Size(60, 18);
            labelMinuten.Text = "Minuten";
            //
            // buttonSnooze
            //
            buttonSnooze.Location = new Point(141, 164);
            buttonSnooze.Name = "buttonSnooze";
            buttonSnooze.Size = new Size(247, 25);
            buttonSnooze.Text = "Später erinnern";
            buttonSnooze.Click += buttonSnooze_Click;
            //
            // comboBoxPause
            //
            comboBoxPause.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxPause.Location = new Point(12, 199);
            comboBoxPause.Name = "comboBoxPause";
            comboBoxPause.Size = new Size(118, 21);
            //
            // buttonPause
            //
            buttonPause.Location = new Point(141, 197);
            buttonPause.Name = "buttonPause";
            buttonPause.Size = new Size(247, 25);
            buttonPause.Text = "Alle Erinnerungen pausieren";
            buttonPause.Click += buttonPause_Click;
            //
            // AufgabenErinnerungView
            //
            AcceptButton = buttonSnooze;
            ClientSize = new Size(400, 234);
            ControlBox = false;
            Controls.Add(labelTitle);
            Controls.Add(labelDueDate);
            Controls.Add(textBoxDetails);
            Controls.Add(buttonErledigt);
            Controls.Add(buttonBearbeiten);
            Controls.Add(buttonErinnerungAus);
            Controls.Add(numericUpDownSnooze);
            Controls.Add(labelMinuten);
            Controls.Add(buttonSnooze);
            Controls.Add(comboBoxPause);
            Controls.Add(buttonPause);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "AufgabenErinnerungView";
            Text = "Erinnerung";
            Load += AufgabenErinnerungView_Load;
            Shown += AufgabenErinnerungView_Shown;
            FormClosed += AufgabenErinnerungView_FormClosed;
            ((System.ComponentModel.ISupportInitialize)numericUpDownSnooze).EndInit();
            ResumeLayout(false);
        }
    }
}
