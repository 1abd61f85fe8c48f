using System;

namespace Aufgaben.Data
{
    /// <summary>
    /// The period of the task list; All (no flag) shows every due date.
    /// </summary>
    [Flags]
    public enum Filtertypes
    {
        All = 0,
        Today = 1,
        ThisWeek = 2,
        ThisMonth = 4,
        Custom = 8
    }
}
