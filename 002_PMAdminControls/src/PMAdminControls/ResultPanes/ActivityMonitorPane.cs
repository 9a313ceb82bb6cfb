/*
 * Shows live SMTP and store counters, job controls and log lines for whichever server row is
 * current in serverGrid1. Load builds a sorted server list, hands the grid delegates for refresh,
 * connect, disconnect and reset, and binds the list through databs so tryDataBinding obtains the
 * CurrencyManager kept in dataManager. Changes of the current row, or PropertyChanged from it, go
 * through ChangePrevObjects, which moves the event subscriptions held via prev and
 * prev_additional_data, and then UpdateStatistics redraws. Counter and validity events update
 * single labels or re-render, while OnShow and OnHide start and stop the refresh timer and
 * re-attach or detach those subscriptions.
 */
using System;
using System.Windows.Forms;
using PMAdminControls.CustomControls;
using beaconLib;
using SavexSrvcLib;
using ConfigManagerLib;
using System.ComponentModel;
using System.Threading;
using System.Collections.Generic;
using PMAdminControls.Utils;
using SavexDefs;
using PMAdminControls.Properties;
using autoconfigLib;
using static Evtenia.Utils.Trace;

namespace PMAdminControls.ResultPanes
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("DDBFB9B3-B774-4FD3-8DD7-F3AEE830C5AB")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class ActivityMonitorPane : UserControl , IResultPane
    {
        /// <summary>
        /// Upper bound used by AppendLogEntry: it removes the oldest line only when a list already
        /// holds more than MaxLines, then adds, so with 2000 a busy list settles at 2001 entries
        /// (2001 items, drop one to 2000, add one to get 2001 again).
        /// </summary>
        private int MaxLines = 2000;
        /// <summary>
        /// The server row whose PropertyChanged is currently subscribed to curr_PropertyChanged.
        /// ChangePrevObjects compares it by reference with the new current row to decide whether to
        /// detach and attach, and dataManager_PositionChanged compares it with Current to skip
        /// redundant redraws. OnHide and OnShow reuse it without clearing it.
        /// </summary>
        private ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject> prev = null;
        /// <summary>
        /// The AdditionalData object of prev at the time it was recorded. It is kept separately so
        /// the four counter and validity handlers can be removed from exactly the object they were
        /// added to, even after the server row has been given a different AdditionalData.
        /// </summary>
        private ActivityMonitorData prev_additional_data = null;
        /// <summary>
        /// Binding list of server rows, created in ActivityMonitorPane_Load with this pane as owner
        /// and sorted there; OnShow checks its Count to decide whether servers still have to be
        /// loaded into it. RefreshServer has a local of the same name that hides this field.
        /// </summary>
        private ServerBindingList<ActivityMonitorData, ActivityMonitorBusinessObject> data;
     
        /// <summary>
        /// Builds the designer controls and then pushes a new, empty ServerListData through
        /// ShowCurrentData, so the statistics labels are set before any server row is bound; the
        /// bool result is ignored here.
        /// </summary>
        public ActivityMonitorPane()
        {
            // ComponentResourceManager.ApplyResources in InitializeComponent picks resources by
            // CurrentUICulture, so copying the formatting culture into it first makes the
            // localized texts and layout follow that culture; moving this after
            // InitializeComponent would leave them in the previous UI culture.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            PMAdminControls.Utils.Manipulations.SetFontSize(this);
            InitializeComponent();

            //Some View Controls need data.
            //this is true for first initialising as well
            //as reloading the server connection which changes the MinimumServerVersion
            ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject> emptyResultPaneData = new ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject>();
            ShowCurrentData(emptyResultPaneData);
        }

        /// <summary>
        /// Bindable data source, set by ActivityMonitorPane_Load to databs. The setter forwards the
        /// same object to serverGrid1 so the grid and this pane bind to one list, then calls
        /// tryDataBinding to take the matching CurrencyManager.
        /// </summary>
        [DefaultValue(null)]
        [Category("Data")]
        [TypeConverter("System.Windows.Forms.Design.DataSourceConverter, System.Design")]
        public object DataSource
        {
            get
            {
                return this.dataSource;
            }
            set
            {
                // For object operands == is a reference comparison, so assigning the instance
                // already held returns here without touching the grid or re-binding.
                if (this.dataSource == value)
                {
                    return;
                }
                this.dataSource = value;

                // propagate to child controls
                serverGrid1.DataSource = dataSource;

                this.tryDataBinding();
            }
        }
        /// <summary>
        /// Member of DataSource to bind to; like DataSource it is forwarded to serverGrid1 and
        /// followed by tryDataBinding, so both controls look up the same member. The backing field
        /// starts as null.
        /// </summary>
        [Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Design",
            "System.Drawing.Design.UITypeEditor, System.Drawing")]
        [Category("Data")]
        [DefaultValue("")]
        public string DataMember
        {
            get
            {
                return this.dataMember;
            }
            set
            {
                // String == compares contents, so setting an equal string is a no-op.
                if (this.dataMember == value)
                {
                    return;
                }
                this.dataMember = value;

                // propagate to child controls
                serverGrid1.DataMember = this.dataMember;

                this.tryDataBinding();
            }
        }


        /// <summary>
        /// BindingContext can arrive after the data source, and tryDataBinding gives up while it is
        /// null, so the binding is retried here. It runs before the base call so dataManager is
        /// already updated when BindingContextChanged is raised and passed on to child controls.
        /// </summary>
        protected override void
        OnBindingContextChanged(EventArgs e) {
            tryDataBinding();
            base.OnBindingContextChanged(e);
        }
        /// <summary>
        /// Backing field of DataSource; null until Load sets it, and tryDataBinding does nothing
        /// while it is null.
        /// </summary>
        private object dataSource;

        private string dataMember;

        /// <summary>
        /// CurrencyManager for the bound list; its Current is the selected server row that the
        /// event handlers and button handlers cast and work on. It stays null until tryDataBinding
        /// succeeds.
        /// </summary>
        private CurrencyManager dataManager;
        /// <summary>
        /// Admin manager passed in through IResultPane.Initialise; OnShow hands it to LoadServerEx
        /// and OnHide to CheckConfigChange.SaveConfig, so Initialise has to come first.
        /// </summary>
        private IAdminManager m_iAdminManager;

        #region Result View Access
        /// <summary>
        /// Resolves the CurrencyManager for DataSource and DataMember from the BindingContext and
        /// moves the CurrentChanged and PositionChanged subscriptions onto it. It returns without
        /// change while either input is missing, when the lookup throws ArgumentException, or when
        /// the manager is the same object as before.
        /// </summary>
        private void
        tryDataBinding() {
            if (null == this.DataSource || null == this.BindingContext) {
                return;
            }

            CurrencyManager newDataManager;

            // The indexer yields a BindingManagerBase; the cast expects a list source such as the
            // BindingSource databs, whose manager is a CurrencyManager.
            try {
                newDataManager =
                    (CurrencyManager)this.BindingContext[DataSource, this.DataMember];
            } catch (System.ArgumentException) {
                // An ArgumentException from the lookup leaves the previous dataManager and its
                // subscriptions in place.
                return;
            }

            if (ReferenceEquals(this.dataManager, newDataManager)) {
                return;
            }

            // Unsubscribing from the old manager first keeps each handler attached to one manager
            // only, so a row change in a list that is no longer bound cannot redraw the pane.
            if (null != this.dataManager) {
                //change current objects
                this.dataManager.CurrentChanged -= dataManager_CurrentChanged;
                this.dataManager.PositionChanged -= dataManager_PositionChanged;
            }

            this.dataManager = newDataManager;

            if (null != this.dataManager) {
                //change current objects
                this.dataManager.CurrentChanged += dataManager_CurrentChanged;
                this.dataManager.PositionChanged += dataManager_PositionChanged;
            }
        }

        // Mono's CurrencyManager raises no CurrentChanged when the first item comes (position -1 to 0), only PositionChanged
        void dataManager_PositionChanged(object sender, System.EventArgs e) {
            // Forwards only when Current is a different object from prev. For example, when the
            // first row appears prev is still null and Current is row 0, so the full
            // current-changed handling runs, while a position change that lands on the server
            // already shown is skipped and its log lists are kept.
            if (!ReferenceEquals(prev, this.dataManager.Current))
                dataManager_CurrentChanged(sender, e);
        }

        /// <summary>
        /// Handles a change of the selected server row: both log lists are emptied because
        /// AppendLogEntry writes only for the current row, then the subscriptions are moved to the
        /// new row and its counter objects, and the statistics area is redrawn for it.
        /// </summary>
        void dataManager_CurrentChanged(object sender, System.EventArgs e) {
            using (new Evtenia.Utils.Trace.LogFuncScope()) {
                // When check_gui_thread reports true the handler stops here and touches no
                // control; the rest runs only when it reports false. The other data handlers below
                // follow the same pattern.
                if (Manipulations.check_gui_thread(this)) {
                    return;
                }

                //This will change when a different server is selected

                ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject> curr =
                    (ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject>)dataManager.Current;

                // Clearing happens before ChangePrevObjects and the redraw, so lines from the
                // previous server never stay next to the new server's counters.
                tableStatistics.listSMTPLog.Items.Clear();
                tableStatistics.listStoreLog.Items.Clear();

                ChangePrevObjects(curr);

                UpdateStatistics(curr);
            }
        }

        
        /// <summary>
        /// Moves the pane's event subscriptions from the previously shown row to new_prev.
        /// Additional-data handlers are removed when the row or its AdditionalData object changes;
        /// the row's own handler is removed, and the old row disconnected, only when the row itself
        /// changes. Example: same row with AdditionalData swapped by a refresh, so only
        /// DetachPreviousAdditionalData and AttachPreviousAdditionalData run. Switching from row A
        /// to row B: both detach methods run on A, A.Disconnect is called, then both attach methods
        /// run on B.
        /// </summary>
        private void
        ChangePrevObjects(ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject> new_prev)
        {
            using (new Evtenia.Utils.Trace.LogFuncScope()) {
                // Old values are captured because the detach methods work on the fields prev and
                // prev_additional_data, which must still hold the old objects when they run; the
                // fields are overwritten only after all detaching is done.
                ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject> old_prev = prev;
                ActivityMonitorData old_prev_additional_data = this.prev_additional_data;

                //handle previous objects
                if(old_prev != null)
                {
                    //handle additional data first, because it may be cut off later
                    if(new_prev == null || !ReferenceEquals(old_prev_additional_data, new_prev.AdditionalData))
                        DetachPreviousAdditionalData();
                    // DetachPrevious also calls Disconnect on the old row, so it must not run when
                    // the same row is passed in again, as curr_PropertyChanged does on every
                    // property change.
                    if(!ReferenceEquals(old_prev, new_prev))
                        DetachPrevious();
                }

                //assign new
                using (new Scope("update prev references")) {
                    // AttachPrevious and AttachPreviousAdditionalData read these fields, so they
                    // have to be updated before the attach calls below.
                    prev = new_prev;
                    prev_additional_data = new_prev.AdditionalData;
                }

                //connect new
                if (new_prev != null)
                {
                    using (new Scope("new prev is not null")) {
                        // Attaching only on change keeps a single curr_PropertyChanged
                        // subscription per row; attaching again for the same row would make each
                        // property change redraw twice.
                        if(!ReferenceEquals(old_prev, new_prev))
                        {
                            using (new Scope("new prev is different to old prev")) {  
                                AttachPrevious();
                            }
                        }
                        // Compared with the captured old object, not the field, because the field
                        // already holds the new value at this point.
                        if (!ReferenceEquals(old_prev_additional_data, new_prev.AdditionalData))
                            AttachPreviousAdditionalData();
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes curr_PropertyChanged to the row in prev; a null prev is ignored. OnShow calls
        /// it directly to restore the subscription removed by OnHide.
        /// </summary>
        private void
        AttachPrevious()
        {
            using (new Evtenia.Utils.Trace.LogFuncScope()) {
                if(prev == null)
                    return;
                prev.PropertyChanged += curr_PropertyChanged;
            }
        }

        /// <summary>
        /// Calls Disconnect on the row in prev and removes curr_PropertyChanged from it, logging
        /// the row's hash code to tell servers apart in the trace. prev itself is left unchanged,
        /// which lets OnShow attach to the same row again.
        /// </summary>
        private void
        DetachPrevious()
        {
            using (new Evtenia.Utils.Trace.LogFuncScope()) {
                if (prev == null)
                    return;

                Evtenia.Utils.Trace.LogInf(String.Format("schedule disconnect of previous beacon for server {0}", prev.GetHashCode()));

                prev.Disconnect();
                prev.PropertyChanged -= curr_PropertyChanged;
            }
        }

        /// <summary>
        /// Adds the value-changed and valid-changed handlers to both the SMTP and the store data
        /// objects of prev_additional_data, four subscriptions in all; nothing happens when there
        /// is no additional data. Each subscription here has a matching removal in
        /// DetachPreviousAdditionalData, and the two must be kept in step.
        /// </summary>
        private void
        AttachPreviousAdditionalData()
        {
            if(prev_additional_data != null)
            {
                prev_additional_data.SmtpDataObj.SmtpValueChanged += SmtpDataObj_SmtpValueChanged;
                prev_additional_data.StoreDataObj.StoreValueChanged += StoreDataObj_StoreValueChanged;

                prev_additional_data.SmtpDataObj.ValidChanged += SmtpDataObj_ValidChanged;
                prev_additional_data.StoreDataObj.ValidChanged += StoreDataObj_ValidChanged;
            }
        }

        /// <summary>
        /// Removes the four handlers added by AttachPreviousAdditionalData from the object in
        /// prev_additional_data; when that is null there is nothing to remove.
        /// </summary>
        private void
        DetachPreviousAdditionalData()
        {
            if (prev_additional_data != null)
            {
                prev_additional_data.StoreDataObj.StoreValueChanged -= StoreDataObj_StoreValueChanged;
                prev_additional_data.SmtpDataObj.SmtpValueChanged -= SmtpDataObj_SmtpValueChanged;

                prev_additional_data.SmtpDataObj.ValidChanged -= SmtpDataObj_ValidChanged;
                prev_additional_data.StoreDataObj.ValidChanged -= StoreDataObj_ValidChanged;
            }
        }

        /// <summary>
        /// Redraws the statistics area for curr inside one suspended layout. When the row has no
        /// job state for either SMTP or store it shows the unavailable view; otherwise it titles
        /// the group box, renders through ShowCurrentData and picks the normal controls or the
        /// unavailable view from its result. The finally block resumes layout on every path,
        /// including the early return and an exception.
        /// </summary>
        private void
        UpdateStatistics(ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject> curr)
        {
            // Gathers the Control instances registered in the designer container so their layout
            // can be suspended together with this pane; components that are not controls are
            // skipped by the as-cast.
            List<Control> controls_in_use = new List<Control>();
            foreach (System.ComponentModel.Component c in components.Components)
            {
                Control ctrl = c as Control;
                if (ctrl != null)
                    controls_in_use.Add(ctrl);
            }
            this.SuspendLayout();
            foreach (Control c in controls_in_use)
            {
                c.SuspendLayout();
            }
            try
            {
                tableStatistics.lblServerName.Text = curr.Name;
                // The spinner follows LoadingAdditionalData on each redraw, so it goes away on the
                // next redraw after loading has ended.
                tableStatistics.Spinner.Visible = curr.LoadingAdditionalData;

                // Data counts as usable when MaybeData exists and at least one of SMTPJobState or
                // STOREJobState is set; for example, a null SMTP state with a known store state
                // still proceeds. A missing MaybeData keeps the flag true.
                bool no_compatible_data = true;
                if (curr.MaybeData != null)
                {
                    if (curr.MaybeData.SMTPJobState != null || curr.MaybeData.STOREJobState != null)
                        no_compatible_data = false;
                }

                // The return inside try still runs the finally block, so layout is resumed on this
                // path too.
                if (no_compatible_data)
                {
                    tableStatistics.HideStoreContents();
                    tableStatistics.HideSMTPContents();
                    tableStatistics.HideControls();
                    tableStatistics.ShowUnavailable();
                    return;
                }

                // The group box title is the SERVER_NAME resource text followed directly by the
                // row name.
                tableStatistics.tableLeftSelectioncs.GroupBoxStStop = PMAdminControls.Properties.Resources.SERVER_NAME + curr.Name;

                bool ok = false;
                // An exception from rendering is only logged; ok stays false, so the user sees the
                // unavailable view rather than half-filled counters.
                try
                {
                    ok = ShowCurrentData(curr);
                }
                catch (Exception e)
                {
                    Evtenia.Utils.Trace.LogException(e);
                    
                }

                if (ok)
                {
                    tableStatistics.HideUnavailable();
                    tableStatistics.ShowControls();
                }
                else
                {
                    tableStatistics.HideControls();
                    tableStatistics.ShowUnavailable();
                }
            }
            finally
            {
                // Children are resumed without an immediate layout, then one PerformLayout on this
                // pane lays everything out in a single pass.
                foreach (Control c in controls_in_use)
                {
                    c.ResumeLayout(false);
                }
                this.ResumeLayout(false);
                this.PerformLayout();
            }
        }
        #endregion

        #region Handle data events
        /// <summary>
        /// Handles PropertyChanged from the row in prev, but works on dataManager.Current rather
        /// than the sender. It re-runs ChangePrevObjects, which moves the counter handlers if the
        /// row's AdditionalData has been replaced, and redraws. A change of Name or Capabilities
        /// also requests new data, since RefreshServer decides from Capabilities which counters to
        /// fetch and which side to select.
        /// </summary>
        void curr_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            using (new Evtenia.Utils.Trace.LogFuncScope()) {
                if (Manipulations.check_gui_thread(this)) {
                    return;
                }

                ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject> curr =
                           (ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject>)dataManager.Current;

                ChangePrevObjects(curr);

                UpdateStatistics(curr);

                // Property names are compared as exact strings; renaming either property on
                // ServerListData would stop this refetch without any error.
                if (e.PropertyName == "Name" || e.PropertyName == "Capabilities")
                {
                    Evtenia.Utils.Trace.LogInf(
                        String.Format( "SVR {0}: Property {1} has changed, make sure we update again now that we can do more",
                            curr.GetHashCode(),
                            e.PropertyName
                        )
                    );
                    // curr is the current row, not necessarily the sender; the log line identifies
                    // it by hash code.
                    curr.NeedNewData();
                }
            }
        }

        /// <summary>
        /// Re-renders the whole current row when the store data's validity flips, so all store
        /// labels switch together between numbers and "-". The bool result of ShowCurrentData is
        /// ignored and the unavailable view is not toggled here.
        /// </summary>
        void StoreDataObj_ValidChanged(object sender, EventArgs e) {
            if (Manipulations.check_gui_thread(this)) {
                return;
            }

            ServerListData<
                ActivityMonitorData, ActivityMonitorBusinessObject
            > curr = (ServerListData<
                ActivityMonitorData, ActivityMonitorBusinessObject
            >)dataManager.Current;

            ShowCurrentData(curr);
        }

        /// <summary>
        /// Same as the store handler, for the SMTP data object; it also runs the full
        /// ShowCurrentData, not just the SMTP labels.
        /// </summary>
        void SmtpDataObj_ValidChanged(object sender, EventArgs e) {
            if (Manipulations.check_gui_thread(this)) {
                return;
            }

            ServerListData<
                ActivityMonitorData, ActivityMonitorBusinessObject
            > curr = (ServerListData<
                ActivityMonitorData, ActivityMonitorBusinessObject
            >)dataManager.Current;

            ShowCurrentData(curr);
        }

        /// <summary>
        /// Fills both label sets from the row's AdditionalData, or with "-" when there is none,
        /// then shows the selected side and, only if that worked, sets the SMTP and Exchange button
        /// visibility. Returns true only when AdditionalData exists and DisplaySelectedTab
        /// succeeds; e.g. AdditionalData present but MaybeData null: labels are filled,
        /// DisplaySelectedTab returns false, the buttons stay as they were and the result is false.
        /// </summary>
        private bool ShowCurrentData(ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject> curr)
        {
            bool ok = true;

            if (curr.AdditionalData != null)
            {
                // Update labels
                ShowStoreValues(curr.AdditionalData.StoreDataObj);
                // Values are written before DisplaySelectedTab runs, so ShowSMTPCounters can then
                // replace the inbound spam value with the not-applicable text.
                ShowSMTPValues(curr.AdditionalData.SmtpDataObj);
            }
            else
            {
                ShowStoreValues(null);
                ShowSMTPValues(null);
                ok = false;
            }
            if (ok)
                ok = DisplaySelectedTab(curr);

            if (ok)
                ShowCapableStatsButtons(curr);

            return ok;
        }

        /// <summary>
        /// Shows each button only when its capability bit is set in Capabilities; a null
        /// Capabilities hides both. Example: only PMX_CAPS_SMTP set gives a visible SMTP button and
        /// a hidden Exchange button. The non-generic ServerListData is enough because only
        /// Capabilities is read.
        /// </summary>
        private void ShowCapableStatsButtons(ServerListData curr)
        {
            var cap_smtp = curr.Capabilities != null && ((curr.Capabilities.Value & PMX_CAPS.PMX_CAPS_SMTP ) != 0);
            var cap_store = curr.Capabilities != null && ((curr.Capabilities.Value & PMX_CAPS.PMX_CAPS_EXCHANGE) != 0);
            if (cap_store)
            {
                this.tableStatistics.BtnExchangeVisibleStatus = true;
            }
            else
            {
                this.tableStatistics.BtnExchangeVisibleStatus = false;
            }
            if (cap_smtp)
            {
                this.tableStatistics.BtnSmtpVisibleStatus = true;
            }
            else
            {
                this.tableStatistics.BtnSmtpVisibleStatus = false;
            }
        }

        /// <summary>
        /// Switches the statistics area to the side chosen in SmtpSelected and sets the start, stop
        /// and rescan buttons from that job's state in MaybeData. Returns false without changing
        /// the view when MaybeData is missing or no side has been chosen yet; RefreshServer makes
        /// that choice once it knows the capabilities.
        /// </summary>
        private bool DisplaySelectedTab(ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject> curr)
        {
            using (new Evtenia.Utils.Trace.LogFuncScope()) {
                if (curr == null) {
                    Evtenia.Utils.Trace.LogInf("curr == null");
                }

                bool? smtp_selected = curr.SmtpSelected;
                if (curr.MaybeData == null) {
                    Evtenia.Utils.Trace.LogInf(
                        String.Format("{0}: curr.MaybeData == null",
                            curr.Name
                        )
                    );

                    //some other code will refetch data, but we don't know yet whether this will succeed
                    return false;
                }

                // A null SmtpSelected means no refresh has chosen a side for this row yet.
                if (!smtp_selected.HasValue) {
                    Evtenia.Utils.Trace.LogInf(
                        String.Format("{0}: no smtp vs store display decision yet",
                            curr.Name
                        )
                    );

                    //some other code will refetch data, but we don't know yet whether this will succeed
                    return false;
                }

                // The SMTP side receives the row to check the anti-spam capability; the store side
                // needs nothing from it. Each side reads its own job state, SMTPJobState or
                // STOREJobState.
                if (smtp_selected.Value) {
                    ShowSMTPCounters(curr);
                    SetButtonStatus(curr.MaybeData.SMTPJobState);
                }
                else {
                    ShowStoreCounters();
                    SetButtonStatus(curr.MaybeData.STOREJobState);
                }

                Evtenia.Utils.Trace.LogInf("finished DisplaySelectedTab without any exception and with something chosen");
                return true;
            }
        }

        #region Store and SMTP labels

        /// <summary>
        /// Updates one store label when the store data object reports a change in one counter; the
        /// sender has to be an ActivityMonitorData.StoreData. An invalid object writes "-" instead
        /// of the number, and counters without a case are ignored. The cases must stay in step with
        /// ShowStoreValues, which writes the same labels in one pass.
        /// </summary>
        void StoreDataObj_StoreValueChanged(
            object sender,
            SavexDefs.Counter.SVX_STORE_COUNTER counter
        ) {
            if (Manipulations.check_gui_thread(this)) {
                return;
            }

            using (new Evtenia.Utils.Trace.Scope("ActivityMonitorPane.StoreDataObj_StoreValueChanged"))
            {
                // The cast throws InvalidCastException if an object of another type raises this
                // event.
                var storeData = (ActivityMonitorData.StoreData)sender;
                switch (counter)
                {
                    case SavexDefs.Counter.SVX_STORE_COUNTER.SVX_STORE_INFECTED_ATTACH_COUNT:
                        tableStatistics.SetlblAttachmentInfected(storeData.Valid ? storeData.svx_store_infected_attach_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_STORE_COUNTER.SVX_STORE_PROCESSED_ATTACH_COUNT:
                        tableStatistics.SetlblAttachmentScanned(storeData.Valid ? storeData.svx_store_processed_attach_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_STORE_COUNTER.SVX_STORE_QUARANTINED_ATTACH_COUNT:
                        tableStatistics.SetlblAttachmentQuarantined(storeData.Valid ? storeData.svx_store_quarantined_attach_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_STORE_COUNTER.SVX_STORE_REPLACED_ATTACH_COUNT:
                        tableStatistics.SetlblAttachmentReplaced(storeData.Valid ? storeData.svx_store_replaced_attach_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_STORE_COUNTER.SVX_STORE_UNSCANNABLE_ATTACH_COUNT:
                        tableStatistics.SetlblAttachmentUnscannable(storeData.Valid ? storeData.svx_store_unscannable_attach_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_STORE_COUNTER.SVX_STORE_ENCRYPTED_ATTACH_COUNT:
                        tableStatistics.SetlblEncryptedAttachmentStore(storeData.Valid ? storeData.svx_store_encrypted_attach_count.ToString() : "-");
                        break;
                }
            }
        }

        /// <summary>
        /// Updates one SMTP label per counter change from the SMTP data object, writing "-" while
        /// the object is not valid. Each case pairs a counter id with its field and label exactly
        /// as ShowSMTPValues does; a new counter needs a case here and a line there, or it will
        /// update only on a full re-render or only on events.
        /// </summary>
        void SmtpDataObj_SmtpValueChanged(
            object sender, 
            SavexDefs.Counter.SVX_SMTP_COUNTER counter
        ) {
            if (Manipulations.check_gui_thread(this)) {
                return;
            }

            using (new Evtenia.Utils.Trace.Scope(
                "ActivityMonitorPane.SmtpDataObj_SmtpValueChanged"
            )) {
                var smtpData = (ActivityMonitorData.SMTPData)sender;
                switch (counter)
                {
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_RECEIVED_MSG_COUNT:
                        tableStatistics.SetlblMessageRecieved(smtpData.Valid ? smtpData.svx_smtp_received_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_BLOCKED_HOSTS_COUNT:
                        tableStatistics.SetlblBlockedHostsCount(smtpData.Valid ? smtpData.svx_smtp_blocked_hosts_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_BLOCKED_SENDERS_COUNT:
                        tableStatistics.SetlblBlockedSendersCount(smtpData.Valid ? smtpData.svx_smtp_blocked_senders_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_REJECTED_RECIPIENTS_COUNT:
                        tableStatistics.SetlblRejectedRecipientsCount(smtpData.Valid ? smtpData.svx_smtp_rejected_recipients_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INBOUND_INFECTED_MSG_COUNT:
                        tableStatistics.SetlblInboundInfectedMessages(smtpData.Valid ? smtpData.svx_smtp_inbound_infected_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INBOUND_ENCRYPTED_MSG_COUNT:
                        tableStatistics.SetlblInboundEncryptedMessages(smtpData.Valid ? smtpData.svx_smtp_inbound_encrypted_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INBOUND_ENCRYPTED_ATTACH_MSG_COUNT:
                        tableStatistics.SetlblInboundEncryptedAttachment(smtpData.Valid ? smtpData.svx_smtp_inbound_encrypted_attach_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INBOUND_SPAM_MSG_COUNT:
                        tableStatistics.SetlblInboundSpam(smtpData.Valid ? smtpData.svx_smtp_inbound_spam_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INBOUND_SUSPECTED_ATTACH_MSG_COUNT:
                        tableStatistics.SetlblInboundSuspectedAttacments(smtpData.Valid ? smtpData.svx_smtp_inbound_suspected_attach_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INBOUND_RESTRICTED_ATTACH_MSG_COUNT:
                        tableStatistics.SetlblInboundRestrictedAttacments(smtpData.Valid ? smtpData.svx_smtp_inbound_restricted_attach_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INBOUND_BLOCKED_PHRASE_MSG_COUNT:
                        tableStatistics.SetlblInboundBlockedPhrases(smtpData.Valid ? smtpData.svx_smtp_inbound_blocked_phrase_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INBOUND_OFFENSIVE_LANGUAGE_MSG_COUNT:
                        tableStatistics.SetlblInboundOffenciveLanguage(smtpData.Valid ? smtpData.svx_smtp_inbound_offensive_language_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INBOUND_QUAR_MSG_COUNT:
                        tableStatistics.SetlblInboundQuarantine(smtpData.Valid ? smtpData.svx_smtp_inbound_quar_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INBOUND_DELETED_MSG_COUNT:
                        tableStatistics.SetlblInboundDeleted(smtpData.Valid ? smtpData.svx_smtp_inbound_deleted_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INBOUND_DELIVERED_MSG_COUNT:
                        tableStatistics.SetlblInboundDelivered(smtpData.Valid ? smtpData.svx_smtp_inbound_delivered_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INBOUND_REPLACED_ATTACH_COUNT:
                        tableStatistics.SetlblInboundReplacedAttachments(smtpData.Valid ? smtpData.svx_smtp_inbound_replaced_attach_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INBOUND_UNSCANNABLE_MSG_COUNT:
                        tableStatistics.SetlblInboundUnscannable(smtpData.Valid ? smtpData.svx_smtp_inbound_unscannable_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_OUTBOUND_INFECTED_MSG_COUNT:
                        tableStatistics.SetlblOutboundInfectedMessages(smtpData.Valid ? smtpData.svx_smtp_outbound_infected_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_OUTBOUND_ENCRYPTED_MSG_COUNT:
                        tableStatistics.SetlblOutboundEncryptedMessages(smtpData.Valid ? smtpData.svx_smtp_outbound_encrypted_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_OUTBOUND_ENCRYPTED_ATTACH_MSG_COUNT:
                        tableStatistics.SetlblOutboundEncryptedAttachment(smtpData.Valid ? smtpData.svx_smtp_outbound_encrypted_attach_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_OUTBOUND_SUSPECTED_ATTACH_MSG_COUNT:
                        tableStatistics.SetlblOutboundSuspectedAttacments(smtpData.Valid ? smtpData.svx_smtp_outbound_suspected_attach_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_OUTBOUND_RESTRICTED_ATTACH_MSG_COUNT:
                        tableStatistics.SetlblOutboundRestrictedAttacments(smtpData.Valid ? smtpData.svx_smtp_outbound_restricted_attach_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_OUTBOUND_BLOCKED_PHRASE_MSG_COUNT:
                        tableStatistics.SetlblOutboundBlockedPhrases(smtpData.Valid ? smtpData.svx_smtp_outbound_blocked_phrase_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_OUTBOUND_OFFENSIVE_LANGUAGE_MSG_COUNT:
                        tableStatistics.SetlblOutboundOffenciveLanguage(smtpData.Valid ? smtpData.svx_smtp_outbound_offensive_language_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_OUTBOUND_QUAR_MSG_COUNT:
                        tableStatistics.SetlblOutboundQuarantine(smtpData.Valid ? smtpData.svx_smtp_outbound_quar_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_OUTBOUND_DELETED_MSG_COUNT:
                        tableStatistics.SetlblOutboundDeleted(smtpData.Valid ? smtpData.svx_smtp_outbound_deleted_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_OUTBOUND_DELIVERED_MSG_COUNT:
                        tableStatistics.SetlblOutboundDelivered(smtpData.Valid ? smtpData.svx_smtp_outbound_delivered_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_OUTBOUND_REPLACED_ATTACH_COUNT:
                        tableStatistics.SetlblOutboundReplacedAttachments(smtpData.Valid ? smtpData.svx_smtp_outbound_replaced_attach_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_OUTBOUND_UNSCANNABLE_MSG_COUNT:
                        tableStatistics.SetlblOutboundUnscannable(smtpData.Valid ? smtpData.svx_smtp_outbound_unscannable_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INTERNAL_INFECTED_MSG_COUNT:
                        tableStatistics.SetlblInternalInfectedMessages(smtpData.Valid ? smtpData.svx_smtp_internal_infected_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INTERNAL_ENCRYPTED_MSG_COUNT:
                        tableStatistics.SetlblInternalEncryptedMessages(smtpData.Valid ? smtpData.svx_smtp_internal_encrypted_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INTERNAL_ENCRYPTED_ATTACH_MSG_COUNT:
                        tableStatistics.SetLblInternalEncryptedAttachment(smtpData.Valid ? smtpData.svx_smtp_internal_encrypted_attach_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INTERNAL_SUSPECTED_ATTACH_MSG_COUNT:
                        tableStatistics.SetlblInternalSuspectedAttacments(smtpData.Valid ? smtpData.svx_smtp_internal_suspected_attach_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INTERNAL_RESTRICTED_ATTACH_MSG_COUNT:
                        tableStatistics.SetlblInternalRestrictedAttacments(smtpData.Valid ? smtpData.svx_smtp_internal_restricted_attach_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INTERNAL_BLOCKED_PHRASE_MSG_COUNT:
                        tableStatistics.SetlblInternalBlockedPhrases(smtpData.Valid ? smtpData.svx_smtp_internal_blocked_phrase_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INTERNAL_OFFENSIVE_LANGUAGE_MSG_COUNT:
                        tableStatistics.SetlblInternalOffenciveLanguage(smtpData.Valid ? smtpData.svx_smtp_internal_offensive_language_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INTERNAL_QUAR_MSG_COUNT:
                        tableStatistics.SetlblInternalQuarantine(smtpData.Valid ? smtpData.svx_smtp_internal_quar_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INTERNAL_DELETED_MSG_COUNT:
                        tableStatistics.SetlblInternalDeleted(smtpData.Valid ? smtpData.svx_smtp_internal_deleted_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INTERNAL_DELIVERED_MSG_COUNT:
                        tableStatistics.SetlblInternalDelivered(smtpData.Valid ? smtpData.svx_smtp_internal_delivered_msg_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INTERNAL_REPLACED_ATTACH_COUNT:
                        tableStatistics.SetlblInternalReplacedAttachments(smtpData.Valid ? smtpData.svx_smtp_internal_replaced_attach_count.ToString() : "-");
                        break;
                    case SavexDefs.Counter.SVX_SMTP_COUNTER.SVX_SMTP_INTERNAL_UNSCANNABLE_MSG_COUNT:
                        tableStatistics.SetlblInternalUnscannable(smtpData.Valid ? smtpData.svx_smtp_internal_unscannable_msg_count.ToString() : "-");
                        break;
                }
            }
        }
        #endregion

        #endregion Handle data events

        #region Connect/Disconnect Events

        /// <summary>
        /// Gives a beacon user a fresh job connection: it clears the log sink and disconnects any
        /// existing beacon, points AMPane at the pane, takes the job's status object from the
        /// server's ISavex as log sink, creates a COM ILocalServ and connects it to the server and
        /// then the job. Beacon is stored only after both connects succeed, so on failure it stays
        /// null and the next ConnectServer call retries. Each connect failure shows a message box
        /// and rethrows to the caller.
        /// </summary>
        private static
        void SetupNewBeaconUser(
            ActivityMonitorBusinessObject.BeaconUser beaconUser,
            string serverName,
            string jobName,
            ActivityMonitorPane ctrl
        )
        {
            //disconnect first
            beaconUser.LogSink = null;
            // The field is cleared before DisconnectFromJob, so if that call throws the user no
            // longer refers to the old beacon.
            ILocalServ old_beacon = beaconUser.Beacon;
            beaconUser.Beacon = null;
            if (old_beacon != null)
                old_beacon.DisconnectFromJob();

            //connect second
            beaconUser.AMPane = ctrl;
            // The status object is requested before any beacon exists; an exception here
            // propagates before the COM object is created, without a message box.
            beaconUser.LogSink = (SellaDex.IEvteniaLogSink)AdminManager
                //get savex interface
                .GetISavex(serverName)
                //for status of specified job
                .GetStatus(jobName);

            ILocalServ beacon;
            try
            {
                beacon = Evtenia.Utils.Com.CreateObject<ILocalServ, LocalServClass>(null);
                beacon.ConnectToServer(serverName);
            }
            catch
            {
                // A failed server connect leaves LogSink set but Beacon null.
                PMMessageBox.ShowBeconFailedMessage(
                    PMAdminControls
                        .Properties
                        .Resources
                        .ERROR_AM_PANE_BEACON_FAILED
                );
                throw;
            }

            try
            {
                beacon.ConnectToJob(jobName);
                beaconUser.Beacon = beacon;
            }
            catch
            {
                PMMessageBox.ShowBeconFailedMessage(
                    PMAdminControls
                        .Properties
                        .Resources
                        .ERROR_AM_PANE_BEACON_FAILED_COULD_BE_FIREWALL
                );
                // A beacon that reached the server but not the job is disconnected from the job
                // before the rethrow, and is never stored in Beacon.
                beacon.DisconnectFromJob();
                throw;
            }
        }
        #endregion
    
        #region Refresh Server
        /// <summary>
        /// Builds a fresh ActivityMonitorData for curr and fills it from the business objects for
        /// each job the row's Capabilities allow, choosing the SMTP or store view if none is chosen
        /// yet. It changes the row only through Manipulations.set_data and leaves controls alone.
        /// Whatever happens, the finally block hands the result to the row's SwapAdditionalData;
        /// after any exception that result is null.
        /// </summary>
        private
        void RefreshServer(
            GroupMemberServer svr_conn,
            ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject> curr
        )
        {
            using (new Evtenia.Utils.Trace.LogFuncScope())
            {
                ActivityMonitorData data = null;
                try {
                    //Just reload the data - must not modify controls - to avoid deadlocks
                    data = new ActivityMonitorData();

                    // Capability bits decide which parts are loaded; a null Capabilities loads
                    // nothing and leaves the new, empty data object to be handed over.
                    bool smtp_getdata = curr.Capabilities != null && ((curr.Capabilities.Value & PMX_CAPS.PMX_CAPS_SMTP) != 0);
                    bool store_getdata = curr.Capabilities != null && ((curr.Capabilities.Value & PMX_CAPS.PMX_CAPS_EXCHANGE) != 0);
                    // select_mode records whether a side was chosen earlier, and SMTP wins when
                    // both are supported. Example: SMTP and Exchange bits set with SmtpSelected
                    // null, so SmtpSelected becomes true and the store block skips the choice but
                    // still loads store values. Only Exchange set: SmtpSelected becomes false.
                    // Neither set: it stays null and DisplaySelectedTab keeps returning false.
                    bool select_mode = curr.SmtpSelected != null;

                    if (smtp_getdata)
                    {
                        using (new Evtenia.Utils.Trace.Scope(String.Format("SVR {0}: smtp is supported", curr.GetHashCode())))
                        {
                            if(!select_mode)
                            {
                                Manipulations.set_data(
                                    this,
                                    (ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject> s) =>
                                    {
                                        s.SmtpSelected = true;
                                    },
                                    curr
                                );
                                // The local flag is set directly instead of reading
                                // curr.SmtpSelected again, so the store block's decision does not
                                // depend on when set_data applies its change.
                                select_mode = true;
                            }

                            try
                            {
                                curr.AdditionalBusinessObject.SmtpBusinessObject.SetInitialValues(data.SmtpDataObj);
                            }
                            catch (Exception e)
                            {
                                Evtenia.Utils.Trace.LogException(e);
                                // Rethrown after logging so the outer catch discards the partial
                                // data and null is handed over instead.
                                throw;
                            }
                        }
                    }
                    if (store_getdata)
                    {
                        using (new Evtenia.Utils.Trace.Scope(String.Format("SVR {0}: store is supported", curr.GetHashCode())))
                        {
                            if(!select_mode)
                            {
                                Manipulations.set_data(
                                    this,
                                    (ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject> s) =>
                                    {
                                        s.SmtpSelected = false;
                                    },
                                    curr
                                );
                                select_mode = true;
                            }

                            try
                            {
                                curr.AdditionalBusinessObject.StoreBusinessObject.SetInitialValues(data.StoreDataObj);
                            }
                            catch (Exception e)
                            {
                                Evtenia.Utils.Trace.LogException(e);
                                throw;
                            }
                        }
                    }
                }
                catch
                {
                    // The outer catch takes every exception, including ones from set_data, and
                    // replaces the partial object with null; ShowCurrentData then shows "-" for
                    // all counters and returns false.
                    data = null;
                }
                finally
                {
                    //update additional data of this server listdata
                    Manipulations.set_data(
                        this,
                        (ActivityMonitorData d, ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject> s) =>
                        {
                            // The object built above, or null, is passed to set_data as an
                            // argument and handed to the row by reference.
                            s.SwapAdditionalData(ref d);
                        },
                        data,
                        curr
                    );
                }
            }
        }

        #endregion

        /// <summary>
        /// Sets start, stop and force-rescan from a job state: running turns stop and rescan on and
        /// start off; stopped turns start on and stop and rescan off; any other state or null turns
        /// start off, stop on and rescan off.
        /// </summary>
        private void
        SetButtonStatus(SavexDefs.JobStatus.SVX_JOB_STATUS? status)
        {
            if (status == SavexDefs.JobStatus.SVX_JOB_STATUS.SVX_JOB_STATE_RUNNING && status != null)
            {
                tableStatistics.tableLeftSelectioncs.BtnStartStatus = false;
                tableStatistics.tableLeftSelectioncs.BtnStopStatus = true;
                tableStatistics.tableLeftSelectioncs.BtnForceRescanStatus = true;
            }
            else if (status == SavexDefs.JobStatus.SVX_JOB_STATUS.SVX_JOB_STATE_STOPPED && status != null)
            {
                tableStatistics.tableLeftSelectioncs.BtnStartStatus = true;
                tableStatistics.tableLeftSelectioncs.BtnStopStatus = false;
                tableStatistics.tableLeftSelectioncs.BtnForceRescanStatus = false;
            }
            else
            {
                tableStatistics.tableLeftSelectioncs.BtnStartStatus = false;
                tableStatistics.tableLeftSelectioncs.BtnStopStatus = true;
                tableStatistics.tableLeftSelectioncs.BtnForceRescanStatus = false;
            }

        }

        /// <summary>
        /// Fires every 120000 ms (two minutes, set in the designer) between OnShow and OnHide and
        /// asks every row in the bound list, not just the current one, for new data. It needs
        /// dataManager to have been set by binding.
        /// </summary>
        private void
        timer1_Tick(object sender, System.EventArgs e)
        {
            foreach (ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject> svr in this.dataManager.List)
            {
                //makes additional data reload data and update display
                svr.NeedNewData();
            }
        }

        #region IResultPane Members

        /// <summary>
        /// Stores the admin manager used by OnShow and OnHide and repeats the culture copy made in
        /// the constructor for the calling thread.
        /// </summary>
        void
        IResultPane.Initialise(IAdminManager iAdminManager)
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            this.m_iAdminManager = iAdminManager;
        }

        /// <summary>
        /// Quiets the pane when it is hidden: the timer stops, the counter handlers and the row
        /// handler are removed (DetachPrevious also disconnects the row), every row is told it is
        /// no longer current, and the configuration is saved through m_iAdminManager. prev and
        /// prev_additional_data keep their objects so OnShow can attach to them again.
        /// </summary>
        void
        IResultPane.OnHide()
        {
            timer1.Stop();
            // Additional-data handlers come off first, in the same order ChangePrevObjects uses.
            DetachPreviousAdditionalData();
            DetachPrevious();
            foreach (ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject> svr in dataManager.List)
            {
                // Every row, including the one in prev, receives BecomeNotCurrent.
                svr.BecomeNotCurrent();
            }

            //save config in case user wants to leave Activity Monitor and never come back
            CheckConfigChange.SaveConfig(m_iAdminManager);
        }

        /// <summary>
        /// Starts the refresh timer and then either loads the server list or resumes the rows
        /// already loaded. With an empty list the servers are loaded on the thread pool via
        /// LoadServerEx and nothing is attached, since no row is current yet. Otherwise the
        /// handlers removed in OnHide are added back to prev, the current row is told it is current
        /// and every other row asks for new data. Any exception is caught and discarded.
        /// </summary>
        void
        IResultPane.OnShow()
        {
            try
            {
                timer1.Start();
                // data is created in ActivityMonitorPane_Load, so this relies on Load having run
                // before the first OnShow.
                if (!(data.Count > 0)) {
                    Manipulations.dump_to_threadpool(
                        () => {
                            serverGrid1.LoadServerEx<ActivityMonitorData, ActivityMonitorBusinessObject>(
                                m_iAdminManager,
                                data
                            );
                        }
                    );
                    return;
                }

                // Pairs with the detach calls in OnHide; calling OnShow twice without OnHide
                // between would add the handlers a second time.
                AttachPrevious();
                AttachPreviousAdditionalData();
                foreach (ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject> svr in dataManager.List)
                {
                    // Reference comparison between the current object and the row.
                    if (dataManager.Current == svr)
                    {
                        svr.BecomeCurrent();
                    }
                    else
                    {
                        // Rows other than the current one only request new data; the current one
                        // is handled by BecomeCurrent instead.
                        svr.NeedNewData();
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
        #endregion

        /// <summary>
        /// Only resizes the log area through SetLogHeight; called at the end of Load and after
        /// every splitter move.
        /// </summary>
        private void
        SetSplitterPaneWidth()
        {
            tableStatistics.SetLogHeight();
        }

        #region Button Event routines
        /// <summary>
        /// Prepares the pane when it first loads: the statistics area starts in the unavailable
        /// view, the binding list is created, the grid receives the four delegates it calls for
        /// refresh, connect, disconnect and reset, the list is sorted, and the list is bound
        /// through databs. Binding comes last; by the time tryDataBinding runs, the list is sorted
        /// and the grid already has its delegates.
        /// </summary>
        private void
        ActivityMonitorPane_Load(object sender, EventArgs e)
        {
            tableStatistics.HideStoreContents();
            tableStatistics.HideSMTPContents();
            tableStatistics.HideControls();
            tableStatistics.ShowUnavailable();

            data = new ServerBindingList<
                ActivityMonitorData, ActivityMonitorBusinessObject
            >(this);

            //define actions to be performed by the server grid
            serverGrid1.RefreshServerAdditionalData = (server) => {
                // Called by the grid to refresh one row: a pending reset marks the relevant data
                // invalid and then zeroes its business object, after which RefreshServer rebuilds
                // the row's additional data. The zeroing is skipped while the row has no
                // AdditionalData yet.
                using (new Evtenia.Utils.Trace.LogFuncScope()) {

                    //typed data
                    var curr = (
                        ServerListData<
                            ActivityMonitorData, ActivityMonitorBusinessObject
                        >
                    )server;

                    // The group name comes from the grid, and the group type is always
                    // PM_GROUP_SERVERS.
                    var server_name_conn = new GroupMemberServer(
                        curr.Name,
                        serverGrid1.GroupName,
                        (uint)GROUP_TYPE.PM_GROUP_SERVERS
                    );

                    if (curr.AdditionalData != null) { 
                        //clear data while not connectable  
                        if (curr.AdditionalBusinessObject.SmtpBusinessObject.ShouldZero) {
                            Manipulations.set_data(
                                this,
                                (ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject> svr) =>
                                {
                                    svr.AdditionalData.SmtpDataObj.Valid = false;
                                },
                                curr
                            );
                            curr.AdditionalBusinessObject.SmtpBusinessObject.Zero(this);
                        }
                        if (curr.AdditionalBusinessObject.StoreBusinessObject.ShouldZero) {
                            Manipulations.set_data(
                                this,
                                (ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject> svr) =>
                                {
                                    svr.AdditionalData.StoreDataObj.Valid = false;
                                },
                                curr
                            );
                            curr.AdditionalBusinessObject.StoreBusinessObject.Zero(this);
                        }

                    }

                    RefreshServer(
                        server_name_conn,
                        curr
                    );
                }
            };

            //handles invoking and anything else u want to do when trying to connect to the server
            serverGrid1.ConnectServer = (server) => {
                // Called by the grid to connect a row: for each supported job it sets up a beacon
                // user unless both its Beacon and LogSink are already present, using the job names
                // "SMTP" and "Realtime Store" that the start and stop buttons also use. Any
                // failure is logged, both beacons are taken off the row and disconnected from
                // their jobs, and false is returned; true means every supported job is connected.
                using (new Evtenia.Utils.Trace.LogFuncScope()) {
                     //typed data
                    var curr = (
                        ServerListData<
                            ActivityMonitorData, ActivityMonitorBusinessObject
                        >
                    )server;

                    try {
                        var has_smtp = curr.Capabilities != null && ((curr.Capabilities.Value & PMX_CAPS.PMX_CAPS_SMTP) != 0);
                        var has_store = curr.Capabilities != null && ((curr.Capabilities.Value & PMX_CAPS.PMX_CAPS_EXCHANGE) != 0);

                        if (has_smtp)
                        {
                            // A missing LogSink alone also triggers a full setup, which first
                            // disconnects any beacon still held.
                            if (curr.AdditionalBusinessObject.SmtpBusinessObject.Beacon == null || curr.AdditionalBusinessObject.SmtpBusinessObject.LogSink == null)
                            {
                                SetupNewBeaconUser(
                                    curr.AdditionalBusinessObject.SmtpBusinessObject,
                                    curr.Name,
                                    "SMTP",
                                    this
                                );
                            }
                        }

                        if (has_store)
                        {
                            if (curr.AdditionalBusinessObject.StoreBusinessObject.Beacon == null || curr.AdditionalBusinessObject.StoreBusinessObject.LogSink == null)
                            {
                                SetupNewBeaconUser(
                                    curr.AdditionalBusinessObject.StoreBusinessObject,
                                    curr.Name,
                                    "Realtime Store",
                                    this
                                );
                            }
                        }
                    }
                    catch (Exception exc) {
                        Evtenia.Utils.Trace.LogException(exc);

                        // Each Beacon field is set to null before DisconnectFromJob is called on
                        // the old object.
                        using (new Evtenia.Utils.Trace.Scope("Failed to fully connect, disconnect instead")) {
                            ILocalServ smtp_beacon = curr.AdditionalBusinessObject.SmtpBusinessObject.Beacon;
                            curr.AdditionalBusinessObject.SmtpBusinessObject.Beacon = null;
                            if (smtp_beacon != null)
                            {
                                smtp_beacon.DisconnectFromJob();
                            }
                            ILocalServ store_beacon = curr.AdditionalBusinessObject.StoreBusinessObject.Beacon;
                            curr.AdditionalBusinessObject.StoreBusinessObject.Beacon = null;
                            if (store_beacon != null)
                            {
                                store_beacon.DisconnectFromJob();
                            }
                        }
                        return false;
                    }

                    return true;
                }
            };

            //handles invoking and anything else u want to do when trying to disconnect from the server
            serverGrid1.DisconnectServer = (server) => {
                // Called by the grid to disconnect a row: each job's beacon is taken off its
                // business object and then disconnected from its job. LogSink stays set, but
                // because Beacon is null the next ConnectServer call runs the full setup again.
                using (new Evtenia.Utils.Trace.LogFuncScope()) {
                    //typed data
                    var curr = (
                        ServerListData<
                            ActivityMonitorData, ActivityMonitorBusinessObject
                        >
                    )server;

                    ILocalServ smtp_beacon = curr.AdditionalBusinessObject.SmtpBusinessObject.Beacon;
                    curr.AdditionalBusinessObject.SmtpBusinessObject.Beacon = null;
                    if (smtp_beacon != null)
                    {
                        smtp_beacon.DisconnectFromJob();
                    }
                    ILocalServ store_beacon = curr.AdditionalBusinessObject.StoreBusinessObject.Beacon;
                    curr.AdditionalBusinessObject.StoreBusinessObject.Beacon = null;

                    if (store_beacon != null)
                    {
                        store_beacon.DisconnectFromJob();
                    }
                }
            };

            serverGrid1.ResetServerAdditionalData = (server) => {
                // Called by the grid to reset a row: it only marks the SMTP and store data objects
                // invalid, each if present, without zeroing them or going through set_data.
                using (new Evtenia.Utils.Trace.LogFuncScope()) {
                    //typed data
                    var curr = (
                        ServerListData<
                            ActivityMonitorData, ActivityMonitorBusinessObject
                        >
                    )server;

                    if (curr.AdditionalData != null)
                    {
                        if(curr.AdditionalData.SmtpDataObj != null)
                            curr.AdditionalData.SmtpDataObj.Valid = false;
                        if (curr.AdditionalData.StoreDataObj != null)
                            curr.AdditionalData.StoreDataObj.Valid = false;
                    }
                }
            };

            // Sort properties are looked up on the non-generic ServerListData type by exact,
            // case-sensitive name.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(ServerListData));
            
            //sorting -- by  default by "SortStatus" and "Name"
            ListSortDescription sortdesc_sortstatus = new ListSortDescription(
                properties.Find("SortStatus",false),
                ListSortDirection.Ascending
            );
            ListSortDescription sortdesc_name = new ListSortDescription(
               properties.Find("Name", false),
               ListSortDirection.Ascending
            );

            // The list order is the sort priority: SortStatus first, then Name for rows with equal
            // status, both ascending.
            var list = new List<ListSortDescription>();
            list.Add(sortdesc_sortstatus);
            list.Add(sortdesc_name);

            data.ApplySort(new ListSortDescriptionCollection(list.ToArray()));

            // The chain is data, then databs, then DataSource; the DataSource setter passes databs
            // to the grid and calls tryDataBinding.
            databs.DataSource = data;

            DataSource = databs;

            // Sizes the log area once the controls exist.
            SetSplitterPaneWidth();
        }

        private void
        splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            SetSplitterPaneWidth();
        }

        /// <summary>
        /// Starts the job for the side shown for the current row, reads the job's new state from
        /// the server and stores it in a copy of MaybeData that is swapped into the row, so only
        /// that one job's state changes. The force-rescan button is then made to match the stop
        /// button and focus goes to stop. Failures are logged and shown as a connection-lost error;
        /// a null SmtpSelected also ends there because .Value throws.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject> curr =
                    (ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject>)dataManager.Current;
                ISavex savex = AdminManager.GetISavex(curr.Name);
                GroupMemberServer groupmember = new GroupMemberServer(curr.Name, this.serverGrid1.GroupName, (uint)GROUP_TYPE.PM_GROUP_SERVERS);

                // The copy starts from the row's current MaybeData and then gets one new job
                // state; SwapMaybeData receives it by reference.
                var fake = new ServerListData.OtherServerListData(curr.MaybeData);

                if (curr.SmtpSelected.Value)
                {
                    savex.StartJob("SMTP");
                    fake.SMTPJobState = groupmember.GetJobState("SMTP");
                }
                else
                {
                    savex.StartJob("Realtime Store");
                    fake.STOREJobState = groupmember.GetJobState("Realtime Store");
                }
                curr.SwapMaybeData(ref fake);

                this.tableStatistics.tableLeftSelectioncs.BtnForceRescanStatus = this.tableStatistics.tableLeftSelectioncs.BtnStopStatus;
                this.tableStatistics.tableLeftSelectioncs.BtnStopSetFocus();

            }
            catch (Exception err)
            {
                Evtenia.Utils.Trace.LogException(err);
                PMMessageBox.ShowError(
                    PMAdminControls
                        .Properties
                        .Resources
                        .CONNECTION_TO_SERVER_LOST_TRY_AGAIN,
                    err.Message
                );
            }
        }

        /// <summary>
        /// Counterpart of btnStart_Click for stopping: stops the selected side's job, stores its
        /// re-read state in a copy of MaybeData swapped into the row, matches the rescan button to
        /// the stop button and moves focus to start.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            try
            {
                ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject> curr =
                    (ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject>)dataManager.Current;
                ISavex savex = AdminManager.GetISavex(curr.Name);
                GroupMemberServer groupmember = new GroupMemberServer(curr.Name, this.serverGrid1.GroupName, (uint)GROUP_TYPE.PM_GROUP_SERVERS);

                var fake = new ServerListData.OtherServerListData(curr.MaybeData);

                if (curr.SmtpSelected.Value)
                {
                    savex.StopJob("SMTP");
                    fake.SMTPJobState = groupmember.GetJobState("SMTP");
                }
                else
                {
                    savex.StopJob("Realtime Store");
                    fake.STOREJobState = groupmember.GetJobState("Realtime Store");
                }
                curr.SwapMaybeData(ref fake);

                this.tableStatistics.tableLeftSelectioncs.BtnForceRescanStatus = this.tableStatistics.tableLeftSelectioncs.BtnStopStatus;
                this.tableStatistics.tableLeftSelectioncs.BtnStartSetFocus();
            }
            catch (Exception err)
            {
                Evtenia.Utils.Trace.LogException(err);
                PMMessageBox.ShowError(
                    PMAdminControls
                        .Properties
                        .Resources
                        .CONNECTION_TO_SERVER_LOST_TRY_AGAIN,
                    err.Message
                );
            }
        }

        /// <summary>
        /// Selects the SMTP side for the current row; any exception, such as a missing current row,
        /// is swallowed.
        /// </summary>
        private void btnSmtp_Click(object sender, EventArgs e)
        {
            try
            {
                ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject> curr =
                    (ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject>)dataManager.Current;

                curr.SmtpSelected = true;
            }
            catch
            { }
        }

        /// <summary>
        /// Selects the store side for the current row; exceptions are swallowed as in
        /// btnSmtp_Click.
        /// </summary>
        private void btnExchange_Click(object sender, EventArgs e)
        {
            try
            {
                ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject> curr =
                    (ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject>)dataManager.Current;

                curr.SmtpSelected = false;
            }
            catch
            { }
        }

        /// <summary>
        /// Switches the statistics area to the SMTP view: contents, tab images, group box height
        /// and log height are set at once, while the visibility of the two counter panels is queued
        /// with BeginInvoke and applies after the current message has been handled. Without the
        /// anti-spam capability the inbound spam label shows the short not-applicable text.
        /// </summary>
        private void ShowSMTPCounters(ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject> curr)
        {
            tableStatistics.HideStoreContents();
            tableStatistics.ShowSMTPContents();

            // Example: Capabilities with PMX_CAPS_SMTP but not PMX_CAPS_ANTI_SPAM makes inbound
            // spam show NOT_APPLICABLE_SHORT, replacing the count written earlier by
            // ShowSMTPValues.
            bool cap_anti_spam = curr.Capabilities != null && ((curr.Capabilities.Value & PMX_CAPS.PMX_CAPS_ANTI_SPAM) != 0);


            if (!cap_anti_spam)
            {
                tableStatistics.SetlblInboundSpam(PMAdminControls.Properties.Resources.NOT_APPLICABLE_SHORT);
            }
            
            tableStatistics.btnSmtp.BackgroundImage = global::PMAdminControls.Properties.Resources.tab_active;
            tableStatistics.btnExchange.BackgroundImage = global::PMAdminControls.Properties.Resources.tab_inactive;
            tableStatistics.SetGrBoxHeight(true);
            
            tableStatistics.SetLogHeight();

            // BeginInvoke needs the panel's window handle to exist; the visibility change runs
            // later on the panel's UI thread.
            tableStatistics.exchangeStore1.BeginInvoke(new System.Action(() => { tableStatistics.exchangeStore1.Visible = false; }));

            tableStatistics.stmpCounters.BeginInvoke(new System.Action(() => { tableStatistics.stmpCounters.Visible = true; }));
        }

        /// <summary>
        /// Store-view counterpart of ShowSMTPCounters, with the tab images and panel visibility
        /// reversed and SetGrBoxHeight(false).
        /// </summary>
        private void ShowStoreCounters()
        {
            tableStatistics.HideSMTPContents();
            tableStatistics.ShowStoreContents();

            

            tableStatistics.btnExchange.BackgroundImage = global::PMAdminControls.Properties.Resources.tab_active;
            tableStatistics.btnSmtp.BackgroundImage = global::PMAdminControls.Properties.Resources.tab_inactive;
            tableStatistics.SetGrBoxHeight(false);

            tableStatistics.SetLogHeight();

            tableStatistics.exchangeStore1.BeginInvoke(new System.Action(() => { tableStatistics.exchangeStore1.Visible = true; }));

            tableStatistics.stmpCounters.BeginInvoke(new System.Action(() => { tableStatistics.stmpCounters.Visible = false; }));
        }

        /// <summary>
        /// Requests a reset of the counters for the side shown: it only sets ShouldZero on that
        /// business object, clears both log lists and asks the row for new data. The zeroing itself
        /// happens in the RefreshServerAdditionalData delegate installed in Load. Exceptions are
        /// swallowed.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            try
            {
                ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject>
                    curr = (ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject>)dataManager.Current;

                if (curr.SmtpSelected.Value) {
                    curr.AdditionalBusinessObject.SmtpBusinessObject.ShouldZero = true;
                } else {
                    curr.AdditionalBusinessObject.StoreBusinessObject.ShouldZero = true;
                }

                tableStatistics.listSMTPLog.Items.Clear();
                tableStatistics.listStoreLog.Items.Clear();

                //check for updates now
                curr.NeedNewData();
            }
            catch
            { }
        }

        /// <summary>
        /// Asks the current row's server for a store rescan through its store scan manager; a
        /// failure is shown as a connection-lost error without being logged.
        /// </summary>
        private void btnForceRescan_Click(object sender, EventArgs e)
        {
            try
            {
                ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject> curr =
                    (ServerListData<ActivityMonitorData, ActivityMonitorBusinessObject>)dataManager.Current;

                ISavex savex = AdminManager.GetISavex(curr.Name);
                ISavStoreScanManager storemgr = savex.GetStoreScanManager();

                storemgr.ForceStoreRescan();
            }
            catch (Exception err)
            {
                PMMessageBox.ShowError(
                    PMAdminControls
                        .Properties
                        .Resources
                        .CONNECTION_TO_SERVER_LOST_TRY_AGAIN,
                    err.Message
                );
            }
        }
        #endregion

        #region SMTP and Store Labels Display
        /// <summary>
        /// Writes every SMTP label in one pass: the count when smtp is non-null and Valid,
        /// otherwise "-". It must list the same counters and labels as
        /// SmtpDataObj_SmtpValueChanged.
        /// </summary>
        private void ShowSMTPValues(ActivityMonitorData.SMTPData smtp)
        {
            bool smtp_valid = smtp != null && smtp.Valid;

            tableStatistics.SetlblMessageRecieved(smtp_valid ? smtp.svx_smtp_received_msg_count.ToString() : "-");
            tableStatistics.SetlblBlockedHostsCount(smtp_valid ? smtp.svx_smtp_blocked_hosts_count.ToString() : "-");
            tableStatistics.SetlblBlockedSendersCount(smtp_valid ? smtp.svx_smtp_blocked_senders_count.ToString() : "-");
            tableStatistics.SetlblRejectedRecipientsCount(smtp_valid ? smtp.svx_smtp_rejected_recipients_count.ToString() : "-");
            tableStatistics.SetlblInboundInfectedMessages(smtp_valid ? smtp.svx_smtp_inbound_infected_msg_count.ToString() : "-");
            tableStatistics.SetlblInboundEncryptedMessages(smtp_valid ? smtp.svx_smtp_inbound_encrypted_msg_count.ToString() : "-");
            tableStatistics.SetlblInboundEncryptedAttachment(smtp_valid ? smtp.svx_smtp_inbound_encrypted_attach_msg_count.ToString() : "-");
            tableStatistics.SetlblInboundSpam(smtp_valid ? smtp.svx_smtp_inbound_spam_msg_count.ToString() : "-");
            tableStatistics.SetlblInboundSuspectedAttacments(smtp_valid ? smtp.svx_smtp_inbound_suspected_attach_msg_count.ToString() : "-");
            tableStatistics.SetlblInboundRestrictedAttacments(smtp_valid ? smtp.svx_smtp_inbound_restricted_attach_msg_count.ToString() : "-");
            tableStatistics.SetlblInboundBlockedPhrases(smtp_valid ? smtp.svx_smtp_inbound_blocked_phrase_msg_count.ToString() : "-");
            tableStatistics.SetlblInboundOffenciveLanguage(smtp_valid ? smtp.svx_smtp_inbound_offensive_language_msg_count.ToString() : "-");
            tableStatistics.SetlblInboundQuarantine(smtp_valid ? smtp.svx_smtp_inbound_quar_msg_count.ToString() : "-");
            tableStatistics.SetlblInboundDeleted(smtp_valid ? smtp.svx_smtp_inbound_deleted_msg_count.ToString() : "-");
            tableStatistics.SetlblInboundDelivered(smtp_valid ? smtp.svx_smtp_inbound_delivered_msg_count.ToString() : "-");
            tableStatistics.SetlblInboundReplacedAttachments(smtp_valid ? smtp.svx_smtp_inbound_replaced_attach_count.ToString() : "-");
            tableStatistics.SetlblInboundUnscannable(smtp_valid ? smtp.svx_smtp_inbound_unscannable_msg_count.ToString() : "-");
            tableStatistics.SetlblOutboundInfectedMessages(smtp_valid ? smtp.svx_smtp_outbound_infected_msg_count.ToString() : "-");
            tableStatistics.SetlblOutboundEncryptedMessages(smtp_valid ? smtp.svx_smtp_outbound_encrypted_msg_count.ToString() : "-");
            tableStatistics.SetlblOutboundEncryptedAttachment(smtp_valid ? smtp.svx_smtp_outbound_encrypted_attach_msg_count.ToString() : "-");
            tableStatistics.SetlblOutboundSuspectedAttacments(smtp_valid ? smtp.svx_smtp_outbound_suspected_attach_msg_count.ToString() : "-");
            tableStatistics.SetlblOutboundRestrictedAttacments(smtp_valid ? smtp.svx_smtp_outbound_restricted_attach_msg_count.ToString() : "-");
            tableStatistics.SetlblOutboundBlockedPhrases(smtp_valid ? smtp.svx_smtp_outbound_blocked_phrase_msg_count.ToString() : "-");
            tableStatistics.SetlblOutboundOffenciveLanguage(smtp_valid ? smtp.svx_smtp_outbound_offensive_language_msg_count.ToString() : "-");
            tableStatistics.SetlblOutboundQuarantine(smtp_valid ? smtp.svx_smtp_outbound_quar_msg_count.ToString() : "-");
            tableStatistics.SetlblOutboundDeleted(smtp_valid ? smtp.svx_smtp_outbound_deleted_msg_count.ToString() : "-");
            tableStatistics.SetlblOutboundDelivered(smtp_valid ? smtp.svx_smtp_outbound_delivered_msg_count.ToString() : "-");
            tableStatistics.SetlblOutboundReplacedAttachments(smtp_valid ? smtp.svx_smtp_outbound_replaced_attach_count.ToString() : "-");
            tableStatistics.SetlblOutboundUnscannable(smtp_valid ? smtp.svx_smtp_outbound_unscannable_msg_count.ToString() : "-");
            tableStatistics.SetlblInternalInfectedMessages(smtp_valid ? smtp.svx_smtp_internal_infected_msg_count.ToString() : "-");
            tableStatistics.SetlblInternalEncryptedMessages(smtp_valid ? smtp.svx_smtp_internal_encrypted_msg_count.ToString() : "-");
            tableStatistics.SetLblInternalEncryptedAttachment(smtp_valid ? smtp.svx_smtp_internal_encrypted_attach_msg_count.ToString() : "-");
            tableStatistics.SetlblInternalSuspectedAttacments(smtp_valid ? smtp.svx_smtp_internal_suspected_attach_msg_count.ToString() : "-");
            tableStatistics.SetlblInternalRestrictedAttacments(smtp_valid ? smtp.svx_smtp_internal_restricted_attach_msg_count.ToString() : "-");
            tableStatistics.SetlblInternalBlockedPhrases(smtp_valid ? smtp.svx_smtp_internal_blocked_phrase_msg_count.ToString() : "-");
            tableStatistics.SetlblInternalOffenciveLanguage(smtp_valid ? smtp.svx_smtp_internal_offensive_language_msg_count.ToString() : "-");
            tableStatistics.SetlblInternalQuarantine(smtp_valid ? smtp.svx_smtp_internal_quar_msg_count.ToString() : "-");
            tableStatistics.SetlblInternalDeleted(smtp_valid ? smtp.svx_smtp_internal_deleted_msg_count.ToString() : "-");
            tableStatistics.SetlblInternalDelivered(smtp_valid ? smtp.svx_smtp_internal_delivered_msg_count.ToString() : "-");
            tableStatistics.SetlblInternalReplacedAttachments(smtp_valid ? smtp.svx_smtp_internal_replaced_attach_count.ToString() : "-");
            tableStatistics.SetlblInternalUnscannable(smtp_valid ? smtp.svx_smtp_internal_unscannable_msg_count.ToString() : "-");
        }

        /// <summary>
        /// Store counterpart: the six store labels get their counts when store is non-null and
        /// Valid, otherwise "-".
        /// </summary>
        private void ShowStoreValues(ActivityMonitorData.StoreData store)
        {
            bool store_valid = store != null && store.Valid;

            tableStatistics.SetlblAttachmentInfected(store_valid ? store.svx_store_infected_attach_count.ToString() : "-");
            tableStatistics.SetlblAttachmentScanned(store_valid ? store.svx_store_processed_attach_count.ToString() : "-");
            tableStatistics.SetlblAttachmentQuarantined(store_valid ? store.svx_store_quarantined_attach_count.ToString() : "-");
            tableStatistics.SetlblAttachmentReplaced(store_valid ? store.svx_store_replaced_attach_count.ToString() : "-");
            tableStatistics.SetlblAttachmentUnscannable(store_valid ? store.svx_store_unscannable_attach_count.ToString() : "-");
            tableStatistics.SetlblEncryptedAttachmentStore(store_valid ? store.svx_store_encrypted_attach_count.ToString() : "-");
        }
        #endregion

        #region Log Entries
        /// <summary>
        /// Adds a log line for server to the SMTP list when smtp is true and to the store list
        /// otherwise, but only while that server is the current row; lines for other servers are
        /// dropped, not buffered. With MaxLines 2000 the oldest line goes once a list holds 2001,
        /// so a list filled only through here stays at 2001 lines or fewer.
        /// </summary>
        internal void AppendLogEntry(string s, ServerListData server, bool smtp)
        {
            // Reference comparison with the current row.
            if (server != dataManager.Current)
                return;

            ListBox list = smtp ? tableStatistics.listSMTPLog : tableStatistics.listStoreLog;
            if (list.Items.Count > MaxLines)
                list.Items.RemoveAt(0); //Remove old lines
            list.Items.Add(s);
        }
        #endregion
    }
}
