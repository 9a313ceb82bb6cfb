using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Globalization;
using System.Reflection;
using System.Threading;
using Microsoft.Win32;

namespace Evtenia.Utils
{
  /// <summary>
  /// Used to mark an assembly as containing tracing
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly)]
  internal sealed class TraceInformationAttribute : Attribute
  {
    private string regKey;
    private bool   alwaysOn;

    public TraceInformationAttribute(string regKey, bool alwaysOn)
    {
      this.regKey = regKey;
      this.alwaysOn = alwaysOn;
    }

    public string RegKey      { get { return regKey;   } }
    public bool   AlwaysOn    { get { return alwaysOn; } }
  }

  /// <summary>
  /// A tracing "library" to output debug information to a file
  /// </summary>
  internal static class Trace
  {
    private const int TabWidth = 2;

    private static int processID = Process.GetCurrentProcess().Id;
    private static int indent;
    private static StringBuilder indentSpaces = new StringBuilder();

    private static bool wantIndent = true;

    private static bool enableLogging = true;

    static Trace()
    {
      try
      {
        WriteLine(string.Format(CultureInfo.InvariantCulture, "INF: Initialising tracing for {0}", Assembly.GetCallingAssembly().FullName));

        // Get TraceInformation attribute and parse for details...
        TraceInformationAttribute tia = (TraceInformationAttribute)Attribute.GetCustomAttribute(Assembly.GetCallingAssembly(), typeof(TraceInformationAttribute));
        if (tia != null)
        {
          Initialise(tia.RegKey, tia.AlwaysOn);
        }
      }
      catch (Exception exp)
      {
        WriteLine("ERR: Tracing failed to initialise [" + exp.ToString() + "]");
      }
    }

    /// <summary>
    /// Adds a log to temp direcory
    /// Call this method to dump trace in an external file located in %TEMP%
    /// with a name provided as a parameter
    /// </summary>
    /// <param name="fileName"></param>
    internal static void AddLogWithFileName(string fileName)
    {
      try
      {
        string path = Path.Combine(Path.GetTempPath(), fileName);
        System.Diagnostics.Trace.Listeners.Add(new TextWriterTraceListener(path));
      }
      catch (Exception ex)
      {
        WriteLine("ERR: AddLogWithFileName() failed [" + ex.ToString() + "]");
      }
    }

    /// <summary>
    /// Log some information to the trace file
    /// </summary>
    /// <param name="value">The information to log</param>
    internal static void LogInf(object value)
    {
      if (enableLogging)
      {
        WriteLine(string.Format(CultureInfo.InvariantCulture, "INF: {0}", value));
      }
    }

    /// <summary>
    /// Log a warning message to the trace file
    /// </summary>
    /// <param name="value">The message to log</param>
    internal static void LogWar(object value)
    {
      if (enableLogging)
      {
        WriteLine(string.Format(CultureInfo.InvariantCulture, "WAR: {0}", value));
      }
    }

    /// <summary>
    /// Log an error message to the trace file
    /// </summary>
    /// <param name="value">The message to log</param>
    internal static void LogErr(object value)
    {
      if (enableLogging)
      {
        WriteLine(string.Format(CultureInfo.InvariantCulture, "ERR: {0}", value));
      }
    }

    /// <summary>
    /// Logs an "Entering" message using the name of the calling function
    /// </summary>
    internal static void LogEnterFunc()
    {
      if (enableLogging)
      {
        LogInf("Entering function " + GetCallingFuncName());
      }
    }

    /// <summary>
    /// Gets the caller function name from the stack
    /// </summary>
    /// <returns>The name of the function two up the call stack.</returns>
    private static string GetCallingFuncName()
    {
      string funcName;

      try
      {
        StackFrame sf = new StackFrame(2);   // Get the fn two up the stack
        System.Reflection.MemberInfo mi = sf.GetMethod();

        funcName = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", mi.DeclaringType.FullName, mi.Name);
      }
      catch (Exception exp)
      {
        LogErr(exp.ToString());
        funcName = "Unknown.";
      }

      return funcName;
    }

    /// <summary>
    /// Log an exception into the file
    /// </summary>
    /// <param name="exp">the exception</param>
    internal static void LogException(Exception exp)
    {
      if (enableLogging)
      {
        LogErr("Exception message [" + exp.Message + "] Stack trace [" + exp.StackTrace + "]");
      }
    }

    /// <summary>
    /// A scoped class for entering and leaving functions with trace
    /// The scope is from the first call to this constructor until
    /// the call to Dispose is made.
    /// </summary>
    internal class Scope : IDisposable
    {
      private string scopeName;

      /// <summary>
      /// Scope construction
      /// </summary>
      /// <param name="scopeName">The name of the scope being tracked</param>
      internal Scope(string scopeName)
      {
        if (enableLogging)
        {
          this.scopeName = scopeName;

          LogInf(string.Format(CultureInfo.InvariantCulture, "Entering Scope : {0}", this.scopeName));
          Interlocked.Increment(ref indent);
          lock (indentSpaces)
          {
            indentSpaces.Append(' ', TabWidth);
          }
        }
      }

      /// <summary>
      /// Disposable interface implementation
      /// </summary>
      void IDisposable.Dispose()
      {
        if (enableLogging)
        {
          int newIndent = Interlocked.Decrement(ref indent);

          if (newIndent <= 0)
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
              indentSpaces.Length = newIndent * TabWidth;
            }
          }
          LogInf(string.Format(CultureInfo.InvariantCulture, "Leaving Scope : {0}", scopeName));
        }
        GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// Provides a Scope using the calling functions name
    /// 
    /// Example of usage;
    /// 
    /// void Fn()
    /// {
    ///   using (new LogFuncScope())
    ///   {
    ///     // My Fn here.
    ///   }
    /// }
    /// 
    /// The beginning and end of Fn will be traced (assuming trace is enabled)
    /// 
    /// </summary>
    internal class LogFuncScope : Scope
    {
      internal LogFuncScope()
        : base(GetCallingFuncName() + "()")
      {
      }
    }

    /// <summary>
    /// This method does the actual logging of a message to the file
    /// </summary>
    /// <param name="message">The message to log</param>
    private static void WriteLine(string message)
    {
      try
      {
        string indentSpace;

        lock (indentSpaces)
        {
          indentSpace = indentSpaces.ToString();
        }

        System.Diagnostics.Trace.WriteLine(
            string.Format(
                CultureInfo.InvariantCulture, 
                "pr:{0:0000} th:{1:0000} {2} {3}{4}", 
                processID, 
                Thread.CurrentThread.ManagedThreadId, 
                DateTime.Now.ToString("HH:mm:ss.fff"), 
                wantIndent ? indentSpace.ToString() : string.Empty,
                message));
        System.Diagnostics.Trace.Flush();
      }
      catch (Exception)
      {
        // Can't do much about any error here...
      }
    }

    private static void Initialise(string regKey, bool alwaysOn)
    {
      RegistryKey localMachineRegistryKey = Registry.LocalMachine.OpenSubKey(regKey);

      enableLogging = alwaysOn || (localMachineRegistryKey != null);

      if (!enableLogging)
      {
        return;
      }

      string title = string.Empty;
      bool outputToFile = true;
      string logFileName = null;
      DateTime timeNow = DateTime.Now;

      if (localMachineRegistryKey != null)
      {
        object regObj = localMachineRegistryKey.GetValue("Title");
        if (regObj != null)
        {
          title = regObj.ToString();
        }

        regObj = localMachineRegistryKey.GetValue("TraceFileName");
        if (regObj != null)
        {
          logFileName = string.Format(CultureInfo.InvariantCulture, "{0}-{1}-{2}.log", regObj, processID, timeNow.ToString("HH-mm-ss.fff"));
        }

        regObj = localMachineRegistryKey.GetValue("OutputToFile");
        if (regObj is int && (int)regObj == 0)
        {
          outputToFile = false;
        }

        regObj = localMachineRegistryKey.GetValue("WantIndent");
        if (regObj is int && (int)regObj == 0)
        {
          wantIndent = false;
        }

        localMachineRegistryKey.Close();
      }

      if (outputToFile)
      {
        if (string.IsNullOrEmpty(title))
        {
          title = "Debug tracing";
        }
        
        if (string.IsNullOrEmpty(logFileName))
        {
          do
          {
            logFileName = Path.GetTempFileName();
            File.Delete(logFileName);
            logFileName = Path.ChangeExtension(logFileName, ".evtenia.log");
          }
          while (File.Exists(logFileName));
        }

        System.Diagnostics.Trace.Listeners.Add(new TextWriterTraceListener(logFileName));

        string[] headerLines = new string[]
        {
          title,
          string.Format(CultureInfo.InvariantCulture, "Trace File Name : {0}", logFileName),
          string.Format(CultureInfo.InvariantCulture, "Time            : {0}", timeNow.ToString("dd/MM/yyyy HH:mm:ss.fff")),
          string.Empty,
          "PrId  NET-ThrdId Time        Message"
        };

        try
        {
          System.IO.File.WriteAllLines(logFileName, headerLines);
        }
        catch (IOException ex)
        {
          WriteLine("WAR: Failed to write header information to trace file [" + ex.ToString() + "]");
        }
      }
    }
  }
}
