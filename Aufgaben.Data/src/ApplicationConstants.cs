/*
 * Holds fixed values shared across the program: host addresses for the normal, beta and test
 * update channels, local and remote paths of the updater executable and its XML info file, an
 * error-reporting address, a framework download page, and two default alarm offsets.
 */
using System;

namespace Aufgaben.Data
{
    public static class ApplicationConstants
    {
        public const string BETA_UPDATE_HOST = "https://calravex.de/beta";
        public const int DEFAULT_ALARM_DATE_FROM_BEGIN_DATE = 1;
        public const int DEFAULT_ALARM_DATE_FROM_DUE_DATE = 0;
        public const string ERROR_REPORTING_URL = "https://www.calravex.de/aufgaben/errorReporting.php";
        public const string LOCAL_UPDATE_EXE_FILENAME = "aufgaben_autoupdate4.exe";
        /// <summary>
        /// The local paths are relative and each joins a subfolder with the matching file name
        /// constant above it.
        /// </summary>
        public const string LOCAL_UPDATE_EXE_PATH = @"aufgaben_update\aufgaben_autoupdate4.exe";
        public const string LOCAL_UPDATE_INFO_FILENAME = "aufgaben_autoUpdate4.xml";
        public const string LOCAL_UPDATE_INFO_PATH = @"aufgaben_update\aufgaben_autoUpdate4.xml";
        public const string NET_FRAMEWORK_DOWNLOAD_URL = "https://support.microsoft.com/de-de/help/4054531/microsoft-net-framework-4-7-2-web-installer-for-windows";
        /// <summary>
        /// Static readonly rather than const because a TimeSpan cannot be a compile-time constant;
        /// 23:59 stands for the last minute of a day.
        /// </summary>
        public static readonly TimeSpan END_OF_DAY = new TimeSpan(23, 59, 0);
        /// <summary>
        /// The remote paths start with a slash, so they fit directly after a host value, and no
        /// host value ends in one.
        /// </summary>
        public const string REMOTE_UPDATE_EXE_PATH = "/aufgaben/aufgaben_autoupdate4.exe";
        public const string REMOTE_UPDATE_INFOFILE_PATH = "/aufgaben/aufgaben_autoUpdate4.xml";
        public const string TEST_UPDATE_HOST = "https://updatetest.calravex.de";
        public const string UPDATE_HOST = "https://calravex.de";
    }
}
