namespace Aufgaben.Data
{
    /// <summary>
    /// Where on the screen the reminder window appears.
    /// </summary>
    public enum AlertPosition
    {
        BottomRight,
        BottomLeft,
        TopRight,
        TopLeft,
        Center
    }
}
