/*
 * Shows a statistics dashboard for one server at a time: a server grid beside counters and four
 * line charts for message volume, spam percentage, virus percentage and quarantine database size.
 * The pane and the grid bind to one shared server list. The currency manager's current item
 * decides which server is drawn, and that item's PropertyChanged redraws the pane when its data
 * arrives. Data for a server is fetched through the grid's RefreshServerAdditionalData callback:
 * RefreshServer queries the server, fills a new DashBoardData and hands it back to the item.
 * UpdateStatistics then shows or hides rows by capability bits, and ShowCurrentData formats the
 * counters and rebuilds the charts through MakeAndUseSeries and ChartYRanges. OnShow and a
 * two-minute timer ask servers for new data, and OnShow expects Load to have already created the
 * list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PMAdminControls.CustomControls;
using PMAdminControls.Utils;
using Evtenia.Utils;
using System.Threading;

namespace PMAdminControls
{
    /// <summary>
    /// User control class which represents the Dashboard view
    /// Refer to UDD Design Specification Section 2.3.2.2 for details
    /// </summary>
    [Guid("8EC19AA4-E71C-4A9B-A2E8-BA145C51BDF1")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class DashboardPane : UserControl, IResultPane
    {
        /// <summary>
        /// Prefix for the help address of each top-virus entry. SetVirusLinkData appends the virus
        /// name to it and stores the result in the text box's Tag, which the click handlers open.
        /// </summary>
        private static readonly string evteniaLink = Properties.Resources.EVTENIA_VIRUS_ANALYSIS_LINK;

        /// <summary>
        /// Set once through IResultPane.Initialise. Both the server-list load in OnShow and the
        /// configuration save in OnHide use it.
        /// </summary>
        private IAdminManager m_iAdminManager;
        /// <summary>
        /// Backing field for DataSource. Load sets it to the databs BindingSource, whose own source
        /// is the server binding list.
        /// </summary>
        private object dataSource;
        private string dataMember;
        /// <summary>
        /// Currency manager that tryDataBinding finds for DataSource and DataMember in this
        /// control's BindingContext. Its Current item is the server the dashboard shows, and its
        /// List is what the timer and OnShow walk.
        /// </summary>
        private CurrencyManager dataManager;

        private enum FETCH_DATA
        {
            GET_FULL = 0,
            GET_DELTA
        }

        /// <summary>
        /// Size units for quarantine figures. GetUnitSize maps each unit to its byte count in
        /// powers of 1024, and GetUnitName maps it to its display text.
        /// </summary>
        private enum Units
        {
            Bytes = 0,
            KB = 1,
            MB = 2,
            GB = 3
        }

        /// <summary>
        /// Server item this pane is subscribed to for PropertyChanged. It is kept so the handler
        /// can be removed when another item becomes current, and the PositionChanged handler
        /// compares it with Current.
        /// </summary>
        private ServerListData<DashBoardData, DashboardBusinessObject> prev;
        /// <summary>
        /// Binding list shared with serverGrid1 through databs. It is created in Load and filled by
        /// ServerGrid.LoadServerEx, which OnShow starts.
        /// </summary>
        private ServerBindingList<DashBoardData, DashboardBusinessObject> data;

        /// <summary>
        /// Clears the designer-made chart series, areas and legends so every chart is built only in
        /// code. It then shows the no-data state until a server becomes current.
        /// </summary>
        public DashboardPane()
        {
            // Makes the UI culture match the formatting culture, so resource strings are looked up
            // in the same culture that formats numbers and dates on this thread.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;

            Manipulations.SetFontSize(this);
            InitializeComponent();

            // Clear the prefabricated charts
            chartQuarantine.Series.Clear();
            chartQuarantine.ChartAreas.Clear();
            chartQuarantine.Legends.Clear();

            chartMessageVol.Series.Clear();
            chartMessageVol.ChartAreas.Clear();
            chartMessageVol.Legends.Clear();

            chartSpam.Series.Clear();
            chartSpam.ChartAreas.Clear();
            chartSpam.Legends.Clear();

            chartVirus.Series.Clear();
            chartVirus.ChartAreas.Clear();
            chartVirus.Legends.Clear();

            // With null, every counter shows a dash, the quarantine titles show placeholders and
            // all four charts get the flat empty layout.
            ShowCurrentData(null);
        }

        [Category("Data"), DefaultValue(null), TypeConverter("System.Windows.Forms.Design.DataSourceConverter, System.Design")]
        public Object DataSource
        {
            get { return dataSource; }
            // Setting the same object again is ignored. A new source is also given to serverGrid1,
            // so the grid and this pane bind the same list, and tryDataBinding then hooks the
            // currency manager for it.
            set
            {
                if (dataSource == value)
                    return;

                dataSource = value;
                serverGrid1.DataSource = dataSource;
                tryDataBinding();
            }
        }

        [Category("Data"), DefaultValue(""), Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        public string DataMember
        {
            get { return dataMember; }
            // Forwarded to serverGrid1 as DataSource is. The currency manager is looked up again
            // because the member changes which list is bound.
            set
            {
                if (dataMember == value)
                    return;

                dataMember = value;
                serverGrid1.DataMember = dataMember;
                tryDataBinding();
            }
        }

        /// <summary>
        /// A new BindingContext gives a different currency manager for the same source, so the
        /// handlers are moved to it before the base class raises the event.
        /// </summary>
        protected override void OnBindingContextChanged(EventArgs e)
        {
            tryDataBinding();
            base.OnBindingContextChanged(e);
        }

        /// <summary>
        /// Finds the currency manager for the current DataSource and DataMember and moves the
        /// CurrentChanged and PositionChanged handlers to it. Nothing changes in any of these
        /// cases: the source or BindingContext is missing, the member is not valid for the source,
        /// or the manager found is already the hooked one. Repeated calls from the two setters and
        /// OnBindingContextChanged therefore never attach the handlers twice.
        /// </summary>
        private void tryDataBinding()
        {
            if (DataSource == null)
                return;

            // OnBindingContextChanged calls this again once a context exists, so returning here
            // only postpones the hookup.
            if (base.BindingContext == null)
                return;

            CurrencyManager cm;
            try
            {
                // The BindingContext indexer throws ArgumentException when DataMember does not
                // name a list of the source, and the existing binding is then left as it was.
                cm = (CurrencyManager)this.BindingContext[this.DataSource, this.DataMember];
            }
            catch (ArgumentException)
            {
                return;
            }

            if (this.dataManager == cm)
                return;

            // Detaching from the old manager first stops a replaced manager from still driving
            // this pane.
            if (this.dataManager != null)
            {
                this.dataManager.CurrentChanged -= new EventHandler(dataManager_CurrentChanged);
                this.dataManager.PositionChanged -= new EventHandler(dataManager_PositionChanged);
            }

            this.dataManager = cm;

            if (this.dataManager != null)
            {
                this.dataManager.CurrentChanged += new EventHandler(dataManager_CurrentChanged);
                this.dataManager.PositionChanged += new EventHandler(dataManager_PositionChanged);
            }
        }

        // Mono's CurrencyManager raises no CurrentChanged when the first item comes (position -1 to 0), only PositionChanged
        private void dataManager_PositionChanged(object sender, EventArgs e)
        {
            // Forwards only when the item really changed, so a position move that CurrentChanged
            // already handled is not redrawn and re-subscribed a second time.
            if (prev != this.dataManager.Current)
                dataManager_CurrentChanged(sender, e);
        }

        /// <summary>
        /// Moves the PropertyChanged subscription from the previous server item to the new current
        /// one, so only the shown server's changes redraw the pane, and then draws it at once. The
        /// cast assumes each list item is a ServerListData carrying dashboard data.
        /// </summary>
        private void dataManager_CurrentChanged(object sender, EventArgs e)
        {
            if (Manipulations.check_gui_thread(this))
                return;

            // Removing the old handler first stops changes on a server that is no longer selected
            // from repainting the pane.
            if (prev != null)
                    prev.PropertyChanged -= new PropertyChangedEventHandler(curr_PropertyChanged);
            ServerListData<DashBoardData, DashboardBusinessObject> curr = (ServerListData<DashBoardData, DashboardBusinessObject>)this.dataManager.Current;
            prev = curr;
            curr.PropertyChanged += new PropertyChangedEventHandler(curr_PropertyChanged);

            UpdateStatistics(curr);
        }

        /// <summary>
        /// Redraws the statistics area for one server with layouts suspended, so the many row shows
        /// and hides below cost a single layout pass at the end. The finally block resumes every
        /// suspended layout even when drawing throws.
        /// </summary>
        private void UpdateStatistics(ServerListData<DashBoardData, DashboardBusinessObject> curr)
        {
            List<Control> individualLayouts = new List<Control>();
            // Only Control entries of the components container are suspended, because non-control
            // components have no layout.
            foreach (System.ComponentModel.Component subcomponent in this.components.Components)
            {
                Control subcontrol = subcomponent as System.Windows.Forms.Control; // in particular exclude UC resources
                if (subcontrol != null)
                    individualLayouts.Add(subcontrol);
            }
            this.SuspendLayout();
            foreach (Control c in individualLayouts)
            {
                c.SuspendLayout();
            }

            try
            {
                this.lblServerName.Text = curr.Name;
                
                // Compute most useful enablement of UI
                spinner.Visible = curr.LoadingAdditionalData;
                // Unless both MaybeData and AdditionalData are present, the whole
                // counts-and-graphs split is hidden and the unavailable notice takes its row. The
                // capability checks below run only when data exists.
                if (curr.MaybeData == null || curr.AdditionalData == null)
                {
                    Manipulations.HideRowOfControl(tableLayoutPanel3, countsVsGraphs);
                    Manipulations.ShowRowOfControlPercent(tableLayoutPanel3, lblUnavailable);
                }
                else
                {
                    // Values are written into the controls before their rows are shown, so the
                    // first layout already has the new texts.
                    ShowCurrentData(curr.AdditionalData);

                    Manipulations.HideRowOfControl(tableLayoutPanel3, lblUnavailable);
                    Manipulations.ShowRowOfControlAutoSize(tableLayoutPanel3, countsVsGraphs);

                    // Each flag is true only when Capabilities has a value and the matching bit is
                    // set. A server with no capability value therefore has the store, SMTP and
                    // spam rows all hidden.
                    bool smtpCapable = curr.Capabilities != null && 0 != (curr.Capabilities.Value & autoconfigLib.PMX_CAPS.PMX_CAPS_SMTP);
                    bool exchangeCapable = curr.Capabilities != null && 0 != (curr.Capabilities.Value & autoconfigLib.PMX_CAPS.PMX_CAPS_EXCHANGE);
                    bool isAntiSpamCapable = curr.Capabilities != null && 0 != (curr.Capabilities.Value & autoconfigLib.PMX_CAPS.PMX_CAPS_ANTI_SPAM);

                    // The three switches are independent of each other. The Exchange bit governs
                    // the store counters. The SMTP bit governs the message, average and virus
                    // counters along with the message-volume and virus charts. The anti-spam bit
                    // governs the spam counter and chart.
                    if (exchangeCapable)
                    {
                        ShowStoreCounters();
                    }
                    else
                    {
                        HideStoreCounters();
                    }

                    if (smtpCapable)
                    {
                        ShowSMTPNonSpamCountersAndGraphs();
                    }
                    else
                    {
                        HideSMTPNonSpamCountersAndGraphs();
                    }
                    if (isAntiSpamCapable)
                    {
                        ShowSMTPSpamCountersAndGraphs();
                    }
                    else
                    {
                        HideSMTPSpamCountersAndGraphs();
                    }
                }
            }
            finally
            {
                foreach (Control c in individualLayouts)
                {
                    c.ResumeLayout(false);
                }
                this.ResumeLayout(false);
                // Layouts were resumed without performing layout, so this one explicit pass
                // applies every change made above.
                this.PerformLayout();
            }
        }

        /// <summary>
        /// Redraws on any property change of the current server. When Name or Capabilities change,
        /// it also asks for a fresh fetch, because RefreshCounters picks the sections to query from
        /// the capability bits and RefreshServer connects using the name.
        /// </summary>
        void curr_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Manipulations.check_gui_thread(this))
                return;

            // The item drawn is the manager's current one, not the sender.
            ServerListData<DashBoardData, DashboardBusinessObject> curr = (ServerListData<DashBoardData, DashboardBusinessObject>)this.dataManager.Current;
            UpdateStatistics(curr);

            if (e.PropertyName == "Name" || e.PropertyName == "Capabilities")
            {
                Trace.LogInf(String.Format("SVR {0}: Property {1} has changed, make sure we update again now that we can do more",
                                       curr.GetHashCode(), e.PropertyName));
                curr.NeedNewData();
            }
        }

        /// <summary>
        /// Writes one server's DashBoardData into all counters and rebuilds the four charts. Null
        /// means no data and produces placeholder texts and empty charts. Each Refresh_ method
        /// catches and logs its own exceptions, so a failing series does not stop the other charts
        /// or the counters.
        /// </summary>
        private void ShowCurrentData(DashBoardData additionalData)
        {
            // Charts are rebuilt first, and each refresh method decides on its own whether it has
            // data to plot.
            Refresh_QuarDbSizeGraph(additionalData);
            Refresh_VirusVolumeGraph(additionalData);
            Refresh_SpamVolumeGraph(additionalData);
            Refresh_MessageVolumeGraph(additionalData);

            if (additionalData == null)
            {
                SetCounterData(lblQuarFolder, null);
                lblQuarFolderTitle.Text = String.Format(PMAdminControls.Properties.Resources.QUAR_DB_FOLDER_SIZE_TITLE, "---");
                SetCounterData(lblQuarDatabase, null);
                lblQuarDBTitle.Text = String.Format(PMAdminControls.Properties.Resources.QUAR_DB_SIZE_TITLE, "---");
                SetVirusLinkData(lnkVirus1, null);
                SetVirusLinkData(lnkVirus2, null);
                SetVirusLinkData(lnkVirus3, null);
                SetCounterData(lblStoreVirus, null);
                SetCounterData(lblStoreAttachments, null);
                SetCounterData(lblSpamVolume, null);
                SetCounterData(lblVirusVolume, null);
                SetCounterData(lblMessageVolume, null);
                SetCounterData(lblAverageMessageVolume, null);
            }
            else
            {
                // Each quarantine size is shown as a whole number of the largest unit it reaches,
                // and that unit goes into the title. For 5,368,709,120 bytes GetQuarSizeUnits
                // picks GB and the counter shows 5. For 1,536 bytes it picks KB and shows 1,
                // because the division is integer.
                ulong srcQFolderSize = additionalData.QFolderSizeNumber;
                Units qUnit = GetQuarSizeUnits(srcQFolderSize);
                SetCounterData(lblQuarFolder, srcQFolderSize / GetUnitSize(qUnit));
                lblQuarFolderTitle.Text = String.Format(PMAdminControls.Properties.Resources.QUAR_DB_FOLDER_SIZE_TITLE, GetUnitName(qUnit));

                ulong srcQDBSize = additionalData.QDBSizeNumber;
                Units qdbUnit = GetQuarSizeUnits(srcQDBSize);
                SetCounterData(lblQuarDatabase, srcQDBSize / GetUnitSize(qdbUnit));
                lblQuarDBTitle.Text = String.Format(PMAdminControls.Properties.Resources.QUAR_DB_SIZE_TITLE, GetUnitName(qdbUnit));

                // Exactly three names are read, matching the three-element array RefreshCounters
                // builds. A null entry clears its link box.
                string[] names = (string[])additionalData.VirusNames;
                SetVirusLinkData(lnkVirus1, names[0]);
                SetVirusLinkData(lnkVirus2, names[1]);
                SetVirusLinkData(lnkVirus3, names[2]);

                SetCounterData(lblStoreVirus, additionalData.StoreVirusVolume);
                SetCounterData(lblStoreAttachments, additionalData.StoreAttachmentVolume);
                SetCounterData(lblSpamVolume, additionalData.SpamVolume);
                SetCounterData(lblVirusVolume, additionalData.VirusVolume);
                SetCounterData(lblMessageVolume, additionalData.MessageVolume);
                SetCounterData(lblAverageMessageVolume, (UInt64)additionalData.AverageMessageVolume);
            }
        }

        /// <summary>
        /// Runs on each tick of timer1, every 120,000 ms (two minutes) while the pane is shown. It
        /// asks every server in the bound list for new data, not only the selected one.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            foreach (ServerListData<DashBoardData, DashboardBusinessObject> server in this.dataManager.List)
            {
                server.NeedNewData();
            }
        }

        #region IResultPane Members

        void IResultPane.Initialise(IAdminManager iAdminManager)
        {
            m_iAdminManager = iAdminManager;
        }

        /// <summary>
        /// Stops the periodic refresh while the pane is hidden, then saves configuration through
        /// CheckConfigChange with the admin manager given to Initialise.
        /// </summary>
        void IResultPane.OnHide()
        {
            timer1.Stop();
            Utils.CheckConfigChange.SaveConfig(m_iAdminManager);
        }

        /// <summary>
        /// Restarts the refresh timer. If the list is still empty, it loads the server list on a
        /// thread-pool thread; otherwise it requests new data for every known server. Any exception
        /// is logged rather than raised, so showing the pane does not throw.
        /// </summary>
        void IResultPane.OnShow()
        {
            try
            {
                timer1.Start();

                // A still-empty list starts the load again each time the pane is shown.
                if (data.Count == 0)
                {
                    Action load_server_list = () =>
                        {
                            serverGrid1.LoadServerEx(m_iAdminManager, data);
                        };
                    // The load runs off the UI thread, so the pane appears before the server list
                    // has been fetched. Results go into the shared binding list.
                    Manipulations.dump_to_threadpool(load_server_list);
                }
                else
                {
                    // To make the UI more responsive, get the data of the current server first
                    foreach (ServerListData<DashBoardData, DashboardBusinessObject> server in this.dataManager.List)
                    {
                        if (this.dataManager.Current == server)
                            server.BecomeCurrent();
                        else
                            server.NeedNewData();
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.LogErr(ex);
            }
        }

        #endregion

        #region charts

        /// <summary>
        /// Builds the hourly message-volume chart from the 24 MessageVolGraphData values, with a
        /// flat average line. Without an array the chart is drawn empty; on an exception the error
        /// is logged and the chart keeps what it showed.
        /// </summary>
        private void Refresh_MessageVolumeGraph(DashBoardData additionalData)
        {
            try
            {
                if (additionalData != null)
                {
                    UInt64?[] data = (UInt64?[])additionalData.MessageVolGraphData;
                    if (data != null)
                    {
                        // The stored average is per day, so dividing by 24 gives a per-hour line
                        // comparable with the hourly points. A daily average of 4,800 draws the
                        // line at 200.
                        double? avg = additionalData.AverageMessageVolume / 24.0;
                        // Points are placed on today's date from midnight, whatever dates the
                        // server reported. The offset function puts hour index i at i hours and 30
                        // minutes, the middle of its hour, so index 0 sits at 00:30 and index 23
                        // at 23:30.
                        DateTime timebase = DateTime.Now.Date;
                        MakeAndUseSeries<UInt64>(data, avg, timebase,
                                                 (dataSeries, averageSeries, maxValue) =>
                                                     DailyChart(chartMessageVol, dataSeries, averageSeries,
                                                                maxValue, avg, "0", timebase),
                                                 (int idx) => TimeSpan.FromHours((double)idx).Add(TimeSpan.FromMinutes(30)));
                        return;
                    }
                }
                ShowEmptyChart(chartMessageVol);
            }
            catch (Exception e)
            {

                Trace.LogErr(e);
            }
        }

        /// <summary>
        /// Plots hourly spam percentages with a line at the long-run spam share; 300 spam in an
        /// average of 1,200 messages gives 25 percent. The y format 0'%' prints whole numbers
        /// followed by a literal percent sign.
        /// </summary>
        private void Refresh_SpamVolumeGraph(DashBoardData additionalData)
        {
            try
            {
                if (additionalData != null)
                {
                    double?[] data = (double?[])additionalData.SpamPctGraphData;
                    if (data != null)
                    {
                        double avgSpam = additionalData.AverageSpamVolume;
                        double avgVol = additionalData.AverageMessageVolume;
                        double avgSpamPct = 100.0 * avgSpam / avgVol;

                        DateTime timebase = DateTime.Now.Date;
                        MakeAndUseSeries(data, avgSpamPct, timebase,
                                                 (dataSeries, averageSeries, maxValue) =>
                                                     DailyChart(chartSpam, dataSeries, averageSeries,
                                                                maxValue, avgSpamPct, "0'%'", timebase),
                                                 (int idx) => TimeSpan.FromHours((double)idx).Add(TimeSpan.FromMinutes(30)));
                        return;
                    }
                }
                ShowEmptyChart(chartSpam);
            }
            catch (Exception e)
            {

                Trace.LogErr(e);
            }
        }

        /// <summary>
        /// Works like the spam chart but for viruses. The average line is 100 times the average
        /// virus volume divided by the average message volume.
        /// </summary>
        private void Refresh_VirusVolumeGraph(DashBoardData additionalData)
        {
            try
            {
                if (additionalData != null)
                {
                    double?[] data = (double?[])additionalData.VirusPctGraphData;
                    if (data != null)
                    {
                        double avgVirus = additionalData.AverageVirusVolume;
                        double avgVol = additionalData.AverageMessageVolume;
                        double avgVirusPct = 100.0 * avgVirus / avgVol;

                        DateTime timebase = DateTime.Now.Date;
                        MakeAndUseSeries(data, avgVirusPct, timebase,
                                                 (dataSeries, averageSeries, maxValue) =>
                                                     DailyChart(chartVirus, dataSeries, averageSeries,
                                                                maxValue, avgVirusPct, "0'%'", timebase),
                                                 (int idx) => TimeSpan.FromHours((double)idx).Add(TimeSpan.FromMinutes(30)));
                        return;
                    }
                }
                ShowEmptyChart(chartVirus);
            }
            catch (Exception e)
            {

                Trace.LogErr(e);
            }
        }

        /// <summary>
        /// Plots daily quarantine database size, scaled to the largest unit the biggest value
        /// exceeds, and writes that unit into the chart title. Without an array, the title shows a
        /// placeholder and the chart is drawn empty.
        /// </summary>
        private void Refresh_QuarDbSizeGraph(DashBoardData additionalData)
        {
            try
            {
                if (additionalData != null)
                {
                    UInt64?[] data = (UInt64?[])additionalData.QuarDbSizeGraphData;
                    if (data != null)
                    {
                        // Nulls are skipped when finding the maximum, so an array holding only
                        // nulls leaves it at zero.
                        UInt64 maxSize = 0;
                        foreach (UInt64? i in data)
                        {
                            if (i != null && maxSize < (UInt64)i)
                                maxSize = (UInt64)i;
                        }

                        // The unit is the largest one the peak strictly exceeds. A peak of
                        // 3,000,000 bytes is above 1,048,576, so every value is divided by
                        // 1,048,576 and 3,000,000 is shown as 2 MB. A peak of exactly 1,024 stays
                        // in bytes.
                        bool big = false;
                        UInt64 yScale;
                        if (maxSize > GetUnitSize(Units.GB))
                        {
                            chartQuarantine.Titles["Default Title"].Text =
                                String.Format(PMAdminControls.Properties.Resources.QUAR_DB_SIZE_TITLE, GetUnitName(Units.GB));
                            yScale = GetUnitSize(Units.GB);
                        }
                        else if (maxSize > GetUnitSize(Units.MB))
                        {
                            chartQuarantine.Titles["Default Title"].Text =
                                String.Format(PMAdminControls.Properties.Resources.QUAR_DB_SIZE_TITLE, GetUnitName(Units.MB));
                            yScale = GetUnitSize(Units.MB);
                        }
                        else if (maxSize > GetUnitSize(Units.KB))
                        {
                            chartQuarantine.Titles["Default Title"].Text =
                                String.Format(PMAdminControls.Properties.Resources.QUAR_DB_SIZE_TITLE, GetUnitName(Units.KB));
                            yScale = GetUnitSize(Units.KB);
                        }
                        else if (maxSize > GetUnitSize(Units.Bytes))
                        {
                            chartQuarantine.Titles["Default Title"].Text =
                                String.Format(PMAdminControls.Properties.Resources.QUAR_DB_SIZE_TITLE, GetUnitName(Units.Bytes));
                            yScale = GetUnitSize(Units.Bytes);
                        }
                        else
                        {
                            // This branch is reached only when the maximum is zero, so every
                            // non-null value is zero and the multiplication leaves it at zero.
                            chartQuarantine.Titles["Default Title"].Text =
                                String.Format(PMAdminControls.Properties.Resources.QUAR_DB_SIZE_TITLE, GetUnitName(Units.Bytes));
                            yScale = GetUnitSize(Units.KB);
                            big = true;
                        }

                        // Integer division truncates each value, and nulls stay null so gaps in
                        // the server data remain gaps.
                        UInt64?[] converted = new UInt64?[data.Length];
                        for (uint i = 0; i < data.Length; i++)
                        {
                            if (data[i] != null)
                                converted[i] = big
                                                   ? ((UInt64)data[i] * yScale)
                                                   : (((UInt64)data[i]) / yScale);
                            else
                                converted[i] = null;
                        }

                        // The last entry falls on QuarDbSizeGraphLatestDate, and each earlier
                        // index falls one day before it. With seven entries and a latest date of
                        // the 10th, index 0 is the 4th.
                        DateTime timebase = additionalData.QuarDbSizeGraphLatestDate.Subtract(TimeSpan.FromDays(converted.Length - 1));
                        // No average line is drawn for quarantine size, and x offsets are whole
                        // days from the timebase.
                        MakeAndUseSeries(converted, null, timebase,
                                                 (dataSeries, averageSeries, maxValue) =>
                                                    QuarChart(chartQuarantine, dataSeries, averageSeries, maxValue, null, "0", timebase),
                                                    (int idx) => TimeSpan.FromDays(idx));
                        return;
                    } // else fall through
                }
                
                chartQuarantine.Titles["Default Title"].Text =
                    String.Format(PMAdminControls.Properties.Resources.QUAR_DB_SIZE_TITLE, "--");
                
                ShowEmptyChart(chartQuarantine);
            }
            catch (Exception e)
            {
                Trace.LogErr(e);
            }
        }

        /// <summary>
        /// Replaces a chart's areas and series with a fixed 0-to-1 plot holding one zero point at x
        /// 0.5, with labels off and a horizontal grid line every two thirds. An empty chart
        /// therefore keeps the frame of a filled one. The title is left unchanged.
        /// </summary>
        private void ShowEmptyChart(Dundas.Charting.WinControl.Chart chart)
        {
            chart.ChartAreas.Clear();
            chart.Series.Clear();

            Dundas.Charting.WinControl.ChartArea chartArea1 = new Dundas.Charting.WinControl.ChartArea();
            Dundas.Charting.WinControl.Series chartData = new Dundas.Charting.WinControl.Series();

            // A single point at mid-axis gives the series something to draw, while the fixed
            // 0-to-1 axes hold the frame.
            chartData.Points.AddXY(0.5, 0.0);

            // Chart Area
            chartArea1.AxisY.Minimum = 0;
            chartArea1.AxisY.Maximum = 1;
            chartArea1.AxisX.Minimum = 0;
            chartArea1.AxisX.Maximum = 1;

            chartArea1.AxisX.Interval = 1;
            chartArea1.AxisX.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Days;
            chartArea1.AxisX.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Days;
            chartArea1.AxisX.LabelStyle.Enabled = false;
            chartArea1.AxisX.LabelsAutoFitStyle = Dundas.Charting.WinControl.LabelsAutoFitStyle.DecreaseFont;
            chartArea1.AxisX.LineColor = System.Drawing.Color.DarkGray;
            chartArea1.AxisX.MajorGrid.Interval = 1;
            chartArea1.AxisX.MajorGrid.IntervalOffset = 0;
            chartArea1.AxisX.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Days;
            chartArea1.AxisX.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Days;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisX.MajorTickMark.Enabled = false;
            chartArea1.AxisX.Margin = false;
            chartArea1.AxisX.StartFromZero = false;

            chartArea1.AxisY.LabelStyle.Enabled = false;
            chartArea1.AxisY.LineColor = System.Drawing.Color.DarkGray;
            // Two thirds matches ChartYRanges, which also puts its only grid line at two thirds of
            // the height.
            chartArea1.AxisY.MajorGrid.Interval = 2.0d / 3.0d;
            chartArea1.AxisY.MajorGrid.IntervalOffset = 0;
            chartArea1.AxisY.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Days;
            chartArea1.AxisY.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Days;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisY.MajorTickMark.Enabled = false;
            chartArea1.AxisY.Margin = false;
            chartArea1.AxisY.StartFromZero = false;
            chartArea1.AxisY.TitleAlignment = System.Drawing.StringAlignment.Far;

            chartArea1.BackColor = System.Drawing.Color.Transparent;
            chartArea1.BackGradientEndColor = System.Drawing.Color.Transparent;
            // QuarChart and DailyChart use the same inner-plot and position percentages, so a
            // chart does not shift when it switches between empty and filled.
            chartArea1.InnerPlotPosition.Auto = false;
            chartArea1.InnerPlotPosition.Height = 80F;
            chartArea1.InnerPlotPosition.Width = 88F;
            chartArea1.InnerPlotPosition.X = 7F;
            chartArea1.Name = "Default";
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 97F;
            chartArea1.Position.Y = 3F;

            // Chart Series
            chart.ChartAreas.Add(chartArea1);
            chart.Series.Add(chartData);

            // Called last so the title and area widths match the chart's current pixel width.
            SetChartInnerLayout(chart);
        }

        /// <summary>
        /// Lays out the quarantine chart: a daily x axis from the timebase to the day of the last
        /// point, labelled with day and month, and a y range chosen by ChartYRanges. The y labels
        /// always use the format 0.
        /// </summary>
        private void QuarChart(Dundas.Charting.WinControl.Chart chart, Dundas.Charting.WinControl.Series chartData,
            Dundas.Charting.WinControl.Series averageData, double maxValue, double? avg, string format, DateTime timebase)
        {
            chart.ChartAreas.Clear();
            chart.Series.Clear();
            Dundas.Charting.WinControl.ChartArea chartArea1 = new Dundas.Charting.WinControl.ChartArea();

            // Data
            chartData.ChartType = "Line";
            chartData.Color = System.Drawing.Color.FromArgb(16, 18, 131);
            chartData.EmptyPointStyle.BorderStyle = Dundas.Charting.WinControl.ChartDashStyle.NotSet;
            chartData.EmptyPointStyle.BorderWidth = 0;
            chartData.Name = "Data";
            chartData.XValueType = Dundas.Charting.WinControl.ChartValueTypes.DateTime;

            // Average
            averageData.ChartType = "Line";
            averageData.Color = System.Drawing.Color.Green;
            averageData.Name = "Average";
            averageData.XValueType = Dundas.Charting.WinControl.ChartValueTypes.Date;

            // Chart Area
            chartArea1.AxisX.LabelStyle.Format = PMAdminControls.Properties.Resources.VERY_SHORT_DAY_MONTH_FORMAT;

            chartArea1.AxisX.Interval = 1;
            chartArea1.AxisX.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Days;
            chartArea1.AxisX.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Days;
            chartArea1.AxisX.LabelsAutoFitStyle = Dundas.Charting.WinControl.LabelsAutoFitStyle.DecreaseFont;

            chartArea1.AxisX.LabelStyle.FontColor = System.Drawing.Color.FromArgb(16, 18, 131);
            // This assignment replaces the resource format set above. ChartYRanges builds the x
            // labels from whichever format is in place when it runs.
            chartArea1.AxisX.LabelStyle.Format = "d MMM";
            chartArea1.AxisX.LineColor = System.Drawing.Color.DarkGray;
            chartArea1.AxisX.MajorGrid.Interval = 1;
            chartArea1.AxisX.MajorGrid.IntervalOffset = 0;
            chartArea1.AxisX.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisX.MajorTickMark.Enabled = false;
            chartArea1.AxisX.Margin = false;
            chartArea1.AxisX.StartFromZero = false;

            chartArea1.AxisY.LabelsAutoFitStyle = Dundas.Charting.WinControl.LabelsAutoFitStyle.DecreaseFont |
                                                  Dundas.Charting.WinControl.LabelsAutoFitStyle.WordWrap;
            chartArea1.AxisY.LabelStyle.FontColor = System.Drawing.Color.FromArgb(16, 18, 131);
            chartArea1.AxisY.LabelStyle.Format = "0";
            chartArea1.AxisY.LabelStyle.ShowEndLabels = false;
            chartArea1.AxisY.LineColor = System.Drawing.Color.DarkGray;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisY.MajorTickMark.Enabled = false;
            chartArea1.AxisY.Margin = false;
            chartArea1.AxisY.StartFromZero = false;
            chartArea1.AxisY.TitleAlignment = System.Drawing.StringAlignment.Far;

            chartArea1.BackColor = System.Drawing.Color.Transparent;
            chartArea1.BackGradientEndColor = System.Drawing.Color.Transparent;
            chartArea1.InnerPlotPosition.Auto = false;
            chartArea1.InnerPlotPosition.Height = 80F;
            chartArea1.InnerPlotPosition.Width = 88F;
            chartArea1.InnerPlotPosition.X = 7F;
            chartArea1.Name = "Default";
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 97F;
            chartArea1.Position.Y = 3F;

            // X values are OLE Automation dates counted in days, which is why one day is a step of
            // 1 and a quarter day is 0.25.
            chartArea1.AxisX.Minimum = timebase.ToOADate();
            // The axis ends one day after the timebase for each point after the first, so seven
            // points span six days.
            chartArea1.AxisX.Maximum = timebase.Add(TimeSpan.FromDays(chartData.Points.Count - 1)).ToOADate();
            ChartYRanges(chartArea1, avg, maxValue);

            // Chart Series
            chart.ChartAreas.Add(chartArea1);
            chart.Series.Add(chartData);
            chart.Series.Add(averageData);

            SetChartInnerLayout(chart);
        }

        /// <summary>
        /// Lays out an hourly chart for one day, from midnight of the timebase to 24 hours later.
        /// Labels, grid lines and intervals fall every quarter day, and the y labels use the given
        /// format: 0 for counts or 0'%' for percentages.
        /// </summary>
        private void DailyChart(Dundas.Charting.WinControl.Chart chart, Dundas.Charting.WinControl.Series chartData,
            Dundas.Charting.WinControl.Series averageData, double maxValue, double? avg, string format, DateTime timebase)
        {
            chart.ChartAreas.Clear();
            chart.Series.Clear();
            Dundas.Charting.WinControl.ChartArea chartArea1 = new Dundas.Charting.WinControl.ChartArea();

            // Data
            chartData.ChartType = "Line";
            chartData.Color = System.Drawing.Color.FromArgb(16, 18, 131);
            chartData.EmptyPointStyle.BorderWidth = 0;
            chartData.Name = "Data";
            chartData.XValueType = Dundas.Charting.WinControl.ChartValueTypes.DateTime;

            // Average
            averageData.ChartType = "Line";
            averageData.Color = System.Drawing.Color.Green;
            averageData.Name = "Average";
            averageData.XValueType = Dundas.Charting.WinControl.ChartValueTypes.Time;

            // Chart Area
            chartArea1.AxisX.Interval = 0.25;
            chartArea1.AxisX.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Days;
            chartArea1.AxisX.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Days;
            chartArea1.AxisX.LabelsAutoFitStyle = Dundas.Charting.WinControl.LabelsAutoFitStyle.DecreaseFont;
            chartArea1.AxisX.LabelStyle.FontColor = System.Drawing.Color.FromArgb(16, 18, 131);
            chartArea1.AxisX.LabelStyle.Format = "h tt";
            chartArea1.AxisX.LabelStyle.Interval = 0.25;
            chartArea1.AxisX.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX.LineColor = System.Drawing.Color.DarkGray;
            chartArea1.AxisX.MajorGrid.Interval = 0.25;
            chartArea1.AxisX.MajorGrid.IntervalOffset = 0;
            chartArea1.AxisX.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Days;
            chartArea1.AxisX.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Days;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisX.MajorTickMark.Enabled = false;
            chartArea1.AxisX.Margin = false;
            chartArea1.AxisX.StartFromZero = false;

            chartArea1.AxisY.LabelsAutoFitStyle = Dundas.Charting.WinControl.LabelsAutoFitStyle.DecreaseFont |
                                                  Dundas.Charting.WinControl.LabelsAutoFitStyle.WordWrap;
            chartArea1.AxisY.LabelStyle.FontColor = System.Drawing.Color.FromArgb(16, 18, 131);
            chartArea1.AxisY.LabelStyle.Format = format;
            chartArea1.AxisY.LabelStyle.ShowEndLabels = false;
            chartArea1.AxisY.LineColor = System.Drawing.Color.DarkGray;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.Silver;
            chartArea1.AxisY.MajorTickMark.Enabled = false;
            chartArea1.AxisY.Margin = false;
            // ChartYRanges later sets the minimum to 0 again and chooses the maximum.
            chartArea1.AxisY.Minimum = 0;
            chartArea1.AxisY.StartFromZero = false;
            chartArea1.AxisY.TitleAlignment = System.Drawing.StringAlignment.Far;


            chartArea1.BackColor = System.Drawing.Color.Transparent;
            chartArea1.BackGradientEndColor = System.Drawing.Color.Transparent;
            chartArea1.InnerPlotPosition.Auto = false;
            chartArea1.InnerPlotPosition.Height = 80F;
            chartArea1.InnerPlotPosition.Width = 88F;
            chartArea1.InnerPlotPosition.X = 7F;
            chartArea1.Name = "Default";
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 97F;
            chartArea1.Position.Y = 3F;

            // The axis runs from midnight to midnight, so hourly points at half past each hour all
            // fall inside it.
            chartArea1.AxisX.Minimum = timebase.ToOADate();
            chartArea1.AxisX.Maximum = timebase.Add(TimeSpan.FromHours(24)).ToOADate();
            ChartYRanges(chartArea1, avg, maxValue);

            // Chart Series
            chart.ChartAreas.Add(chartArea1);
            chart.Series.Add(chartData);
            chart.Series.Add(averageData);

            SetChartInnerLayout(chart);
        }

        /// <summary>
        /// Adds custom x labels and picks a rounded y maximum with a single grid line. Every step
        /// of the axis interval from the x minimum to the maximum gets its date text, centred on
        /// it. A day chart with interval 0.25 gets five labels, at 0, 6, 12, 18 and 24 hours.
        /// </summary>
        private void ChartYRanges(Dundas.Charting.WinControl.ChartArea chartArea1, double? avg, double maxValue)
        {
            // Labels use the fixed culture 1033 (English, United States), so month names and the
            // AM/PM designator do not follow the user's culture.
            CultureInfo labelCulture = new CultureInfo(1033);

            // Set up the x axis labels
            for (double curr = chartArea1.AxisX.Minimum + chartArea1.AxisX.IntervalOffset;
                 curr <= chartArea1.AxisX.Maximum;
                 curr += chartArea1.AxisX.Interval)
            {
                String label = String.Format(labelCulture, "{0:" + chartArea1.AxisX.LabelStyle.Format + "}", DateTime.FromOADate(curr));
                // Each label spans half an interval on both sides of its point, so neighbouring
                // labels meet without overlapping.
                chartArea1.AxisX.CustomLabels.Add(curr - chartArea1.AxisX.Interval / 2, curr + chartArea1.AxisX.Interval / 2, label);
            }

            // Work out how much space we need
            if (avg != null && avg.Value > maxValue)
                maxValue = avg.Value;
            // Zero or tiny data still gets a y maximum of 1.5. The value 1 gives tmp 2/3 and step
            // 0.5; tmp then rounds up to 1.0, and 1.0 times 3/2 gives 1.5.
            if (maxValue < 1.0)
                maxValue = 1.0;
            // The peak is placed at two thirds of the height, rounded up to a multiple of half the
            // power of ten below it. A peak of 90 gives tmp 60 and step 5; tmp stays 60 and the
            // axis maximum is 90. A peak of 200 gives tmp 133.3 and step 50; tmp rounds to 150 and
            // the maximum is 225.
            double tmp = maxValue * 2.0 / 3.0;
            double step = Math.Pow(10.0, Math.Truncate(Math.Log10(tmp))) / 2.0;
            tmp = Math.Ceiling(Math.Ceiling(tmp / step) * step); // round up to next step or half-step (eg 140->150, 127.1->150)
            chartArea1.AxisY.Maximum = tmp * 3.0 / 2.0;           // and make sure there's a bit of extra at the top
            chartArea1.AxisY.Minimum = 0;

            // With the minimum at 0 the interval equals tmp, so a single grid line and a single y
            // label fall at tmp, two thirds up, with the maximum above it.
            tmp = tmp - chartArea1.AxisY.Minimum;
            chartArea1.AxisY.MajorGrid.Interval = tmp;
            chartArea1.AxisY.MajorGrid.IntervalOffset = tmp;
            chartArea1.AxisY.Interval = tmp;
            chartArea1.AxisY.IntervalOffset = tmp;
        }

        /// <summary>
        /// Turns a nullable value array into a data series and, when avg is given, a flat two-point
        /// average series. Point i is placed at timebase plus offsetfn(i). Both series and the
        /// largest plotted y value are then passed to followup, which builds the chart.
        /// </summary>
        private void MakeAndUseSeries<YT>(YT?[] chartData, double? avg, DateTime timebase, Action<Dundas.Charting.WinControl.Series, Dundas.Charting.WinControl.Series, double> followup, Func<int, TimeSpan> offsetfn) where YT : struct
        {
            Dundas.Charting.WinControl.Series dataSeries = new Dundas.Charting.WinControl.Series("Data");
            Dundas.Charting.WinControl.Series averageSeries = new Dundas.Charting.WinControl.Series("Average");

            // lastData ends one past the index of the last non-null value, or at 0 when every
            // value is null; for [5, null, 7, null] it is 3.
            int size = chartData.Length;
            int lastData = 0;
            for (int i = 0; i < size; i++)
            {
                if (chartData[i] != null)
                    lastData = i + 1;
            }

            double maxValue = 0.0;
            for (int i = 0; i < size; i++)
            {
                DateTime datapointTime = timebase.Add(offsetfn(i));
                Dundas.Charting.WinControl.DataPoint point = new Dundas.Charting.WinControl.DataPoint();
                // Before lastData, a null is drawn as default(YT), which is zero, instead of a
                // gap. For [5, null, 7, null], the second point is 0, the third gets the cross
                // marker, and the fourth is an empty point with no marker, so the line ends there.
                if (i < lastData)
                {
                    point.Empty = false;
                    point.SetValueXY(datapointTime, new object[] { chartData[i] ?? default(YT) });
                }
                else if (i == 0)
                {
                    // If there's no data at all, make the graph flat
                    point.Empty = false;
                    point.SetValueXY(datapointTime, new object[] { default(YT) });
                }
                else
                {
                    // Points after the last value are still added with x values, so the axis
                    // covers the whole range, but they are marked empty.
                    point.Empty = true;
                    point.SetValueXY(datapointTime, new object[] { default(YT) });
                }

                if (i >= lastData)
                {
                    point.MarkerStyle = Dundas.Charting.WinControl.MarkerStyle.None;
                }
                else if (i + 1 == lastData)
                {
                    point.MarkerColor = dataSeries.Color;
                    point.MarkerStyle = Dundas.Charting.WinControl.MarkerStyle.Cross;
                }

                dataSeries.Points.Add(point);
                // Empty trailing points hold zero, so they never raise the maximum.
                if ((double)point.YValues[0] > maxValue)
                    maxValue = (double)point.YValues[0];
            }

            // The average line needs only its two end points, at the first and last x positions,
            // even when the data stops earlier.
            if (avg != null)
            {
                Dundas.Charting.WinControl.DataPoint pretendpoint;
                pretendpoint = new Dundas.Charting.WinControl.DataPoint();
                pretendpoint.Empty = false;
                pretendpoint.SetValueXY(timebase.Add(offsetfn(0)), new object[] { avg.Value });
                averageSeries.Points.Add(pretendpoint);

                pretendpoint = new Dundas.Charting.WinControl.DataPoint();
                pretendpoint.Empty = false;
                pretendpoint.SetValueXY(timebase.Add(offsetfn(chartData.Length - 1)), new object[] { avg.Value });
                averageSeries.Points.Add(pretendpoint);
            }

            followup(dataSeries, averageSeries, maxValue);
        }

        #endregion

        private string GetUnitName(Units u)
        {
            switch (u)
            {
                case Units.GB:
                    return PMAdminControls.Properties.Resources.GIGABYTES_SHORT;
                case Units.MB:
                    return PMAdminControls.Properties.Resources.MEGABYTES_SHORT;
                case Units.KB:
                    return PMAdminControls.Properties.Resources.KILOBYTES_SHORT;
                case Units.Bytes:
                    return PMAdminControls.Properties.Resources.BYTES;
                default:
                    return PMAdminControls.Properties.Resources.BYTES;
            }
        }

        /// <summary>
        /// Byte count for a unit in powers of 1024; any other value falls back to 1, as for bytes.
        /// </summary>
        private UInt64 GetUnitSize(Units u)
        {
            switch (u)
            {
                case Units.GB:
                    return 1024L * 1024L * 1024L;
                case Units.MB:
                    return 1024L * 1024L;
                case Units.KB:
                    return 1024L;
                case Units.Bytes:
                    return 1L;
                default:
                    return 1L;
            }
        }

        /// <summary>
        /// Picks the largest unit the size reaches. Subtracting one turns the strict comparison
        /// into at-least, so exactly 1,048,576 bytes is MB and 1,048,575 is KB. Zero and any size
        /// below 1,024 are bytes.
        /// </summary>
        private Units GetQuarSizeUnits(UInt64 size)
        {
            if (size > GetUnitSize(Units.GB) - 1)
                return Units.GB;
            if (size > GetUnitSize(Units.MB) - 1)
                return Units.MB;
            if (size > GetUnitSize(Units.KB) - 1)
                return Units.KB;
            if (size > GetUnitSize(Units.Bytes) - 1)
                return Units.Bytes;
            
            return Units.Bytes;
        }

        #region UI Layout

        private void HideAntiSpamCounterAndGraph()
        {
            Manipulations.HideRowOfControl(countsLayout, lblSpamVolume);
            Manipulations.HideRowOfControl(graphsLayout, chartSpam);
        }

        /// <summary>
        /// Hides the spam counter row in countsLayout and the spam chart row in graphsLayout;
        /// ShowSMTPSpamCountersAndGraphs is its counterpart.
        /// </summary>
        private void HideSMTPSpamCountersAndGraphs()
        {
            Manipulations.HideRowOfControl(countsLayout, lblSpamVolume);
            Manipulations.HideRowOfControl(graphsLayout, chartSpam);
        }

        /// <summary>
        /// Hides the SMTP counter rows and section title, plus the message-volume title,
        /// message-volume chart and virus chart rows. ShowSMTPNonSpamCountersAndGraphs restores the
        /// counter rows, the section title and both chart rows.
        /// </summary>
        private void HideSMTPNonSpamCountersAndGraphs()
        {
            Manipulations.HideRowOfControl(countsLayout, lblMessageVolume);
            Manipulations.HideRowOfControl(countsLayout, lblAverageMessageVolume);
            Manipulations.HideRowOfControl(countsLayout, lblVirusVolume);
            Manipulations.HideRowOfControl(countsLayout, lnkVirus1);

            Manipulations.HideRowOfControl(countsLayout, smtpTitleCell);

            Manipulations.HideRowOfControl(graphsLayout, lblMessageVolumeGraphTitle);
            Manipulations.HideRowOfControl(graphsLayout, chartMessageVol);
            Manipulations.HideRowOfControl(graphsLayout, chartVirus);
        }

        private void HideStoreCounters()
        {
            Manipulations.HideRowOfControl(countsLayout, exchangeStoreTitleCell);
            Manipulations.HideRowOfControl(countsLayout, lblStoreAttachments);
            Manipulations.HideRowOfControl(countsLayout, lblStoreVirus);
        }

        private void ShowStoreCounters()
        {
            Manipulations.ShowRowOfControlAutoSize(countsLayout, exchangeStoreTitleCell);
            Manipulations.ShowRowOfControlAutoSize(countsLayout, lblStoreAttachments);
            Manipulations.ShowRowOfControlAutoSize(countsLayout, lblStoreVirus);
        }

        /// <summary>
        /// The spam chart row gets 25 percent of the graphs layout height, like the message and
        /// virus chart rows.
        /// </summary>
        private void ShowSMTPSpamCountersAndGraphs()
        {
            Manipulations.ShowRowOfControlAutoSize(countsLayout, lblSpamVolume);
            Manipulations.ShowRowOfControlPercent(graphsLayout, chartSpam, 25F);
        }

        private void ShowSMTPNonSpamCountersAndGraphs()
        {
            Manipulations.ShowRowOfControlAutoSize(countsLayout, lblMessageVolume);
            Manipulations.ShowRowOfControlAutoSize(countsLayout, lblAverageMessageVolume);
            Manipulations.ShowRowOfControlAutoSize(countsLayout, lblVirusVolume);
            // The virus-links row gets a fixed height of 45 to hold its three boxes, while the
            // other counter rows size to their content.
            Manipulations.ShowRowOfControlAbsolute(countsLayout, lnkVirus1, 45);

            Manipulations.ShowRowOfControlAutoSize(countsLayout, smtpTitleCell);

            Manipulations.ShowRowOfControlPercent(graphsLayout, chartMessageVol, 25F);
            Manipulations.ShowRowOfControlPercent(graphsLayout, chartVirus, 25F);
        }

        #endregion

        #region Links & ctrls

        /// <summary>
        /// Opens the help address stored by SetVirusLinkData. A box with no virus name has a null
        /// Tag and ignores clicks.
        /// </summary>
        private void lnkVirus1_LinkClicked(object sender, EventArgs e)
        {
            if (lnkVirus1.Tag == null)
                return;

            Help.ShowHelp(this, (string)lnkVirus1.Tag);
        }

        /// <summary>
        /// Same as lnkVirus1_LinkClicked, for the second virus name.
        /// </summary>
        private void lnkVirus2_LinkClicked(object sender, EventArgs e)
        {
            if (lnkVirus2.Tag == null)
                return;

            Help.ShowHelp(this, (string)lnkVirus2.Tag);
        }

        /// <summary>
        /// Same as lnkVirus1_LinkClicked, for the third virus name.
        /// </summary>
        private void lnkVirus3_LinkClicked(object sender, EventArgs e)
        {
            if (lnkVirus3.Tag == null)
                return;

            Help.ShowHelp(this, (string)lnkVirus3.Tag);
        }

        /// <summary>
        /// Keeps the chart title in a band of fixed pixel width by turning pixels into the
        /// percentage coordinates chart elements use: 8000 / width is 80 pixels and 500 / width is
        /// 5 pixels. For a 400-pixel chart the title starts at 1.25 percent and is 18.75 percent
        /// wide, and each area starts at 20 percent and is 78.75 percent wide.
        /// </summary>
        private void SetChartInnerLayout(Dundas.Charting.WinControl.Chart chart)
        {
            // scale titles
            float titleWidth = 8000.0F / chart.ClientSize.Width;
            float titleX = 500.0F / chart.ClientSize.Width;

            chart.Titles["Default Title"].Position.X = titleX;
            chart.Titles["Default Title"].Position.Width = titleWidth - titleX;

            foreach (Dundas.Charting.WinControl.ChartArea area in chart.ChartAreas)
            {
                area.Position.Width = 100.0F - titleWidth - titleX;
                area.Position.X = titleWidth;
            }
        }

        /// <summary>
        /// Wired to every chart's ClientSizeChanged, so the title band keeps its pixel width after
        /// a resize.
        /// </summary>
        private void Chart_resize(object sender, EventArgs e)
        {
            Dundas.Charting.WinControl.Chart chart = sender as Dundas.Charting.WinControl.Chart;
            if (chart == null)
                return;

            SetChartInnerLayout(chart);
        }

        /// <summary>
        /// Runs when the control loads. It starts in the unavailable state, creates the binding
        /// list, registers the fetch callback with the grid, sorts and binds the list, and then
        /// sets the chart titles and splitter minimums. Binding through the DataSource property is
        /// what makes tryDataBinding attach the currency manager handlers.
        /// </summary>
        private void DashboardPane_Load(object sender, EventArgs e)
        {

            Manipulations.HideRowOfControl(tableLayoutPanel3, countsVsGraphs);
            Manipulations.ShowRowOfControlPercent(tableLayoutPanel3, lblUnavailable);

            data = new ServerBindingList<DashBoardData, DashboardBusinessObject>(this);

            // The grid calls this for a server that needs data. It builds a server object from the
            // server name and the grid's group name and runs RefreshServer, logging exceptions
            // instead of letting them reach the grid.
            serverGrid1.RefreshServerAdditionalData = delegate(ServerListData server)
                        {
                            ServerListData<DashBoardData, DashboardBusinessObject> realserver =
                                (ServerListData<DashBoardData, DashboardBusinessObject>)server;
                            try
                            {
                                GroupMemberServer svr = new GroupMemberServer(realserver.Name, serverGrid1.GroupName, 2u);
                                RefreshServer(svr, realserver);
                            }
                            catch (Exception ex)
                            {
                                Trace.LogErr(ex);
                            }
                        };

            // The list is sorted by SortStatus and then by Name, both ascending. The properties
            // are looked up on the non-generic ServerListData type.
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(typeof(ServerListData));
            ListSortDescription lsdPrimary = new ListSortDescription(pdc.Find("SortStatus", false), System.ComponentModel.ListSortDirection.Ascending);
            ListSortDescription lsdSecondary = new ListSortDescription(pdc.Find("Name", false), System.ComponentModel.ListSortDirection.Ascending);
            ListSortDescription[] lsds = new ListSortDescription[] { lsdPrimary, lsdSecondary };
            data.ApplySort(new ListSortDescriptionCollection(lsds));

            databs.DataSource = data;
            // Assigning through the property forwards the source to serverGrid1 and hooks the
            // currency manager.
            DataSource = databs;

            // Set up the chart titles
            chartMessageVol.Titles["Default Title"].Text = PMAdminControls.Properties.Resources.CHART_TITLE_MESSAGE_VOLUME;
            // The quarantine chart title is set in Refresh_QuarDbSizeGraph instead, because it
            // carries the chosen unit.
            chartSpam.Titles["Default Title"].Text = PMAdminControls.Properties.Resources.CHART_TITLE_SPAM_PERCENT;
            chartVirus.Titles["Default Title"].Text = PMAdminControls.Properties.Resources.CHART_TITLE_VIRUSES_PERCENT;

            // Restore split config
            countsVsGraphs.Panel1MinSize = 256;
            countsVsGraphs.Panel2MinSize = 300;
            splitContainer1.Panel2MinSize = 295;
        }

        /// <summary>
        /// A name fills the box and stores the help address in Tag. Null empties both, which also
        /// makes a click on the box do nothing.
        /// </summary>
        private void SetVirusLinkData(TextBox lnk, String data)
        {
            if (data != null)
            {
                lnk.Text = data;
                lnk.Tag = evteniaLink + data;
            }
            else
            {
                lnk.Text = "";
                lnk.Tag = null;
            }
        }

        /// <summary>
        /// Shows the number in its default text form, or a dash when the value is null.
        /// </summary>
        private void SetCounterData(TextBox lbl, UInt64? data)
        {
            if (data != null)
                lbl.Text = data.ToString();
            else
                lbl.Text = "-";
        }

        #endregion

        /// <summary>
        /// Fetches all statistics for one server into a new DashBoardData and hands the result to
        /// the server item even after a failure. The scale factor read first multiplies every raw
        /// quarantine database size, in both the counters and the graph, so it must be read before
        /// either. On any exception the partly filled object is dropped and null is handed over
        /// instead.
        /// </summary>
        private void RefreshServer(GroupMemberServer svr, ServerListData<DashBoardData, DashboardBusinessObject> curr)
        {
            DashBoardData new_data = null;
            try
            {
                object obj2 = svr.GetReportMetaData(2, 4, 2, 1, 1, 1);

                // The metadata result is read as a two-dimensional array, and element [4, 1]
                // becomes the factor. A boxed int must be unboxed as int before widening, because
                // unboxing it straight to UInt64 would throw InvalidCastException; every server
                // count below uses the same double cast.
                UInt64 q_scale_factor = (UInt64)(int)((object[,])obj2)[4, 1];
                
                new_data = new DashBoardData();

                RefreshCounters(svr, curr, new_data, q_scale_factor);
                RefreshGraphData(svr, curr, new_data, q_scale_factor);
            }
            catch (Exception ex)
            {
                Trace.LogErr(ex);
                new_data = null;
            }
            finally
            {
                // Kept in finally so the server item always receives a result, either new data or
                // null, through Manipulations.set_data and SwapAdditionalData.
                Manipulations.set_data(this, (DashBoardData d, ServerListData<DashBoardData, DashboardBusinessObject> s) => s.SwapAdditionalData(ref d), new_data, curr);
            }
        }

        /// <summary>
        /// Fills the counter fields of new_data section by section. SMTP counts, averages and top
        /// viruses are fetched only when the SMTP bit is set. Store counts are fetched only when
        /// the Exchange bit is set, and quarantine sizes always. Most results are shape-checked
        /// before reading, and a result too small to hold the counters sets them to zero rather
        /// than failing.
        /// </summary>
        private void RefreshCounters(GroupMemberServer svr, ServerListData<DashBoardData, DashboardBusinessObject> curr, DashBoardData new_data, UInt64 quarDbScaleFactor)
        {
            using (new Trace.LogFuncScope())
            {
                // Bits are tested as in UpdateStatistics, so a server without a Capabilities value
                // gets only the quarantine section.
                bool smtpCapable = curr.Capabilities != null && 0 != (curr.Capabilities.Value & autoconfigLib.PMX_CAPS.PMX_CAPS_SMTP);
                bool exchangeCapable = curr.Capabilities != null && 0 != (curr.Capabilities.Value & autoconfigLib.PMX_CAPS.PMX_CAPS_EXCHANGE);
                const bool quarCapable = true;

                if (smtpCapable)
                {
                    using (Trace.Scope s = new Trace.Scope("smtp section"))
                    {
                        // messages processed in last 24 hours
                        short[] messageTypes = new short[3] { 1, 4, 1536 };

                        Trace.LogInf(messageTypes);
                        // Counts come back in retval as a two-dimensional array. Column 0 of rows
                        // 0, 1 and 2 becomes MessageVolume, VirusVolume and SpamVolume.
                        GroupMemberServer.Pair msgCounts = svr.GetMessageCounts(new DateTime(0), 2, 64, 1, 1440, messageTypes);
                        Trace.LogInf(new LoggablePair<object, object>(msgCounts.retval, msgCounts.outval));
                        
                        object[,] results = (object[,]) msgCounts.retval;

                        Trace.LogInf(results.Rank);
                        Trace.LogInf(results.GetLength(0));
                        Trace.LogInf(results.GetLength(1));
                        
                        // Fewer than three rows, or no column, sets all three counters to zero,
                        // which the pane shows as 0 rather than a dash.
                        if (results.Rank < 2 || results.GetLength(0) < 3 || results.GetLength(1) < 1)
                        {
                            new_data.MessageVolume = 0;
                            new_data.VirusVolume = 0;
                            new_data.SpamVolume = 0;
                        }
                        else
                        {
                            new_data.MessageVolume = (UInt64) (int) results[0, 0];
                            new_data.VirusVolume = (UInt64) (int) results[1, 0];
                            new_data.SpamVolume = (UInt64) (int) results[2, 0];
                        }

                        // daily average message and virus volume
                        object[,] avgs = (object[,])svr.GetAverageDailyVolumes(2, 64, 1, messageTypes);
                        Trace.LogInf(avgs.Rank);
                        Trace.LogInf(avgs.GetLength(0));
                        Trace.LogInf(avgs.GetLength(1));
                        // Averages come in row 0, with columns 0, 1 and 2 going to the message,
                        // virus and spam averages. Any smaller shape zeroes all three.
                        if (avgs.Rank < 2 || avgs.GetLength(0) < 1 || avgs.GetLength(1) < 3)
                        {
                            new_data.AverageMessageVolume = 0;
                            new_data.AverageSpamVolume = 0;
                            new_data.AverageVirusVolume = 0;
                        }
                        else
                        {
                            new_data.AverageMessageVolume = (int)avgs[0, 0];
                            new_data.AverageVirusVolume = (int)avgs[0, 1];
                            new_data.AverageSpamVolume = (int)avgs[0, 2];
                        }

                        // top 3 viruses in day
                        DateTime timeBegin = DateTime.Today;
                        // The top-virus report covers today, from local midnight to the next
                        // midnight.
                        DateTime timeEnd = timeBegin.AddDays(1);                        
                        object[,] virusResults = (object[,])svr.GetReportData(
                                                                6,
                                                                timeBegin, timeEnd,
                                                                4,
                                                                2,
                                                                "",
                                                                64,
                                                                1,
                                                                0,
                                                                1440,
                                                                3);
                        Trace.LogInf(virusResults.Rank);
                        Trace.LogInf(virusResults.GetLength(0));
                        Trace.LogInf(virusResults.GetLength(1));

                        // Always three entries, so ShowCurrentData can index 0 to 2. Names the
                        // report does not supply stay null and clear their link box.
                        string[] virusNames = new string[] { null, null, null };
                        if (virusResults.Rank >= 2 && virusResults.GetLength(0) >= 1)
                        {
                            if (virusResults.GetLength(1) > 0) virusNames[0] = virusResults[0, 0].ToString().Trim();
                            if (virusResults.GetLength(1) > 1) virusNames[1] = virusResults[0, 1].ToString().Trim();
                            if (virusResults.GetLength(1) > 2) virusNames[2] = virusResults[0, 2].ToString().Trim();
                        }

                        Trace.LogInf(string.Join(", ", virusNames));
                        new_data.VirusNames = virusNames;
                    }
                }

                if (exchangeCapable)
                {
                    using (Trace.Scope s = new Trace.Scope("store section"))
                    {
                        short[] storeTypes = new short[2] { 1, 4 };
                        // The store result gives attachments in row 0 and viruses in row 1, each
                        // from column 0. Fewer than two rows, or no column, zeroes both.
                        GroupMemberServer.Pair msgCounts = svr.GetMessageCounts(new DateTime(0), 2, 256, 1, 1440, storeTypes);
                        object[,] results = (object[,])msgCounts.retval;
                        if (results.Rank < 2 || results.GetLength(0) < 2 || results.GetLength(1) < 1)
                        {
                            new_data.StoreAttachmentVolume = 0;
                            new_data.StoreVirusVolume = 0;
                        }
                        else
                        {
                            new_data.StoreAttachmentVolume = (UInt64)(int)results[0, 0];
                            new_data.StoreVirusVolume = (UInt64)(int)results[1, 0];
                        }
                    }
                }

                // This section has no capability check, so quarantine sizes are queried for every
                // server.
                if (quarCapable)
                {
                    using (Trace.Scope s = new Trace.Scope("quar section"))
                    {
                        short[] msgTypes = new short[1] { 1 };
                        GroupMemberServer.Pair rtfs = svr.GetDailyRtfs(0, 2, "", "", 1, 1, true, msgTypes);
                        object[,] rtfResults = (object[,])rtfs.retval;
                        // An empty result leaves QDBSizeNumber unset. Otherwise the raw value is
                        // multiplied by the database scale factor.
                        if (rtfResults.Length > 0)
                            new_data.QDBSizeNumber = (UInt64)(int)rtfResults[0, 0] * quarDbScaleFactor;

                        msgTypes = new short[1] { 1 };
                        rtfs = svr.GetDailyQuarItemCounts(0, 2, "", 1, 1, true, msgTypes);
                        object[,,] diskResults = (object[,,])rtfs.retval;
                        if (diskResults.Length > 0)
                        {
                            // The folder size uses its own scale factor, from a second metadata
                            // call with a different first argument, read at the same [4, 1]
                            // position. The raw value is element [0, 0, 1] of the
                            // three-dimensional item-count result.
                            object qq = svr.GetReportMetaData(3, 4, 2, 1, 1, 1);
                            UInt64 quarFolderScaleFactor = (UInt64)(int)((object[,])qq)[4, 1];
                            new_data.QFolderSizeNumber = (UInt64)(int)diskResults[0, 0, 1] * quarFolderScaleFactor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the graph arrays: the hourly SMTP series first, then the daily quarantine sizes.
        /// An exception in either reaches RefreshServer, which then discards the whole refresh.
        /// </summary>
        private void RefreshGraphData(GroupMemberServer svr, ServerListData<DashBoardData, DashboardBusinessObject> curr, DashBoardData new_data, UInt64 quarDbScaleFactor)
        {
            // messages in last 24 hours
            GetMSVGraphData(svr, curr, new_data);
            GetQuarGraphData(svr, new_data, quarDbScaleFactor);
        }

        /// <summary>
        /// Builds 24 hourly slots of message count, spam percentage and virus percentage, indexed
        /// by hour of day, for SMTP-capable servers only. Otherwise the three graph arrays are left
        /// untouched.
        /// </summary>
        private void GetMSVGraphData(GroupMemberServer svr, ServerListData<DashBoardData, DashboardBusinessObject> curr, DashBoardData new_data)
        {
            bool smtpCapable = curr.Capabilities != null && 0 != (curr.Capabilities.Value & autoconfigLib.PMX_CAPS.PMX_CAPS_SMTP);
            if (smtpCapable)
            {
                // message info as graphs, one per hour
                DateTime timeBegin = new DateTime(0);
                short[] messageTypes = new short[3] { 1,
                                                      1536,
                                                      4 };
                GroupMemberServer.Pair data = svr.GetMessageCounts(timeBegin, 2, 64, 1, 60, messageTypes);
                // outval holds the timestamps in row 0, one column per bucket. retval holds the
                // counts in matching columns: row 0 is the total, row 1 feeds the spam percentages
                // and row 2 the virus percentages.
                object[,] datesResults = (object[,])data.outval;
                object[,] countResults = (object[,])data.retval;
                // Index of the last bucket, or -1 when there are none; the empty case is handled
                // before it is used.
                int last = datesResults.GetUpperBound(1);

                UInt64?[] messageVolumeGraphData = new UInt64?[24];
                double?[] spamPctGraphData = new double?[24];
                double?[] virusPctGraphData = new double?[24];
                // With no buckets, the first hour is 0 and the rest are null, which
                // MakeAndUseSeries draws as a flat start with nothing after it.
                if (datesResults.GetLength(1) < 1)
                {
                    messageVolumeGraphData[0] = 0;
                    spamPctGraphData[0] = 0;
                    virusPctGraphData[0] = 0;
                    for (int i = 1; i < 24; i++)
                    {
                        messageVolumeGraphData[i] = null;
                        spamPctGraphData[i] = null;
                        virusPctGraphData[i] = null;
                    }
                }
                else
                {
                    // The last bucket's hour decides how far the line runs. A last bucket in hour
                    // 14 gives maxHour 15, so hours 0 to 14 get values or 0 and hours 15 to 23
                    // stay null.
                    DateTime currTime = (DateTime)datesResults[0, last];
                    int maxHour = currTime.Hour + 1;
                    for (int i = 0; i <= last; i++)
                    {
                        DateTime dt = (DateTime)datesResults[0, i];
                        // Buckets are placed by their hour of day alone; the date part is not
                        // used.
                        int time = dt.Hour;

                        messageVolumeGraphData[time] = (UInt64)(int)countResults[0, i];

                        // The numerator becomes a double before dividing, so percentages keep
                        // their fractions; 12 spam out of 48 gives 25. A zero total gives NaN or
                        // infinity, which the checks below turn into null.
                        spamPctGraphData[time] = 100.0 * (int)countResults[1, i] / (int)countResults[0, i];
                        virusPctGraphData[time] = 100.0 * (int)countResults[2, i] / (int)countResults[0, i];

                        if (double.IsInfinity(spamPctGraphData[time].Value) || double.IsNaN(spamPctGraphData[time].Value))
                            spamPctGraphData[time] = null;
                        if (double.IsInfinity(virusPctGraphData[time].Value) || double.IsNaN(virusPctGraphData[time].Value))
                            virusPctGraphData[time] = null;
                    }
                    // Hours up to the latest bucket that have no value, including those nulled for
                    // a zero total, are shown as 0 so the line does not break.
                    for (int i = 0; i < maxHour; i++)
                    {
                        if (messageVolumeGraphData[i] == null)
                            messageVolumeGraphData[i] = 0;
                        if (spamPctGraphData[i] == null)
                            spamPctGraphData[i] = 0;
                        if (virusPctGraphData[i] == null)
                            virusPctGraphData[i] = 0;
                    }
                    // Hours after the latest bucket are null, so the plotted line stops at the
                    // current hour.
                    for (int i = maxHour; i < messageVolumeGraphData.Length; i++)
                    {
                        messageVolumeGraphData[i] = null;
                        spamPctGraphData[i] = null;
                        virusPctGraphData[i] = null;
                    }
                }

                new_data.MessageVolGraphData = messageVolumeGraphData;
                new_data.SpamPctGraphData = spamPctGraphData;
                new_data.VirusPctGraphData = virusPctGraphData;
            }
        }

        /// <summary>
        /// Builds seven daily quarantine database sizes ending at the latest reported date, with
        /// each raw value multiplied by the scale factor. QuarDbSizeGraphLatestDate records that
        /// date, so Refresh_QuarDbSizeGraph can work out the date of index 0.
        /// </summary>
        private void GetQuarGraphData(GroupMemberServer svr, DashBoardData new_data, UInt64 quarDbScaleFactor)
        {
            bool quarCapable = true;
            if (quarCapable)
            {
                DateTime timeBegin = new DateTime(0);
                short[] msgTypes = new short[1] { 1 };
                UInt64?[] quarDbSizeGraphData = new UInt64?[7];
                GroupMemberServer.Pair rtfs = svr.GetDailyRtfs(quarDbSizeGraphData.Length - 1, 2, "", "", 1, 1, false, msgTypes);
                object[,] datesResults = (object[,])rtfs.outval;
                object[,] rtfResults = (object[,])rtfs.retval;
                int last = rtfResults.GetUpperBound(1);
                // With no dates, the newest slot (index 6) is 0 and the rest are null, and the
                // series is dated today.
                if (datesResults.GetLength(1) < 1)
                {
                    quarDbSizeGraphData[quarDbSizeGraphData.Length - 1] = 0;
                    for (int i = 0; i < quarDbSizeGraphData.Length - 1; i++)
                    {
                        quarDbSizeGraphData[i] = null;
                    }
                    new_data.QuarDbSizeGraphLatestDate = DateTime.Today;
                }
                else
                {
                    DateTime currTime = (DateTime)datesResults[0, last];
                    new_data.QuarDbSizeGraphLatestDate = currTime.Date;
                    int maxIndex = quarDbSizeGraphData.Length;
                    for (int i = 0; i <= last; i++)
                    {
                        DateTime dt = (DateTime)datesResults[0, i];
                        // Slots count back from the latest date. A value dated two days before the
                        // latest goes into index 4, and the latest itself into index 6.
                        int index = quarDbSizeGraphData.Length - 1 - currTime.Subtract(dt).Days;

                        quarDbSizeGraphData[index] = (UInt64)(int)rtfResults[0, i] * quarDbScaleFactor;
                    }
                    // Days with no value become 0, so the line has no gaps.
                    for (int i = 0; i < maxIndex; i++)
                    {
                        if (quarDbSizeGraphData[i] == null)
                            quarDbSizeGraphData[i] = 0;
                    }
                    for (int i = maxIndex; i < quarDbSizeGraphData.Length; i++)
                    {
                        quarDbSizeGraphData[i] = null;
                    }
                }
                new_data.QuarDbSizeGraphData = quarDbSizeGraphData;
            }
        }

        /// <summary>
        /// Disposing the components container also disposes timer1 and databs, which were created
        /// with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the control tree and applies resources. It sets the row and column positions in
        /// countsLayout and graphsLayout that the row show and hide helpers act on. It also names
        /// each chart title Default Title, the key other methods use to look it up, and sets
        /// timer1's 120,000 ms interval.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Panel quarFolderCell;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DashboardPane));
            System.Windows.Forms.Panel quarFolderTitleCell;
            System.Windows.Forms.Panel panel46;
            System.Windows.Forms.Panel quarDBCell;
            System.Windows.Forms.Panel panel45;
            System.Windows.Forms.Panel quarDBTitleCell;
            System.Windows.Forms.Panel panel12;
            System.Windows.Forms.Panel panel24;
            System.Windows.Forms.Label lblQuarantineTitle;
            System.Windows.Forms.Panel storeVirusCell;
            System.Windows.Forms.Panel panel43;
            System.Windows.Forms.Panel storeVirusTitleCell;
            System.Windows.Forms.Panel panel41;
            System.Windows.Forms.Label lblStoreVirusTitle;
            System.Windows.Forms.Panel storeAttachmentsCell;
            System.Windows.Forms.Panel panel40;
            System.Windows.Forms.Panel storeAttachmentsTitleCell;
            System.Windows.Forms.Panel panel38;
            System.Windows.Forms.Label label19;
            System.Windows.Forms.Panel panel23;
            System.Windows.Forms.Label lblExchangeStoreTitle;
            System.Windows.Forms.Panel virusLinksCell;
            System.Windows.Forms.Panel panel37;
            System.Windows.Forms.Panel virusLinksTitleCell;
            System.Windows.Forms.Panel panel35;
            System.Windows.Forms.Label lblVirusLinksTitle;
            System.Windows.Forms.Panel averageMessageVolumeCell;
            System.Windows.Forms.Panel panel34;
            System.Windows.Forms.Panel averageMessageVolumeTitleCell;
            System.Windows.Forms.Panel panel32;
            System.Windows.Forms.Label lblAverageMessageVolumeTitle;
            System.Windows.Forms.Panel spamVolumeCell;
            System.Windows.Forms.Panel panel31;
            System.Windows.Forms.Panel spamVolumeTitleCell;
            System.Windows.Forms.Panel panel29;
            System.Windows.Forms.Label lblSpamVolumeTitle;
            System.Windows.Forms.Panel virusVolumeTitleCell;
            System.Windows.Forms.Panel panel28;
            System.Windows.Forms.Label lblVirusVolumeTitle;
            System.Windows.Forms.Panel virusVolumeCell;
            System.Windows.Forms.Panel panel27;
            System.Windows.Forms.Panel panel25;
            System.Windows.Forms.Panel panel21;
            System.Windows.Forms.Label lblMessageVolumeTitle;
            System.Windows.Forms.Panel panel20;
            System.Windows.Forms.Label lblSmtpTitle;
            System.Windows.Forms.Panel summaryTitleCell;
            System.Windows.Forms.Panel panel19;
            System.Windows.Forms.Label lblSummaryTitle;
            Dundas.Charting.WinControl.Legend legend1 = new Dundas.Charting.WinControl.Legend();
            Dundas.Charting.WinControl.Title title1 = new Dundas.Charting.WinControl.Title();
            Dundas.Charting.WinControl.Legend legend2 = new Dundas.Charting.WinControl.Legend();
            Dundas.Charting.WinControl.Title title2 = new Dundas.Charting.WinControl.Title();
            Dundas.Charting.WinControl.Legend legend3 = new Dundas.Charting.WinControl.Legend();
            Dundas.Charting.WinControl.Title title3 = new Dundas.Charting.WinControl.Title();
            Dundas.Charting.WinControl.Legend legend4 = new Dundas.Charting.WinControl.Legend();
            Dundas.Charting.WinControl.Title title4 = new Dundas.Charting.WinControl.Title();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.serverGrid1 = new PMAdminControls.CustomControls.ServerGrid();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.spinner = new System.Windows.Forms.PictureBox();
            this.countsVsGraphs = new System.Windows.Forms.SplitContainer();
            this.countsLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lblQuarFolderTitle = new System.Windows.Forms.Label();
            this.lblQuarDatabase = new System.Windows.Forms.TextBox();
            this.lblQuarDBTitle = new System.Windows.Forms.Label();
            this.quarantineTitleCell = new System.Windows.Forms.Panel();
            this.lblStoreVirus = new System.Windows.Forms.TextBox();
            this.lblStoreAttachments = new System.Windows.Forms.TextBox();
            this.exchangeStoreTitleCell = new System.Windows.Forms.Panel();
            this.lnkVirus3 = new System.Windows.Forms.TextBox();
            this.lnkVirus1 = new System.Windows.Forms.TextBox();
            this.lnkVirus2 = new System.Windows.Forms.TextBox();
            this.lblAverageMessageVolume = new System.Windows.Forms.TextBox();
            this.lblSpamVolume = new System.Windows.Forms.TextBox();
            this.lblVirusVolume = new System.Windows.Forms.TextBox();
            this.messageVolumeCell = new System.Windows.Forms.Panel();
            this.lblMessageVolume = new System.Windows.Forms.TextBox();
            this.messageVolumeTitleCell = new System.Windows.Forms.Panel();
            this.smtpTitleCell = new System.Windows.Forms.Panel();
            this.graphsLayout = new System.Windows.Forms.TableLayoutPanel();
            this.quarantineGraphTitleCell = new System.Windows.Forms.Panel();
            this.panel16 = new System.Windows.Forms.Panel();
            this.lblQuarantineGraphTitle = new System.Windows.Forms.Label();
            this.chartMessageVol = new Dundas.Charting.WinControl.Chart();
            this.chartSpam = new Dundas.Charting.WinControl.Chart();
            this.chartVirus = new Dundas.Charting.WinControl.Chart();
            this.chartQuarantine = new Dundas.Charting.WinControl.Chart();
            this.messageVolumeGraphTitleCell = new System.Windows.Forms.Panel();
            this.panel14 = new System.Windows.Forms.Panel();
            this.lblMessageVolumeGraphTitle = new System.Windows.Forms.Label();
            this.lblUnavailable = new System.Windows.Forms.TextBox();
            this.statisticsTitle = new System.Windows.Forms.Panel();
            this.panel68 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel70 = new System.Windows.Forms.Panel();
            this.lblServerName = new System.Windows.Forms.TextBox();
            this.lblQuarFolder = new System.Windows.Forms.TextBox();
            this.lblFolderUnit = new System.Windows.Forms.Label();
            this.lblQuatDBUnit = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.resultPaneHeader1 = new PMAdminControls.CustomControls.ResultPaneHeader();
            this.databs = new System.Windows.Forms.BindingSource(this.components);
            quarFolderCell = new System.Windows.Forms.Panel();
            quarFolderTitleCell = new System.Windows.Forms.Panel();
            panel46 = new System.Windows.Forms.Panel();
            quarDBCell = new System.Windows.Forms.Panel();
            panel45 = new System.Windows.Forms.Panel();
            quarDBTitleCell = new System.Windows.Forms.Panel();
            panel12 = new System.Windows.Forms.Panel();
            panel24 = new System.Windows.Forms.Panel();
            lblQuarantineTitle = new System.Windows.Forms.Label();
            storeVirusCell = new System.Windows.Forms.Panel();
            panel43 = new System.Windows.Forms.Panel();
            storeVirusTitleCell = new System.Windows.Forms.Panel();
            panel41 = new System.Windows.Forms.Panel();
            lblStoreVirusTitle = new System.Windows.Forms.Label();
            storeAttachmentsCell = new System.Windows.Forms.Panel();
            panel40 = new System.Windows.Forms.Panel();
            storeAttachmentsTitleCell = new System.Windows.Forms.Panel();
            panel38 = new System.Windows.Forms.Panel();
            label19 = new System.Windows.Forms.Label();
            panel23 = new System.Windows.Forms.Panel();
            lblExchangeStoreTitle = new System.Windows.Forms.Label();
            virusLinksCell = new System.Windows.Forms.Panel();
            panel37 = new System.Windows.Forms.Panel();
            virusLinksTitleCell = new System.Windows.Forms.Panel();
            panel35 = new System.Windows.Forms.Panel();
            lblVirusLinksTitle = new System.Windows.Forms.Label();
            averageMessageVolumeCell = new System.Windows.Forms.Panel();
            panel34 = new System.Windows.Forms.Panel();
            averageMessageVolumeTitleCell = new System.Windows.Forms.Panel();
            panel32 = new System.Windows.Forms.Panel();
            lblAverageMessageVolumeTitle = new System.Windows.Forms.Label();
            spamVolumeCell = new System.Windows.Forms.Panel();
            panel31 = new System.Windows.Forms.Panel();
            spamVolumeTitleCell = new System.Windows.Forms.Panel();
            panel29 = new System.Windows.Forms.Panel();
            lblSpamVolumeTitle = new System.Windows.Forms.Label();
            virusVolumeTitleCell = new System.Windows.Forms.Panel();
            panel28 = new System.Windows.Forms.Panel();
            lblVirusVolumeTitle = new System.Windows.Forms.Label();
            virusVolumeCell = new System.Windows.Forms.Panel();
            panel27 = new System.Windows.Forms.Panel();
            panel25 = new System.Windows.Forms.Panel();
            panel21 = new System.Windows.Forms.Panel();
            lblMessageVolumeTitle = new System.Windows.Forms.Label();
            panel20 = new System.Windows.Forms.Panel();
            lblSmtpTitle = new System.Windows.Forms.Label();
            summaryTitleCell = new System.Windows.Forms.Panel();
            panel19 = new System.Windows.Forms.Panel();
            lblSummaryTitle = new System.Windows.Forms.Label();
            System.Windows.Forms.Panel panel48 = new System.Windows.Forms.Panel();
            quarFolderCell.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinner)).BeginInit();
            this.countsVsGraphs.Panel1.SuspendLayout();
            this.countsVsGraphs.Panel2.SuspendLayout();
            this.countsVsGraphs.SuspendLayout();
            this.countsLayout.SuspendLayout();
            quarFolderTitleCell.SuspendLayout();
            panel46.SuspendLayout();
            quarDBCell.SuspendLayout();
            panel45.SuspendLayout();
            quarDBTitleCell.SuspendLayout();
            panel12.SuspendLayout();
            this.quarantineTitleCell.SuspendLayout();
            panel24.SuspendLayout();
            storeVirusCell.SuspendLayout();
            panel43.SuspendLayout();
            storeVirusTitleCell.SuspendLayout();
            panel41.SuspendLayout();
            storeAttachmentsCell.SuspendLayout();
            panel40.SuspendLayout();
            storeAttachmentsTitleCell.SuspendLayout();
            panel38.SuspendLayout();
            this.exchangeStoreTitleCell.SuspendLayout();
            panel23.SuspendLayout();
            virusLinksCell.SuspendLayout();
            panel37.SuspendLayout();
            virusLinksTitleCell.SuspendLayout();
            panel35.SuspendLayout();
            averageMessageVolumeCell.SuspendLayout();
            panel34.SuspendLayout();
            averageMessageVolumeTitleCell.SuspendLayout();
            panel32.SuspendLayout();
            spamVolumeCell.SuspendLayout();
            panel31.SuspendLayout();
            spamVolumeTitleCell.SuspendLayout();
            panel29.SuspendLayout();
            virusVolumeTitleCell.SuspendLayout();
            panel28.SuspendLayout();
            virusVolumeCell.SuspendLayout();
            panel27.SuspendLayout();
            this.messageVolumeCell.SuspendLayout();
            panel25.SuspendLayout();
            this.messageVolumeTitleCell.SuspendLayout();
            panel21.SuspendLayout();
            this.smtpTitleCell.SuspendLayout();
            panel20.SuspendLayout();
            summaryTitleCell.SuspendLayout();
            panel19.SuspendLayout();
            this.graphsLayout.SuspendLayout();
            this.quarantineGraphTitleCell.SuspendLayout();
            this.panel16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartMessageVol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartSpam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartVirus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartQuarantine)).BeginInit();
            this.messageVolumeGraphTitleCell.SuspendLayout();
            this.panel14.SuspendLayout();
            this.statisticsTitle.SuspendLayout();
            this.panel68.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel70.SuspendLayout();
            panel48.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.databs)).BeginInit();
            this.SuspendLayout();
            // 
            // quarFolderCell
            // 
            resources.ApplyResources(quarFolderCell, "quarFolderCell");
            quarFolderCell.BackColor = System.Drawing.Color.Gray;
            quarFolderCell.Controls.Add(panel48);
            quarFolderCell.Name = "quarFolderCell";
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.MinimumSize = new System.Drawing.Size(570, 434);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Panel1.Controls.Add(this.serverGrid1);
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel3);
            // 
            // serverGrid1
            // 
            resources.ApplyResources(this.serverGrid1, "serverGrid1");
            this.serverGrid1.BackColor = System.Drawing.Color.LightGray;
            this.serverGrid1.DataMember = null;
            this.serverGrid1.GroupName = null;
            this.serverGrid1.Name = "serverGrid1";
            this.serverGrid1.SmtpCapable = false;
            this.serverGrid1.StoreCapable = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel3.Controls.Add(this.panel2, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.countsVsGraphs, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.lblUnavailable, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.statisticsTitle, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Name = "panel2";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BackColor = System.Drawing.Color.FromArgb(16, 18, 131);
            this.panel3.Controls.Add(this.spinner);
            this.panel3.Name = "panel3";
            // 
            // spinner
            // 
            resources.ApplyResources(this.spinner, "spinner");
            this.spinner.Image = PMAdminControls.Properties.Resources.ico_busy;
            this.spinner.Name = "spinner";
            this.spinner.TabStop = false;
            // 
            // countsVsGraphs
            // 
            this.countsVsGraphs.BackColor = System.Drawing.Color.Silver;
            this.tableLayoutPanel3.SetColumnSpan(this.countsVsGraphs, 3);
            resources.ApplyResources(this.countsVsGraphs, "countsVsGraphs");
            this.countsVsGraphs.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.countsVsGraphs.MinimumSize = new System.Drawing.Size(564, 0);
            this.countsVsGraphs.Name = "countsVsGraphs";
            resources.ApplyResources(this.countsVsGraphs.Panel1, "countsVsGraphs.Panel1");
            this.countsVsGraphs.Panel1.Controls.Add(this.countsLayout);
            resources.ApplyResources(this.countsVsGraphs.Panel2, "countsVsGraphs.Panel2");
            this.countsVsGraphs.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.countsVsGraphs.Panel2.Controls.Add(this.graphsLayout);
            // 
            // countsLayout
            // 
            resources.ApplyResources(this.countsLayout, "countsLayout");
            this.countsLayout.BackColor = System.Drawing.Color.Transparent;
            this.countsLayout.Controls.Add(quarFolderCell, 1, 12);
            this.countsLayout.Controls.Add(quarFolderTitleCell, 0, 12);
            this.countsLayout.Controls.Add(quarDBCell, 1, 11);
            this.countsLayout.Controls.Add(quarDBTitleCell, 0, 11);
            this.countsLayout.Controls.Add(this.quarantineTitleCell, 0, 10);
            this.countsLayout.Controls.Add(storeVirusCell, 1, 9);
            this.countsLayout.Controls.Add(storeVirusTitleCell, 0, 9);
            this.countsLayout.Controls.Add(storeAttachmentsCell, 1, 8);
            this.countsLayout.Controls.Add(storeAttachmentsTitleCell, 0, 8);
            this.countsLayout.Controls.Add(this.exchangeStoreTitleCell, 0, 7);
            this.countsLayout.Controls.Add(virusLinksCell, 1, 6);
            this.countsLayout.Controls.Add(virusLinksTitleCell, 0, 6);
            this.countsLayout.Controls.Add(averageMessageVolumeCell, 1, 5);
            this.countsLayout.Controls.Add(averageMessageVolumeTitleCell, 0, 5);
            this.countsLayout.Controls.Add(spamVolumeCell, 1, 4);
            this.countsLayout.Controls.Add(spamVolumeTitleCell, 0, 4);
            this.countsLayout.Controls.Add(virusVolumeTitleCell, 0, 3);
            this.countsLayout.Controls.Add(virusVolumeCell, 1, 3);
            this.countsLayout.Controls.Add(this.messageVolumeCell, 1, 2);
            this.countsLayout.Controls.Add(this.messageVolumeTitleCell, 0, 2);
            this.countsLayout.Controls.Add(this.smtpTitleCell, 0, 1);
            this.countsLayout.Controls.Add(summaryTitleCell, 0, 0);
            this.countsLayout.Name = "countsLayout";
            // 
            // quarFolderTitleCell
            // 
            resources.ApplyResources(quarFolderTitleCell, "quarFolderTitleCell");
            quarFolderTitleCell.BackColor = System.Drawing.Color.Gray;
            quarFolderTitleCell.Controls.Add(panel46);
            quarFolderTitleCell.Name = "quarFolderTitleCell";
            // 
            // panel46
            // 
            resources.ApplyResources(panel46, "panel46");
            panel46.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            panel46.Controls.Add(this.lblQuarFolderTitle);
            panel46.Name = "panel46";
            // 
            // lblQuarFolderTitle
            // 
            resources.ApplyResources(this.lblQuarFolderTitle, "lblQuarFolderTitle");
            this.lblQuarFolderTitle.Name = "lblQuarFolderTitle";
            // 
            // quarDBCell
            // 
            resources.ApplyResources(quarDBCell, "quarDBCell");
            quarDBCell.BackColor = System.Drawing.Color.Gray;
            quarDBCell.Controls.Add(panel45);
            quarDBCell.Name = "quarDBCell";
            // 
            // panel45
            // 
            resources.ApplyResources(panel45, "panel45");
            panel45.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            panel45.Controls.Add(this.lblQuarDatabase);
            panel45.Name = "panel45";
            // 
            // lblQuarDatabase
            // 
            this.lblQuarDatabase.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblQuarDatabase.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblQuarDatabase.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblQuarDatabase, "lblQuarDatabase");
            this.lblQuarDatabase.Name = "lblQuarDatabase";
            this.lblQuarDatabase.ReadOnly = true;
            this.lblQuarDatabase.ShortcutsEnabled = false;
            // 
            // quarDBTitleCell
            // 
            resources.ApplyResources(quarDBTitleCell, "quarDBTitleCell");
            quarDBTitleCell.BackColor = System.Drawing.Color.Gray;
            quarDBTitleCell.Controls.Add(panel12);
            quarDBTitleCell.Name = "quarDBTitleCell";
            // 
            // panel12
            // 
            resources.ApplyResources(panel12, "panel12");
            panel12.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            panel12.Controls.Add(this.lblQuarDBTitle);
            panel12.Name = "panel12";
            // 
            // lblQuarDBTitle
            // 
            resources.ApplyResources(this.lblQuarDBTitle, "lblQuarDBTitle");
            this.lblQuarDBTitle.Name = "lblQuarDBTitle";
            // 
            // quarantineTitleCell
            // 
            resources.ApplyResources(this.quarantineTitleCell, "quarantineTitleCell");
            this.quarantineTitleCell.BackColor = System.Drawing.Color.Gray;
            this.countsLayout.SetColumnSpan(this.quarantineTitleCell, 2);
            this.quarantineTitleCell.Controls.Add(panel24);
            this.quarantineTitleCell.Name = "quarantineTitleCell";
            // 
            // panel24
            // 
            resources.ApplyResources(panel24, "panel24");
            panel24.BackColor = System.Drawing.Color.FromArgb(186, 218, 241);
            panel24.Controls.Add(lblQuarantineTitle);
            panel24.Name = "panel24";
            // 
            // lblQuarantineTitle
            // 
            resources.ApplyResources(lblQuarantineTitle, "lblQuarantineTitle");
            lblQuarantineTitle.BackColor = System.Drawing.Color.Transparent;
            lblQuarantineTitle.ForeColor = System.Drawing.Color.FromArgb(8, 14, 124);
            lblQuarantineTitle.Name = "lblQuarantineTitle";
            // 
            // storeVirusCell
            // 
            resources.ApplyResources(storeVirusCell, "storeVirusCell");
            storeVirusCell.BackColor = System.Drawing.Color.Gray;
            storeVirusCell.Controls.Add(panel43);
            storeVirusCell.Name = "storeVirusCell";
            // 
            // panel43
            // 
            resources.ApplyResources(panel43, "panel43");
            panel43.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            panel43.Controls.Add(this.lblStoreVirus);
            panel43.Name = "panel43";
            // 
            // lblStoreVirus
            // 
            this.lblStoreVirus.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblStoreVirus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblStoreVirus.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblStoreVirus, "lblStoreVirus");
            this.lblStoreVirus.Name = "lblStoreVirus";
            this.lblStoreVirus.ReadOnly = true;
            this.lblStoreVirus.ShortcutsEnabled = false;
            // 
            // storeVirusTitleCell
            // 
            resources.ApplyResources(storeVirusTitleCell, "storeVirusTitleCell");
            storeVirusTitleCell.BackColor = System.Drawing.Color.Gray;
            storeVirusTitleCell.Controls.Add(panel41);
            storeVirusTitleCell.Name = "storeVirusTitleCell";
            // 
            // panel41
            // 
            resources.ApplyResources(panel41, "panel41");
            panel41.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            panel41.Controls.Add(lblStoreVirusTitle);
            panel41.Name = "panel41";
            // 
            // lblStoreVirusTitle
            // 
            resources.ApplyResources(lblStoreVirusTitle, "lblStoreVirusTitle");
            lblStoreVirusTitle.Name = "lblStoreVirusTitle";
            // 
            // storeAttachmentsCell
            // 
            resources.ApplyResources(storeAttachmentsCell, "storeAttachmentsCell");
            storeAttachmentsCell.BackColor = System.Drawing.Color.Gray;
            storeAttachmentsCell.Controls.Add(panel40);
            storeAttachmentsCell.Name = "storeAttachmentsCell";
            // 
            // panel40
            // 
            resources.ApplyResources(panel40, "panel40");
            panel40.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            panel40.Controls.Add(this.lblStoreAttachments);
            panel40.Name = "panel40";
            // 
            // lblStoreAttachments
            // 
            this.lblStoreAttachments.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblStoreAttachments.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblStoreAttachments.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblStoreAttachments, "lblStoreAttachments");
            this.lblStoreAttachments.Name = "lblStoreAttachments";
            this.lblStoreAttachments.ReadOnly = true;
            this.lblStoreAttachments.ShortcutsEnabled = false;
            // 
            // storeAttachmentsTitleCell
            // 
            resources.ApplyResources(storeAttachmentsTitleCell, "storeAttachmentsTitleCell");
            storeAttachmentsTitleCell.BackColor = System.Drawing.Color.Gray;
            storeAttachmentsTitleCell.Controls.Add(panel38);
            storeAttachmentsTitleCell.Name = "storeAttachmentsTitleCell";
            // 
            // panel38
            // 
            resources.ApplyResources(panel38, "panel38");
            panel38.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            panel38.Controls.Add(label19);
            panel38.Name = "panel38";
            // 
            // label19
            // 
            resources.ApplyResources(label19, "label19");
            label19.Name = "label19";
            // 
            // exchangeStoreTitleCell
            // 
            resources.ApplyResources(this.exchangeStoreTitleCell, "exchangeStoreTitleCell");
            this.exchangeStoreTitleCell.BackColor = System.Drawing.Color.Gray;
            this.countsLayout.SetColumnSpan(this.exchangeStoreTitleCell, 2);
            this.exchangeStoreTitleCell.Controls.Add(panel23);
            this.exchangeStoreTitleCell.Name = "exchangeStoreTitleCell";
            // 
            // panel23
            // 
            resources.ApplyResources(panel23, "panel23");
            panel23.BackColor = System.Drawing.Color.FromArgb(186, 218, 241);
            panel23.Controls.Add(lblExchangeStoreTitle);
            panel23.Name = "panel23";
            // 
            // lblExchangeStoreTitle
            // 
            resources.ApplyResources(lblExchangeStoreTitle, "lblExchangeStoreTitle");
            lblExchangeStoreTitle.BackColor = System.Drawing.Color.Transparent;
            lblExchangeStoreTitle.ForeColor = System.Drawing.Color.FromArgb(8, 14, 124);
            lblExchangeStoreTitle.Name = "lblExchangeStoreTitle";
            // 
            // virusLinksCell
            // 
            resources.ApplyResources(virusLinksCell, "virusLinksCell");
            virusLinksCell.BackColor = System.Drawing.Color.Gray;
            virusLinksCell.Controls.Add(panel37);
            virusLinksCell.Name = "virusLinksCell";
            // 
            // panel37
            // 
            panel37.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            panel37.Controls.Add(this.lnkVirus3);
            panel37.Controls.Add(this.lnkVirus1);
            panel37.Controls.Add(this.lnkVirus2);
            resources.ApplyResources(panel37, "panel37");
            panel37.Name = "panel37";
            // 
            // lnkVirus3
            // 
            resources.ApplyResources(this.lnkVirus3, "lnkVirus3");
            this.lnkVirus3.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lnkVirus3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lnkVirus3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkVirus3.Name = "lnkVirus3";
            this.lnkVirus3.ReadOnly = true;
            this.lnkVirus3.ShortcutsEnabled = false;
            this.lnkVirus3.Click += new System.EventHandler(this.lnkVirus3_LinkClicked);
            // 
            // lnkVirus1
            // 
            resources.ApplyResources(this.lnkVirus1, "lnkVirus1");
            this.lnkVirus1.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lnkVirus1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lnkVirus1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkVirus1.Name = "lnkVirus1";
            this.lnkVirus1.ReadOnly = true;
            this.lnkVirus1.ShortcutsEnabled = false;
            this.lnkVirus1.Click += new System.EventHandler(this.lnkVirus1_LinkClicked);
            // 
            // lnkVirus2
            // 
            resources.ApplyResources(this.lnkVirus2, "lnkVirus2");
            this.lnkVirus2.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lnkVirus2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lnkVirus2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkVirus2.Name = "lnkVirus2";
            this.lnkVirus2.ReadOnly = true;
            this.lnkVirus2.ShortcutsEnabled = false;
            this.lnkVirus2.Click += new System.EventHandler(this.lnkVirus2_LinkClicked);
            // 
            // virusLinksTitleCell
            // 
            resources.ApplyResources(virusLinksTitleCell, "virusLinksTitleCell");
            virusLinksTitleCell.BackColor = System.Drawing.Color.Gray;
            virusLinksTitleCell.Controls.Add(panel35);
            virusLinksTitleCell.Name = "virusLinksTitleCell";
            // 
            // panel35
            // 
            resources.ApplyResources(panel35, "panel35");
            panel35.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            panel35.Controls.Add(lblVirusLinksTitle);
            panel35.Name = "panel35";
            // 
            // lblVirusLinksTitle
            // 
            resources.ApplyResources(lblVirusLinksTitle, "lblVirusLinksTitle");
            lblVirusLinksTitle.Name = "lblVirusLinksTitle";
            // 
            // averageMessageVolumeCell
            // 
            resources.ApplyResources(averageMessageVolumeCell, "averageMessageVolumeCell");
            averageMessageVolumeCell.BackColor = System.Drawing.Color.Gray;
            averageMessageVolumeCell.Controls.Add(panel34);
            averageMessageVolumeCell.Name = "averageMessageVolumeCell";
            // 
            // panel34
            // 
            resources.ApplyResources(panel34, "panel34");
            panel34.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            panel34.Controls.Add(this.lblAverageMessageVolume);
            panel34.Name = "panel34";
            // 
            // lblAverageMessageVolume
            // 
            this.lblAverageMessageVolume.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblAverageMessageVolume.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblAverageMessageVolume.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblAverageMessageVolume, "lblAverageMessageVolume");
            this.lblAverageMessageVolume.Name = "lblAverageMessageVolume";
            this.lblAverageMessageVolume.ReadOnly = true;
            this.lblAverageMessageVolume.ShortcutsEnabled = false;
            // 
            // averageMessageVolumeTitleCell
            // 
            resources.ApplyResources(averageMessageVolumeTitleCell, "averageMessageVolumeTitleCell");
            averageMessageVolumeTitleCell.BackColor = System.Drawing.Color.Gray;
            averageMessageVolumeTitleCell.Controls.Add(panel32);
            averageMessageVolumeTitleCell.Name = "averageMessageVolumeTitleCell";
            // 
            // panel32
            // 
            resources.ApplyResources(panel32, "panel32");
            panel32.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            panel32.Controls.Add(lblAverageMessageVolumeTitle);
            panel32.Name = "panel32";
            // 
            // lblAverageMessageVolumeTitle
            // 
            resources.ApplyResources(lblAverageMessageVolumeTitle, "lblAverageMessageVolumeTitle");
            lblAverageMessageVolumeTitle.Name = "lblAverageMessageVolumeTitle";
            // 
            // spamVolumeCell
            // 
            resources.ApplyResources(spamVolumeCell, "spamVolumeCell");
            spamVolumeCell.BackColor = System.Drawing.Color.Gray;
            spamVolumeCell.Controls.Add(panel31);
            spamVolumeCell.Name = "spamVolumeCell";
            // 
            // panel31
            // 
            resources.ApplyResources(panel31, "panel31");
            panel31.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            panel31.Controls.Add(this.lblSpamVolume);
            panel31.Name = "panel31";
            // 
            // lblSpamVolume
            // 
            this.lblSpamVolume.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblSpamVolume.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblSpamVolume.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblSpamVolume, "lblSpamVolume");
            this.lblSpamVolume.Name = "lblSpamVolume";
            this.lblSpamVolume.ReadOnly = true;
            this.lblSpamVolume.ShortcutsEnabled = false;
            // 
            // spamVolumeTitleCell
            // 
            resources.ApplyResources(spamVolumeTitleCell, "spamVolumeTitleCell");
            spamVolumeTitleCell.BackColor = System.Drawing.Color.Gray;
            spamVolumeTitleCell.Controls.Add(panel29);
            spamVolumeTitleCell.Name = "spamVolumeTitleCell";
            // 
            // panel29
            // 
            resources.ApplyResources(panel29, "panel29");
            panel29.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            panel29.Controls.Add(lblSpamVolumeTitle);
            panel29.Name = "panel29";
            // 
            // lblSpamVolumeTitle
            // 
            resources.ApplyResources(lblSpamVolumeTitle, "lblSpamVolumeTitle");
            lblSpamVolumeTitle.Name = "lblSpamVolumeTitle";
            // 
            // virusVolumeTitleCell
            // 
            resources.ApplyResources(virusVolumeTitleCell, "virusVolumeTitleCell");
            virusVolumeTitleCell.BackColor = System.Drawing.Color.Gray;
            virusVolumeTitleCell.Controls.Add(panel28);
            virusVolumeTitleCell.Name = "virusVolumeTitleCell";
            // 
            // panel28
            // 
            resources.ApplyResources(panel28, "panel28");
            panel28.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            panel28.Controls.Add(lblVirusVolumeTitle);
            panel28.Name = "panel28";
            // 
            // lblVirusVolumeTitle
            // 
            resources.ApplyResources(lblVirusVolumeTitle, "lblVirusVolumeTitle");
            lblVirusVolumeTitle.Name = "lblVirusVolumeTitle";
            // 
            // virusVolumeCell
            // 
            resources.ApplyResources(virusVolumeCell, "virusVolumeCell");
            virusVolumeCell.BackColor = System.Drawing.Color.Gray;
            virusVolumeCell.Controls.Add(panel27);
            virusVolumeCell.Name = "virusVolumeCell";
            // 
            // panel27
            // 
            resources.ApplyResources(panel27, "panel27");
            panel27.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            panel27.Controls.Add(this.lblVirusVolume);
            panel27.Name = "panel27";
            // 
            // lblVirusVolume
            // 
            this.lblVirusVolume.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblVirusVolume.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblVirusVolume.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblVirusVolume, "lblVirusVolume");
            this.lblVirusVolume.Name = "lblVirusVolume";
            this.lblVirusVolume.ReadOnly = true;
            this.lblVirusVolume.ShortcutsEnabled = false;
            // 
            // messageVolumeCell
            // 
            resources.ApplyResources(this.messageVolumeCell, "messageVolumeCell");
            this.messageVolumeCell.BackColor = System.Drawing.Color.Gray;
            this.messageVolumeCell.Controls.Add(panel25);
            this.messageVolumeCell.Name = "messageVolumeCell";
            // 
            // panel25
            // 
            resources.ApplyResources(panel25, "panel25");
            panel25.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            panel25.Controls.Add(this.lblMessageVolume);
            panel25.Name = "panel25";
            // 
            // lblMessageVolume
            // 
            this.lblMessageVolume.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblMessageVolume.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblMessageVolume.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblMessageVolume, "lblMessageVolume");
            this.lblMessageVolume.Name = "lblMessageVolume";
            this.lblMessageVolume.ReadOnly = true;
            this.lblMessageVolume.ShortcutsEnabled = false;
            // 
            // messageVolumeTitleCell
            // 
            resources.ApplyResources(this.messageVolumeTitleCell, "messageVolumeTitleCell");
            this.messageVolumeTitleCell.BackColor = System.Drawing.Color.Gray;
            this.messageVolumeTitleCell.Controls.Add(panel21);
            this.messageVolumeTitleCell.Name = "messageVolumeTitleCell";
            // 
            // panel21
            // 
            resources.ApplyResources(panel21, "panel21");
            panel21.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            panel21.Controls.Add(lblMessageVolumeTitle);
            panel21.Name = "panel21";
            // 
            // lblMessageVolumeTitle
            // 
            resources.ApplyResources(lblMessageVolumeTitle, "lblMessageVolumeTitle");
            lblMessageVolumeTitle.Name = "lblMessageVolumeTitle";
            // 
            // smtpTitleCell
            // 
            resources.ApplyResources(this.smtpTitleCell, "smtpTitleCell");
            this.smtpTitleCell.BackColor = System.Drawing.Color.Gray;
            this.countsLayout.SetColumnSpan(this.smtpTitleCell, 2);
            this.smtpTitleCell.Controls.Add(panel20);
            this.smtpTitleCell.Name = "smtpTitleCell";
            // 
            // panel20
            // 
            resources.ApplyResources(panel20, "panel20");
            panel20.BackColor = System.Drawing.Color.FromArgb(186, 218, 241);
            panel20.Controls.Add(lblSmtpTitle);
            panel20.Name = "panel20";
            // 
            // lblSmtpTitle
            // 
            resources.ApplyResources(lblSmtpTitle, "lblSmtpTitle");
            lblSmtpTitle.BackColor = System.Drawing.Color.Transparent;
            lblSmtpTitle.ForeColor = System.Drawing.Color.FromArgb(8, 14, 124);
            lblSmtpTitle.Name = "lblSmtpTitle";
            // 
            // summaryTitleCell
            // 
            resources.ApplyResources(summaryTitleCell, "summaryTitleCell");
            summaryTitleCell.BackColor = System.Drawing.Color.White;
            this.countsLayout.SetColumnSpan(summaryTitleCell, 2);
            summaryTitleCell.Controls.Add(panel19);
            summaryTitleCell.Name = "summaryTitleCell";
            // 
            // panel19
            // 
            resources.ApplyResources(panel19, "panel19");
            panel19.BackColor = System.Drawing.Color.FromArgb(16, 18, 131);
            panel19.Controls.Add(lblSummaryTitle);
            panel19.Name = "panel19";
            // 
            // lblSummaryTitle
            // 
            resources.ApplyResources(lblSummaryTitle, "lblSummaryTitle");
            lblSummaryTitle.BackColor = System.Drawing.Color.Transparent;
            lblSummaryTitle.ForeColor = System.Drawing.Color.White;
            lblSummaryTitle.Name = "lblSummaryTitle";
            // 
            // graphsLayout
            // 
            resources.ApplyResources(this.graphsLayout, "graphsLayout");
            this.graphsLayout.BackColor = System.Drawing.Color.Transparent;
            this.graphsLayout.Controls.Add(this.quarantineGraphTitleCell, 0, 4);
            this.graphsLayout.Controls.Add(this.chartMessageVol, 0, 1);
            this.graphsLayout.Controls.Add(this.chartSpam, 0, 2);
            this.graphsLayout.Controls.Add(this.chartVirus, 0, 3);
            this.graphsLayout.Controls.Add(this.chartQuarantine, 0, 5);
            this.graphsLayout.Controls.Add(this.messageVolumeGraphTitleCell, 0, 0);
            this.graphsLayout.MinimumSize = new System.Drawing.Size(300, 240);
            this.graphsLayout.Name = "graphsLayout";
            // 
            // quarantineGraphTitleCell
            // 
            resources.ApplyResources(this.quarantineGraphTitleCell, "quarantineGraphTitleCell");
            this.quarantineGraphTitleCell.BackColor = System.Drawing.Color.White;
            this.quarantineGraphTitleCell.Controls.Add(this.panel16);
            this.quarantineGraphTitleCell.Name = "quarantineGraphTitleCell";
            // 
            // panel16
            // 
            resources.ApplyResources(this.panel16, "panel16");
            this.panel16.BackColor = System.Drawing.Color.FromArgb(16, 18, 131);
            this.panel16.Controls.Add(this.lblQuarantineGraphTitle);
            this.panel16.Name = "panel16";
            // 
            // lblQuarantineGraphTitle
            // 
            resources.ApplyResources(this.lblQuarantineGraphTitle, "lblQuarantineGraphTitle");
            this.lblQuarantineGraphTitle.ForeColor = System.Drawing.Color.White;
            this.lblQuarantineGraphTitle.Name = "lblQuarantineGraphTitle";
            // 
            // chartMessageVol
            // 
            this.chartMessageVol.BackGradientEndColor = System.Drawing.Color.Gainsboro;
            this.chartMessageVol.BackGradientType = Dundas.Charting.WinControl.GradientType.TopBottom;
            this.chartMessageVol.BorderLineColor = System.Drawing.Color.Gray;
            this.chartMessageVol.BorderLineStyle = Dundas.Charting.WinControl.ChartDashStyle.Solid;
            this.chartMessageVol.BorderSkin.FrameBackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.chartMessageVol, "chartMessageVol");
            legend1.Enabled = false;
            legend1.Name = "Default";
            this.chartMessageVol.Legends.Add(legend1);
            this.chartMessageVol.MinimumSize = new System.Drawing.Size(294, 48);
            this.chartMessageVol.Name = "chartMessageVol";
            title1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            title1.Color = System.Drawing.Color.FromArgb(16, 18, 131);
            title1.DockInsideChartArea = false;
            title1.Name = "Default Title";
            title1.Position.Auto = false;
            title1.Position.Height = 97F;
            title1.Position.Width = 15F;
            title1.Position.X = 1F;
            title1.Position.Y = 3F;
            title1.Text = "Message volume";
            this.chartMessageVol.Titles.Add(title1);
            this.chartMessageVol.ClientSizeChanged += new System.EventHandler(this.Chart_resize);
            // 
            // chartSpam
            // 
            this.chartSpam.BackGradientEndColor = System.Drawing.Color.Gainsboro;
            this.chartSpam.BackGradientType = Dundas.Charting.WinControl.GradientType.TopBottom;
            this.chartSpam.BorderLineColor = System.Drawing.Color.Gray;
            this.chartSpam.BorderLineStyle = Dundas.Charting.WinControl.ChartDashStyle.Solid;
            this.chartSpam.BorderSkin.FrameBackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.chartSpam, "chartSpam");
            legend2.Enabled = false;
            legend2.Name = "Default";
            this.chartSpam.Legends.Add(legend2);
            this.chartSpam.MinimumSize = new System.Drawing.Size(294, 48);
            this.chartSpam.Name = "chartSpam";
            title2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            title2.Color = System.Drawing.Color.FromArgb(16, 18, 131);
            title2.DockInsideChartArea = false;
            title2.Name = "Default Title";
            title2.Position.Auto = false;
            title2.Position.Height = 97F;
            title2.Position.Width = 15F;
            title2.Position.X = 1F;
            title2.Position.Y = 3F;
            title2.Text = "Spam % by volume";
            this.chartSpam.Titles.Add(title2);
            this.chartSpam.ClientSizeChanged += new System.EventHandler(this.Chart_resize);
            // 
            // chartVirus
            // 
            this.chartVirus.BackGradientEndColor = System.Drawing.Color.Gainsboro;
            this.chartVirus.BackGradientType = Dundas.Charting.WinControl.GradientType.TopBottom;
            this.chartVirus.BorderLineColor = System.Drawing.Color.Gray;
            this.chartVirus.BorderLineStyle = Dundas.Charting.WinControl.ChartDashStyle.Solid;
            this.chartVirus.BorderSkin.FrameBackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.chartVirus, "chartVirus");
            legend3.Enabled = false;
            legend3.Name = "Default";
            this.chartVirus.Legends.Add(legend3);
            this.chartVirus.MinimumSize = new System.Drawing.Size(294, 48);
            this.chartVirus.Name = "chartVirus";
            title3.Alignment = System.Drawing.ContentAlignment.TopLeft;
            title3.Color = System.Drawing.Color.FromArgb(16, 18, 131);
            title3.DockInsideChartArea = false;
            title3.Name = "Default Title";
            title3.Position.Auto = false;
            title3.Position.Height = 97F;
            title3.Position.Width = 15F;
            title3.Position.X = 1F;
            title3.Position.Y = 3F;
            title3.Text = "Viruses % by volume";
            this.chartVirus.Titles.Add(title3);
            this.chartVirus.ClientSizeChanged += new System.EventHandler(this.Chart_resize);
            // 
            // chartQuarantine
            // 
            this.chartQuarantine.BackGradientEndColor = System.Drawing.Color.Gainsboro;
            this.chartQuarantine.BackGradientType = Dundas.Charting.WinControl.GradientType.TopBottom;
            this.chartQuarantine.BorderLineColor = System.Drawing.Color.Gray;
            this.chartQuarantine.BorderLineStyle = Dundas.Charting.WinControl.ChartDashStyle.Solid;
            this.chartQuarantine.BorderSkin.FrameBackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.chartQuarantine, "chartQuarantine");
            legend4.Enabled = false;
            legend4.Name = "Default";
            this.chartQuarantine.Legends.Add(legend4);
            this.chartQuarantine.MinimumSize = new System.Drawing.Size(294, 48);
            this.chartQuarantine.Name = "chartQuarantine";
            title4.Alignment = System.Drawing.ContentAlignment.TopLeft;
            title4.Color = System.Drawing.Color.FromArgb(16, 18, 131);
            title4.DockInsideChartArea = false;
            title4.Name = "Default Title";
            title4.Position.Auto = false;
            title4.Position.Height = 97F;
            title4.Position.Width = 14F;
            title4.Position.X = 1F;
            title4.Position.Y = 3F;
            title4.Text = "Quarantine database size (MB)";
            this.chartQuarantine.Titles.Add(title4);
            this.chartQuarantine.ClientSizeChanged += new System.EventHandler(this.Chart_resize);
            // 
            // messageVolumeGraphTitleCell
            // 
            resources.ApplyResources(this.messageVolumeGraphTitleCell, "messageVolumeGraphTitleCell");
            this.messageVolumeGraphTitleCell.BackColor = System.Drawing.Color.White;
            this.messageVolumeGraphTitleCell.Controls.Add(this.panel14);
            this.messageVolumeGraphTitleCell.Name = "messageVolumeGraphTitleCell";
            // 
            // panel14
            // 
            resources.ApplyResources(this.panel14, "panel14");
            this.panel14.BackColor = System.Drawing.Color.FromArgb(16, 18, 131);
            this.panel14.Controls.Add(this.lblMessageVolumeGraphTitle);
            this.panel14.Name = "panel14";
            // 
            // lblMessageVolumeGraphTitle
            // 
            resources.ApplyResources(this.lblMessageVolumeGraphTitle, "lblMessageVolumeGraphTitle");
            this.lblMessageVolumeGraphTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblMessageVolumeGraphTitle.ForeColor = System.Drawing.Color.White;
            this.lblMessageVolumeGraphTitle.Name = "lblMessageVolumeGraphTitle";
            // 
            // lblUnavailable
            // 
            resources.ApplyResources(this.lblUnavailable, "lblUnavailable");
            this.lblUnavailable.BackColor = System.Drawing.SystemColors.Control;
            this.lblUnavailable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tableLayoutPanel3.SetColumnSpan(this.lblUnavailable, 3);
            this.lblUnavailable.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblUnavailable.ForeColor = System.Drawing.Color.Red;
            this.lblUnavailable.Name = "lblUnavailable";
            this.lblUnavailable.ReadOnly = true;
            // 
            // statisticsTitle
            // 
            resources.ApplyResources(this.statisticsTitle, "statisticsTitle");
            this.statisticsTitle.BackColor = System.Drawing.Color.White;
            this.statisticsTitle.Controls.Add(this.panel68);
            this.statisticsTitle.Name = "statisticsTitle";
            // 
            // panel68
            // 
            resources.ApplyResources(this.panel68, "panel68");
            this.panel68.BackColor = System.Drawing.Color.FromArgb(16, 18, 131);
            this.panel68.Controls.Add(this.label8);
            this.panel68.Name = "panel68";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Name = "label8";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.panel70);
            this.panel1.Name = "panel1";
            // 
            // panel70
            // 
            resources.ApplyResources(this.panel70, "panel70");
            this.panel70.BackColor = System.Drawing.Color.FromArgb(16, 18, 131);
            this.panel70.Controls.Add(this.lblServerName);
            this.panel70.Name = "panel70";
            // 
            // lblServerName
            // 
            this.lblServerName.BackColor = System.Drawing.Color.FromArgb(16, 18, 131);
            this.lblServerName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.lblServerName, "lblServerName");
            this.lblServerName.ForeColor = System.Drawing.Color.FromArgb(185, 212, 233);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.ReadOnly = true;
            this.lblServerName.ShortcutsEnabled = false;
            // 
            // panel48
            // 
            resources.ApplyResources(panel48, "panel48");
            panel48.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            panel48.Controls.Add(this.lblQuarFolder);
            panel48.Name = "panel48";
            // 
            // lblQuarFolder
            // 
            this.lblQuarFolder.BackColor = System.Drawing.Color.FromArgb(248, 249, 253);
            this.lblQuarFolder.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblQuarFolder.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this.lblQuarFolder, "lblQuarFolder");
            this.lblQuarFolder.Name = "lblQuarFolder";
            this.lblQuarFolder.ReadOnly = true;
            this.lblQuarFolder.ShortcutsEnabled = false;
            // 
            // lblFolderUnit
            // 
            resources.ApplyResources(this.lblFolderUnit, "lblFolderUnit");
            this.lblFolderUnit.Name = "lblFolderUnit";
            // 
            // lblQuatDBUnit
            // 
            resources.ApplyResources(this.lblQuatDBUnit, "lblQuatDBUnit");
            this.lblQuatDBUnit.ForeColor = System.Drawing.Color.Black;
            this.lblQuatDBUnit.Name = "lblQuatDBUnit";
            // 
            // timer1
            // 
            this.timer1.Interval = 120000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel5.Controls.Add(this.resultPaneHeader1, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.splitContainer1, 0, 1);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // resultPaneHeader1
            // 
            this.resultPaneHeader1.BackColor = System.Drawing.Color.FromArgb(83, 164, 219);
            resources.ApplyResources(this.resultPaneHeader1, "resultPaneHeader1");
            this.resultPaneHeader1.ForeColor = System.Drawing.Color.White;
            this.resultPaneHeader1.MinimumSize = new System.Drawing.Size(0, 55);
            this.resultPaneHeader1.Name = "resultPaneHeader1";
            // 
            // DashboardPane
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.tableLayoutPanel5);
            this.Name = "DashboardPane";
            this.Load += new System.EventHandler(this.DashboardPane_Load);
            quarFolderCell.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinner)).EndInit();
            this.countsVsGraphs.Panel1.ResumeLayout(false);
            this.countsVsGraphs.Panel1.PerformLayout();
            this.countsVsGraphs.Panel2.ResumeLayout(false);
            this.countsVsGraphs.Panel2.PerformLayout();
            this.countsVsGraphs.ResumeLayout(false);
            this.countsLayout.ResumeLayout(false);
            this.countsLayout.PerformLayout();
            quarFolderTitleCell.ResumeLayout(false);
            quarFolderTitleCell.PerformLayout();
            panel46.ResumeLayout(false);
            panel46.PerformLayout();
            quarDBCell.ResumeLayout(false);
            panel45.ResumeLayout(false);
            panel45.PerformLayout();
            quarDBTitleCell.ResumeLayout(false);
            quarDBTitleCell.PerformLayout();
            panel12.ResumeLayout(false);
            panel12.PerformLayout();
            this.quarantineTitleCell.ResumeLayout(false);
            this.quarantineTitleCell.PerformLayout();
            panel24.ResumeLayout(false);
            panel24.PerformLayout();
            storeVirusCell.ResumeLayout(false);
            panel43.ResumeLayout(false);
            panel43.PerformLayout();
            storeVirusTitleCell.ResumeLayout(false);
            storeVirusTitleCell.PerformLayout();
            panel41.ResumeLayout(false);
            panel41.PerformLayout();
            storeAttachmentsCell.ResumeLayout(false);
            panel40.ResumeLayout(false);
            panel40.PerformLayout();
            storeAttachmentsTitleCell.ResumeLayout(false);
            storeAttachmentsTitleCell.PerformLayout();
            panel38.ResumeLayout(false);
            panel38.PerformLayout();
            this.exchangeStoreTitleCell.ResumeLayout(false);
            this.exchangeStoreTitleCell.PerformLayout();
            panel23.ResumeLayout(false);
            panel23.PerformLayout();
            virusLinksCell.ResumeLayout(false);
            panel37.ResumeLayout(false);
            panel37.PerformLayout();
            virusLinksTitleCell.ResumeLayout(false);
            virusLinksTitleCell.PerformLayout();
            panel35.ResumeLayout(false);
            panel35.PerformLayout();
            averageMessageVolumeCell.ResumeLayout(false);
            panel34.ResumeLayout(false);
            panel34.PerformLayout();
            averageMessageVolumeTitleCell.ResumeLayout(false);
            averageMessageVolumeTitleCell.PerformLayout();
            panel32.ResumeLayout(false);
            panel32.PerformLayout();
            spamVolumeCell.ResumeLayout(false);
            panel31.ResumeLayout(false);
            panel31.PerformLayout();
            spamVolumeTitleCell.ResumeLayout(false);
            spamVolumeTitleCell.PerformLayout();
            panel29.ResumeLayout(false);
            panel29.PerformLayout();
            virusVolumeTitleCell.ResumeLayout(false);
            virusVolumeTitleCell.PerformLayout();
            panel28.ResumeLayout(false);
            panel28.PerformLayout();
            virusVolumeCell.ResumeLayout(false);
            panel27.ResumeLayout(false);
            panel27.PerformLayout();
            this.messageVolumeCell.ResumeLayout(false);
            panel25.ResumeLayout(false);
            panel25.PerformLayout();
            this.messageVolumeTitleCell.ResumeLayout(false);
            this.messageVolumeTitleCell.PerformLayout();
            panel21.ResumeLayout(false);
            panel21.PerformLayout();
            this.smtpTitleCell.ResumeLayout(false);
            this.smtpTitleCell.PerformLayout();
            panel20.ResumeLayout(false);
            panel20.PerformLayout();
            summaryTitleCell.ResumeLayout(false);
            summaryTitleCell.PerformLayout();
            panel19.ResumeLayout(false);
            panel19.PerformLayout();
            this.graphsLayout.ResumeLayout(false);
            this.graphsLayout.PerformLayout();
            this.quarantineGraphTitleCell.ResumeLayout(false);
            this.quarantineGraphTitleCell.PerformLayout();
            this.panel16.ResumeLayout(false);
            this.panel16.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartMessageVol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartSpam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartVirus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartQuarantine)).EndInit();
            this.messageVolumeGraphTitleCell.ResumeLayout(false);
            this.messageVolumeGraphTitleCell.PerformLayout();
            this.panel14.ResumeLayout(false);
            this.panel14.PerformLayout();
            this.statisticsTitle.ResumeLayout(false);
            this.statisticsTitle.PerformLayout();
            this.panel68.ResumeLayout(false);
            this.panel68.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel70.ResumeLayout(false);
            this.panel70.PerformLayout();
            panel48.ResumeLayout(false);
            panel48.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.databs)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Holds timer1 and databs, which are created with it and disposed through it.
        /// UpdateStatistics also scans it for controls whose layout it suspends.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel exchangeStoreTitleCell;
        private System.Windows.Forms.Panel quarantineTitleCell;
        private System.Windows.Forms.Panel smtpTitleCell;
        private PMAdminControls.CustomControls.ResultPaneHeader resultPaneHeader1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private PMAdminControls.CustomControls.ServerGrid serverGrid1;
        private System.Windows.Forms.SplitContainer countsVsGraphs;
        private System.Windows.Forms.Label lblMessageVolumeGraphTitle;
        private System.Windows.Forms.TableLayoutPanel countsLayout;
        private System.Windows.Forms.TextBox lblMessageVolume;
        private System.Windows.Forms.TextBox lblSpamVolume;
        private System.Windows.Forms.TextBox lblVirusVolume;
        private System.Windows.Forms.TextBox lblQuarFolder;
        private System.Windows.Forms.TextBox lblAverageMessageVolume;
        private System.Windows.Forms.TextBox lblStoreAttachments;
        private System.Windows.Forms.TextBox lblStoreVirus;
        private System.Windows.Forms.TextBox lblQuarDatabase;
        private System.Windows.Forms.TableLayoutPanel graphsLayout;
        private System.Windows.Forms.Label lblQuarantineGraphTitle;
        private Dundas.Charting.WinControl.Chart chartSpam;
        private Dundas.Charting.WinControl.Chart chartVirus;
        private System.Windows.Forms.TextBox lnkVirus1;
        private System.Windows.Forms.TextBox lnkVirus3;
        private System.Windows.Forms.TextBox lnkVirus2;
        private System.Windows.Forms.Label lblFolderUnit;
        private System.Windows.Forms.Label lblQuatDBUnit;
        private System.Windows.Forms.Timer timer1;
        private Dundas.Charting.WinControl.Chart chartQuarantine;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private Dundas.Charting.WinControl.Chart chartMessageVol;
        private System.Windows.Forms.Panel messageVolumeGraphTitleCell;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Panel quarantineGraphTitleCell;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Panel statisticsTitle;
        private System.Windows.Forms.Panel panel68;
        private System.Windows.Forms.Panel panel70;
        private System.Windows.Forms.TextBox lblServerName;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblQuarFolderTitle;
        private System.Windows.Forms.Label lblQuarDBTitle;
        private System.Windows.Forms.TextBox lblUnavailable;
        private System.Windows.Forms.Panel messageVolumeCell;
        private System.Windows.Forms.Panel messageVolumeTitleCell;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// BindingSource between the server binding list and both this pane and serverGrid1. Load
        /// sets its source, and DataSource then points at it.
        /// </summary>
        private System.Windows.Forms.BindingSource databs;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox spinner;

        #endregion
    }
}
