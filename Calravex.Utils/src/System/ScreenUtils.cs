/*
 * Sends a Win32 system-command message through user32's SendMessage, asking the window with the
 * given handle to change monitor power.
 */
using System.Runtime.InteropServices;

namespace Calravex.Utils.System {
    public class ScreenUtils {
        public static int SC_MONITORPOWER = 0xF170;
        public static int WM_SYSCOMMAND = 0x112;

        [DllImport( "user32.dll" )]
        static extern int SendMessage( int hWnd, int hMsg, int wParam, int lParam );

        public static void PowerOffScreen( int handle ) {
            // SendMessage waits until the target window has handled the message.
            SendMessage( handle, WM_SYSCOMMAND, SC_MONITORPOWER, 2 );
        }
    }
}
