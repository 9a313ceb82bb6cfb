/*
 * Writes timestamped, indented trace lines to the System.Diagnostics.Trace listeners, and defining
 * TRACE here keeps those conditional Trace calls in this file's build. The static constructor
 * looks for a TraceInformationAttribute on the calling assembly and, if one is found, Initialise
 * decides from the registry or the AlwaysOn flag whether logging is on and whether to add a log
 * file. The Log methods format a tagged message and pass it to WriteLine, which prefixes process
 * id, managed thread id, time and the current indentation. Scope objects, used in using blocks,
 * log entry and exit and push or pop that indentation, which every thread shares.
 */
#define TRACE

using System;
using System.Diagnostics;
using System.IO;
using System.Globalization;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Threading;

using Microsoft.Win32;


namespace Evtenia.Utils
{
    /// <summary>
    /// All members are static, so enableLogging, wantIndent and the indentation are shared across
    /// the process once the static constructor has run.
    /// </summary>
    internal static class Trace
    {
        #region Constants

        /// <summary>
        /// Number of spaces each nested Scope adds, so depth 3 gives a 6-space indent.
        /// </summary>
        private const int TabWidth = 2;

        #endregion

        #region Private Variables

        /// <summary>
        /// Captured once when the type initialises and used both in each line prefix and in a
        /// registry-named trace file name.
        /// </summary>
        private static int processID = Process.GetCurrentProcess().Id;

        /// <summary>
        /// Current Scope nesting depth, changed only through Interlocked so concurrent scopes do
        /// not lose updates.
        /// </summary>
        private static int indent = 0;
        /// <summary>
        /// Holds indent * TabWidth spaces and also serves as the lock object for every read or
        /// resize of itself.
        /// </summary>
        private static StringBuilder indentSpaces = new StringBuilder();
        /// <summary>
        /// Cleared only when the registry value WantIndent is a DWORD 0; then lines carry no
        /// indentation.
        /// </summary>
        private static bool wantIndent = true;
        /// <summary>
        /// Starts true, so if the assembly has no TraceInformationAttribute, logging stays on and
        /// goes only to whatever listeners already exist.
        /// </summary>
        private static bool enableLogging = true;

        #endregion

        #region Class Constructor

        /// <summary>
        /// An exception here is caught and written as an ERR line, so a bad registry key or
        /// attribute does not make the type unusable.
        /// </summary>
        static Trace()
        {
            // Output initialisation verbose for sanity purpose
            try
            {
                // Initialise tracing
                WriteLine(string.Format(CultureInfo.InvariantCulture, "INF: Initialising tracing for {0}", Assembly.GetCallingAssembly().FullName));

                // Check to see if things need Initialising
                TraceInformationAttribute trace_info=(TraceInformationAttribute)Attribute.GetCustomAttribute(Assembly.GetCallingAssembly(),typeof(TraceInformationAttribute));

                // With no attribute, Initialise is skipped: no registry check, no file listener,
                // and enableLogging keeps its default.
                if (trace_info != null)
                {
                    Initialise( trace_info.RegKey, trace_info.AlwaysOn );
                }
            }
            catch (Exception e)
            {
                // Goes straight to WriteLine, which does not check enableLogging, so this error is
                // emitted even when logging is off.
                WriteLine("ERR: Tracing failed to initialise [" + e.ToString() + "]");
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Adds a second text listener for a file of the given name in the user's temp folder; it
        /// ignores enableLogging and only logs a failure.
        /// </summary>
        internal static void AddLogWithFileName( string fileName ) 
        {
            try
            {
                string traceFile = Path.Combine(
                            Path.GetTempPath(), fileName );
                    System.Diagnostics.Trace.Listeners.Add(new
                                TextWriterTraceListener(traceFile));
            }
            catch ( Exception e ) 
            {
                WriteLine( "ERR: AddLogWithFileName() failed [" + e.ToString() + "]" );
            }
        }

        #endregion

        #region Log Functions

        /// <summary>
        /// The three Log methods differ only in the INF, WAR or ERR prefix; all are silent when
        /// enableLogging is false.
        /// </summary>
        internal static void LogInf(object value)
        {
            if (enableLogging)
            {
                WriteLine(string.Format(CultureInfo.InvariantCulture, 
                    "INF: {0}", value));
            }
        }

        internal static void LogWar(object value)
        {
            if (enableLogging)
            {
                WriteLine(string.Format(CultureInfo.InvariantCulture, 
                    "WAR: {0}", value));
            }
        }

        internal static void LogErr(object value)
        {
            if (enableLogging)
            {
                WriteLine(string.Format(CultureInfo.InvariantCulture, 
                    "ERR: {0}", value));
            }
        }

        /// <summary>
        /// Logs "Entering function Type.Method" naming the method that called LogEnterFunc, as
        /// found by GetCallingFuncName.
        /// </summary>
        internal static void LogEnterFunc()
        {
            if (enableLogging)
            {
                CultureInfo temp_culture=CultureInfo.InvariantCulture;
                string temp_format_string="Entering function {0}";
                object[] temp_array=new object[1];
                temp_array[0]=GetCallingFuncName();

                string temp_string=string.Format(temp_culture,temp_format_string,temp_array);

                LogInf(temp_string);
            }
        }

        /// <summary>
        /// Names the method two frames up, as DeclaringType.FullName plus "." plus Name.
        /// </summary>
        private static string GetCallingFuncName()
        {
            string return_value;

            try
            {
                // Frame 0 is this method and frame 1 is LogEnterFunc or the LogFuncScope
                // constructor, so frame 2 is the code that called them.
                StackFrame stack_frame = new StackFrame(2);

                MemberInfo method = stack_frame.GetMethod();

                CultureInfo culture = CultureInfo.InvariantCulture;

                const string format = "{0}.{1}";

                object[] arguments = {
                    method.DeclaringType.FullName,
                    method.Name
                };

                return_value = string.Format( culture , format , arguments );

            }
            catch ( Exception e ) 
            {
                LogErr( e.ToString () );
                // Any failure in the stack walk is logged and this placeholder is returned instead
                // of throwing.
                return_value = "Unknown.";
            }
            return return_value;
        }

        /// <summary>
        /// Writes the message and stack trace as one ERR line; inner exceptions are not included.
        /// </summary>
        internal static void LogException(Exception exp)
        {                      
            if (enableLogging)
            {
                LogErr("Exception message [" +
                       exp.Message + 
                       "] Stack trace [" + 
                       exp.StackTrace + 
                       "]");
            }
        }
        #endregion

        #region Scope Classes

        /// <summary>
        /// Logs "Entering Scope" before raising the depth and "Leaving Scope" after lowering it, so
        /// both lines appear at the outer level and the body sits one step deeper; a using block
        /// ensures the leave line is written even when the body throws.
        /// </summary>
        internal class Scope : IDisposable
        {
            #region Private Instance Variables

            private string scopeName;

            #endregion

            #region Public Methods

            internal Scope(string scopeName)
            {
                // When logging is off, no name is stored and the depth is untouched; Dispose
                // checks the same flag, and that flag only changes during type initialisation.
                if (enableLogging)
                {
                    this.scopeName = scopeName;
                    LogInf(string.Format(CultureInfo.InvariantCulture, 
                        "Entering Scope : {0}", this.scopeName));

                    Interlocked.Increment(ref indent);
                    lock(indentSpaces)
                    {
                        indentSpaces.Append(' ', TabWidth);
                    }
                }
            }

            void IDisposable.Dispose()
            {
                if (enableLogging)
                {
                    int newIndent;

                    // The builder length is recomputed from the new depth rather than trimmed by
                    // TabWidth, and any result of zero or below empties it; for example, a new
                    // depth of 1 sets the length to 2.
                    newIndent = Interlocked.Decrement(ref indent);
                    if (newIndent <= 0)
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
                            indentSpaces.Length = newIndent * TabWidth;
                        }
                    }

                    LogInf(string.Format(CultureInfo.InvariantCulture, 
                        "Leaving Scope : {0}", this.scopeName));
                }

                GC.SuppressFinalize(this);
            }
            #endregion
        }

        /// <summary>
        /// A Scope named after the method that creates it, e.g. "Namespace.Type.Method()".
        /// </summary>
        internal class LogFuncScope : Scope
        {
            internal LogFuncScope():
               base( GetCallingFuncName() + "()" ) {}
        }

        #endregion

        #region Private Static Methods

        /// <summary>
        /// Output shape, for process 412 and thread 7: "pr:0412 th:0007 14:03:05.123 " followed by
        /// the indent and the message. Every exception is swallowed so tracing never throws into
        /// the caller.
        /// </summary>
        private static void WriteLine(string message)
        {
            try
            {
                string spaces;
                
                lock(indentSpaces)
                {
                    spaces = indentSpaces.ToString();
                }

                System.Diagnostics.Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, 
                    "pr:{0:0000} th:{1:0000} {2} {3}{4}", processID, 
                    Thread.CurrentThread.ManagedThreadId,
                    DateTime.Now.ToString("HH:mm:ss.fff"), 
                    wantIndent ? spaces.ToString() : string.Empty, message));

                //Important!
                System.Diagnostics.Trace.Flush();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Logging is on when alwaysOn is set or the HKLM subkey exists; otherwise this returns at
        /// once and leaves enableLogging false. Values read from the key: Title, TraceFileName, and
        /// the DWORD flags OutputToFile and WantIndent.
        /// </summary>
        private static void Initialise(string regKey, bool alwaysOn) 
        {            
            RegistryKey regSettingsKey = Registry.LocalMachine.OpenSubKey( regKey );

            enableLogging = alwaysOn || regSettingsKey != null;

            if( !enableLogging )
                return;

            string logTitle= String.Empty;            
            bool outputToFile = true;

            string traceFile = null;
            DateTime stamp = DateTime.Now;

            if ( regSettingsKey != null )
            {
                object settingValue;

                settingValue = regSettingsKey.GetValue("Title");
                if(settingValue != null)
                {
                    logTitle = settingValue.ToString();
                }
                settingValue = regSettingsKey.GetValue("TraceFileName");
                if(settingValue != null)
                {
                    // The name is built from the registry value, the process id and the time, e.g.
                    // "trace-412-14-03-05.123.log" for value "trace".
                    traceFile = string.Format(CultureInfo.InvariantCulture,
                        "{0}-{1}-{2}.log", settingValue, processID,
                        stamp.ToString("HH-mm-ss.fff"));
                }
                settingValue = regSettingsKey.GetValue("OutputToFile");
                // Only an Int32 value of exactly 0 turns file output off; a missing value or any
                // other type leaves it on.
                if(settingValue is Int32 && (int)settingValue == 0)
                {
                    outputToFile = false;
                }
                settingValue = regSettingsKey.GetValue("WantIndent");
                if(settingValue is Int32 && (int)settingValue == 0)
                {
                    wantIndent = false;
                }
                regSettingsKey.Close();
            }

            // outputToFile defaults to true, so AlwaysOn with no registry key still writes a file
            // in the temp folder.
            if (outputToFile)
            {
                if(string.IsNullOrEmpty(logTitle))
                {
                    logTitle = @"Debug tracing";
                }
                    
                if(string.IsNullOrEmpty(traceFile))
                {
                    // GetTempFileName creates a unique empty .tmp file; it is deleted, the
                    // extension is changed to .evtenia.log, and the loop repeats if a file with
                    // that name already exists.
                    do
                    {
                        traceFile = Path.GetTempFileName();
                        File.Delete(traceFile);
                        traceFile = Path.ChangeExtension(traceFile, ".evtenia.log");
                    } while (File.Exists(traceFile));
                }
                // The listener is added before the header is written; if writing the header raises
                // an IOException, a warning is traced and tracing continues.
                System.Diagnostics.Trace.Listeners.Add(new TextWriterTraceListener(traceFile));
                // The last header line names the columns that WriteLine's prefix fills in.
                string[] fileData = {
                    logTitle,
                    string.Format(CultureInfo.InvariantCulture,
                        "Trace File Name : {0}", traceFile),
                    string.Format(CultureInfo.InvariantCulture,
                        "Time            : {0}", 
                            stamp.ToString("dd/MM/yyyy HH:mm:ss.fff")),
                    string.Empty,
                    "PrId  NET-ThrdId Time        Message"
                };
                try
                {
                    File.WriteAllLines(traceFile, fileData);
                }
                catch (IOException e)
                {
                    WriteLine("WAR: Failed to write header information to trace file [" + e.ToString() + "]");
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Placed on an assembly to give the HKLM subkey that Initialise reads and whether tracing is
    /// on even without that key.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    internal sealed class TraceInformationAttribute : Attribute
    {
    #region Properties

        public string RegKey
        {
            get { return regKey; }
        }

        public bool AlwaysOn
        {
            get { return alwaysOn; }
        }

    #endregion

    #region Private Instance Variables

        private string regKey;

        private bool alwaysOn;

    #endregion

    #region Constructors

        public TraceInformationAttribute(string regKey, bool alwaysOn)
        {
            this.regKey=regKey;
            this.alwaysOn=alwaysOn;
        }

    #endregion
    }
}
