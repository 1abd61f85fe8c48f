/*
 * Extension helpers for WPF windows, list views, text boxes and events. They size and place
 * windows against the system work area, refit grid columns to their content, and read integers
 * from text. They also raise events on each handler's own UI thread and set a window icon from the
 * entry assembly's file. The methods are independent and share no state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace Calravex.Utils.ExtentionMethods
{
    public static class WPFExtentions
    {
        public static void AutoresizeColumns(this ListView listView)
        {
            // A ListView whose View is not a GridView is left unchanged.
            GridView gridView = listView.View as GridView;
            if (gridView != null)
            {
                foreach (var column in gridView.Columns)
                {
                    // Setting a concrete width and then NaN makes each column measure itself again
                    // to fit its current content; setting NaN alone on an already auto-sized
                    // column changes nothing and triggers no re-layout.
                    column.Width = column.ActualWidth;
                    column.Width = Double.NaN;
                }
            }
        }

        public static void CenterOnScreen(this Window window)
        {
            // Uses the work area's width and height and the window's rendered size. For example, a
            // width of 1920 and a window of 800 give Left 560.
            window.Left = (SystemParameters.WorkArea.Width / 2) - (window.ActualWidth / 2);
            window.Top = (SystemParameters.WorkArea.Height / 2) - (window.ActualHeight / 2);
        }

        public static void EnsureIsInsideWorkingArea(this Window window)
        {
            // Each axis is checked separately: a window beyond the right or left edge is recentred
            // horizontally only, and its vertical position is left alone unless it too is
            // off-screen.
            if (window.Left > SystemParameters.WorkArea.Width - window.ActualWidth || window.Left < 0)
                window.Left = (SystemParameters.WorkArea.Width / 2) - (window.ActualWidth / 2);

            if (window.Top > SystemParameters.WorkArea.Height - window.ActualHeight || window.Top < 0)
                window.Top = (SystemParameters.WorkArea.Height / 2) - (window.ActualHeight / 2);
        }

        public static Int32 IntValue(this TextBox textBox, Int32 defaultValue = 0)
        {
            Int32 result;
            // Text that is empty, whitespace, non-numeric or outside the Int32 range returns
            // defaultValue; for example, "abc" gives 0.
            if (!string.IsNullOrWhiteSpace(textBox.Text) && Int32.TryParse(textBox.Text, out result))
            {
                return result;
            }
            else
            {
                return defaultValue;
            }
        }

        public static void Raise(this MulticastDelegate multicast, object sender, EventArgs args)
        {
            foreach (Delegate handler in multicast.GetInvocationList())
            {
                // Each handler runs on its target's thread. A WPF object off its dispatcher thread
                // and a control that needs Invoke are both queued asynchronously. Static handlers,
                // whose Target is null, and all others run synchronously here.
                DispatcherObject target = handler.Target as DispatcherObject;
                if (target != null && target.Dispatcher.CheckAccess() == false)
                    target.Dispatcher.BeginInvoke(handler, new object[] { sender, args });
                else
                {
                    ISynchronizeInvoke invoke = handler.Target as ISynchronizeInvoke;
                    if (invoke != null && invoke.InvokeRequired)
                        invoke.BeginInvoke(handler, new object[] { sender, args });
                    else
                        handler.DynamicInvoke(new object[] { sender, args });
                }
            }
        }

        public static void UseAppIconForWindow(this Window window)
        {
            // Takes the icon associated with the entry assembly's executable file.
            Icon ico = Icon.ExtractAssociatedIcon(Assembly.GetEntryAssembly().Location);

            if (ico != null)
            {
                // Int32Rect.Empty converts the whole icon.
                window.Icon = Imaging.CreateBitmapSourceFromHIcon(ico.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                // The bitmap source holds a copy of the icon's pixels, so its handle can go.
                ico.Dispose();
            }
        }
    }
}
