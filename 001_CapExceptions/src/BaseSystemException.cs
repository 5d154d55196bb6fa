using System;
using System.Runtime.Serialization;

namespace Cap.Exceptions
{
    /// <summary>
    /// Exception base for .NET system Exceptions
    /// use as base for exceptions that are gerneralization
    /// of a System Exception eg FileNotFoundException
    /// </summary>
    [Serializable]
    public class BaseSystemException : SystemException
    {
        /// <summary>
        /// Initializes a new instance of the BaseSystemException class
        /// </summary>
        public BaseSystemException() : base() { }

        /// <summary>
        /// Initializes a new instance of the BaseSystemException class with a specified error message.
        /// </summary>
        /// <param name="message">Exception message</param>
        public BaseSystemException(string message)
            : base(message) { }

        /// <summary>
        /// Initializes a new instance of the BaseSystemException class with a specified error message and an
        /// inner exception.
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="exception">Inner exception</param>
        public BaseSystemException(string message, Exception exception)
            : base(message, exception) { }

        /// <summary>
        /// Initializes a new instance of the BaseSystemException class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown. </param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination. </param>
        protected BaseSystemException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
