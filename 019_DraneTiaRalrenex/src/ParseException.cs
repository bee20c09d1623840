/*
 * Exception type for parsing failures, with the standard set of constructors.
 */
using System;
using System.Runtime.Serialization;

namespace DraneTia.Ralrenex
{
    /// <summary>
    /// execption class to use during parsing
    /// </summary>
    [Serializable]
    public class ParseException : Exception
    {
        public ParseException()
        { }

        public ParseException(string message)
            : base(message)
        { }

        public ParseException(string message, Exception inner)
            : base(message, inner)
        { }

        /// <summary>
        /// Serialization constructor that lets this [Serializable] exception be rebuilt from
        /// SerializationInfo, for example when it crosses an application domain boundary.
        /// </summary>
        protected ParseException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        { }
    }
}
