/*
 * Reports one usage record to a statistics script by running InternalLogToWebserver on a
 * BackgroundWorker, so LogToWebserver returns at once. A call made while the previous worker is
 * still busy is dropped, not queued, and the static worker field is the only state shared between
 * calls. The worker builds a query string from the machine identifier or a developer label,
 * Windows, .NET, IE and screen details, the caller's text, the OS bitness and the entry
 * executable's name, and AppUtils.GetServerUrl can replace its host. Exceptions on the worker go
 * to the console and never reach the caller.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using Calravex.Utils.ExtentionMethods;
using Calravex.Utils.System;

namespace Calravex.Utils.Application.AppStatistics
{
    /// <summary>
    /// Sends one usage record as a GET request in the background; the response is saved to a
    /// temporary file, ignored and deleted.
    /// </summary>
    public static class AppStatisticSender
    {
        #region Fields

        private const string STATISTICS_PHP_SCRIPT_URL = "https://www.stats-host.example/appstatistics/statistics.v2.php";

        /// <summary>
        /// The most recently started worker, kept only so the next call can test IsBusy.
        /// </summary>
        private static BackgroundWorker appstatisticsBackgroundWorker;

        /// <summary>
        /// Blocking urlmon call that fetches a URL into a file and returns an HRESULT; with a null
        /// caller and no callback it reports no progress.
        /// </summary>
        [DllImport("urlmon.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern Int32 URLDownloadToFile([MarshalAs(UnmanagedType.IUnknown)] object pCaller, [MarshalAs(UnmanagedType.LPWStr)] string szURL, [MarshalAs(UnmanagedType.LPWStr)] string szFileName, Int32 dwReserved, IntPtr lpfnCB);

        #endregion Fields

        #region Methods

        public static void LogToWebserver(string userInfo)
        {
            if ((appstatisticsBackgroundWorker != null) && (appstatisticsBackgroundWorker.IsBusy))
            {
                return;
            }

            // A new worker for each send, so the DoWork handler is attached exactly once per
            // instance.
            appstatisticsBackgroundWorker = new BackgroundWorker();
            appstatisticsBackgroundWorker.DoWork += AppstatisticsBackgroundWorker_DoWork;
            appstatisticsBackgroundWorker.RunWorkerAsync(userInfo);
        }

        private static void AppstatisticsBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                InternalLogToWebserver((string)e.Argument);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.DetailsToString(true));
            }
        }

        private static string GetIdString()
        {
            // A developer.dat file beside the entry executable makes the record carry a fixed
            // label in place of the product ID.
            var productIdFilename = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "developer.dat");
            var isDeveloperMachine = File.Exists(productIdFilename);

            if (isDeveloperMachine)
            {
                return "Developer-Machine";
            }
            else
            {
                return SystemInfo.GetProductID();
            }
        }

        private static void InternalLogToWebserver(string userInfo)
        {
            // Reports the bitness of Windows, not of this process: a 32-bit process on 64-bit
            // Windows still sends 64bit.
            var architecture = Environment.Is64BitOperatingSystem ? "64bit" : "32bit";
            var appName = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location);

            // The text values are URL encoded, so spaces, '&' or '|' in them stay part of their
            // value.
            string urlText = string.Format("{0}?productID={1}&win={2}&winVer={3}&nf={4}&ie={5}&appversion={6}&display={7}&info={8}&architecture={9}&appName={10}",
                AppUtils.GetServerUrl(STATISTICS_PHP_SCRIPT_URL),
                GetIdString(),
                Uri.EscapeDataString(SystemInfo.GetWindowsProductName()),
                SystemInfo.GetWindowsVersion(),
                Uri.EscapeDataString(string.Join(" | ", SystemInfo.GetNetFrameworkList())),
                SystemInfo.GetIEVersion(),
                SystemInfo.GetApplicationVersion(),
                SystemInfo.GetScreenResolutionStr(),
                Uri.EscapeDataString(userInfo ?? string.Empty),
                architecture,
                Uri.EscapeDataString(appName));

            // GetTempFileName creates an empty file and returns its path; the finally block
            // deletes it whether or not the download throws.
            string responseFileName = Path.GetTempFileName();
            try
            {
                // The return code is ignored, and the temporary file is deleted after the call.
                URLDownloadToFile(null, urlText, responseFileName, 0, IntPtr.Zero);
            }
            catch (Exception ex)
            {
                ex.LogToConsole();
            }
            finally
            {
                File.Delete(responseFileName);
            }
        }

        #endregion Methods
    }
}
