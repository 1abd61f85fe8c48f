/*
 * Checks the settings file from two sides inside a TempDataFolder that each test disposes. One
 * test fills the six day-time values, the three default times and three quick-alarm templates on
 * Settings.Instance, saves, and compares what XmlStorage reads back. The other sets
 * SettingsVersion to chosen older values and runs SettingsMigration.Migrate to see which flags it
 * switches on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aufgaben.Data;
using Xunit;

namespace Aufgaben.Tests
{
    /// <summary>
    /// Settings written by Settings.Save to the temporary data folder and read back the way the
    /// program reads them (XmlStorage).
    /// </summary>
    public class SettingsTests
    {
        /// <summary>
        /// Reads Aufgaben.settings directly, so assertions see what reached the disk rather than
        /// the Settings.Instance object still in memory.
        /// </summary>
        private static Settings Reload(TempDataFolder folder) =>
            XmlStorage.DeserializeFromXMLFile<Settings>(Path.Combine(folder.Path, "Aufgaben.settings"));

        [Fact]
        public void SaveAndReloadKeepsTheTimesAndTheQuickAlarmTemplates()
        {
            using (var folder = new TempDataFolder())
            {
                var settings = Settings.Instance;
                settings.UhrzeitMorgens = new TimeSpan(6, 45, 0);
                settings.UhrzeitVormittags = new TimeSpan(9, 30, 0);
                settings.UhrzeitMittags = new TimeSpan(12, 15, 0);
                settings.UhrzeitNachmittags = new TimeSpan(16, 0, 0);
                settings.UhrzeitAbends = new TimeSpan(19, 45, 0);
                // The seconds here make the round trip keep more than hours and minutes.
                settings.UhrzeitNachts = new TimeSpan(22, 5, 30);
                settings.DefaultAlertTime = new TimeSpan(8, 20, 0);
                settings.DefaultBeginTime = new TimeSpan(7, 0, 0);
                settings.DefaultDueTime = new TimeSpan(18, 30, 0);
                // The assertion expects units 0, 1 and 2 to be named Minuten, Stunden and Tage, so
                // the test depends on that order; Minutes after reload is then 4, 2 × 60 = 120 and
                // 3 × 24 × 60 = 4320.
                var units = QuickAlarmTemplateUnit.GetAlarmTemplateUnits();
                settings.QuickAlarmTemplates = new List<QuickAlarmTemplate>
                {
                    new QuickAlarmTemplate { Title = "Tee", Value = 4, Unit = units[0] },
                    new QuickAlarmTemplate { Title = "Besprechung", Value = 2, Unit = units[1], BeginBeforeMinutes = 15 },
                    new QuickAlarmTemplate { Title = "Rechnung", Value = 3, Unit = units[2] }
                };

                Settings.Save();
                var loaded = Reload(folder);

                Assert.Equal(
                    new[] { new TimeSpan(6, 45, 0), new TimeSpan(9, 30, 0), new TimeSpan(12, 15, 0), new TimeSpan(16, 0, 0), new TimeSpan(19, 45, 0), new TimeSpan(22, 5, 30) },
                    new[] { loaded.UhrzeitMorgens, loaded.UhrzeitVormittags, loaded.UhrzeitMittags, loaded.UhrzeitNachmittags, loaded.UhrzeitAbends, loaded.UhrzeitNachts });
                Assert.Equal((new TimeSpan(8, 20, 0), new TimeSpan(7, 0, 0), new TimeSpan(18, 30, 0)),
                    (loaded.DefaultAlertTime, loaded.DefaultBeginTime, loaded.DefaultDueTime));
                // Minutes is the value converted through its unit.
                Assert.Equal(
                    new[] { ("Tee", 4, "Minuten", 0, 4), ("Besprechung", 2, "Stunden", 15, 120), ("Rechnung", 3, "Tage", 0, 3 * 24 * 60) },
                    loaded.QuickAlarmTemplates.Select(q => (q.Title, q.Value, q.Unit.Name, q.BeginBeforeMinutes, q.Minutes)));
            }
        }

        [Fact]
        public void SettingsMigrationSwitchesOnWhatEachVersionIntroduced()
        {
            using (var folder = new TempDataFolder())
            {
                var settings = Settings.Instance;
                // Both flags are reset to false before each call, so the assertion after it shows
                // only what migrating from that version switched on.
                void Migrate(int fromVersion)
                {
                    settings.SettingsVersion = fromVersion;
                    settings.DeleteToTrash = false;
                    settings.ShowExitQuestion = false;
                    SettingsMigration.Migrate();
                    Assert.Equal(SettingsMigration.GetSettingsVersion(), settings.SettingsVersion);
                }

                // From 2 both flags come on, from 3 only ShowExitQuestion, and from the current
                // version neither.
                Migrate(2);
                Assert.Equal((true, true), (settings.DeleteToTrash, settings.ShowExitQuestion));
                Migrate(3);
                Assert.Equal((false, true), (settings.DeleteToTrash, settings.ShowExitQuestion));
                Migrate(SettingsMigration.GetSettingsVersion());
                Assert.Equal((false, false), (settings.DeleteToTrash, settings.ShowExitQuestion));
                // No Save is called in this test, so the version read from the file shows that
                // migrating wrote Aufgaben.settings.
                Assert.Equal(SettingsMigration.GetSettingsVersion(), Reload(folder).SettingsVersion);
            }
        }
    }
}
