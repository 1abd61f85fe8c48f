/*
 * Catches any exception from grid painting and schedules another repaint instead.
 */
using System.Windows.Forms;

namespace Aufgaben.GUI
{
	public class DataGridViewPlus : DataGridView
	{
		protected override void OnPaint(PaintEventArgs e)
		{
			try
			{
				base.OnPaint(e);
			}
			catch
			{
				this.Invalidate();
			}
		}
	}
}
