/*
 * Runs startup. It configures the logger from the settings and clears the beta flag when a marker
 * file exists. It refuses to start a second instance, then checks the framework version and the
 * library files. It installs the global UI-thread exception handler and runs the tray form. An
 * exception during startup is shown, logged, and sent through
 * GlobalExceptionHandler.SendException, whose own failures are swallowed.
 */
using Aufgaben.Data;
using Aufgaben.Tools;
using Calravex.Utils.Logging;
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Aufgaben
{
    internal static class Program
    {
        private static Mutex mutex;

        /// <summary>
        /// The mutex is kept in a static field so it lives as long as the process. WaitOne(0, true)
        /// returns at once. It is true when this process gets the named mutex, and false when
        /// another process already holds it.
        /// </summary>
        public static bool IsOtherInstanceRunning()
        {
            string mutexDescription = Application.ProductName + "_MultiStartPrevent";
            mutex = new Mutex(false, mutexDescription);
            if (mutex.WaitOne(0, true))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        [STAThread]
        private static void Main()
        {
            // The logger is set up before anything else so that the checks and startup failures
            // below can be written to the log.
            Logger.Instance.LogFileName = Path.Combine(Settings.GetDataPath(), "Aufgaben.log");
            Logger.Instance.LoggingLevel = Settings.Instance.LogLevel;
            Logger.Instance.Debug("Logger started.");
            Logger.Instance.Autopurge = true;
            Logger.Instance.MaxLines = 1000;
            if (LicenceController.IsBeta)
            {
                // The file is looked up in the application directory; its presence only clears the
                // flag for this run.
                if (File.Exists(Path.Combine(CommonTools.GetApplicationPath(), "nobeta.dat")))
                {
                    LicenceController.IsBeta = false;
                }
            }
            try
            {
                bool createdNew;
                Mutex myMutex = new Mutex(true, "Aufgaben.exe", out createdNew);
                if (!IsOtherInstanceRunning())
                {

                    Application.EnableVisualStyles();

                    // The && means the library check runs only after the framework check passes;
                    // each check shows its own dialog when it fails.
                    if (NetVersionChecker.IsMinimalNetVersionInstalled() && AssemblyChecker.checkAssemblies())
                    {
                        // The handler is attached only after both checks pass, so exceptions
                        // before this point reach the catch below instead.
                        Application.ThreadException += GlobalExceptionHandler.Application_ThreadException;
                        // SetCompatibleTextRenderingDefault must be called before the first window
                        // is created, so it comes before the tray form is constructed.
                        Application.SetCompatibleTextRenderingDefault(false);
                        var trayForm = new AufgabenTrayFormView();
                        // An update installed from the start (a downloaded one found in the temp
                        // folder) has already closed the tray form, and with it the program.
                        if (!trayForm.IsDisposed) Application.Run(trayForm);
                    }
                }
                else
                {
                    Logger.Instance.Info(@"Eine andere Instanz von Aufgaben ist bereits gestartet");
                }
            }
            catch (Exception ex)
            {
                // This catch covers the mutex, the checks and the whole Application.Run message
                // loop, so it also catches exceptions that escape the global handler.
                MessageBox.Show($"Schwerer Fehler beim Start von Aufgaben\nFehlermeldung: {ex.Message}\nStack Trace:\n{ex.StackTrace}",
                    @"Schwerer Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Instance.Error("Exception on startup", ex.Message, ex.StackTrace);
                try
                {
                    // The stack trace is passed as the details text. The call has its own try
                    // because the reporting code may itself fail, for example when a library is
                    // missing.
                    GlobalExceptionHandler.SendException(ex, ex.StackTrace, "Unhandled Exception",
                        "noreply@calravex.example");
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
