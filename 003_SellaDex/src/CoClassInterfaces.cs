/*
 * Declares the COM types of the logging and reporting library for C# use: each interface marked
 * CoClass can be created with new, and the event interfaces map .NET events onto COM source
 * interfaces. Subscribing on an event interface goes through its event provider, whose explicit
 * event accessors forward to add_ and remove_ methods, one pair per event.
 */
namespace SellaDex
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// CoClass makes new EvteniaLogSink() create an EvteniaLogSinkClass; the same pattern holds for
    /// the three interfaces below.
    /// </summary>
    [ComImport(), Guid("A2AC8ED8-42F4-42C5-845F-EEB69437131B"), CoClass(typeof(EvteniaLogSinkClass))]
    public interface EvteniaLogSink : IEvteniaLogSink
    {
    }

    [ComImport(), Guid("BEC9EC38-1248-46EE-B680-484FA2A1BAAB"), CoClass(typeof(EvteniaLoggerClass))]
    public interface EvteniaLogger : IEvteniaLogger
    {
    }

    /// <summary>
    /// Only Reporter also derives from an event interface, so its two events can be subscribed
    /// through a Reporter reference.
    /// </summary>
    [ComImport(), Guid("952A2F14-B3AB-4C0C-B94B-36DF464C83CA"), CoClass(typeof(ReporterClass))]
    public interface Reporter : IReporter, _IReporterEvents_Event
    {
    }

    [ComImport(), Guid("918FF873-9EA0-4D7D-9D5A-73D6E64D5DBD"), CoClass(typeof(LogDatabaseManagerClass))]
    public interface LogDatabaseManager : ILogDatabaseManager
    {
    }

    /// <summary>
    /// Pairs the source interface with the provider class that performs subscription;
    /// EvteniaLogSink does not derive from this interface.
    /// </summary>
    [ComVisible(false), ComEventInterface(typeof(_IEvteniaLogSinkEvents), typeof(_IEvteniaLogSinkEvents_EventProvider))]
    public interface _IEvteniaLogSinkEvents_Event
    {
        event _IEvteniaLogSinkEvents_MessageForLogEventHandler MessageForLog;
        event _IEvteniaLogSinkEvents_SetValueEventHandler SetValue;
        event _IEvteniaLogSinkEvents_SetStringEventHandler SetString;
    }

    [ComVisible(false), ComEventInterface(typeof(_IReporterEvents), typeof(_IReporterEvents_EventProvider))]
    public interface _IReporterEvents_Event
    {
        event _IReporterEvents_ReceiveCollectEventHandler ReceiveCollect;
        event _IReporterEvents_ReceiveRuntimeInfoRequiredEventHandler ReceiveRuntimeInfoRequired;
    }

    public partial class ReporterClass
    {
        public virtual extern event _IReporterEvents_ReceiveCollectEventHandler ReceiveCollect;
        public virtual extern event _IReporterEvents_ReceiveRuntimeInfoRequiredEventHandler ReceiveRuntimeInfoRequired;
    }

    internal sealed partial class _IEvteniaLogSinkEvents_EventProvider
    {
        /// <summary>
        /// Because these are explicit implementations, the events are reachable only through
        /// _IEvteniaLogSinkEvents_Event.
        /// </summary>
        event _IEvteniaLogSinkEvents_MessageForLogEventHandler _IEvteniaLogSinkEvents_Event.MessageForLog { add { add_MessageForLog(value); } remove { remove_MessageForLog(value); } }
        event _IEvteniaLogSinkEvents_SetValueEventHandler _IEvteniaLogSinkEvents_Event.SetValue { add { add_SetValue(value); } remove { remove_SetValue(value); } }
        event _IEvteniaLogSinkEvents_SetStringEventHandler _IEvteniaLogSinkEvents_Event.SetString { add { add_SetString(value); } remove { remove_SetString(value); } }
    }

    internal sealed partial class _IReporterEvents_EventProvider
    {
        event _IReporterEvents_ReceiveCollectEventHandler _IReporterEvents_Event.ReceiveCollect { add { add_ReceiveCollect(value); } remove { remove_ReceiveCollect(value); } }
        event _IReporterEvents_ReceiveRuntimeInfoRequiredEventHandler _IReporterEvents_Event.ReceiveRuntimeInfoRequired { add { add_ReceiveRuntimeInfoRequired(value); } remove { remove_ReceiveRuntimeInfoRequired(value); } }
    }
}
