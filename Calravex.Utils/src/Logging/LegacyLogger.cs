/*
 * Writes timestamped, level-tagged lines to a single log file, either straight away or collected
 * in a StringBuilder until buffering is switched off. Each public logging method checks LogLevel
 * and passes a level name to LogToFile. LogToFile builds the line, raises LoggingEvent, then
 * appends the line to the file or to the buffer. WriteStringToLogFile opens, appends and closes
 * the file in UTF-8 on every write. ShrinkLogFile and Clear act on the file only and leave the
 * buffer alone.
 */
using System;
using System.IO;
using System.Text;

namespace Calravex.Utils.Logging
{
    public class LegacyLogger
    {
        public delegate void LoggingEventHandler(string logText);

        public enum DateTimeFormats
        {
            ShortDateTime,
            LongDateTime,
            VeryLongDateTime
        }

        /// <summary>
        /// Order matters, because the filters compare with &lt;= and a higher setting suppresses
        /// lower levels. With Warn, for example, Info calls are dropped while Warn and Error calls
        /// pass.
        /// </summary>
        public enum LogLevels
        {
            Debug,
            Info,
            Warn,
            Error,
            Critical,
            All
        }

        public static LegacyLogger Instance;
        /// <summary>
        /// While true, lines collect in Buffer; switching WriteToBuffer off writes them all in one
        /// append.
        /// </summary>
        private bool writeToBuffer;
        public StringBuilder Buffer = new StringBuilder();
        /// <summary>
        /// Cleared by the constructor when the log directory cannot be created. Every write path
        /// checks it, but Clear and ShrinkLogFile do not.
        /// </summary>
        public bool LoggerEnabled = true;

        public LegacyLogger(string aLogFileName)
        {
            try
            {
                // For a bare file name Path.GetDirectoryName returns an empty string, and creating
                // that throws, which disables the logger.
                if (!Directory.Exists(Path.GetDirectoryName(aLogFileName)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(aLogFileName));
                }
            }
            catch (Exception)
            {
                LoggerEnabled = false;
            }

            LogFileName = aLogFileName;

            // Defaults are millisecond timestamps, Info level, a tab separator and a 10000-line
            // limit for ShrinkLogFile.
            DateTimeFormat = DateTimeFormats.LongDateTime;
            LogLevel = LogLevels.Info;
            Separator = "\t";
            MaxLogFileLines = 10000;
        }

        public DateTimeFormats DateTimeFormat { get; set; }

        public string LogFileName { get; private set; }

        public LogLevels LogLevel { get; set; }

        public int MaxLogFileLines { get; set; }

        public string Separator { get; set; }

        public bool WriteToBuffer
        {
            get
            {
                return writeToBuffer;
            }

            set
            {
                writeToBuffer = value;
                // Setting false always flushes, even when the buffer is empty or buffering was
                // already off. In that case the flush appends nothing but still opens, or creates,
                // the file.
                if (!value)
                {
                    FlushBuffer();
                }
            }
        }

        public event LoggingEventHandler LoggingEvent;

        ~LegacyLogger()
        {
            // Any buffered lines left when the object is finalized are written here.
            if (LoggerEnabled && writeToBuffer && Buffer.Length > 0)
            {
                FlushBuffer();
            }
        }

        /// <summary>
        /// Writes the text exactly as given, with no timestamp, level or line break added.
        /// </summary>
        public void AppendSimpleText(string text)
        {
            if (LoggerEnabled)
            {
                if (!writeToBuffer)
                {
                    WriteStringToLogFile(text);
                }
                else
                {
                    Buffer.Append(text);
                }
            }
        }

        public void Clear()
        {
            if (File.Exists(LogFileName))
            {
                File.Delete(LogFileName);
            }
        }

        /// <summary>
        /// Critical has no level check and is written at every LogLevel setting.
        /// </summary>
        public void Critical(string aMessage, params object[] aData)
        {
            LogToFile("Critical", aMessage, aData);
        }

        public void Critical(string aMessage, Exception ex)
        {
            // The exception's message, stack trace and inner exception become data fields, and a
            // missing inner exception is written as <NULL>.
            LogToFile("Critical", aMessage, new object[] { ex.Message, ex.StackTrace, ex.InnerException });
        }

        public void DebugInfo(string aMessage, params object[] aData)
        {
            // Debug entries are written only when LogLevel is exactly Debug.
            if (LogLevel == LogLevels.Debug)
            {
                LogToFile("Debug", aMessage, aData);
            }
        }

        public void DebugInfoFormat(string aMessage, params object[] aData)
        {
            if (LogLevel == LogLevels.Debug)
            {
                // The Format variants fold aData into the message with string.Format, so no
                // trailing data fields are written.
                LogToFile("Debug", string.Format(aMessage, aData));
            }
        }

        public void Error(string aMessage, params object[] aData)
        {
            if (LogLevel <= LogLevels.Error)
            {
                LogToFile("Error", aMessage, aData);
            }
        }

        public void ErrorFormat(string aMessage, params object[] aData)
        {
            if (LogLevel <= LogLevels.Error)
            {
                LogToFile("Error", string.Format(aMessage, aData));
            }
        }

        public void Info(string aMessage, params object[] aData)
        {
            if (LogLevel <= LogLevels.Info)
            {
                LogToFile("Info", aMessage, aData);
            }
        }

        public void InfoFormat(string aMessage, params object[] aData)
        {
            if (LogLevel <= LogLevels.Info)
            {
                LogToFile("Info", string.Format(aMessage, aData));
            }
        }

        public void ShrinkLogFile(int aLogFileLines = 0)
        {
            // A value of 0 means MaxLogFileLines is used. The file is rewritten in UTF-8 only when
            // it holds more lines than the limit, and only its newest lines are kept.
            if (aLogFileLines == 0)
            {
                aLogFileLines = MaxLogFileLines;
            }

            if (File.Exists(LogFileName))
            {
                var allLines = File.ReadAllLines(LogFileName, Encoding.UTF8);

                if (allLines.Length > aLogFileLines)
                {
                    var newLines = new StringBuilder();
                    var linesCount = allLines.Length;
                    for (var i = linesCount - aLogFileLines - 1; i < linesCount; i++)
                    {
                        newLines.AppendLine(allLines[i]);
                    }

                    File.WriteAllText(LogFileName, newLines.ToString(), Encoding.UTF8);
                }
            }
        }

        public void Warn(string aMessage, params object[] aData)
        {
            if (LogLevel <= LogLevels.Warn)
            {
                LogToFile("Warn", aMessage, aData);
            }
        }

        public void WarnFormat(string aMessage, params object[] aData)
        {
            if (LogLevel <= LogLevels.Warn)
            {
                LogToFile("Warn", string.Format(aMessage, aData));
            }
        }

        private void FlushBuffer()
        {
            WriteStringToLogFile(Buffer.ToString());
            // A new builder replaces the old one instead of clearing it.
            Buffer = new StringBuilder();
        }

        private void LogToFile(string aLogLevel, string aMessage, object[] aData = null)
        {
            if (LoggerEnabled)
            {
                var builder = new StringBuilder();

                if (aData == null || aData.Length == 0)
                {
                    // With a tab separator and no data this yields "<time>\tInfo\tStarted\t\r\n",
                    // with a separator before the line end.
                    builder.AppendFormat("{1}{0}{2}{0}{3}{0}\r\n", this.Separator, this.TimeStamp(), aLogLevel, aMessage);
                }
                else
                {
                    builder.AppendFormat("{1}{0}{2}{0}{3}", this.Separator, this.TimeStamp(),
                        aLogLevel, aMessage);
                    // Each data item follows its own separator. Data {42, null} gives
                    // "...\tmsg\t42\t <NULL>", ended by AppendLine.
                    foreach (var obj in aData)
                    {
                        if (obj != null)
                        {
                            builder.AppendFormat("{0}{1}", this.Separator, obj);
                        }
                        else
                        {
                            builder.AppendFormat("{0} <NULL>", this.Separator);
                        }
                    }

                    builder.AppendLine();
                }

                // Subscribers get the finished line before it is written or buffered, and also
                // while buffering is on.
                LoggingEvent?.Invoke(builder.ToString());

                if (!writeToBuffer)
                {
                    WriteStringToLogFile(builder.ToString());
                }
                else
                {
                    Buffer.Append(builder);
                }
            }
        }

        private string TimeStamp()
        {
            // The literal separators are escaped so culture settings cannot change them. The
            // default keeps milliseconds, ShortDateTime drops the fraction, and VeryLongDateTime
            // uses six fraction digits after a colon.
            var format = "dd\\.MM\\.yyyy HH\\:mm\\:ss\\.fff";
            switch (this.DateTimeFormat)
            {
                case DateTimeFormats.ShortDateTime:
                    format = "dd\\.MM\\.yyyy HH\\:mm\\:ss";
                    break;

                case DateTimeFormats.VeryLongDateTime:
                    format = "dd\\.MM\\.yyyy HH\\:mm\\:ss:ffffff";
                    break;
            }

            return DateTime.Now.ToString(format);
        }

        private void WriteStringToLogFile(string text)
        {
            if (LoggerEnabled)
            {
                var directory = Path.GetDirectoryName(LogFileName);
                // The directory is checked again on every write, so deleting the log folder while
                // running does not stop logging.
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                using (var streamWriter = new StreamWriter(LogFileName, true, Encoding.UTF8))
                {
                    streamWriter.Write(text);
                }
            }
        }
    }
}
