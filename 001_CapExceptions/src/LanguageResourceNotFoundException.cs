using System;
using Cap.Exceptions;
using System.Runtime.Serialization;

namespace Cap.Exceptions
{
    /// <summary>
    /// Raised when a language resource cannot be found. Because it derives from
    /// BaseApplicationException, generic application handlers catch it too. Catch this type first
    /// if a missing resource needs different handling, such as falling back to a default language.
    /// The serialization constructor is kept so the protected chain to the base stays intact.
    /// </summary>
    [Serializable]
    public class LanguageResourceNotFoundException : BaseApplicationException
    {
        #region Constructors

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the LanguageResourceNotFoundException class.
        /// </summary>
        public LanguageResourceNotFoundException() : base() { }

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the LanguageResourceNotFoundException class with a specified error message.
        /// </summary>
        /// <param name="message">Exception message</param>
        public LanguageResourceNotFoundException(string message)
            : base(message) { }

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the LanguageResourceNotFoundException class with a specified error message and an
        /// inner exception.
        /// </summary>
        /// <param name="message">Exception message</param>
        /// <param name="exception">Inner exception</param>
        public LanguageResourceNotFoundException(string message, Exception exception)
            : base(message, exception) { }

        //---------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the LanguageResourceNotFoundException class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown. </param>
        /// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination. </param>
        protected LanguageResourceNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }

        #endregion
    }
}
