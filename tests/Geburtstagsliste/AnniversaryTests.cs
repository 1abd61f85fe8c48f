/*
 * Tests for the anniversary feature. They drive its real windows and the shared AnniversaryList
 * and Settings singletons over a temporary data folder, then read back what was written to
 * Geburtstage.xml. Each test starts from an empty anniversary list, because xUnit builds a fresh
 * instance of the class per test and the constructor clears the singleton. Dispose closes every
 * leftover window from the program's assembly before removing the folder. Modal dialogs are
 * answered from a WinForms timer, whose ticks are pumped by the dialog's own message loop.
 * Message-box texts pile up in messages in the order they appeared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Aufgaben.Data;
using Aufgaben.Geburtstagsliste;
using Aufgaben.Geburtstagsliste.GUI;
using Xunit;

namespace Aufgaben.Tests
{
    public class AnniversaryTests : IDisposable
    {
        /// <summary>
        /// The tests expect the program to write its files under folder.Path, which is where Stored
        /// reads them.
        /// </summary>
        private readonly TempDataFolder folder = new TempDataFolder();
        /// <summary>
        /// Tests index this list by position, such as messages[0] for the first import's report, so
        /// the order of dialogs matters.
        /// </summary>
        private readonly List<string> messages = new List<string>();

        public AnniversaryTests()
        {
            // Without this reset, entries left by a previous test would remain in the process-wide
            // singleton and change every count and order asserted below.
            AnniversaryList.Instance.Anniversaries = new List<Anniversary>();
        }

        public void Dispose()
        {
            // The ToList snapshot is needed because closing a form removes it from
            // Application.OpenForms while it is being enumerated. Filtering by assembly closes
            // only the program's windows.
            foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Assembly == typeof(Anniversary).Assembly).ToList())
            {
                form.Close();
            }
            folder.Dispose();
        }

        /// <summary>
        /// The default note "alt" lets the import test tell entries that were kept apart from
        /// entries that were replaced by imported records.
        /// </summary>
        private static Anniversary Entry(string name, DateTime date, AnniversaryTypes type = AnniversaryTypes.Birthday, string notes = "alt")
        {
            return new Anniversary { Name = name, Date = date, AnniversaryType = type, Notes = notes };
        }

        /// <summary>
        /// Searches nested containers as well, and Single throws if the name is missing or occurs
        /// twice, so a renamed control fails the test at once.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>Geburtstage.xml as the program's loader reads it.</summary>
        private AnniversaryList Stored()
        {
            // The file is read fresh on each call instead of the in-memory singleton, so
            // assertions prove what was actually saved.
            using (var reader = new StreamReader(Path.Combine(folder.Path, "Geburtstage.xml")))
            {
                return (AnniversaryList)new XmlSerializer(typeof(AnniversaryList)).Deserialize(reader);
            }
        }

        /// <summary>
        /// Runs call while a timer hands every modal window that opens to answer; message boxes
        /// have their text recorded and are answered with messageResult.
        /// </summary>
        private void Modal(Action call, Func<Form, bool> answer = null, DialogResult messageResult = DialogResult.OK)
        {
            // call() blocks inside a modal loop, and that loop keeps dispatching WM_TIMER, so
            // these ticks still run while the dialog is open.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The snapshot is needed because setting DialogResult below closes forms during
                // the loop.
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    // The type name and the private field name belong to the runtime's MessageBox
                    // implementation and are reached by reflection, because the text has no public
                    // accessor.
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                        // Assigning DialogResult closes a modal form, and MessageBox.Show returns
                        // that value to the code under test.
                        form.DialogResult = messageResult;
                    }
                    else
                    {
                        answer?.Invoke(form);
                    }
                }
            };
            timer.Start();
            try
            {
                call();
            }
            finally
            {
                // Disposing in finally stops the timer even when call throws, so it cannot answer
                // dialogs of later tests.
                timer.Dispose();
            }
        }

        [Fact]
        public void EditViewAddsChangesSortsAndDeletesEntriesInGeburtstageXml()
        {
            var view = new EditAnniversaryDataView();
            view.Show();
            // Pumps pending messages so the view's load handlers fill the grid and editors before
            // they are read.
            Application.DoEvents();
            var grid = Find<DataGridView>(view, "dataGridViewAnniversaries");
            var name = Find<TextBox>(view, "textBoxName");
            var apply = Find<Button>(view, "buttonApply");

            // Apply with an empty name only shows a message box, whose text contains "Namen", and
            // adds nothing.
            Modal(apply.PerformClick);
            Assert.Contains("Namen", messages.Single());
            Assert.Empty(AnniversaryList.Instance.Anniversaries);

            name.Text = "Anna";
            // The combo box items follow the order of AnniversaryTypes, so the enum value serves
            // as the index.
            Find<ComboBox>(view, "comboBoxType").SelectedIndex = (int)AnniversaryTypes.WeddingAnniversary;
            Find<DateTimePicker>(view, "dateTimePickerDate").Value = new DateTime(1980, 5, 3);
            Find<TextBox>(view, "textBoxNotes").Text = "Notiz";
            // With a name set, no dialog is expected, and the entry is written to the file at
            // once.
            apply.PerformClick();
            var anna = Stored().Anniversaries.Single();
            Assert.Equal(new object[] { "Anna", AnniversaryTypes.WeddingAnniversary, new DateTime(1980, 5, 3), false, "Notiz" },
                new object[] { anna.Name, anna.AnniversaryType, anna.Date, anna.YearUnknown, anna.Notes });

            // New clears the editors, so the next Apply adds a second entry instead of changing
            // Anna.
            Find<Button>(view, "buttonNew").PerformClick();
            name.Text = "Bert";
            Find<CheckBox>(view, "checkBoxYearUnknown").Checked = true;
            apply.PerformClick();
            // Selecting a row loads that entry into the editors; Apply then changes it in place,
            // which is why Zora keeps Anna's first position in the file.
            grid.CurrentCell = grid.Rows[0].Cells[1];
            Assert.Equal("Anna", name.Text);
            name.Text = "Zora";
            apply.PerformClick();
            Assert.Equal(new[] { "Zora", "Bert" }, Stored().Anniversaries.Select(a => a.Name));
            Assert.True(Stored().Anniversaries[1].YearUnknown);

            // A click on the name column sorts by name, a second click the other way round.
            var headerClick = typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
            // Column 1 is the name column, and row -1 marks a header click. The protected
            // OnColumnHeaderMouseClick is invoked by reflection because no public member raises
            // it.
            var click = new DataGridViewCellMouseEventArgs(1, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            headerClick.Invoke(grid, new object[] { click });
            // The first click sorts ascending (Bert before Zora); the second click, below, turns
            // the order round.
            Assert.Equal("Bert", grid.Rows[0].Cells[1].Value);
            headerClick.Invoke(grid, new object[] { click });
            Assert.Equal("Zora", grid.Rows[0].Cells[1].Value);

            // After the descending sort the rows are Zora then Bert, so row 1 is Bert, and
            // confirming with Yes deletes him.
            grid.CurrentCell = grid.Rows[1].Cells[1];
            Modal(Find<Button>(view, "buttonDelete").PerformClick, messageResult: DialogResult.Yes);
            Assert.Equal("Zora", Stored().Anniversaries.Single().Name);

            view.Close();
            // Closing the view records its size in Settings.
            Assert.True(Settings.Instance.EditAnniversaryDataViewSizeSaved);
        }

        [Fact]
        public void CsvImportReadsBothLayoutsAppliesDuplicateChoicesAndReportsBadRecords()
        {
            // The existing Anna, Bert and Carl collide by name with records in the two import
            // files, so the duplicate dialog opens for them.
            AnniversaryList.Instance.Anniversaries.AddRange(new[] {
                Entry("Anna", new DateTime(1980, 5, 3)), Entry("Bert", new DateTime(1970, 10, 10)), Entry("Carl", new DateTime(1950, 1, 1), AnniversaryTypes.Obit) });
            var csv = Path.Combine(folder.Path, "import.csv");
            // Judging by the assertions, Ersetzen replaces the old entry (Anna 1980 disappears),
            // Neu adds a second one (two Berts), and Ignorieren keeps the old one (Carl keeps
            // "alt").
            var choices = new Dictionary<string, DuplicateAction> { { "Anna", DuplicateAction.Ersetzen }, { "Bert", DuplicateAction.Neu }, { "Carl", DuplicateAction.Ignorieren } };
            Func<Form, bool> chooseAndSave = form =>
            {
                var grid = Find<DataGridView>(form, "dataGridViewDubletten");
                foreach (DataGridViewRow row in grid.Rows)
                {
                    // Column 2 of the duplicates grid holds the name and column 0 the chosen
                    // action.
                    row.Cells[0].Value = choices[(string)row.Cells[2].Value];
                }
                Find<Button>(form, "buttonSave").PerformClick();
                return true;
            };
            var view = new EditAnniversaryDataView();
            view.Show();

            // First layout: type;name;date;year-unknown;notes. A quoted note keeps its semicolon,
            // and 31.02. is not a valid date, so Eva is not stored.
            File.WriteAllLines(csv, new[] {
                "Birthday;Anna;03.05.1981;False;neu",
                "Birthday;Dora;24.12.1990;0;\"mit ; Semikolon\"",
                "Birthday;Eva;31.02.1990;0;kein Datum" });
            // Both imports go through Modal so the duplicate dialog and the closing report are
            // answered, and the report's text is recorded.
            Modal(() => view.ImportCsvFile(csv, CsvSpecification.Fields, CsvSpecification.ExpectedRecordLength), chooseAndSave);
            // Second layout: name;date;year-unknown;notes;type. Gerd's line has only four fields,
            // fewer than the expected record length, so he is not stored. Year-unknown is read
            // from both 0/1 and False/True.
            File.WriteAllLines(csv, new[] {
                "Bert;10.10.1971;1;neu;Birthday",
                "Carl;01.01.1950;0;andere;Obit",
                "Fritz;02.02.1960;True;;WeddingAnniversary",
                "Gerd;02.02.1960;0;zu kurz" });
            Modal(() => view.ImportCsvFile(csv, KlebezettelCsvSpecification.Fields, KlebezettelCsvSpecification.ExpectedRecordLength), chooseAndSave);

            // The key is name plus year, which keeps the two Bert entries apart. The asserted key
            // order shows that non-duplicates such as Fritz are stored before the entries added by
            // the duplicate dialog.
            var stored = Stored().Anniversaries.ToDictionary(a => a.Name + a.Date.Year);
            Assert.Equal(new[] { "Anna1981", "Bert1970", "Carl1950", "Dora1990", "Fritz1960", "Bert1971" }, stored.Keys);
            Assert.Equal("neu", stored["Anna1981"].Notes);
            Assert.Equal("mit ; Semikolon", stored["Dora1990"].Notes);
            Assert.Equal(new object[] { "alt", "neu", true, "alt" },
                new object[] { stored["Bert1970"].Notes, stored["Bert1971"].Notes, stored["Bert1971"].YearUnknown, stored["Carl1950"].Notes });
            Assert.Equal(AnniversaryTypes.WeddingAnniversary, stored["Fritz1960"].AnniversaryType);
            // Each import produces one report, in order; the asserted text differs between the two
            // files.
            Assert.Contains(": 3", messages[0]);
            Assert.Contains(": 4", messages[1]);
        }

        [Fact]
        public void ExportWritesTheTableWithTheIconsBesideIt()
        {
            var target = Path.Combine(folder.Path, "export");
            Directory.CreateDirectory(target);
            // Anna has HTML in her note and a death-anniversary type; Bert has an unknown year and
            // an empty note.
            var list = new List<Anniversary> {
                Entry("Anna", new DateTime(1980, 5, 3), AnniversaryTypes.Obit, "<b>fett</b>"),
                new Anniversary { Name = "Bert", Date = new DateTime(2000, 1, 2), YearUnknown = true, Notes = "" } };

            AnniversaryController.ExportAnniversariesToHtml(list, Path.Combine(target, "liste.htm"));

            var html = File.ReadAllText(Path.Combine(target, "liste.htm"));
            // The type icon cell precedes the name, and the date is shown without the year.
            Assert.Contains("<td><image src=\"todestag.png\"></td><td>Anna</td><td>03.05.</td><td>1980</td>", html);
            // With an unknown year, the year column and the column after it show "-".
            Assert.Contains("<td>Bert</td><td>02.01.</td><td>-</td><td>-</td>", html);
            Assert.Contains("exportiert am", html);
            // The template's placeholder must have been replaced by the table.
            Assert.DoesNotContain("{table}", html);
            // All six icons are copied beside the HTML file, whether or not their types occur in
            // the list.
            foreach (var image in new[] { "aufgaben", "geburtstag", "hochzeitstag", "todestag", "jubilaeum", "namenstag" })
            {
                Assert.True(File.Exists(Path.Combine(target, image + ".png")), image);
            }
        }

        [Fact]
        public void CurrentAgeCountsToTheNearestAnniversary()
        {
            var today = DateTime.Today;
            // Worked example: a birthday 5 days ahead or 5 days back, 40 years ago, gives 40. At
            // 300 days ahead the 40th birthday is 300 days away, but the 39th was about 65 days
            // ago, so the nearer one wins and the result is 39.
            Assert.Equal(40, Entry("", today.AddDays(5).AddYears(-40)).CurrentAge);
            Assert.Equal(40, Entry("", today.AddDays(-5).AddYears(-40)).CurrentAge);
            Assert.Equal(39, Entry("", today.AddDays(300).AddYears(-40)).CurrentAge);
            var unknown = Entry("", today.AddYears(-40));
            unknown.YearUnknown = true;
            // An unknown year yields an age of -1, "-" as the shown year, and 0 as the sort year.
            Assert.Equal(new object[] { -1, "-", 0 }, new object[] { unknown.CurrentAge, unknown.DisplayYear, unknown.YearForSorting() });
        }

        [Fact]
        public void DialogAndFlyoutShowTheAnniversariesOfTheirPeriods()
        {
            var list = AnniversaryList.Instance;
            list.AnniversariesEnabled = true;
            list.ShowFlyout = true;
            list.ShowDialogOnStartupAndAwake = false;
            // DaysInPast holds a negative offset. The window -2..7 keeps offsets 7, 1, 0 and -2
            // and drops 8 and -3, and the flyout window 0..1 keeps 0 and 1.
            list.DaysInPast = -2;
            list.DaysInFuture = 7;
            list.DaysInPastFlyout = 0;
            list.DaysInFutureFlyout = 1;
            foreach (var offset in new[] { 8, 7, 1, 0, -2, -3 })
            {
                list.Anniversaries.Add(Entry("T" + offset, DateTime.Today.AddDays(offset).AddYears(-30)));
            }

            // The entries were added in descending offset order but come back ascending by date.
            Assert.Equal(new[] { "T-2", "T0", "T1", "T7" }, list.GetAnniversaries().Select(a => a.Name));
            Assert.Equal(new[] { "T0", "T1" }, list.GetAnniversaries(true).Select(a => a.Name));

            AnniversaryController.ShowAnniversaryTrayInfo();
            var tray = Application.OpenForms.OfType<TrayAnniversaryView>().Single();
            // Each flyout label combines the name, a relative day word and the age the person
            // reaches (30).
            Assert.Equal(new[] { "T0: heute (30)", "T1: morgen (30)" }, tray.Controls.Find("tableLayoutPanelAnniversaries", true).Single().Controls.OfType<Label>().Select(l => l.Text));

            AnniversaryController.Instance.ShowAnniversaries(false);
            var dialog = Application.OpenForms.OfType<DisplayAnniverariesView>().Single();
            // Lets the dialog fill its grid before the rows are read.
            Application.DoEvents();
            var rows = Find<DataGridView>(dialog, "dataGridViewAnniversaries").Rows.Cast<DataGridViewRow>();
            Assert.Equal(new[] { "T-2", "T0", "T1", "T7" }, rows.Select(r => r.Cells[1].Value));
            Assert.Equal("vorgestern (" + DateTime.Today.AddDays(-2).ToString("dd.MM.") + ")", rows.First().Cells[2].Value);
            // Showing the dialog stores today as the last shown date in the file.
            Assert.Equal(DateTime.Today, Stored().LastAnniversaryDialogShownDate.Date);
        }

        [Fact]
        public void SettingsViewStoresItsValues()
        {
            var list = AnniversaryList.Instance;
            list.DaysInPast = -2;
            list.AnniversariesEnabled = list.ShowFlyout = list.ShowDialogWhenAwake = true;
            list.ShowDialogOnMidnight = list.ShowDialogOnStartupAndAwake = false;
            var view = new AnniversarySettingsView();
            view.Show();
            // The spinner shows the stored -2 as 2, and on saving the entered 5 and 1 come back
            // negated as -5 and -1.
            Assert.Equal(2, Find<NumericUpDown>(view, "numericUpDownDaysInPast").Value);

            Find<NumericUpDown>(view, "numericUpDownDaysInPast").Value = 5;
            Find<NumericUpDown>(view, "numericUpDownDaysInFuture").Value = 10;
            Find<NumericUpDown>(view, "numericUpDownDaysInPastFlyout").Value = 1;
            Find<NumericUpDown>(view, "numericUpDownDaysInFutureFlyout").Value = 3;
            Find<NumericUpDown>(view, "numericUpDownFlyoutInterval").Value = 30;
            // Each box is inverted, so the stored flags must be the opposites of the values set
            // above.
            foreach (var box in new[] { "AnniversariesEnabled", "ShowFlyout", "ShowDialogWhenAwake", "ShowDialogOnMidnight", "ShowDialogOnStartupAndAwake" })
            {
                var checkBox = Find<CheckBox>(view, "checkBox" + box);
                checkBox.Checked = !checkBox.Checked;
            }
            Find<Button>(view, "buttonSave").PerformClick();

            var stored = Stored();
            Assert.Equal(new object[] { -5, 10, -1, 3, 30, false, false, false, true, true },
                new object[] { stored.DaysInPast, stored.DaysInFuture, stored.DaysInPastFlyout, stored.DaysInFutureFlyout, stored.FlyoutIntervalInMinutes,
                    stored.AnniversariesEnabled, stored.ShowFlyout, stored.ShowDialogWhenAwake, stored.ShowDialogOnMidnight, stored.ShowDialogOnStartupAndAwake });
            // Saving also hides the settings view.
            Assert.False(view.Visible);
        }
    }
}
