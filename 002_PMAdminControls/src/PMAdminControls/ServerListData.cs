/*
 * Holds what is known about one server in a list, together with a small state machine for its
 * connection and data refresh. BecomeCurrent, BecomeNotCurrent, NeedNewData and Disconnect rewrite
 * a target state under a lock and signal an event. A caller blocked in WaitForTransition takes up
 * that target, acts on it, then reports the outcome to FinaliseTransition, which sets the current
 * state. Property setters store a value only when it differs, then raise PropertyChanged and a
 * matching XChanged event that is found by reflection. Between SuspendBinding and ResumeBinding
 * those notifications are queued and replayed in order, and generic subclasses add swappable
 * per-server data and an owned business object.
 */
namespace PMAdminControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using autoconfigLib;
    using Action = System.Action;
    using SavexDefs;
    using static Evtenia.Utils.Trace;

    //A class which holds the data which we have about a server
    internal class ServerListData : INotifyPropertyChanged
    {
        /// <summary>
        /// Non-null only while binding is suspended; it holds the notification actions that
        /// TriggerPropertyChanged queued, in the order they were raised.
        /// </summary>
        private List<Action> pending_events = null;

        /// <summary>
        /// Starts queuing notifications. A second call before ResumeBinding replaces the list, so
        /// actions queued after the first call are dropped and never run.
        /// </summary>
        public void SuspendBinding()
        {
            pending_events = new List<Action>();
        }

        /// <summary>
        /// Replays every queued notification in order and goes back to raising them immediately.
        /// Throws InvalidOperationException if binding is not suspended.
        /// </summary>
        public void ResumeBinding()
        {
            if (pending_events == null)
            {
                throw new System.InvalidOperationException("ResumeBinding called without first calling SuspendBinding");
            }

            // The field is cleared before the replay, so a property change made by a handler
            // during the replay is raised at once rather than added to the list being iterated.
            List<Action> tmp = pending_events;
            pending_events = null;
            foreach (Action a in tmp)
            {
                a();
            }
        }

        /// <summary>
        /// Each value pairs a data part (Reset, Refreshed or Stale) with a connection part. A
        /// Refreshed target means a refresh was requested and has not yet been taken up by
        /// WaitForTransition. ResetDataDisconnected is the starting state.
        /// </summary>
        public enum State { ResetDataDisconnected, RefreshedDataConnected, RefreshedDataDisconnected, StaleDataConnected, StaleDataDisconnected }
        /// <summary>
        /// targetState holds what requesters ask for and, after construction, is only read or
        /// written while holding targetStateMonitor; currentState holds what FinaliseTransition
        /// last recorded.
        /// </summary>
        private State targetState = State.ResetDataDisconnected;
        private State currentState = State.ResetDataDisconnected;


        /// <summary>
        /// Set after each change request so WaitForTransition wakes. Several Sets before one wait
        /// release it only once, which is enough because the waiter reads the latest targetState.
        /// </summary>
        private AutoResetEvent targetReadableEvent = new AutoResetEvent(false);
        private object targetStateMonitor = new object();

        /// <summary>
        /// Blocks until the target differs from currentState, then returns that target. Taking up a
        /// Refreshed target moves targetState to the matching Stale state, so one refresh request
        /// is handed out only once. Example: with currentState StaleDataConnected, NeedNewData sets
        /// RefreshedDataConnected; this returns RefreshedDataConnected and leaves the target
        /// StaleDataConnected. If a wake-up finds a target equal to currentState, such as
        /// Disconnect while already StaleDataDisconnected, it waits again.
        /// </summary>
        public State WaitForTransition()
        {
            State tmp;
            using (new LogFuncScope())
            {
                tmp = currentState;
                while (tmp == currentState)
                {
                    targetReadableEvent.WaitOne();
                    lock (targetStateMonitor)
                    {
                        tmp = targetState;
                        switch (targetState)
                        {
                            case State.RefreshedDataConnected: targetState = State.StaleDataConnected; break;
                            case State.RefreshedDataDisconnected: targetState = State.StaleDataDisconnected; break;
                            case State.ResetDataDisconnected: break;
                            case State.StaleDataConnected: break;
                            case State.StaleDataDisconnected: break;
                        }
                    }
                }
            }

            return tmp;
        }

        /// <summary>
        /// Records the state reached after acting on a target returned by WaitForTransition. A
        /// connected target ends as StaleDataConnected, or as StaleDataDisconnected when
        /// connectionFailed is true; a disconnected target ends Stale, and ResetDataDisconnected
        /// stays as it is. Example: RefreshedDataConnected with connectionFailed true sets
        /// StaleDataDisconnected, which then differs from the StaleDataConnected target, so the
        /// next signal makes WaitForTransition return that target again.
        /// </summary>
        public void FinaliseTransition(State oldTargetState, bool connectionFailed)
        {
            using (new LogFuncScope())
            {
                State os = oldTargetState;

                switch (os)
                {
                    case State.RefreshedDataConnected:
                        if (!connectionFailed)
                        {
                            currentState = State.StaleDataConnected;
                        }
                        else
                        {
                            currentState = State.StaleDataDisconnected;
                        }
                        break;
                    case State.RefreshedDataDisconnected: currentState = State.StaleDataDisconnected; break;
                    case State.ResetDataDisconnected: currentState = State.ResetDataDisconnected; break;
                    case State.StaleDataConnected:
                        if (!connectionFailed)
                        {
                            currentState = State.StaleDataConnected;
                        }
                        else
                        {
                            currentState = State.StaleDataDisconnected;
                        }
                        break;
                    case State.StaleDataDisconnected: currentState = State.StaleDataDisconnected; break;
                }
            }
        }

        /// <summary>
        /// Drops the connection from the target but keeps any pending refresh.
        /// RefreshedDataConnected becomes RefreshedDataDisconnected and StaleDataConnected becomes
        /// StaleDataDisconnected; disconnected targets are left alone. Disconnect makes the same
        /// transitions.
        /// </summary>
        public void BecomeNotCurrent()
        {
            using (new LogFuncScope())
            {
                // GetHashCode identifies this instance in the log, here and in the other request
                // methods.
                LogInf("server " + GetHashCode());

                lock (targetStateMonitor)
                {
                    try
                    {
                        switch (targetState)
                        {
                            case State.RefreshedDataConnected: targetState = State.RefreshedDataDisconnected; break;
                            case State.StaleDataConnected: targetState = State.StaleDataDisconnected; break;
                            case State.ResetDataDisconnected: break;
                            case State.StaleDataDisconnected: break;
                        }
                    }
                    finally
                    {
                        // Signals on every call, whether or not the target changed;
                        // WaitForTransition simply waits again if the target still matches
                        // currentState.
                        targetReadableEvent.Set();
                    }
                }
            }
        }

        /// <summary>
        /// Asks for a connection with fresh data. Every other target becomes
        /// RefreshedDataConnected, and RefreshedDataConnected itself is left as it is.
        /// </summary>
        public void BecomeCurrent()
        {
            using (new LogFuncScope())
            {
                LogInf("server " + GetHashCode());

                lock (targetStateMonitor)
                {
                    try
                    {
                        switch (targetState)
                        {
                            case State.RefreshedDataDisconnected: targetState = State.RefreshedDataConnected; break;
                            case State.ResetDataDisconnected: targetState = State.RefreshedDataConnected; break;
                            case State.StaleDataConnected: targetState = State.RefreshedDataConnected; break;
                            case State.StaleDataDisconnected: targetState = State.RefreshedDataConnected; break;
                        }
                    }
                    finally
                    {
                        targetReadableEvent.Set();
                    }
                }
            }
        }

        /// <summary>
        /// Requests a refresh without changing the connection part. ResetDataDisconnected and
        /// StaleDataDisconnected become RefreshedDataDisconnected, StaleDataConnected becomes
        /// RefreshedDataConnected, and a refresh that is already pending stays pending.
        /// </summary>
        public void NeedNewData()
        {
            using (new LogFuncScope())
            {
                LogInf("server " + GetHashCode());

                lock (targetStateMonitor)
                {
                    try
                    {
                        switch (targetState)
                        {
                            case State.ResetDataDisconnected: targetState = State.RefreshedDataDisconnected; break;
                            case State.StaleDataConnected: targetState = State.RefreshedDataConnected; break;
                            case State.StaleDataDisconnected: targetState = State.RefreshedDataDisconnected; break;
                        }
                    }
                    finally
                    {
                        targetReadableEvent.Set();
                    }
                }
            }
        }

        public void Disconnect()
        {
            using (new LogFuncScope())
            {
                LogInf("server " + GetHashCode());

                lock (targetStateMonitor)
                {
                    try
                    {
                        switch (targetState)
                        {
                            case State.RefreshedDataConnected: targetState = State.RefreshedDataDisconnected; break;
                            case State.StaleDataConnected: targetState = State.StaleDataDisconnected; break;
                            case State.ResetDataDisconnected: break;
                            case State.StaleDataDisconnected: break;
                        }
                    }
                    finally
                    {
                        targetReadableEvent.Set();
                    }
                }
            }
        }

        // name
        public event EventHandler NameChanged;
        private string name;
        /// <summary>
        /// Equal strings, including two nulls, raise nothing. A change raises PropertyChanged and
        /// NameChanged, or queues both while binding is suspended.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                if (name != value)
                {
                    name = value;
                    TriggerPropertyChanged("Name");
                }
            }
        }

        // capabilities
        public event EventHandler CapabilitiesChanged;
        private PMX_CAPS? capabilities = null;
        public PMX_CAPS? Capabilities
        {
            get
            {
                return capabilities;
            }

            set
            {
                // The static Equals compares the boxed nullable values, so null against null
                // counts as unchanged and any non-null value differs from null.
                if (!Equals(capabilities, value))
                {
                    capabilities = value;
                    TriggerPropertyChanged("Capabilities");
                }
            }
        }

        // sort status
        public event EventHandler SortStatusChanged;
        private ServerStatus.SVX_SERVER_STATUS sortStatus = ServerStatus.SVX_SERVER_STATUS.SVX_SERVER_STATUS_IDLE;
        /// <summary>
        /// Read-only. It follows the last non-null value given to Status and starts at
        /// SVX_SERVER_STATUS_IDLE, so unlike Status it is never null.
        /// </summary>
        public ServerStatus.SVX_SERVER_STATUS SortStatus
        {
            get
            {
                return sortStatus;
            }
        }

        // normal status
        public event EventHandler StatusChanged;
        private ServerStatus.SVX_SERVER_STATUS? status = null;
        public ServerStatus.SVX_SERVER_STATUS? Status
        {
            get
            {
                return status;
            }
            set
            {
                // A null status leaves SortStatus as it was. Example: after Status is set to some
                // value and then to null, Status reads null but SortStatus keeps that value.
                if (value != null && sortStatus != value)
                {
                    sortStatus = (ServerStatus.SVX_SERVER_STATUS)value;
                    TriggerPropertyChanged("SortStatus");
                }

                if (!Equals(status, value))
                {
                    status = value;
                    TriggerPropertyChanged("Status");
                }
            }
        }

        // smtp selected
        public event EventHandler SmtpSelectedChanged;
        private bool? smtpSelected = null;
        public bool? SmtpSelected
        {
            get
            {
                return smtpSelected;
            }

            set
            {
                if (!Equals(smtpSelected, value))
                {
                    smtpSelected = value;
                    TriggerPropertyChanged("SmtpSelected");
                }
            }
        }

        // loading additional data
        private event EventHandler loadingAdditionalDataChanged;
        /// <summary>
        /// These accessors only add logging around the private field-like event, which is the field
        /// that GetChangedHandlers finds for LoadingAdditionalData.
        /// </summary>
        public event EventHandler LoadingAdditionalDataChanged
        {
            add 
            {
                // Logging must not stop the subscription. A static handler has a null Target, so
                // its GetHashCode call throws; the exception is caught here and the handler is
                // still added.
                try
                {
                    LogInf("attaching method " + value.Method.Name + " of object " + value.Target.GetHashCode() + " to LoadingAdditionalDataChanged event of server " + this.GetHashCode());
                }
                catch
                {
                    LogErr("couldn't log due to exception");
                }

                loadingAdditionalDataChanged += value;
            }
            remove
            {
                try
                {
                    LogInf("detatching method " + value.Method.Name + " of object " + value.Target.GetHashCode() + " from LoadingAdditionalDataChanged event of server " + this.GetHashCode());
                }
                catch
                {
                    LogErr("couldn't log due to exception");
                }

                loadingAdditionalDataChanged -= value;
            }
        }
        private bool loadingAdditionalData = false;
        public bool LoadingAdditionalData
        {
            get
            {
                return loadingAdditionalData;
            }

            set
            {
                // The scope text is built on every set, even when the value is unchanged and
                // nothing is raised.
                using (new Scope("changing spinner from " + loadingAdditionalData + " to " + value))
                {
                    if (loadingAdditionalData != value)
                    {
                        loadingAdditionalData = value;
                        TriggerPropertyChanged("LoadingAdditionalData");
                    }
                }
            }
        }

        // the protected maybe data
        public class OtherServerListData
        {
            public OtherServerListData() {}

            /// <summary>
            /// Copies all six values from src. The setters in this class only store values and
            /// raise nothing, so observers learn of changes when the whole object is swapped in
            /// through SwapMaybeData.
            /// </summary>
            public OtherServerListData(OtherServerListData src)
            {
                smtpJobState = src.smtpJobState;
                storeJobState = src.storeJobState;
                updateStatus = src.updateStatus;
                updateTime = src.updateTime;
                smtpOutbreakStatus = src.smtpOutbreakStatus;
                storeOutbreakStatus = src.storeOutbreakStatus;
            }

            public event EventHandler SMTPJobStateChanged;
            private JobStatus.SVX_JOB_STATUS? smtpJobState = null;
            public JobStatus.SVX_JOB_STATUS? SMTPJobState
            {
                get
                {
                    return smtpJobState;
                }
                set
                {
                    if (!Equals(smtpJobState, value))
                    {
                        smtpJobState = value;
                    }
                }
            }

            public event EventHandler STOREJobStateChanged;
            private JobStatus.SVX_JOB_STATUS? storeJobState = null;
            public JobStatus.SVX_JOB_STATUS? STOREJobState
            {
                get
                {
                    return storeJobState;
                }
                set
                {
                    if (!Equals(storeJobState, value))
                    {
                        storeJobState = value;
                    }
                }
            }

            public event EventHandler UpdateStatusChanged;
            /// <summary>
            /// Non-nullable and starts at SVX_UPDATE_STATUS_IDLE, unlike the other values here,
            /// which start as null.
            /// </summary>
            private SavexDefs.UpdateStatus.SVX_UPDATE_STATUS updateStatus = SavexDefs.UpdateStatus.SVX_UPDATE_STATUS.SVX_UPDATE_STATUS_IDLE;
            public SavexDefs.UpdateStatus.SVX_UPDATE_STATUS UpdateStatus
            {
                get
                {
                    return updateStatus;
                }
                set
                {
                    if (updateStatus != value)
                    {
                        updateStatus = value;
                    }
                }
            }

            public event EventHandler UpdateTimeChanged;
            private DateTime? updateTime = null;
            public DateTime? UpdateTime
            {
                get
                {
                    return updateTime;
                }
                set
                {
                    if (!Equals(updateTime, value))
                    {
                        updateTime = value;
                    }
                }
            }
            public event EventHandler SMTPOutbreakStatusChanged;
            private OutbreakStatus.SVX_OUTBREAK_STATUS? smtpOutbreakStatus = null;
            public OutbreakStatus.SVX_OUTBREAK_STATUS? SMTPOutbreakStatus
            {
                get
                {
                    return smtpOutbreakStatus;
                }
                set
                {
                    if (!Equals(smtpOutbreakStatus, value))
                    {
                        smtpOutbreakStatus = value;
                    }
                }
            }

            public event EventHandler STOREOutbreakStatusChanged;
            private OutbreakStatus.SVX_OUTBREAK_STATUS? storeOutbreakStatus = null;
            public OutbreakStatus.SVX_OUTBREAK_STATUS? STOREOutbreakStatus
            {
                get
                {
                    return storeOutbreakStatus;
                }
                set
                {
                    if (!Equals(storeOutbreakStatus, value))
                    {
                        storeOutbreakStatus = value;
                    }
                }
            }
        };


        public event EventHandler MaybeDataChanged;
        /// <summary>
        /// Null until the first SwapMaybeData.
        /// </summary>
        private OtherServerListData maybeData = null;
        public OtherServerListData MaybeData
        {
            get
            {
                return maybeData;
            }
        }

        /// <summary>
        /// Exchanges the held object with the caller's, so the caller gets the previous object back
        /// in alternateData (null the first time). The check compares references: swapping in the
        /// same instance does nothing and raises no event, even if its contents were edited in
        /// place.
        /// </summary>
        public void SwapMaybeData(ref OtherServerListData alternateData)
        {
            if (alternateData != this.maybeData)
            {
                OtherServerListData tmp = this.maybeData;
                this.maybeData = alternateData;
                alternateData = tmp;
                TriggerPropertyChanged("MaybeData");
            }
        }


        /// <summary>The handlers of an XChanged event: its own field, or the private field that an event with accessors keeps (loadingAdditionalDataChanged).</summary>
        private EventHandler GetChangedHandlers(string eventName)
        {
            // Starts at the runtime type and walks up, because DeclaredOnly limits each lookup to
            // one class. AdditionalDataChanged is declared on the generic subclass, while
            // NameChanged is declared here.
            for (Type t = this.GetType(); t != null; t = t.BaseType)
            {
                // A field-like event is stored in a private field of the same name. IgnoreCase
                // lets "LoadingAdditionalDataChanged" match the field
                // loadingAdditionalDataChanged, since the public event of that name has accessors
                // and no field.
                System.Reflection.FieldInfo f = t.GetField(eventName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.IgnoreCase);
                if (f != null)
                {
                    // Null when the event has no subscribers; the caller then raises nothing.
                    return f.GetValue(this) as EventHandler;
                }
            }
            return null;
        }

        /// <summary>
        /// Backing store for PropertyChanged, whose accessors only add logging.
        /// </summary>
        private event PropertyChangedEventHandler propertyChanged;
        /// <summary>
        /// Wraps both notifications for pname in one action, which runs now or is queued while
        /// binding is suspended. Handlers are read when the action runs, so a queued notification
        /// reaches whoever is subscribed at ResumeBinding time.
        /// </summary>
        protected void TriggerPropertyChanged(string pname)
        {
            Action act = delegate()
                {
                    string pn = pname;
                    if (propertyChanged != null)
                    {
                        using (new Scope("Raising PropertyChanged event for " + pn))
                        {
                            propertyChanged(this, new PropertyChangedEventArgs(pn));
                        }
                    }

                    EventHandler h;
                    // Example: pname "Status" raises StatusChanged, and "SortStatus" raises
                    // SortStatusChanged.
                    h = GetChangedHandlers(pn + "Changed");
                    if (h != null)
                    {
                        using (new Scope("Raising " + pn + "Changed event"))
                        {
                            h(this, EventArgs.Empty);
                        }
                    }
                };
            if (pending_events != null)
            {
                LogInf("Adding " + pname + "Changed event to pending list");
                pending_events.Add(act);
            }
            else
            {
                act();
            }
        }


        /// <summary>
        /// The accessors log and then forward to propertyChanged. The try/catch keeps a logging
        /// failure, such as a static handler with a null Target, from stopping the subscription.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add 
            {
                try
                {
                    LogInf("SVR " + this.GetHashCode() + ": attaching method " + value.Method.Name + " of object " + value.Target.GetHashCode() + " to PropertyChanged event");
                }
                catch
                {
                    LogErr("couldn't log due to exception");
                }

                propertyChanged += value;
            }
            remove
            {
                try
                {
                    LogInf("SVR " + this.GetHashCode() + ": detatching method " + value.Method.Name + " of object " + value.Target.GetHashCode() + " from PropertyChanged event");
                }
                catch
                {
                    LogErr("couldn't log due to exception");
                }

                propertyChanged -= value;
            }
        }
    }

    /// <summary>
    /// Adds one per-server data object of any type, which is replaced only through
    /// SwapAdditionalData.
    /// </summary>
    internal class ServerListData<PerServerAdditionalData> : ServerListData
    {
        private PerServerAdditionalData additionalData;
        public event EventHandler AdditionalDataChanged;

        public PerServerAdditionalData AdditionalData
        {
            get
            {
                return additionalData;
            }
        }

        /// <summary>
        /// Swaps like SwapMaybeData but without an equality check, so it raises the AdditionalData
        /// notifications on every call.
        /// </summary>
        public void SwapAdditionalData(ref PerServerAdditionalData alternateData)
        {
            PerServerAdditionalData tmp = this.additionalData;
            this.additionalData = alternateData;
            alternateData = tmp;
            TriggerPropertyChanged("AdditionalData");
        }
    }

    /// <summary>
    /// Adds a business object that is created with the entry; the new() constraint lets the
    /// constructor create it.
    /// </summary>
    internal class ServerListData<PerServerAdditionalData, PerServerBusinessObject> : ServerListData<PerServerAdditionalData> where PerServerBusinessObject : BusinessObject<PerServerAdditionalData>, new()
    {
        private PerServerBusinessObject businessObject;
        public event EventHandler AdditionalBusinessObjectChanged;

        /// <summary>
        /// default(PerServerBusinessObject) is null for a reference type, so a new instance is
        /// created; for a value type the default value is used instead. Owner then links the
        /// business object back to this entry.
        /// </summary>
        public ServerListData()
        {
            this.businessObject = default(PerServerBusinessObject) != null ? default(PerServerBusinessObject) : new PerServerBusinessObject();
            businessObject.Owner = this;
        }

        public PerServerBusinessObject AdditionalBusinessObject
        {
            get
            {
                return businessObject;
            }
        }
    }
}
