/*
 * Wraps one MCI device opened under a per-instance alias. Open closes any earlier file and opens
 * the new one, Play starts playback and a 250 ms poll, and Stop, Close and Dispose end that poll.
 * Every command goes through sendCommand, so a failing MCI call becomes an MciException. isOpen
 * records whether the alias is open.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Aufgaben.Tools
{
    /// <summary>
    /// Plays one audio file (mp3, wav) through the Windows MCI API. SongEnd is raised on the UI
    /// thread when the playback has ended by itself.
    /// </summary>
    public class MP3Player : IDisposable
    {
        public class SongEndEventArgs : EventArgs
        {
        }

        public event EventHandler<SongEndEventArgs> SongEnd;

        [DllImport("winmm.dll", CharSet = CharSet.Unicode, EntryPoint = "mciSendStringW")]
        private static extern int mciSendString(string command, StringBuilder returnValue, int returnLength, IntPtr hwndCallback);

        /// <summary>
        /// The Guid in "N" format is 32 hex digits without dashes, so each player has its own alias
        /// and several can be open at once.
        /// </summary>
        private readonly string alias = "mp3_" + Guid.NewGuid().ToString("N");
        private readonly Timer endTimer = new Timer { Interval = 250 };
        private bool isOpen;

        public MP3Player()
        {
            endTimer.Tick += endTimer_Tick;
        }

        public void Open(string fileName)
        {
            // Closing first frees the alias, which the open command then takes again.
            Close();
            sendCommand($"open \"{fileName}\" type mpegvideo alias {alias}");
            // Set only after the open command returned 0, so a throwing open leaves isOpen false.
            isOpen = true;
        }

        public void Play()
        {
            sendCommand($"play {alias}");
            endTimer.Start();
        }

        public void Stop()
        {
            endTimer.Stop();
            if (isOpen)
                sendCommand($"stop {alias}");
        }

        public void Close()
        {
            endTimer.Stop();
            if (isOpen)
            {
                // Cleared before the close command, so a failing close still leaves the player
                // marked closed.
                isOpen = false;
                sendCommand($"close {alias}");
            }
        }

        public void Dispose()
        {
            Close();
            endTimer.Dispose();
        }

        private void endTimer_Tick(object sender, EventArgs e)
        {
            var mode = new StringBuilder(32);
            // Playback counts as ended when the player was closed, the status query fails, or the
            // mode is anything but "playing".
            if (!isOpen || mciSendString($"status {alias} mode", mode, mode.Capacity, IntPtr.Zero) != 0 || mode.ToString() != "playing")
            {
                endTimer.Stop();
                SongEnd?.Invoke(this, new SongEndEventArgs());
            }
        }

        private static void sendCommand(string command)
        {
            int error = mciSendString(command, null, 0, IntPtr.Zero);
            if (error != 0)
                throw new MciException($"MCI-Fehler {error} bei \"{command}\"");
        }
    }
}
