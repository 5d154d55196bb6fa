using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Cap.Exceptions
{
    /// <summary>
    /// Data-layer error that derives from BaseApplicationException, so handlers catching that base
    /// also catch it. It is marked serializable so it can cross serialization boundaries;
    /// subclasses that add fields must also keep the protected serialization constructor and chain
    /// it to base.
    /// </summary>
    [Serializable]
    public class BaseDataException : BaseApplicationException
    {

        #region Constructors

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the BaseDataException class.
        /// </summary>
        public BaseDataException() : base() { }

        //---------------------------------------------------------------------
        /// <summary>
		/// Initializes a new instance of the BaseDataException class with a specified error message.
		/// </summary>
		/// <param name="message">Exception message</param>
		public BaseDataException(string message)
			: base(message) { }

        //---------------------------------------------------------------------
        /// <summary>
		/// Initializes a new instance of the BaseDataException class with a specified error message and an
		/// inner exception.
		/// </summary>
		/// <param name="message">Exception message</param>
		/// <param name="exception">Inner exception</param>
		public BaseDataException(string message, Exception exception)
			: base(message, exception) { }

        //---------------------------------------------------------------------
        /// <summary>
		/// Initializes a new instance of the BaseDataException class with serialized data.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown. </param>
		/// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination. </param>
		protected BaseDataException(SerializationInfo info, StreamingContext context)
			: base(info, context) { } 

        #endregion

    }
}
