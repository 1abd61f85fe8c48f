/*
 * Checks three helpers of the task program against temporary files and fixed dates: the automatic
 * backup together with the newest-first backup listing, the reader for sectioned key=value files
 * with typed values, and the relative date text. Each test creates and removes its own data, so
 * the tests leave no files behind. The date test switches to German formatting and always restores
 * the previous culture.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Aufgaben.Tools;
using Xunit;

namespace Aufgaben.Tests
{
    public class ToolsTests
    {
        [Fact]
        public void AutoBackupThenGetBackupFilesNewestFirst()
        {
            // The data folder is redirected to an empty temporary folder, so AutoBackup below
            // reads only the two files written here.
            using (var folder = new TempDataFolder())
            {
                File.WriteAllText(Path.Combine(folder.Path, "tasks.xml"), "<ArrayOfTask />");
                File.WriteAllText(Path.Combine(folder.Path, "Aufgaben.settings"), "<Settings />");
                var backupFolder = Path.Combine(folder.Path, "backup");
                Directory.CreateDirectory(backupFolder);
                // An existing backup that follows the naming pattern
                // backup_<kind>_yyyy-MM-dd-HH-mm.gz.
                var old = Path.Combine(backupFolder, "backup_tasks_2020-01-01-10-00.gz");
                File.WriteAllText(old, "");
                // The write time is set years back so that this file has to sort last.
                File.SetLastWriteTime(old, new DateTime(2020, 1, 1, 10, 0, 0));

                // There is no Geburtstage.xml, so no birthday backup is written.
                BackupAndRestore.AutoBackup(folder.Path);
                // Each entry's Key is a full file path, and the list is ordered newest first by
                // last write time.
                var backups = BackupAndRestore.getBackupFiles(backupFolder);

                // Two new backups (tasks and settings) plus the old one give 3 entries.
                Assert.Equal(3, backups.Count);
                Assert.Equal(old, backups.Last().Key);
                // The regex captures the kind between "backup_" and the timestamp. The two new
                // files can share the same minute, so their kinds are sorted before comparing.
                Assert.Equal(new[] { "settings", "tasks" }, backups.Take(2)
                    .Select(b => System.Text.RegularExpressions.Regex.Match(Path.GetFileName(b.Key), @"^backup_(\w+?)_\d{4}-\d\d-\d\d-\d\d-\d\d\.gz$").Groups[1].Value)
                    .OrderBy(s => s));
                // The backup is the gzip-compressed source file, so decompressing it must give the
                // original text back.
                using (var gzip = new GZipStream(File.OpenRead(backups.First(b => b.Key.Contains("settings")).Key), CompressionMode.Decompress))
                using (var reader = new StreamReader(gzip))
                {
                    Assert.Equal("<Settings />", reader.ReadToEnd());
                }
                // A backup folder that does not exist gives an empty list rather than an
                // exception.
                Assert.Empty(BackupAndRestore.getBackupFiles(Path.Combine(folder.Path, "fehlt")));
            }
        }

        [Fact]
        public void IniFileReadsSectionsAndTypedValues()
        {
            var fileName = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(fileName, new[]
                {
                    "vorher=ohne Sektion", "[Notiz1]", "; Text=Kommentar", "Text=a=b", "Aktiv=1", "Sichtbar=True",
                    "Gesperrt=0", "Anzahl=42", "Anzahl=7", "Kaputt=abc", "Erstellt=45000,5", "Geaendert=1.25", "Leer=", "[Notiz2]"
                });
                // The constructor reads the whole file.
                var ini = new IniFile(fileName);

                // The "vorher" line comes before any header and belongs to no section, while the
                // empty [Notiz2] is still listed.
                Assert.Equal(new[] { "Notiz1", "Notiz2" }, ini.IniSections.Select(s => s.SectionName));
                // Section and key lookups ignore case.
                Assert.True(ini.SectionExists("NOTIZ2"));
                // The line starting with ";" is a comment, and a value is split only at the first
                // "=".
                Assert.Equal("a=b", ini.ReadValue("notiz1", "Text"));
                // A key missing from an existing section reads as an empty string.
                Assert.Equal("", ini.ReadValue("Notiz2", "Text"));
                // "1" and "True" count as true, while "0" and an empty value count as false.
                Assert.Equal(new[] { true, true, false, false }, new[] { "Aktiv", "Sichtbar", "Gesperrt", "Leer" }.Select(k => ini.ReadBool("Notiz1", k)));
                // For the duplicate key "Anzahl" the first value (42) wins. Text that is not a
                // number reads as 0, and so does an empty value.
                Assert.Equal(new[] { 42, 0, 0 }, new[] { "Anzahl", "Kaputt", "Leer" }.Select(k => ini.ReadInteger("Notiz1", k)));
                // Days since 30.12.1899, the fraction is the time of day.
                Assert.Equal(new DateTime(2023, 3, 15, 12, 0, 0), ini.ReadDelphiDateTime("Notiz1", "Erstellt"));
                // Both "," and "." are accepted as the decimal separator. For 1.25: 30.12.1899
                // plus 1 day is 31.12.1899, and 0.25 of a day is 06:00.
                Assert.Equal(new DateTime(1899, 12, 31, 6, 0, 0), ini.ReadDelphiDateTime("Notiz1", "Geaendert"));
                // An empty value gives DateTime.MinValue instead of throwing.
                Assert.Equal(DateTime.MinValue, ini.ReadDelphiDateTime("Notiz1", "Leer"));
                Assert.Throws<FormatException>(() => ini.ReadDelphiDateTime("Notiz1", "Kaputt"));
            }
            finally
            {
                File.Delete(fileName);
            }
            // The file was deleted in finally, so the constructor now throws.
            Assert.Throws<FileNotFoundException>(() => new IniFile(fileName));
        }

        [Fact]
        public void RelativeDateTextEx()
        {
            var culture = CultureInfo.CurrentCulture;
            // The expected texts are German, so the culture is fixed here and restored in finally.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var today = DateTime.Today;
                // Today's date becomes "heute", followed by the time 14:30.
                Assert.Equal("heute 14:30", today.AddHours(14.5).RelativeDateTextEx(DateUtils.RelativeDate));
                // Midnight and 23:59 mean "no time".
                Assert.Equal("morgen ", today.AddDays(1).RelativeDateTextEx(DateUtils.RelativeDate));
                // 23:59 is treated like midnight, so only the word and a trailing space remain.
                Assert.Equal("vorgestern ", today.AddDays(-2).AddMinutes(23 * 60 + 59).RelativeDateTextEx(DateUtils.RelativeDate));
                var fiveDaysAgo = today.AddDays(-5).AddHours(8);
                // A date five days back is shown by its weekday name.
                Assert.Equal(CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(fiveDaysAgo.DayOfWeek) + " 08:00",
                    fiveDaysAgo.RelativeDateTextEx(DateUtils.RelativeDate));

                var monday = new DateTime(2020, 1, 6, 9, 15, 0);
                // An older date gets the short weekday and a two-digit year in RelativeDate mode.
                Assert.Equal("Mo., 06.01.20 09:15", monday.RelativeDateTextEx(DateUtils.RelativeDate));
                Assert.Equal("06.01.2020 09:15", monday.RelativeDateTextEx(DateUtils.ShortDate));
                Assert.Equal("Mo., 06.01.2020 09:15", monday.RelativeDateTextEx(DateUtils.DateWithDayOfWeek));
                // DateTime.MaxValue stands for no date and gives "irgendwann".
                Assert.Equal("irgendwann", DateTime.MaxValue.RelativeDateTextEx(DateUtils.ShortDate));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
