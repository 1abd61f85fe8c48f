/*
 * Sets Handled on a key event when the key is Space, so the default handling of that event is
 * suppressed.
 */
using System.Windows.Forms;

namespace Aufgaben.Tools
{
    public class GuiTools
    {
        #region Public Methods

        public static void IgnoreSpaceKey(KeyEventArgs keyEventArgs)
        {
            if (keyEventArgs.KeyCode == Keys.Space)
                keyEventArgs.Handled = true;
        }

        #endregion Public Methods
    }
}
