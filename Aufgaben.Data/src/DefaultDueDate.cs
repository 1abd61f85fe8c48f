namespace Aufgaben.Data
{
    /// <summary>
    /// The due date a new task gets; Sometime means no due date.
    /// </summary>
    public enum DefaultDueDate
    {
        Today,
        Tomorrow,
        DayAfterTomorrow,
        WithinOneWeek,
        EndOfWorkingWeek,
        EndOfWeek,
        WithinTwoWeeks,
        WithinOneMonth,
        EndOfMonth,
        Sometime,
        Custom
    }
}
