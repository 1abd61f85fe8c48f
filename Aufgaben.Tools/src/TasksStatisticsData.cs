/*
 * Plain holder of four counts about tasks and birthdays; each starts at 0 and has no checks.
 */
namespace Aufgaben.Tools
{
    public class TasksStatisticsData
    {
        public int BirthdayCount { get; set; }

        public int FinishedTasksCount { get; set; }

        public int RecurrenceTasksCount { get; set; }

        public int TotalTasksCount { get; set; }
    }
}
