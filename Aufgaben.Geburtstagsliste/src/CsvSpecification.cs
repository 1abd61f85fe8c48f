using System.Collections.Generic;

namespace Aufgaben.Geburtstagsliste
{
    /// <summary>
    /// Specification for the Birthday CSV.
    /// </summary>
    public class CsvSpecification
    {
        /// <summary>
        /// Length of the record when parsing the CSV file.
        /// </summary>
        public const int ExpectedRecordLength = 5;

        /// <summary>
        /// Column 0 holds the type, then name, date, year flag and notes; positions must stay below
        /// ExpectedRecordLength.
        /// </summary>
        private static Dictionary<string, int> fields = new Dictionary<string, int> {
            { nameof(Anniversary.Name), 1 },
            { nameof(Anniversary.Date), 2 },
            { nameof(Anniversary.YearUnknown), 3 },
            { nameof(Anniversary.Notes), 4 },
            { nameof(Anniversary.AnniversaryType), 0 },
        };

        /// <summary>
        /// Mapping of field names to position.
        /// </summary>
        /// <value>Mapping of the field names to position index.</value>
        public static Dictionary<string, int> Fields
        {
            // Returns the shared instance, so changes made by a caller affect every later parse.
            get
            {
                return fields;
            }
        }
    }

    /// <summary>
    /// Specification for the Klebezettel CSV.
    /// </summary>
    public class KlebezettelCsvSpecification
    {
        /// <summary>
        /// Length of the record when parsing the CSV file.
        /// </summary>
        public const int ExpectedRecordLength = 5;

        /// <summary>
        /// Same fields as the Birthday layout, but the type moves from the first column to the
        /// last.
        /// </summary>
        private static Dictionary<string, int> fields = new Dictionary<string, int> {
            { nameof(Anniversary.Name), 0 },
            { nameof(Anniversary.Date), 1 },
            { nameof(Anniversary.YearUnknown), 2 },
            { nameof(Anniversary.Notes), 3 },
            { nameof(Anniversary.AnniversaryType), 4 }
        };

        /// <summary>
        /// Mapping of field names to position.
        /// </summary>
        /// <value>Mapping of the field names to position index.</value>
        public static Dictionary<string, int> Fields
        {
            get
            {
                return fields;
            }
        }
    }
}
