namespace Aufgaben.Data
{
    /// <summary>
    /// The begin date a new task gets, counted from its due date or from today.
    /// </summary>
    public enum DefaultBeginDate
    {
        OnDueDate,
        OneDayBefore,
        TwoDaysBefore,
        ThreeDaysBefore,
        OneWeekBefore,
        Today,
        Custom
    }
}
