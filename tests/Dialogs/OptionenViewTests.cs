/*
 * Drives the settings window OptionenView and the dialogs it opens, checking each control both
 * against Settings.Instance and against the settings file reread from the temporary data folder.
 * Modal dialogs are handled by WhenShown, which must be called before the code that opens the
 * dialog, since that code returns only after the dialog closes; the timer's ticks then run on the
 * dialog's message loop. ImportKlebezettelFrom combines two such timers to answer the folder
 * dialog and any message box the import shows, and stops both afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aufgaben.Data;
using Aufgaben.Dialogs;
using Calravex.Utils.Logging;
using Xunit;

namespace Aufgaben.Tests
{
    /// <summary>
    /// The settings window (job J9) and the dialogs it opens, driven through their controls.
    /// </summary>
    public class OptionenViewTests
    {
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Deserializes the settings file afresh, so a value counts as stored only if it reached
        /// disk.
        /// </summary>
        private static Settings ReloadSettings(TempDataFolder folder)
        {
            return XmlStorage.DeserializeFromXMLFile<Settings>(Path.Combine(folder.Path, "Aufgaben.settings"));
        }

        /// <summary>
        /// Runs action on the first visible open form of type T (and matching match) once it
        /// appears, e.g. a modal dialog that the code under test opens.
        /// </summary>
        private static Timer WhenShown<T>(Action<T> action, Func<T, bool> match = null) where T : Form
        {
            // Only visible forms match, so a form that is open but hidden is passed over. The
            // timer stops before action runs, so a further modal loop opened by the action cannot
            // fire the tick again. The timer is returned so a caller can stop it when the dialog
            // never appears.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (match == null || match(f)));
                if (form == null) return;
                timer.Stop();
                action(form);
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void ControlsShowAndStoreTheirSettings()
        {
            using (var folder = new TempDataFolder())
            {
                var settings = Settings.Instance;
                // These values are set before the view is built, because the view reads them when
                // it opens, as the following asserts check.
                settings.DefaultDue = DefaultDueDate.EndOfMonth;
                settings.AlertPosition = AlertPosition.TopLeft;
                settings.ShowTasksFlyoutInterval = 25;
                settings.ShowExitQuestion = true;
                settings.NoReminderForCleanupDoneTasks = false;
                settings.LogLevel = Logger.LogLevel.Warn;
                settings.DefaultDueTime = new TimeSpan(8, 15, 0);
                using (var view = new OptionenView())
                {
                    view.Show();
                    var due = Find<ComboBox>(view, "comboBoxDefaultDueDate");
                    var position = Find<ComboBox>(view, "comboBoxErinnerungsDialogPosition");
                    var flyout = Find<NumericUpDown>(view, "numericUpDownTasksFlyout");
                    Assert.Equal("Bis Ende des aktuellen Monats", due.Text);
                    Assert.Equal("Links oben", position.Text);
                    Assert.Equal(25, flyout.Value);
                    Assert.Equal(new TimeSpan(8, 15, 0), Find<ExtendedTimePicker>(view, "extendedTimePickerDue").Value);

                    // Each change must reach the file by itself, so the file is read after each one.
                    void Stored<TValue>(Action change, Func<Settings, TValue> read, TValue expected)
                    {
                        // The change goes through the control, and the value is read back from the
                        // file rather than from Settings.Instance.
                        change();
                        Assert.Equal(expected, read(ReloadSettings(folder)));
                    }
                    // Casting the enum to SelectedIndex relies on the items being in enum order,
                    // which DateComboBoxesShowOneDescriptionPerEnumValue checks.
                    Stored(() => due.SelectedIndex = (int)DefaultDueDate.WithinOneWeek, s => s.DefaultDue, DefaultDueDate.WithinOneWeek);
                    // By the assert, index 4 of the position box is expected to stand for
                    // TopRight.
                    Stored(() => position.SelectedIndex = 4, s => s.AlertPosition, AlertPosition.TopRight);
                    Stored(() => flyout.Value = 40, s => s.ShowTasksFlyoutInterval, 40);
                    Stored(() => Find<CheckBox>(view, "checkBoxExitQuestion").Checked = false, s => s.ShowExitQuestion, false);
                    Stored(() => Find<CheckBox>(view, "checkBoxDontRemindCleanDoneTasks").Checked = true, s => s.NoReminderForCleanupDoneTasks, true);
                    Stored(() => Find<ComboBox>(view, "comboBoxLogLevel").SelectedIndex = (int)Logger.LogLevel.Error, s => s.LogLevel, Logger.LogLevel.Error);
                    Stored(() => Find<ExtendedTimePicker>(view, "extendedTimePickerDue").Value = new TimeSpan(17, 45, 0), s => s.DefaultDueTime, new TimeSpan(17, 45, 0));
                }
            }
        }

        [Fact]
        public void DateComboBoxesShowOneDescriptionPerEnumValue()
        {
            // The view is never shown here; the asserts expect its combo boxes to be filled once
            // it is constructed.
            using (new TempDataFolder())
            using (var view = new OptionenView())
            {
                var begin = Find<ComboBox>(view, "comboBoxBeginn");
                var due = Find<ComboBox>(view, "comboBoxDefaultDueDate");
                Assert.Equal(new[] { "Am Fälligkeits-Tag", "1 Tag vorher", "2 Tage vorher", "3 Tage vorher", "1 Woche vorher", "Heute", "Benutzerdefiniert" },
                             begin.Items.Cast<DefaultBeginDateItem>().Select(i => begin.GetItemText(i)));
                // The items' enum values run 0, 1, 2 … without gaps or reordering, so an item's
                // index equals its enum value.
                Assert.Equal(Enumerable.Range(0, Enum.GetValues(typeof(DefaultBeginDate)).Length),
                             begin.Items.Cast<DefaultBeginDateItem>().Select(i => (int)i.DefaultBeginDate));
                Assert.Equal(new[] { "Heute", "Morgen", "Übermorgen", "Innerhalb einer Woche", "Bis Ende der aktuellen Arbeitswoche",
                                     "Bis Ende der aktuellen Woche", "Innerhalb 2 Wochen", "Innerhalb einem Monat",
                                     "Bis Ende des aktuellen Monats", "Irgendwann", "Benutzerdefiniert" },
                             due.Items.Cast<DefaultDueDateItem>().Select(i => due.GetItemText(i)));
                Assert.Equal(Enumerable.Range(0, Enum.GetValues(typeof(DefaultDueDate)).Length),
                             due.Items.Cast<DefaultDueDateItem>().Select(i => (int)i.DefaultDueDate));
            }
        }

        [Fact]
        public void CategoriesDialogResultReachesSettings()
        {
            using (var folder = new TempDataFolder())
            {
                // Starts from a known list of two categories so the edits below have a fixed
                // outcome.
                Settings.Instance.UpdateCategories(new List<string> { "Arbeit", "Privat" });
                using (var view = new OptionenView())
                {
                    view.Show();
                    Find<TabControl>(view, "tabControlOptions").SelectedIndex = 1;
                    // Registered before the button is clicked, because the click returns only
                    // after the dialog has closed. The steps rename Privat to Familie, add Sport,
                    // add arbeit and delete Arbeit. Since the expected result holds no entry for
                    // arbeit, a name matching an existing one apart from case must not become a
                    // second entry.
                    WhenShown<EditCategoriesView>(dialog =>
                    {
                        var list = Find<ListBox>(dialog, "listBoxCategories");
                        var name = Find<TextBox>(dialog, "textBoxCategory");
                        list.SelectedItem = "Privat";
                        name.Text = "Familie";
                        Find<Button>(dialog, "buttonRename").PerformClick();
                        name.Text = "Sport";
                        Find<Button>(dialog, "buttonAdd").PerformClick();
                        name.Text = "arbeit";
                        Find<Button>(dialog, "buttonAdd").PerformClick();
                        list.SelectedItem = "Arbeit";
                        Find<Button>(dialog, "buttonDelete").PerformClick();
                        Find<Button>(dialog, "buttonOK").PerformClick();
                    });
                    Find<Button>(view, "buttonEditCathegories").PerformClick();
                }
                // The result must reach both the in-memory settings and the file.
                Assert.Equal(new[] { "Familie", "Sport" }, Settings.Instance.Kategorien);
                Assert.Equal(new[] { "Familie", "Sport" }, ReloadSettings(folder).Kategorien);
            }
        }

        [Fact]
        public void DontShowAgainDialogReturnsButtonAndCheckBox()
        {
            // ShowDialog returns both the pressed button and the check box state: checked box plus
            // No gives (No, true), while OK with the box untouched gives (OK, false), which shows
            // that the box starts unchecked.
            WhenShown<DontShowAgainDialog>(dialog =>
            {
                Find<CheckBox>(dialog, "checkBoxDontShowAgain").Checked = true;
                Find<Button>(dialog, "buttonNo").PerformClick();
            });
            var result = DontShowAgainDialog.ShowDialog("Wirklich beenden?", "Aufgaben beenden", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            Assert.Equal(DialogResult.No, result.DialogResult);
            Assert.True(result.DontShowAgain);

            WhenShown<DontShowAgainDialog>(dialog => Find<Button>(dialog, "buttonOK").PerformClick());
            result = DontShowAgainDialog.ShowDialog("Hinweis", "Info", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            Assert.Equal(DialogResult.OK, result.DialogResult);
            Assert.False(result.DontShowAgain);
        }

        /// <summary>
        /// Chooses folder in the folder dialog of ImportDataFromKlebezettel, answers the message
        /// box that may follow and returns the import's result and whether a message box came.
        /// </summary>
        private static (bool imported, bool told) ImportKlebezettelFrom(string folder)
        {
            // The folder dialog is answered with a preset folder and matched by its window title,
            // and a message box is matched by its type name; both are confirmed through their
            // AcceptButton. told is set from the tick, so it is true only if a message box
            // actually appeared. Both timers are stopped in finally, because when no message box
            // comes its timer would otherwise keep polling into later tests.
            var told = false;
            Tools.OpenFolderDialog.SelectedFolder = folder;
            var dialogTimer = WhenShown<Form>(dialog => ((Button)dialog.AcceptButton).PerformClick(),
                                              dialog => dialog.Text == "Datenverzeichnis von Klebezettel wählen");
            var boxTimer = WhenShown<Form>(box =>
            {
                told = true;
                ((Button)box.AcceptButton).PerformClick();
            }, box => box.GetType().Name == "MessageBoxForm");
            try
            {
                return (ImportKlebezettelData.ImportDataFromKlebezettel(), told);
            }
            finally
            {
                dialogTimer.Stop();
                boxTimer.Stop();
            }
        }

        [Fact]
        public void KlebezettelNotesBecomeTasks()
        {
            using (var folder = new TempDataFolder())
            {
                // Three notes: one with a reminder, one with the reminder off and one with empty
                // text, which the count of two expects to be skipped.
                var notes = Path.Combine(folder.Path, "Klebezettel NG");
                Directory.CreateDirectory(notes);
                File.WriteAllLines(Path.Combine(notes, "Klebezettel.ini"), new[]
                {
                    "[Zettel1]", "Text=Zahnarzt anrufen", "Erinnerung=1", "ErinnerungZeit=45292,375",
                    "[Zettel2]", "Text=Milch kaufen", "Erinnerung=0", "ErinnerungZeit=45292,5",
                    "[Zettel3]", "Text="
                });
                TasksController.LoadTasks();

                // The import succeeds without showing a message box.
                Assert.Equal((true, false), ImportKlebezettelFrom(notes));

                TasksController.LoadTasks();
                Assert.Equal(2, TasksController.Tasks.Count);
                var withReminder = TasksController.Tasks.Single(t => t.Title == "Zahnarzt anrufen");
                Assert.True(withReminder.AlertEnabled);
                // Alert time and due date both come from the first note's ErinnerungZeit value.
                Assert.Equal(new DateTime(2024, 1, 1, 9, 0, 0), withReminder.Alert.AlertTime);
                Assert.Equal(new DateTime(2024, 1, 1, 9, 0, 0), withReminder.DueDate);
                Assert.False(TasksController.Tasks.Single(t => t.Title == "Milch kaufen").HasAlert);
            }
        }

        [Fact]
        public void KlebezettelImportFromFolderWithoutNotesTellsTheUser()
        {
            using (var folder = new TempDataFolder())
            {
                TasksController.LoadTasks();

                // A folder without the notes file makes the import fail and tell the user, and
                // nothing is created: no tasks and no tasks.xml.
                Assert.Equal((false, true), ImportKlebezettelFrom(folder.Path));

                Assert.Empty(TasksController.Tasks);
                Assert.False(File.Exists(Path.Combine(folder.Path, "tasks.xml")));
            }
        }
    }
}
