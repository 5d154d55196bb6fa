using System;
using System.Runtime.ExceptionServices;
using log4net;

namespace Cap.Exceptions
{
    /// <summary>
    /// Static helpers that log under the "Exception" logger when the policy is "BusinessPolicy".
    /// </summary>
    public sealed class ExceptionHandler
    {
        private static readonly ILog log = LogManager.GetLogger("Exception");


        /// <summary>
        /// Logs only when the policy string is exactly "BusinessPolicy" (case-sensitive), then
        /// always rethrows with the exception's original stack trace, so this call never returns
        /// normally.
        /// </summary>
        public static void HandleException(Exception ex, String policy)
        {
            if (policy == "BusinessPolicy")
            {
                log.Error(policy + DateTime.Now.ToString(), ex);
            }
            ExceptionDispatchInfo.Capture(ex).Throw();
        }

        /// <summary>
        /// Delegates to the two-argument overload, so the custom message is not logged and the
        /// exception is still rethrown.
        /// </summary>
        public static void HandleException(Exception ex, String policy, String customMessage)
        {
            HandleException(ex, policy);
        }

        /// <summary>
        /// Unlike HandleException, this never rethrows; callers continue after logging. Other
        /// policies produce no log entry at all.
        /// </summary>
        public static void FinancialTermsException(Exception ex, String policy, String customMessage)
        {
            if (policy == "BusinessPolicy")
            {
                // The custom message goes on its own line after the policy name and timestamp.
                log.Error(policy + DateTime.Now.ToString() + Environment.NewLine + customMessage, ex);
            }
        }
    }
}
