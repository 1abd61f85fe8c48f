using System;
using System.Text;

namespace Calravex.Utils.ExtentionMethods
{
    public static class ExceptionExtentionMethods
    {
        /// <summary>
        /// Type, message and stack trace of the exception; with includeInnerExceptions the chain
        /// of inner exceptions follows, each in the same form.
        /// </summary>
        public static string DetailsToString(this Exception exception, bool includeInnerExceptions)
        {
            var sb = new StringBuilder();
            for (var ex = exception; ex != null; ex = includeInnerExceptions ? ex.InnerException : null)
            {
                if (ex != exception)
                    sb.AppendLine("--- Inner Exception ---");
                sb.AppendLine(ex.GetType().FullName + ": " + ex.Message);
                sb.AppendLine(ex.StackTrace);
            }
            return sb.ToString();
        }

        public static void LogToConsole(this Exception exception)
        {
            Console.WriteLine(exception.DetailsToString(true));
        }
    }
}
