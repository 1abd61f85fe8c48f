namespace Aufgaben.Data
{
    /// <summary>
    /// Whether a task that is finished is kept as done or deleted.
    /// </summary>
    public enum DeleteTasksOnFinishActions
    {
        DontDeleteTask,
        DeleteTask
    }
}
