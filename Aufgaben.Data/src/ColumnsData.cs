using System.Collections.Generic;

namespace Aufgaben.Data
{
    /// <summary>
    /// The column widths of the task list, by column index.
    /// </summary>
    public class ColumnsData
    {
        public List<int> ColumnWidths { get; set; } = new List<int>();
    }
}
