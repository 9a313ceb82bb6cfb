using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Diagnostics;
using System.Threading;
using System.Security;
using System.Security.Permissions;
using Microsoft.Win32;
using System.IO;
using System;

namespace Evtenia.Utils
{
    /// <summary>
    /// A common utility class that wraps tracing.
    /// </summary>
    static class Trace
    {
        /// <summary>
        /// The tab width in which to indent the output.
        /// </summary>
        private const int TabWidth = 2;

        /// <summary>
        /// On initialisation we cache the current process ID.
        /// </summary>
        private static int processID = Process.GetCurrentProcess().Id;

        /// <summary>
        /// The current indent level.
        /// </summary>
        private static int indent = 0;
        

        /// <summary>
        /// The last number of spaces used to indent output.
        /// </summary>
        /// <remarks>
        /// The UI is sufficiently quick that it becomes worthwhile remembering the indent string
        /// rather than creating it each time.
        /// </remarks>
        private static StringBuilder indentSpaces = new StringBuilder();
        /// <summary>
        /// Indentation been required
        /// </summary>
         private static bool wantIndent = true;

        /// <summary>
        /// Should  Trace logs be written to file
        /// </summary>
        private static bool enableLogging = true;

        /// <summary>
        /// Static Constructor.
        /// </summary>
        /// <remarks>Initialises the tracing for this PC.</remarks>
        static Trace()
        {
            #if TRACE
            try
            {
                WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                        "INF: Initialising tracing for {0}", Assembly.GetCallingAssembly().FullName));

                TraceInformationAttribute traceInfoAttr =
                    (TraceInformationAttribute)Attribute.GetCustomAttribute(Assembly.GetCallingAssembly(),
                                                                            typeof (TraceInformationAttribute));

                if (traceInfoAttr != null)
                {
                    Initialise(traceInfoAttr.RegKey, traceInfoAttr.AlwaysOn);
                }
            }
            catch (Exception e)
            {
                WriteLine("ERR: Tracing failed to initialise [" + e.ToString() + "]");
            }
            #endif
        }

        internal static void AddLogWithFileName(string fileName)
        {
            try
            {
                string fullFileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), fileName);
                System.Diagnostics.Trace.Listeners.Add(new TextWriterTraceListener(fullFileName));
            }
            catch (Exception e)
            {
                WriteLine("ERR: AddLogWithFileName() failed [" + e.ToString() + "]");
            }
        }

        #region Output Functions : Log to file only ------------------------------------------------

        /// <summary>
        /// Log information without indentation.
        /// </summary>        
        internal static void LogInf(object value)
        {
            #if TRACE
            if (enableLogging)
            {
                WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                        "INF: {0}", value));
            }
            #endif
        }

        /// <summary>
        /// Log a warning without indentation.
        /// </summary>
        internal static void LogWar(Object value)
        {
            #if TRACE
            if (enableLogging)
            {
                WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                        "WAR: {0}", value));
            }
            #endif
        }

        /// <summary>
        /// Log an error without indentation.
        /// </summary>
        internal static void LogErr(Object value)
        {
            #if TRACE
            if (enableLogging)
            {
                WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                        "ERR: {0}", value));
            }
            #endif
        }

        /// <summary>
        /// Output Function name.
        /// </summary>
        internal static void LogEnterFunc()
        {
            #if TRACE
            if (enableLogging)
            {
                LogInf("Entering function " + GetCallingFuncName());
            }
            #endif
        }

        /// <summary>
        /// Works out the fully qualified function name of the function that called the function
        /// in which this code that is running.
        /// </summary>
        private static string GetCallingFuncName()
        {
            try
            {
                StackFrame stackFrame = new StackFrame(2);
                System.Reflection.MemberInfo memberInfo = stackFrame.GetMethod();
                return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                     "{0}.{1}", memberInfo.DeclaringType.FullName, memberInfo.Name);
            }
            catch(Exception e)
            {
                LogErr(e.ToString());
                return "Unknown.";
            }
        }

        /// <summary>
        /// Output exception information.
        /// </summary>
        internal static void LogException(Exception exp)
        {
            #if TRACE
            if (enableLogging)
            {
                LogErr("Exception message [" + exp.Message +
                       "] Stack trace [" + exp.StackTrace + "]");
            }
            #endif
        }

        #endregion


        #region Helper Functions --------------------------------------------------------

        
        /// <summary>
        /// This is the method that actually does the writing of the trace information.
        /// </summary>        
        private static void WriteLine(string message)
        {
            #if TRACE
            try
            {
                string indentString;

                lock (indentSpaces)
                {
                    indentString = indentSpaces.ToString();
                }

                System.Diagnostics.Trace.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, 
                                              "pr:{0:0000} th:{1:0000} {2} {3}{4}",
                                              processID,
                                              Thread.CurrentThread.ManagedThreadId,
                                              System.DateTime.Now.ToString("HH:mm:ss.fff"), 
                                              wantIndent?indentString.ToString():string.Empty, 
                                              message));
                System.Diagnostics.Trace.Flush();
            }
            catch(Exception)
            {
                // Ignore any exceptions as we just don't want to throw exceptions due to tracing.    
            }
            #endif
        }

        /// <summary>
        /// Initialises tracing.
        /// </summary>
        /// <remarks>
        /// Logging is only enabled if tracing is always on or the given HKLM registry key exists.
        /// That key may hold the tracing control values.
        /// </remarks>
        private static void Initialise(string regKey, bool alwaysOn)
        {
            RegistryKey traceKey = Registry.LocalMachine.OpenSubKey(regKey);
            enableLogging = alwaysOn || traceKey != null;
            
            //Early return if logging is not enabled
            if (!enableLogging)
                return;
            
            // The title to display at the top of the file.
            string title = String.Empty;

            // Whether we need to output to a file or not.
            bool outputtingToFile = true;

            // We want the option to override the default file handling.
            string traceFileName = null;

            /* On Vista with UAC enabled we encountered an exception when trying to clean up the temporary
             * trace file which had been open all the time the product was running, we have addressed this 
             * by creating log files per invocation.
             */
            DateTime nowTime = DateTime.Now;

            if (traceKey != null)
            {
                // Set the title if it has been set.
                object traceValue = traceKey.GetValue("Title");
                if(traceValue != null)
                {
                    title = traceValue.ToString();
                }

                // Set the trace file name if it has been set, appending current process ID and datetime.
                traceValue = traceKey.GetValue("TraceFileName");
                if(traceValue != null)
                {
                    traceFileName =string.Format (System.Globalization.CultureInfo.InvariantCulture,
                                                  "{0}-{1}-{2}.log", traceValue, processID, nowTime.ToString("HH-mm-ss.fff"));
                    
                }

                // Should we output to a file or not?
                traceValue = traceKey.GetValue("OutputToFile");
                if (traceValue is int && (int)traceValue == 0)
                {
                    outputtingToFile = false;
                }

                // Should we want indentations or not
                traceValue = traceKey.GetValue("WantIndent");
                if (traceValue is int && (int)traceValue == 0)
                {
                    wantIndent = false;
                }

                traceKey.Close();
            }

            if (outputtingToFile)
            {
                // Set the title if not set.
                if (string.IsNullOrEmpty(title))
                {
                    title = "Debug tracing";
                }

                // Create the trace file if not set.
                if (string.IsNullOrEmpty(traceFileName))
                {
                    do
                    {
                        traceFileName = System.IO.Path.GetTempFileName();
                        File.Delete(traceFileName);
                        traceFileName = System.IO.Path.ChangeExtension(traceFileName, ".evtenia.log");
                    }
                    while(File.Exists(traceFileName));
                }




                // Now we can initiate tracing.
                System.Diagnostics.Trace.Listeners.Add(new TextWriterTraceListener(traceFileName));

                // Write a title and some other relevant information.
                string[] header = new string[]
                                  {
                                      title,
                                      string.Format(System.Globalization.CultureInfo.InvariantCulture, 
                                                    "Trace File Name : {0}", traceFileName),
                                      string.Format(System.Globalization.CultureInfo.InvariantCulture, 
                                                    "Time            : {0}", nowTime.ToString("dd/MM/yyyy HH:mm:ss.fff")),
                                      string.Empty,
                                      "PrId  NET-ThrdId Time        Message"
                                  };

                try
                {
                    File.WriteAllLines(traceFileName, header);
                }
                catch (IOException e)
                {
                    WriteLine("WAR: Failed to write header information to trace file [" + e.ToString() + "]");
                }

                
            }
        }

        #endregion

        #region Classes ----------------------------------------------------------------
        /// <summary>
        /// This class can be used to create scoped trace messages to aid in debugging.
        /// </summary>
        /// <remarks>
        /// When the class is created a trace message logging entering the scope is created.
        /// When the class is disposed a trace message logging leaving the scope is created.
        /// </remarks>
        /// <example>
        /// void SomeProc()
        /// {
        ///      using(new Trace.Scope("SomeProc"))
        ///      {
        ///          // Do something.
        ///      }
        /// }
        /// </example>
        internal class Scope : IDisposable
        {
            /// <summary>
            /// The name of the scope.
            /// </summary>
            private string scopeName;

            /// <summary>
            /// Initialises a new instance of the Trace.Scope class.
            /// </summary>            
            internal Scope(string scopeName)
            {
                #if TRACE
                if (enableLogging)
                {
                    this.scopeName = scopeName;
                    LogInf(string.Format(System.Globalization.CultureInfo.InvariantCulture, 
                                         "Entering Scope : {0}", this.scopeName));
                    Interlocked.Increment(ref indent);
                    lock (indentSpaces)
                    {
                        indentSpaces.Append(' ', TabWidth);
                    }
                }
                #endif
            }

            /// <summary>
            /// Disposes of the scope.
            /// </summary>
            void IDisposable.Dispose()
            {
                #if TRACE
                if (enableLogging)
                {
                    int i = Interlocked.Decrement(ref indent);
                    if (i <= 0)
                    {
                        lock (indentSpaces)
                        {
                            indentSpaces.Length = 0;
                        }
                    }
                    else
                    {
                        lock (indentSpaces)
                        {
                            indentSpaces.Length = i * TabWidth;
                        }
                    }

                    LogInf(string.Format(System.Globalization.CultureInfo.InvariantCulture, 
                                         "Leaving Scope : {0}", scopeName));
                }
                #endif

                // Since we don't have any resources to close up we do not need to call the finaliser.
                GC.SuppressFinalize(this);
            }
        }


        /// <summary>
        /// This class can be used to create scoped trace messages to aid in debugging.
        /// </summary>
        /// <remarks>
        /// When the class is created a trace message  with the name of the function
        /// it was declared within is used to create the scope name.
        /// </remarks>
        /// <example>
        /// void SomeProc()
        /// {
        ///      using(new Trace.LogFuncScope())
        ///      {
        ///          // Do something.
        ///      }
        /// }
        /// </example>
        internal class LogFuncScope : Trace.Scope
        {
            /// <summary>
            /// Initialises a new instance of the Trace.LogFuncScope class.
            /// </summary>            
            internal LogFuncScope() : base(GetCallingFuncName() + "()")
            {
                
            }
        }
        #endregion
    }

    /// <summary>
    /// Attribute that adds tracing initialisation information to an assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    internal sealed class TraceInformationAttribute : System.Attribute
    {
        /// <summary>
        /// The registry key that holds the trace settings.
        /// </summary>
        private string regKey;

        /// <summary>
        /// Whether or not to force logging regardless of the registry settings.
        /// </summary>
        private bool alwaysOn;

        /// <summary>
        /// Initialises a new instance of the TraceInformationAttribute.
        /// </summary>
        public TraceInformationAttribute(string regKey, bool alwaysOn)
        {
            this.regKey = regKey;
            this.alwaysOn = alwaysOn;
        }

        /// <summary>
        /// Gets the registry key that holds the trace settings.
        /// </summary>
        public string RegKey
        {
            get { return this.regKey; }
        }

        /// <summary>
        /// Gets whether to force logging regardless of the registry settings.
        /// </summary>
        public bool AlwaysOn
        {
            get { return this.alwaysOn; }
        }
    }
}
