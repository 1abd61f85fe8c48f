using System;

namespace Aufgaben.Tools {
    /// <summary>
    /// Exceptions with MCI (media control interface)
    /// </summary>
    public class MciException : Exception {

        /// <summary>
        /// Generates a new instance of class <see cref="MciException"/>
        /// </summary>
        /// <param name="message">Message that describes the error.</param>
        public MciException(string message) : base(message) { }
    }
}
