using System;
using System.Runtime.Serialization;

namespace Cap.Exceptions
{
    /// <summary>
    /// Root of the application's own error types; the data, COM, language-resource and
    /// workflow-session exceptions derive from it.
    /// </summary>
    [Serializable]
    public class BaseApplicationException : ApplicationException
    {
        public BaseApplicationException() : base() { }

        public BaseApplicationException(string message) : base(message) { }

        public BaseApplicationException(string message, Exception exception) : base(message, exception) { }

        protected BaseApplicationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
