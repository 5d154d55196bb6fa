using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Cap.Exceptions
{
    /// <summary>
    /// Derives from ApplicationException rather than BaseApplicationException, so handlers catching
    /// BaseApplicationException will not see date range failures. The serialization constructor
    /// keeps it serializable, like the other exception types here.
    /// </summary>
    [Serializable]
    public class DateOutOfRangeException : ApplicationException
    {

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the DateOutOfRangeException class.
        /// </summary>
        public DateOutOfRangeException() : base() { }

        /// <summary>
		/// Initializes a new instance of the DateOutOfRangeException class with a specified error message.
		/// </summary>
		/// <param name="message">Exception message</param>
		public DateOutOfRangeException(string message) : base(message) { }

        /// <summary>
		/// Initializes a new instance of the DateOutOfRangeException class with a specified error message and an inner exception.
		/// </summary>
		/// <param name="message">Exception message</param>
		/// <param name="exception">Inner exception</param>
		public DateOutOfRangeException(string message, Exception exception) : base(message, exception) { }

        /// <summary>
        /// Initializes a new instance of the DateOutOfRangeException class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown. </param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination. </param>
        protected DateOutOfRangeException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        #endregion
    }
}
