/*
 * Builds the task list a view shows from the central task store by running a fixed chain of steps
 * over FilteredList and then sorting it. ApplyFilter first replaces FilteredList with either all
 * active tasks or the tasks due before the end of the selected period. Each later step narrows
 * that list, except the no-due-date step, which adds to it. All settings are plain properties that
 * are read only when ApplyFilter runs. Today, DaysToShow and FilterType fix the period.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Aufgaben.Tools;

using Calravex.Utils.Logging;

namespace Aufgaben.Data
{
    public class TasksFilter
    {
        public bool ActiveTasks { get; set; }
        public string Category { get; set; }
        public List<Task> FilteredList { get; private set; }
        public string FilterText { get; set; }
        public bool HideTasksWithAlarm { get; set; }
        public bool SearchBemerkungen { get; set; }
        public bool ShowAlwaysActiveTasks { get; set; }
        public bool ShowDoneTasks { get; set; }
        public bool ShowTasksWithoutDueDate { get; set; }
        public List<Task> ApplyFilter()
        {
            filterTasksByViewPeriod();
            filterTasksWithoutDueDate();
            filterByCategory();
            filterByText();
            filterTasksWithAlarm();
            removeDoneTasks();
            TryToSortTaskList();
            return FilteredList;
        }

        /// <summary>
        /// Only FileNotFoundException is caught and logged, in which case FilteredList keeps its
        /// filter order; any other exception reaches the caller.
        /// </summary>
        public void TryToSortTaskList()
        {
            try
            {
                FilteredList = TasksSorter.SortTaskList(FilteredList);
            }
            catch (System.IO.FileNotFoundException e)
            {
                Logger.Instance.Exception(Logger.LogLevel.Error, "Exception on sort", e);
            }
        }

        private void filterByCategory()
        {
            // "(keine)" keeps only tasks whose category is the empty string; a null or whitespace
            // Category leaves the list unchanged.
            if (Category == "(keine)")
            {
                FilteredList = FilteredList.FindAll((Task t) => { return t.Cathegory == string.Empty; });
            }
            else if (!string.IsNullOrWhiteSpace(Category))
            {
                FilteredList = FilteredList.FindAll((Task t) => { return t.Cathegory == Category; });
            }
        }

        private void filterByText()
        {
            if (!string.IsNullOrWhiteSpace(FilterText))
            {
                // Title is always searched; Details is searched as well only when
                // SearchBemerkungen is set.
                FilteredList = SearchBemerkungen ? FilteredList.FindAll((Task t) => { return t.Title.ContainsInvariant(FilterText) || t.Details.ContainsInvariant(FilterText); }) : FilteredList.FindAll((Task t) => { return t.Title.ContainsInvariant(FilterText); });
            }
        }

        private void filterTasksByViewPeriod()
        {
            // This step assigns the list instead of narrowing it, so it must stay first in
            // ApplyFilter or it would discard the earlier steps.
            FilteredList = ActiveTasks ? TasksController.getAllActiveTasks() : getTasksForSelectedPeriod();
        }

        private void filterTasksWithAlarm()
        {
            if (HideTasksWithAlarm)
            {
                FilteredList = FilteredList.FindAll((Task t) => { return !t.AlertEnabled; });
            }
        }

        private void filterTasksWithoutDueDate()
        {
            // Tasks without a due date carry DateTime.MaxValue's date. Under All the bound is
            // DateTime.MaxValue, and 9999-12-31 00:00 is less than it, so those tasks are already
            // in the list and are skipped here.
            if (ShowTasksWithoutDueDate && FilterType != Filtertypes.All)
            {
                FilteredList.AddRange(TasksController.Tasks.FindAll((Task t) => { return t.DueDate.Date == DateTime.MaxValue.Date; }));
            }
        }

        /// <summary>
        /// Returns the exclusive upper bound for due dates, taking the first set flag in the order
        /// Today, ThisWeek, ThisMonth, Custom. For example, Today = the 10th at midnight with
        /// Custom and DaysToShow 7 gives the 18th, so tasks due up to the 17th pass.
        /// </summary>
        private DateTime GetSelectedViewPeriod()
        {
            if (FilterType.HasFlag(Filtertypes.Today))
            {
                return Today.AddDays(1).Date;
            }
            if (FilterType.HasFlag(Filtertypes.ThisWeek))
            {
                return Today.GetEndOfWeek().AddDays(1).Date;
            }
            if (FilterType.HasFlag(Filtertypes.ThisMonth))
            {
                return Today.GetEndOfMonth().AddDays(1).Date;
            }
            if (FilterType.HasFlag(Filtertypes.Custom))
            {
                return Today.AddDays(DaysToShow + 1);
            }

            return DateTime.MaxValue;
        }

        private List<Task> getTasksForSelectedPeriod()
        {
            // There is only an upper bound, so overdue tasks stay in the list; the bound is
            // recomputed for each task.
            List<Task> result = TasksController.Tasks.FindAll((Task t) =>
            {
                return t.DueDate.Date < GetSelectedViewPeriod();
            });
            if (ShowAlwaysActiveTasks)
            {
                // The >= check adds only active tasks beyond the bound, so none of them repeats a
                // task already in result.
                IEnumerable<Task> alwaysActive = TasksController.getAllActiveTasks(Today).Where((Task t) => t.DueDate.Date >= GetSelectedViewPeriod());
                result.AddRange(alwaysActive);
            }

            return result;
        }

        private void removeDoneTasks()
        {
            if (!ShowDoneTasks)
            {
                // Where plus ToList builds a new list, so FilteredList no longer refers to the
                // list it held before.
                FilteredList = FilteredList.Where((Task t) => { return !t.Done; }).ToList();
            }
        }

        public int DaysToShow { get; set; } = 7;
        public Filtertypes FilterType { get; set; } = Filtertypes.All;
        /// <summary>
        /// Settable so the period can be computed against a fixed date; the default is today's date
        /// at midnight.
        /// </summary>
        public DateTime Today { get; set; } = DateTime.Today;
    }
}
