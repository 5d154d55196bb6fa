using System;
using System.Runtime.Serialization;

namespace Cap.Exceptions
{
    /// <summary>
    /// Derives directly from Exception, not from BaseApplicationException or BaseSystemException,
    /// so catch blocks for those bases will not catch instrumentation errors. The type name is
    /// spelled as it stands; renaming it breaks every reference.
    /// </summary>
    [Serializable]
    public class BaseInstrumentationExecption : Exception
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the BaseInstrumentationExecption class.
        /// </summary>
        public BaseInstrumentationExecption() : base() { }

        /// <summary>
        /// Initializes a new instance of the BaseInstrumentationExecption class with a specified error message.
        /// </summary>
        /// <param name="message">Exception message</param>
        public BaseInstrumentationExecption(string message)
            : base(message) { }

        /// <summary>
        /// Initializes a new instance of the BaseInstrumentationExecption class with a specified error message and an
        /// inner exception.
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="exception">Inner exception</param>
        public BaseInstrumentationExecption(string message, Exception exception)
            : base(message, exception) { }

        /// <summary>
        /// Initializes a new instance of the BaseInstrumentationExecption class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown. </param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination. </param>
        protected BaseInstrumentationExecption(SerializationInfo info, StreamingContext context)
            : base(info, context) { } 

        #endregion
    }
}
