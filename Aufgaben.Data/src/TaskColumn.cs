namespace Aufgaben.Data
{
    /// <summary>
    /// The column indexes of the task list grid; Settings.CurrentSortColumn stores one of them.
    /// </summary>
    public enum TaskColumn
    {
        ColumnId = 0,
        ColumnDone = 1,
        ColumnPrio = 2,
        ColumnAlarm = 3,
        ColumnTitle = 4,
        ColumnCategory = 5,
        ColumnBegin = 6,
        ColumnDue = 7
    }
}
