/*
 * Holds dashboard statistics as change-notifying properties: message, spam and virus volumes and
 * averages, store counts, quarantine sizes, graph series and a list of virus names. Every setter
 * returns early when the new value equals the stored one. Otherwise it stores the value, raises
 * PropertyChanged with the property name through TriggerPropertyChanged, and then raises that
 * property's own Changed event. Array-valued properties are exposed through type_hider and copied
 * on both read and write, so callers never share the stored array. Handlers are invoked directly,
 * on the thread that calls the setter.
 */
using System;
using System.ComponentModel;

namespace PMAdminControls
{
    class DashBoardData : INotifyPropertyChanged
    {
        /// <summary>
        /// Wraps a single value of T. Any T converts into it implicitly, but getting T back out
        /// needs an explicit cast, so an array can be assigned to a property directly while reading
        /// one requires (T)property. A default instance holds default(T), which is null for the
        /// array types used here.
        /// </summary>
        public struct type_hider<T> { T inner; public static explicit operator T(type_hider<T> self) { return self.inner; } public static implicit operator type_hider<T>(T self) { type_hider<T> fake; fake.inner = self; return fake; } }
        public event EventHandler MessageVolGraphDataChanged;
        /// <summary>
        /// Backing array for the message-volume series; it is null until assigned, and it is never
        /// the same instance a caller passed in or received.
        /// </summary>
        System.Nullable<ulong>[] messageVolGraphData;
        public type_hider<System.Nullable<ulong>[]> MessageVolGraphData
        {
            // Each read returns a fresh shallow copy, or null, so editing the returned array
            // neither changes the stored series nor raises any event; the elements are nullable
            // values, so the copy is fully independent.
            get { return (type_hider<System.Nullable<ulong>[]>)(null == messageVolGraphData ? null : (System.Nullable<ulong>[])messageVolGraphData.Clone()); }
            // The equality test compares references, and the stored array is always a private
            // clone. So assigning any non-null array counts as a change and raises both events,
            // even one just read back with identical contents; only null over null returns early.
            // The incoming array is cloned before it is stored, so the caller's later edits are
            // not seen.
            set { if (this.messageVolGraphData == (System.Nullable<ulong>[])value) return; if ((System.Nullable<ulong>[])value == null) this.messageVolGraphData = null; else this.messageVolGraphData = (System.Nullable<ulong>[])((System.Nullable<ulong>[])value).Clone(); TriggerPropertyChanged("MessageVolGraphData"); if (MessageVolGraphDataChanged != null) MessageVolGraphDataChanged(this, EventArgs.Empty); }
        }
        
        public event EventHandler SpamPctGraphDataChanged;
        System.Nullable<double>[] spamPctGraphData;
        /// <summary>
        /// Uses the same copy-on-read, copy-on-write pattern as MessageVolGraphData, for a series
        /// of nullable doubles.
        /// </summary>
        public type_hider<System.Nullable<double>[]> SpamPctGraphData
        {
            get { return (type_hider<System.Nullable<double>[]>)(null == spamPctGraphData ? null : (System.Nullable<double>[])spamPctGraphData.Clone()); }
            set { if (this.spamPctGraphData == (System.Nullable<double>[])value) return; if ((System.Nullable<double>[])value == null) this.spamPctGraphData = null; else this.spamPctGraphData = (System.Nullable<double>[])((System.Nullable<double>[])value).Clone(); TriggerPropertyChanged("SpamPctGraphData"); if (SpamPctGraphDataChanged != null) SpamPctGraphDataChanged(this, EventArgs.Empty); }
        }
        
        public event EventHandler VirusPctGraphDataChanged;
        System.Nullable<double>[] virusPctGraphData;
        public type_hider<System.Nullable<double>[]> VirusPctGraphData
        {
            get { return (type_hider<System.Nullable<double>[]>)(null == virusPctGraphData ? null : (System.Nullable<double>[])virusPctGraphData.Clone()); }
            set { if (this.virusPctGraphData == (System.Nullable<double>[])value) return; if ((System.Nullable<double>[])value == null) this.virusPctGraphData = null; else this.virusPctGraphData = (System.Nullable<double>[])((System.Nullable<double>[])value).Clone(); TriggerPropertyChanged("VirusPctGraphData"); if (VirusPctGraphDataChanged != null) VirusPctGraphDataChanged(this, EventArgs.Empty); }
        }
        
        public event EventHandler QuarDbSizeGraphLatestDateChanged;
        DateTime quarDbSizeGraphLatestDate;
        /// <summary>
        /// DateTime is a value type, so == compares ticks (ignoring Kind), and reassigning an equal
        /// date raises no event.
        /// </summary>
        public DateTime QuarDbSizeGraphLatestDate
        {
            get { return quarDbSizeGraphLatestDate; }
            set { if (this.quarDbSizeGraphLatestDate == value) return; this.quarDbSizeGraphLatestDate = value; TriggerPropertyChanged("QuarDbSizeGraphLatestDate"); if (QuarDbSizeGraphLatestDateChanged != null) QuarDbSizeGraphLatestDateChanged(this, EventArgs.Empty); }
        }
        
        public event EventHandler QuarDbSizeGraphDataChanged;
        System.Nullable<ulong>[] quarDbSizeGraphData;
        public type_hider<System.Nullable<ulong>[]> QuarDbSizeGraphData
        {
            get { return (type_hider<System.Nullable<ulong>[]>)(null == quarDbSizeGraphData ? null : (System.Nullable<ulong>[])quarDbSizeGraphData.Clone()); }
            set { if (this.quarDbSizeGraphData == (System.Nullable<ulong>[])value) return; if ((System.Nullable<ulong>[])value == null) this.quarDbSizeGraphData = null; else this.quarDbSizeGraphData = (System.Nullable<ulong>[])((System.Nullable<ulong>[])value).Clone(); TriggerPropertyChanged("QuarDbSizeGraphData"); if (QuarDbSizeGraphDataChanged != null) QuarDbSizeGraphDataChanged(this, EventArgs.Empty); }
        }
        
        public event EventHandler MessageVolumeChanged;
        ulong messageVolume;
        public ulong MessageVolume
        {
            get { return messageVolume; }
            set { if (this.messageVolume == value) return; this.messageVolume = value; TriggerPropertyChanged("MessageVolume"); if (MessageVolumeChanged != null) MessageVolumeChanged(this, EventArgs.Empty); }
        }
        
        public event EventHandler VirusVolumeChanged;
        ulong virusVolume;
        public ulong VirusVolume
        {
            get { return virusVolume; }
            set { if (this.virusVolume == value) return; this.virusVolume = value; TriggerPropertyChanged("VirusVolume"); if (VirusVolumeChanged != null) VirusVolumeChanged(this, EventArgs.Empty); }
        }
        
        public event EventHandler SpamVolumeChanged;
        ulong spamVolume;
        public ulong SpamVolume
        {
            get { return spamVolume; }
            set { if (this.spamVolume == value) return; this.spamVolume = value; TriggerPropertyChanged("SpamVolume"); if (SpamVolumeChanged != null) SpamVolumeChanged(this, EventArgs.Empty); }
        }
        
        public event EventHandler AverageMessageVolumeChanged;
        double averageMessageVolume;
        public double AverageMessageVolume
        {
            get { return averageMessageVolume; }
            // Comparing doubles with == means assigning NaN while NaN is stored still raises both
            // events, since NaN never equals itself, while 0.0 and -0.0 compare equal and raise
            // none.
            set { if (this.averageMessageVolume == value) return; this.averageMessageVolume = value; TriggerPropertyChanged("AverageMessageVolume"); if (AverageMessageVolumeChanged != null) AverageMessageVolumeChanged(this, EventArgs.Empty); }
        }
        
        public event EventHandler AverageVirusVolumeChanged;
        double averageVirusVolume;
        public double AverageVirusVolume
        {
            get { return averageVirusVolume; }
            set { if (this.averageVirusVolume == value) return; this.averageVirusVolume = value; TriggerPropertyChanged("AverageVirusVolume"); if (AverageVirusVolumeChanged != null) AverageVirusVolumeChanged(this, EventArgs.Empty); }
        }
        
        public event EventHandler AverageSpamVolumeChanged;
        double averageSpamVolume;
        public double AverageSpamVolume
        {
            get { return averageSpamVolume; }
            set { if (this.averageSpamVolume == value) return; this.averageSpamVolume = value; TriggerPropertyChanged("AverageSpamVolume"); if (AverageSpamVolumeChanged != null) AverageSpamVolumeChanged(this, EventArgs.Empty); }
        }
        
        public event EventHandler StoreAttachmentVolumeChanged;
        ulong storeAttachmentVolume;
        public ulong StoreAttachmentVolume
        {
            get { return storeAttachmentVolume; }
            set { if (this.storeAttachmentVolume == value) return; this.storeAttachmentVolume = value; TriggerPropertyChanged("StoreAttachmentVolume"); if (StoreAttachmentVolumeChanged != null) StoreAttachmentVolumeChanged(this, EventArgs.Empty); }
        }
        
        public event EventHandler StoreVirusVolumeChanged;
        ulong storeVirusVolume;
        public ulong StoreVirusVolume
        {
            get { return storeVirusVolume; }
            set { if (this.storeVirusVolume == value) return; this.storeVirusVolume = value; TriggerPropertyChanged("StoreVirusVolume"); if (StoreVirusVolumeChanged != null) StoreVirusVolumeChanged(this, EventArgs.Empty); }
        }
        
        public event EventHandler VirusNamesChanged;
        /// <summary>
        /// Starts as a three-element array of nulls rather than null, so a fresh instance reads
        /// back a length-3 copy. Assigning null, or an array of another length, replaces it without
        /// any length check.
        /// </summary>
        string[] virusNames = new System.String[3] { null, null, null };
        public type_hider<string[]> VirusNames
        {
            get { return (type_hider<string[]>)(null == virusNames ? null : (string[])virusNames.Clone()); }
            set { if (this.virusNames == (string[])value) return; if ((string[])value == null) this.virusNames = null; else this.virusNames = (string[])((string[])value).Clone(); TriggerPropertyChanged("VirusNames"); if (VirusNamesChanged != null) VirusNamesChanged(this, EventArgs.Empty); }
        }
        
        public event EventHandler QDBSizeNumberChanged;
        ulong qDbSizeNumber;
        public ulong QDBSizeNumber
        {
            get { return qDbSizeNumber; }
            set { if (this.qDbSizeNumber == value) return; this.qDbSizeNumber = value; TriggerPropertyChanged("QDBSizeNumber"); if (QDBSizeNumberChanged != null) QDBSizeNumberChanged(this, EventArgs.Empty); }
        }
        
        public event EventHandler QFolderSizeNumberChanged;
        ulong qFolderSizeNumber;
        public ulong QFolderSizeNumber
        {
            get { return qFolderSizeNumber; }
            set { if (this.qFolderSizeNumber == value) return; this.qFolderSizeNumber = value; TriggerPropertyChanged("QFolderSizeNumber"); if (QFolderSizeNumberChanged != null) QFolderSizeNumberChanged(this, EventArgs.Empty); }
        }
        

        /// <summary>
        /// Private backing delegate for INotifyPropertyChanged.PropertyChanged;
        /// TriggerPropertyChanged does nothing when no handler is attached.
        /// </summary>
        private event PropertyChangedEventHandler propertyChanged;
        private void TriggerPropertyChanged(string pname)
        { if (propertyChanged != null) propertyChanged(this, new PropertyChangedEventArgs(pname)); }
        /// <summary>
        /// Explicit interface implementation: the class has no public PropertyChanged member, so
        /// subscribers must hold the object as INotifyPropertyChanged. Add and remove forward to
        /// the private event.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        { add { propertyChanged+=value; } remove { propertyChanged-=value; } }

    }
}
