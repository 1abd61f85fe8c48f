/*
 * Checks a user name and password by attempting an interactive Windows logon through LogonUser and
 * then closing the returned token. The static Username and Password properties feed the
 * parameterless overload, and the two-argument overload passes an empty domain. The result depends
 * on whether a nonzero token handle came back.
 */
using System.Runtime.InteropServices;

namespace Calravex.Utils.System {
    public class WindowsCredentials {
        /// <summary>
        /// Shared by all callers; must be set before calling the parameterless IsNTPasswordValid.
        /// </summary>
        public static string Password { get; set; }
        public static string Username { get; set; }

        [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
        private static extern bool CloseHandle(global::System.IntPtr hObject);

        [DllImport("advapi32.dll", EntryPoint = "LogonUser", CharSet = CharSet.Unicode)]
        private static extern int LogonUser(string lpszUsernme, string lpszDomain, string lpszPassword, LogonType dwLogonType, int dwLogonProvider, ref global::System.IntPtr phToken);

        public static bool IsNTPasswordValid() => IsNTPasswordValid(Username, Password);
        public static bool IsNTPasswordValid(string username, string password) => IsNTPasswordValid(username, password, string.Empty);
        public static bool IsNTPasswordValid(string username, string password, string domain) {
            global::System.IntPtr userToken = global::System.IntPtr.Zero;

            LogonUser(username, domain, password, LogonType.LOGON32_LOGON_INTERACTIVE, 0, ref userToken);
            CloseHandle(userToken);

            // The token stays zero when the logon fails, so a nonzero value means the credentials
            // were accepted.
            return userToken.ToInt32() != 0;
        }

        /// <summary>
        /// Values passed as dwLogonType; only LOGON32_LOGON_INTERACTIVE is used here.
        /// </summary>
        public enum LogonType {
            LOGON32_LOGON_INTERACTIVE = 2,
            LOGON32_LOGON_NETWORK = 3,
            LOGON32_LOGON_BATCH = 4,
            LOGON32_LOGON_SERVICE = 5,
            LOGON32_LOGON_UNLOCK = 7,
            LOGON32_LOGON_NETWORK_CLEARTEXT = 8,
            LOGON32_LOGON_NEW_CREDENTIALS = 9
        }
    }
}
