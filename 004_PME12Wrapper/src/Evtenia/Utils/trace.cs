#define TRACE

using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Globalization;
using System.Diagnostics;
using System.Threading;
using Microsoft.Win32;

namespace Evtenia.Utils
{
    internal static class Trace
    {
        // tab character width
        const int TabWidth = 2;

        // process id
        static int processID;

        // Indent char counter
        static int indent;

        // Indentation spaces buffer
        private static StringBuilder indentSpaces;

        // Controls whether to indent
        private static bool wantIndent;

        // Controls logging to trace
        private static bool enableLogging;

        static Trace()
        {
            // Get the process id for this process
            processID = Process.GetCurrentProcess().Id;

            // Initialise indent
            indentSpaces = new StringBuilder();
            wantIndent = true;

            // Logging to trace
            enableLogging = true;

            try
            {
                // Announce tracing for the calling assembly
                WriteLine(String.Format(CultureInfo.InvariantCulture, "INF: Initialising tracing for {0}", Assembly.GetCallingAssembly().FullName));

                // Get attributes of calling assembly
                TraceInformationAttribute info = (TraceInformationAttribute)Attribute.GetCustomAttribute(Assembly.GetCallingAssembly(), typeof(TraceInformationAttribute));

                // If it is not null
                if (info != null)
                {
                    // Continue initialisation
                    Initialise(info.RegKey, info.AlwaysOn);
                }
            }
            catch (Exception exp)
            {
                WriteLine("ERR: Tracing failed to initialise [" + exp.ToString() + "]");
            }

        }

        /// <remarks>
        /// Allows multiple components to log to the same file
        /// The file is created in the TEMP dir
        /// </remarks>
        internal static void AddLogWithFileName(string fileName)
        {
            try
            {
                // Get temp path
                string filePath = Path.Combine(Path.GetTempPath(), fileName);
                System.Diagnostics.Trace.Listeners.Add(new TextWriterTraceListener(filePath));
            }
            catch (Exception exp)
            {
                WriteLine("ERR: AddLogWithFileName() failed [" + exp.ToString() + "]");
            }
        }

        internal static void LogInf(object value)
        {
            if (enableLogging)
                WriteLine(String.Format(CultureInfo.InvariantCulture, "INF: {0}", value));
        }

        internal static void LogWar(object value)
        {
            if (enableLogging)
                WriteLine(String.Format(CultureInfo.InvariantCulture, "WAR: {0}", value));
        }

        internal static void LogErr(object value)
        {
            if (enableLogging)
                WriteLine(String.Format(CultureInfo.InvariantCulture, "ERR: {0}", value));
        }

        internal static void LogEnterFunc()
        {
            if (enableLogging)
                LogInf("Entering function " + GetCallingFuncName());
        }

        /// <remarks>
        /// Gets information about the method that called to scope
        /// i.e, 2 stack frames up
        /// </remarks>
        private static string GetCallingFuncName()
        {
            string funcName;
            try
            {
                // Get stack frame for the calling function, i.e. 2 up
                StackFrame sf = new StackFrame(2);
                // Get method info
                MethodBase mi = sf.GetMethod();
                // Create full method name
                funcName = String.Format(CultureInfo.InvariantCulture, "{0}.{1}", mi.DeclaringType.FullName, mi.Name);
            }
            catch (Exception exp)
            {
                LogErr(exp.ToString());
                funcName = "Unknown.";
            }

            return funcName;
        }

        internal static void LogException(Exception exp)
        {
            if (enableLogging)
                LogErr("Exception message [" + exp.Message + "] Stack trace [" + exp.StackTrace + "]");
        }

        private static void WriteLine(string message)
        {
            try
            {
                string indent;
                lock (indentSpaces)
                {
                    indent = indentSpaces.ToString();

                }
                System.Diagnostics.Trace.WriteLine(String.Format(CultureInfo.InvariantCulture, "pr:{0:0000} th:{1:0000} {2} {3}{4}", processID, Thread.CurrentThread.ManagedThreadId, DateTime.Now.ToString("HH:mm:ss.fff"), (wantIndent) ? indent.ToString() : String.Empty, message));

                // flush
                System.Diagnostics.Trace.Flush();
            }
            catch (Exception)
            {
                return;
            }
        }

        private static void Initialise(string regKey, bool alwaysOn)
        {
            RegistryKey evteniaKey = Registry.LocalMachine.OpenSubKey(regKey);

            // Values from this registry key control how the trace code outputs the trace info.

            // Log if the evtenia key exists or if the "Always On" flag is set.
            enableLogging = alwaysOn || evteniaKey != null;
            if (!enableLogging)
                return;

            // "Title" value. 
            // This value is used to label the start of the trace log.  (String value)

            string title = String.Empty;     // default value for the title (if the Title registry value isn't present)

            // "OutputToFile" value.         (DWORD)
            // This value is used to control whether trace file is written to the temp folder.
            // The default action is to create a trace file in the temp folder.
            bool outputToTempDirectory = true;  // default value for OutputToFile

            // "WantIndent" value.         (DWORD)
            // This value is used to declare whether indention of trace log is required to enhance
            // readability when function calls are nested.

            string tempOutputFile = null;

            DateTime startTime = DateTime.Now;

            if (evteniaKey != null)
            {
                object obj = evteniaKey.GetValue("Title");

                if (obj != null)
                    title = obj.ToString();

                obj = evteniaKey.GetValue("TraceFileName");

                if (obj != null)
                    tempOutputFile = String.Format(CultureInfo.InvariantCulture, "{0}-{1}-{2}.log", obj, processID, startTime.ToString("HH-mm-ss.fff"));

                obj = evteniaKey.GetValue("OutputToFile");

                if (obj is Int32 && ((Int32)obj == 0))
                    outputToTempDirectory = false;

                obj = evteniaKey.GetValue("WantIndent");

                if (obj is Int32 && ((Int32)obj == 0))
                    wantIndent = false;

                evteniaKey.Close();
            }

            // If we're required to output information to a temporary file
            if (outputToTempDirectory)
            {
                // Stamp title
                if (String.IsNullOrEmpty(title))
                    title = "Debug tracing";

                if (String.IsNullOrEmpty(tempOutputFile))
                {
                    // Create tempoutput file name
                    do
                    {
                        tempOutputFile = Path.GetTempFileName();
                        File.Delete(tempOutputFile);
                        tempOutputFile = Path.ChangeExtension(tempOutputFile, ".evtenia.log");
                    } while (File.Exists(tempOutputFile));
                }

                // Add a trace listener for output write to a temporary file
                System.Diagnostics.Trace.Listeners.Add(new TextWriterTraceListener(tempOutputFile));

                // Build banner
                string[] outputStrings = new string[5];
                outputStrings[0] = title;
                outputStrings[1] = String.Format(CultureInfo.InvariantCulture, "Trace File Name : {0}", tempOutputFile);
                outputStrings[2] = String.Format(CultureInfo.InvariantCulture, "Time            : {0}", startTime.ToString("dd/MM/yyyy HH:mm:ss.fff"));
                outputStrings[3] = String.Empty;
                outputStrings[4] = "PrId  NET-ThrdId Time        Message";

                // Attempt to write banner to file
                try
                {
                    File.WriteAllLines(tempOutputFile, outputStrings);
                }
                catch (IOException exp)
                {
                    WriteLine("WAR: Failed to write header information to trace file [" + exp.ToString() + "]");
                }
            }
        }

        internal class Scope : IDisposable
        {
            private string scopeName;

            /// <remarks>
            /// Creates a new scope
            /// </remarks>
            internal Scope(string scopeName)
            {
                if (enableLogging)
                {
                    this.scopeName = scopeName;

                    LogInf(String.Format(CultureInfo.InvariantCulture, "Entering Scope : {0}", this.scopeName));
                    Interlocked.Increment(ref indent);

                    lock (indentSpaces)
                    {
                        indentSpaces.Append(' ', TabWidth);
                    }
                }
            }

            void IDisposable.Dispose()
            {
                if (enableLogging)
                {
                    int currentIndent = Interlocked.Decrement(ref indent);

                    if (currentIndent > 0)
                    {
                        lock (indentSpaces)
                        {
                            indentSpaces.Length = currentIndent * TabWidth;
                        }
                    }
                    else
                    {
                        lock (indentSpaces)
                        {
                            indentSpaces.Length = 0;
                        }
                    }

                    LogInf(String.Format(CultureInfo.InvariantCulture, "Leaving Scope : {0}", scopeName));
                }

                GC.SuppressFinalize(this);
            }
        }

        internal class LogFuncScope : Scope
        {
            /// <remarks>
            /// Creates a scope that infers its name from the calling function name
            /// </remarks>
            internal LogFuncScope()
                : base(GetCallingFuncName() + "()")
            {
            }
        }
    }
}
