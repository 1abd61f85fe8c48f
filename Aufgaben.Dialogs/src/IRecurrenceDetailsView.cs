using Aufgaben.Data;

namespace Aufgaben.Dialogs
{
    /// <summary>
    /// A control that edits the details of one kind of recurrence.
    /// </summary>
    public interface IRecurrenceDetailsView
    {
        Recurrence RecurrenceData { get; set; }
    }
}
