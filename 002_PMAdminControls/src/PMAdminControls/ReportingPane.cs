/*
 * Builds, shows, exports and prints reports inside an admin pane. Initialise stores the admin
 * manager and loads the categories. Each combo's SelectedIndexChanged handler then fills the next
 * combo in turn: category, report, servers, then formats, jobs, top-N and directions. The choices
 * come from capability bitmasks in the report info rows held in reportInformation. GenerateReport
 * sends the selections to the report manager, keeps the returned grid in arrReport and its column
 * metadata in rptMetaData, picks a byte-unit scale, then draws a chart or fills the list view.
 * Export, print and chart clicks reuse those fields, so they always act on the last generated
 * report.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Security;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using Microsoft.Win32;
using PMAdminControls.CustomControls;
using PMAdminControls.Utils;
using Dundas.Charting.WinControl;
using Evtenia.Utils;

namespace PMAdminControls
{
    /// <summary>
    /// Exposed to COM with ClassInterfaceType.None, so no class interface is generated and COM
    /// clients reach the pane only through the interfaces it implements, such as IResultPane.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("E1206719-5531-40E7-A301-C9055C9E5E68")]
    public class ReportingPane : UserControl, IResultPane
    {
        /// <summary>
        /// Admin manager handed over in Initialise. Every report-manager request goes through its
        /// Call method, so nothing that fetches data may run before Initialise.
        /// </summary>
        IAdminManager m_iAdminManager;

        /// <summary>
        /// This and the next four tables map resource ids sent by the report manager to localised
        /// text, and InitialiseConstants fills them once. GetReportingString returns the id
        /// unchanged when it is not a key, so an unknown id shows as its number.
        /// </summary>
        Hashtable categoryNameResources;
        Hashtable reportNameResources;
        Hashtable reportTitleResources;
        Hashtable headingResources;
        Hashtable reportMetaDataResources;
        /// <summary>
        /// Format, job and direction tables are keyed by single-bit masks, and each value pairs
        /// display text with a sort order. A combo shows only the keys whose bit is set in the mask
        /// collected from reportInformation.
        /// </summary>
        Hashtable formatIDsAndNames;
        Hashtable jobIDsAndNames;
        Hashtable rptDirections;
        /// <summary>
        /// Titles built by CreateReportTitle. The screen title goes to the caption label, the CSV
        /// title is the first line of a CSV export, and the HTML title becomes the title element of
        /// the XML fed to the XSLT.
        /// </summary>
        String m_ReportScreenTitle;
        String m_ReportCsvTitle;
        String m_ReportHtmlTitle;
        /// <summary>
        /// Format id of the last generated report, set by GenerateReport. Export and print use it
        /// to choose between a table and a chart image, and CreateReportTitle reads it as well.
        /// </summary>
        int rptFormat;
        /// <summary>
        /// Header and footer strings saved from the page-setup registry key by
        /// UpdateIEPageSetup(true) and written back by UpdateIEPageSetup(false).
        /// </summary>
        string m_resetFooterValue;
        string m_resetHeaderValue;
        
        /// <summary>
        /// Set by GenerateReport when any column's render pref is eDisplayPower2. When true, titles
        /// carry unit labels and charts are drawn from scaled values.
        /// </summary>
        bool m_bScalePower2;     // Does the report have scale-eligible columns?
        bool isTopN;             // If a report is a TopN report it behaves differently.

        /// <summary>
        /// Divisor for byte-count columns: 1, 1024, 1048576 or 1073741824 from ScaleFactorPower2.
        /// It is reset to 1 before each fetch and left at 1 for pie charts.
        /// </summary>
        int m_lScaleAs;
        /// <summary>
        /// Unit labels substituted into the {0} of column headers and titles. strUnits names the
        /// scaled unit used on screen and in HTML; strCsvUnits names the unit the figures arrive
        /// in, because CSV cells are written unscaled.
        /// </summary>
        String strUnits;
        String strCsvUnits;
        ArrayList serverList;     // Array to store Servers in current environment
        /// <summary>
        /// Report list from GetReportNames, indexed [field, report]. Field 0 is the report id,
        /// field 1 its name resource id and field 3 its category id.
        /// </summary>
        Object[,] reports;
        /// <summary>
        /// Server names from the admin manager. A copy of the whole list is passed with every
        /// GetReportData call, whichever server is selected.
        /// </summary>
        StringCollection reportServersList;
        /// <summary>
        /// Server names shown in titles for the all-servers and each-server modes. The list is
        /// filled only when the report offers the one-server-at-a-time mode.
        /// </summary>
        ArrayList serverListNames;
        /// <summary>
        /// Capability rows for the selected report, transposed to [row, field]. Field 0 is the
        /// server-mode mask, 1 the job mask, 2 the direction mask, 3 the format mask, 4 the
        /// aggregation mask and 5 the top-N flag.
        /// </summary>
        Object[,] reportInformation;
        /// <summary>
        /// Column metadata of the last generated report. Export, the table, the chart and the click
        /// handlers index it by column position, matching the first dimension of arrReport.
        /// </summary>
        ReportMetaData rptMetaData;
        /// <summary>
        /// Data of the last generated report, indexed [column, row]. Null or empty means nothing
        /// came back, and the no-data label is shown instead.
        /// </summary>
        Object[,] arrReport;
        /// <summary>
        /// Series keys of the last chart: the distinct values of column 1 for three-column data, or
        /// one empty-string placeholder otherwise. chart1_MouseDown uses it to look series colours
        /// up again.
        /// </summary>
        ArrayList columnLookupArray;
        /// <summary>
        /// Main chart area, created in the constructor. Series attach to it by its name, and
        /// flow_innards and chart1_MouseDown resize it.
        /// </summary>
        ChartArea chartArea1;
        /// <summary>
        /// Guard flags raised while code itself changes the period combo or the date pickers. They
        /// stop the two change handlers from triggering each other in a loop.
        /// </summary>
        bool changing_period;
        bool changing_dates;
        /// <summary>
        /// Temporary HTML file used for printing, opened delete-on-close in btnPrint_Click.
        /// webBrowser_DocumentCompleted closes it before showing the print dialog.
        /// </summary>
        FileStream htmlfs;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.GroupBox groupBox1;
        private XPExplorerBar.TaskPane taskPane1;
        private XPExplorerBar.Expando expandoGenerateReport;
        private XPExplorerBar.Expando expandoConfiguration;
        private XPExplorerBar.Expando expandoManageChanges;
        private XPExplorerBar.Expando expandoHelp;
        private XPExplorerBar.TaskItem taskItemRevert;
        private XPExplorerBar.TaskItem taskItem3;
        private XPExplorerBar.TaskItem taskItemSave;
        private XPExplorerBar.TaskItem taskItemGetHelp;
        private System.Windows.Forms.Button btnGenerateReport;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbCategory;
        private System.Windows.Forms.ComboBox cmbReport;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbTop;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbServers;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbJob;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbDirection;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbFormat;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbPeriod;
        private System.Windows.Forms.Label label11;
        private PMAdminControls.CustomControls.ResultPaneHeader resultPaneHeader1;
        private System.Windows.Forms.DateTimePicker dateTimePickerTo;
        private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
        private System.Windows.Forms.Label lblReportCaption;
        private System.Windows.Forms.ListView listViewReport;
        private Dundas.Charting.WinControl.Chart chart1;
        private System.Windows.Forms.SaveFileDialog saveFileDlg;
        private System.Windows.Forms.Label lblNoData;
        private System.Windows.Forms.WebBrowser webBrowser;

        public ReportingPane()
        {
            // Resource strings are looked up with the UI culture. Copying the regional culture
            // into it makes the pane's text follow the regional setting.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);

            // Must run before the chart-area setup below, because chart1 and every other control
            // are created here.
            InitializeComponent();

            // The area the report is drawn in, and the one a click on the chart moves a series to, to hide it.
            chartArea1 = new ChartArea();
            chartArea1.Name = "PureMessage";
            chart1.ChartAreas.Add(chartArea1);
            // A series moved into this zero-width, zero-height area takes up no room. That is how
            // chart1_MouseDown hides a series without removing it.
            ChartArea invisibleArea = new ChartArea();
            invisibleArea.Name = "invisible";
            invisibleArea.Position.Width = 0;
            invisibleArea.Position.Height = 0;
            chart1.ChartAreas.Add(invisibleArea);

            // Lookup tables are filled before anything can resolve resource ids through
            // GetReportingString.
            InitialiseConstants();
            // Selecting the first period here fires cmbPeriod_SelectedIndexChanged, which sets
            // both date pickers to today.
            InitialiseComboPeriodRecent();
        }

        /// <summary>
        /// Refills the report combo with the reports whose category equals the selected one.
        /// Selecting the first entry starts the report-info fetch and the rest of the combo
        /// cascade.
        /// </summary>
        private void InitialiseComboReports()
        {

            try
            {
                int selectedCatId = GetSelectedValueFromCombo(cmbCategory);
                //Create array list to store reports of selected category
                ArrayList listReports = new ArrayList();
                //loop thru reports and  add reports of the selected category
                for (int i = 0; i <= reports.GetUpperBound(1); i++)
                {
                    // Fields are parsed from their text, so ids compare as ints whatever boxed
                    // numeric type the manager returned. A non-numeric value throws and is shown
                    // by the catch below.
                    int rptID = int.Parse(reports[0, i].ToString());
                    int rptCat = int.Parse(reports[3, i].ToString());
                    if (rptCat == selectedCatId)
                    {
                        int rptNameResourceID = int.Parse(reports[1, i].ToString());
                        // A name resource id missing from reportNameResources shows as the bare
                        // id.
                        listReports.Add(new ComboItem(rptID, GetReportingString(rptNameResourceID, reportNameResources).ToString()));
                    }

                }
                Combo_InitialiseWithData(cmbReport, listReports, ECombo_Init.eCBInitEnableIffMultiple);
                if (cmbReport.Items.Count > 0)
                {
                    // Items were just cleared, so the index is -1 and setting it to 0 fires
                    // cmbReport_SelectedIndexChanged.
                    cmbReport.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {

                PMMessageBox.ShowError(ex.Message);
            }

        }
        /// <summary>
        /// Periods are added in EPeriods order, so each item's index equals its enum value and
        /// custom comes last. UpdateCombo_PeriodRecentToMatchDTControls relies on both facts.
        /// </summary>
        private void InitialiseComboPeriodRecent()
        {
            ArrayList arrayList = new ArrayList();

            arrayList.Add(new ComboItem((int)EPeriods.ePeriodToday, Properties.Resources.REPORT_PERIOD_TODAY));
            arrayList.Add(new ComboItem((int)EPeriods.ePeriodYesterday, Properties.Resources.REPORT_PERIOD_YESTERDAY));
            arrayList.Add(new ComboItem((int)EPeriods.ePeriodLast7Days, Properties.Resources.REPORT_PERIOD_7DAYS));
            arrayList.Add(new ComboItem((int)EPeriods.ePeriodLast28Days, Properties.Resources.REPORT_PERIOD_28DAYS));
            arrayList.Add(new ComboItem((int)EPeriods.ePeriodLastMonth, Properties.Resources.REPORT_PERIOD_1MONTH));
            arrayList.Add(new ComboItem((int)EPeriods.ePeriodLast3Months, Properties.Resources.REPORT_PERIOD_3MONTHS));
            arrayList.Add(new ComboItem((int)EPeriods.ePeriodCustom, Properties.Resources.REPORT_PERIOD_CUSTOM));

            Combo_InitialiseWithData(cmbPeriod, arrayList, ECombo_Init.eCBInitEnableIffMultiple);

            if (cmbPeriod.Items.Count > 0)
            {
                cmbPeriod.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Replaces the combo's items with arrayList, keeping its order; despite the parameter
        /// name, any combo can be passed. Each flag test holds when every bit of eCombo_Init lies
        /// inside the tested flag. Every caller in this class then selects the first item when
        /// there is one. The server, job, format, direction and top-N callers also set Enabled
        /// themselves.
        /// </summary>
        private void Combo_InitialiseWithData(System.Windows.Forms.ComboBox cmbPeriod, ArrayList arrayList, ECombo_Init eCombo_Init)
        {
            cmbPeriod.Items.Clear();
            foreach (object o in arrayList)
            {
                cmbPeriod.Items.Add(o);
            }

            if (eCombo_Init == (eCombo_Init & ECombo_Init.eCBInitSelectFirst) && cmbPeriod.Items.Count > 0)
            {
                cmbPeriod.SelectedIndex = 0;
            }

            if (eCombo_Init == (eCombo_Init & ECombo_Init.eCBInitEnableIffMultiple))
            {
                cmbPeriod.Enabled = (cmbPeriod.Items.Count > 0);
            }
            else if (eCombo_Init == (eCombo_Init & ECombo_Init.eCBInitEnableAlways))
            {
                cmbPeriod.Enabled = (cmbPeriod.Items.Count > 1);
            }
        }
        /// <summary>
        /// Fills the id-to-text tables once per instance. Keys are boxed ints, so an id arriving
        /// boxed as another numeric type does not match in GetReportingString.
        /// </summary>
        private void InitialiseConstants()
        {
            // 13000	Message Trends
            // 13001	Filtering Summary
            // 13002	Anti-Virus Summary
            // 13003	Anti-Spam Summary
            // 13004	Content Control Summary
            // 13005	Quarantine Summary
            categoryNameResources = new Hashtable();
            categoryNameResources.Add(13000, Properties.Resources.REPORT_CAT_MSG_TRENDS);
            categoryNameResources.Add(13001, Properties.Resources.REPORT_CAT_FILTERING);
            categoryNameResources.Add(13002, Properties.Resources.REPORT_CAT_AV);
            categoryNameResources.Add(13003, Properties.Resources.REPORT_CAT_AS);
            categoryNameResources.Add(13004, Properties.Resources.REPORT_CAT_CONTENT);
            categoryNameResources.Add(13005, Properties.Resources.REPORT_CAT_QUAR);

            // 10000	Total Message Categories
            // 10001	Quarantine Size
            // 10003	Quarantine Categories
            // 10004 	Virus Recipients
            // 10005	Spam Recipients
            // 10006 	Virus Relays
            // 10007 	Spam Relays
            // 10008 	Top Viruses
            // 10009	Spam Volumes
            // 10010 	Message Volumes
            // 10011 	Quarantine Folder Size
            // 10012 	Quarantine Releasers
            // 10013 	Spam Score Range Volumes
            // 10014 	Spam Score Volumes Percent
            // 10015	Content Volumes
            // 10016	Content Volumes Percent
            // 10017 	Top Attachment Names
            // 10018 	Top Attachment Types
            // 10019 	Top Blocked Phrases
            // 10020 	Top Offensive Phrases
            // 10021 	Top Blocked Hosts
            // 10022 	Top Blocked Senders
            // 10023	Virus Volumes
            // 10024	Virus Volumes Percent
            reportNameResources = new Hashtable();
            reportNameResources.Add(10000, Properties.Resources.REPORT_NAME_MSG_CATEGORIES);
            reportNameResources.Add(10001, Properties.Resources.REPORT_NAME_QUAR_SIZE);
            reportNameResources.Add(10003, Properties.Resources.REPORT_NAME_QUAR_CATEGORIES);
            reportNameResources.Add(10004, Properties.Resources.REPORT_NAME_VIRUS_RECIPS);
            reportNameResources.Add(10005, Properties.Resources.REPORT_NAME_SPAM_RECIPS);
            reportNameResources.Add(10006, Properties.Resources.REPORT_NAME_VIRUS_RELAYS);
            reportNameResources.Add(10007, Properties.Resources.REPORT_NAME_SPAM_RELAYS);
            reportNameResources.Add(10008, Properties.Resources.REPORT_NAME_TOP_VIRUSES);
            reportNameResources.Add(10009, Properties.Resources.REPORT_NAME_SPAM_VOLUMES);
            reportNameResources.Add(10010, Properties.Resources.REPORT_NAME_MSG_VOLUMES);
            reportNameResources.Add(10011, Properties.Resources.REPORT_NAME_QUAR_FOLDER_SIZE);
            reportNameResources.Add(10012, Properties.Resources.REPORT_NAME_QUAR_RELEASERS);
            reportNameResources.Add(10013, Properties.Resources.REPORT_NAME_SPAM_RANGE_VOLUMES);
            reportNameResources.Add(10014, Properties.Resources.REPORT_NAME_SPAM_VOLUMES_PERCENT);
            reportNameResources.Add(10015, Properties.Resources.REPORT_NAME_CONTENT_VOLUMES);
            reportNameResources.Add(10016, Properties.Resources.REPORT_NAME_CONTENT_VOLUMES_PERCENT);
            reportNameResources.Add(10017, Properties.Resources.REPORT_NAME_TOP_ATT_NAMES);
            reportNameResources.Add(10018, Properties.Resources.REPORT_NAME_TOP_ATT_TYPES);
            reportNameResources.Add(10019, Properties.Resources.REPORT_NAME_TOP_PHRASE);
            reportNameResources.Add(10020, Properties.Resources.REPORT_NAME_TOP_OFF_PHRASE);
            reportNameResources.Add(10021, Properties.Resources.REPORT_NAME_TOP_BLOCKED_HOSTS);
            reportNameResources.Add(10022, Properties.Resources.REPORT_NAME_TOP_BLOCKED_SENDERS);
            reportNameResources.Add(10023, Properties.Resources.REPORT_NAME_VIRUS_VOLUMES);
            reportNameResources.Add(10024, Properties.Resources.REPORT_NAME_VIRUS_VOLUMES_PERCENT);

            // 10100	Total Message Categories
            // 10101	Quarantine Size
            // 10103	Quarantine Categories
            // 10104 	Virus Recipients
            // 10105	Spam Recipients
            // 10106 	Virus Relays
            // 10107 	Spam Relays
            // 10108 	Top Viruses
            // 10109	Spam Volumes
            // 10110 	Message Volumes
            // 10111 	Quarantine Folder Size
            // 10112 	Quarantine Releasers
            // 10113 	Spam Score Range Volumes
            // 10114 	Spam Score Volumes Percent
            // 10115	Content Volumes
            // 10116	Content Volumes Percent
            // 10117 	Top Attachment Names
            // 10118 	Top Attachment Types
            // 10119 	Top Blocked Phrases
            // 10120 	Top Offensive Phrases
            // 10121 	Top Blocked Hosts
            // 10122 	Top Blocked Senders
            // 10123	Virus Volumes
            // 10124	Virus Volumes Percent
            reportTitleResources = new Hashtable();
            reportTitleResources.Add(10100, Properties.Resources.REPORT_TITLE_MSG_CATEGORIES);
            reportTitleResources.Add(10101, Properties.Resources.REPORT_TITLE_QUAR_SIZE);
            reportTitleResources.Add(10103, Properties.Resources.REPORT_TITLE_QUAR_CATEGORIES);
            reportTitleResources.Add(10104, Properties.Resources.REPORT_TITLE_VIRUS_RECIPS);
            reportTitleResources.Add(10105, Properties.Resources.REPORT_TITLE_SPAM_RECIPS);
            reportTitleResources.Add(10106, Properties.Resources.REPORT_TITLE_VIRUS_RELAYS);
            reportTitleResources.Add(10107, Properties.Resources.REPORT_TITLE_SPAM_RELAYS);
            reportTitleResources.Add(10108, Properties.Resources.REPORT_TITLE_TOP_VIRUSES);
            reportTitleResources.Add(10109, Properties.Resources.REPORT_TITLE_SPAM_VOLUMES);
            reportTitleResources.Add(10110, Properties.Resources.REPORT_TITLE_MSG_VOLUMES);
            reportTitleResources.Add(10111, Properties.Resources.REPORT_TITLE_QUAR_FOLDER_SIZE);
            reportTitleResources.Add(10112, Properties.Resources.REPORT_TITLE_QUAR_RELEASERS);
            reportTitleResources.Add(10113, Properties.Resources.REPORT_TITLE_SPAM_RANGE_VOLUMES);
            reportTitleResources.Add(10114, Properties.Resources.REPORT_TITLE_SPAM_VOLUMES_PERCENT);
            reportTitleResources.Add(10115, Properties.Resources.REPORT_TITLE_CONTENT_VOLUMES);
            reportTitleResources.Add(10116, Properties.Resources.REPORT_TITLE_CONTENT_VOLUMES_PERCENT);
            reportTitleResources.Add(10117, Properties.Resources.REPORT_TITLE_TOP_ATT_NAMES);
            reportTitleResources.Add(10118, Properties.Resources.REPORT_TITLE_TOP_ATT_TYPES);
            reportTitleResources.Add(10119, Properties.Resources.REPORT_TITLE_TOP_PHRASE);
            reportTitleResources.Add(10120, Properties.Resources.REPORT_TITLE_TOP_OFF_PHRASE);
            reportTitleResources.Add(10123, Properties.Resources.REPORT_TITLE_VIRUS_VOLUMES);
            reportTitleResources.Add(10124, Properties.Resources.REPORT_TITLE_VIRUS_VOLUMES_PERCENT);
            reportTitleResources.Add(10121, Properties.Resources.REPORT_TITLE_TOP_BLOCKED_HOSTS);
            reportTitleResources.Add(10122, Properties.Resources.REPORT_TITLE_TOP_BLOCKED_SENDERS);

            // 11000	Category
            // 11001	Server
            // 11002	Recipients
            // 11003	Messages
            // 11004	Quarantine Size
            // 11005	Recipients
            // 11006	Relay
            // 11007	Virus
            // 11008	Spam Range
            // 11009	Period
            // 11010	Tally
            // 11011        Total Size
            // 11012        Percentage
            // 11013        Position
            // 11014	Host
            // 11015        Sender
            // 11016        Releaser
            // 11017        Attachment Name
            // 11018        Attachment Type
            // 11019        Phrase
            //
            // 12000	Clean
            // 12001	Viral
            // 12004	Encrypted
            // 12006	Forbidden Attachment
            // 12007	Forbidden Attachment
            // 12008	Spam
            // 12009	Suspect Spam
            // 12010 	Scanning Error
            // 12011 	Error retrieving from server
            // 12012 Blocked Hosts
            // 12013 Blocked Senders
            // 12014 Blocked Phrases
            // 12015 Offensive Language
            headingResources = new Hashtable();
            // Column heading ids resolve here in GetRptMetaData. The 12000-range category texts
            // are included too, so a heading sent with one of those ids also resolves.
            headingResources.Add(11000, Properties.Resources.REPORT_COLUMN_CATEGORY);
            headingResources.Add(11001, Properties.Resources.REPORT_COLUMN_SERVER);
            headingResources.Add(11002, Properties.Resources.REPORT_COLUMN_RECIP);
            headingResources.Add(11003, Properties.Resources.REPORT_COLUMN_MSGS);
            headingResources.Add(11004, Properties.Resources.REPORT_COLUMN_QUAR_SIZE);
            headingResources.Add(11005, Properties.Resources.REPORT_COLUMN_RECIPS);
            headingResources.Add(11006, Properties.Resources.REPORT_COLUMN_RELAY);
            headingResources.Add(11007, Properties.Resources.REPORT_COLUMN_VIRUS);
            headingResources.Add(11008, Properties.Resources.REPORT_COLUMN_SPAM_RANGE);
            headingResources.Add(11009, Properties.Resources.REPORT_COLUMN_PERIOD);
            headingResources.Add(11010, Properties.Resources.REPORT_COLUMN_TALLY);
            headingResources.Add(11011, Properties.Resources.REPORT_COLUMN_TOTAL_SIZE);
            headingResources.Add(11012, Properties.Resources.REPORT_COLUMN_PERCENTAGE);
            headingResources.Add(11013, Properties.Resources.REPORT_COLUMN_POSITION);
            headingResources.Add(11014, Properties.Resources.REPORT_COLUMN_HOST);
            headingResources.Add(11015, Properties.Resources.REPORT_COLUMN_SENDER);
            headingResources.Add(11016, Properties.Resources.REPORT_COLUMN_RELEASER);
            headingResources.Add(11017, Properties.Resources.REPORT_COLUMN_ATT_NAME);
            headingResources.Add(11018, Properties.Resources.REPORT_COLUMN_ATT_TYPE);
            headingResources.Add(11019, Properties.Resources.REPORT_COLUMN_PHRASE);
            headingResources.Add(12000, Properties.Resources.REPORT_META_CAT_CLEAN);
            headingResources.Add(12001, Properties.Resources.REPORT_META_CAT_VIRAL);
            headingResources.Add(12004, Properties.Resources.REPORT_META_CAT_ENCRYPTED);
            headingResources.Add(12006, Properties.Resources.REPORT_META_CAT_RESTRICTED_ATTACHMENT);
            headingResources.Add(12007, Properties.Resources.REPORT_META_CAT_SUSPICIOUS_ATTACHMENT);
            headingResources.Add(12008, Properties.Resources.REPORT_META_CAT_SPAM);
            headingResources.Add(12009, Properties.Resources.REPORT_META_CAT_SUSP_SPAM);
            headingResources.Add(12010, Properties.Resources.REPORT_META_CAT_SCAN_ERROR);
            headingResources.Add(12011, Properties.Resources.REPORT_META_CAT_ERROR);
            headingResources.Add(12012, Properties.Resources.REPORT_META_CAT_BLOCKED_HOST);
            headingResources.Add(12013, Properties.Resources.REPORT_META_CAT_BLOCKED_SENDER);
            headingResources.Add(12014, Properties.Resources.REPORT_META_CAT_BLOCKED_PHRASE);
            headingResources.Add(12015, Properties.Resources.REPORT_META_CAT_OFFENSIVE_LANGUAGE);

            // 12000	Clean
            // 12001	Viral
            // 12002	Scanning Error
            // 12003	Error
            // 12004	Encrypted
            // 12006	Forbidden Attachment
            // 12007	Forbidden Attachment
            // 12008	Spam
            // 12009	Suspect Spam
            // 12012 Blocked Hosts
            // 12013 Blocked Senders
            // 12014 Blocked Phrases
            // 12015 Offensive Language
            // 
            // 12101	0-9%
            // 12102	10-19%
            // 12103	20-29%
            // 12104	30-39%
            // 12105	40-49%
            // 12106	50-59%
            // 12107	60-69%
            // 12108	70-79%
            // 12109	80-89%
            // 12110	90-100%
            // 12111 Content 
            // 12112 Blocked Phrases
            // 12113 Offensive Language
            reportMetaDataResources = new Hashtable();

            // Texts for the entries of categorised render prefs. GetRptMetaData resolves each
            // entry's text id through this table.
            reportMetaDataResources.Add(12000, Properties.Resources.REPORT_META_CAT_CLEAN);
            reportMetaDataResources.Add(12001, Properties.Resources.REPORT_META_CAT_VIRAL);
            reportMetaDataResources.Add(12002, Properties.Resources.REPORT_META_CAT_SCAN_ERROR);
            reportMetaDataResources.Add(12003, Properties.Resources.REPORT_META_CAT_ERROR);
            reportMetaDataResources.Add(12004, Properties.Resources.REPORT_META_CAT_ENCRYPTED);
            reportMetaDataResources.Add(12006, Properties.Resources.REPORT_META_CAT_RESTRICTED_ATTACHMENT);
            reportMetaDataResources.Add(12007, Properties.Resources.REPORT_META_CAT_SUSPICIOUS_ATTACHMENT);
            reportMetaDataResources.Add(12008, Properties.Resources.REPORT_META_CAT_SPAM);
            reportMetaDataResources.Add(12009, Properties.Resources.REPORT_META_CAT_SUSP_SPAM);
            reportMetaDataResources.Add(12012, Properties.Resources.REPORT_META_CAT_BLOCKED_HOST);
            reportMetaDataResources.Add(12013, Properties.Resources.REPORT_META_CAT_BLOCKED_SENDER);
            reportMetaDataResources.Add(12014, Properties.Resources.REPORT_META_CAT_BLOCKED_PHRASE);
            reportMetaDataResources.Add(12015, Properties.Resources.REPORT_META_CAT_OFFENSIVE_LANGUAGE);

            reportMetaDataResources.Add(12101, Properties.Resources.REPORT_META_SPAM_0009);
            reportMetaDataResources.Add(12102, Properties.Resources.REPORT_META_SPAM_1019);
            reportMetaDataResources.Add(12103, Properties.Resources.REPORT_META_SPAM_2029);
            reportMetaDataResources.Add(12104, Properties.Resources.REPORT_META_SPAM_3039);
            reportMetaDataResources.Add(12105, Properties.Resources.REPORT_META_SPAM_4049);
            reportMetaDataResources.Add(12106, Properties.Resources.REPORT_META_SPAM_5059);
            reportMetaDataResources.Add(12107, Properties.Resources.REPORT_META_SPAM_6069);
            reportMetaDataResources.Add(12108, Properties.Resources.REPORT_META_SPAM_7079);
            reportMetaDataResources.Add(12109, Properties.Resources.REPORT_META_SPAM_8089);
            reportMetaDataResources.Add(12110, Properties.Resources.REPORT_META_SPAM_90100);
            reportMetaDataResources.Add(12111, Properties.Resources.REPORT_META_CAT_MSG_OR_ATT);
            reportMetaDataResources.Add(12112, Properties.Resources.REPORT_META_CAT_BLOCKED_PHRASE);
            reportMetaDataResources.Add(12113, Properties.Resources.REPORT_META_CAT_OFFENSIVE_LANGUAGE);
            // Format ids and their sort order in the format combo
            // 1, "Colourful Pie Chart";
            // 2, "Colourful Bar Chart";
            // 8, "Colourful Theme Line Chart";
            // 4, "Table";
            //16, "Colourful Theme Ribbon Bar";
            formatIDsAndNames = new Hashtable();
            // The second argument is the combo position used by ComboItemComparer, giving the
            // order pie, bar, line, table, ribbon.
            formatIDsAndNames.Add((int)EReport.REPORT_ZI_FORMAT_PIE, new ItemWithSortOrder(Properties.Resources.REPORT_FORMAT_PIE, 1));
            formatIDsAndNames.Add((int)EReport.REPORT_ZI_FORMAT_BAR, new ItemWithSortOrder(Properties.Resources.REPORT_FORMAT_BAR, 2));
            formatIDsAndNames.Add((int)EReport.REPORT_ZI_FORMAT_LINE, new ItemWithSortOrder(Properties.Resources.REPORT_FORMAT_LINE, 3));
            formatIDsAndNames.Add((int)EReport.REPORT_ZI_FORMAT_TABLE, new ItemWithSortOrder(Properties.Resources.REPORT_FORMAT_TABLE, 4));
            formatIDsAndNames.Add((int)EReport.REPORT_ZI_FORMAT_RIBBON, new ItemWithSortOrder(Properties.Resources.REPORT_FORMAT_RIBBON, 5));

            // 1 Combined
            // 64 SMTP
            // 256 Interactive
            jobIDsAndNames = new Hashtable();
            // Job masks. InitialiseComboJobs offers each key whose bit is set in the combined job
            // mask of the selected report.
            jobIDsAndNames.Add((int)EReport.REPORT_JOB_MASK_EMAIL, new ItemWithSortOrder(Properties.Resources.REPORT_JOBNAME_COMBINED, 1));
            jobIDsAndNames.Add((int)EReport.REPORT_JOB_MASK_SMTP, new ItemWithSortOrder(Properties.Resources.REPORT_JOBNAME_SMTP, 2));
            jobIDsAndNames.Add((int)EReport.REPORT_JOB_MASK_RTSTORE, new ItemWithSortOrder(Properties.Resources.REPORT_JOBNAME_RTSTORE, 3));

            // 1 All
            // 2 Internal
            // 4 Inbound
            // 8 Outbound
            rptDirections = new Hashtable();
            // The sort orders put the direction combo in the order all, inbound, outbound,
            // internal.
            rptDirections.Add((int)EReport.REPORT_DIRECTION_MASK_ALL, new ItemWithSortOrder(Properties.Resources.REPORT_DIRECTION_ALL, 1));
            rptDirections.Add((int)EReport.REPORT_DIRECTION_MASK_INBOUND, new ItemWithSortOrder(Properties.Resources.REPORT_DIRECTION_INBOUND, 2));
            rptDirections.Add((int)EReport.REPORT_DIRECTION_MASK_INTERNAL, new ItemWithSortOrder(Properties.Resources.REPORT_DIRECTION_INTERNAL, 4));
            rptDirections.Add((int)EReport.REPORT_DIRECTION_MASK_OUTBOUND, new ItemWithSortOrder(Properties.Resources.REPORT_DIRECTION_OUTBOUND, 3));
        }
        /// <summary>
        /// Export button handler. While the no-data label is showing there is no current report, so
        /// the user is only told so.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (lblNoData.Visible == true)
            {
                PMMessageBox.ShowMessage(Properties.Resources.NO_REPORT_DATA_TO_EXPORT);
                return;
            }

            ExportReport();
        }
        /// <summary>
        /// Asks for a destination, then writes either an HTML page or a CSV file depending on the
        /// chosen filter. The HTML page holds table markup for table reports and a chart image
        /// reference otherwise. File-system exceptions are turned into messages.
        /// </summary>
        private void ExportReport()
        {
            try
            {
                // ShowDialog runs saveFileDlg_FileOk before returning OK, so by now the name ends
                // in one of the selected filter's extensions.
                if (saveFileDlg.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(saveFileDlg.FileName.Trim()))
                {
                    // Obtain a writeable stream.
                    using (FileStream fs = (FileStream)saveFileDlg.OpenFile())
                    {
                        // FilterIndex is one-based: 1 writes HTML and 2 writes CSV. Any other
                        // index leaves the newly opened file empty.
                        if (saveFileDlg.FilterIndex == 1)
                        {
                            // HTML
                            //Is this a table being printed ?
                            if (rptFormat == (int)EReport.REPORT_ZI_FORMAT_TABLE)
                            {
                                // Export as html table
                                //  fs, bExportTable,temporary
                                ExportReportAsHTML(fs, true, false);
                            }
                            else
                            {
                                // Export as html image
                                //  fs, bExportTable,temporary
                                ExportReportAsHTML(fs, false, false);
                            }

                        }
                        else if (saveFileDlg.FilterIndex == 2)
                        {
                            // CSV always writes the data grid, even when the report was shown as a
                            // chart.
                            ExportTableAsCSV(fs);
                        }

                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                PMMessageBox.ShowError(Properties.Resources.STR_SYSCFG_TOCPANE_ACCESS_DENIED);
            }
            catch (ArgumentException)
            {
                PMMessageBox.ShowError(Properties.Resources.STR_SYSCFG_TOCPANE_INVALID_PATH);
            }
            catch (DirectoryNotFoundException)
            {
                PMMessageBox.ShowError(Properties.Resources.STR_SYSCFG_TOCPANE_DIR_NOT_FOUND);
            }
            catch (PathTooLongException)
            {
                PMMessageBox.ShowError(Properties.Resources.STR_SYSCFG_TOCPANE_PATH_TOO_LONG);
            }
            catch (IOException)
            {
                // DirectoryNotFoundException and PathTooLongException derive from IOException.
                // Their handlers must stay above this one to keep their own messages.
                PMMessageBox.ShowError(Properties.Resources.STR_SYSCFG_TOCPANE_INCORRECT_PATH_SYNTAX);
            }
            catch (SecurityException)
            {
                PMMessageBox.ShowError(Properties.Resources.STR_SYSCFG_TOCPANE_REQUIRED_PERMISSIONS);
            }

        }

        /// <summary>
        /// Writes the title line, one header line, then one line per data row, separating cells
        /// with commas. Each cell is passed through FormatToDelimtedValuesFileStyle together with
        /// the separator.
        /// </summary>
        private void ExportTableAsCSV(FileStream fs)
        {
            // Disposing the writer also closes fs. The caller's using then disposes the already
            // closed stream, which FileStream allows.
            using (TextWriter tWriter = new StreamWriter(fs))
            {
                string firstCol = ",";
                string comma = firstCol;

                tWriter.WriteLine(m_ReportCsvTitle);

                //Column_headers
                int reportedColumns = arrReport.GetUpperBound(0);
                //No separator for the first column header
                tWriter.Write(StrFormat.FormatToDelimtedValuesFileStyle(rptMetaData.arrColumnHeaders[0].ToString(), comma));
                //Add a leading separator for rest of the columns
                for (int dataCol = 1; dataCol <= reportedColumns; dataCol++)
                {
                    // From the second column on, each header's {0} is replaced by the CSV unit
                    // label; the first header is written as it is.
                    tWriter.Write(comma + StrFormat.FormatToDelimtedValuesFileStyle(string.Format(rptMetaData.arrColumnHeaders[dataCol].ToString(), strCsvUnits), comma));

                }

                tWriter.WriteLine();
                //iterate through data elements
                int reportedRows = arrReport.GetUpperBound(1);
                // Cells are rendered with bScale false, so byte columns stay in the units that
                // strCsvUnits names. For example, 3000 in a KB column is written as 3000 under a
                // KB label.
                for (int dataRow = 0; dataRow <= reportedRows; dataRow++)
                {
                    //No separator for the first element
                    tWriter.Write(StrFormat.FormatToDelimtedValuesFileStyle(RenderCell(arrReport[0, dataRow], rptMetaData.arrCellRenderPrefs[0], rptMetaData.columnUnits[0], false), comma));
                    //Add a leading separator for rest of the elements
                    for (int dataCol = 1; dataCol <= reportedColumns; dataCol++)
                    {
                        tWriter.Write(comma + StrFormat.FormatToDelimtedValuesFileStyle(RenderCell(arrReport[dataCol, dataRow], rptMetaData.arrCellRenderPrefs[dataCol], rptMetaData.columnUnits[dataCol], false), comma));

                    }

                    tWriter.WriteLine();
                }

            }
        }

        /// <summary>
        /// Writes the report as XML to a delete-on-close temp file, then transforms it into HTML in
        /// fs with the XSLT stored in resources. bExportTable chooses table markup over a chart
        /// image. temporary chooses a fixed temp image path, used when printing, over an image file
        /// beside the output.
        /// </summary>
        private void ExportReportAsHTML(FileStream fs, bool bExportTable, bool temporary)
        {
            // create a temporary xml file
            using (Stream tempStream = new FileStream(Path.GetTempFileName(), FileMode.Open, FileAccess.ReadWrite, FileShare.None, 4096, FileOptions.DeleteOnClose))
            {
                // An XmlWriter created over a stream leaves that stream open when disposed, so
                // tempStream is still usable for the seek and read below.
                using (XmlWriter xmlDoc = XmlWriter.Create(tempStream))
                {
                    //Create the xml to be transformed
                    //Begining of Report
                    xmlDoc.WriteStartDocument();
                    xmlDoc.WriteStartElement("report");
                    xmlDoc.WriteElementString("title", m_ReportHtmlTitle);

                    // Chart reports carry no data. The XML gets a chart element holding the path
                    // of a bitmap of the chart as currently drawn.
                    if (bExportTable == false)
                    {
                        // Create the filename into the correct directory.
                        // note that if we pass standalone file names to new file system functions, then these functions look in our current working directory. So, putting temporary files in our working directory can be a real bad idea!
                        string tempFilename;
                        // The image goes beside the output file with a .bmp extension, so
                        // D:\reports\week.html gives D:\reports\week.bmp. The name needs a dot for
                        // Substring, and saveFileDlg_FileOk has already added an extension.
                        if (temporary == false)
                        {
                            // make the image filename be the same as the html filename but with a separate extension
                            tempFilename = fs.Name.Substring(0, fs.Name.LastIndexOf('.')) + ".bmp";
                        }
                        else
                        {
                            // make a persistently named image filename for temporary use
                            tempFilename = Path.GetTempPath() + "Evtenia PureMessage Print Image.bmp";
                        }

                        // Deletes any earlier image, clearing its read-only flag if needed, so
                        // SaveAsImage can write the file.
                        ForceFileRemoval(tempFilename);
                        chart1.SaveAsImage(tempFilename, Dundas.Charting.WinControl.ChartImageFormat.Bmp);
                        xmlDoc.WriteElementString("chart", tempFilename);
                    }
                    else
                    {
                        //Print the table

                        xmlDoc.WriteStartElement("table");
                        //Each HTML Table has a header
                        xmlDoc.WriteStartElement("head");

                        // Writes one column element per header, with {0} replaced by the screen
                        // unit label. arrReport's first dimension gives the column count.
                        int reportedColumns = arrReport.GetUpperBound(0);
                        for (int col = 0; col <= reportedColumns; col++)
                        {
                            //apply replaceString to "{0}"
                            xmlDoc.WriteElementString("column", string.Format(rptMetaData.arrColumnHeaders[col].ToString(), strUnits));
                        }
                        xmlDoc.WriteEndElement();

                        //Each HTML table has data
                        xmlDoc.WriteStartElement("body");

                        int reportedRows = arrReport.GetUpperBound(1);
                        for (int row = 0; row <= reportedRows; row++)
                        {

                            // Each data row becomes a row element containing one data element per
                            // column.
                            xmlDoc.WriteStartElement("row");
                            for (int col = 0; col <= reportedColumns; col++)
                            {
                                // apply the style before the function adds any xml markup
                                if (Alignment(rptMetaData.arrCellRenderPrefs[col]) == HorizontalAlignment.Right)
                                {
                                    // tell the xslt to align this column to the right and that it contains numbers
                                    xmlDoc.WriteStartElement("data");
                                    // Right-aligned columns (plain numbers, byte counts and
                                    // percentages, per Alignment) are flagged numeric for the
                                    // XSLT.
                                    xmlDoc.WriteAttributeString("numeric", "1");
                                    // Cells are rendered with bScale true, so byte counts appear
                                    // in the scaled unit named in the header.
                                    xmlDoc.WriteValue(RenderCell(arrReport[col, row], rptMetaData.arrCellRenderPrefs[col], rptMetaData.columnUnits[col], true));
                                    xmlDoc.WriteEndElement();
                                }
                                else
                                {
                                    xmlDoc.WriteElementString("data", RenderCell(arrReport[col, row], rptMetaData.arrCellRenderPrefs[col], rptMetaData.columnUnits[col], true));
                                }
                            }
                            xmlDoc.WriteEndElement();
                        }
                        xmlDoc.WriteEndElement();

                        // close the table
                        xmlDoc.WriteEndElement();
                    }

                    // end the report
                    xmlDoc.WriteEndElement();
                }

                //end of xml generation

                //Create the xsl transformer from the xslt we have in resources
                XslCompiledTransform xt = new XslCompiledTransform();
                // The stylesheet is parsed from a string resource on every export.
                xt.Load(XmlReader.Create(new StringReader(Properties.Resources.REPORTS_XLS_TEXT)));

                // Rewinds the temp XML so the reader starts at the beginning of the document.
                tempStream.Seek(0, SeekOrigin.Begin);
                using (XmlReader xmlIn = XmlReader.Create(tempStream))
                {
                    // An XmlWriter over fs leaves fs open; the caller's using, or the print path,
                    // closes it.
                    using (XmlWriter xmlOut = XmlWriter.Create(fs))
                    {
                        xt.Transform(xmlIn, xmlOut);
                    }
                }

            }
        }
        /// <summary>
        /// Deletes a file even when it is read-only: a failed delete is retried after clearing the
        /// ReadOnly attribute. File.Delete on a missing path does not throw, and an exception from
        /// the retry reaches the caller.
        /// </summary>
        private void ForceFileRemoval(string path)
        {
            try
            {
                File.Delete(path);
            }
            //if the file is marked as read only just IO.File.Delete will not work
            catch (Exception)
            {
                // If the file is already gone, there is nothing to retry.
                if (File.Exists(path))
                {
                    //Pull in the attributes for the report
                    FileAttributes fa = File.GetAttributes(path);

                    //if the we need to force removal remove the readonly protection
                    fa = fa & (~FileAttributes.ReadOnly);

                    //reapply the attributes
                    File.SetAttributes(path, fa);

                    //try again!
                    File.Delete(path);
                }
            }
        }
        // IAdminConsoleExtensionResultPane
        public void Initialise(IAdminManager iAdminManager)
        {
            // Stores the manager before anything uses it. It then clears the chart and table
            // state, and InitialiseComboCategories loads the combos and generates the first
            // report.
            m_iAdminManager = iAdminManager;

            chart1.Series.Clear();
            lblReportCaption.Text = "";
            listViewReport.Visible = false;
            InitialiseComboCategories();
        }
        public void OnHide()
        {
            // Logs the hide, then saves pending configuration changes through CheckConfigChange.
            Trace.LogInf("In ReportingPane.IResultPane.OnHide()");
            CheckConfigChange.SaveConfig(m_iAdminManager);
        }
        public void OnShow()
        {
            // Showing the pane recomputes the dates from the selected period, so a period such as
            // today follows the clock. It then reloads the categories, which generates the report
            // again.
            UpdateDataTimePickers();
            InitialiseComboCategories();
        }
        /// <summary>
        /// Runs GenerateReport and reports any exception as a lost database connection, with the
        /// exception text as detail. The finally block restores the cursor that GenerateReport set
        /// to wait.
        /// </summary>
        private void GenerateReportEx()
        {
            try
            {
                GenerateReport();
            }
            catch (Exception e)
            {
                PMMessageBox.ShowError(Properties.Resources.CONNECTION_TO_DATABASESERVER_LOST_TRY_AGAIN, e.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Offers 10, 20, 30, 50 and 100 when the report is a top-N one, and otherwise disables the
        /// combo. It returns false only when the list ends up empty, which
        /// cmbServers_SelectedIndexChanged treats as blocking generation.
        /// </summary>
        private bool InitialiseComboTopN()
        {
            int rptServerMode = GetSelectedValueFromCombo(cmbServers);

            // get the selected report topN option
            if (!GetTopN(rptServerMode))
            {
                // Not a top-N report: the combo is disabled, but true is returned so the Generate
                // button can still be enabled.
                cmbTop.Enabled = false;
                return true;
            }

            // topN, values in combo just need to reflect the 10 20 30 50 100 from the database
            ArrayList arrayList = new ArrayList();

            arrayList.Add(new ComboItem(10, (10).ToString()));
            arrayList.Add(new ComboItem(20, (20).ToString()));
            arrayList.Add(new ComboItem(30, (30).ToString()));
            arrayList.Add(new ComboItem(50, (50).ToString()));
            arrayList.Add(new ComboItem(100, (100).ToString()));

            // The combo is not a drop-down list, so the user may also type a count, which
            // GetTopNSelection parses and clamps.
            Combo_InitialiseWithData(cmbTop, arrayList, ECombo_Init.eCBInitEnableIffMultiple);

            if (cmbTop.Items.Count > 0)
            {
                cmbTop.SelectedIndex = 0;
                cmbTop.Enabled = true;
                return true;
            }
            else
            {
                cmbTop.Enabled = false;
                return false;
            }
        }

        /// <summary>
        /// Returns the top-N flag of the first row whose server-mode mask is non-zero. It returns
        /// true when every mask is zero or there are no rows; the argument is not read.
        /// </summary>
        private bool GetTopN(int rptServerMode)
        {
            for (int i = 0; i <= reportInformation.GetUpperBound(0); i++)
            {
                if ((int)reportInformation[i, 0] != 0)
                {
                    // In the DB this value is a char this code treats it as a boolean
                    if (((bool)reportInformation[i, 5]) == true)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Offers the directions allowed by rows that support the selected job, sorted by their
        /// sort order. The combo is enabled only when there is more than one choice. Runs from
        /// cmbJob_SelectedIndexChanged.
        /// </summary>
        private void InitialiseComboDirections()
        {
            int rptReportID = GetSelectedValueFromCombo(cmbReport);
            int rptJobMode = GetSelectedValueFromCombo(cmbJob);
            int rptDirectionMask = GetRptDirections(rptReportID, rptJobMode);
            ArrayList arrListDirections = new ArrayList();

            int rptDirection;

            // Each table key is a single bit and is offered when that bit is set in the combined
            // mask. For example, mask 0x6 offers the keys 0x2 and 0x4.
            foreach (DictionaryEntry d in rptDirections)
            {
                rptDirection = (int)d.Key;
                if ((rptDirectionMask & rptDirection) != 0)
                {
                    ItemWithSortOrder iwso = (ItemWithSortOrder)rptDirections[rptDirection];
                    arrListDirections.Add(new ComboItem(rptDirection, iwso.text, iwso.sortOrder));
                }
            }

            // Hashtable enumeration order is unspecified, so the items are sorted by sort order
            // before display.
            arrListDirections.Sort(new ComboItemComparer());
            Combo_InitialiseWithData(cmbDirection, arrListDirections, ECombo_Init.eCBInitEnableIffMultiple);
            if (cmbDirection.Items.Count > 0)
            {
                cmbDirection.SelectedIndex = 0;
            }
            if (cmbDirection.Items.Count > 1)
            {
                cmbDirection.Enabled = true;
            }
            else
            {
                cmbDirection.Enabled = false;
            }
        }

        /// <summary>
        /// Loads categories and reports from the report manager and fills the category combo.
        /// Through its change handler this fills the whole combo cascade, and a report is then
        /// generated for the defaults. Any exception asks the user to restart.
        /// </summary>
        private void InitialiseComboCategories()
        {
            try
            {
                Object[,] categories = null; // array of report categories supported by the manager functions

                // Both lists come back in one call. reports must be set before the category is
                // selected below, because that fires InitialiseComboReports, which reads it.
                m_iAdminManager.Call<ReportManagerLib.IRprtManager>((iRprtMgr) =>
                {
                    categories = (object[,])iRprtMgr.GetReportCategories();
                    reports = (object[,])iRprtMgr.GetReportNames();
                });
                // Create an arrayList of ComboItems from the arrays returned from the Rprt Manager functions
                ArrayList arrayList = new ArrayList();
                // Categories are indexed [field, category]: field 0 is the id and field 1 the name
                // resource id. The loop runs to the upper bound of the second dimension.
                for (int i = categories.GetUpperBound(1), j = 0; j <= i; j++)
                {
                    int textResourceID = (int)categories[1, j];
                    arrayList.Add(new ComboItem((int)categories[0, j], GetReportingString(textResourceID, categoryNameResources).ToString()));
                }
                Combo_InitialiseWithData(cmbCategory, arrayList, ECombo_Init.eCBInitEnableIffMultiple);
                if (cmbCategory.Items.Count > 0)
                {
                    cmbCategory.SelectedIndex = 0;
                }
                // Generates with whatever the cascade selected, so opening the pane shows a report
                // straight away.
                GenerateReportEx();
            }
            catch (Exception e)
            {
                // The cursor is reset here because GenerateReportEx may not have reached its
                // finally block.
                PMMessageBox.ShowError(Properties.Resources.ERROR_RESTART_MMC, e.Message);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// On a new report, clears the directions and disables the dependent controls and Generate.
        /// It then fetches the report's capability rows and refills the server combo, whose change
        /// handler re-enables what the report supports.
        /// </summary>
        private void cmbReport_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                cmbDirection.Items.Clear();
                btnGenerateReport.Enabled = false;
                cmbServers.Enabled = false;
                cmbFormat.Enabled = false;
                cmbJob.Enabled = false;
                // With no format selected, GetSelectedValueFromCombo returns 0 until the formats
                // are refilled.
                cmbFormat.SelectedIndex = -1;

                long reportID = GetSelectedValueFromCombo(cmbReport);
                Object[,] tempReportInformation = null;
                m_iAdminManager.Call<ReportManagerLib.IRprtManager>((iRprtMgr) =>
                {
                    tempReportInformation = (object[,])iRprtMgr.GetReportInfo((int)reportID);
                });
                // Transpose the array so that the indexes get reversed, originally it was
                // the 0th element that was a set of arrays and now its the 1th element
                reportInformation = Transpose(tempReportInformation);
                // With no capability rows the server combo is left alone, so Generate stays
                // disabled.
                if (reportInformation.Length > 0)
                {
                    InitialiseComboServers();
                }
            }
            catch (Exception ex)
            {
                PMMessageBox.ShowError(Properties.Resources.ERROR_RESTART_MMC, ex.Message);
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Swaps the two dimensions, moving element [a, b] to [b, a]. For example, a 6×3 input
        /// (Length 18) gives colCount 18/6 = 3 and rowCount 18/3 = 6, so the result is 3×6. An
        /// input with an empty second dimension makes the second division divide by zero; the
        /// caller's catch handles the exception.
        /// </summary>
        private object[,] Transpose(object[,] tempArray)
        {
            Object[,] arrayInformation;
            int colCount = tempArray.Length / (tempArray.GetUpperBound(0) + 1);
            int rowCount = tempArray.Length / colCount;
            arrayInformation = new Object[colCount, rowCount];
            for (int row = 0; row < colCount; row++)
            {
                for (int col = 0; col < rowCount; col++)
                {
                    arrayInformation[row, col] = tempArray[col, row];
                }
            }

            return arrayInformation;
        }

        /// <summary>
        /// method to initialise the combo for report servers as per the servers available in the back end database
        /// </summary>
        private void InitialiseComboServers()
        {
            //Preserve the last selection in cmbServers
            string lastSelectedServer = GetSelectedTextFromCombo(cmbServers);

            // populate the array list serverList available for the report
            // stores the machine name(s) of servers only, not servergroup names
            reportServersList = m_iAdminManager.GetServerList();

            // A count above one offers the mode entries below. A count of one offers only that
            // machine, and zero leaves the combo empty.
            int numberOfIndividualServers = reportServersList.Count;

            bool serversExist = numberOfIndividualServers > 1;
            serverList = new ArrayList();
            serverListNames = new ArrayList();

            // The top-N flag is taken from the first capability row.
            this.isTopN = GetReportType();

            if (serversExist)
            {
                // OR of every row's server-mode mask; each mode bit that is set adds its entry.
                long rptInfoServerModes = GetRptInfoServerModes();
                if (0 != (rptInfoServerModes & (long)EReport.REPORT_SERVER_MASK_EACH_SERVER_SEPERATELY))
                {
                    foreach (object item in reportServersList)
                    {
                        // Every machine gets the same value, the one-server mode. GenerateReport
                        // tells them apart by the selected text, which it sends as the server
                        // name.
                        serverList.Add(new ComboItem((int)EReport.REPORT_SERVER_MASK_EACH_SERVER_SEPERATELY, item.ToString()));
                        serverListNames.Add(item.ToString());
                    }
                }
                if (0 != (rptInfoServerModes & (long)EReport.REPORT_SERVER_MASK_ALL_SERVERS))
                {
                    // The all-servers and each-server entries follow the individual machines.
                    serverList.Add(new ComboItem((int)EReport.REPORT_SERVER_MASK_ALL_SERVERS, Properties.Resources.REPORT_SERVERS_ALL));
                }
                if (0 != (rptInfoServerModes & (long)EReport.REPORT_SERVER_MASK_EACH_SERVER))
                {
                    serverList.Add(new ComboItem((int)EReport.REPORT_SERVER_MASK_EACH_SERVER, Properties.Resources.REPORT_SERVERS_EACH));
                }
            }
            else
            {
                // only 1 server to report on, avoids cross DC complexity.
                // no guarantee on plurality of the server names, configured on the GUI
                // can be any one of them.
                // So, simply add the singleton to the cmbServers
                if (numberOfIndividualServers > 0)
                {
                    // A single machine is offered as a one-server report, whatever the report's
                    // mode bits say.
                    serverList.Add(new ComboItem((int)EReport.REPORT_SERVER_MASK_EACH_SERVER_SEPERATELY, reportServersList[0].ToString()));
                }
            }

            Combo_InitialiseWithData(cmbServers, serverList, ECombo_Init.eCBInitEnableIffMultiple);


            // With one entry, it is selected and the combo locked. Otherwise the previously chosen
            // server text is selected again when still present, so switching reports keeps the
            // chosen server.
            if (cmbServers.Items.Count == 1)
            {
                //set the selected index to 0 coz theres only that single solitary server!
                cmbServers.SelectedIndex = 0;
                cmbServers.Enabled = false;
            }
            else
            {
                cmbServers.Enabled = true;
                // attempt to restore the cmbServer settings
                if (!Combo_SelectItem(cmbServers, lastSelectedServer) && cmbServers.Items.Count > 0)
                {
                    // Falls back to the first entry. With an empty list nothing is selected, so
                    // the dependent combos are not refilled.
                    cmbServers.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// method to check if the comboBox has the index searched for.
        /// if the index is found, set the found index as the current selected index for the comboBox
        /// </summary>
        /// <param name="comboBox"></param>
        /// <param name="preSelectedItem"></param>
        /// <returns></returns>
        private bool Combo_SelectItem(System.Windows.Forms.ComboBox comboBox, string preSelectedItem)
        {
            // Compares each item's text to preSelectedItem with ordinal equality. A null
            // preSelectedItem matches nothing, so false is returned.
            for (int i = 0; i < comboBox.Items.Count; i++ )
            {
                String item = ((ComboItem)comboBox.Items[i]).text;
                if (item.Equals(preSelectedItem))
                {
                    comboBox.SelectedIndex = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when the first capability row's top-N flag is set; false when there are no rows,
        /// since the upper bound is then -1.
        /// </summary>
        private bool GetReportType()
        {
            // see bug 3504
            // Its a top N report
            if (reportInformation.GetUpperBound(0) >= 0 && ((bool)reportInformation[0, 5]) == true)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// OR of field 0 over every row. For example, rows with masks 0x1 and 0x4 give 0x5.
        /// </summary>
        private long GetRptInfoServerModes()
        {
            int rptInfoServerModes = 0;
            for (int i = reportInformation.GetUpperBound(0), j = 0; j <= i; j++)
            {
                rptInfoServerModes |= (int)reportInformation[j, 0];
            }
            return rptInfoServerModes;
        }

        /// <summary>
        /// Value of the selected ComboItem, or 0 when nothing is selected. The items must be
        /// ComboItems.
        /// </summary>
        private int GetSelectedValueFromCombo(System.Windows.Forms.ComboBox comboBox)
        {
            int selectedValue = 0;
            if (comboBox.SelectedIndex >= 0)
            {
                selectedValue = ((ComboItem)comboBox.SelectedItem).value;
            }
            else if (comboBox.Items.Count > 0)
            {
                selectedValue = 0;
            }
            return selectedValue;
        }

        /// <summary>
        /// All three initialisers run on every server change. Generate is enabled only if each one
        /// found something to offer; the top-N one also reports success for reports that are not
        /// top-N.
        /// </summary>
        private void cmbServers_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool isEnabled = true;
            isEnabled = InitialiseComboFormats() ? isEnabled : false;
            isEnabled = InitialiseComboJobs() ? isEnabled : false;
            isEnabled = InitialiseComboTopN() ? isEnabled : false;
            btnGenerateReport.Enabled = isEnabled;
        }

        /// <summary>
        /// Offers the jobs whose bit is in the OR of the job masks of all rows with a non-zero
        /// server mode, whichever mode is selected.
        /// </summary>
        private bool InitialiseComboJobs()
        {
            string lastItemToBeSelected = "";
            lastItemToBeSelected = GetSelectedTextFromCombo(cmbJob);
            int rptServerMode = GetSelectedValueFromCombo(cmbServers);
            int rptJobMask = GetRptInfoJobs(rptServerMode);
            ArrayList arrListJobToPresent = new ArrayList();
            int rptJob;
            foreach (DictionaryEntry d in jobIDsAndNames)
            {
                rptJob = (int)d.Key;
                if ((rptJobMask & rptJob) != 0)
                {
                    ItemWithSortOrder item = (ItemWithSortOrder)jobIDsAndNames[rptJob];
                    arrListJobToPresent.Add(new ComboItem(rptJob, item.text, item.sortOrder));
                }
            }

            Combo_InitialiseWithData(cmbJob, arrListJobToPresent, ECombo_Init.eCBInitEnableIffMultiple);
            // Directions are disabled first. Selecting the first job below fires
            // cmbJob_SelectedIndexChanged, which refills and re-enables them.
            cmbDirection.Enabled = false;

            if (cmbJob.Items.Count > 0)
            {
                cmbJob.SelectedIndex = 0;
                cmbJob.Enabled = true;
                return true;
            }
            else
            {
                cmbJob.Enabled = false;
                return false;
            }
        }

        /// <summary>
        /// method that returns composite directions supported by the back end for a specified job mode
        /// </summary>
        /// <param name="rptServerMode"></param>
        /// <param name="rptJobMode"></param>
        /// <returns></returns>
        private int GetRptDirections(int rptServerMode, int rptJobMode)
        {
            // OR of the direction masks of rows with a non-zero server mode whose job mask shares
            // a bit with rptJobMode.
            int rptDirections = 0;
            for (int i = reportInformation.GetUpperBound(0), j = 0; j <= i; j++)
            {
                if ((int)reportInformation[j, 0] != 0 &&
                    ((int)reportInformation[j, 1] & rptJobMode) != 0)
                {
                    rptDirections |= (int)reportInformation[j, 2];
                }
            }
            return rptDirections;
        }
        /// <summary>
        /// OR of the job masks of all rows with a non-zero server mode.
        /// </summary>
        private int GetRptInfoJobs(int rptServerMode)
        {
            int rptInfoJobs = 0;
            for (int i = reportInformation.GetUpperBound(0), j = 0; j <= i; j++)
            {
                if (((int)reportInformation[j, 0]) != 0)
                {
                    rptInfoJobs |= (int)reportInformation[j, 1];
                }
            }
            return rptInfoJobs;
        }
        /// <summary>
        /// Offers the formats set for rows matching the selected server mode, sorted pie, bar,
        /// line, table, ribbon. Returns false when none remain, which disables Generate.
        /// </summary>
        private bool InitialiseComboFormats()
        {
            string lastItemToBeSelected = "";
            lastItemToBeSelected = GetSelectedTextFromCombo(cmbFormat);
            int rptServerMode = GetSelectedValueFromCombo(cmbServers);
            long rptInfoFormats = GetRptInfoFormats(rptServerMode);
            ArrayList arrListFormatsToPresent = new ArrayList();
            foreach (DictionaryEntry d in formatIDsAndNames)
            {
                int key = (int)d.Key;
                if (0 != (rptInfoFormats & key))
                {
                    ItemWithSortOrder iwso = (ItemWithSortOrder)formatIDsAndNames[key];
                    arrListFormatsToPresent.Add(new ComboItem(key, iwso.text, iwso.sortOrder));
                }
            }
            arrListFormatsToPresent.Sort(new ComboItemComparer());
            Combo_InitialiseWithData(cmbFormat, arrListFormatsToPresent, ECombo_Init.eCBInitEnableIffMultiple);
            if (cmbFormat.Items.Count > 0)
            {
                cmbFormat.Enabled = true;
                cmbFormat.SelectedIndex = 0;
                return true;
            }
            else
            {
                cmbFormat.Enabled = false;
                return false;
            }
        }
        /// <summary>
        /// method that returns the formats supported for the given server mode
        /// </summary>
        /// <param name="serverMode"></param>
        /// <returns></returns>
        private long GetRptInfoFormats(int serverMode)
        {
            // OR of the format masks of rows whose server-mode mask shares a bit with serverMode.
            // A serverMode of 0, meaning nothing is selected, yields 0.
            int rptInfoFormats = 0;
            for (int i = this.reportInformation.GetUpperBound(0), j = 0; j <= i; j++)
            {
                if (((int)reportInformation[j, 0] & serverMode) != 0)
                {
                    rptInfoFormats |= (int)this.reportInformation[j, 3];
                }
            }
            return rptInfoFormats;
        }
        /// <summary>
        /// The button takes the same guarded path as opening the pane.
        /// </summary>
        private void btnGenerateReport_Click(object sender, EventArgs e)
        {
            GenerateReportEx();
        }

        /// <summary>
        /// method that fetches the report data and presents it
        /// </summary>
        private void GenerateReport()
        {
            // if the from date is more than the to date then display error
            if (this.dateTimePickerFrom.Value > this.dateTimePickerTo.Value)
            {
                PMMessageBox.ShowError(Properties.Resources.DATE_FROM_SHOULD_BE_LESS_THAN_TO);
                return;
            }
            // From here the wait cursor is on; GenerateReportEx's finally block restores it if
            // anything throws.
            this.Cursor = Cursors.WaitCursor;
            lblNoData.Visible = false;

            // Update values in date fields appropriately
            UpdateDataTimePickers();

            // Old series are removed before drawing; PopulateTable rebuilds the table separately.
            chart1.Series.Clear();

            int rptReportID = GetSelectedValueFromCombo(cmbReport);
            DateTime rptPeriodStart = dateTimePickerFrom.Value;
            // The end sent is one day past the To date, so the To day itself is covered.
            // CreateReportTitle subtracts the day again for display.
            DateTime rptPeriodEnd = dateTimePickerTo.Value.AddDays(1.0);
            // Stored in the field because export, print, the title and the chart builder read the
            // format later.
            rptFormat = GetSelectedValueFromCombo(cmbFormat);
            int rptServerMode = GetSelectedValueFromCombo(cmbServers);
            // In the one-server mode the server name is the selected entry's text.
            string rptServer = GetSelectedTextFromCombo(cmbServers);
            int rptJob = GetSelectedValueFromCombo(cmbJob);
            // Day or month grouping, chosen from the date range when the report supports both.
            int rptAggregation = GetReportAggregation(rptServerMode, rptFormat, rptJob);
            // Copies the full server list into the string array the report manager takes.
            string[] oServerList = new string[reportServersList.Count];
            reportServersList.CopyTo(oServerList, 0);
            int rptDirection = GetSelectedValueFromCombo(cmbDirection);
            // Parsed for every report. A disabled combo's text is used as well, and unparsable
            // text gives 10.
            int rptTopN = GetTopNSelection();

            m_iAdminManager.Call<ReportManagerLib.IRprtManager>((iRprtMgr) =>
            {
                arrReport = (object[,])iRprtMgr.GetReportData(rptReportID, rptPeriodStart, rptPeriodEnd, rptFormat, rptServerMode, rptServer, oServerList, rptJob, rptDirection, rptAggregation, 1440, rptTopN);
            });

            // Scaling and unit state is reset before any title is built, so a report without byte
            // columns never keeps the units of the previous one.
            m_lScaleAs = 1;
            m_bScalePower2 = false;
            strUnits = "";
            strCsvUnits = "";
            // A first title is built before the data check, so the caption names the report even
            // when no data came back.
            CreateReportTitle(rptReportID, rptPeriodStart, rptPeriodEnd, rptAggregation, rptServerMode, rptServer, rptJob, strUnits, strCsvUnits);
            this.lblReportCaption.Text = m_ReportScreenTitle;
            
            // Null and empty results both hide the chart and table and show the no-data label.
            if (arrReport == null)
            {
                HideReportAndShowMessage();
                return;
            }
            else
            {
                if (arrReport.Length == 0)
                {
                    HideReportAndShowMessage();
                    return;
                }
            }
           
            // Now we have data. If its a table report then in all probability there
            // are multiple servers also. If requested report is across multiple server and the report is a chart another array list will
            // hold the servers. So we know we have to make a stacked bar chart out of the first column of arrays that is the servername.
           
            rptMetaData = GetRptMetaData(rptReportID, rptFormat, rptServerMode, rptJob, rptAggregation, rptDirection);
            // Positions of the byte-count columns; if there are any, scaling is switched on.
            ArrayList colPower2Columns = FindColumnsWithDisplayType(rptMetaData, ReportManagerLib.EDisplayType.eDisplayPower2);
            m_bScalePower2 = (colPower2Columns.Count > 0);
            if (m_bScalePower2 == true)
            {
                int maxValueFound;
                // In a three-column bar chart the bars stack. The scale therefore follows the
                // tallest stack, the largest per-key sum of column 2, rather than the largest
                // single value.
                if (rptMetaData.arrColumnHeaders.Length == 3 && rptFormat == (int)EReport.REPORT_ZI_FORMAT_BAR)
                {
                    maxValueFound = FindMaxStackedHeight(arrReport, 2);
                }
                else
                {
                    maxValueFound = FindMaxValue(arrReport, colPower2Columns);
                }
                // Units come from the first byte column. The CSV label keeps those units because
                // CSV cells are not scaled.
                int figuresUnits = rptMetaData.columnUnits[(int)colPower2Columns[0]];
                strCsvUnits = ByteUnitsString(figuresUnits);
                // Pie charts keep a scale of 1 and no unit label; their slices are shown as
                // percentages of the total.
                if (rptFormat != (int)EReport.REPORT_ZI_FORMAT_PIE)
                {
                    // For example, a maximum of 5,000,000 in byte units (1) gives 1048576, which
                    // ByteUnitsString labels as megabytes.
                    m_lScaleAs = (int)ScaleFactorPower2(maxValueFound, figuresUnits);
                    strUnits = ByteUnitsString(m_lScaleAs);
                }
            }

            // Rebuilt now that the units are known.
            CreateReportTitle(rptReportID, rptPeriodStart, rptPeriodEnd, rptAggregation, rptServerMode, rptServer, rptJob, strUnits, strCsvUnits);
            this.lblReportCaption.Text = m_ReportScreenTitle;

            // Shows the chart or the table, whichever the format needs, before filling it.
            UpdateUIForReport(rptFormat);

            switch (rptFormat)
            {
                case (int)EReport.REPORT_ZI_FORMAT_PIE:
                    PopulateChartWithBarOrLineData(arrReport, rptMetaData, colPower2Columns, SeriesChartType.Pie, true);
                    break;
                case (int)EReport.REPORT_ZI_FORMAT_BAR:
                    PopulateChartWithBarOrLineData(arrReport, rptMetaData, colPower2Columns, SeriesChartType.StackedColumn, true);
                    break;
                case (int)EReport.REPORT_ZI_FORMAT_LINE:
                    PopulateChartWithBarOrLineData(arrReport, rptMetaData, colPower2Columns, SeriesChartType.Line, false);
                    break;
                case (int)EReport.REPORT_ZI_FORMAT_TABLE:
                    PopulateTable(arrReport, rptMetaData);
                    break;
                case (int)EReport.REPORT_ZI_FORMAT_RIBBON:
                    // Ribbon uses the line series type with 3D on; the line format uses the same
                    // type drawn flat.
                    PopulateChartWithBarOrLineData(arrReport, rptMetaData, colPower2Columns, SeriesChartType.Line, true);
                    break;
                default:
                    break;
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        ///  This method is used to return top N report data for the numeric selection made.
        /// </summary>
        private int GetTopNSelection()
        {
            // Bug 3504 making DB call for report only when the selected category is topN
            string inBoxText = cmbTop.Text;
            int selection = 0;

            try
            {
                // Parses the combo text, and anything unparsable becomes 10. Values over 100
                // become 100 and the selection is cleared before the text is rewritten. For
                // example, "250" gives 100 and "abc" gives 10, while zero and negative numbers
                // pass through.
                selection = int.Parse(inBoxText.Trim());
            }
            catch (Exception)
            {
                selection = 10;
            }

            if (selection > 100)
            {
                cmbTop.SelectedIndex = -1;
                selection = 100;
            }

            // Writes the value actually used back into the box.
            cmbTop.Text = selection.ToString();

            return selection;
        }

        /// <summary>
        /// Used when the fetch returned nothing. It hides both views and shows the no-data text;
        /// export and print check that label's visibility.
        /// </summary>
        private void HideReportAndShowMessage()
        {
            chart1.Visible = false;
            listViewReport.Visible = false;
            lblNoData.Text = Properties.Resources.REPORT_LBL_NOREPORT;
            lblNoData.Visible = true;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// method to populate a chart with bar/line data of the report to be presented
        /// </summary>
        /// <param name="arrReport">the report that is to be populated</param>
        /// <param name="rptMetaData"></param>
        /// <param name="colPower2Columns">Scaling stuff</param>
        /// <param name="seriesChartType">BarStack or Line</param>
        /// <param name="d_3d"></param>
        private void PopulateChartWithBarOrLineData(object[,] arrReport, ReportMetaData rptMetaData, ArrayList colPower2Columns, SeriesChartType seriesChartType, bool d_3d)
        {
            try
            {
                // With byte columns, the chart is drawn from a copy whose byte columns are divided
                // down by m_lScaleAs. arrReport itself stays raw for export.
                if (m_bScalePower2 == true)
                {
                    object[,] scaledReport = ScaledReport(arrReport, colPower2Columns);
                    PopulateChartWith2DArray(scaledReport, rptMetaData, seriesChartType, d_3d);
                }
                else
                {
                    PopulateChartWith2DArray(arrReport, rptMetaData, seriesChartType, d_3d);
                }
            }
            catch (Exception e)
            {
                // Chart-building errors are shown in a plain message box after restoring the
                // cursor, and GenerateReport then carries on to its end.
                this.Cursor = Cursors.Default;
                MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// method that returns a scaled report
        /// </summary>
        /// <param name="arrReport"></param>
        /// <param name="colPower2Columns"></param>
        /// <returns></returns>
        private Object[,] ScaledReport(object[,] arrReport, ArrayList colPower2Columns)
        {
            Object[,] scaledReport = null;
            // Copies the grid and converts byte-count columns to the scaled unit, returning null
            // when either dimension is empty. Here reportRows counts the first dimension, which
            // holds the columns.
            int reportRows = arrReport.GetUpperBound(0) + 1;
            if (reportRows > 0)
            {
                int reportCols = arrReport.GetUpperBound(1) + 1;
                if (reportCols > 0)
                {
                    scaledReport = new Object[reportRows, reportCols];
                    for (int i = 0; i < reportRows; i++)
                    {
                        for (int j = 0; j < reportCols; j++)
                        {
                            scaledReport[i, j] = arrReport[i, j];
                            if (ColItemExists(colPower2Columns, i))
                            {
                                // Byte cells are parsed with int.Parse on their text, so a
                                // non-integer cell throws, and the caller shows the exception.
                                int rawValue = int.Parse(scaledReport[i, j].ToString());
                                // The value is multiplied by the supplied units and divided by the
                                // scale. For example, 3072 in byte units with scale 1024 gives
                                // 3.0.
                                scaledReport[i, j] = ((double)rawValue * (double)rptMetaData.columnUnits[i] / (double)m_lScaleAs);
                            }
                        }
                    }
                }
            }
            return scaledReport;
        }
        /// <summary>
        /// True when colPower2Columns holds a boxed int equal to i. Type names are compared first,
        /// so entries of any other type are skipped.
        /// </summary>
        private bool ColItemExists(ArrayList colPower2Columns, int i)
        {
            foreach (object item in colPower2Columns)
            {
                if (item.GetType().ToString().Equals(i.GetType().ToString()))
                {
                    if ((int)item == i)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// method to populat the chart with bar, lines corresponding to the values in the report
        /// </summary>
        /// <param name="arrReport"></param>
        /// <param name="rptMetaData"></param>
        /// <param name="seriesChartType"></param>
        /// <param name="d_3d"></param>
        private void PopulateChartWith2DArray(object[,] arrReport, ReportMetaData rptMetaData, SeriesChartType seriesChartType, bool d_3d)
        {
            // Builds chart series from the grid. Two columns give one series with a point for each
            // distinct column-0 value. Three columns give one series per distinct column-1 value,
            // with column 2 pivoted into points keyed by column 0. Every series gets a point for
            // every X slot, zero where data is missing, so the slots line up by index.
            bool convertToPercent = false;
            bool drawLegend = false;

            // A percent render pref on the last column means the values are fractions. They are
            // multiplied by 100 and the Y axis is capped at 100.
            int rptMetaData_arrCellRenderPrefs_Length = rptMetaData.arrCellRenderPrefs.Length;
            if ((int)rptMetaData.arrCellRenderPrefs[rptMetaData_arrCellRenderPrefs_Length - 1] == (int)ReportManagerLib.EDisplayType.eDisplayPercent)
            {
                convertToPercent = true;
            }

            // reportColumns is the number of data rows (second dimension) and reportRows the
            // number of columns (first dimension).
            int reportColumns = arrReport.GetUpperBound(1) + 1;
            bool rowLabels = false;

            int reportRows = arrReport.GetUpperBound(0) + 1;
            // Any column count other than two or three is refused with a message, and nothing is
            // drawn.
            switch (reportRows)
            {
                case 2: // (REPORT_SERVER_MASK_EACH_SERVER_SEPERATELY| { "Server", "No of Messages" }
                    rowLabels = false;
                    break;
                case 3: // REPORT_SERVER_MASK_EACH_SERVER| { ServerName | Category | No Of Messages }
                    rowLabels = true;
                    break;
                default:
                    PMMessageBox.ShowError(String.Format(Properties.Resources.TOO_MANY_COLUMNS, arrReport.GetUpperBound(0)));
                    return;
            }

            // There is no legend for a single series or for top-N reports; in those cases each
            // slot is labelled as described further down.
            if (reportRows == 2 || isTopN == true)
            {
                drawLegend = false;
            }
            else
            {
                drawLegend = true;
            }

            if (seriesChartType != SeriesChartType.Pie)
            {
                // In the three-column case without a legend, the X title comes from column 1. The
                // Y title is the value column's header with the unit label in its {0}.
                chartArea1.AxisX.Title = (string)rptMetaData.arrColumnHeaders[(drawLegend || !rowLabels) ? 0 : 1];
                chartArea1.AxisY.Title = String.Format((string)rptMetaData.arrColumnHeaders[(rowLabels)? 2 : 1], strUnits);
            }

            ArrayList columnLookup = null;
            // X slots are the distinct column-0 values, or every day or month of the picked range
            // for date columns. They are sorted so the axis runs in order.
            columnLookup = BuildColumnLookupFromReportData(arrReport, rptMetaData, 0);
            columnLookup.Sort();
            int cLASize = columnLookup.Count;

            int artificial_len = 0;

            // With three columns the series keys come from column 1; with two, one placeholder key
            // makes a single series.
            if (rowLabels == true)
            {
                columnLookupArray = BuildColumnLookupFromReportData(arrReport, rptMetaData, 1);
                artificial_len = columnLookupArray.Count;
            }
            else
            {
                columnLookupArray = new ArrayList();
                columnLookupArray.Add("");
                artificial_len = 1;
            }

            Hashtable cellColourPrefs = new Hashtable();
            Hashtable hashOfSeries = new Hashtable();
            Series[] series1 = new Series[artificial_len];

            // Pie slices are coloured by their column-0 value; other charts colour each series by
            // its column-1 key.
            if (seriesChartType == SeriesChartType.Pie)
            {
                // The pie chart needs arrCellColourPrefs (Hashtable) compared... 
                //  to arrColumnHeaders (indexed by names that are synonymous with the arrays keys).
                cellColourPrefs = GetArrCellColourPrefs(rptMetaData.arrCellColourPrefs[0], columnLookup, cLASize);
            }
            else
            {
                // We need to retrieve an ordered array of cell-colour(s) from the rptMetaData.cellColourPrefs... 
                //  Using the row lookup as a pattern.
                //  The cellColourPrefs is indexed by names that are synonymous with the arrays keys.
                cellColourPrefs = GetArrCellColourPrefs(rptMetaData.arrCellColourPrefs[1], columnLookupArray, artificial_len);
            }
            int columnLookupCntr;
            columnLookupCntr = 0;
            // One series per key, all in the main area. hashOfSeries maps each key back to its
            // series for the data loop.
            foreach (object o in columnLookupArray)
            {
                series1[columnLookupCntr] = new Series();

                series1[columnLookupCntr].ChartArea = "PureMessage";

                // this is new code from testing bug 3698
                if (rowLabels == true)
                {
                    if (seriesChartType == SeriesChartType.Spline)
                    {
                        seriesChartType = SeriesChartType.Line;
                    }

                    // Series names are the rendered keys, so they show in the legend and
                    // chart1_MouseDown can map a name back to its key.
                    series1[columnLookupCntr].Name = RenderCell(o, rptMetaData.arrCellRenderPrefs[1], rptMetaData.columnUnits[1], true);
                    series1[columnLookupCntr].Color = GetColor(cellColourPrefs[o]);
                }
                else if (seriesChartType != SeriesChartType.Pie)
                {
                    // The single series takes the colour stored under key 1.
                    series1[columnLookupCntr].Color = GetColor(cellColourPrefs[1]);
                }

                series1[columnLookupCntr].Type = seriesChartType;

                // Set3D also resets chart-wide appearance, so repeating it for each series does no
                // harm.
                Set3D(series1[columnLookupCntr], d_3d);
                SetBorder(series1[columnLookupCntr]);


                // Flat line series are drawn 3 pixels wide, and their border takes the series
                // colour after SetBorder has set it dark.
                if (seriesChartType == SeriesChartType.Spline || seriesChartType == SeriesChartType.Line)
                {
                    if (d_3d == false)
                    {
                        series1[columnLookupCntr].BorderWidth = 3;
                    }

                    // stop the lines from being so dark it should match the bars
                    series1[columnLookupCntr].BorderColor = series1[columnLookupCntr].Color;
                }
                hashOfSeries.Add(o, series1[columnLookupCntr]);
                columnLookupCntr++;
            }

            if (rowLabels == false && seriesChartType != SeriesChartType.Pie)
            {
                //since we have made a whole lot of series objects, just disable the legend for the one that we are going to use...
                series1[0].ShowInLegend = false;
            }

            // dataRow scans the whole grid once per X slot and is reset after each slot.
            // columnCounter numbers the slots from 1 and becomes each point's XValue.
            int dataRow = 0;
            int columnCounter = 0;
            // Loop through all of the prefered columns (becomes a bar)
            // This becomes the X axis
            foreach (Object o in columnLookup)
            {
                DictionaryEntry rowLookupArrayKeyValueContent = new DictionaryEntry();
                rowLookupArrayKeyValueContent.Key = o;
                rowLookupArrayKeyValueContent.Value = o;
                columnCounter++;
                Series rowContentSeries = new Series();

                // Slot label, rendered with the column-0 render pref, for example as a short date
                // or as lookup text.
                Object renderedRowContent = RenderCell(rowLookupArrayKeyValueContent.Key, rptMetaData.arrCellRenderPrefs[0], rptMetaData.columnUnits[0], true);
                // Every series first gets a zero point for this slot. Each series then holds
                // exactly columnCounter points, and the current slot's point is always the last
                // one.
                if (seriesChartType != SeriesChartType.Pie)
                {
                    for (int i = 0; i < series1.Length; i++)
                    {
                        DataPoint blankCopyPoint = new DataPoint();
                        blankCopyPoint.SetValueXY(renderedRowContent, new object[1] { 0 });
                        blankCopyPoint.AxisLabel = renderedRowContent.ToString();
                        blankCopyPoint.XValue = columnCounter;
                        series1[i].Points.Add(blankCopyPoint);
                    }
                }

                // Loop through all of the rows in the report
                while (dataRow < reportColumns)
                {
                    // Copies one data row across all columns, with rowContent[k] holding column k.
                    Object[] rowContent = new object[reportRows];
                    for (int renderCellContentCntrLoop = 0; renderCellContentCntrLoop < reportRows; renderCellContentCntrLoop++)
                    {
                        rowContent[renderCellContentCntrLoop] = arrReport[renderCellContentCntrLoop, dataRow];
                    }
                    //do match on the colname
                    if (rowLookupArrayKeyValueContent.Value.ToString().Equals(rowContent[0].ToString()) == false && rowLookupArrayKeyValueContent.Key.ToString().Equals(rowContent[0].ToString()) == false)
                    {
                        dataRow++;
                        continue;
                    }
                    // In the three-column case, a row adds a point only to the series for its
                    // column-1 key.
                    if (rowLabels == true)
                    {
                        // {Server, Category, No Of Messages}
                        // Here we pivot the Category names into column(bar) captions, and look up the message counts.
                        string rowKey = rowContent[1].ToString();
                        int rowInt = 0;
                        short rowShort = 0;
                        // The key is also tried as an int and as a short. Series keys may be
                        // strings, shorts parsed from render-pref keys, or raw values, and a boxed
                        // value equals only a value of the same type. A key that does not parse
                        // leaves both at 0.
                        try
                        {
                            rowShort = short.Parse(rowContent[1].ToString());
                            rowInt = rowShort;
                        }
                        catch (Exception)
                        {
                        }
                        // True for every format except pie, so a three-column pie gets no points
                        // here.
                        bool rptFormatBar = (rptFormat != (int)EReport.REPORT_ZI_FORMAT_PIE) ? true : false;

                        if (((columnLookupArray.Contains(rowKey) || columnLookupArray.Contains(rowInt) || columnLookupArray.Contains(rowShort))) && rptFormatBar)
                        {
                            DataPoint renderedRowContentPoint = new DataPoint();
                            // The value is column 2, parsed from its text. Percent fractions
                            // become percentages, so 0.25 becomes 25.
                            double renderedRowContentValue = double.Parse(rowContent[2].ToString());
                            if (convertToPercent)
                            {
                                renderedRowContentValue *= 100.0;
                            }
                            // X is the slot number, which the Y-maximum code later uses as an
                            // index.
                            renderedRowContentPoint.SetValueXY(columnCounter, new object[1] { renderedRowContentValue });

                            // get the series associated with the Category and add to it.
                            if (hashOfSeries.ContainsKey(rowKey))
                            {
                                rowContentSeries = (Series)hashOfSeries[rowKey];
                            }
                            else if (hashOfSeries.ContainsKey(rowInt))
                            {
                                rowContentSeries = (Series)hashOfSeries[rowInt];
                            }
                            else if (hashOfSeries.ContainsKey(rowShort))
                            {
                                rowContentSeries = (Series)hashOfSeries[rowShort];
                            }
                            // The placeholder for this slot is the series' last point, so removing
                            // it and appending keeps the slots in order. A second row for the same
                            // slot and key replaces the first.
                            rowContentSeries.Points.RemoveAt(columnCounter - 1);
                            rowContentSeries.Points.Add(renderedRowContentPoint);

                            // Relabels this slot on every series. With a legend it uses the
                            // rendered X value; otherwise it uses the name of the series whose
                            // index equals the slot.
                            foreach (Series s in series1)
                            {
                                if (drawLegend == true)
                                {
                                    s.Points[columnCounter - 1].AxisLabel = renderedRowContent.ToString();
                                }
                                else
                                {
                                    s.Points[columnCounter - 1].AxisLabel = series1[columnCounter - 1].Name;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Two-column case: column 1 is the value and column 0 the slot it belongs
                        // to.
                        DataPoint renderedRowContentPoint = new DataPoint();
                        double renderedRowContentYValue = double.Parse(rowContent[1].ToString());
                        if (convertToPercent)
                        {
                            renderedRowContentYValue *= 100.0;
                        }

                        renderedRowContentPoint.SetValueXY(renderedRowContent, new object[1] { renderedRowContentYValue });
                        renderedRowContentPoint.AxisLabel = renderedRowContent.ToString();
                        renderedRowContentPoint.XValue = columnCounter;

                        // Slice colours are looked up by column 0 parsed and cast to short,
                        // matching the short keys made from render-pref keys.
                        if (seriesChartType == SeriesChartType.Pie)
                        {
                            // for a pie just set the colour of the slice
                            renderedRowContentPoint.Color = GetColor(cellColourPrefs[((short)int.Parse(rowContent[0].ToString()))]);
                        }
                        else
                        {
                            // replace the blank placeholder point
                            series1[0].Points.RemoveAt(columnCounter - 1);
                        }

                        // A pie appends its points. Other charts have just removed the zero
                        // placeholder, the last point, so the real point takes its place.
                        series1[0].Points.Add(renderedRowContentPoint);
                    }
                    dataRow++;
                }
                // Reset so the next slot scans the grid from the start.
                dataRow = 0;
            }


            int pointsDataCounter = 0;
            int tooltipStringLength = 0;
            if (series1.Length > 0)
            {
                pointsDataCounter = series1[0].Points.Count;
                foreach (DataPoint d in series1[0].Points)
                {
                    if (d.AxisLabel.Length > tooltipStringLength)
                    {
                        tooltipStringLength = d.AxisLabel.Length;
                    }
                }
            }

            // The X label font is 10 when labels are under 21 characters and there are fewer than
            // 6 slots, otherwise 6. For example, 5 slots with labels of up to 12 characters give
            // 10.
            int tickFont = (tooltipStringLength < 21 && pointsDataCounter < 6) ? 10 : 6;

            // TOD-8 We were getting duff data in the series so we nix it here if they are useless
            if (seriesChartType != SeriesChartType.Pie)
            {

                int i;
                // Series are added to the chart only now, once all their points are in place.
                for (i = 0; i < series1.Length; i++)
                {
                    if (seriesChartType == SeriesChartType.Spline || seriesChartType == SeriesChartType.Line)
                    {
                        // A line through a single point draws no segment, so such a series becomes
                        // a circle marker in the series colour.
                        if (series1[i].Points.Count == 1)
                        {
                            series1[i].Type = SeriesChartType.Point;
                            series1[i].MarkerStyle = MarkerStyle.Circle;
                            series1[i].MarkerSize = 10;
                            series1[i].MarkerColor = series1[i].Color;
                            series1[i].MarkerBorderColor = series1[i].Color;
                        }
                        else
                        {
                            series1[i].MarkerStyle = MarkerStyle.None;
                        }
                    }
                    chart1.Series.Add(series1[i]);
                }

                // set the x properties for the "AxisLabels"
                chartArea1.AxisX.Interval = 1d;
                // One label per slot, rotated 45 degrees, with auto-fit off so the font chosen
                // above is kept.
                chartArea1.AxisX.LabelStyle.Interval = 1d;
                chartArea1.AxisX.LabelStyle.OffsetLabels = false;
                chartArea1.AxisX.LabelStyle.Font = new Font("Microsoft Sans Serif", tickFont);
                chartArea1.AxisX.LabelStyle.FontAngle = -45;
                chartArea1.AxisX.LabelsAutoFit = false;
                chartArea1.AxisX.LabelStyle.Enabled = true;

                chart1.AntiAliasing = Dundas.Charting.WinControl.AntiAliasing.All;
                if (drawLegend == false)
                {
                    chart1.Legend.Enabled = false;
                }
                else
                {
                    // With a legend and more than 20 slots, an interval of 0 leaves label spacing
                    // to the chart.
                    if (cLASize > 20)
                    {
                        chartArea1.AxisX.Interval = 0;
                        chartArea1.AxisX.LabelStyle.Interval = 0;
                    }

                    chart1.Legend.Enabled = true;
                }

                if ((int)rptMetaData.arrCellRenderPrefs[rptMetaData_arrCellRenderPrefs_Length - 1] == (int)ReportManagerLib.EDisplayType.eDisplayPercent)
                {
                    chartArea1.AxisY.LabelStyle.Format = "0'%'";   // the values are already percentages
                }
                else
                {
                    chartArea1.AxisY.LabelStyle.Format = "D";
                }

                // The Y maximum is the tallest stack (per-slot sum) for stacked columns, otherwise
                // the tallest point. It never falls below 1.
                double maxY = 1;
                // sumArray has one cell per slot, indexed by XValue - 1. That indexing holds
                // because every point's XValue is its slot number.
                double[] sumArray = new double[series1[0].Points.Count];// only gets created once

                //we need to calc the max of sum of the heights
                foreach (Series bts in series1)
                {
                    foreach (DataPoint bpt in bts.Points)
                    {
                        if (seriesChartType == SeriesChartType.StackedColumn)
                        {
                            sumArray[((int)bpt.XValue) - 1] += bpt.YValues[0];
                        }
                        else
                        {
                            if (bpt.YValues[0] > sumArray[((int)bpt.XValue) - 1])
                            {
                                sumArray[((int)bpt.XValue) - 1] = bpt.YValues[0];
                            }
                        }
                    }
                }
                foreach (double d in sumArray)
                {
                    double dAsDouble = (double)d;
                    if (dAsDouble > maxY)
                    {
                        maxY = dAsDouble;
                    }
                }
                //Add a 10% and make it round
                double unrounded = maxY * 11.0 / 20.0;
                // The axis gets two intervals, each a rounded-up 55% of maxY, so the top is at
                // least 110% of maxY. For example, maxY 730 gives 401.5, the scaler is 10^2/2 =
                // 50, and rounding up gives 9 × 50 = 450. The axis then runs from 0 to 900 in
                // steps of 450.
                double scaler = Math.Pow(10, Math.Truncate(Math.Log10(unrounded))) / 2;
                unrounded = Math.Ceiling(Math.Ceiling(unrounded / scaler) * scaler);
                // Percent charts cap the interval at 50, so their axis stops at 100.
                if (convertToPercent && unrounded > 50.0)
                {
                    unrounded = 50.0;
                }
                chart1.ChartAreas["PureMessage"].AxisY.LabelsAutoFit = false;
                chart1.ChartAreas["PureMessage"].AxisY.LabelStyle.Interval = unrounded;
                chart1.ChartAreas["PureMessage"].AxisY.Interval = unrounded;
                chart1.ChartAreas["PureMessage"].AxisY.Minimum = 0;
                chart1.ChartAreas["PureMessage"].AxisY.Maximum = unrounded * 2;

                // This should be the final call to update the size, after everyone has had a poke around.
                chartArea1.Position.Width = 92;
                // Width is fixed at 92 percent; flow_innards then fits the height and top below
                // the legend.
                flow_innards(chart1, chartArea1, chart1.Legend);
            }
            else
            {
                // The Pie Chart case
                double sumRange = 0;
                // Pie case: each slice's share of the total, to two decimals, goes into both its
                // legend text and its label. For example, slices of 30 and 10 show 75.00 and
                // 25.00.
                for (int i = 0; i < series1[0].Points.Count; i++)
                {
                    sumRange += series1[0].Points[i].YValues[0];
                }

                for (int i = 0; i < series1[0].Points.Count; i++)
                {
                    double wholePC = (float)(series1[0].Points[i].YValues[0]) * 100f / sumRange;
                    series1[0].Points[i].LegendText = string.Format(Properties.Resources.PI_LEGEND, series1[0].Points[i].AxisLabel, wholePC.ToString("0.00"));
                    series1[0].Points[i].AxisLabel = string.Format(Properties.Resources.PI_LEGEND, series1[0].Points[i].AxisLabel, wholePC.ToString("0.00"));
                }
                // Sorted with the largest slice first, starting at 270 degrees. Slice labels are
                // turned off, so the legend carries the text.
                series1[0].Sort(PointsSortOrder.Descending);

                series1[0]["PieStartAngle"] = "270";
                series1[0]["PieLabelStyle"] = "Disabled";

                chart1.Legend.Enabled = true;
                chart1.Series.Add(series1[0]);

                // This should be the final call to update the size, after everyone has had a poke around.
                chartArea1.Position.Width = 92;
                flow_innards(chart1, chartArea1, chart1.Legend);
            }
        }


        /// <summary>
        /// Sizes the legend font from the chart height and reserves legend height for one entry per
        /// line. It places the plot area below the legend and sets the 3D point depth. For example,
        /// a 600-pixel chart gives font size 15, and any chart under 400 pixels gets the minimum of
        /// 10.
        /// </summary>
        void flow_innards(Chart chart, ChartArea chartArea, Legend legend)
        {
            float max = 0;
            float tooltipsCount = 0;
            // Counts legend entries: one per non-pie series and one per point of a pie.
            foreach (Series s in chart.Series)
            {
                if (s.Type != SeriesChartType.Pie)
                {
                    tooltipsCount++;
                    if (s.Name.Length > max)
                    {
                        max = s.Name.Length;
                    }
                }
                else
                {
                    tooltipsCount += s.Points.Count;
                    foreach (DataPoint pt in s.Points)
                    {
                        if (pt.AxisLabel.Length > max)
                        {
                            max = pt.AxisLabel.Length;
                        }
                    }
                }
            }

            float fontSize;
            int legendPerRow;
            int lineCount;

            fontSize = chart.ClientSize.Height / 40f;
            if (fontSize < 10)
            {
                fontSize = 10;
            }
            legend.Font = new Font(legend.Font.FontFamily, fontSize, legend.Font.Style, legend.Font.Unit);

            //Plan the legend layout
            legendPerRow = 1;
            lineCount = (int)((tooltipsCount + legendPerRow - 1) / legendPerRow);

            // Legend height as a percentage of the chart: the entries plus one extra line, each
            // 1.2 font heights. For example, a 20-pixel font, 4 entries and a 600-pixel chart give
            // 100 × 20 × 1.2 × 5 / 600 = 20.
            legend.Position.Height = 100 * legend.Font.Height * 1.2f * (lineCount + 1) / chart.ClientSize.Height;

            //Make the chart fit exactly int the gap left below the legend
            chartArea.Position.Height = 100 - ((legend.Enabled)?legend.Position.Height:2) - 5;
            // The plot area fills what is left, minus a 5-point margin. In the example above it is
            // 75 high and starts at 22; without a legend it is 93 high and starts at 3.
            chartArea.Position.Y = (legend.Enabled) ? legend.Position.Height + 2 : 3;

            if (chart.Series.Count > 0)
            {
                // Only 3D line, ribbon and point charts get a depth that depends on the number of
                // points and visible series; everything else uses 100.
                if (chart.Series[0].Type == SeriesChartType.Spline || chart.Series[0].Type == SeriesChartType.Line || chart.Series[0].Type == SeriesChartType.Point)
                {
                    if (chartArea.Area3DStyle.Enable3D)
                    {
                        //A lookup table for the depth of the bar given the number of bars
                        int[] depthForSeries = new int[24];
                        for (int i = 0; i < depthForSeries.Length; i++)
                        {
                            // The depth table runs 8, 12, ..., 100 for indices 0 to 23.
                            depthForSeries[i] = (i + 2) * 4;
                        }

                        int additionalSeries = 0;
                        foreach (Series s in chart.Series)
                        {
                            //if layer is visible
                            if (s.ChartArea == "PureMessage")
                            {
                                additionalSeries++;
                            }
                        }

                        // For example, 7 points and 3 series in the main area give 6 + 8 = 14, so
                        // the depth is 64; an index of 24 or more uses 100. Hiding series lowers
                        // the visible count and so deepens the points.
                        int numberOfBars = chart1.Series[0].Points.Count - 1 + (11 - additionalSeries);
                        if (numberOfBars >= depthForSeries.Length)
                        {
                            //That's a lot of bars!
                            chartArea.Area3DStyle.PointDepth = 100;
                            chartArea.Area3DStyle.PointGapDepth = 100;
                        }
                        else
                        {
                            //sensible up to about 24 series
                            chartArea.Area3DStyle.PointDepth = depthForSeries[Math.Max(numberOfBars, 0)];
                            chartArea.Area3DStyle.PointGapDepth = depthForSeries[Math.Max(numberOfBars, 0)];
                        }

                        return;
                    }
                }
            }
            //otherwise
            chartArea.Area3DStyle.PointDepth = 100;
            chartArea.Area3DStyle.PointGapDepth = 100;
        }

        /// <summary>
        /// method to populate the Hashtable cellColourPrefs with the colour values as in the original array
        /// </summary>
        /// <param name="arrCellColourPrefs"></param>
        /// <param name="columnLookup"></param>
        /// <param name="reqColorCount"></param>
        /// <returns></returns>
        private Hashtable GetArrCellColourPrefs(object arrCellColourPrefs, ArrayList columnLookup, int reqColorCount)
        {
            // If its missing completely we add it ourselves... pie charts need cc prefs

            Hashtable rtnHashtable = new Hashtable();
            // Maps each lookup value to an RGB triple taken from the colour prefs. The prefs may
            // be missing, a Hashtable keyed by key text from categorised render prefs, or an n×3
            // int matrix. Each shape takes its own branch below.
            int[] defaultBlueArray = null;
            // No prefs: every series gets the default colour, keyed 1 to reqColorCount rather than
            // by lookup value.
            if (arrCellColourPrefs == null)
            {
                for (int dull = 0; dull < reqColorCount; dull++)
                {
                    defaultBlueArray = new int[3];
                    defaultBlueArray[0] = 0;
                    defaultBlueArray[1] = 73;
                    defaultBlueArray[2] = 144;
                    rtnHashtable.Add((dull + 1), defaultBlueArray);
                }
                return rtnHashtable;
            }

            // arrCellColourPrefs is either a 2D array of RGB(s), or we make an array of RGB values from the hashtable lookups.
            if (arrCellColourPrefs.GetType() == typeof(Hashtable))
            {
                Hashtable arrCellColourPrefs_Hashtable = (Hashtable)arrCellColourPrefs;
                // Hashtable prefs are keyed by text, so each lookup value is converted with
                // ToString. A value without an entry maps to null.
                if (arrCellColourPrefs_Hashtable.Count >= reqColorCount)
                {
                    // rtnHashtable is indexed on string(s) that match... ie not (1,2,3,4) but ("Clean1", "Virus", ..)
                    foreach (Object o in columnLookup)
                    { // so the hastable index becomes the same as the arraycellrenderpref index...
                        rtnHashtable.Add(o, arrCellColourPrefs_Hashtable[o.ToString()]);
                    }
                    return rtnHashtable;
                }
                else
                {
                    if (arrCellColourPrefs_Hashtable.Count < reqColorCount)
                    {
                        foreach (Object o in columnLookup)
                        { // so the hastable index becomes the same as the arraycellrenderpref index...
                            rtnHashtable.Add(o, arrCellColourPrefs_Hashtable[o.ToString()]);
                        }
                        // With fewer prefs than series, null entries are given a colour, one per
                        // pass. The generator is seeded from today's date, so a redraw on the same
                        // day repeats the colours; each component lies in 0 to 254.
                        int missingLegendItems = reqColorCount - arrCellColourPrefs_Hashtable.Count;
                        for (int i = 0; i < missingLegendItems; i++)
                        {
                            foreach (DictionaryEntry de in rtnHashtable)
                            {
                                if (de.Value == null)
                                { // don't modify an array while enumerating?!!! So just do one at a time.
                                    Random rndGen = new Random(DateTime.Today.Year + DateTime.Today.Month + DateTime.Today.Day);
                                    rtnHashtable.Remove(de.Key);
                                    rtnHashtable.Add(de.Key, new int[] { (rndGen.Next()) % 255, (rndGen.Next()) % 255, (rndGen.Next()) % 255 });
                                    break;
                                }
                            }
                        }
                        return rtnHashtable;
                    }
                }
            }
            else
            {
                // Matrix prefs: each row is a colour, and the columns are R, G and B.
                int[,] arrCellColourPrefs_Array = (int[,])arrCellColourPrefs;
                int arrCellColourPrefsCount = (arrCellColourPrefs_Array.GetUpperBound(0) + 1);

                // these are the cases when every series gets to have its own colour
                if (arrCellColourPrefsCount > reqColorCount)
                {
                    // More colours than series: the lookup values take rows 0, 1, 2, ... in order,
                    // stopping after reqColorCount.
                    int colorCnt = 1;
                    // rtnHashtable is indexed on string(s) that match... ie not (1,2,3,4) but ("Clean1", "Virus", ..)
                    foreach (Object o in columnLookup)
                    { // so the hastable index becomes the same as the arraycellrenderpref index...
                        rtnHashtable.Add(o, new int[] { arrCellColourPrefs_Array[colorCnt - 1, 0], arrCellColourPrefs_Array[colorCnt - 1, 1], arrCellColourPrefs_Array[colorCnt - 1, 2] });
                        if (++colorCnt > reqColorCount)
                        {
                            break;
                        }
                    }
                    return rtnHashtable;
                }
                else if (arrCellColourPrefsCount > 2)
                {
                    // with 3 or more RGBs the colours are cycled through for the series.
                    int arrCellColourPrefsLength = (arrCellColourPrefs_Array.GetUpperBound(0) + 1);
                    int colorCnt = 1;
                    // rtnHashtable is indexed on string(s) that match... ie not (1,2,3,4) but ("Clean1", "Virus", ..)
                    foreach (Object o in columnLookup)
                    { // so the hastable index becomes the same as the arraycellrenderpref index...
                        // Three or more colours, but no more than there are series: rows are
                        // reused in turn. For example, 3 colours and 5 series use rows 0, 1, 2, 0,
                        // 1.
                        rtnHashtable.Add(o, new int[] { arrCellColourPrefs_Array[(colorCnt - 1) % arrCellColourPrefsLength, 0], arrCellColourPrefs_Array[(colorCnt - 1) % arrCellColourPrefsLength, 1], arrCellColourPrefs_Array[(colorCnt - 1) % arrCellColourPrefsLength, 2] });
                        if (++colorCnt > reqColorCount)
                        {
                            break;
                        }
                    }
                    return rtnHashtable;
                }
                else
                {
                    int colorCnt = 1;

                    // when using only 2 colours like this, the chart looks more power point, 
                    // so we should produce a uniform range of interpolated cols between the two given cols.
                    int[] interpolatedArray = null;
                    foreach (Object o in columnLookup)
                    {
                        interpolatedArray = new int[3];
                        for (int i = 0; i < 3; i++) // for all three colour components we do the linear interpolation separately
                        {
                            // Two colours: each component is interpolated from row 0 towards row 1
                            // with t equal to the position and tMax equal to reqColorCount. For
                            // example, reds of 0 and 200 over 4 series give 0, 50, 100 and 150.
                            interpolatedArray[i] = Interpolate(arrCellColourPrefs_Array[0, i], arrCellColourPrefs_Array[1, i], colorCnt - 1, reqColorCount);
                        }
                        // so the hastable index becomes the same as the arraycellrenderpref index...
                        rtnHashtable.Add(o, interpolatedArray);
                        if (++colorCnt > reqColorCount)
                        {
                            break;
                        }
                    }
                    return rtnHashtable;
                }
            }
            return null;
        }


        /// <summary>
        /// method that returns a Hashtable with the render prefs names
        /// </summary>
        /// <param name="arrCellRenderPrefs"></param>
        /// <param name="iterElems"></param>
        /// <returns></returns>
        private Hashtable GetArrCellRenderPrefsNames(Object arrCellRenderPrefs, ArrayList iterElems)
        {
            // Returns Hashtable prefs unchanged. Otherwise it numbers iterElems from 1 into a new
            // table, so ["a", "b"] gives {1: "a", 2: "b"}.
            if (arrCellRenderPrefs.GetType() == typeof(Hashtable))
            {
                return (Hashtable)arrCellRenderPrefs;
            }
            else
            {
                Hashtable rtnHashTable = new Hashtable();
                int start = 1;
                foreach (Object o in iterElems)
                {
                    rtnHashTable.Add(start++, o);
                }
                return rtnHashTable;
            }
        }
        /// <summary>
        /// method that returns corresponding color
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        private Color GetColor(Object col)
        {
            // col must be an int[] with at least three components, each from 0 to 255; otherwise
            // the cast or FromArgb throws.
            int[] arrRetriveColors = (int[])col;
            return Color.FromArgb(arrRetriveColors[0], arrRetriveColors[1], arrRetriveColors[2]);
        }
        /// <summary>
        /// method that returns a color array
        /// </summary>
        /// <param name="RenderPrefs"></param>
        /// <param name="arrSeriesLabels"></param>
        /// <returns></returns>
        private ArrayList BuildColourPaletteArray(Object RenderPrefs, StringCollection arrSeriesLabels)
        {
            // Makes one palette entry per series label. Null or empty prefs warn and return null,
            // and two Colors are interpolated across the labels. Any other array length warns and
            // cycles indices, and a Hashtable warns and then looks each label up.
            int expectedColourCount = arrSeriesLabels.Count;
            ArrayList colourPaletteArray = new ArrayList();
            // No renderprefs present : MessageBox triggered in Colourful Chart
            Hashtable cellColourPrefs = new Hashtable();

            if (RenderPrefs == null)
            {
                PMMessageBox.ShowWarning(Properties.Resources.RENDERPREFS_EMPTY);
                return null;
            }

            if (RenderPrefs.GetType().IsArray)
            {
                // Renderprefs is some kind of array...
                object[] RenderPrefsArray = (object[])RenderPrefs;
                int RenderPrefsCount = RenderPrefsArray.Length;
                if (RenderPrefsCount < 1)
                {
                    // Array in RenderPrefs is empty : MessageBox triggered in Colourful Chart
                    PMMessageBox.ShowWarning(Properties.Resources.RENDERPREFS_EMPTY);
                    return null;
                }
                else if (RenderPrefsCount == 2)
                {
                    // Interpolation runs over count - 1 steps, so the first label gets colour1 and
                    // the last colour2. For example, reds of 0 and 200 over 3 labels give 0, 100
                    // and 200.
                    Color colour1 = (Color)RenderPrefsArray[0];
                    Color colour2 = (Color)RenderPrefsArray[1];
                    for (int i = 0; i < expectedColourCount; i++)
                    {
                        Color modifiedColour = Color.FromArgb(
                               Interpolate(colour1.R, colour2.R, i, expectedColourCount - 1),
                               Interpolate(colour1.G, colour2.G, i, expectedColourCount - 1),
                               Interpolate(colour1.B, colour2.B, i, expectedColourCount - 1)
                               );
                        colourPaletteArray.Add(modifiedColour);
                    }
                }
                else
                {
                    // Colourful Chart Requires 2 RenderPrefs.
                    PMMessageBox.ShowWarning(Properties.Resources.RENDERPREFS_MORETHAN_TWO);
                    // The entries added here are cycled index numbers (i modulo the pref count),
                    // not colours.
                    for (int i = 0; i < expectedColourCount; i++)
                    {
                        int colourIndex = i % RenderPrefsCount;
                        colourPaletteArray.Add(colourIndex);
                    }
                }
            }
            else if (RenderPrefs.GetType().ToString().Equals(cellColourPrefs.GetType().ToString()))
            {

                // Colourful Pie chart requires RenderPrefs to be a Hashtable
                //  and for the Hashtable's Keys to be an Alias of the arrSeriesLabels's elements.
                cellColourPrefs = (Hashtable)RenderPrefs;
                PMMessageBox.ShowWarning(Properties.Resources.RENDERPREFS_COLLECTIONEX);

                // check if all the labels in the collection match the series.
                for (int i = 0; i < expectedColourCount; i++)
                {
                    // Each label must parse as an integer; one that does not throws
                    // FormatException out of this method.
                    int.Parse(arrSeriesLabels[i]);
                }

                for (int i = 0; i < expectedColourCount; i++)
                {
                    string labelName = arrSeriesLabels[i];
                    if (cellColourPrefs.ContainsKey(labelName))
                    {
                        colourPaletteArray.Add(cellColourPrefs[labelName]);
                    }
                    else
                    {// default to black if cell colour prefs does not match up to seriesLables
                        // A label without an entry defaults to black.
                        colourPaletteArray.Add(Color.Black);
                    }
                }

                // for the case where cellcolour prefs are not setup. just so theres at least one piechart!
                if (colourPaletteArray.Count == 0)
                {
                    Color defaultColor = Color.FromArgb(0, 73, 144);
                    for (int i = 0; i < expectedColourCount; i++)
                    {
                        colourPaletteArray.Add(defaultColor);
                    }
                }
            }

            return colourPaletteArray;
        }
        /// <summary>
        /// method that interpolates given 2 values, a value and max value
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <param name="t"></param>
        /// <param name="tMax"></param>
        /// <returns></returns>
        private int Interpolate(int a, int b, int t, int tMax)
        {
            // if b is greater than a then the interpolated result increases the further t is from zero.
            // if a is greater than b then the interpolated result decreases the further t is from 0.
            // if t is zero then result is same as a.
            // if t is tMax then result is b.
            double weightage = 0;
            // Linear blend from a at t = 0 to b at t = tMax, truncated to int; a tMax of 0 gives
            // a. For example, a = 0, b = 200, t = 1 and tMax = 4 give 50.
            if (tMax != 0)
            {
                weightage = (float)t / (float)tMax;
            }

            return (int)(((double)b) * weightage + ((double)a) * (1.0 - weightage));
        }
        /// <summary>
        /// method to cross reference the colors with labels
        /// </summary>
        private void CrossReferenceColumnLabelsWithRowLabels()
        {
        }
        /// <summary>
        /// method that populates a column corresponding to the array of that entry given as params
        /// </summary>
        /// <param name="arrReport"></param>
        /// <param name="rptMetaData"></param>
        /// <param name="rptCol"></param>
        /// <returns></returns>
        private ArrayList BuildColumnLookupFromReportData(object[,] arrReport, ReportMetaData rptMetaData, int rptCol)
        {
            // The lowest bit (value 1) of the column's render flags asks for slots beyond those
            // present in the data. These are every key of a lookup table, or every day or month of
            // the picked range. Without the bit, the slots are the distinct data values.
            bool hasRenderPref = !((rptMetaData.columnRenderPrefs[rptCol] & 1) == 0);
            ArrayList columnLookup = new ArrayList();

            // Date prefiltering... User can supply resource keys to equate to...
            // ... or... the date range selected in the date pickers is iterated
            if (hasRenderPref)
            {
                if (rptMetaData.arrCellRenderPrefs[rptCol].GetType() == typeof(Hashtable))
                {
                    try
                    {
                        // Lookup keys are added first, as shorts, then any data values not already
                        // present. Errors are shown, and whatever was collected is returned.
                        AddArrayToCollection2(ref columnLookup, (Hashtable)rptMetaData.arrCellRenderPrefs[rptCol], true);
                        AddArrayToCollection(ref columnLookup, ExtractColumnFromArrayOfArrays(arrReport, rptCol));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
                else
                {
                    // Get the start date and end date
                    switch ((int)rptMetaData.arrCellRenderPrefs[rptCol])
                    {
                        case (int)ReportManagerLib.EDisplayType.eDisplayAsDayOnly:
                            // Day slots run from the From date to the To date inclusive, so days
                            // without data still get a zero slot.
                            AddArrayToCollection(ref columnLookup, CreateDateIterationArray(dateTimePickerFrom.Value, dateTimePickerTo.Value, EDateType.day));
                            break;

                        case (int)ReportManagerLib.EDisplayType.eDisplayAsMonthOnly:
                            DateTime dtStart = new DateTime();
                            dtStart = dateTimePickerFrom.Value;
                            // Month slots start on the first of the From month. For example, 15
                            // Mar to 10 May gives 1 Mar, 1 Apr and 1 May.
                            int days = 1 - dtStart.Day;
                            dtStart = dtStart.AddDays(days);
                            AddArrayToCollection(ref columnLookup, CreateDateIterationArray(dtStart, dateTimePickerTo.Value, EDateType.month));
                            break;

                        default:
                            AddArrayToCollection(ref columnLookup, this.ExtractColumnFromArrayOfArrays(arrReport, rptCol));
                            break;
                    }
                }
            }
            else
            {
                // Distinct values in first-seen order. PopulateChartWith2DArray sorts the column-0
                // list but not the series keys.
                AddArrayToCollection(ref columnLookup, ExtractColumnFromArrayOfArrays(arrReport, rptCol));
            }
            return columnLookup;
        }

        /// <summary>
        /// Adds each key of the table, parsed as int and cast to short, unless it is already
        /// present; getKeyArray is not read. A key that is not an integer throws FormatException.
        /// </summary>
        private void AddArrayToCollection2(ref ArrayList columnLookup, Hashtable arrayList, bool getKeyArray)
        {
            if (arrayList.Count > 0)
            {
                short os;
                foreach (DictionaryEntry o in arrayList)
                {
                    os = (short)int.Parse(o.Key.ToString());
                    if (!columnLookup.Contains(os))
                    {
                        columnLookup.Add(os);
                    }
                }
            }
        }
        /// <summary>
        /// Distinct values of one column in first-seen order. Contains uses Equals, so 5 boxed as
        /// int and 5 boxed as short count as different.
        /// </summary>
        private ArrayList ExtractColumnFromArrayOfArrays(object[,] arrReport, int rptCol)
        {
            ArrayList tempCol = new ArrayList();
            int lastRow = arrReport.GetUpperBound(1);
            for (int rowIndex = 0; rowIndex <= lastRow; rowIndex++)
            {
                if (!tempCol.Contains(arrReport[rptCol, rowIndex]))
                {
                    tempCol.Add(arrReport[rptCol, rowIndex]);
                }
            }
            return tempCol;
        }
        /// <summary>
        /// Appends the items not already present, keeping their order.
        /// </summary>
        private void AddArrayToCollection(ref ArrayList columnLookup, ArrayList arrayList)
        {
            if (arrayList.Count > 0)
            {

                foreach (Object o in arrayList)
                {
                    if (!columnLookup.Contains(o))
                    {
                        columnLookup.Add(o);
                    }
                }
            }
        }
        /// <summary>
        /// method that returns an arraylist having the items between and inclusive of the dateStart and dateEnd.
        /// </summary>
        /// <param name="dateStart"></param>
        /// <param name="dateEnd"></param>
        /// <param name="eDisplayType"></param>
        /// <returns></returns>
        private ArrayList CreateDateIterationArray(DateTime dateStart, DateTime dateEnd, EDateType eDisplayType)
        {
            // Lists dates from dateStart to dateEnd inclusive, one day or one month apart,
            // counting down when dateStart is not earlier. For example, 1 Mar to 3 Mar by day
            // gives 1, 2 and 3 Mar, and equal dates give one item.
            ArrayList dateIteratorArray = new ArrayList();

            // date Reset time part to 00:00:00
            dateStart = dateStart.AddHours(-dateStart.Hour);
            // Together with the hour line above, clears the hours, minutes and seconds (not the
            // milliseconds), so each slot falls at midnight.
            dateStart = dateStart.AddMinutes(-dateStart.Minute);
            dateStart = dateStart.AddSeconds(-dateStart.Second);

            bool bReversed = false;
            double increment = 1.0;
            // bReversed set to true means ascending +1 steps. False means descending, which also
            // covers equal dates.
            if (dateStart < dateEnd)
            {
                bReversed = true;
                increment = 1.0;
            }
            else
            {
                bReversed = false;
                increment = -1.0;
            }
            DateTime tempDate = new DateTime();
            tempDate = dateStart;

            //While {we are iterating from the past into the future} and {we havent reached end yet} or {..into the past, and not passed the end yet}...
            while ((bReversed && tempDate <= dateEnd) || (!bReversed && tempDate >= dateEnd))
            {
                dateIteratorArray.Add(tempDate);

                switch ((int)eDisplayType)
                {
                    case (int)EDateType.day:
                        tempDate = tempDate.AddDays(increment);
                        break;
                    case (int)EDateType.month:
                        tempDate = tempDate.AddMonths((int)increment);
                        break;
                }
            }
            return dateIteratorArray;
        }
        /// <summary>
        /// Hashtable counterpart of AddArrayToCollection2: keys are parsed to short, and the first
        /// value for each key is kept.
        /// </summary>
        private void AddArrayToCollection(ref Hashtable columnLookup, Hashtable arrayList, bool getKeyArray)
        {
            if (arrayList.Count > 0)
            {
                short os;
                foreach (DictionaryEntry o in arrayList)
                {
                    os = (short)int.Parse(o.Key.ToString());
                    if (!columnLookup.ContainsKey(os))
                    {
                        columnLookup.Add(os, o.Value);
                    }
                }
            }
        }

        /// <summary>
        /// method that updates the visible state of chart/table based on format
        /// </summary>
        /// <param name="rptFormat"></param>
        private void UpdateUIForReport(int rptFormat)
        {
            // An unknown format leaves the visibility of both views unchanged.
            switch (rptFormat)
            {
                case (int)EReport.REPORT_ZI_FORMAT_PIE:
                case (int)EReport.REPORT_ZI_FORMAT_BAR:
                case (int)EReport.REPORT_ZI_FORMAT_LINE:
                case (int)EReport.REPORT_ZI_FORMAT_RIBBON:
                    this.listViewReport.Visible = false;
                    this.chart1.Visible = true;
                    break;
                case (int)EReport.REPORT_ZI_FORMAT_TABLE:
                    this.chart1.Visible = false;
                    this.listViewReport.Visible = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// method that returns chart column meta data
        /// </summary>
        /// <param name="rptReportID"></param>
        /// <param name="rptFormat"></param>
        /// <param name="rptServerMode"></param>
        /// <param name="rptJob"></param>
        /// <param name="rptAggregation"></param>
        /// <param name="rptDirection"></param>
        /// <returns></returns>
        private ReportMetaData GetRptMetaData(int rptReportID, int rptFormat, int rptServerMode, int rptJob, int rptAggregation, int rptDirection)
        {
            // Fetches raw metadata indexed [field, column] and turns it into a ReportMetaData.
            // Field 0 is the heading id or text and field 1 the render pref, either an
            // EDisplayType or a three-row key/text/colour table. Field 2 holds the render flags,
            // field 3 a list of colour strings and field 4 the units.
            ReportMetaData rptMetaData = new ReportMetaData();

            Object[,] arrRawMetaData = null;
            m_iAdminManager.Call<ReportManagerLib.IRprtManager>((iRprtMgr) =>
            {
                arrRawMetaData = (object[,])iRprtMgr.GetReportMetaData(rptReportID, rptFormat, rptServerMode, rptJob, rptDirection, rptAggregation);
            });

            int arrRawMetaDataCols = arrRawMetaData.GetUpperBound(1);
            // The assignment inside the array size turns the upper bound into a count, so an upper
            // bound of 2 gives 3 columns in every array.
            rptMetaData.arrCellColourPrefs = new Object[arrRawMetaDataCols = arrRawMetaDataCols + 1];
            rptMetaData.arrCellRenderPrefs = new Object[arrRawMetaDataCols];
            rptMetaData.arrColumnHeaders = new Object[arrRawMetaDataCols];
            int[] columnRenderPrefs = new int[arrRawMetaDataCols];
            rptMetaData.columnRenderPrefs = columnRenderPrefs;
            int[] arrColumnUnits = new int[arrRawMetaDataCols];
            rptMetaData.columnUnits = arrColumnUnits;

            object rawRenderPart = new Object();

            for (int i = 0; i < arrRawMetaDataCols; i++)
            {
                rawRenderPart = arrRawMetaData[1, i];
                // A categorised column arrives as an object[,] whose first dimension has upper
                // bound 2: key, text id and colour.
                if (rawRenderPart.GetType().IsArray)
                {
                    object[,] arrCategorisedFlagsInfo = (object[,])rawRenderPart;
                    int arrCategorisedFlagsInfoCol = arrCategorisedFlagsInfo.GetUpperBound(0);
                    int arrCategorisedFlagsInfoRow = arrCategorisedFlagsInfo.GetUpperBound(1);
                    // Any other shape is reported and leaves this column's render pref null.
                    if (arrCategorisedFlagsInfoCol != 2)
                    {
                        // general/internal error message to track. programmer error, not the accountant user ;)
                        PMMessageBox.ShowError(String.Format(Properties.Resources.RENDERPREFS_WRONG_DIMS, arrCategorisedFlagsInfoCol, arrCategorisedFlagsInfoRow));
                    }
                    else
                    {
                        rptMetaData.arrCellRenderPrefs[i] = new Hashtable();
                        // Keys are stored as strings, and their texts resolve through
                        // reportMetaDataResources, falling back to the raw value.
                        for (int j = 0; j <= arrCategorisedFlagsInfoRow; j++)
                        {
                            string key = arrCategorisedFlagsInfo[0, j].ToString();
                            Hashtable target = (Hashtable)rptMetaData.arrCellRenderPrefs[i];
                            // A repeated key is reported and its text is not added.
                            if (target.ContainsKey(key))
                            {
                                PMMessageBox.ShowError(String.Format(Properties.Resources.RENDERPREFS_NON_UNIQUE_KEY, key, j, i));
                            }
                            else
                            {
                                string newText = GetReportingString(arrCategorisedFlagsInfo[1, j], reportMetaDataResources).ToString();
                                target.Add(key, newText);
                            }
                            // GetReportingColour never returns null; it gives {0,0,0} for a
                            // missing colour. So a categorised column with entries always gets a
                            // colour table keyed like its text table.
                            int[] legendRGB = GetReportingColour(arrCategorisedFlagsInfo[2, j]);
                            if (legendRGB != null)
                            {
                                if (rptMetaData.arrCellColourPrefs[i] == null)
                                {
                                    rptMetaData.arrCellColourPrefs[i] = new Hashtable();
                                }
                                Hashtable refer = (Hashtable)rptMetaData.arrCellColourPrefs[i];
                                refer.Add(key, legendRGB);
                            }
                        }
                    }
                }
                else
                {
                    // Plain columns carry a display type. A date-only type is narrowed by the
                    // aggregation: 1 gives day and 2 gives month, while anything else is reported
                    // and leaves the pref null.
                    ReportManagerLib.EDisplayType objReportDisplayType = (ReportManagerLib.EDisplayType)rawRenderPart;
                    if (objReportDisplayType == ReportManagerLib.EDisplayType.eDisplayAsDateOnly)
                    {
                        if (rptAggregation == 1)
                        {
                            rptMetaData.arrCellRenderPrefs[i] = ReportManagerLib.EDisplayType.eDisplayAsDayOnly;
                        }
                        else if (rptAggregation == 2)
                        {
                            rptMetaData.arrCellRenderPrefs[i] = ReportManagerLib.EDisplayType.eDisplayAsMonthOnly;
                        }
                        else
                        {
                            PMMessageBox.ShowError(Properties.Resources.REPORT_AGGREGATION_UNRECOGNISED);
                        }
                    }
                    else
                    {
                        rptMetaData.arrCellRenderPrefs[i] = objReportDisplayType;
                    }
                }

                rptMetaData.columnRenderPrefs[i] = (int)arrRawMetaData[2, i];
                rptMetaData.columnUnits[i] = (int)arrRawMetaData[4, i];
                // Headings resolve through headingResources and may contain {0} for the unit
                // label.
                rptMetaData.arrColumnHeaders[i] = GetReportingString(arrRawMetaData[0, i], headingResources);
                //limited to static colour perfs at present.

                //when not wanting to redesign system, this is the only cast!
                if (rptMetaData.arrCellColourPrefs[i] == null && arrRawMetaData[3, i] != null && arrRawMetaData[3, i].GetType().IsArray)
                {
                    // Colour strings from field 3 become an n×3 int matrix. They are used only
                    // when no categorised colour table was built.
                    object[] tempBase = (object[])arrRawMetaData[3, i];
                    int[,] tempResult = new int[tempBase.Length, 3];
                    for (int j = 0; j < tempBase.Length; j++)
                    {
                        int[] tempArray = GetReportingColour(tempBase[j]);
                        tempResult[j, 0] = tempArray[0];
                        tempResult[j, 1] = tempArray[1];
                        tempResult[j, 2] = tempArray[2];
                    }

                    //Just convertred arrays to column array format which is an intitial requirement of chart API
                    rptMetaData.arrCellColourPrefs[i] = tempResult;
                }
            }

            return rptMetaData;
        }
        /// <summary>
        /// method that gets the reporting string identifier
        /// </summary>
        /// <param name="idOrString"></param>
        /// <param name="headingResources"></param>
        /// <returns></returns>
        private object GetReportingString(object idOrString, Hashtable headingResources)
        {
            // Returns the table's text when idOrString is a key, otherwise idOrString itself.
            // Matching uses Equals on the boxed values.
            object textRtn = idOrString;
            if (headingResources.ContainsKey(idOrString))
            {
                textRtn = headingResources[idOrString];
            }
            return textRtn;
        }
        /// <summary>
        /// method that returns RGB components array
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private int[] GetReportingColour(object p)
        {
            int[] tuple = new int[3];
            if (p != null)
            {
                string rgbString = p.ToString();
                // Expects "R-G-B", so "0-73-144" gives {0, 73, 144}. A string without exactly
                // three parts is reported and gives {0, 0, 0}, as does null. A non-numeric part
                // throws FormatException.
                string[] rgbArray = rgbString.Split("-".ToCharArray());
                if (rgbArray.Length != 3)
                {
                    PMMessageBox.ShowError(String.Format(Properties.Resources.BAD_COLOUR_VALUE, rgbString));
                    return tuple;
                }
                else
                {
                    tuple[0] = int.Parse(rgbArray[0]);
                    tuple[1] = int.Parse(rgbArray[1]);
                    tuple[2] = int.Parse(rgbArray[2]);

                }
            }
            return tuple;
        }
        /// <summary>
        /// method to fill in the chart data in the view table
        /// </summary>
        /// <param name="arrReport"></param>
        /// <param name="rptMetaData"></param>
        private void PopulateTable(object[,] arrReport, ReportMetaData rptMetaData)
        {
            // Rebuilds the list view with one column per arrReport column, replacing {0} in
            // headers with the screen unit label. Each data row becomes one item with scaled cell
            // text.
            this.listViewReport.Items.Clear();
            this.listViewReport.Columns.Clear();
            this.listViewReport.GridLines = true;
            int colLimit = arrReport.GetUpperBound(0);
            int col;
            for (col = 0; col <= colLimit; col++)
            {
                HorizontalAlignment align = HorizontalAlignment.Left;
                if (col == 0)
                {
                    // first column is automatically left aligned - bug 2051
                    align = HorizontalAlignment.Left;
                }
                else
                {
                    // The first column stays left-aligned; every other column follows Alignment
                    // for its render pref.
                    align = Alignment(rptMetaData.arrCellRenderPrefs[col]);
                }
                this.listViewReport.Columns.Add(String.Format(rptMetaData.arrColumnHeaders[col].ToString(), strUnits), 30, align);

            }
            int rowLimit = arrReport.GetUpperBound(1);
            int row;
            ListViewItem listViewItem;
            for (row = 0; row <= rowLimit; row++)
            {
                listViewItem = new ListViewItem();
                listViewItem.Text = RenderCell(arrReport[0, row], rptMetaData.arrCellRenderPrefs[0], rptMetaData.columnUnits[0], true);

                for (col = 1; col <= colLimit; col++)
                {
                    listViewItem.SubItems.Add(RenderCell(arrReport[col, row], rptMetaData.arrCellRenderPrefs[col], rptMetaData.columnUnits[col], true));
                }
                this.listViewReport.Items.Add(listViewItem);
            }
            // Columns start 30 wide and are then sized to fit their headers.
            listViewReport.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        /// <summary>
        /// method that returns the corresponding horizontal alignment
        /// </summary>
        /// <param name="RenderPrefs"></param>
        /// <returns></returns>
        private HorizontalAlignment Alignment(Object RenderPrefs)
        {
            // Hashtable prefs give Left. The numeric display types give Right, text gives Center
            // and everything else Left. Type names are compared, so only a Hashtable counts as a
            // lookup table.
            HorizontalAlignment alignment = HorizontalAlignment.Left;
            Hashtable cellColourPrefs = new Hashtable();
            if (!RenderPrefs.GetType().ToString().Equals(cellColourPrefs.GetType().ToString()))
            {
                switch ((int)RenderPrefs)
                {
                    case (int)ReportManagerLib.EDisplayType.eDisplayNone:
                    case (int)ReportManagerLib.EDisplayType.eDisplayPower2:
                    case (int)ReportManagerLib.EDisplayType.eDisplayPercent:
                        alignment = HorizontalAlignment.Right;
                        break;
                    case (int)ReportManagerLib.EDisplayType.eDisplayText:
                        alignment = HorizontalAlignment.Center;
                        break;
                    default:
                        alignment = HorizontalAlignment.Left;
                        break;
                }
            }
            return alignment;
        }
        /// <summary>
        /// method that returns the rendered cell content
        /// </summary>
        /// <param name="content"></param>
        /// <param name="RenderPrefs"></param>
        /// <param name="lSuppliedUnits"></param>
        /// <param name="bScale"></param>
        /// <returns></returns>
        private string RenderCell(object content, Object RenderPrefs, int lSuppliedUnits, bool bScale)
        {
            string strReturn = "";
            Hashtable cellRenderPrefs = new Hashtable();
            // Display-type prefs format the value by type, and Hashtable prefs translate lookup
            // keys. An unrecognised display type gives an empty string.
            if (!RenderPrefs.GetType().ToString().Equals(cellRenderPrefs.GetType().ToString()))
            {
                switch ((int)RenderPrefs)
                {
                    case (int)ReportManagerLib.EDisplayType.eDisplayText:
                    case (int)ReportManagerLib.EDisplayType.eDisplayNone:
                        strReturn = content.ToString();
                        break;
                    case (int)ReportManagerLib.EDisplayType.eDisplayAsDayOnly:
                    case (int)ReportManagerLib.EDisplayType.eDisplayAsDateOnly:
                        DateTime dtRenderedCell = (DateTime)content;
                        // Dates use the short date pattern of the current culture.
                        strReturn = dtRenderedCell.ToShortDateString();
                        break;
                    case (int)ReportManagerLib.EDisplayType.eDisplayAsMonthOnly:
                        DateTime mtRenderedCell = (DateTime)content;
                        strReturn = mtRenderedCell.ToString(Properties.Resources.DISPTYPE_TIMEASMONTH_FORMAT);
                        break;
                    case (int)ReportManagerLib.EDisplayType.eDisplayPercent:
                        // Fractions become percentages rounded to two places, so 0.1234 gives
                        // 12.34, which then goes into the resource format.
                        double PercentageAsDouble = (Math.Round(100 * double.Parse(content.ToString()), 2));
                        strReturn = String.Format(Properties.Resources.DISPTYPE_FRACASPERCENT_FORMAT, PercentageAsDouble);
                        break;
                    case (int)ReportManagerLib.EDisplayType.eDisplayPower2:
                        if (bScale)
                        {
                            // When the scale is larger than the supplied units, the value is
                            // divided down and kept to three places. For example, 3000 in KB units
                            // (1024) with scale 1048576 gives 2.93.
                            if (m_lScaleAs > lSuppliedUnits)
                            {
                                double ValueFCTrim = Math.Round(double.Parse(content.ToString()) * lSuppliedUnits / m_lScaleAs, 3);
                                strReturn = ValueFCTrim.ToString();
                            }
                            else
                            {
                                // Otherwise lSuppliedUnits / m_lScaleAs is integer division, so
                                // 1024 / 1024 = 1, and the result is rounded to a whole number.
                                double ValueNTrim = Math.Round(double.Parse(content.ToString()) * (lSuppliedUnits / m_lScaleAs), 0);
                                strReturn = ValueNTrim.ToString();
                            }
                        }
                        else
                        {
                            // Unscaled path, used for CSV and titles: the raw value as text.
                            strReturn = content.ToString();
                        }
                        break;
                    case (int)ReportManagerLib.EDisplayType.eDisplayLocalisedString:
                        strReturn = (string)content;
                        break;

                    default:
                        break;
                }
            }
            // Hashtable, for when its defined as a categorised/lookup cell prefs... (ie. VIRUS by Trojan, etc)
            else
            {
                Hashtable cellLookupHash = (Hashtable)RenderPrefs;
                // Text that is already translated is returned as it is. Otherwise the key is
                // looked up, and a value found in neither place gives the unknown-value text.
                if (cellLookupHash.ContainsValue(content.ToString()))
                {
                    strReturn = content.ToString();
                }
                else if (cellLookupHash.ContainsKey(content.ToString()))
                {
                    strReturn = (String)cellLookupHash[content.ToString()];
                }
                else
                {
                    strReturn = Properties.Resources.UNKNOWN_VALUE;
                }
            }
            return strReturn;
        }

        private long ScaleFactorPower2(int lMaxValue, int lSuppliedUnits)
        {
            // Starts at 2^30 and divides by 1024 while the maximum, in supplied units, is below
            // the current factor divided by those units, stopping at 1. For example, a maximum of
            // 500 bytes steps through 2^30, 2^20, 2^10 and 1, returning 1. A maximum of 3000 with
            // units of 1024 stops at 2^20, which is megabytes.
            long lPowerReturn = (long)(Math.Pow(2, 30));// gb being highest msg size

            // Now trim to smallest suitable units available value
            for (; lMaxValue < lPowerReturn / lSuppliedUnits && lPowerReturn > 1; lPowerReturn /= (long)Math.Pow(2, 10))
            {
            }

            if (lPowerReturn == 0)
            {
                return 1;
            }
            else
            {
                return lPowerReturn;
            }
        }

        /// <summary>
        /// method that returns the string corresponding to the 
        /// file size units
        /// </summary>
        /// <param name="lRawUnits"></param>
        /// <returns></returns>
        private string ByteUnitsString(int lRawUnits)
        {
            string strReturn;
            // Decimal and binary multiples map to the same label; any other value gives the
            // unknown label.
            switch (lRawUnits)
            {
                case 1:
                    strReturn = Properties.Resources.BYTES;
                    break;
                case 1000:
                case 1024:
                    strReturn = Properties.Resources.KILOBYTES;
                    break;
                case 1000000:
                case 1048576:
                    strReturn = Properties.Resources.MEGABYTES;
                    break;
                case 1000000000:
                case 1073741824:
                    strReturn = Properties.Resources.GIGABYTES;
                    break;
                default:
                    strReturn = Properties.Resources.REPORT_LBL_UNKNOWN;
                    break;
            }
            return strReturn;
        }
        /// <summary>
        /// method that loops through the arrays and finds the max value of the arrays
        /// </summary>
        /// <param name="arrReport"></param>
        /// <param name="colColumns"></param>
        /// <returns></returns>
        private int FindMaxValue(object[,] arrReport, ArrayList colColumns)
        {
            // Largest value in the listed columns, starting from 0. Each cell is unboxed as int,
            // so a cell stored as another numeric type throws InvalidCastException.
            int lMaxValue = 0;
            foreach (Object o in colColumns)
            {
                // These casts are risky but are necessary because they might get read from the db as the wrong type.
                int rowLimit = arrReport.GetUpperBound(1);
                int row;
                int arrValue;
                for (row = 0; row <= rowLimit; row++)
                {
                    arrValue = (int)arrReport[(int)o, row];
                    if (arrValue > lMaxValue)
                    {
                        lMaxValue = arrValue;
                    }
                }
            }
            return lMaxValue;
        }
        /// <summary>
        /// Sums colColumn for each distinct column-0 value and returns the largest sum. For
        /// example, rows (A, 5), (A, 7) and (B, 9) give A = 12 and B = 9, so the result is 12.
        /// </summary>
        private int FindMaxStackedHeight(object[,] arrReport, int colColumn)
        {
            // Note that this is designed for the case where the columns are going in as "category", "server", "count"
            Hashtable altHash = new Hashtable();
            int lRpt = arrReport.GetUpperBound(1);
            int spamStack;
            for (int r = 0; r <= lRpt; r++)
            {
                if (altHash.Contains(arrReport[0, r]))
                {
                    spamStack = (int)altHash[arrReport[0, r]];
                    spamStack += (int)arrReport[colColumn, r];
                    altHash[arrReport[0, r]] = spamStack;
                }
                else
                {
                    altHash.Add(arrReport[0, r], (int)arrReport[colColumn, r]);
                }
            }
            // Now we have a max of server sums since count declares message count
            int lScaleableSum = 0;
            foreach (int i in altHash.Values)
            {
                if (i > lScaleableSum)
                {
                    lScaleableSum = i;
                }
            }
            return lScaleableSum;
        }
        /// <summary>
        /// method that loops through the ArryList of scaleable reportMetaData.arrCellRednerPrefs
        /// </summary>
        /// <param name="rptMetaData"></param>
        /// <param name="eDisplayType"></param>
        /// <returns></returns>
        private ArrayList FindColumnsWithDisplayType(ReportMetaData rptMetaData, ReportManagerLib.EDisplayType eDisplayType)
        {
            ArrayList scaleableColumns = new ArrayList();

            // Returns the positions of columns whose render pref is that display type. Hashtable
            // prefs are counted but never match, and null entries are skipped without advancing
            // the position.
            int columnIndex = 0;
            foreach (Object o in rptMetaData.arrCellRenderPrefs)
            {
                if (o != null)
                {
                    if (o.GetType() == typeof(ReportManagerLib.EDisplayType))
                    {
                        if ((int)o == (int)eDisplayType)
                        {
                            scaleableColumns.Add(columnIndex);
                        }
                    }
                    columnIndex++;
                }
            }
            return scaleableColumns;
        }
        /// <summary>
        /// method that populates the report caption
        /// </summary>
        /// <param name="rptReportID"></param>
        /// <param name="rptPeriodStart"></param>
        /// <param name="rptPeriodEnd"></param>
        /// <param name="rptAggregation"></param>
        /// <param name="rptServerMode"></param>
        /// <param name="rptServer"></param>
        /// <param name="rptJob"></param>
        /// <param name="strUnits"></param>
        /// <param name="strCsvUnits"></param>
        private void CreateReportTitle(int rptReportID, DateTime rptPeriodStart,
                                        DateTime rptPeriodEnd, int rptAggregation, int rptServerMode, string rptServer, 
                                        int rptJob, string strUnits, string strCsvUnits)
        {
            // Builds the screen, CSV and HTML titles from the selected report name, server text,
            // date range and job. The strUnits and strCsvUnits parameters hide the fields of the
            // same name.
            m_ReportScreenTitle = "";
            m_ReportCsvTitle = "";
            m_ReportHtmlTitle = "";

            // do some setting up
            string Report = GetSelectedTextFromCombo(cmbReport);
            string StartDate = RenderCell(rptPeriodStart, ReportManagerLib.EDisplayType.eDisplayAsDayOnly, 1, false);
            // The extra day that GenerateReport added to the end is taken off again, so the title
            // shows the To date.
            string EndDate = RenderCell(rptPeriodEnd.AddDays(-1), ReportManagerLib.EDisplayType.eDisplayAsDayOnly, 1, false);
            string Server = String.Empty;
            string strFormat = String.Empty;
            string strServers = String.Empty;

            switch (rptServerMode)
            {
                case (int)EReport.REPORT_SERVER_MASK_ALL_SERVERS:
                    // All-servers and each-server titles list every name in serverListNames.
                    strServers = MakeList(serverListNames);
                    strFormat = Properties.Resources.REPORT_FORMAT_SERVER_ALL;
                    Server = FormatString(strFormat, strServers);
                    break;
                case (int)EReport.REPORT_SERVER_MASK_EACH_SERVER:
                    strServers = MakeList(serverListNames);
                    strFormat = Properties.Resources.REPORT_FORMAT_SERVER_EACH;
                    Server = FormatString(strFormat, strServers);
                    break;
                case (int)EReport.REPORT_SERVER_MASK_EACH_SERVER_SEPERATELY:
                    // The one-server mode names the selected server.
                    Server = GetSelectedTextFromCombo(cmbServers);
                    break;
                default:
                    break;
            }
            // The job text goes only into the exported titles.
            string Job = GetSelectedTextFromCombo(cmbJob);

            // *********** CREATION OF THE SCREEN TITLE
            if ((m_bScalePower2 == true) && (rptFormat != (int)EReport.REPORT_ZI_FORMAT_PIE))
            {
                strFormat = Properties.Resources.REPORT_FORMAT_REPORT_TITLE_WITH_UNITS;
                m_ReportScreenTitle = String.Format(strFormat, Report, Server, StartDate, EndDate, strUnits);

            }
            else
            {
                strFormat = Properties.Resources.REPORT_FORMAT_REPORT_TITLE;
                m_ReportScreenTitle = String.Format(strFormat, Report, Server, StartDate, EndDate);
            }

            // *********** CREATION OF THE EXPORTED TITLE (CSV and HTML)
            if (m_bScalePower2 == true)
            {
                strFormat = Properties.Resources.REPORT_FORMAT_REPORT_EXPORTED_TITLE_WITH_UNITS;
                // CSV builds it title with a units in bytes lable
                m_ReportCsvTitle = String.Format(strFormat, Report, Job, Server, StartDate, EndDate, strCsvUnits);
                // HTML builds its tilte with a units in KB | MB label
                m_ReportHtmlTitle = String.Format(strFormat, Report, Job, Server, StartDate, EndDate, strUnits);
            }
            else
            {
                strFormat = Properties.Resources.REPORT_FORMAT_REPORT_EXPORTED_TITLE;
                m_ReportCsvTitle = String.Format(strFormat, Report, Job, Server, StartDate, EndDate);
                m_ReportHtmlTitle = m_ReportCsvTitle;
            }
        }
        /// <summary>
        /// Text of the selected ComboItem, or null when nothing is selected.
        /// </summary>
        private string GetSelectedTextFromCombo(System.Windows.Forms.ComboBox comboBox)
        {
            if (comboBox.SelectedIndex != -1)
            {
                return ((ComboItem)comboBox.SelectedItem).text;
            }
            else
            {
                return null;
            }
        }
        private string FormatString(string strFormat, string strServerList)
        {
            return String.Format(strFormat, strServerList);
        }
        /// <summary>
        /// Joins the items by appending the resource separator after each one and trimming the
        /// last. An empty list makes the Substring length negative, which throws.
        /// </summary>
        private string MakeList(ArrayList list)
        {
            StringBuilder strTemp = new StringBuilder();
            foreach (Object o in list)
            {
                strTemp.Append(o.ToString() + Properties.Resources.NATLANG_LIST_SEPARATOR);
            }
            String strRtn = strTemp.ToString();
            return strRtn.Substring(0, strRtn.Length - Properties.Resources.NATLANG_LIST_SEPARATOR.Length);
        }
        /// <summary>
        /// An aggregation mask of 3 is resolved by the date range: day grouping for up to two
        /// months, month grouping beyond. For example, 1 Jan to 28 Feb lies within 1 Jan plus 2
        /// months and gives day, while 1 Jan to 15 Apr gives month. Any other mask is returned as
        /// it is.
        /// </summary>
        private int GetReportAggregation(int rptServerMode, int rptFormat, int rptJob)
        {
            int rptAggregation = 0;
            int infoAggregations = GetRptInfoAggregations(rptServerMode, rptFormat, rptJob);
            if (infoAggregations == 3)
            {
                DateTime dateTimeStart = dateTimePickerFrom.Value;
                DateTime dateTimeEnd = dateTimePickerTo.Value;
                DateTime dateTempMonth = dateTimeStart.AddMonths(2);
                if (dateTempMonth >= dateTimeEnd)
                {
                    rptAggregation = (int)EReport_Param.eReportParam_Aggregate_Day;
                }
                else
                {
                    rptAggregation = (int)EReport_Param.eReportParam_Aggregate_Month;
                }
            }
            else
            {
                rptAggregation = infoAggregations;
            }
            return rptAggregation;
        }
        private int GetRptInfoAggregations(int rptServerMode, int rptFormat, int rptJob)
        {
            int infoAggregations = 0;
            for (int i = reportInformation.GetUpperBound(0), j = 0; j <= i; j++)
            {
                // OR of the aggregation masks of the rows that match the server mode, the format
                // and the job together.
                if (((int)reportInformation[j, 0] & rptServerMode) != 0 &&
                  ((int)reportInformation[j, 3] & rptFormat) != 0 &&
                  ((int)reportInformation[j, 1] & rptJob) != 0)
                {
                    infoAggregations |= (int)reportInformation[j, 4];
                }
            }
            return infoAggregations;
        }
        /// <summary>
        /// A user's change of period sets the pickers; changes made by code are skipped through
        /// changing_period.
        /// </summary>
        private void cmbPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.changing_period)
            {
                return;
            }
            UpdateDataTimePickers();
        }
        /// <summary>
        /// Selects a period by index with the handler muted. The finally block clears the flag even
        /// if the selection throws.
        /// </summary>
        private void ChangeSelectedPeriodProgrammatically(int period)
        {
            changing_period = true;

            try
            {
                cmbPeriod.SelectedIndex = period;
            }
            finally
            {
                changing_period = false;
            }
        }
        /// <summary>
        /// Sets both pickers with their handlers muted, so the period combo is not recomputed
        /// between the two assignments.
        /// </summary>
        private void ChangeDatesProgrammatically(DateTime[] dates)
        {
            changing_dates = true;
            try
            {
                dateTimePickerFrom.Value = dates[0];
                dateTimePickerTo.Value = dates[1];
            }
            finally
            {
                changing_dates = false;
            }
        }
        /// <summary>
        /// method to update the dates based on the selected period
        /// </summary>
        private void UpdateDataTimePickers()
        {
            // Dates for the selected period. For custom, the pickers' own values are reused, so
            // nothing changes.
            int selectedPeriod = GetSelectedValueFromCombo(cmbPeriod);
            DateTime[] arrDates = GetPredefinedPeriod(selectedPeriod);

            ChangeDatesProgrammatically(arrDates);
        }
        /// <summary>
        /// returns the start and end dates of the given period
        /// </summary>
        /// <param name="period"></param>
        /// <returns></returns>
        private DateTime[] GetPredefinedPeriod(int period)
        {
            // Computes [start, end] for a period, both at midnight except for custom. For example,
            // with today on 15 Mar, last 7 days is 8 to 14 Mar and last month is 1 to 28 or 29
            // Feb. Last 3 months is 1 Dec to 28 or 29 Feb. An unknown period leaves both dates at
            // DateTime's default.
            DateTime[] Dates = new DateTime[2];
            DateTime todayDate = DateTime.Today;

            switch (period)
            {
                case (int)EPeriods.ePeriodToday:
                    Dates[0] = new DateTime(todayDate.Year, todayDate.Month, todayDate.Day);
                    Dates[1] = new DateTime(todayDate.Year, todayDate.Month, todayDate.Day);
                    break;
                case (int)EPeriods.ePeriodYesterday:
                    Dates[0] = new DateTime(todayDate.Year, todayDate.Month, todayDate.Day).AddDays(-1);
                    Dates[1] = new DateTime(todayDate.Year, todayDate.Month, todayDate.Day).AddDays(-1);
                    break;
                case (int)EPeriods.ePeriodLast7Days:
                    Dates[0] = new DateTime(todayDate.Year, todayDate.Month, todayDate.Day).AddDays(-7);
                    Dates[1] = new DateTime(todayDate.Year, todayDate.Month, todayDate.Day).AddDays(-1);
                    break;
                case (int)EPeriods.ePeriodLast28Days:
                    Dates[0] = new DateTime(todayDate.Year, todayDate.Month, todayDate.Day).AddDays(-28);
                    Dates[1] = new DateTime(todayDate.Year, todayDate.Month, todayDate.Day).AddDays(-1);
                    break;
                case (int)EPeriods.ePeriodLastMonth:
                    Dates[0] = new DateTime(todayDate.Year, todayDate.Month, 1).AddMonths(-1);
                    Dates[1] = new DateTime(todayDate.Year, todayDate.Month, 1).AddDays(-1);
                    break;
                case (int)EPeriods.ePeriodLast3Months:
                    Dates[0] = new DateTime(todayDate.Year, todayDate.Month, 1).AddMonths(-3);
                    Dates[1] = new DateTime(todayDate.Year, todayDate.Month, 1).AddDays(-1);
                    break;
                case (int)EPeriods.ePeriodCustom:
                    Dates[0] = dateTimePickerFrom.Value;
                    Dates[1] = dateTimePickerTo.Value;
                    break;
                default:
                    break;
            }
            return Dates;
        }
        
        /// <summary>
        /// Method that sets rotation perspective of the chart
        /// </summary>
        private void Set3D(Series series1, bool d_3d)
        {
            // Turns 3D on or off for the series' chart area, and applies the chart's white
            // background, border and centred legend.
            string chartAreaStringToUpdate = series1.ChartArea;
            chart1.ChartAreas[chartAreaStringToUpdate].Area3DStyle.Enable3D = d_3d;

            this.chart1.BackColor = Color.White;
            this.chart1.BackGradientType = Dundas.Charting.WinControl.GradientType.None;
            this.chart1.BorderLineColor = Color.FromArgb(26, 59, 105);
            this.chart1.BorderLineStyle = Dundas.Charting.WinControl.ChartDashStyle.Solid;
            this.chart1.BorderLineWidth = 2;
            this.chart1.BorderSkin.SkinStyle = Dundas.Charting.WinControl.BorderSkinStyle.Emboss;
            chart1.Legend.Alignment = StringAlignment.Center;
        }

        /// <summary>
        /// Thin dark border on each series; PopulateChartWith2DArray overrides the colour for lines
        /// afterwards.
        /// </summary>
        private static void SetBorder(Series series1)
        {
            series1.BorderColor = Color.FromArgb(26, 59, 105);
            series1.BorderStyle = ChartDashStyle.Solid;
            series1.BorderWidth = 1;
        }

        /// <summary>
        /// A user's edit of either date selects the matching period; changes made by
        /// ChangeDatesProgrammatically are skipped.
        /// </summary>
        private void dateTimePickerFrom_ValueChanged(object sender, EventArgs e)
        {
            if (this.changing_dates)
            {
                return;
            }
            UpdateCombo_PeriodRecentToMatchDTControls();
        }
        private void dateTimePickerTo_ValueChanged(object sender, EventArgs e)
        {
            if (this.changing_dates)
            {
                return;
            }
            UpdateCombo_PeriodRecentToMatchDTControls();
        }
        /// <summary>
        /// Tries every item except the last (custom) and selects the first whose dates equal both
        /// pickers exactly; if none match, custom is selected. It selects by index i while
        /// computing dates from the item's value, and the two agree because items were added in
        /// enum order.
        /// </summary>
        private void UpdateCombo_PeriodRecentToMatchDTControls()
        {
            int countItemsInCombo = cmbPeriod.Items.Count;
            for (int i = 0; i < countItemsInCombo - 1; i++)
            {
                ComboItem itemInCombo = new ComboItem();
                itemInCombo = (ComboItem)cmbPeriod.Items[i];
                DateTime[] arrDates = GetPredefinedPeriod(itemInCombo.value);

                if (arrDates[0] == dateTimePickerFrom.Value && arrDates[1] == dateTimePickerTo.Value)
                {
                    ChangeSelectedPeriodProgrammatically(i);
                    return;
                }
            }

            ChangeSelectedPeriodProgrammatically(countItemsInCombo - 1);
        }

        #region Drill down hack

        /// <summary>
        /// A click on a non-pie data point toggles its series. A visible series moves to the
        /// zero-sized "invisible" area in light gray. A hidden one moves back and gets its colour
        /// again from the column-1 colour prefs. The plot area collapses when no series is left
        /// visible.
        /// </summary>
        private void chart1_MouseDown(object sender, MouseEventArgs e)
        {
            HitTestResult result = chart1.HitTest(e.X, e.Y);

            if (result.ChartElementType == ChartElementType.DataPoint &&
                result.Series.Type != SeriesChartType.Pie) //No toggling on pie slices
            {

                //If we click on a series that is transparent
                if (result.Series.ChartArea == "invisible")
                {

                    //Make it not transparent...
                    result.Series.ChartArea = "PureMessage";

                    //and set it to a colour from our colour prefs...

                    //Ouch!! the hassle of cell prefs arrays or hashtables :(
                    //If this elegant solution breaks its because its an array and the key is a number so it wont work.
                    Hashtable cellColourPrefs = GetArrCellColourPrefs(rptMetaData.arrCellColourPrefs[1], this.columnLookupArray, this.columnLookupArray.Count);
                    // Series names are rendered keys, so the render prefs lead from a name back to
                    // the key that colours are stored under. A lookup table maps key to text, and
                    // a text column uses the name itself.
                    Hashtable cellRenderPrefs;
                    if (rptMetaData.arrCellRenderPrefs[1].GetType() == typeof(Hashtable))
                    {
                        cellRenderPrefs = (Hashtable)rptMetaData.arrCellRenderPrefs[1];
                    }
                    else if (rptMetaData.arrCellRenderPrefs[1].GetType() == typeof(ReportManagerLib.EDisplayType) &&
                        (ReportManagerLib.EDisplayType)rptMetaData.arrCellRenderPrefs[1] == ReportManagerLib.EDisplayType.eDisplayText)
                    {
                        cellRenderPrefs = new Hashtable();
                        cellRenderPrefs.Add(result.Series.Name, result.Series.Name);
                    }
                    else
                    {
                        return;
                    }

                    Object key = null;
                    //... can we find it in the cell prefs...
                    foreach (DictionaryEntry pref in cellRenderPrefs)
                    {
                        //compare keys
                        //remember, the colour table index might be stringy

                        if (result.Series.Name.Equals((string)pref.Value))
                        {//found a key that looks like it might do the trick..
                            short shortValue;
                            // Numeric keys become shorts because the colour table's keys came from
                            // short render-pref keys; other keys are used as they are.
                            if (short.TryParse((string)pref.Key, out shortValue))
                            {
                                key = shortValue;
                                break;
                            }
                            key = pref.Key;
                            break;
                        }
                    }

                    //if we found it we can
                    if (key != null)
                    {
                        //...set the color on the legend (and graph while we are at it)
                        result.Series.Color = Color.FromArgb(((int[])cellColourPrefs[key])[0], ((int[])cellColourPrefs[key])[1], ((int[])cellColourPrefs[key])[2]);
                        result.Series.MarkerBorderColor = Color.FromArgb(((int[])cellColourPrefs[key])[0], ((int[])cellColourPrefs[key])[1], ((int[])cellColourPrefs[key])[2]);
                        result.Series.MarkerColor = Color.FromArgb(((int[])cellColourPrefs[key])[0], ((int[])cellColourPrefs[key])[1], ((int[])cellColourPrefs[key])[2]);
                    }
                }
                else //Its visible
                {
                    //Hide it by setting it the gray...
                    result.Series.ChartArea = "invisible";
                    // A hidden series is kept with only its area and colour changed, so a later
                    // click can restore it.
                    result.Series.Color = Color.LightGray;
                    result.Series.MarkerColor = Color.LightGray;
                    result.Series.MarkerBorderColor = Color.LightGray;
                }
                {
                    // Checks whether any series is still in the main area.
                    bool allNotVisible = true;
                    foreach (Series s in chart1.Series)
                    {
                        //if it is a visible area then its designed for pontential display
                        if (s.ChartArea.Equals("PureMessage"))
                        {
                            allNotVisible = false;
                            break;
                        }
                    }
                    if (allNotVisible == true)
                    {
                        // No visible series: the main area stops auto-positioning and shrinks to
                        // nothing.
                        this.chartArea1.Position.Auto = false;
                        this.chartArea1.Position.Width = 0;
                        this.chartArea1.Position.Height = 0;
                        return;
                    }
                    else
                    {
                        // Otherwise the area gets the same width as after drawing and is laid out
                        // again.
                        this.chartArea1.Position.Width = 92;
                        flow_innards(chart1, chartArea1, chart1.Legend);
                    }
                }
            }

        }
        private void chart1_MouseMove(object sender, MouseEventArgs e)
        {
            // Shows a hand over points that a click would toggle, and the default cursor
            // elsewhere.
            HitTestResult result = chart1.HitTest(e.X, e.Y);

            if (result.ChartElementType == ChartElementType.DataPoint &&
                result.Series.Type != SeriesChartType.Pie) //No toggling on pie slices
            {
                this.chart1.Cursor = Cursors.Hand;
                return;
            }

            this.chart1.Cursor = Cursors.Default;
        }

        private void chart1_ClientSizeChanged(object sender, EventArgs e)
        {

            // chartArea1 is created only after InitializeComponent returns, so the null check
            // covers a resize that happens before then.
            if ((this.chartArea1 != null) && (this.chart1.Legend != null))
            {
                flow_innards(chart1, chartArea1, chart1.Legend);
            }

        }

        #endregion

        /// <summary>
        /// Prints through the embedded browser. It exports the report as HTML into a
        /// delete-on-close temp file and loads that text into the browser.
        /// webBrowser_DocumentCompleted then shows the print dialog.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (lblNoData.Visible == true)
            {
                PMMessageBox.ShowMessage(Properties.Resources.NO_REPORT_DATA_TO_PRINT);
                return;
            }

            // File is created here with delete-on close so no need to delete afterwards!
            // get a tempory repository for the html document
            String tempFilename = Path.GetTempFileName();

            // MUST open a temp file because when printing images we must generate an image on disk (and html) in order for the browser to pick it up
            try
            {
                // FileShare.None keeps other processes out of the file while the page is written.
                htmlfs = new FileStream(tempFilename, FileMode.Open, FileAccess.ReadWrite, FileShare.None, 4096, FileOptions.DeleteOnClose);
                // note also, just asking for temp file name actually created the file already.
            }
            catch (UnauthorizedAccessException)
            {
                PMMessageBox.ShowError(Properties.Resources.FILE_ERROR_ACCESS_DENIED);
            }

            try
            {
                // Export report as usual, but with special parms for printing.
                if (rptFormat == (int)EReport.REPORT_ZI_FORMAT_TABLE)
                {
                    // Export as html table 
                    //  htmlfs, bExportTable,temporary
                    ExportReportAsHTML(htmlfs, true, true);
                }
                else
                {
                    // Export as html image
                    //  htmlfs, bExportTable,temporary
                    ExportReportAsHTML(htmlfs, false, true);
                }

                // Flushes and rewinds so the reader sees the whole page from its start.
                htmlfs.Flush();
                htmlfs.Seek(0, SeekOrigin.Begin);

                // convert to Stream
                using (TextReader tReader = new StreamReader(htmlfs))
                {
                    // Tell webbrowser to show the html document
                    webBrowser.DocumentText = tReader.ReadToEnd();
                }
            }
            catch
            {
                // On any failure the stream is closed, which deletes the temp file, and the
                // exception is passed on to the caller.
                htmlfs.Close();
                throw;
            }
        }

        /// <summary>
        /// Either saves and blanks, or restores, the browser's page-setup header and footer strings
        /// in the current user's registry. The save call has to come first, because the restore
        /// writes back whatever the fields hold.
        /// </summary>
        private void UpdateIEPageSetup(bool set)
        {
            // Get the changeable paths
            string subkey = @"Software\Microsoft\Internet Explorer\PageSetup";

            // The key is opened writable, since both branches set values.
            RegistryKey PageSetupPath = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(subkey, true);

            // Value for footer identified as blank means no footer gets printed.
            if (set)
            {
                // The previous strings are kept in fields so the restore call can write them back.
                m_resetFooterValue = (String)PageSetupPath.GetValue("footer");
                m_resetHeaderValue = (String)PageSetupPath.GetValue("header");

                PageSetupPath.SetValue("footer", "");
                PageSetupPath.SetValue("header", "");
            }
            else
            {
                PageSetupPath.SetValue("footer", m_resetFooterValue);
                PageSetupPath.SetValue("header", m_resetHeaderValue);
            }

            //write it out.
            PageSetupPath.Close();
        }

        /// <summary>
        /// Calls UpdateIEPageSetup(true); AfterPrintDialog undoes it by calling it with false.
        /// </summary>
        private void BeforePrintDialog(Object sender)
        {
            UpdateIEPageSetup(true);
        }
        private void AfterPrintDialog(Object sender)
        {
            UpdateIEPageSetup(false);
        }

        /// <summary>
        /// method to show the print dialog and close our working file when done with it
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            //When there is absolutely no more use for the file, we allow it to "delete-on-close"
            htmlfs.Close();
            // The print dialog opens only once the browser has finished loading the HTML, because
            // setting DocumentText loads it asynchronously.
            webBrowser.ShowPrintDialog();
        }

        /// <summary>
        /// Opens the report settings page. When that page reports that a purge was clicked, the
        /// report is generated again.
        /// </summary>
        private void taskItem3_Click(System.Object sender, System.EventArgs e)
        {
            PageManager.ShowReportSettingsPage(m_iAdminManager);
            if (ReportSettingsHousekeepingPage.IsPurgeClicked)
            {
                GenerateReportEx();
            }
        }

        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new category refills the report list, which carries on the cascade.
            InitialiseComboReports();
        }

        private void cmbJob_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new job refills the directions for that job.
            InitialiseComboDirections();
        }

        /// <summary>
        /// Bug 3519: Reporting save button appears to do nothing
        /// Save button handler added to perform save operation.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void taskItemSave_Click(object sender, EventArgs e)
        {
            // Saves pending configuration changes through Config.
            Config.SaveChanges(this, m_iAdminManager);
        }

        private void taskItemRevert_Click(object sender, EventArgs e)
        {
            // Discards pending configuration changes through Config.
            Config.RevertChanges(this, m_iAdminManager);
        }

        private void taskItemGetHelp_Click(object sender, EventArgs e)
        {
            // Context help comes from the admin manager.
            m_iAdminManager.ShowContextHelp();
        }

        /// <summary>
        /// Provided a Save As dialog where the extension is not provided, appends the extension of the
        /// selected filter to make the file type obvious to the user
        /// see bug 6299
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveFileDlg_FileOk(object sender, CancelEventArgs e)
        {
            // Makes the file name end with one of the chosen filter's extensions. Filter is split
            // on '|' into description and pattern pairs, and the pattern at (FilterIndex - 1) × 2
            // + 1 is split on commas. For example, "HTML|*.htm,*.html|CSV|*.csv" with FilterIndex
            // 2 gives [csv], so "report" becomes "report.csv".
            string[] fileTypes = saveFileDlg.Filter.Split('|');

            string[] allowableSuffixesArraySplit = fileTypes[((saveFileDlg.FilterIndex - 1) * 2) + 1].Split(',');
            string[] allowableSuffixes = new string[allowableSuffixesArraySplit.Length];
            allowableSuffixesArraySplit.CopyTo(allowableSuffixes, 0);
            for (int suffixStringCntr = 0; suffixStringCntr < allowableSuffixes.Length; suffixStringCntr++)
            {
                // Takes the text after the first dot of each trimmed pattern, so "*.html" gives
                // "html".
                allowableSuffixes[suffixStringCntr] = allowableSuffixes[suffixStringCntr].Trim().Split('.')[1];
            }

            // EndsWith is case-sensitive here, so "report.CSV" does not count as having the suffix
            // and becomes "report.CSV.csv".
            bool hadSuffix = false;
            foreach (string suffix in allowableSuffixes)
            {
                if (saveFileDlg.FileName.EndsWith("." + suffix))
                {
                    hadSuffix = true;
                    break;
                }
            }
            if (!hadSuffix)
            {
                // Without a listed extension, the first one is appended. AddExtension is off on
                // the dialog, so it adds none of its own.
                saveFileDlg.FileName += "." + allowableSuffixes[0];
            }
        }

        /// <summary>
        /// Disposes the designer's components container, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: a split container with the report view in one panel and the task
        /// pane in the other. The report view holds the caption, chart, list view, no-data label,
        /// browser, and export and print buttons; the task pane holds the generation controls. It
        /// wires the change handlers that drive the combo cascade. cmbTop is left editable while
        /// the other combos are drop-down lists, and AddExtension is off on the save dialog.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportingPane));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.resultPaneHeader1 = new PMAdminControls.CustomControls.ResultPaneHeader();
            this.btnPrint = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblNoData = new System.Windows.Forms.Label();
            this.chart1 = new Dundas.Charting.WinControl.Chart();
            this.listViewReport = new System.Windows.Forms.ListView();
            this.lblReportCaption = new System.Windows.Forms.Label();
            this.btnExport = new System.Windows.Forms.Button();
            this.taskPane1 = new XPExplorerBar.TaskPane();
            this.expandoGenerateReport = new XPExplorerBar.Expando();
            this.btnGenerateReport = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.cmbReport = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbTop = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbServers = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbJob = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbDirection = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbFormat = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.cmbPeriod = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.expandoConfiguration = new XPExplorerBar.Expando();
            this.taskItem3 = new XPExplorerBar.TaskItem();
            this.expandoManageChanges = new XPExplorerBar.Expando();
            this.taskItemRevert = new XPExplorerBar.TaskItem();
            this.taskItemSave = new XPExplorerBar.TaskItem();
            this.expandoHelp = new XPExplorerBar.Expando();
            this.taskItemGetHelp = new XPExplorerBar.TaskItem();
            this.saveFileDlg = new System.Windows.Forms.SaveFileDialog();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskPane1)).BeginInit();
            this.taskPane1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expandoGenerateReport)).BeginInit();
            this.expandoGenerateReport.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expandoConfiguration)).BeginInit();
            this.expandoConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expandoManageChanges)).BeginInit();
            this.expandoManageChanges.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expandoHelp)).BeginInit();
            this.expandoHelp.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Panel1.Controls.Add(this.webBrowser);
            this.splitContainer1.Panel1.Controls.Add(this.resultPaneHeader1);
            this.splitContainer1.Panel1.Controls.Add(this.btnPrint);
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel1.Controls.Add(this.btnExport);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.taskPane1);
            // 
            // webBrowser
            // 
            resources.ApplyResources(this.webBrowser, "webBrowser");
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
            // 
            // resultPaneHeader1
            // 
            resources.ApplyResources(this.resultPaneHeader1, "resultPaneHeader1");
            this.resultPaneHeader1.BackColor = System.Drawing.Color.FromArgb(83, 164, 219);
            this.resultPaneHeader1.ForeColor = System.Drawing.Color.White;
            this.resultPaneHeader1.MinimumSize = new System.Drawing.Size(0, 55);
            this.resultPaneHeader1.Name = "resultPaneHeader1";
            // 
            // btnPrint
            // 
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.BackColor = System.Drawing.SystemColors.Control;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.lblNoData);
            this.groupBox1.Controls.Add(this.chart1);
            this.groupBox1.Controls.Add(this.listViewReport);
            this.groupBox1.Controls.Add(this.lblReportCaption);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblNoData
            // 
            resources.ApplyResources(this.lblNoData, "lblNoData");
            this.lblNoData.Name = "lblNoData";
            // 
            // chart1
            // 
            resources.ApplyResources(this.chart1, "chart1");
            this.chart1.Name = "chart1";
            this.chart1.ClientSizeChanged += new System.EventHandler(this.chart1_ClientSizeChanged);
            this.chart1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseMove);
            this.chart1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseDown);
            // 
            // listViewReport
            // 
            resources.ApplyResources(this.listViewReport, "listViewReport");
            this.listViewReport.BackColor = System.Drawing.Color.White;
            this.listViewReport.FullRowSelect = true;
            this.listViewReport.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewReport.Name = "listViewReport";
            this.listViewReport.UseCompatibleStateImageBehavior = false;
            this.listViewReport.View = System.Windows.Forms.View.Details;
            // 
            // lblReportCaption
            // 
            resources.ApplyResources(this.lblReportCaption, "lblReportCaption");
            this.lblReportCaption.Name = "lblReportCaption";
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.BackColor = System.Drawing.SystemColors.Control;
            this.btnExport.Name = "btnExport";
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.button1_Click);
            // 
            // taskPane1
            // 
            resources.ApplyResources(this.taskPane1, "taskPane1");
            this.taskPane1.CustomSettings.GradientEndColor = System.Drawing.Color.White;
            this.taskPane1.CustomSettings.GradientStartColor = System.Drawing.Color.White;
            this.taskPane1.Expandos.AddRange(new XPExplorerBar.Expando[] {
            this.expandoGenerateReport,
            this.expandoConfiguration,
            this.expandoManageChanges,
            this.expandoHelp});
            this.taskPane1.Name = "taskPane1";
            // 
            // expandoGenerateReport
            // 
            resources.ApplyResources(this.expandoGenerateReport, "expandoGenerateReport");
            this.expandoGenerateReport.Animate = true;
            this.expandoGenerateReport.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(186, 218, 241);
            this.expandoGenerateReport.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.FromArgb(233, 243, 251);
            this.expandoGenerateReport.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb(46, 84, 167);
            this.expandoGenerateReport.CustomHeaderSettings.TitleGradient = true;
            this.expandoGenerateReport.CustomSettings.NormalBackColor = System.Drawing.Color.White;
            this.expandoGenerateReport.ExpandedHeight = 360;
            this.expandoGenerateReport.Items.AddRange(new System.Windows.Forms.Control[] {
            this.btnGenerateReport,
            this.label2,
            this.cmbCategory,
            this.cmbReport,
            this.label4,
            this.cmbTop,
            this.label5,
            this.cmbServers,
            this.label6,
            this.cmbJob,
            this.label7,
            this.cmbDirection,
            this.label8,
            this.cmbFormat,
            this.label9,
            this.groupBox2});
            this.expandoGenerateReport.Name = "expandoGenerateReport";
            // 
            // btnGenerateReport
            // 
            resources.ApplyResources(this.btnGenerateReport, "btnGenerateReport");
            this.btnGenerateReport.BackColor = System.Drawing.SystemColors.Control;
            this.btnGenerateReport.Name = "btnGenerateReport";
            this.btnGenerateReport.UseVisualStyleBackColor = false;
            this.btnGenerateReport.Click += new System.EventHandler(this.btnGenerateReport_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cmbCategory
            // 
            resources.ApplyResources(this.cmbCategory, "cmbCategory");
            this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategory.DropDownWidth = 155;
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.SelectedIndexChanged += new System.EventHandler(this.cmbCategory_SelectedIndexChanged);
            // 
            // cmbReport
            // 
            resources.ApplyResources(this.cmbReport, "cmbReport");
            this.cmbReport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReport.DropDownWidth = 155;
            this.cmbReport.FormattingEnabled = true;
            this.cmbReport.Name = "cmbReport";
            this.cmbReport.SelectedIndexChanged += new System.EventHandler(this.cmbReport_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cmbTop
            // 
            resources.ApplyResources(this.cmbTop, "cmbTop");
            this.cmbTop.FormattingEnabled = true;
            this.cmbTop.Name = "cmbTop";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // cmbServers
            // 
            resources.ApplyResources(this.cmbServers, "cmbServers");
            this.cmbServers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServers.FormattingEnabled = true;
            this.cmbServers.Name = "cmbServers";
            this.cmbServers.SelectedIndexChanged += new System.EventHandler(this.cmbServers_SelectedIndexChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cmbJob
            // 
            resources.ApplyResources(this.cmbJob, "cmbJob");
            this.cmbJob.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbJob.FormattingEnabled = true;
            this.cmbJob.Name = "cmbJob";
            this.cmbJob.SelectedIndexChanged += new System.EventHandler(this.cmbJob_SelectedIndexChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // cmbDirection
            // 
            resources.ApplyResources(this.cmbDirection, "cmbDirection");
            this.cmbDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDirection.FormattingEnabled = true;
            this.cmbDirection.Name = "cmbDirection";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // cmbFormat
            // 
            resources.ApplyResources(this.cmbFormat, "cmbFormat");
            this.cmbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFormat.FormattingEnabled = true;
            this.cmbFormat.Name = "cmbFormat";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.dateTimePickerTo);
            this.groupBox2.Controls.Add(this.dateTimePickerFrom);
            this.groupBox2.Controls.Add(this.cmbPeriod);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // dateTimePickerTo
            // 
            resources.ApplyResources(this.dateTimePickerTo, "dateTimePickerTo");
            this.dateTimePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
            // 
            // dateTimePickerFrom
            // 
            resources.ApplyResources(this.dateTimePickerFrom, "dateTimePickerFrom");
            this.dateTimePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFrom_ValueChanged);
            // 
            // cmbPeriod
            // 
            resources.ApplyResources(this.cmbPeriod, "cmbPeriod");
            this.cmbPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPeriod.FormattingEnabled = true;
            this.cmbPeriod.Name = "cmbPeriod";
            this.cmbPeriod.SelectedIndexChanged += new System.EventHandler(this.cmbPeriod_SelectedIndexChanged);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // expandoConfiguration
            // 
            resources.ApplyResources(this.expandoConfiguration, "expandoConfiguration");
            this.expandoConfiguration.Animate = true;
            this.expandoConfiguration.AutoLayout = true;
            this.expandoConfiguration.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(186, 218, 241);
            this.expandoConfiguration.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.FromArgb(233, 243, 251);
            this.expandoConfiguration.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb(46, 84, 167);
            this.expandoConfiguration.CustomHeaderSettings.TitleGradient = true;
            this.expandoConfiguration.CustomSettings.NormalBackColor = System.Drawing.Color.White;
            this.expandoConfiguration.ExpandedHeight = 62;
            this.expandoConfiguration.Items.AddRange(new System.Windows.Forms.Control[] {
            this.taskItem3});
            this.expandoConfiguration.Name = "expandoConfiguration";
            // 
            // taskItem3
            // 
            resources.ApplyResources(this.taskItem3, "taskItem3");
            this.taskItem3.BackColor = System.Drawing.Color.Transparent;
            this.taskItem3.Image = global::PMAdminControls.Properties.Resources.ReportSettings;
            this.taskItem3.Name = "taskItem3";
            this.taskItem3.UseVisualStyleBackColor = false;
            this.taskItem3.Click += new System.EventHandler(this.taskItem3_Click);
            // 
            // expandoManageChanges
            // 
            resources.ApplyResources(this.expandoManageChanges, "expandoManageChanges");
            this.expandoManageChanges.Animate = true;
            this.expandoManageChanges.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(186, 218, 241);
            this.expandoManageChanges.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.FromArgb(233, 243, 251);
            this.expandoManageChanges.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb(46, 84, 167);
            this.expandoManageChanges.CustomHeaderSettings.TitleGradient = true;
            this.expandoManageChanges.CustomSettings.NormalBackColor = System.Drawing.Color.White;
            this.expandoManageChanges.ExpandedHeight = 82;
            this.expandoManageChanges.Items.AddRange(new System.Windows.Forms.Control[] {
            this.taskItemRevert,
            this.taskItemSave});
            this.expandoManageChanges.Name = "expandoManageChanges";
            // 
            // taskItemRevert
            // 
            resources.ApplyResources(this.taskItemRevert, "taskItemRevert");
            this.taskItemRevert.BackColor = System.Drawing.Color.Transparent;
            this.taskItemRevert.Image = global::PMAdminControls.Properties.Resources.RevertChanges;
            this.taskItemRevert.Name = "taskItemRevert";
            this.taskItemRevert.UseVisualStyleBackColor = false;
            this.taskItemRevert.Click += new System.EventHandler(this.taskItemRevert_Click);
            // 
            // taskItemSave
            // 
            resources.ApplyResources(this.taskItemSave, "taskItemSave");
            this.taskItemSave.BackColor = System.Drawing.Color.Transparent;
            this.taskItemSave.Image = global::PMAdminControls.Properties.Resources.SaveChanges;
            this.taskItemSave.Name = "taskItemSave";
            this.taskItemSave.UseVisualStyleBackColor = false;
            this.taskItemSave.Click += new System.EventHandler(this.taskItemSave_Click);
            // 
            // expandoHelp
            // 
            resources.ApplyResources(this.expandoHelp, "expandoHelp");
            this.expandoHelp.Animate = true;
            this.expandoHelp.AutoLayout = true;
            this.expandoHelp.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(186, 218, 241);
            this.expandoHelp.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.FromArgb(233, 243, 251);
            this.expandoHelp.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb(46, 84, 167);
            this.expandoHelp.CustomHeaderSettings.TitleGradient = true;
            this.expandoHelp.CustomSettings.NormalBackColor = System.Drawing.Color.White;
            this.expandoHelp.ExpandedHeight = 62;
            this.expandoHelp.Items.AddRange(new System.Windows.Forms.Control[] {
            this.taskItemGetHelp});
            this.expandoHelp.Name = "expandoHelp";
            // 
            // taskItemGetHelp
            // 
            resources.ApplyResources(this.taskItemGetHelp, "taskItemGetHelp");
            this.taskItemGetHelp.BackColor = System.Drawing.Color.Transparent;
            this.taskItemGetHelp.Image = global::PMAdminControls.Properties.Resources.GetHelp;
            this.taskItemGetHelp.Name = "taskItemGetHelp";
            this.taskItemGetHelp.UseVisualStyleBackColor = false;
            this.taskItemGetHelp.Click += new System.EventHandler(this.taskItemGetHelp_Click);
            // 
            // saveFileDlg
            // 
            this.saveFileDlg.AddExtension = false;
            resources.ApplyResources(this.saveFileDlg, "saveFileDlg");
            this.saveFileDlg.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDlg_FileOk);
            // 
            // ReportingPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ReportingPane";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskPane1)).EndInit();
            this.taskPane1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expandoGenerateReport)).EndInit();
            this.expandoGenerateReport.ResumeLayout(false);
            this.expandoGenerateReport.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expandoConfiguration)).EndInit();
            this.expandoConfiguration.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expandoManageChanges)).EndInit();
            this.expandoManageChanges.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expandoHelp)).EndInit();
            this.expandoHelp.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private enum ALIGNMENT
        {
            Left = 0,
            Right = 1,
        }

        /// <summary>
        /// Step used by CreateDateIterationArray: one day or one month.
        /// </summary>
        private enum EDateType
        {
            day = 0,
            month = 1,
        }

        /// <summary>
        /// Values equal the positions in the period combo, with custom last;
        /// UpdateCombo_PeriodRecentToMatchDTControls depends on custom being the last item.
        /// </summary>
        private enum EPeriods
        {
            ePeriodToday = 0,
            ePeriodYesterday = 1,
            ePeriodLast7Days = 2,
            ePeriodLast28Days = 3,
            ePeriodLastMonth = 4,
            ePeriodLast3Months = 5,
            ePeriodCustom = 6,
        }

        /// <summary>
        /// Per-column metadata. GetRptMetaData sizes every array to the column count, and each is
        /// indexed by column position like the first dimension of arrReport.
        /// </summary>
        public struct ReportMetaData
        {
            /// <summary>
            /// Either an EDisplayType or, for a categorised column, a Hashtable from key text to
            /// display text. Null when the column's pref could not be read.
            /// </summary>
            public object[] arrCellRenderPrefs;
            /// <summary>
            /// Flag bits; the lowest bit makes BuildColumnLookupFromReportData add slots that are
            /// not in the data.
            /// </summary>
            public int[] columnRenderPrefs;
            /// <summary>
            /// Units the figures arrive in (for example 1 or 1024), used when scaling byte columns.
            /// </summary>
            public int[] columnUnits;
            /// <summary>
            /// Headings, which may contain {0} for the unit label.
            /// </summary>
            public object[] arrColumnHeaders;
            /// <summary>
            /// Null, a Hashtable from key text to an RGB int[], or an n×3 int matrix of colours.
            /// </summary>
            public object[] arrCellColourPrefs;
        }
    }
}
