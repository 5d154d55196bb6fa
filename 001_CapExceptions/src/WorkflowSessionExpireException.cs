/*
 * Signals a workflow session that cannot be found; the parameterless constructor supplies a fixed
 * default message, while the others pass a caller's message, inner exception or serialized data to
 * BaseApplicationException.
 */
namespace Cap.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class WorkflowSessionExpireException : BaseApplicationException
    {
        /// <summary>
        /// Passes fixed text to the base so an exception thrown without arguments still carries a
        /// description.
        /// </summary>
        public WorkflowSessionExpireException()
            : base("Workflow Session Not Found")
        {
        }

        public WorkflowSessionExpireException(string message)
            : base(message)
        {
        }

        public WorkflowSessionExpireException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// Called during deserialization to rebuild the exception from its serialized data.
        /// </summary>
        protected WorkflowSessionExpireException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
