/*
 * Checks that LogExceptions reach System.Diagnostics.Trace. A StringWriter listener captures the
 * trace text, which must hold the exception message and all four settings on one line.
 */
using System;
using System.Diagnostics;
using System.IO;
using PrireNor.PM.Util;
using Xunit;

namespace PrireNor.PM.Tests
{
    public class LogManagerTests
    {
        [Fact]
        public void LogExceptionWritesTheErrorAndApplicationInfo()
        {
            StringWriter output = new StringWriter();
            // The listener has to be registered before logging, or the text never reaches output.
            Trace.Listeners.Add(new TextWriterTraceListener(output));
            LogManager log = new LogManager { Color = "Blue", Culture = "nb-NO", Mode = "Deploy", Style = "Classic" };

            try
            {
                // Throwing and catching the exception mirrors how the example program logs a real
                // failure.
                throw new InvalidOperationException("deployment failed");
            }
            catch (Exception ex)
            {
                log.LogException(ex);
            }

            string line = output.ToString();
            Assert.Contains("Message: deployment failed", line);
            Assert.Contains("Color: Blue Culture: nb-NO Mode: Deploy Style: Classic", line);
        }
    }
}
