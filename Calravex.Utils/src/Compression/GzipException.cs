/*
 * Exception type with only message-based constructors, each passing its arguments unchanged to
 * Exception.
 */
using System;

namespace Calravex.Utils.Compression
{
    [Serializable]
    public class GzipException : Exception
    {
        public GzipException(string message) : base(message)
        {
        }

        public GzipException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
