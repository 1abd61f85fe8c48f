/*
 * Exception type with no fields of its own; its four constructors pass message, inner exception or
 * serialized state straight to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Calravex.Utils.Application
{
    [Serializable]
    public class ProgrammerNotFoundException : Exception
    {
        public ProgrammerNotFoundException()
        {
        }

        public ProgrammerNotFoundException(string message)
            : base(message)
        {
        }

        public ProgrammerNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds an instance from serialized data; with no added fields, the base class restores
        /// everything.
        /// </summary>
        protected ProgrammerNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
