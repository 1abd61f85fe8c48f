/*
 * A process-wide singleton logger that queues formatted lines in memory; a timer thread appends
 * them to a UTF-8 file every 2 seconds and trims the file to MaxLines. Every logging method goes
 * through log, which filters by LoggingLevel, formats the text, enqueues the line and raises the
 * static LoggingEvent. File writes happen only in flushLineBufferToDisk, called from the timer or
 * the finalizer. The first Instance access creates the object, sets a file under the user's
 * application data folder named after the entry assembly, picks Info level and enables logging,
 * which trims the existing file.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Timers;

namespace Calravex.Utils.Logging
{
    public class Logger
    {
        /// <summary>
        /// Describes the log levels that are used in the <see cref="Logger"/>.
        /// </summary>
        public enum LogLevel
        {
            Debug,
            Info,
            Warn,
            Error,
            Fatal,
            /// <summary>
            /// System has the highest value and is used for the logger's own notices, so these pass
            /// every LoggingLevel.
            /// </summary>
            System
        }

        public static event EventHandler<LoggingEventArgs> LoggingEvent;

        private static Logger instance;
        private Logger.LogLevel _loggingLevel;
        private Timer flushTimer;

        /// <summary>
        /// Makes the first log call, written or not, trim the file and queue a dashed separator
        /// line.
        /// </summary>
        private bool firstAccess = true;
        private bool isEnabled;
        private string logFileName;

        // Filled by the application's threads while the timer's thread empties it.
        private readonly ConcurrentQueue<string> linesToWrite = new ConcurrentQueue<string>();
        /// <summary>
        /// getInstance assigns the instance field before initialization, so setters that call
        /// Instance during initialization get this same object instead of recursing.
        /// </summary>
        public static Logger Instance => getInstance();

        private Logger()
        {
            MaxLines = 1000;
            // The timer starts here, before getInstance has set the file name.
            InitializeFlushTimer();
        }

        /// <summary>
        /// Format of the timestamp. Set by SetStandardDateTimeFormat() or SetLongDateTimeFormat().
        /// </summary>
        public string DateTimeFormat { get; set; }

        /// <summary>
        /// Indicates wether logging is enabled or not. Enabling logging purges the logfile.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }

            set
            {
                // Turning logging on queues a System notice and then trims the file. Turning it
                // off only stops new lines; lines already queued are still flushed by the timer.
                isEnabled = value;
                if (isEnabled)
                {
                    Instance.log(LogLevel.System, "Logger enabled.");
                    createLogFileDirectoryIfNotExists();
                    PurgeLog();
                }
            }
        }

        /// <summary>
        /// Indicates wether the logfile should be purged when number of lines reaches MaxLines. Default is true.
        /// </summary>
        public bool Autopurge { get; set; } = true;

        /// <summary>
        /// Set full path of the logfile.
        /// </summary>
        public string LogFileName
        {
            get
            {
                return logFileName;
            }

            set
            {
                logFileName = value;
                createLogFileDirectoryIfNotExists();
                // Trimming applies to the new file. Lines still queued go to whichever file is set
                // when they are flushed.
                if (IsEnabled)
                {
                    PurgeLog();
                }
            }
        }

        /// <summary>
        /// <see cref="LogLevel"/> is used to specify what messages should be logged.
        /// </summary>
        public LogLevel LoggingLevel
        {
            get
            {
                return _loggingLevel;
            }

            set
            {
                _loggingLevel = value;
                // The notice is filtered by the new level itself, and System passes all levels.
                Instance.log(LogLevel.System, "Loglevel changed to " + _loggingLevel.ToString());
            }
        }

        public int MaxLines { get; set; }

        /// <summary>
        /// Destructor flushes buffer to disk when the logging object is finalized.
        /// </summary>
        ~Logger()
        {
            if (IsEnabled)
            {
                flushLineBufferToDisk();
            }
        }

        public void Debug(string text, params object[] data)
        {
            log(LogLevel.Debug, text, data);
        }

        public void Error(string text, params object[] data)
        {
            log(LogLevel.Error, text, data);
        }

        public void Exception(LogLevel logLevel, string text, Exception exception)
        {
            // The whole text is passed with no data, so braces in an exception message are never
            // treated as format items. Each Data entry adds a "key: value" line.
            log(logLevel, $"{text} {exception.GetType()} - {exception.Message} - \n{exception.StackTrace}\n" +
                          $"{string.Join("\n", exception.Data.Cast<DictionaryEntry>().Select(entry => $"{entry.Key}: {entry.Value}"))}");
        }

        public void Fatal(string text, params object[] data)
        {
            log(LogLevel.Fatal, text, data);
        }

        public void Info(string text, params object[] data)
        {
            log(LogLevel.Info, text, data);
        }

        /// <summary>
        /// Purges the logfile by its defined max lines (see <see cref="MaxLines"/>).
        /// </summary>
        public void PurgeLog()
        {
            if (File.Exists(LogFileName))
            {
                var allLines = File.ReadAllLines(LogFileName, Encoding.UTF8);
                var newLines = new StringBuilder();

                if (allLines.Length > MaxLines)
                {
                    // For example, 1005 lines with MaxLines 1000 drops the oldest 5 and keeps the
                    // newest 1000.
                    var linesToPurge = allLines.Length - MaxLines;
                    File.Delete(LogFileName);

                    var purgedLines = allLines.Skip(linesToPurge);

                    foreach (var line in purgedLines)
                    {
                        newLines.AppendLine(line);
                    }

                    File.WriteAllText(LogFileName, newLines.ToString(), Encoding.UTF8);

                    // These lines are queued rather than written now, so they land after the kept
                    // lines at the next flush; the Info line also obeys LoggingLevel.
                    Line('=');
                    Info("PURGED {0} LOGLINES", linesToPurge);
                    Line('=');
                }
            }
        }

        public void SetLongDateTimeFormat()
        {
            DateTimeFormat = "dd\\.MM\\.yyyy HH\\:mm\\:ss:ffffff";
        }

        public void SetStandardDateTimeFormat()
        {
            DateTimeFormat = "dd\\.MM\\.yyyy HH\\:mm\\:ss\\.fff";
        }

        public void Warn(string text, params object[] data)
        {
            log(LogLevel.Warn, text, data);
        }

        private static Logger getInstance()
        {
            if (instance == null)
            {
                instance = new Logger();
                initializeNewInstance();
            }
            return instance;
        }

        private static void initializeNewInstance()
        {
            setDefaultLogFileName();
            instance.SetStandardDateTimeFormat();
            // At this point isEnabled is still false, so the notice only triggers the first-access
            // trim and the dash line. Setting IsEnabled next queues "Logger enabled." and trims
            // again.
            instance.LoggingLevel = LogLevel.Info;
            instance.MaxLines = 1000;
            instance.IsEnabled = true;
        }

        private static void setDefaultLogFileName()
        {
            var applicationName = Assembly.GetEntryAssembly().GetName().Name;
            // For an entry assembly named App, the file is <ApplicationData>\App\App.log.
            instance.LogFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                applicationName, $"{applicationName}.log");
        }

        private static bool textContainsFormatPlaceholder(string text)
        {
            // Matches a numeric index in braces with an optional format or alignment part. "{0}",
            // "{1:N2}" and "{0,5}" match, but "{name}" does not.
            return Regex.IsMatch(text, @"\{\d+([:#.0-9,].*)?\}");
        }

        private void createLogFileDirectoryIfNotExists()
        {
            var directory = Path.GetDirectoryName(logFileName);
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
        }

        private void FlushFlushTimerOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            try
            {
                // The queue is checked first, so an idle log is neither written nor trimmed.
                if (linesToWrite.Any())
                {
                    flushLineBufferToDisk();

                    if (Autopurge)
                    {
                        PurgeLog();
                    }
                }
            }
            finally
            {
                // Restarted even when the queue was empty or a write failed, which keeps polling
                // every 2 seconds.
                flushTimer.Start();
            }
        }

        private void flushLineBufferToDisk()
        {
            // Drains until the queue is empty, including lines that other threads enqueue in the
            // meantime.
            while (linesToWrite.TryPeek(out var line))
            {
                // Opens and closes the file once per line. A line leaves the queue only once it is
                // written, so one whose write fails is written by the next flush.
                writeLineToFile(line);
                linesToWrite.TryDequeue(out line);
            }
        }

        private string formatLogText(string text, object[] data)
        {
            if (data.Length > 0)
            {
                return formatLogTextWithData(text, data);
            }
            return text;
        }

        private string formatLogTextWithData(string text, object[] data)
        {
            if (textContainsFormatPlaceholder(text))
            {
                // "Copied {0} files" with data 3 gives "Copied 3 files".
                return string.Format(text, data);
            }
            else
            {
                // With no placeholder, "Copied" with data 3 and "x" gives "Copied\t3 | x".
                return string.Format("{0}\t{1}", text, string.Join(" | ", data));
            }
        }

        private string getTimeStamp()
        {
            return DateTime.Now.ToString(DateTimeFormat);
        }

        private void InitializeFlushTimer()
        {
            // With AutoReset false, each Elapsed fires once and the handler restarts the timer, so
            // flushes never overlap.
            flushTimer = new Timer(2000)
            {
                AutoReset = false,
                Enabled = true
            };
            flushTimer.Elapsed += FlushFlushTimerOnElapsed;
        }

        private void Line(char lineChar = '=')
        {
            // Queues 120 copies of the character as a line, with no level, timestamp or IsEnabled
            // check.
            writeLine("".PadRight(120, lineChar));
        }

        private void log(Logger.LogLevel loglevel, string text, params object[] data)
        {
            purgeLogIfFirstAccess();
            if (IsEnabled && loglevel >= LoggingLevel)
            {
                string message = formatLogText(text, data);
                // The line has the shape "INFO\t<timestamp>\tmessage".
                writeLine($"{loglevel.ToString().ToUpper()}\t{getTimeStamp()}\t{message}");
                // Raised with a null sender on the logging thread, before the line reaches the
                // file.
                LoggingEvent?.Invoke(null, new LoggingEventArgs()
                {
                    LogLevel = loglevel,
                    LogMessage = message
                });
            }
        }

        private void purgeLogIfFirstAccess()
        {
            if (firstAccess)
            {
                firstAccess = false;
                PurgeLog();
                Line('-');
            }
        }

        private void writeLine(string text, bool debugOutput = true)
        {
            // Only enqueues the line; the file is written at the next timer flush.
            linesToWrite.Enqueue(text);
        }

        private void writeLineToFile(string text)
        {
            using (var streamWriter = new StreamWriter(LogFileName, true, Encoding.UTF8))
            {
                streamWriter.WriteLine(text);
            }
        }
    }
    
    /// <summary>
    /// Carries the level and the formatted message, without the timestamp, to LoggingEvent
    /// subscribers.
    /// </summary>
    public class LoggingEventArgs : EventArgs
    {
        public Logger.LogLevel LogLevel{get;set;}
        public string LogMessage { get; set; }
    }
}
