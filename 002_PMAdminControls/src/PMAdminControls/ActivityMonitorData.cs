/*
 * Keeps two groups of integer counters, one for a store and one for SMTP traffic, and reports each
 * change to subscribers. ActivityMonitorData builds one StoreData and one SMTPData in its
 * constructor and exposes them through read-only properties. Callers write counters through those
 * two objects and subscribe to StoreValueChanged or SmtpValueChanged. Each setter stores a new
 * value only when it differs from the current one, then raises its group's single event with a
 * SavexDefs.Counter enum member naming the counter. Both groups inherit a Valid flag from
 * BeaconData, which raises ValidChanged only when the flag actually flips.
 */
using System;
using System.ComponentModel;

namespace PMAdminControls
{
    /// <summary>
    /// Container for the two counter groups. It implements INotifyPropertyChanged explicitly, so a
    /// plain ActivityMonitorData reference does not show the PropertyChanged event; only code
    /// holding it as the interface, such as data binding, can subscribe.
    /// </summary>
    class ActivityMonitorData : INotifyPropertyChanged
    {
        /// <summary>
        /// Assigned only in the constructor and exposed without a setter, so every reader of
        /// StoreDataObj gets the same instance for this object's whole lifetime, and handlers
        /// attached to it stay attached.
        /// </summary>
        private StoreData storeDataObj;
        /// <summary>
        /// Assigned only in the constructor and exposed without a setter, like the store group, so
        /// handlers on SmtpValueChanged stay attached as long as this object lives.
        /// </summary>
        private SMTPData smtpDataObj;


        /// <summary>
        /// Both groups are created at once, so StoreDataObj and SmtpDataObj are never null after
        /// construction. All counters start at zero and Valid starts false, because these are the
        /// default values of int and bool fields.
        /// </summary>
        public ActivityMonitorData()
        {
            storeDataObj = new StoreData();
            smtpDataObj = new SMTPData();
        }

        /// <summary>
        /// Returns the shared instance rather than a copy, so a counter written through this
        /// property is seen by every other holder of the same ActivityMonitorData.
        /// </summary>
        public StoreData StoreDataObj
        {
            get { return storeDataObj; }
        }
        /// <summary>
        /// Same pattern as StoreDataObj: the returned object is the live one, and its counters and
        /// SmtpValueChanged subscribers are shared by all callers.
        /// </summary>
        public SMTPData SmtpDataObj
        {
            get { return smtpDataObj; }
        }

        /// <summary>
        /// Private backing store for the explicitly implemented PropertyChanged event. The
        /// interface accessors below add and remove handlers here, and TriggerPropertyChanged
        /// invokes it.
        /// </summary>
        private event PropertyChangedEventHandler propertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given property name. The null check matters because an
        /// event field with no subscribers is null, and invoking it would throw
        /// NullReferenceException.
        /// </summary>
        private void TriggerPropertyChanged(string pname)
        {
            if (null != propertyChanged)
            {
                // A fresh PropertyChangedEventArgs is built on each raise. The pname string is
                // passed through unchecked, so it must match a real property name for binding to
                // refresh the right value.
                propertyChanged(this, new PropertyChangedEventArgs(pname));
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Explicit interface implementation. The add and remove accessors forward to the private
        /// propertyChanged field, so subscriptions made through the interface are exactly the
        /// handlers TriggerPropertyChanged later calls.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { propertyChanged += value; }
            remove { propertyChanged -= value; }
        }

        #endregion

        /// <summary>
        /// Abstract base for both counter groups. It holds only a Valid flag and its change event,
        /// so each subclass adds its own counters and its own typed change event on top.
        /// </summary>
        public abstract class BeaconData
        {
            /// <summary>
            /// Backing delegate for ValidChanged. It stays null until the first handler is added,
            /// which is why the Valid setter checks it for null before invoking.
            /// </summary>
            private EventHandler validChanged;
            public event EventHandler ValidChanged
            {
                add { validChanged += value; }
                remove { validChanged -= value; }
            }
            /// <summary>
            /// Starts false as a bool default, so a new StoreData or SMTPData reports invalid until
            /// something sets Valid to true.
            /// </summary>
            bool valid;
            public bool Valid
            {
                get { return valid; }
                // Setting Valid to the value it already holds does nothing. Example: false then
                // true raises ValidChanged once; a second true raises nothing; setting false again
                // raises it once more.
                set
                {
                    if (valid != value)
                    {
                        valid = value;
                        // Raised after the field is updated, so a handler that reads Valid from
                        // the sender sees the new value. Handlers run synchronously on the
                        // setter's thread before the setter returns.
                        if (null != validChanged) validChanged(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Store counter group. Each property follows the same pattern: compare with the stored
        /// value, store on change, then raise StoreValueChanged with the SVX_STORE_COUNTER member
        /// that names the property.
        /// </summary>
        public class StoreData : BeaconData
        {
            /// <summary>
            /// One event serves all store counters. Handlers receive the sender and an enum member
            /// and must read the matching property from the sender to get the new value, because
            /// the value itself is not passed.
            /// </summary>
            public delegate void StoreValueChangedHandler(Object sender, SavexDefs.Counter.SVX_STORE_COUNTER counter);
            /// <summary>
            /// Declared as a field-like event, so it is null with no subscribers; every setter
            /// below checks for null before raising it.
            /// </summary>
            public event StoreValueChangedHandler StoreValueChanged;

            /// <summary>
            /// Backing field; starts at zero. The setter does no range check, so negative values or
            /// any int are stored as given.
            /// </summary>
            private int m_svx_store_infected_attach_count;
            /// <summary>
            /// Example: changing from 5 to 7 stores 7 and raises StoreValueChanged once with
            /// SVX_STORE_INFECTED_ATTACH_COUNT; setting 7 again raises nothing. A handler reading
            /// the property during the event sees 7.
            /// </summary>
            public int svx_store_infected_attach_count
            {
                get { return m_svx_store_infected_attach_count; }
                set
                {
                    if (m_svx_store_infected_attach_count != value)
                    {
                        m_svx_store_infected_attach_count = value;
                        // The event is raised after the assignment, so handlers never see the old
                        // value. The enum member passed here must stay paired with this property,
                        // since subscribers use it to decide which value to read.
                        if (StoreValueChanged != null) StoreValueChanged(this, SavexDefs.Counter.SVX_STORE_COUNTER.SVX_STORE_INFECTED_ATTACH_COUNT);
                    }
                }
            }
            /// <summary>
            /// Same compare, store and notify pattern as the counter above, reporting
            /// SVX_STORE_PROCESSED_ATTACH_COUNT on change.
            /// </summary>
            private int m_svx_store_processed_attach_count;
            public int svx_store_processed_attach_count
            {
                get { return m_svx_store_processed_attach_count; }
                set
                {
                    if (m_svx_store_processed_attach_count != value)
                    {
                        m_svx_store_processed_attach_count = value;
                        if (StoreValueChanged != null) StoreValueChanged(this, SavexDefs.Counter.SVX_STORE_COUNTER.SVX_STORE_PROCESSED_ATTACH_COUNT);
                    }
                }
            }
            /// <summary>
            /// Reports SVX_STORE_QUARANTINED_ATTACH_COUNT when its value changes; an unchanged
            /// write is silent.
            /// </summary>
            private int m_svx_store_quarantined_attach_count;
            public int svx_store_quarantined_attach_count
            {
                get { return m_svx_store_quarantined_attach_count; }
                set
                {
                    if (m_svx_store_quarantined_attach_count != value)
                    {
                        m_svx_store_quarantined_attach_count = value;
                        if (StoreValueChanged != null) StoreValueChanged(this, SavexDefs.Counter.SVX_STORE_COUNTER.SVX_STORE_QUARANTINED_ATTACH_COUNT);
                    }
                }
            }
            /// <summary>
            /// Reports SVX_STORE_REPLACED_ATTACH_COUNT on change. As with every counter here, the
            /// new value has to be read from the sender by the handler.
            /// </summary>
            private int m_svx_store_replaced_attach_count;
            public int svx_store_replaced_attach_count
            {
                get { return m_svx_store_replaced_attach_count; }
                set
                {
                    if (m_svx_store_replaced_attach_count != value)
                    {
                        m_svx_store_replaced_attach_count = value;
                        if (StoreValueChanged != null) StoreValueChanged(this, SavexDefs.Counter.SVX_STORE_COUNTER.SVX_STORE_REPLACED_ATTACH_COUNT);
                    }
                }
            }
            /// <summary>
            /// Reports SVX_STORE_UNSCANNABLE_ATTACH_COUNT on change; writing the same value twice
            /// raises the event only once.
            /// </summary>
            private int m_svx_store_unscannable_attach_count;
            public int svx_store_unscannable_attach_count
            {
                get { return m_svx_store_unscannable_attach_count; }
                set
                {
                    if (m_svx_store_unscannable_attach_count != value)
                    {
                        m_svx_store_unscannable_attach_count = value;
                        if (StoreValueChanged != null) StoreValueChanged(this, SavexDefs.Counter.SVX_STORE_COUNTER.SVX_STORE_UNSCANNABLE_ATTACH_COUNT);
                    }
                }
            }
            

            /// <summary>
            /// Last store counter; reports SVX_STORE_ENCRYPTED_ATTACH_COUNT on change. A new store
            /// counter would need its own field, property and enum member in SVX_STORE_COUNTER so
            /// handlers can tell it apart.
            /// </summary>
            private int m_svx_store_encrypted_attach_count;
            public int svx_store_encrypted_attach_count
            {
                get { return m_svx_store_encrypted_attach_count; }
                set
                {
                    if (m_svx_store_encrypted_attach_count != value)
                    {
                        m_svx_store_encrypted_attach_count = value;
                        if (StoreValueChanged != null) StoreValueChanged(this, SavexDefs.Counter.SVX_STORE_COUNTER.SVX_STORE_ENCRYPTED_ATTACH_COUNT);
                    }
                }
            }
        }

        /// <summary>
        /// SMTP counter group with the same pattern as StoreData. Its properties fall into general
        /// counters, then inbound, outbound and internal sets that repeat the same kinds of counts,
        /// each with its own SVX_SMTP_COUNTER member.
        /// </summary>
        public class SMTPData : BeaconData
        {
            /// <summary>
            /// Handler signature for all SMTP counters: sender plus the enum member that changed.
            /// The value is not carried, so handlers read the named property from the sender.
            /// </summary>
            public delegate void SmtpValueChangedHandler(Object sender, SavexDefs.Counter.SVX_SMTP_COUNTER counter);
            /// <summary>
            /// Null while nobody subscribes; each setter checks for null before raising it, and
            /// raising runs every handler synchronously before the setter returns.
            /// </summary>
            public event SmtpValueChangedHandler SmtpValueChanged;
            
            /// <summary>
            /// Backing field for the first general SMTP counter; starts at zero and accepts any int
            /// without range checks.
            /// </summary>
            private int m_svx_smtp_received_msg_count;
            /// <summary>
            /// Example: writing 10 then 12 raises SmtpValueChanged once with
            /// SVX_SMTP_RECEIVED_MSG_COUNT; writing 12 again does nothing, so repeated polling with
            /// unchanged values produces no events.
            /// </summary>
            public int svx_smtp_received_msg_count 
            {
                get { return m_svx_smtp_received_msg_count; }
                set
                {
                    if (m_svx_smtp_received_msg_count != value)
                    {
                        m_svx_smtp_received_msg_count = value;
                        // Raised only after the new value is stored, so a handler reading
                        // svx_smtp_received_msg_count from the sender already sees the updated
                        // count.
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_RECEIVED_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// General counter reporting SVX_SMTP_BLOCKED_HOSTS_COUNT on change.
            /// </summary>
            private int m_svx_smtp_blocked_hosts_count;
            public int svx_smtp_blocked_hosts_count 
            {
                get { return m_svx_smtp_blocked_hosts_count; }
                set
                {
                    if (m_svx_smtp_blocked_hosts_count != value)
                    {
                        m_svx_smtp_blocked_hosts_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_BLOCKED_HOSTS_COUNT);
                    }
                }
            }
            /// <summary>
            /// General counter reporting SVX_SMTP_BLOCKED_SENDERS_COUNT on change.
            /// </summary>
            private int m_svx_smtp_blocked_senders_count;
            public int svx_smtp_blocked_senders_count 
            {
                get { return m_svx_smtp_blocked_senders_count; }
                set
                {
                    if (m_svx_smtp_blocked_senders_count != value)
                    {
                        m_svx_smtp_blocked_senders_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_BLOCKED_SENDERS_COUNT);
                    }
                }
            }
            /// <summary>
            /// General counter reporting SVX_SMTP_REJECTED_RECIPIENTS_COUNT on change.
            /// </summary>
            private int m_svx_smtp_rejected_recipients_count;
            public int svx_smtp_rejected_recipients_count
            {
                get { return m_svx_smtp_rejected_recipients_count; }
                set
                {
                    if (m_svx_smtp_rejected_recipients_count != value)
                    {
                        m_svx_smtp_rejected_recipients_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_REJECTED_RECIPIENTS_COUNT);
                    }
                }
            }
            /// <summary>
            /// Last general counter; reports SVX_SMTP_DHA_ATTACKS_COUNT on change.
            /// </summary>
            private int m_svx_smtp_dha_attacks_count;
            public int svx_smtp_dha_attacks_count 
            {
                get { return m_svx_smtp_dha_attacks_count; }
                set
                {
                    if (m_svx_smtp_dha_attacks_count != value)
                    {
                        m_svx_smtp_dha_attacks_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_DHA_ATTACKS_COUNT);
                    }
                }
            }

            /// <summary>
            /// Start of the inbound set. Each inbound property passes an SVX_SMTP_INBOUND_ member
            /// whose name matches the property, and the outbound and internal sets below repeat the
            /// same kinds in the same order.
            /// </summary>
            private int m_svx_smtp_inbound_infected_msg_count;
            public int svx_smtp_inbound_infected_msg_count 
            {
                get { return m_svx_smtp_inbound_infected_msg_count; }
                set
                {
                    if (m_svx_smtp_inbound_infected_msg_count != value)
                    {
                        m_svx_smtp_inbound_infected_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INBOUND_INFECTED_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Inbound counter reporting SVX_SMTP_INBOUND_ENCRYPTED_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_inbound_encrypted_msg_count;
            public int svx_smtp_inbound_encrypted_msg_count 
            {
                get { return m_svx_smtp_inbound_encrypted_msg_count; }
                set
                {
                    if (m_svx_smtp_inbound_encrypted_msg_count != value)
                    {
                        m_svx_smtp_inbound_encrypted_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INBOUND_ENCRYPTED_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Inbound counter reporting SVX_SMTP_INBOUND_ENCRYPTED_ATTACH_MSG_COUNT; it is a
            /// separate value from the encrypted message count above, and each raises only its own
            /// enum member.
            /// </summary>
            private int m_svx_smtp_inbound_encrypted_attach_msg_count;
            public int svx_smtp_inbound_encrypted_attach_msg_count 
            {
                get { return m_svx_smtp_inbound_encrypted_attach_msg_count; }
                set
                {
                    if (m_svx_smtp_inbound_encrypted_attach_msg_count != value)
                    {
                        m_svx_smtp_inbound_encrypted_attach_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INBOUND_ENCRYPTED_ATTACH_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Inbound counter reporting SVX_SMTP_INBOUND_SPAM_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_inbound_spam_msg_count;
            public int svx_smtp_inbound_spam_msg_count 
            {
                get { return m_svx_smtp_inbound_spam_msg_count; }
                set
                {
                    if (m_svx_smtp_inbound_spam_msg_count != value)
                    {
                        m_svx_smtp_inbound_spam_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INBOUND_SPAM_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Inbound counter reporting SVX_SMTP_INBOUND_SUSPECTED_ATTACH_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_inbound_suspected_attach_msg_count;
            public int svx_smtp_inbound_suspected_attach_msg_count 
            {
                get { return m_svx_smtp_inbound_suspected_attach_msg_count; }
                set
                {
                    if (m_svx_smtp_inbound_suspected_attach_msg_count != value)
                    {
                        m_svx_smtp_inbound_suspected_attach_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INBOUND_SUSPECTED_ATTACH_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Inbound counter reporting SVX_SMTP_INBOUND_RESTRICTED_ATTACH_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_inbound_restricted_attach_msg_count;
            public int svx_smtp_inbound_restricted_attach_msg_count
            {
                get { return m_svx_smtp_inbound_restricted_attach_msg_count; }
                set
                {
                    if (m_svx_smtp_inbound_restricted_attach_msg_count != value)
                    {
                        m_svx_smtp_inbound_restricted_attach_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INBOUND_RESTRICTED_ATTACH_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Inbound counter reporting SVX_SMTP_INBOUND_BLOCKED_PHRASE_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_inbound_blocked_phrase_msg_count;
            public int svx_smtp_inbound_blocked_phrase_msg_count 
            {
                get { return m_svx_smtp_inbound_blocked_phrase_msg_count; }
                set
                {
                    if (m_svx_smtp_inbound_blocked_phrase_msg_count != value)
                    {
                        m_svx_smtp_inbound_blocked_phrase_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INBOUND_BLOCKED_PHRASE_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Inbound counter reporting SVX_SMTP_INBOUND_OFFENSIVE_LANGUAGE_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_inbound_offensive_language_msg_count;
            public int svx_smtp_inbound_offensive_language_msg_count
            {
                get { return m_svx_smtp_inbound_offensive_language_msg_count; }
                set
                {
                    if (m_svx_smtp_inbound_offensive_language_msg_count != value)
                    {
                        m_svx_smtp_inbound_offensive_language_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INBOUND_OFFENSIVE_LANGUAGE_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Inbound counter reporting SVX_SMTP_INBOUND_QUAR_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_inbound_quar_msg_count;
            public int svx_smtp_inbound_quar_msg_count 
            {
                get { return m_svx_smtp_inbound_quar_msg_count; }
                set
                {
                    if (m_svx_smtp_inbound_quar_msg_count != value)
                    {
                        m_svx_smtp_inbound_quar_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INBOUND_QUAR_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Inbound counter reporting SVX_SMTP_INBOUND_DELETED_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_inbound_deleted_msg_count;
            public int svx_smtp_inbound_deleted_msg_count 
            {
                get { return m_svx_smtp_inbound_deleted_msg_count; }
                set
                {
                    if (m_svx_smtp_inbound_deleted_msg_count != value)
                    {
                        m_svx_smtp_inbound_deleted_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INBOUND_DELETED_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Inbound counter reporting SVX_SMTP_INBOUND_DELIVERED_MSG_COUNT on change. No counter
            /// here is derived from another; each is stored exactly as written.
            /// </summary>
            private int m_svx_smtp_inbound_delivered_msg_count;
            public int svx_smtp_inbound_delivered_msg_count 
            {
                get { return m_svx_smtp_inbound_delivered_msg_count; }
                set
                {
                    if (m_svx_smtp_inbound_delivered_msg_count != value)
                    {
                        m_svx_smtp_inbound_delivered_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INBOUND_DELIVERED_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Inbound counter reporting SVX_SMTP_INBOUND_REPLACED_ATTACH_COUNT on change.
            /// </summary>
            private int m_svx_smtp_inbound_replaced_attach_count;
            public int svx_smtp_inbound_replaced_attach_count 
            {
                get { return m_svx_smtp_inbound_replaced_attach_count; }
                set
                {
                    if (m_svx_smtp_inbound_replaced_attach_count != value)
                    {
                        m_svx_smtp_inbound_replaced_attach_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INBOUND_REPLACED_ATTACH_COUNT);
                    }
                }
            }
            /// <summary>
            /// Last inbound counter; reports SVX_SMTP_INBOUND_UNSCANNABLE_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_inbound_unscannable_msg_count;
            public int svx_smtp_inbound_unscannable_msg_count 
            {
                get { return m_svx_smtp_inbound_unscannable_msg_count; }
                set
                {
                    if (m_svx_smtp_inbound_unscannable_msg_count != value)
                    {
                        m_svx_smtp_inbound_unscannable_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INBOUND_UNSCANNABLE_MSG_COUNT);
                    }
                }
            }

            /// <summary>
            /// Start of the outbound set, mirroring the inbound kinds one for one and passing
            /// SVX_SMTP_OUTBOUND_ members. A handler switching on the enum can treat the three
            /// directions alike by kind.
            /// </summary>
            private int m_svx_smtp_outbound_infected_msg_count;
            public int svx_smtp_outbound_infected_msg_count 
            {
                get { return m_svx_smtp_outbound_infected_msg_count; }
                set
                {
                    if (m_svx_smtp_outbound_infected_msg_count != value)
                    {
                        m_svx_smtp_outbound_infected_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_OUTBOUND_INFECTED_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Outbound counter reporting SVX_SMTP_OUTBOUND_ENCRYPTED_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_outbound_encrypted_msg_count;
            public int svx_smtp_outbound_encrypted_msg_count 
            {
                get { return m_svx_smtp_outbound_encrypted_msg_count; }
                set
                {
                    if (m_svx_smtp_outbound_encrypted_msg_count != value)
                    {
                        m_svx_smtp_outbound_encrypted_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_OUTBOUND_ENCRYPTED_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Outbound counter reporting SVX_SMTP_OUTBOUND_ENCRYPTED_ATTACH_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_outbound_encrypted_attach_msg_count;
            public int svx_smtp_outbound_encrypted_attach_msg_count 
            {
                get { return m_svx_smtp_outbound_encrypted_attach_msg_count; }
                set
                {
                    if (m_svx_smtp_outbound_encrypted_attach_msg_count != value)
                    {
                        m_svx_smtp_outbound_encrypted_attach_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_OUTBOUND_ENCRYPTED_ATTACH_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Outbound counter reporting SVX_SMTP_OUTBOUND_SPAM_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_outbound_spam_msg_count;
            public int svx_smtp_outbound_spam_msg_count 
            {
                get { return m_svx_smtp_outbound_spam_msg_count; }
                set
                {
                    if (m_svx_smtp_outbound_spam_msg_count != value)
                    {
                        m_svx_smtp_outbound_spam_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_OUTBOUND_SPAM_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Outbound counter reporting SVX_SMTP_OUTBOUND_SUSPECTED_ATTACH_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_outbound_suspected_attach_msg_count;
            public int svx_smtp_outbound_suspected_attach_msg_count 
            {
                get { return m_svx_smtp_outbound_suspected_attach_msg_count; }
                set
                {
                    if (m_svx_smtp_outbound_suspected_attach_msg_count != value)
                    {
                        m_svx_smtp_outbound_suspected_attach_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_OUTBOUND_SUSPECTED_ATTACH_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Outbound counter reporting SVX_SMTP_OUTBOUND_RESTRICTED_ATTACH_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_outbound_restricted_attach_msg_count;
            public int svx_smtp_outbound_restricted_attach_msg_count 
            {
                get { return m_svx_smtp_outbound_restricted_attach_msg_count; }
                set
                {
                    if (m_svx_smtp_outbound_restricted_attach_msg_count != value)
                    {
                        m_svx_smtp_outbound_restricted_attach_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_OUTBOUND_RESTRICTED_ATTACH_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Outbound counter reporting SVX_SMTP_OUTBOUND_BLOCKED_PHRASE_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_outbound_blocked_phrase_msg_count;
            public int svx_smtp_outbound_blocked_phrase_msg_count 
            {
                get { return m_svx_smtp_outbound_blocked_phrase_msg_count; }
                set
                {
                    if (m_svx_smtp_outbound_blocked_phrase_msg_count != value)
                    {
                        m_svx_smtp_outbound_blocked_phrase_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_OUTBOUND_BLOCKED_PHRASE_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Outbound counter reporting SVX_SMTP_OUTBOUND_OFFENSIVE_LANGUAGE_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_outbound_offensive_language_msg_count;
            public int svx_smtp_outbound_offensive_language_msg_count
            {
                get { return m_svx_smtp_outbound_offensive_language_msg_count; }
                set
                {
                    if (m_svx_smtp_outbound_offensive_language_msg_count != value)
                    {
                        m_svx_smtp_outbound_offensive_language_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_OUTBOUND_OFFENSIVE_LANGUAGE_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Outbound counter reporting SVX_SMTP_OUTBOUND_QUAR_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_outbound_quar_msg_count;
            public int svx_smtp_outbound_quar_msg_count
            {
                get { return m_svx_smtp_outbound_quar_msg_count; }
                set
                {
                    if (m_svx_smtp_outbound_quar_msg_count != value)
                    {
                        m_svx_smtp_outbound_quar_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_OUTBOUND_QUAR_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Outbound counter reporting SVX_SMTP_OUTBOUND_DELETED_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_outbound_deleted_msg_count;
            public int svx_smtp_outbound_deleted_msg_count 
            {
                get { return m_svx_smtp_outbound_deleted_msg_count; }
                set
                {
                    if (m_svx_smtp_outbound_deleted_msg_count != value)
                    {
                        m_svx_smtp_outbound_deleted_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_OUTBOUND_DELETED_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Outbound counter reporting SVX_SMTP_OUTBOUND_DELIVERED_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_outbound_delivered_msg_count;
            public int svx_smtp_outbound_delivered_msg_count 
            {
                get { return m_svx_smtp_outbound_delivered_msg_count; }
                set
                {
                    if (m_svx_smtp_outbound_delivered_msg_count != value)
                    {
                        m_svx_smtp_outbound_delivered_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_OUTBOUND_DELIVERED_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Outbound counter reporting SVX_SMTP_OUTBOUND_REPLACED_ATTACH_COUNT on change.
            /// </summary>
            private int m_svx_smtp_outbound_replaced_attach_count;
            public int svx_smtp_outbound_replaced_attach_count 
            {
                get { return m_svx_smtp_outbound_replaced_attach_count; }
                set
                {
                    if (m_svx_smtp_outbound_replaced_attach_count != value)
                    {
                        m_svx_smtp_outbound_replaced_attach_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_OUTBOUND_REPLACED_ATTACH_COUNT);
                    }
                }
            }
            /// <summary>
            /// Last outbound counter; reports SVX_SMTP_OUTBOUND_UNSCANNABLE_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_outbound_unscannable_msg_count;
            public int svx_smtp_outbound_unscannable_msg_count 
            {
                get { return m_svx_smtp_outbound_unscannable_msg_count; }
                set
                {
                    if (m_svx_smtp_outbound_unscannable_msg_count != value)
                    {
                        m_svx_smtp_outbound_unscannable_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_OUTBOUND_UNSCANNABLE_MSG_COUNT);
                    }
                }
            }

            /// <summary>
            /// Start of the internal set, again mirroring the inbound kinds and passing
            /// SVX_SMTP_INTERNAL_ members. When adding a kind, all three directions need their own
            /// property and enum member to stay parallel.
            /// </summary>
            private int m_svx_smtp_internal_infected_msg_count;
            public int svx_smtp_internal_infected_msg_count 
            {
                get { return m_svx_smtp_internal_infected_msg_count; }
                set
                {
                    if (m_svx_smtp_internal_infected_msg_count != value)
                    {
                        m_svx_smtp_internal_infected_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INTERNAL_INFECTED_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Internal counter reporting SVX_SMTP_INTERNAL_ENCRYPTED_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_internal_encrypted_msg_count;
            public int svx_smtp_internal_encrypted_msg_count 
            {
                get { return m_svx_smtp_internal_encrypted_msg_count; }
                set
                {
                    if (m_svx_smtp_internal_encrypted_msg_count != value)
                    {
                        m_svx_smtp_internal_encrypted_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INTERNAL_ENCRYPTED_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Internal counter reporting SVX_SMTP_INTERNAL_ENCRYPTED_ATTACH_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_internal_encrypted_attach_msg_count;
            public int svx_smtp_internal_encrypted_attach_msg_count 
            {
                get { return m_svx_smtp_internal_encrypted_attach_msg_count; }
                set
                {
                    if (m_svx_smtp_internal_encrypted_attach_msg_count != value)
                    {
                        m_svx_smtp_internal_encrypted_attach_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INTERNAL_ENCRYPTED_ATTACH_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Internal counter reporting SVX_SMTP_INTERNAL_SPAM_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_internal_spam_msg_count;
            public int svx_smtp_internal_spam_msg_count 
            {
                get { return m_svx_smtp_internal_spam_msg_count; }
                set
                {
                    if (m_svx_smtp_internal_spam_msg_count != value)
                    {
                        m_svx_smtp_internal_spam_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INTERNAL_SPAM_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Internal counter reporting SVX_SMTP_INTERNAL_SUSPECTED_ATTACH_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_internal_suspected_attach_msg_count;
            public int svx_smtp_internal_suspected_attach_msg_count 
            {
                get { return m_svx_smtp_internal_suspected_attach_msg_count; }
                set
                {
                    if (m_svx_smtp_internal_suspected_attach_msg_count != value)
                    {
                        m_svx_smtp_internal_suspected_attach_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INTERNAL_SUSPECTED_ATTACH_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Internal counter reporting SVX_SMTP_INTERNAL_RESTRICTED_ATTACH_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_internal_restricted_attach_msg_count;
            public int svx_smtp_internal_restricted_attach_msg_count
            {
                get { return m_svx_smtp_internal_restricted_attach_msg_count; }
                set
                {
                    if (m_svx_smtp_internal_restricted_attach_msg_count != value)
                    {
                        m_svx_smtp_internal_restricted_attach_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INTERNAL_RESTRICTED_ATTACH_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Internal counter reporting SVX_SMTP_INTERNAL_BLOCKED_PHRASE_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_internal_blocked_phrase_msg_count;
            public int svx_smtp_internal_blocked_phrase_msg_count 
            {
                get { return m_svx_smtp_internal_blocked_phrase_msg_count; }
                set
                {
                    if (m_svx_smtp_internal_blocked_phrase_msg_count != value)
                    {
                        m_svx_smtp_internal_blocked_phrase_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INTERNAL_BLOCKED_PHRASE_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Internal counter reporting SVX_SMTP_INTERNAL_OFFENSIVE_LANGUAGE_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_internal_offensive_language_msg_count;
            public int svx_smtp_internal_offensive_language_msg_count
            {
                get { return m_svx_smtp_internal_offensive_language_msg_count; }
                set
                {
                    if (m_svx_smtp_internal_offensive_language_msg_count != value)
                    {
                        m_svx_smtp_internal_offensive_language_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INTERNAL_OFFENSIVE_LANGUAGE_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Internal counter reporting SVX_SMTP_INTERNAL_QUAR_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_internal_quar_msg_count;
            public int svx_smtp_internal_quar_msg_count 
            {
                get { return m_svx_smtp_internal_quar_msg_count; }
                set
                {
                    if (m_svx_smtp_internal_quar_msg_count != value)
                    {
                        m_svx_smtp_internal_quar_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INTERNAL_QUAR_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Internal counter reporting SVX_SMTP_INTERNAL_DELETED_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_internal_deleted_msg_count;
            public int svx_smtp_internal_deleted_msg_count 
            {
                get { return m_svx_smtp_internal_deleted_msg_count; }
                set
                {
                    if (m_svx_smtp_internal_deleted_msg_count != value)
                    {
                        m_svx_smtp_internal_deleted_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INTERNAL_DELETED_MSG_COUNT);
                    }
                }
            }

            /// <summary>
            /// Internal counter reporting SVX_SMTP_INTERNAL_DELIVERED_MSG_COUNT on change.
            /// </summary>
            private int m_svx_smtp_internal_delivered_msg_count;
            public int svx_smtp_internal_delivered_msg_count 
            {
                get { return m_svx_smtp_internal_delivered_msg_count; }
                set
                {
                    if (m_svx_smtp_internal_delivered_msg_count != value)
                    {
                        m_svx_smtp_internal_delivered_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INTERNAL_DELIVERED_MSG_COUNT);
                    }
                }
            }
            /// <summary>
            /// Internal counter reporting SVX_SMTP_INTERNAL_REPLACED_ATTACH_COUNT on change.
            /// </summary>
            private int m_svx_smtp_internal_replaced_attach_count;
            public int svx_smtp_internal_replaced_attach_count 
            {
                get { return m_svx_smtp_internal_replaced_attach_count; }
                set
                {
                    if (m_svx_smtp_internal_replaced_attach_count != value)
                    {
                        m_svx_smtp_internal_replaced_attach_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INTERNAL_REPLACED_ATTACH_COUNT);
                    }
                }
            }
            /// <summary>
            /// Last internal counter and last SMTP counter. It reports
            /// SVX_SMTP_INTERNAL_UNSCANNABLE_MSG_COUNT on change, and like all the others it stays
            /// silent when the written value equals the stored one.
            /// </summary>
            private int m_svx_smtp_internal_unscannable_msg_count;
            public int svx_smtp_internal_unscannable_msg_count 
            {
                get { return m_svx_smtp_internal_unscannable_msg_count; }
                set
                {
                    if (m_svx_smtp_internal_unscannable_msg_count != value)
                    {
                        m_svx_smtp_internal_unscannable_msg_count = value;
                        if (SmtpValueChanged != null) SmtpValueChanged(this, SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INTERNAL_UNSCANNABLE_MSG_COUNT);
                    }
                }
            }
        }

    }
}
