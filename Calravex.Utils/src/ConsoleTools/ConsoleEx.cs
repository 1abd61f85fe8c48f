/*
 * Console helpers that act on the single shared System.Console state: cursor, window size and
 * current colors. The colored writers set colors, write and then call ResetColor, which restores
 * the console defaults rather than the colors in effect before the call. The wait helpers block
 * the calling thread with Thread.Sleep loops. WaitWithCountdown and WaitWithProgressBar redraw
 * once per second by running WaitAnimation for one-second slices at a fixed row and column. The
 * console window handle is read once, when the class is first used.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using Calravex.Utils.ExtentionMethods;

namespace Calravex.Utils.ConsoleTools
{
    public static class ConsoleEx
    {
        /// <summary>
        /// Maps each of the 16 console background colors to a readable foreground: dark shades and
        /// red, magenta and blue get white, the light ones get black. Every ConsoleColor value is a
        /// key, so SetBestMatchingForegroundColor finds a match for any defined color.
        /// </summary>
        private static readonly Dictionary<ConsoleColor, ConsoleColor> bestMatchingConsoleColors =
            new Dictionary<ConsoleColor, ConsoleColor>
            {
                { ConsoleColor.Black, ConsoleColor.White },
                { ConsoleColor.DarkBlue, ConsoleColor.White },
                { ConsoleColor.DarkGreen, ConsoleColor.White },
                { ConsoleColor.DarkCyan, ConsoleColor.White },
                { ConsoleColor.DarkRed, ConsoleColor.White },
                { ConsoleColor.DarkMagenta, ConsoleColor.White },
                { ConsoleColor.DarkYellow, ConsoleColor.White },
                { ConsoleColor.DarkGray, ConsoleColor.White },
                { ConsoleColor.Gray, ConsoleColor.Black },
                { ConsoleColor.White, ConsoleColor.Black },
                { ConsoleColor.Green, ConsoleColor.Black },
                { ConsoleColor.Cyan, ConsoleColor.Black },
                { ConsoleColor.Yellow, ConsoleColor.Black },
                { ConsoleColor.Red, ConsoleColor.White },
                { ConsoleColor.Magenta, ConsoleColor.White },
                { ConsoleColor.Blue, ConsoleColor.White }
            };

        private static readonly Random rnd = new Random();

        /// <summary>
        /// Two rounds of the four spinner frames, so one pass of the foreach in WaitAnimation takes
        /// 8 × 70 ms = 560 ms.
        /// </summary>
        private const string animationChars = @"-\|/-\|/";

        /// <summary>
        /// Read once at type initialization; GetConsoleWindow gives IntPtr.Zero when the process
        /// has no console window.
        /// </summary>
        private static IntPtr MyConsole = GetConsoleWindow();
        /// <summary>
        /// Tells SetWindowPos to keep the current size, so only the position is applied.
        /// </summary>
        private const int SWP_NOSIZE = 1;

        #region Methods

        [DllImport("user32.dll")]
        public static extern IntPtr SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int x, int Y, int cx, int cy, int wFlags);

        [DllImport("kernel32.dll", ExactSpelling = true)]
        private static extern IntPtr GetConsoleWindow();

        public static void CleanLine()
        {
            // The carriage return goes back to column 0, then spaces one short of the window width
            // blank the row without wrapping to the next, and a second carriage return leaves the
            // cursor at column 0 of the cleared row.
            Console.Write("\r" + "".PadRight(Console.WindowWidth - 1) + "\r");
        }

        public static void ColorBlocks()
        {
            // Fills from the cursor to the end of the window as it stands at the call, which starts
            // at buffer row WindowTop. A window that ends at the buffer's last row scrolls the
            // buffer instead, and then the loop does not end.
            int endRow = Console.WindowTop + Console.WindowHeight;
            while (Console.CursorTop < endRow)
            {
                // Next's upper bound is exclusive, so this yields 0 to 15, one of the 16
                // ConsoleColor values.
                Console.BackgroundColor = (ConsoleColor)rnd.Next(0, 16);
                Console.Write(" ");

                Thread.Sleep(1);
            }

            Console.ResetColor();
        }

        public static void DrawLine(ConsoleColor foreColor = ConsoleColor.Gray, char lineChar = '-')
        {
            Console.ForegroundColor = foreColor;
            // Writes BufferWidth - 1 characters and a newline, so the line stops short of the last
            // column; with a buffer 80 wide this is 79 dashes.
            Console.WriteLine("".PadRight(Console.BufferWidth - 1, lineChar));

            Console.ResetColor();
        }

        public static void DrawLine(char lineChar = '-')
        {
            // Keeps the current foreground for the line, but DrawLine's ResetColor then switches
            // to the default colors.
            DrawLine(Console.ForegroundColor, lineChar);
        }

        public static void FillLine(char fillChar, ConsoleColor foreColor, ConsoleColor backColor)
        {
            Console.ForegroundColor = foreColor;
            Console.BackgroundColor = backColor;

            // Unlike DrawLine, this writes the full window width and no newline.
            Console.Write("".PadRight(Console.WindowWidth, fillChar));

            Console.ResetColor();
        }

        public static void FillLine(char fillChar, ConsoleColor foreColor)
        {
            FillLine(fillChar, foreColor, Console.BackgroundColor);
        }

        public static void FillLine(char fillChar)
        {
            FillLine(fillChar, Console.ForegroundColor, Console.BackgroundColor);
        }

        public static int GetPercents(long progress, long totalCount)
        {
            // Truncates toward zero: 1 of 3 gives 33, and 250 of 1000 gives 25. A totalCount of 0
            // yields an infinite or NaN double, whose cast to int has no specified value.
            return (int)((double)progress / (double)totalCount * 100.0);
        }

        public static void MaximizeConsole()
        {
            Console.WindowWidth = Console.LargestWindowWidth;
            Console.WindowHeight = Console.LargestWindowHeight;
            // Runs after the resize and moves the window to the screen's top-left corner;
            // hWndInsertAfter 0 also puts it at the top of the z-order.
            SetWindowPos(MyConsole, 0, 0, 0, 0, 0, SWP_NOSIZE);
        }

        public static void MoveCursorLeft(int count)
        {
            // Moves only when the whole count fits, so a count equal to CursorLeft lands on column
            // 0. A larger count leaves the cursor where it is rather than clamping it.
            if (count <= Console.CursorLeft)
            {
                Console.CursorLeft -= count;
            }
        }

        public static void MoveLeft(int count)
        {
            // Uses strictly greater than, so unlike MoveCursorLeft this never reaches column 0: at
            // column 3, MoveLeft(3) does nothing.
            if (Console.CursorLeft > count)
            {
                Console.SetCursorPosition(Console.CursorLeft - count, Console.CursorTop);
            }
        }

        public static void MoveLinesUp(int lineCount)
        {
            // Same rule for rows: from row 5, MoveLinesUp(5) does nothing and MoveLinesUp(4) goes
            // to row 1.
            if (Console.CursorTop > lineCount)
            {
                Console.SetCursorPosition(Console.CursorLeft, Console.CursorTop - lineCount);
            }
        }

        public static void MoveLineUp()
        {
            // Row 1 is the lowest reachable row, so from row 1 the cursor stays where it is.
            if (Console.CursorTop > 1)
            {
                Console.SetCursorPosition(Console.CursorLeft, Console.CursorTop - 1);
            }
        }

        public static string Readline(string prompt, bool inputInSameLine = true)
        {
            if (inputInSameLine)
                Console.Write(prompt);
            else
                Console.WriteLine(prompt);

            // Returns null once input has ended, as with redirected input.
            return Console.ReadLine();
        }

        public static void SetBestMatchingForegroundColor()
        {
            if (bestMatchingConsoleColors.ContainsKey(Console.BackgroundColor))
            {
                Console.ForegroundColor = bestMatchingConsoleColors[Console.BackgroundColor];
            }
        }

        /// <summary>
        /// Shows a spinner for about durationInMilliseconds, blocking the thread. A column or row
        /// of -1 keeps the current one, and with column -1 the cursor steps back one place after
        /// each frame so the spinner stays in one spot.
        /// </summary>
        public static void WaitAnimation(int durationInMilliseconds, int column = -1, int row = -1)
        {
            var sw = new Stopwatch();

            Console.CursorVisible = false;
            var oldCursorLeft = Console.CursorLeft;
            var oldCursorTop = Console.CursorTop;

            sw.Start();

            if (column != -1)
            {
                Console.CursorLeft = column;
            }

            if (row != -1)
            {
                Console.CursorTop = row;
            }

            while (sw.ElapsedMilliseconds < durationInMilliseconds)
            {
                foreach (var c in animationChars)
                {
                    Console.Write(c);
                    if (column == -1)
                    {
                        ConsoleEx.MoveCursorLeft(1);
                    }
                    else
                    {
                        Console.CursorLeft = column;
                    }

                    if (row != -1)
                    {
                        Console.CursorTop = row;
                    }
                    Thread.Sleep(70);
                    // Elapsed time is checked after every 70 ms frame, and the break leaves only
                    // the foreach; the while condition then ends the loop, so the wait runs over
                    // by at most about one frame.
                    if (sw.ElapsedMilliseconds > durationInMilliseconds)
                    {
                        break;
                    }
                }
            }

            sw.Stop();

            // Only the axes that were set are restored; with column -1 the stepping back has
            // already returned the cursor to its starting column.
            if (column != -1)
            {
                Console.CursorLeft = oldCursorLeft;
            }

            if (row != -1)
            {
                Console.CursorTop = oldCursorTop;
            }

            Console.CursorVisible = true;
        }

        public static void WaitProgress(int length = 40, int count = 1)
        {
            Console.CursorVisible = false;
            // pos is not reset between rounds, so each round sweeps forward from 0 to length - 1
            // and back from length to 1. With the defaults, 80 frames × 30 ms take about 2.4 s per
            // round.
            int pos = 0;
            for (int t = 0; t < count; t++)
            {
                for (; pos < length; pos++)
                {
                    Console.CursorLeft = 0;
                    for (int i = 0; i < length; i++)
                    {
                        if (i == pos) Console.Write(">"); else Console.Write(" ");
                    }

                    //speed controller
                    Thread.Sleep(30);
                }
                for (; pos > 0; pos--)
                {
                    Console.CursorLeft = 0;
                    for (int i = 0; i < length; i++)
                    {
                        if (i == pos) { Console.Write("<"); } else Console.Write(" ");
                    }

                    //speed controller
                    Thread.Sleep(30);
                }
            }
            Console.CursorLeft = 0;
            Console.CursorVisible = true;
            // Blanks the bar with length spaces and ends the line.
            Console.WriteLine("".PadRight(length));
        }

        public static void WaitWithCountdown(int waitTimeInSeconds)
        {
            var sw = new Stopwatch();
            sw.Start();
            var cursorTopOld = Console.CursorTop;

            while (sw.Elapsed.TotalSeconds < waitTimeInSeconds)
            {
                var remainingTime = TimeSpan.FromSeconds(waitTimeInSeconds).Subtract(sw.Elapsed);
                // ToInt(false) rounds to the nearest whole second, halves away from zero.
                var remainingSeconds = remainingTime.TotalSeconds.ToInt(false);
                var outStr = string.Format("  Waiting {0} seconds...", remainingSeconds);

                // Output auffuellen
                outStr = outStr.PadRight(Console.WindowWidth - 1);

                // The text written below was computed before this one-second animation, so it
                // shows the count from the start of that second. WaitAnimation returns the cursor
                // to its starting row before the write.
                WaitAnimation(1000, 0, cursorTopOld);

                Console.CursorLeft = 0;
                Console.Write(outStr);
            }
            Console.WriteLine();
        }

        /// <summary>
        /// Warteanzeige mit Prozentanzeige
        /// </summary>
        public static void WaitWithProgressBar(int waitTimeInSeconds)
        {
            Console.Write("Waiting...");
            // The spinner sits right after "Waiting..." on this row, and the bar is drawn on the
            // next row.
            var curLeft = Console.CursorLeft;
            var curTop = Console.CursorTop;
            Console.WriteLine();

            var sw = new Stopwatch();
            sw.Start();

            while (sw.Elapsed.TotalSeconds < waitTimeInSeconds)
            {
                // Whole elapsed seconds drive the bar, so a 10-second wait grows in 10 % steps; at
                // 50 % a window 80 wide shows 40 '#'.
                var percent = GetPercents((long)sw.Elapsed.TotalSeconds, waitTimeInSeconds);
                if (percent > 100)
                {
                    percent = 100;
                }
                // The trailing \r returns to column 0, and WaitAnimation puts the cursor back
                // there afterwards, so each bar overwrites the previous one.
                Console.Write("{0}\r", new string('#', (Console.WindowWidth * percent) / 100));

                WaitAnimation(1000, curLeft, curTop);
            }
            Console.WriteLine();
        }

        public static void WriteColored(ConsoleColor foreColor, string text, params object[] args)
        {
            WriteColored(foreColor, Console.BackgroundColor, text, args);
        }

        public static void WriteColored(ConsoleColor foreColor, ConsoleColor backColor, string text, params object[] args)
        {
            Console.ForegroundColor = foreColor;
            Console.BackgroundColor = backColor;

            // text is a composite format string filled from args.
            Console.Write(text, args);

            // Restores the console defaults, not the colors set before the call.
            Console.ResetColor();
        }

        public static void WriteLineColored(ConsoleColor foreColor, string text, params object[] args)
        {
            WriteLineColored(foreColor, Console.BackgroundColor, text, args);
        }

        public static void WriteLineColored(ConsoleColor foreColor, ConsoleColor backColor, string text, params object[] args)
        {
            WriteColored(foreColor, backColor, text, args);
            // The newline is written after the colors are reset.
            Console.WriteLine();
        }

        public static void WriteSlow(string text, int delayInMilliseconds, ConsoleColor foreColor, params object[] args)
        {
            Console.ForegroundColor = foreColor;
            WriteSlow(text, delayInMilliseconds, args);
            Console.ResetColor();
        }

        public static void WriteSlow(string text, int delayInMilliseconds, params object[] args)
        {
            // String.Format runs even with no args, so literal braces in text must be doubled or a
            // FormatException is thrown.
            text = String.Format(text, args);

            foreach (var c in text)
            {
                Console.Write(c);
                // Each character is followed by the delay, so 20 characters at 50 ms take about
                // one second.
                Thread.Sleep(delayInMilliseconds);
            }
            Console.WriteLine();
        }

        #endregion Methods
    }
}
