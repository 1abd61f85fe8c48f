/*
 * Sends usage statistics to a web server on a background thread. LogToWebserver starts a
 * BackgroundWorker with the statistics object. Its DoWork handler passes that object to
 * logToWebserver, which builds a query string through AufgabenStatisticsUrlBuilder from the task
 * counts and system details and requests that URL through urlmon. A call made while the previous
 * worker is still busy is dropped, not queued. Exceptions raised while gathering the data are
 * logged by the handler; ones raised by the download itself are swallowed inside logToWebserver.
 */
using Calravex.Utils.Logging;
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Aufgaben.Tools
{
    public static class AppStatistics
    {
        #region Private Fields

        /// <summary>
        /// One worker shared by all calls. Each accepted call replaces it, and only its IsBusy
        /// state keeps two sends from overlapping.
        /// </summary>
        private static BackgroundWorker appstatisticsBackgroundWorker;

        #endregion Private Fields

        #region DLL Imports

        /// <summary>
        /// With a null caller and no callback (IntPtr.Zero), URLDownloadToFile blocks until the
        /// transfer ends and returns an HRESULT, which is why it is only called on the worker
        /// thread.
        /// </summary>
        [DllImport("urlmon.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int URLDownloadToFile([MarshalAs(UnmanagedType.IUnknown)] object pCaller, [MarshalAs(UnmanagedType.LPWStr)] string szURL, [MarshalAs(UnmanagedType.LPWStr)] string szFileName, int dwReserved, IntPtr lpfnCB);

        #endregion DLL Imports

        #region Public Methods

        public static void LogToWebserver(TasksStatisticsData tasksStatisticsData)
        {
            // A second call during a running send just returns, so its statistics are never sent.
            if (appstatisticsBackgroundWorker != null && appstatisticsBackgroundWorker.IsBusy)
                return;
            appstatisticsBackgroundWorker = new BackgroundWorker();
            // Only DoWork is attached; there is no RunWorkerCompleted handler, so nothing observes
            // when or how the send ends.
            appstatisticsBackgroundWorker.DoWork += new DoWorkEventHandler(appstatisticsBackgroundWorker_DoWork);
            appstatisticsBackgroundWorker.RunWorkerAsync(tasksStatisticsData);
        }

        #endregion Public Methods

        #region Private Methods

        private static void appstatisticsBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The argument is always the object given to RunWorkerAsync; a null one makes
                // logToWebserver throw, and that exception is logged below.
                logToWebserver((TasksStatisticsData)e.Argument);
            }
            catch (Exception ex)
            {
                Logger.Instance.Error("Fehler beim Senden der Anwendungsstatistik", ex);
            }
        }

        /// <summary>
        /// Builds the query string and lets urlmon fetch it; the response body is written to a temp
        /// file, which is deleted, and otherwise ignored.
        /// </summary>
        private static void logToWebserver(TasksStatisticsData tasksStatisticsData)
        {
            // Defaults to "32bit" and switches only when SysInfos.is64Bit reports a 64-bit system.
            string architecture = "32bit";
            if (SysInfos.is64Bit())
                architecture = "64bit";
            var uriBuilder = new AufgabenStatisticsUrlBuilder();

            uriBuilder.AddData("uid", SysInfos.GetProductID());
            uriBuilder.AddData("taskscount", tasksStatisticsData.TotalTasksCount);
            uriBuilder.AddData("birthdays", tasksStatisticsData.BirthdayCount);
            uriBuilder.AddData("recurrenceTasks", tasksStatisticsData.RecurrenceTasksCount);
            uriBuilder.AddData("finishedTasks", tasksStatisticsData.FinishedTasksCount);
            uriBuilder.AddData("win", SysInfos.GetWindowsProductName(false));
            uriBuilder.AddData("winVer", SysInfos.GetWinVerString());
            uriBuilder.AddData("architecture", architecture);
            uriBuilder.AddData("nf", SysInfos.GetNetFramework());
            uriBuilder.AddData("ie", SysInfos.GetIEVersion());
            // AddData formats the Version object through string interpolation, giving its dotted
            // form with up to four parts.
            uriBuilder.AddData("appversion", Assembly.GetEntryAssembly().GetName().Version);
            uriBuilder.AddData("display", SysInfos.GetScreenResolutionStr());

            // The builder's ToString trims the trailing '&' left by the last AddData call.
            string url = uriBuilder.ToString();
            try
            {
                // The return code is not checked, so a failed request stays silent; the temp file
                // of the answer is deleted afterwards.
                string tempFileName = Path.GetTempFileName();
                URLDownloadToFile(null, url, tempFileName, 0, IntPtr.Zero);
                File.Delete(tempFileName);
            }
            catch (Exception)
            {
            }
        }

        #endregion Private Methods
    }
}
