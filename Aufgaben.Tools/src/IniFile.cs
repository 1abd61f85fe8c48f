/*
 * Reads an INI file once into memory as a list of IniSection objects and answers typed lookups
 * from that list. The constructor throws FileNotFoundException for a missing file, otherwise
 * LoadIniFromFile parses it line by line. A bracketed line opens a new section, a non-comment line
 * containing '=' goes into the current section, and any other line, including key lines before the
 * first section, is dropped. Section names compare case-insensitively, keys case-sensitively
 * through IniSection, and a missing section or key yields an empty or default value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Aufgaben.Tools
{
    public class IniFile
    {
        #region Private Fields

        /// <summary>
        /// Sections in file order. A repeated section name gets its own entry, but lookups only
        /// find the first.
        /// </summary>
        private List<IniSection> iniSections;

        #endregion Private Fields

        #region Public Properties

        public List<IniSection> IniSections
        {
            get
            {
                return iniSections;
            }
        }

        #endregion Public Properties

        #region Public Constructors

        public IniFile(string iniFileName)
        {
            iniSections = new List<IniSection>();
            if (File.Exists(iniFileName))
            {
                LoadIniFromFile(iniFileName);
                return;
            }
            throw new FileNotFoundException("The ini-File does not exist.");
        }

        #endregion Public Constructors

        #region Public Methods

        public bool ReadBool(string sectionName, string keyName)
        {
            string result = ReadValue(sectionName, keyName);
            if (result.Trim() != "")
            {
                // A value starting with a digit is true only if it is exactly "1", so "10" is
                // false. Otherwise "true" in any case counts, and untrimmed values such as " 1"
                // are false.
                if (char.IsDigit(result[0]))
                    return (result == "1");
                return (result.ToUpper() == "TRUE");
            }
            return false;
        }

        public DateTime ReadDelphiDateTime(string sectionName, string keyName)
        {
            // The comma is swapped for a dot so "1,5" parses as 1.5 days after the base date
            // below, that is 36 hours. AllowDecimalPoint permits no sign or spaces, so negative or
            // padded values throw FormatException.
            string result = ReadValue(sectionName, keyName).Replace(",", ".");
            if (result.Trim() != "")
            {
                double doubleValue;
                if (double.TryParse(result, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out doubleValue))
                    return new DateTime(1899, 12, 30).AddDays(doubleValue);
                else
                    throw new FormatException("invalid float format");
            }
            return DateTime.MinValue;
        }

        public int ReadInteger(string sectionName, string keyName)
        {
            string result = ReadValue(sectionName, keyName);
            if (result.Trim() != "")
            {
                int i = 0;
                // A value that does not parse, such as "abc", returns 0, the same as a missing
                // key.
                int.TryParse(result, out i);
                return i;
            }
            return 0;
        }

        public string ReadValue(string sectionName, string keyName)
        {
            // Both names are lowercased before comparing; Find returns the first matching section.
            IniSection section = iniSections.Find((IniSection s) => s.SectionName.ToLower() == sectionName.ToLower());
            if (section != null)
            {
                return section.ReadValue(keyName);
            }
            return "";
        }

        public bool SectionExists(string sectionName)
        {
            return iniSections.Count((IniSection i) => i.SectionName.ToLower() == sectionName.ToLower()) > 0;
        }

        #endregion Public Methods

        #region Private Methods

        private bool isSectionName(string iniLine)
        {
            string trimmedLine = iniLine.Trim();
            return ((trimmedLine.StartsWith("[")) && (trimmedLine.EndsWith("]")));
        }

        private bool isValidKeyValueCombination(string iniLine)
        {
            string trimmedLine = iniLine.Trim();
            // Lines starting with ';' after trimming are comments. The '=' may appear anywhere,
            // even first, which gives an empty key.
            return !trimmedLine.StartsWith(";") && iniLine.Contains("=");
        }

        private void LoadIniFromFile(string iniFileName)
        {
            string[] fileLines = File.ReadAllLines(iniFileName, Encoding.Default);
            IniSection currentSection = null;
            foreach (var fileLine in fileLines)
            {
                if (isSectionName(fileLine)) // Neue Sektion beginnt
                {
                    if (currentSection != null) // Sicherung der letzten Sektion
                        iniSections.Add(currentSection);
                    // From here on, matching key lines belong to this section until the next
                    // bracketed line.
                    currentSection = new IniSection(parseSectionName(fileLine));
                }
                else if (isValidKeyValueCombination(fileLine))
                    if (currentSection != null)
                        currentSection.AddValue(fileLine);

            }
            if (currentSection != null) // Sicherung der letzten Sektion
                iniSections.Add(currentSection);
        }

        private string parseSectionName(string iniLine)
        {
            string trimmedLine = iniLine.Trim();
            // Every bracket is removed, not just the outer pair, and spaces inside them stay: "[ a
            // ]" becomes " a ".
            return trimmedLine.Replace("[", "").Replace("]", "");
        }

        #endregion Private Methods
    }
}
