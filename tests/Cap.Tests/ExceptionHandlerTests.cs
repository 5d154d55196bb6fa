/*
 * Checks that ExceptionHandler.HandleException rethrows the exception it is given under both
 * policies. It logs the exception to the logger named "Exception" only for "BusinessPolicy", and
 * it leaves the original stack trace intact.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Cap.Exceptions;
using log4net.Appender;
using log4net.Config;
using Xunit;

namespace Cap.Tests
{
    public class ExceptionHandlerTests
    {
        [Fact]
        public void BusinessPolicyIsLoggedUnderExceptionAndEveryPolicyRethrows()
        {
            MemoryAppender appender = new MemoryAppender();
            // Sends log4net output to the in-memory appender so the test can look at the logged
            // events afterwards.
            BasicConfigurator.Configure(appender);
            InvalidOperationException logged = new InvalidOperationException("logged");
            InvalidOperationException notLogged = new InvalidOperationException("not logged");

            Assert.Same(logged, Assert.Throws<InvalidOperationException>(() => ExceptionHandler.HandleException(logged, "BusinessPolicy")));
            Assert.Same(notLogged, Assert.Throws<InvalidOperationException>(() => ExceptionHandler.HandleException(notLogged, "UIPolicy", "message")));

            var events = appender.GetEvents();
            Assert.Equal("Exception", events.Single(e => e.ExceptionObject == logged).LoggerName);
            Assert.DoesNotContain(events, e => e.ExceptionObject == notLogged);

            Exception caught = Assert.Throws<InvalidOperationException>(() => ThrowFromHere());
            Assert.Contains(nameof(ThrowFromHere), Assert.Throws<InvalidOperationException>(() => ExceptionHandler.HandleException(caught, "BusinessPolicy")).StackTrace);
        }

        /// <summary>
        /// NoInlining keeps ThrowFromHere as its own stack frame, so its name is sure to appear in
        /// the trace checked after the rethrow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ThrowFromHere()
        {
            throw new InvalidOperationException("where it failed");
        }
    }
}
