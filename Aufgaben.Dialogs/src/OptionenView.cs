/*
 * Options dialog that copies the stored settings into its controls when it is built, then writes
 * each user change straight back through Settings.Instance followed by Settings.Save. The
 * constructor binds the combo boxes to item lists first and calls LoadSettings last. LoadSettings
 * sets settingsLoaded only at its very end, and handlers that test this flag ignore the change
 * events raised while the controls are being filled. Backups are not run here: the dialog raises
 * ExecuteBackupClicked for its owner. The sound test switches one button between a play handler
 * and a stop handler around a short-lived MP3Player.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aufgaben.Data;
using Aufgaben.Helpsystem;
using Aufgaben.Tools;
using Calravex.Utils.Logging;

namespace Aufgaben.Dialogs
{
  public partial class OptionenView : Form
  {
    /// <summary>
    /// One item per DefaultBeginDate enum value, bound as the data source of comboBoxBeginn, so
    /// LoadSettings selects an item by matching the stored enum value rather than by index.
    /// </summary>
    private List<DefaultBeginDateItem> defaultBeginDateItems;
    private List<DefaultDueDateItem> defaultDueDateItems;
    /// <summary>
    /// Display text paired with an AlertPosition; the combo box shows Key and the change handler
    /// stores Value.
    /// </summary>
    private List<KeyValuePair<string, AlertPosition>> erinnerungsDialogPositionen;
    /// <summary>
    /// A new player is created for each test play, and CloseMP3File closes and disposes it again.
    /// </summary>
    private MP3Player mp3Player;
    /// <summary>
    /// Stays false until LoadSettings has filled every control; guarded handlers return early while
    /// it is false, so filling the controls does not save the same values back.
    /// </summary>
    private bool settingsLoaded;

    /// <summary>
    /// Raised only after the user confirms the prompt in buttonBackupNow_Click; subscribers do the
    /// actual backup.
    /// </summary>
    public event EventHandler<EventArgs> ExecuteBackupClicked;

    public OptionenView()
    {
      // The combo boxes must have their data sources before LoadSettings selects items by object,
      // and LoadSettings has to run last because it enables the change handlers.
      InitializeComponent();
      fillDefaultDateItems();
      initializeErinnerungsDialogPositionen();
      Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
      LoadSettings();
    }

    /// <summary>
    /// The label is refreshed because moving may have changed the data path.
    /// </summary>
    private void buttonMoveData_Click(object sender, EventArgs e)
    {
      Settings.MoveDataPath();
      labelDatenPfad.Text = "Datenverzeichnis: " + Settings.GetDataPath();
    }

    private void buttonBackupNow_Click(object sender, EventArgs e)
    {
      if (MessageBox.Show(this, "Klicken Sie auf 'OK', wenn Sie eine Sicherung der Daten durchführen wollen. Die Sicherung wird im Hintergrund durchgeführt.",
                          "Frage", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
      {
        // Without subscribers the confirmed click does nothing.
        ExecuteBackupClicked?.Invoke(this, EventArgs.Empty);
      }
    }

    private void buttonChooseSoundFile_Click(object sender, EventArgs e)
    {
      if (openSoundFileDialog.ShowDialog(this) == DialogResult.OK)
      {
        // The path is saved and shown only if the file exists; cancelling leaves the stored sound
        // file unchanged.
        if (File.Exists(openSoundFileDialog.FileName))
        {
          Settings.Instance.UserSoundFile = openSoundFileDialog.FileName;
          Settings.Save();
          labelSoundFile.Text = Settings.Instance.UserSoundFile;
        }
      }
    }

    private void buttonDelete_Click(object sender, EventArgs e)
    {
      TasksController.DeleteOldDoneTasks((int) numericUpDownDeleteOldTasksDays.Value, false);
    }

    private void buttonEditCathegories_Click(object sender, EventArgs e)
    {
      DialogsController.EditCategories();
    }

    private void buttonKlebezettelImport_Click(object sender, EventArgs e)
    {
      // The result both toggles the "already done" label and is stored, so a failed import also
      // clears a flag that was set before.
      var success = ImportKlebezettelData.ImportDataFromKlebezettel();
      labelKlebezettelImportInfo.Visible = success;
      Settings.Instance.ImportedFromKlebezettel = success;
      Settings.Save();
    }

    private void buttonRestore_Click(object sender, EventArgs e)
    {
      // The restart runs only when RestoreData returns true; otherwise the dialog stays open and
      // nothing is reported here.
      if (BackupAndRestore.RestoreData(Settings.GetDataPath()))
      {
        MessageBox.Show("Die Daten wurden wiederhergestellt.\nNach einem Klick auf \"OK\" wird das Programm neu gestartet.",
                        "Datenwiederherstellung", MessageBoxButtons.OK, MessageBoxIcon.Information);
        SysTools.RestartApplication("restartedAfterRestore");
      }
    }

    private void buttonTestSound_Click(object sender, EventArgs e)
    {
      mp3Player = new MP3Player();
      // Starts from the bundled file next to the executable and switches to the user file only
      // when UseUserSound is set and that file exists. If neither file exists, nothing happens.
      var songFile = Path.Combine(Application.StartupPath, "aufgaben-alarm.mp3");
      if (Settings.Instance.UseUserSound && File.Exists(Settings.Instance.UserSoundFile))
      {
        songFile = Settings.Instance.UserSoundFile;
      }
      if (File.Exists(songFile))
      {
        // The handler is removed before the stop handler is added, so only one handler is attached
        // to the button at a time and the same button now stops playback.
        buttonTestSound.Click -= buttonTestSound_Click;
        buttonTestSound.Text = "Stop";
        buttonTestSound.Click += buttonTestSoundStop_Click;
        // The file chooser stays disabled during playback; CloseMP3File enables it again.
        buttonChooseSoundFile.Enabled = false;
        try
        {
          mp3Player.Open(songFile);
          // A natural end of the song restores the play state through mp3Player_SongEnd.
          mp3Player.SongEnd += mp3Player_SongEnd;
          mp3Player.Play();
        }
        catch (Exception)
        {
          MessageBox.Show("Die gewählte Datei ist nicht kompatibel. Bitte wählen Sie eine andere Datei.",
                          "Fehler bei der Wiedergabe", MessageBoxButtons.OK, MessageBoxIcon.Error);
          // Back to the play state, as after Stop.
          CloseMP3File();
        }
      }
    }

    private void buttonTestSoundStop_Click(object sender, EventArgs e)
    {
      // Called only while the stop handler is attached, which means a player exists and has been
      // opened.
      mp3Player.Stop();
      CloseMP3File();
    }

    /// <summary>
    /// Also wired to the button's Click and to numericUpDownDeleteOldTasksDays.ValueChanged, so the
    /// on/off flag and the day count are always saved together.
    /// </summary>
    private void checkBoxAutocleanDoneTasks_CheckedChanged(object sender, EventArgs e)
    {
      if (!settingsLoaded) return;
      Settings.Instance.AutocleanDoneTasks = checkBoxAutocleanDoneTasks.Checked;
      Settings.Instance.AutocleanDoneTasksDays = (int) numericUpDownDeleteOldTasksDays.Value;
      Settings.Save();
    }

    private void checkBoxDeleteFinishedTasks_CheckedChanged(object sender, EventArgs e)
    {
      if (!settingsLoaded) return;
      Settings.Instance.DefaultDeleteFinishedTasks = checkBoxDeleteFinishedTasks.Checked;
      Settings.Save();
    }

    private void checkBoxDontRemindCleanDoneTasks_CheckedChanged(object sender, EventArgs e)
    {
      Settings.Instance.NoReminderForCleanupDoneTasks = checkBoxDontRemindCleanDoneTasks.Checked;
      Settings.Save();
    }

    private void checkBoxExitQuestion_CheckedChanged(object sender, EventArgs e)
    {
      if (!settingsLoaded) return;
      Settings.Instance.ShowExitQuestion = checkBoxExitQuestion.Checked;
      Settings.Save();
    }

    private void checkBoxFinishOnLinkClick_CheckedChanged(object sender, EventArgs e)
    {
      if (!settingsLoaded) return;
      Settings.Instance.FinishTaskOnLinkClick = checkBoxFinishOnLinkClick.Checked;
      Settings.Save();
    }

    private void checkBoxMoveToTrash_CheckedChanged(object sender, EventArgs e)
    {
      if (!settingsLoaded) return;
      Settings.Instance.DeleteToTrash = checkBoxMoveToTrash.Checked;
      Settings.Save();
    }

    private void checkBoxPlaysound_CheckedChanged(object sender, EventArgs e)
    {
      Settings.Instance.PlaySoundOnAlarm = checkBoxPlaysound.Checked;
      Settings.Save();
    }

    private void checkBoxShowTaskListOnProgramStart_CheckedChanged(object sender, EventArgs e)
    {
      if (!settingsLoaded) return;
      Settings.Instance.ShowTaskListOnProgramStart = checkBoxShowTaskListOnProgramStart.Checked;
      Settings.Save();
    }

    private void checkBoxShowTasksFlyout_CheckedChanged(object sender, EventArgs e)
    {
      if (!settingsLoaded) return;
      Settings.Instance.ShowTasksFlyout = checkBoxShowTasksFlyout.Checked;
      Settings.Save();
    }

    private void checkBoxSprachausgabe_CheckedChanged(object sender, EventArgs e)
    {
      Settings.Instance.TextToSpeech = checkBoxSprachausgabe.Checked;
      Settings.Save();
    }

    private void checkBoxStartOnWindowsStart_CheckedChanged(object sender, EventArgs e)
    {
      if (!settingsLoaded) return;
      // The startup registration is delegated to Settings and is not followed by Settings.Save
      // here.
      Settings.Instance.SetStartOnWindowsStartup(checkBoxStartOnWindowsStart.Checked);
    }

    private void checkBoxSynchronizeDates_CheckedChanged(object sender, EventArgs e)
    {
      if (settingsLoaded)
      {
        Settings.Instance.SynchronizeDates = checkBoxSynchronizeDates.Checked;
        Settings.Save();
      }
    }

    /// <summary>
    /// Undoes the handler swap from buttonTestSound_Click and releases the player. It serves Stop,
    /// song end and playback errors alike.
    /// </summary>
    private void CloseMP3File()
    {
      mp3Player.Close();
      buttonTestSound.Click -= buttonTestSoundStop_Click;
      buttonTestSound.Text = "Klang testen";
      buttonTestSound.Click += buttonTestSound_Click;
      buttonChooseSoundFile.Enabled = true;
      mp3Player.Dispose();
    }

    private void comboBoxBeginn_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!settingsLoaded) return;
      // SelectedItem is a DefaultBeginDateItem because of the data source bound in
      // fillDefaultDateItems.
      Settings.Instance.DefaultBegin =
        (comboBoxBeginn.SelectedItem as DefaultBeginDateItem).DefaultBeginDate;
      Settings.Save();
    }

    private void comboBoxDateDisplayKind_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!settingsLoaded) return;
      // The raw index is stored, so the designer order (relative, date, date with weekday) must
      // match what the readers of DateDisplayKind expect.
      Settings.Instance.DateDisplayKind = comboBoxDateDisplayKind.SelectedIndex;
      Settings.Save();
    }

    private void comboBoxDefaultDueDate_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!settingsLoaded) return;
      Settings.Instance.DefaultDue =
        (comboBoxDefaultDueDate.SelectedItem as DefaultDueDateItem).DefaultDueDate;
      Settings.Save();
    }

    private void comboBoxErinnerung_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!settingsLoaded) return;
      // The index is stored directly. Index 2 ("Benutzerdefiniert") is the only choice that shows
      // the custom alert time picker.
      Settings.Instance.DefaultAlarmDate = comboBoxErinnerung.SelectedIndex;
      extendedTimePickerAlert.Visible = comboBoxErinnerung.SelectedIndex == 2;
      Settings.Save();
    }

    private void comboBoxErinnerungsDialogPosition_SelectedValueChanged(object sender, EventArgs e)
    {
      if (settingsLoaded)
      {
        // SelectedItem holds a boxed KeyValuePair from erinnerungsDialogPositionen, so it is
        // unboxed before Value is read.
        Settings.Instance.AlertPosition = ((KeyValuePair<string, AlertPosition>) comboBoxErinnerungsDialogPosition.SelectedItem).Value;
        Settings.Save();
      }
    }

    private void comboBoxLogLevel_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The index is cast to Logger.LogLevel, so the designer order Debug, Info, Warn, Error,
      // Fatal must follow the enum order. The running logger picks up the new level at once.
      Settings.Instance.LogLevel = (Logger.LogLevel) comboBoxLogLevel.SelectedIndex;
      Logger.Instance.LoggingLevel = Settings.Instance.LogLevel;
      Settings.Save();
    }

    private void dateTimePickerAbends_ValueChanged(object sender, EventArgs e)
    {
      if (settingsLoaded)
      {
        // Only the time of day is kept; the picker's date part is dropped.
        Settings.Instance.UhrzeitAbends = dateTimePickerAbends.Value.TimeOfDay;
        Settings.Save();
      }
    }

    private void dateTimePickerMittags_ValueChanged(object sender, EventArgs e)
    {
      if (settingsLoaded)
      {
        Settings.Instance.UhrzeitMittags = dateTimePickerMittags.Value.TimeOfDay;
        Settings.Save();
      }
    }

    private void dateTimePickerMorgens_ValueChanged(object sender, EventArgs e)
    {
      if (settingsLoaded)
      {
        Settings.Instance.UhrzeitMorgens = dateTimePickerMorgens.Value.TimeOfDay;
        Settings.Save();
      }
    }

    private void dateTimePickerNachmittags_ValueChanged(object sender, EventArgs e)
    {
      if (settingsLoaded)
      {
        Settings.Instance.UhrzeitNachmittags = dateTimePickerNachmittags.Value.TimeOfDay;
        Settings.Save();
      }
    }

    private void dateTimePickerNachts_ValueChanged(object sender, EventArgs e)
    {
      if (settingsLoaded)
      {
        Settings.Instance.UhrzeitNachts = dateTimePickerNachts.Value.TimeOfDay;
        Settings.Save();
      }
    }

    private void dateTimePickerVormittags_ValueChanged(object sender, EventArgs e)
    {
      if (settingsLoaded)
      {
        Settings.Instance.UhrzeitVormittags = dateTimePickerVormittags.Value.TimeOfDay;
        Settings.Save();
      }
    }

    private void extendedTimePickerAlert_ValueChanged(object sender, EventArgs e)
    {
      if (settingsLoaded)
      {
        Settings.Instance.DefaultAlertTime = extendedTimePickerAlert.Value;
        Settings.Save();
      }
    }

    /// <summary>
    /// Empty handler attached to the Load event of extendedTimePickerBegin in the designer.
    /// </summary>
    private void extendedTimePickerBegin_Load(object sender, EventArgs e)
    {
    }

    private void extendedTimePickerBegin_ValueChanged(object sender, EventArgs e)
    {
      if (settingsLoaded)
      {
        Settings.Instance.DefaultBeginTime = extendedTimePickerBegin.Value;
        Settings.Save();
      }
    }

    private void extendedTimePickerDue_ValueChanged(object sender, EventArgs e)
    {
      if (settingsLoaded)
      {
        Settings.Instance.DefaultDueTime = extendedTimePickerDue.Value;
        Settings.Save();
      }
    }

    private void fillDefaultDateItems()
    {
      defaultBeginDateItems = new List<DefaultBeginDateItem>();
      // Items follow the order returned by Enum.GetValues, which is the order of the enum's
      // underlying values.
      foreach (DefaultBeginDate db in (DefaultBeginDate[]) Enum.GetValues(typeof (DefaultBeginDate)))
      {
        defaultBeginDateItems.Add(new DefaultBeginDateItem(db));
      }

      defaultDueDateItems = new List<DefaultDueDateItem>();
      foreach (DefaultDueDate db in (DefaultDueDate[]) Enum.GetValues((typeof (DefaultDueDate))))
      {
        defaultDueDateItems.Add(new DefaultDueDateItem(db));
      }

      // Binding replaces the designer's static item lists with these objects, so SelectedItem
      // becomes the item object.
      comboBoxBeginn.DataSource = defaultBeginDateItems;
      comboBoxDefaultDueDate.DataSource = defaultDueDateItems;

      comboBoxBeginn.DisplayMember = "Description";
      comboBoxDefaultDueDate.DisplayMember = "Description";
    }

    private void initializeErinnerungsDialogPositionen()
    {
      // The list order is the dropdown order; the Key strings are the visible text.
      erinnerungsDialogPositionen = new List<KeyValuePair<string, AlertPosition>>
      {
        new KeyValuePair<string, AlertPosition>("Links unten", AlertPosition.BottomLeft),
        new KeyValuePair<string, AlertPosition>("Rechts unten", AlertPosition.BottomRight),
        new KeyValuePair<string, AlertPosition>("Zentriert", AlertPosition.Center),
        new KeyValuePair<string, AlertPosition>("Links oben", AlertPosition.TopLeft),
        new KeyValuePair<string, AlertPosition>("Rechts oben", AlertPosition.TopRight),
      };
      comboBoxErinnerungsDialogPosition.DataSource = erinnerungsDialogPositionen;
      comboBoxErinnerungsDialogPosition.DisplayMember = "Key";
    }

    private void labelDatenPfad_DoubleClick(object sender, EventArgs e)
    {
      using (Process process = new Process())
      {
        // The data folder path is handed to Process.Start as the file name; any failure to open it
        // only shows an error box.
        process.StartInfo.FileName = Settings.GetDataPath();
        try
        {
          process.Start();
        }
        catch (Exception)
        {
          MessageBox.Show("Der Ordner kann nicht geöffnet werden.", "Fehler beim Öffnen", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }

    private void loadContextMenuTimes()
    {
      // The stored TimeSpan is added to today's date because the picker needs a DateTime; only
      // HH:mm is shown, and the handlers keep only TimeOfDay. For example, 07:30 becomes today at
      // 07:30.
      dateTimePickerMorgens.Value = DateTime.Now.Date.Add(Settings.Instance.UhrzeitMorgens);
      dateTimePickerVormittags.Value = DateTime.Now.Date.Add(Settings.Instance.UhrzeitVormittags);
      dateTimePickerMittags.Value = DateTime.Now.Date.Add(Settings.Instance.UhrzeitMittags);
      dateTimePickerNachmittags.Value = DateTime.Now.Date.Add(Settings.Instance.UhrzeitNachmittags);
      dateTimePickerAbends.Value = DateTime.Now.Date.Add(Settings.Instance.UhrzeitAbends);
      dateTimePickerNachts.Value = DateTime.Now.Date.Add(Settings.Instance.UhrzeitNachts);
    }

    private void loadLogLevel()
    {
      // Reverse of comboBoxLogLevel_SelectedIndexChanged: the enum value is used as the list
      // index.
      comboBoxLogLevel.SelectedIndex = (int) Settings.Instance.LogLevel;
    }

    /// <summary>
    /// Loads settings from Settings class
    /// </summary>
    private void LoadSettings()
    {
      // Selects the pair whose Value matches the stored position. The handler does not save
      // because settingsLoaded is still false.
      comboBoxErinnerungsDialogPosition.SelectedItem = erinnerungsDialogPositionen.FirstOrDefault(e => e.Value.Equals(Settings.Instance.AlertPosition));
      // A stored 0 counts as not set, and the designer default of 30 days stays. A stored value
      // outside 1 to 2000 would throw when assigned.
      if (Settings.Instance.AutocleanDoneTasksDays != 0)
      {
        numericUpDownDeleteOldTasksDays.Value = Settings.Instance.AutocleanDoneTasksDays;
      }

      checkBoxAutocleanDoneTasks.Checked = Settings.Instance.AutocleanDoneTasks;
      checkBoxExitQuestion.Checked = Settings.Instance.ShowExitQuestion;
      checkBoxFinishOnLinkClick.Checked = Settings.Instance.FinishTaskOnLinkClick;
      checkBoxShowTasksFlyout.Checked = Settings.Instance.ShowTasksFlyout;
      // Same rule as above: 0 keeps the designer default of 15 minutes, and valid values lie
      // between 5 and 1000000.
      if (Settings.Instance.ShowTasksFlyoutInterval != 0)
      {
        numericUpDownTasksFlyout.Value = Settings.Instance.ShowTasksFlyoutInterval;
      }
      checkBoxShowTaskListOnProgramStart.Checked = Settings.Instance.ShowTaskListOnProgramStart;
      checkBoxStartOnWindowsStart.Checked = Settings.Instance.IsStartingOnWindowsStartup();
      labelDatenPfad.Text = "Datenverzeichnis: " + Settings.GetDataPath();
      labelKlebezettelImportInfo.Visible = Settings.Instance.ImportedFromKlebezettel;
      // The portable version disables moving the data and shows the explanation label instead.
      buttonMoveData.Enabled = !Settings.IsPortableVersion();
      labelPortableVersion.Visible = Settings.IsPortableVersion();
      // This value is not checked first, so a stored value outside the control's range of 1 to
      // 9999 throws here.
      numericUpDownAlarmSnoozeTime.Value = Settings.Instance.DefaultAlarmSleep;
      radioButtonOwnSound.Checked = Settings.Instance.UseUserSound;
      labelSoundFile.Text = Settings.Instance.UserSoundFile;
      checkBoxPlaysound.Checked = Settings.Instance.PlaySoundOnAlarm;
      comboBoxBeginn.SelectedItem =
        defaultBeginDateItems.FirstOrDefault(d => d.DefaultBeginDate.Equals(Settings.Instance.DefaultBegin));
      comboBoxDefaultDueDate.SelectedItem =
        defaultDueDateItems.FirstOrDefault(d => d.DefaultDueDate.Equals(Settings.Instance.DefaultDue));
      checkBoxDeleteFinishedTasks.Checked = Settings.Instance.DefaultDeleteFinishedTasks;
      checkBoxDontRemindCleanDoneTasks.Checked = Settings.Instance.NoReminderForCleanupDoneTasks;
      comboBoxErinnerung.SelectedIndex = Settings.Instance.DefaultAlarmDate;
      comboBoxDateDisplayKind.SelectedIndex = Settings.Instance.DateDisplayKind;
      checkBoxMoveToTrash.Checked = Settings.Instance.DeleteToTrash;

      loadSprachausgabeSettings();
      loadLogLevel();
      loadContextMenuTimes();
      checkBoxSynchronizeDates.Checked = Settings.Instance.SynchronizeDates;
      extendedTimePickerAlert.Value = Settings.Instance.DefaultAlertTime;
      extendedTimePickerBegin.Value = Settings.Instance.DefaultBeginTime;
      extendedTimePickerDue.Value = Settings.Instance.DefaultDueTime;
      // Needed here because comboBoxErinnerung_SelectedIndexChanged returned early during loading
      // and did not set the visibility.
      extendedTimePickerAlert.Visible = comboBoxErinnerung.SelectedIndex == 2;
      // Set last so that every assignment above runs with the guarded handlers still disabled.
      settingsLoaded = true;
    }

    private void loadSprachausgabeSettings()
    {
      // prüfen ob Textausgabe funktioniert (ist seit Win10 da)
      labelAbWindows10Info.Visible = !SysInfos.IsWin10Up();
      // On older systems the option is disabled, but it still shows the stored value.
      checkBoxSprachausgabe.Enabled = SysInfos.IsWin10Up();
      checkBoxSprachausgabe.Checked = Settings.Instance.TextToSpeech;
    }

    private void mp3Player_SongEnd(object sender, MP3Player.SongEndEventArgs e)
    {
      CloseMP3File();
    }

    private void numericUpDownAlarmSnoozeTime_KeyPress(object sender, KeyPressEventArgs e)
    {
      // KeyPress fires before the typed character reaches the control, so this saves the value as
      // it stood before the key; ValueChanged saves the final value.
      if (!settingsLoaded) return;
      Settings.Instance.DefaultAlarmSleep = (int) numericUpDownAlarmSnoozeTime.Value;
      Settings.Save();
    }

    private void numericUpDownAlarmSnoozeTime_ValueChanged(object sender, EventArgs e)
    {
      if (!settingsLoaded) return;
      Settings.Instance.DefaultAlarmSleep = (int) numericUpDownAlarmSnoozeTime.Value;
      Settings.Save();
    }

    private void numericUpDownTasksFlyout_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Same as the snooze handler: this saves the value from before the key, and ValueChanged
      // follows with the final one.
      if (!settingsLoaded) return;
      Settings.Instance.ShowTasksFlyoutInterval = (int) numericUpDownTasksFlyout.Value;
      Settings.Save();
    }

    private void numericUpDownTasksFlyout_ValueChanged(object sender, EventArgs e)
    {
      if (!settingsLoaded) return;
      Settings.Instance.ShowTasksFlyoutInterval = (int) numericUpDownTasksFlyout.Value;
      Settings.Save();
    }

    private void OptionenView_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      HelpsystemController.OpenPDFHelp();
    }

    private void OptionenView_KeyDown(object sender, KeyEventArgs e)
    {
      // KeyPreview is enabled on the form, so Escape closes the dialog even when a child control
      // has focus.
      if (e.KeyCode == Keys.Escape)
      {
        Close();
      }
    }

    private void radioButtonOwnSound_CheckedChanged(object sender, EventArgs e)
    {
      // This handler has no settingsLoaded check, so LoadSettings also runs it and saves. The file
      // chooser is enabled only while the user's own sound is selected.
      Settings.Instance.UseUserSound = radioButtonOwnSound.Checked;
      buttonChooseSoundFile.Enabled = radioButtonOwnSound.Checked;
      Settings.Save();
    }
  }
}
