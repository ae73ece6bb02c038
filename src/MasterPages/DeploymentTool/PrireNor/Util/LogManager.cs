/*
 * Combines an exception's details with operating-system, user and caller-set display settings into
 * one line, and writes it through System.Diagnostics tracing gated by a TraceSwitch. Callers set
 * Color, Culture, Mode and Style before calling LogException so they appear in the record;
 * WorkingMode is stored but never written.
 */
using System;
using System.Diagnostics;


namespace PrireNor.PM.Util
{
    public class LogManager
    {
        /// <summary>
        /// The level comes from the switch named TraceLevelSwitch in configuration; the error line
        /// is written only when that level is Error or higher.
        /// </summary>
        TraceSwitch appSwitch = new TraceSwitch("TraceLevelSwitch", "Handles tracing application wide.");

        string color;
        public string Color
        {
            get { return color; }
            set { color = value; }
        }

        string culture;
        public string Culture
        {
            get { return culture; }
            set { culture = value; }
        }

        string mode;
        public string Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        string style;
        public string Style
        {
            get { return style; }
            set { style = value; }
        }

        string workingMode;
        public string WorkingMode
        {
            get { return workingMode; }
            set { workingMode = value; }
        }

        /// <summary>
        /// Builds the record in three labelled groups, and null properties format as empty text.
        /// Afterwards it flushes and closes the Trace listeners so buffered output reaches its
        /// target before returning.
        /// </summary>
        public void LogException(Exception ex)
        {
            // NOTE: the string should not contain the char | these are a MS EntL. separator that can affect the output

            string error = string.Format("ErrorInfo- Message: {0} Source: {1} StackTrace: {2} " + 
                "EnvironmentInfo- Platform: {3} Version: {4} ServicePack: {5} UserDomainName: {6} UserName: {7} " +
                "ApplicationInfo- Color: {8} Culture: {9} Mode: {10} Style: {11} ", 
                ex.Message, ex.Source, ex.StackTrace,
                Environment.OSVersion.Platform, Environment.OSVersion.VersionString, Environment.OSVersion.ServicePack, Environment.UserDomainName, Environment.UserName,
                this.color, this.culture, this.mode, this.style);

            Trace.WriteLineIf(appSwitch.TraceError, error);

            Trace.Flush();
            Trace.Close();
        }
    }
}
