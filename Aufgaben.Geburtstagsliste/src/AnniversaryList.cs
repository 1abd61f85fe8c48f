/*
 * Keeps the list of anniversary entries and the reminder settings as a single shared instance,
 * which is stored in an XML file in the data directory. The first read of Instance loads that
 * file, turns null notes into empty strings and runs a one-time settings migration that writes the
 * file back. If the file is missing or cannot be read, a fresh default instance is used instead.
 * GetAnniversaries picks entries whose month and day fall in a window of days around today.
 * SortList reorders the stored list, and SaveDataToXML writes the shared instance back to the
 * file.
 */
using Calravex.Utils.Gui.WinForms;
using Calravex.Utils.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;


namespace Aufgaben.Geburtstagsliste
{
    public class AnniversaryList
    {
        public enum SortField
        {
            Type,
            Name,
            Date,
            Year,
            Age,
            Note
        }

        /// <summary>
        /// Null until the first read of Instance. From then on it holds either the deserialized
        /// list or a new default one, because LoadData sets it in every branch.
        /// </summary>
        private static AnniversaryList _instance;
        public static AnniversaryList Instance
        {
            get
            {
                if (_instance == null)
                {
                    // LoadData assigns _instance itself rather than returning a value.
                    LoadData();
                }
                return _instance;
            }
        }

        public bool AnniversariesEnabled { get; set; }

        public List<Anniversary> Anniversaries { get; set; } = new List<Anniversary>();

        public int DaysInFuture { get; set; } = 7;

        public int DaysInFutureFlyout { get; set; } = 1;

        /// <summary>
        /// Offset from today in days, so -2 makes the window start two days ago.
        /// </summary>
        public int DaysInPast { get; set; } = -2;

        /// <summary>
        /// No initializer, so it defaults to 0 and the flyout window starts today.
        /// </summary>
        public int DaysInPastFlyout { get; set; }

        public int FlyoutIntervalInMinutes { get; set; } = 60;

        public DateTime LastAnniversaryDialogShownDate { get; set; }

        /// <summary>
        /// Get-only, so XmlSerializer neither writes nor reads it and it is always 2 at run time.
        /// MigrateSettings compares the stored SettingsVersion against it.
        /// </summary>
        public int NewSettingsVersion { get; } = 2;

        public int SettingsVersion { get; set; }

        public bool ShowDialogOnMidnight { get; set; } = true;

        public bool ShowDialogOnStartupAndAwake
        {
            get;
            set;
        }

        public bool ShowDialogWhenAwake { get; set; } = true;

        public bool ShowFlyout { get; set; } = true;


        /// <summary>
        /// Serializes the static _instance, not the object it is called on. Any error is only
        /// logged, so callers get no sign that the save failed.
        /// </summary>
        public static void SaveDataToXML()
        {
            var settings = new XmlWriterSettings();
            // Entitize writes line breaks inside text values, such as notes, as character
            // entities, so they come back unchanged when the file is loaded.
            settings.NewLineHandling = NewLineHandling.Entitize;
            settings.Indent = true;

            var serializer = new XmlSerializer(typeof(AnniversaryList));

            try
            {
                using (var writer = XmlWriter.Create(GetFileName(), settings))
                {
                    serializer.Serialize(writer, _instance);
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Error("Fehler beim Speichern der Geburtstagsdaten", ex.Message);
            }
        }

        /// <summary>
        /// Steps through each day offset from the start to the end of the window, both ends
        /// included, and collects entries that match that day's month and day, ignoring the year.
        /// With the defaults -2 to 7 that is ten days, and the results come out in day order. If
        /// the start is greater than the end, the list is empty. An entry on 29 February only
        /// matches in leap years.
        /// </summary>
        public List<Anniversary> GetAnniversaries(bool GetAnniversariesForFlyout = false)
        {
            var anniversaries = new List<Anniversary>();

            int daysInPast = DaysInPast;
            int daysInFuture = DaysInFuture;
            if (GetAnniversariesForFlyout)
            {
                daysInPast = DaysInPastFlyout;
                daysInFuture = DaysInFutureFlyout;
            }

            for (int i = daysInPast; i <= daysInFuture; i++)
            {
                var dateToCheck = DateTime.Today.AddDays(i);
                anniversaries.AddRange(Anniversaries.FindAll(an => an.Date.Month == dateToCheck.Month && an.Date.Day == dateToCheck.Day));
            }

            return anniversaries;
        }

        /// <summary>
        /// Reads the offsets from Instance rather than from this object. With the defaults it gives
        /// "vorgestern bis in 7 Tagen".
        /// </summary>
        public string GetIntervalAsText(string mask = "{0} bis {1}")
        {
            var startDate = DateTime.Today.AddDays(Instance.DaysInPast);
            var endDate = DateTime.Today.AddDays(Instance.DaysInFuture);
            return string.Format(mask, DateUtils.RelativeDateText(startDate), DateUtils.RelativeDateText(endDate));
        }

        /// <summary>
        /// Replaces Anniversaries with a newly built list, so any reference held to the old list
        /// keeps the old order. In the reversed case the tie-breakers are reversed as well.
        /// </summary>
        public void SortList(SortField sortField, bool reverse = false)
        {
            switch (sortField)
            {
                case SortField.Type:
                    if (!reverse)
                    {
                        Anniversaries = Anniversaries.OrderBy(a => a.AnniversaryType)
                                                   .ToList();
                    }
                    else
                    {
                        Anniversaries = Anniversaries.OrderByDescending(a => a.AnniversaryType)
                                                   .ToList();
                    }
                    break;
                case SortField.Name:
                    if (!reverse)
                    {
                        Anniversaries = Anniversaries.OrderBy(a => a.Name)
                                                   .ThenBy(a => a.AnniversaryType)
                                                   .ToList();
                    }
                    else
                    {
                        Anniversaries = Anniversaries.OrderByDescending(a => a.Name)
                                                   .ThenByDescending(a => a.AnniversaryType)
                                                   .ToList();
                    }
                    break;
                case SortField.Date:
                    if (!reverse)
                    {
                        // Sorts by month and day only, so entries follow calendar order whatever
                        // their year.
                        Anniversaries = Anniversaries.OrderBy(a => a.Date.Month)
                                                   .ThenBy(a => a.Date.Day)
                                                   .ThenBy(a => a.Name)
                                                   .ToList();
                    }
                    else
                    {
                        Anniversaries = Anniversaries.OrderByDescending(a => a.Date.Month)
                                                   .ThenByDescending(a => a.Date.Day)
                                                   .ThenByDescending(a => a.Name)
                                                   .ToList();
                    }
                    break;
                case SortField.Year:
                    if (!reverse)
                    {
                        Anniversaries = Anniversaries.OrderBy(a => a.YearForSorting())
                                                   .ThenBy(a => a.Name)
                                                   .ToList();
                    }
                    else
                    {
                        Anniversaries = Anniversaries.OrderByDescending(a => a.YearForSorting())
                                                   .ThenByDescending(a => a.Name)
                                                   .ToList();
                    }
                    break;
                case SortField.Note:
                    if (!reverse)
                    {
                        Anniversaries = Anniversaries.OrderBy(a => a.Notes)
                                                   .ThenBy(a => a.Name)
                                                   .ToList();
                    }
                    else
                    {
                        Anniversaries = Anniversaries.OrderByDescending(a => a.Notes)
                                                   .ThenByDescending(a => a.Name)
                                                   .ToList();
                    }
                    break;
                case SortField.Age:
                    if (!reverse)
                    {
                        Anniversaries = Anniversaries.OrderBy(a => a.CurrentAge)
                                                   .ThenBy(a => a.Name)
                                                   .ToList();
                    }
                    else
                    {
                        Anniversaries = Anniversaries.OrderByDescending(a => a.CurrentAge)
                                                   .ThenByDescending(a => a.Name)
                                                   .ToList();
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(sortField));
            }
        }

        private static void createNewInstance()
        {
            // ShowDialogOnStartupAndAwake has no initializer and would otherwise be false.
            // SettingsVersion stays 0 on a new instance.
            _instance = new AnniversaryList { AnniversariesEnabled = true, ShowFlyout = true, ShowDialogOnStartupAndAwake = true };
        }

        private static string GetFileName()
        {
            return Path.Combine(Aufgaben.Data.Settings.GetDataPath(), "Geburtstage.xml");
        }

        private static void LoadData()
        {
            if (File.Exists(GetFileName()))
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(AnniversaryList));
                // The reader is closed on both paths: after deserializing on success, and in the
                // catch block on failure.
                StreamReader sr = new StreamReader(GetFileName());

                try
                {
                    var anniversaryList = (AnniversaryList)xmlSerializer.Deserialize(sr);
                    sr.Close();
                    _instance = anniversaryList;

                    // convert null notes to empty string
                    foreach (var anniversary in anniversaryList.Anniversaries.Where(a => a.Notes == null))
                    {
                        anniversary.Notes = string.Empty;
                    }
                    // Has to run after _instance is set, because MigrateSettings saves through
                    // SaveDataToXML, which serializes _instance.
                    _instance.MigrateSettings();
                }
                catch (Exception ex)
                {
                    sr.Close();
                    Logger.Instance.Exception(Logger.LogLevel.Fatal, "Fehler beim Laden der Geburtstage", ex);
                    MessageBoxFactory.Error("Fehler beim Laden der Geburtstage: " + ex.Message + ".\nOffenbar ist die Speicher-Datei der Geburtstage defekt. Bitte versuchen Sie, die Geburtstage über die Einstellungen wiederherzustellen.", "Fehler");
                    // The fallback instance is not saved here, so the unreadable file stays on
                    // disk until the next save overwrites it.
                    createNewInstance();
                }
            }
            else
            {
                createNewInstance();
            }
        }

        private void MigrateSettings()
        {
            // A file with no stored version deserializes with SettingsVersion 0. It is migrated
            // once: AnniversariesEnabled is forced to true and the file is saved with version 2.
            if (SettingsVersion < NewSettingsVersion)
            {
                SettingsVersion = NewSettingsVersion;
                AnniversariesEnabled = true;
                SaveDataToXML();
            }
        }
    }
}
