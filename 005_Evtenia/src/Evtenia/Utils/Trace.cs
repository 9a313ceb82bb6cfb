/*
 * Writes timestamped diagnostic lines, tagged with process and thread ids and optionally indented,
 * to the System.Diagnostics.Trace listeners. The static constructor looks for a
 * TraceInformationAttribute; if it finds one, Initialise uses its registry key and always-on flag
 * to decide whether the Log methods emit anything and whether a trace file listener and header are
 * added. All output goes through WriteLine, which reads the shared indent string that Scope
 * instances grow and shrink for every thread. Logging is on by default, so without the attribute
 * messages still reach whatever listeners exist.
 */
using System;
using System.IO;
using System.Text;

using Microsoft.Win32;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Globalization;

namespace Evtenia.Utils
{
    /// <summary>
    /// Wraps the C# Trace class.
    /// </summary>
    internal static class Trace
    {
        /// <summary>
        /// Static field initializers run before this body, so indentSpaces and processID are ready
        /// for WriteLine here and enableLogging is still true. The attribute is looked up on the
        /// assembly reported by GetCallingAssembly; without it Initialise is not called and logging
        /// stays on.
        /// </summary>
        static Trace()
        {
            try
            {
                // This line and the ERR and WAR lines inside this class call WriteLine directly,
                // so they are written even when enableLogging ends up false.
                WriteLine(string.Format(CultureInfo.InvariantCulture, "INF: Initialising tracing for {0}", Assembly.GetCallingAssembly().FullName));

                TraceInformationAttribute tiattrib = (TraceInformationAttribute)Attribute.GetCustomAttribute(
                    Assembly.GetCallingAssembly(), typeof(TraceInformationAttribute));

                if(tiattrib != null)
                {
                    Initialise(tiattrib.RegKey, tiattrib.AlwaysOn);
                }                
            }
            catch(Exception e)
            {
                // A failure in this body is written out instead of escaping the type initializer.
                // Any settings Initialise applied before the failure stay in effect.
                WriteLine("ERR: Tracing failed to initialise [" + e.ToString() + "]");
            }
        }

        #region ==============  Internal Interface  ==============

        /// <summary>
        /// Add output to log file
        /// </summary>
        internal static void AddLogWithFileName(string fileName)
        {
            try
            {
                // Path.Combine puts a relative name under the temp folder but uses an absolute
                // fileName as given. The listener is added even when logging is disabled, and no
                // header is written to this file.
                string fileNameTmp = Path.Combine(Path.GetTempPath(), fileName);
                System.Diagnostics.Trace.Listeners.Add(new TextWriterTraceListener(fileNameTmp));
            }
            catch (Exception e)
            {
                WriteLine("ERR: AddLogWithFileName() failed [" + e.ToString() + "]");
            }
        }
        

        /// <summary>
        /// Log a message, marked as INFormation.
        /// </summary>
        /// <param name="value">String to output</param>
        internal static void LogInf(object value)
        {
            // Each Log method checks enableLogging itself and formats with the invariant culture.
            // A null value formats as an empty string after the prefix.
            if (enableLogging == true)
            {
                WriteLine(string.Format(CultureInfo.InvariantCulture, "INF: {0}", value));
            }
        }
        
        /// <summary>
        /// Log a message, marked as a WARning.
        /// </summary>
        /// <param name="value">String to output</param>
        internal static void LogWar(object value)
        {
            if (enableLogging == true)
            {
                WriteLine(string.Format(CultureInfo.InvariantCulture, "WAR: {0}", value));
            }
        }

        /// <summary>
        /// Log a message, marked as an ERRor.
        /// </summary>
        /// <param name="value">String to output</param>
        internal static void LogErr(object value)
        {
            if (enableLogging == true)
            {
                WriteLine(string.Format(CultureInfo.InvariantCulture, "ERR: {0}", value));
            }
        }

        /// <summary>
        /// Logs an Enter function message.
        /// </summary>
        internal static void LogEnterFunc()
        {
            if (enableLogging == true)
            {
                // Checking the flag here too avoids the stack walk in GetCallingFuncName when
                // logging is off.
                LogInf("Entering function " + GetCallingFuncName());
            }
        }

        //-------------------------------------------------------------------------
        // function for getting calling func name
        private static string GetCallingFuncName()
        {
            string methodStackName;

            try
            {
                // Skip count 2 passes over this method and its direct caller (LogEnterFunc or the
                // LogFuncScope constructor), so the name reported is that of the method that
                // called them.
                StackFrame callingStackFrame = new StackFrame(2);
                MemberInfo methodInfo = callingStackFrame.GetMethod();
                methodStackName = string.Format(CultureInfo.InvariantCulture,"{0}.{1}", methodInfo.DeclaringType.FullName, methodInfo.Name);
            }
            catch (Exception e)
            {
                LogErr(e.ToString());
                // Any failure to resolve the frame, such as a method with no declaring type, is
                // logged and this placeholder is returned, so the caller gets a name rather than
                // an exception.
                methodStackName = "Unknown.";
            }
            return methodStackName;
        }

        /// <summary>
        /// Log details of the Exception.
        /// </summary>
        /// <param name="exp">Exception object</param>
        internal static void LogException(Exception exp)
        {
            if(enableLogging == true)
            {
                // Only the message and stack trace of exp are written, joined into one ERR line.
                LogErr("Exception message [" + exp.Message + "] Stack trace [" + exp.StackTrace + "]");
            }
        }

        #endregion

        /// <summary>
        /// Handles a Trace Scope.
        /// </summary>
        /// <remarks>
        /// Create an instance of this and all the subsequent logs will be indented. 
        /// Delete it when you want to undent again.
        /// </remarks>
        internal class Scope : IDisposable
        {
            private string scopeName;

            internal Scope(string scopeName)
            {
                if(enableLogging == true)
                {
                    this.scopeName = scopeName;
                    // Entering is logged before the indent grows, so this line sits at the outer
                    // level while everything inside the scope is indented one step further.
                    LogInf(string.Format(CultureInfo.InvariantCulture, "Entering Scope : {0}", this.scopeName));

                    // indent and indentSpaces are static and shared by every thread, so scopes
                    // open on different threads change each other's indentation. The counter moves
                    // through Interlocked while the string changes under the lock, as two separate
                    // steps.
                    Interlocked.Increment(ref indent);
                    lock(indentSpaces)
                    {
                        indentSpaces.Append(' ', TabWidth);
                    }
                }
            }

            /// <summary>
            /// Because this is an explicit interface implementation, callers reach Dispose only
            /// through IDisposable, normally with a using block.
            /// </summary>
            void IDisposable.Dispose()
            {
                if(enableLogging == true)
                {
                    // The string length is rebuilt from the decremented counter rather than
                    // trimmed by one step, so it resyncs with indent. For example, two open scopes
                    // give 4 spaces; disposing one leaves curIndent 1 and length 2, and a count at
                    // or below zero clears the string.
                    int curIndent = Interlocked.Decrement(ref indent);

                    if(curIndent <= 0)
                    {
                        lock(indentSpaces)
                        {
                            indentSpaces.Length = 0;
                        }
                    }
                    else
                    {
                        lock(indentSpaces)
                        {
                            indentSpaces.Length = curIndent * TabWidth;
                        }
                    }

                    // Leaving is logged after the indent shrinks, so it lines up with the matching
                    // Entering line.
                    LogInf(string.Format(CultureInfo.InvariantCulture, "Leaving Scope : {0}", scopeName));
                }

                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Creates a scope around a function.
        /// Code inside this will be kept tidy by trace routines
        /// </summary>
        internal class LogFuncScope : Trace.Scope
        {
            /// <summary>
            /// GetCallingFuncName runs from this constructor, so the scope is named after the
            /// method that created the LogFuncScope, with "()" appended.
            /// </summary>
            internal LogFuncScope()
                : base(GetCallingFuncName() + "()")
            {
            }
        }

        /// <summary>
        /// Write a message to the Trace routines.
        /// </summary>
        /// <param name="message">String to trace/output</param>
        /// <remarks>
        /// Adds the processId and threadId to the message.
        /// Checks the indent level and indents if required.
        /// Adds a timestamp
        /// </remarks>
        private static void WriteLine(string message)
        {
            // Any exception while formatting or writing is swallowed, so a failing listener cannot
            // break the calling code.
            try
            {
                string cachedIndentSpaces;
                // The indent is copied under the same lock Scope uses, so a concurrent append or
                // truncate is never seen half done.
                lock(indentSpaces)
                {
                    cachedIndentSpaces = indentSpaces.ToString();
                }
                // For example, process 312 and managed thread 7 at 14:05:09.123 with one scope
                // open give "pr:0312 th:0007 14:05:09.123   message". The 0000 format pads ids to
                // at least four digits, and the indent is dropped when wantIndent is false.
                System.Diagnostics.Trace.WriteLine(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "pr:{0:0000} th:{1:0000} {2} {3}{4}",
                        processID,
                        Thread.CurrentThread.ManagedThreadId,
                        DateTime.Now.ToString("HH:mm:ss.fff"),
                        wantIndent ? cachedIndentSpaces.ToString() : string.Empty,
                        message));
                // Flushing after every line pushes it through buffered listeners such as the file
                // listener at once, so the trace file holds each line as soon as it is written.
                System.Diagnostics.Trace.Flush();
            }
            catch (Exception)
            {
                // Do not want to generate an error if we cannot trace
                // e.g. during setup where write operations are not allowed
            }
        }
        


        /// <summary>
        /// Load configuration data
        /// </summary>
        private static void Initialise(string regKey, bool alwaysOn)
        {
            // Logging is enabled if alwaysOn is set or the key merely exists under HKLM. When it
            // is not, nothing else is configured and the Log methods write nothing.
            RegistryKey rkey = Registry.LocalMachine.OpenSubKey(regKey);
            enableLogging = alwaysOn || (rkey != null);
            if (!enableLogging)
            {
                return;
            }

            string title = string.Empty;
            // These defaults apply when the key is absent (the alwaysOn case) or a value is
            // missing: file output on, a generated temp file name and an empty title.
            bool outputToFile = true;
            string traceFileName = null;

            DateTime dateTime = DateTime.Now;

            object obj;
            if (rkey != null)
            {
                obj = rkey.GetValue(titleValue);
                if (obj != null)
                {
                    title = obj.ToString();
                }

                obj = rkey.GetValue(fileNameValue);
                if (obj != null)
                {
                    // A TraceFileName value becomes a per-run name; for example, value trace,
                    // process 312 and start time 14:05:09.123 give trace-312-14-05-09.123.log.
                    traceFileName = string.Format(CultureInfo.InvariantCulture, "{0}-{1}-{2}.log", obj, processID, dateTime.ToString("HH-mm-ss.fff"));
                }

                obj = rkey.GetValue(useDebuggerValue);
                // Only a DWORD value of 0 turns file output off; a string "0", any other number or
                // a missing value leaves it on. WantIndent below follows the same rule.
                if ((obj is int) && (((int)obj) == 0))
                {
                    outputToFile = false;
                }

                obj = rkey.GetValue(indentValue);
                if ((obj is int) && (((int)obj) == 0))
                {
                    wantIndent = false;
                }

                rkey.Close();
            }

            // With file output off no listener is added here, so lines reach only the listeners
            // already registered.
            if (outputToFile)
            {
                if (string.IsNullOrEmpty(title))
                {
                    title = "Debug tracing";
                }

                // Make sure we have a filename - only if we do not find one in the registry
                if (string.IsNullOrEmpty(traceFileName))
                {
                    // GetTempFileName creates an empty .tmp file, which is deleted before its
                    // extension is swapped, so tmpA3F.tmp becomes tmpA3F.evtenia.log. The loop
                    // draws another name if that file already exists.
                    do
                    {
                        traceFileName = Path.GetTempFileName();
                        File.Delete(traceFileName);
                        traceFileName = Path.ChangeExtension(traceFileName, ".evtenia.log");
                    } while (File.Exists(traceFileName));
                }

                // Write header
                System.Diagnostics.Trace.Listeners.Add(new TextWriterTraceListener(traceFileName));
                // The header is the title, file name, start time, a blank line and a column
                // heading; the title appears only here.
                string[] header = new string[]
                                    {
                                        title,
                                        string.Format(CultureInfo.InvariantCulture, "Trace File Name : {0}", traceFileName),
                                        string.Format(CultureInfo.InvariantCulture, "Time            : {0}", dateTime.ToString("dd/MM/yyyy HH:mm:ss.fff")),
                                        string.Empty,
                                        "PrId  NET-ThrdId Time        Message"
                                    };
                try
                {
                    // File.WriteAllLines replaces any existing content of the file. An IOException
                    // is reported as a warning, and tracing continues through the listener added
                    // above.
                    File.WriteAllLines(traceFileName, header);
                }
                catch (IOException ex)
                {
                    WriteLine("WAR: Failed to write header information to trace file [" + ex.ToString() + "]");
                }
            }
        }
        
        /// <summary>
        /// Spaces added for each open Scope.
        /// </summary>
        private const int TabWidth = 2;
        /// <summary>
        /// Read once when the type initializes and reused on every line.
        /// </summary>
        private static int processID = Process.GetCurrentProcess().Id;

        /// <summary>
        /// Count of open scopes; indentSpaces holds indent * TabWidth spaces and also serves as the
        /// lock object for itself.
        /// </summary>
        private static int indent = 0;
        private static StringBuilder indentSpaces = new StringBuilder();

        /// <summary>
        /// Both flags start true. Logging stays on unless Initialise runs and finds neither
        /// alwaysOn nor the key, and indentation stays on unless WantIndent is a DWORD 0.
        /// </summary>
        private static bool wantIndent = true;
        private static bool enableLogging = true;
        
        //Registry Keys
        private const string titleValue = "Title";
        /// <summary>
        /// Value names read under the configured key; useDebuggerValue holds the name OutputToFile.
        /// </summary>
        private const string useDebuggerValue = "OutputToFile";
        private const string fileNameValue = "TraceFileName";
        private const string indentValue = "WantIndent";
    }
}
