/*
 * Orders a task list by the column in Settings.Instance.CurrentSortColumn, ascending or descending
 * according to SortOrderDesc. SortTaskList stores its input in a static field. The private method
 * for the matching column replaces that field with a newly built ordered list, and SortTaskList
 * then returns the field. LINQ ordering is stable, so tasks whose keys all tie keep their input
 * order. If no column matches, the same list instance comes back unsorted.
 */
using System.Collections.Generic;
using System.Linq;

namespace Aufgaben.Data
{
    public static class TasksSorter
    {
        /// <summary>
        /// Casts the enum to int so it can be compared with the integer sort column held in
        /// Settings.
        /// </summary>
        public static int getTaskColumn(TaskColumn taskColumn)
        {
            return (int)taskColumn;
        }

        public static List<Task> SortTaskList(List<Task> filteredList)
        {
            _filteredList = filteredList;
            // The checks are separate ifs, but the setting can equal only one column value, so at
            // most one sort runs per call.
            if (Settings.Instance.CurrentSortColumn == getTaskColumn(TaskColumn.ColumnDue))
            {
                sortTaskListByDueDate();
            }

            if (Settings.Instance.CurrentSortColumn == getTaskColumn(TaskColumn.ColumnBegin))
            {
                sortTaskListByBeginDate();
            }

            if (Settings.Instance.CurrentSortColumn == getTaskColumn(TaskColumn.ColumnCategory))
            {
                sortTaskListByCategory();
            }

            if (Settings.Instance.CurrentSortColumn == getTaskColumn(TaskColumn.ColumnDone))
            {
                sortTaskListByCheckedState();
            }

            if (Settings.Instance.CurrentSortColumn == getTaskColumn(TaskColumn.ColumnPrio))
            {
                sortTaskListByPrio();
            }

            if (Settings.Instance.CurrentSortColumn == getTaskColumn(TaskColumn.ColumnTitle))
            {
                sortTaskListByTitle();
            }

            return _filteredList;
        }

        private static void sortTaskListByBeginDate()
        {
            // Prio is compared descending in both directions; only the date keys flip with
            // SortOrderDesc.
            _filteredList = Settings.Instance.SortOrderDesc ? _filteredList.OrderByDescending(t => t.BeginDate).ThenByDescending(t => t.DueDate).ThenByDescending(t => t.Prio).ToList() : _filteredList.OrderBy(t => t.BeginDate).ThenBy(t => t.DueDate).ThenByDescending(t => t.Prio).ThenBy(t => t.BeginDate).ToList();
        }

        /// <summary>
        /// Strings are compared with the default comparer that OrderBy uses for string keys, which
        /// is culture-sensitive.
        /// </summary>
        private static void sortTaskListByCategory()
        {
            // Ties break on due date, then begin date, then Prio.
            _filteredList = Settings.Instance.SortOrderDesc ? _filteredList.OrderByDescending(t => t.Cathegory).ThenByDescending(t => t.DueDate).ThenByDescending(t => t.BeginDate).ThenByDescending(t => t.Prio).ToList() : _filteredList.OrderBy(t => t.Cathegory).ThenBy(t => t.DueDate).ThenBy(t => t.BeginDate).ThenBy(t => t.Prio).ToList();
        }

        private static void sortTaskListByCheckedState()
        {
            // Ascending puts open tasks before done ones, because false orders before true.
            _filteredList = Settings.Instance.SortOrderDesc ? _filteredList.OrderByDescending(t => t.Done).ThenByDescending(t => t.DueDate).ThenByDescending(t => t.BeginDate).ThenByDescending(t => t.Prio).ToList() : _filteredList.OrderBy(t => t.Done).ThenBy(t => t.DueDate).ThenBy(t => t.BeginDate).ThenBy(t => t.Prio).ToList();
        }

        private static void sortTaskListByDueDate()
        {
            // Tasks without a due date hold the maximum date, so they come last in ascending order
            // and first in descending order.
            _filteredList = Settings.Instance.SortOrderDesc ? _filteredList.OrderByDescending(t => t.DueDate).ThenByDescending(t => t.BeginDate).ThenByDescending(t => t.Prio).ToList() : _filteredList.OrderBy(t => t.DueDate).ThenBy(t => t.BeginDate).ThenByDescending(t => t.Prio).ToList();
        }

        private static void sortTaskListByPrio()
        {
            // Done is the last tie-break here, after the two dates.
            _filteredList = Settings.Instance.SortOrderDesc ? _filteredList.OrderByDescending(t => t.Prio).ThenByDescending(t => t.DueDate).ThenByDescending(t => t.BeginDate).ThenByDescending(t => t.Done).ToList() : _filteredList.OrderBy(t => t.Prio).ThenBy(t => t.DueDate).ThenBy(t => t.BeginDate).ThenBy(t => t.Done).ToList();
        }

        private static void sortTaskListByTitle()
        {
            _filteredList = Settings.Instance.SortOrderDesc ? _filteredList.OrderByDescending(t => t.Title).ThenByDescending(t => t.DueDate).ThenByDescending(t => t.BeginDate).ThenByDescending(t => t.Prio).ToList() : _filteredList.OrderBy(t => t.Title).ThenBy(t => t.DueDate).ThenBy(t => t.BeginDate).ThenBy(t => t.Prio).ToList();
        }

        /// <summary>
        /// Holds the list between SortTaskList and the sort method it calls; it keeps the last
        /// result after the call returns.
        /// </summary>
        private static List<Task> _filteredList;
    }
}
