using System;
using System.Runtime.Serialization;
using Cap.Exceptions;

namespace Cap.Exceptions
{
    /// <summary>
    /// Application-level communication error. The Key value is fixed per type rather than per
    /// instance, so callers can tell this failure apart without parsing the message text.
    /// </summary>
    [Serializable]
    public class ComCommunicationException : BaseApplicationException
    {
        /// <summary>
        /// Every instance starts with the same key and no constructor or setter changes it.
        /// </summary>
        private string _key = "COMError";
        /// <summary>
        /// Read-only: only a getter is defined, so the value is always the literal above.
        /// </summary>
        public string Key
        {
            get
            {
                return _key;
            }
        }
        #region Constructors

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the ComCommunicationException class.
        /// </summary>
        public ComCommunicationException() : base() { }

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the ComCommunicationException class with a specified error message.
        /// </summary>
        /// <param name="message">Exception message</param>
        public ComCommunicationException(string message)
            : base(message) { }

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the ComCommunicationException class with a specified error message and an
        /// inner exception.
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="exception">Inner exception</param>
        public ComCommunicationException(string message, Exception exception)
            : base(message, exception) { }

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the ComCommunicationException class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown. </param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination. </param>
        protected ComCommunicationException(SerializationInfo info, StreamingContext context)
            : base(info, context) { } 

        #endregion
    }


}
