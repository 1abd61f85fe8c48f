namespace Aufgaben.Data
{
    /// <summary>
    /// One entry of a task's check list.
    /// </summary>
    public class TaskStep
    {
        public string Title { get; set; }
        public bool IsDone { get; set; }

        public TaskStep()
        {
        }

        public TaskStep(string title)
        {
            Title = title;
        }

        public TaskStep Copy()
        {
            return new TaskStep(Title) { IsDone = IsDone };
        }
    }
}
