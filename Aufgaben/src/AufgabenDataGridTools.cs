/*
 * Helpers for filling and painting the task grid. Some build date cells that stay blank for an
 * unset date. Others map a priority number to a symbol with a tooltip, colour those symbols, and
 * style a row by whether its task is done, overdue or started. The painting helpers draw on the
 * graphics of a CellPainting event. SetPrioColor recognises only the symbols written by
 * setPriorityCellValue.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Aufgaben.Data;

internal static class AufgabenDataGridTools
{
    /// <summary>
    /// A date on the same day as DateTime.MaxValue counts as "no date", whatever its time of day;
    /// the cell then gets no value and shows nothing.
    /// </summary>
    public static DataGridViewTextBoxCell addBeginDateCell(Task task)
    {
        if (task.BeginDate.Date != DateTime.MaxValue.Date)
        {
            return new DataGridViewTextBoxCell
            {
                Value = task.BeginDate
            };
        }
        return new DataGridViewTextBoxCell();
    }

    /// <summary>
    /// Uses the same rule as addBeginDateCell, applied to the due date.
    /// </summary>
    public static DataGridViewTextBoxCell addDueDateCell(Task task)
    {
        if (task.DueDate.Date != DateTime.MaxValue.Date)
        {
            return new DataGridViewTextBoxCell
            {
                Value = task.DueDate
            };
        }
        return new DataGridViewTextBoxCell();
    }

    /// <summary>
    /// Draws only the bottom and right edges of the cell. Each cell supplies those two, so the grid
    /// lines are not doubled. The -1 offsets keep the lines inside CellBounds, whose Right and
    /// Bottom lie just outside the cell.
    /// </summary>
    public static void drawGridLines(DataGridViewCellPaintingEventArgs e, Pen gridLinePen)
    {
        e.Graphics.DrawLine(gridLinePen, e.CellBounds.Left, e.CellBounds.Bottom - 1,
            e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
        e.Graphics.DrawLine(gridLinePen, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1,
            e.CellBounds.Bottom);
    }

    /// <summary>
    /// The text starts 2 pixels in from the cell's top-left corner and uses the cell style's font.
    /// </summary>
    public static void drawText(DataGridViewCellPaintingEventArgs e, string textToDraw,
        Brush foreColorBrush)
    {
        e.Graphics.DrawString(textToDraw, e.CellStyle.Font, foreColorBrush,
            e.CellBounds.X + 2, e.CellBounds.Y + 2, StringFormat.GenericDefault);
    }
    /// <summary>
    /// Fills the whole cell rectangle with the background, so anything painted earlier is covered
    /// before new text or lines are drawn.
    /// </summary>
    public static void eraseCell(DataGridViewCellPaintingEventArgs e, Brush backColorBrush)
    {
        e.Graphics.FillRectangle(backColorBrush, e.CellBounds);
    }

    /// <summary>
    /// Expects a non-null cell value. The normal-priority symbol "●" matches neither branch and
    /// keeps the style's current colour.
    /// </summary>
    public static void SetPrioColor(DataGridViewCellPaintingEventArgs e)
    {
        if (e.Value.ToString() == "!!" || e.Value.ToString() == "!")
        {
            e.CellStyle.ForeColor = Color.Red;
        }
        else if (e.Value.ToString() == "▼")
        {
            e.CellStyle.ForeColor = Color.Green;
        }
    }

    /// <summary>
    /// Only 0 to 3 are valid: 0 is low, 1 normal, 2 high and 3 very high. Any other value throws
    /// before the cell is changed.
    /// </summary>
    public static void setPriorityCellValue(DataGridViewCell dataGridViewCell, int prio)
    {
        switch (prio)
        {
            case 0:
                dataGridViewCell.Value = "▼";
                dataGridViewCell.ToolTipText = "Priorität niedrig";
                break;
            case 1:
                dataGridViewCell.Value = "●";
                dataGridViewCell.ToolTipText = "Priorität normal";
                break;
            case 2:
                dataGridViewCell.Value = "!";
                dataGridViewCell.ToolTipText = "Priorität hoch";
                break;
            case 3:
                dataGridViewCell.Value = "!!";
                dataGridViewCell.ToolTipText = "Priorität sehr hoch";
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(prio), prio, @"Ungültiger Wert für die Prioriät");
        }
    }

    /// <summary>
    /// A null task leaves the style unchanged. A done task is only greyed, whatever its dates.
    /// </summary>
    public static void SetCellFormatting(Task task, DataGridViewCellStyle cellStyle)
    {
        if (task != null)
        {
            if (task.Done)
            {
                cellStyle.ForeColor = Color.Gray;
                cellStyle.SelectionForeColor = Color.Gray;
            }
            else
            {
                // Overdue is checked before started, so a task that has begun and is overdue gets
                // the red style. A due date of DateTime.MaxValue is never earlier than now, so a
                // task with no due date is never overdue.
                if (task.DueDate < DateTime.Now)
                {
                    cellStyle.ForeColor = Color.Red;
                    cellStyle.BackColor = Color.LightYellow;
                    cellStyle.SelectionBackColor = Color.Lavender;
                    cellStyle.SelectionForeColor = Color.Red;
                    cellStyle.Font = new Font(cellStyle.Font, FontStyle.Bold);
                }
                else if (task.BeginDate <= DateTime.Now)
                {
                    cellStyle.Font = new Font(cellStyle.Font, FontStyle.Bold);
                    cellStyle.BackColor = Color.LightGreen;
                    cellStyle.SelectionBackColor = Color.Lavender;
                }
            }
        }
    }
}
