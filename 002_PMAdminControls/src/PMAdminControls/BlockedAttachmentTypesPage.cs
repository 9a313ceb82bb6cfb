/*
 * Builds a settings page for one SMTP content policy, chosen by the SVX_CONTENT_POLICY_TYPE given
 * to the constructor, where the user ticks which attachment file types it blocks, sets a size for
 * each, and sets the BlockPUApps flag with its exception list. The constructor fills one
 * DataTable, m_dtAttachments, first with every file type the scanner service reports, then with
 * the policy's saved entries, which mark rows as selected or add new rows. The group combo box and
 * the grid are both views of that table: picking a group filters the grid to that group's rows.
 * The header checkbox and the group list's PredIsItemBold predicate are refreshed from the same
 * rows. When the host raises OK, the selected rows from every group, not only the visible one, are
 * written back into the same policy object they were loaded from.
 */
using PMAdminControls.Utils;
using PMEmailControl;
using Evtenia.Forms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace PMAdminControls
{
    public class BlockedAttachmentTypesPage : UserControl, ISettingsPage
    {
        #region Constants

        /// <summary>
        /// Holds the raw attachment-type key. Saved entries are matched against this column, and it
        /// is the value written back on save; it is hidden in the grid, where the display-name
        /// column is shown instead.
        /// </summary>
        private const string c_ColHiddenAttType = "Attachment_type_hidden";
        private const string c_ColSelected = "Selected";
        private const string c_ColGroupName = "GroupName";

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components;
        private Label label1;
        private BlockedTypeItem blockedTypeItem41;
        private BlockedTypeValue blockedTypeValue40;
        private BlockedTypeItem blockedTypeItem42;
        private BlockedTypeItem blockedTypeItem54;
        private BlockedTypeValue blockedTypeValue52;
        private BlockedTypeItem blockedTypeItem55;
        private GroupBox groupBox1;
        private CheckBox chkPuaApps;
        private EmailControl listPUA;
        private Label labelPuasHeader;
        private DataGridView listViewAttachmentTypes;
        private BoldComboBox comboBoxGroups;
        private Label label2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the page's controls and applies their text and layout from the resource file.
        /// ApplyResources uses the UI culture the constructor sets just before this call.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlockedAttachmentTypesPage));
            this.label1 = new Label();
            this.listViewAttachmentTypes = new DataGridView();
            this.groupBox1 = new GroupBox();
            this.labelPuasHeader = new Label();
            this.listPUA = new EmailControl();
            this.chkPuaApps = new CheckBox();
            this.comboBoxGroups = new BoldComboBox();
            this.label2 = new Label();
            this.blockedTypeItem41 = new BlockedTypeItem();
            this.blockedTypeValue40 = new BlockedTypeValue();
            this.blockedTypeItem54 = new BlockedTypeItem();
            this.blockedTypeValue52 = new BlockedTypeValue();
            this.blockedTypeItem42 = new BlockedTypeItem();
            this.blockedTypeItem55 = new BlockedTypeItem();
            ((System.ComponentModel.ISupportInitialize)(this.listViewAttachmentTypes)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // listViewAttachmentTypes
            // 
            this.listViewAttachmentTypes.AllowUserToAddRows = false;
            this.listViewAttachmentTypes.AllowUserToDeleteRows = false;
            this.listViewAttachmentTypes.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.listViewAttachmentTypes.BackgroundColor = SystemColors.Window;
            this.listViewAttachmentTypes.BorderStyle = BorderStyle.Fixed3D;
            resources.ApplyResources(this.listViewAttachmentTypes, "listViewAttachmentTypes");
            this.listViewAttachmentTypes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.listViewAttachmentTypes.EditMode = DataGridViewEditMode.EditOnEnter;
            this.listViewAttachmentTypes.Name = "listViewAttachmentTypes";
            this.listViewAttachmentTypes.RowHeadersVisible = false;
            this.listViewAttachmentTypes.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.listViewAttachmentTypes.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.listViewAttachmentTypes.CellValueChanged += new DataGridViewCellEventHandler(this.listViewAttachmentTypes_CellValueChanged);
            this.listViewAttachmentTypes.CurrentCellDirtyStateChanged += new EventHandler(this.listViewAttachmentTypes_CurrentCellDirtyStateChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.labelPuasHeader);
            this.groupBox1.Controls.Add(this.listPUA);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // labelPuasHeader
            // 
            resources.ApplyResources(this.labelPuasHeader, "labelPuasHeader");
            this.labelPuasHeader.Name = "labelPuasHeader";
            // 
            // listPUA
            // 
            this.listPUA.EntryFilter = EmailControl.FilterType.Item;
            resources.ApplyResources(this.listPUA, "listPUA");
            this.listPUA.Name = "listPUA";
            this.listPUA.ShowIcon = false;
            // 
            // chkPuaApps
            // 
            resources.ApplyResources(this.chkPuaApps, "chkPuaApps");
            this.chkPuaApps.Name = "chkPuaApps";
            this.chkPuaApps.UseVisualStyleBackColor = true;
            this.chkPuaApps.CheckedChanged += new EventHandler(this.chkPuaApps_CheckedChanged);
            // 
            // comboBoxGroups
            // 
            this.comboBoxGroups.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboBoxGroups.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxGroups.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxGroups, "comboBoxGroups");
            this.comboBoxGroups.Name = "comboBoxGroups";
            this.comboBoxGroups.PredIsItemBold = null;
            this.comboBoxGroups.SelectedIndexChanged += new EventHandler(this.comboBoxGroups_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // blockedTypeItem41
            // 
            this.blockedTypeItem41.BackColor = Color.White;
            this.blockedTypeItem41.Bold = false;
            this.blockedTypeItem41.Checked = false;
            resources.ApplyResources(this.blockedTypeItem41, "blockedTypeItem41");
            this.blockedTypeItem41.IndentLabel = 0;
            this.blockedTypeItem41.Name = "blockedTypeItem41";
            this.blockedTypeItem41.ShowPlusMinus = false;
            this.blockedTypeItem41.ShowUnAvaliable = false;
            // 
            // blockedTypeValue40
            // 
            this.blockedTypeValue40.BackColor = Color.White;
            this.blockedTypeValue40.BlockedSize = "";
            resources.ApplyResources(this.blockedTypeValue40, "blockedTypeValue40");
            this.blockedTypeValue40.Name = "blockedTypeValue40";
            this.blockedTypeValue40.ShowTextBox = true;
            // 
            // blockedTypeItem54
            // 
            this.blockedTypeItem54.BackColor = Color.White;
            this.blockedTypeItem54.Bold = false;
            this.blockedTypeItem54.Checked = false;
            resources.ApplyResources(this.blockedTypeItem54, "blockedTypeItem54");
            this.blockedTypeItem54.IndentLabel = 0;
            this.blockedTypeItem54.Name = "blockedTypeItem54";
            this.blockedTypeItem54.ShowPlusMinus = false;
            this.blockedTypeItem54.ShowUnAvaliable = false;
            // 
            // blockedTypeValue52
            // 
            this.blockedTypeValue52.BackColor = Color.White;
            this.blockedTypeValue52.BlockedSize = "";
            resources.ApplyResources(this.blockedTypeValue52, "blockedTypeValue52");
            this.blockedTypeValue52.Name = "blockedTypeValue52";
            this.blockedTypeValue52.ShowTextBox = true;
            // 
            // blockedTypeItem42
            // 
            this.blockedTypeItem42.BackColor = Color.White;
            this.blockedTypeItem42.Bold = false;
            this.blockedTypeItem42.Checked = false;
            resources.ApplyResources(this.blockedTypeItem42, "blockedTypeItem42");
            this.blockedTypeItem42.IndentLabel = 0;
            this.blockedTypeItem42.Name = "blockedTypeItem42";
            this.blockedTypeItem42.ShowPlusMinus = false;
            this.blockedTypeItem42.ShowUnAvaliable = false;
            // 
            // blockedTypeItem55
            // 
            this.blockedTypeItem55.BackColor = Color.White;
            this.blockedTypeItem55.Bold = false;
            this.blockedTypeItem55.Checked = false;
            resources.ApplyResources(this.blockedTypeItem55, "blockedTypeItem55");
            this.blockedTypeItem55.IndentLabel = 0;
            this.blockedTypeItem55.Name = "blockedTypeItem55";
            this.blockedTypeItem55.ShowPlusMinus = false;
            this.blockedTypeItem55.ShowUnAvaliable = false;
            // 
            // BlockedAttachmentTypesPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxGroups);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listViewAttachmentTypes);
            this.Controls.Add(this.chkPuaApps);
            this.Controls.Add(this.groupBox1);
            this.DoubleBuffered = true;
            this.Name = "BlockedAttachmentTypesPage";
            ((System.ComponentModel.ISupportInitialize)(this.listViewAttachmentTypes)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Member variables

        /// <summary>
        /// Config source whose BackEndConfig holds the six policy objects that this page reads in
        /// the constructor and writes in hostEvents_OnOK.
        /// </summary>
        IAdminConfigProvider iAdminConfigProvider;
        SVX_CONTENT_POLICY_TYPE svxContentPolicyType;
        /// <summary>
        /// The single store of all attachment rows across all groups, with columns Selected, hidden
        /// type, display name, threat level, size and group name.
        /// </summary>
        DataTable m_dtAttachments;

        #endregion

        #region Constructor

        public BlockedAttachmentTypesPage(IAdminConfigProvider iACP, IAdminManager iAdminMgr, SVX_CONTENT_POLICY_TYPE sCPT)
        {
            // Resource lookups follow CurrentUICulture, so it is set before InitializeComponent to
            // make the page's text match the regional culture.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            PMAdminControls.Utils.Manipulations.SetFontSize(this);
            InitializeComponent();

            iAdminConfigProvider = iACP;
            svxContentPolicyType = sCPT;
            // The table must exist before GetTFTList and LoadData add rows to it.
            CreateAttachmentsDataTable();
            // Scanner file types are loaded first, all unselected, so that LoadData can find them
            // and mark the saved ones as selected.
            GetTFTList(iAdminMgr);

            // A policy type outside these six cases loads nothing, which leaves every scanner row
            // unselected.
            switch (svxContentPolicyType)
            {
                case SVX_CONTENT_POLICY_TYPE.SVX_INBOUND_SUSPECTED:
                    LoadData(iAdminConfigProvider.BackEndConfig.SmtpConfig.InboundPolicies.ContentPolicy.OnSuspectedAttachment.BlockedAttachmentsByType);
                    break;
                case SVX_CONTENT_POLICY_TYPE.SVX_INBOUND_RESTRICTED:
                    LoadData(iAdminConfigProvider.BackEndConfig.SmtpConfig.InboundPolicies.ContentPolicy.OnRestrictedAttachment.BlockedAttachmentsByType);
                    break;
                case SVX_CONTENT_POLICY_TYPE.SVX_OUTBOUND_SUSPECTED:
                    LoadData(iAdminConfigProvider.BackEndConfig.SmtpConfig.OutboundPolicies.ContentPolicy.OnSuspectedAttachment.BlockedAttachmentsByType);
                    break;
                case SVX_CONTENT_POLICY_TYPE.SVX_OUTBOUND_RESTRICTED:
                    LoadData(iAdminConfigProvider.BackEndConfig.SmtpConfig.OutboundPolicies.ContentPolicy.OnRestrictedAttachment.BlockedAttachmentsByType);
                    break;
                case SVX_CONTENT_POLICY_TYPE.SVX_INTERNAL_SUSPECTED:
                    LoadData(iAdminConfigProvider.BackEndConfig.SmtpConfig.InternalPolicies.ContentPolicy.OnSuspectedAttachment.BlockedAttachmentsByType);
                    break;
                case SVX_CONTENT_POLICY_TYPE.SVX_INTERNAL_RESTRICTED:
                    LoadData(iAdminConfigProvider.BackEndConfig.SmtpConfig.InternalPolicies.ContentPolicy.OnRestrictedAttachment.BlockedAttachmentsByType);
                    break;
            }

            // The size column is an up/down editor. It has the same name and DataPropertyName as
            // the size data column, so the later lookups by that name in UpdateAttachments find
            // this column. Its Maximum matches the int data column's range.
            Evtenia.Forms.DataGridViewUpDownColumn dgvFileSizeColumn = new Evtenia.Forms.DataGridViewUpDownColumn();
            dgvFileSizeColumn.Name = Properties.Resources.BLK_ATT_BLK_SIZE;
            dgvFileSizeColumn.HeaderText = Properties.Resources.BLK_ATT_BLK_SIZE;
            dgvFileSizeColumn.DataPropertyName = Properties.Resources.BLK_ATT_BLK_SIZE;
            dgvFileSizeColumn.Maximum = int.MaxValue;

            listViewAttachmentTypes.Columns.Add(dgvFileSizeColumn);

            cbHeader.OnCheckBoxClicked += new CheckBoxClickedHandler(cbHeader_OnCheckBoxClicked);

            // Lets the combo box ask, for each group index, whether that group has any selected
            // row.
            comboBoxGroups.PredIsItemBold += PredGroupContainsSelectedItems;

            // The combo box is filled before the initial group is chosen, because
            // InitialiseGroupsComboBox sets SelectedItem to one of the filled names. Selection
            // changes bind or refilter the grid through comboBoxGroups_SelectedIndexChanged.
            PopulateGroupsComboBox();
            InitialiseGroupsComboBox();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Header cell for the Selected column. This field initializer runs before the constructor
        /// body, so the event hookup in the constructor can use it.
        /// </summary>
        DatagridViewCheckBoxHeaderCell cbHeader = new DatagridViewCheckBoxHeaderCell(-1);

        UserControl ISettingsPage.Control 
        { 
            get { return this; }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// The page acts only on OK and Help. Without OK nothing is saved, so edits stay in
        /// m_dtAttachments and never reach the config.
        /// </summary>
        void ISettingsPage.Register(ISettingsDialogEvents hostEvents)
        {
            hostEvents.OnOK += new EventHandler(hostEvents_OnOK);
            hostEvents.OnHelp += new EventHandler(hostEvents_OnHelp);
        }

        /// <summary>
        /// Suspected policies open one help topic and restricted policies open another, whatever
        /// the traffic direction.
        /// </summary>
        void hostEvents_OnHelp(object sender, EventArgs e)
        {
            switch (this.svxContentPolicyType)
            {
                case SVX_CONTENT_POLICY_TYPE.SVX_INBOUND_SUSPECTED:
                case SVX_CONTENT_POLICY_TYPE.SVX_OUTBOUND_SUSPECTED:
                case SVX_CONTENT_POLICY_TYPE.SVX_INTERNAL_SUSPECTED:
                    Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Properties.Resources.SuspectedAttachmenTypestHelp);
                    break;
                case SVX_CONTENT_POLICY_TYPE.SVX_INBOUND_RESTRICTED:
                case SVX_CONTENT_POLICY_TYPE.SVX_OUTBOUND_RESTRICTED:
                case SVX_CONTENT_POLICY_TYPE.SVX_INTERNAL_RESTRICTED:
                    Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Properties.Resources.RestrictedAttachmenTypestHelp);
                    break;
            }
        }

        /// <summary>
        /// Writes back into the same policy object the constructor chose for this policy type.
        /// </summary>
        void hostEvents_OnOK(object sender, EventArgs e)
        {
            switch (this.svxContentPolicyType)
            {
                case SVX_CONTENT_POLICY_TYPE.SVX_INBOUND_SUSPECTED:
                    SaveData(iAdminConfigProvider.BackEndConfig.SmtpConfig.InboundPolicies.ContentPolicy.OnSuspectedAttachment.BlockedAttachmentsByType);
                    break;
                case SVX_CONTENT_POLICY_TYPE.SVX_INBOUND_RESTRICTED:
                    SaveData(iAdminConfigProvider.BackEndConfig.SmtpConfig.InboundPolicies.ContentPolicy.OnRestrictedAttachment.BlockedAttachmentsByType);
                    break;
                case SVX_CONTENT_POLICY_TYPE.SVX_OUTBOUND_SUSPECTED:
                    SaveData(iAdminConfigProvider.BackEndConfig.SmtpConfig.OutboundPolicies.ContentPolicy.OnSuspectedAttachment.BlockedAttachmentsByType);
                    break;
                case SVX_CONTENT_POLICY_TYPE.SVX_OUTBOUND_RESTRICTED:
                    SaveData(iAdminConfigProvider.BackEndConfig.SmtpConfig.OutboundPolicies.ContentPolicy.OnRestrictedAttachment.BlockedAttachmentsByType);
                    break;
                case SVX_CONTENT_POLICY_TYPE.SVX_INTERNAL_SUSPECTED:
                    SaveData(iAdminConfigProvider.BackEndConfig.SmtpConfig.InternalPolicies.ContentPolicy.OnSuspectedAttachment.BlockedAttachmentsByType);
                    break;
                case SVX_CONTENT_POLICY_TYPE.SVX_INTERNAL_RESTRICTED:
                    SaveData(iAdminConfigProvider.BackEndConfig.SmtpConfig.InternalPolicies.ContentPolicy.OnRestrictedAttachment.BlockedAttachmentsByType);
                    break;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Opens the page on the group of the first selected row, or on the first row's group when
        /// nothing is selected. For example, if only a row in group "Archives" is selected, that
        /// group is shown first.
        /// </summary>
        private void InitialiseGroupsComboBox()
        {
            IEnumerable<DataRow> rowList = m_dtAttachments.Rows.Cast<DataRow>();
            var first = rowList.Where(rowAtt => (bool)rowAtt[c_ColSelected]).FirstOrDefault();
            if (first == null)
            {
                first = rowList.First();
            }
                
            comboBoxGroups.SelectedItem= (string)first[c_ColGroupName];
        }

        /// <summary>
        /// Group names keep the order in which they first appear in the table. Scanner groups
        /// therefore come first, and the unknown group, whose rows LoadData appends, comes last.
        /// </summary>
        private void PopulateGroupsComboBox()
        {
            IEnumerable<DataRow> rowList = m_dtAttachments.Rows.Cast<DataRow>();

            IEnumerable<object> groupNameList = rowList.Select(rowAtt => rowAtt[c_ColGroupName]);

            comboBoxGroups.DataSource = groupNameList.Distinct().ToList();
        }

        /// <summary>
        /// Returns false while the combo box has no DataSource, which guards calls made before
        /// PopulateGroupsComboBox. Otherwise it returns true when any row of the group at index i,
        /// in any filter state, is selected.
        /// </summary>
        private bool PredGroupContainsSelectedItems(int i)
        {
            if (comboBoxGroups.DataSource == null)
            {
                return false;
            }

            string groupName = (string)comboBoxGroups.Items[i];
            IEnumerable<DataRow> rowList = m_dtAttachments.Rows.Cast<DataRow>();
            return rowList.Any(rowAtt => (string)rowAtt[c_ColGroupName] == groupName && (bool)rowAtt[c_ColSelected]);
        }

        /// <summary>
        /// Maps the scanner's numeric level from 0 to 3 onto resource strings; any other value,
        /// such as 7, maps to the unknown string.
        /// </summary>
        private string GetThreatLevelString(uint threatLevel)
        {
            switch (threatLevel)
            {
                case 0:
                    return Properties.Resources.EVTENIA_THREATLEVEL_NONE;
                case 1:
                    return Properties.Resources.EVTENIA_THREATLEVEL_LOW;
                case 2:
                    return Properties.Resources.EVTENIA_THREATLEVEL_MEDIUM;
                case 3:
                    return Properties.Resources.EVTENIA_THREATLEVEL_HIGH;
                default:
                    return Properties.Resources.EVTENIA_THREATLEVEL_UNKNOWN;
            }
        }

        /// <summary>
        /// Marks each saved attachment type in the table and loads the BlockPUApps state and its
        /// exception rules into the controls.
        /// </summary>
        private void LoadData(autoconfigLib.IBlockedAttachmentsByType iBlockedAttachmentsByType)
        {
            Array blockedAttachments = (Array)iBlockedAttachmentsByType.BlockedAttachmentsArray;

            foreach (autoconfigLib.IBlockedAttachmentType pType in blockedAttachments)
            {
                String strAttachType = pType.AttachmentType;
                // Looks up the row by hidden key, doubling single quotes as DataTable expressions
                // require. For example, a type a'b becomes the filter
                // Attachment_type_hidden='a''b'.
                DataRow[] rows = m_dtAttachments.Select(String.Format("{0}='{1}'", c_ColHiddenAttType, strAttachType.Replace("'", "''")));

                // A saved type the scanner did not report still gets a selected row, placed in the
                // unknown group with an unknown threat level, so that saving keeps it.
                if (rows.Length == 0)
                {                    
                    m_dtAttachments.Rows.Add(NewAttachmentRow(Properties.Resources.BLK_ATT_TYPE_ATT_UNKNOWN_GROUP, pType.AttachmentType, pType.AttachmentType, Properties.Resources.EVTENIA_THREATLEVEL_UNKNOWN, pType.MaxAttachmentSize, true));
                }
                else
                {
                    // When a type is saved more than once, the later entry's size overwrites the
                    // earlier one on the same row.
                    rows[0][Properties.Resources.BLK_ATT_BLK_SIZE] = pType.MaxAttachmentSize;
                    rows[0][c_ColSelected] = true;
                }
            }

            chkPuaApps.Checked = iBlockedAttachmentsByType.BlockPUApps;
            // The exception-list group is enabled only while blocking is on;
            // chkPuaApps_CheckedChanged keeps the two in step afterwards.
            groupBox1.Enabled = iBlockedAttachmentsByType.BlockPUApps;
            Array exceptionRules = (Array)iBlockedAttachmentsByType.PUAppsExceptionListArray;
            foreach (string pRule in exceptionRules)
            {
                listPUA.ListForEmail.Items.Add(pRule);
            }
        }

        /// <summary>
        /// The order of these columns decides the order of the columns generated when the grid is
        /// bound; the up/down size column was already added to the grid.
        /// </summary>
        private void CreateAttachmentsDataTable()
        {
            m_dtAttachments = new DataTable();

            m_dtAttachments.Columns.Add(c_ColSelected, typeof(bool));
            m_dtAttachments.Columns.Add(c_ColHiddenAttType, typeof(string));
            m_dtAttachments.Columns.Add(Properties.Resources.BLK_ATT_TYPE_ATT_TYPE_NAME, typeof(string));
            m_dtAttachments.Columns.Add(Properties.Resources.BLK_ATT_TYPE_ATT_THREAT_LEVEL, typeof(string));
            m_dtAttachments.Columns.Add(Properties.Resources.BLK_ATT_BLK_SIZE, typeof(int));
            m_dtAttachments.Columns.Add(c_ColGroupName, typeof(string));
        }

        private DataRow NewAttachmentRow(string groupName, string attachmentName, string attachmentHiddenName, string threatLevel, int blockedSize, bool selected)
        {
            DataRow newRow = m_dtAttachments.NewRow();
            newRow[Properties.Resources.BLK_ATT_TYPE_ATT_TYPE_NAME] = attachmentName;
            newRow[c_ColHiddenAttType] = attachmentHiddenName;
            newRow[Properties.Resources.BLK_ATT_TYPE_ATT_THREAT_LEVEL] = threatLevel;
            newRow[Properties.Resources.BLK_ATT_BLK_SIZE] = blockedSize;
            newRow[c_ColSelected] = selected;
            newRow[c_ColGroupName] = groupName;
            return newRow;
        }

        /// <summary>
        /// Asks the scanner service for its file-type table while a progress dialog and wait cursor
        /// are shown. The finally block resets the cursor and stops the dialog even when the call
        /// throws.
        /// </summary>
        private void GetTFTList(IAdminManager iAdminMgr)
        {
            ProgressDialogHandler pdh = new ProgressDialogHandler();
            pdh.Title = Properties.Resources.PRODUCT_NAME;
            pdh.Text = Properties.Resources.GENERAL_PROGRESS_MSG;
            pdh.StartProgressDialog();

            this.Cursor = Cursors.WaitCursor;

            try
            {
                // The dialog's stop and start methods are passed to Call as two further callbacks,
                // next to the work itself.
                iAdminMgr.Call<SavexSrvcLib.ISavex>(
                    (iSavex) =>
                    {
                        Object tftList = iSavex.GetScannerSvcMgr().GetTFTList();
                        Array fileTypeList = (System.Array)tftList;

                        // The result is a two-dimensional array with one row per type: index 0 is
                        // the group, 1 the name, used as both display name and hidden key, and 2
                        // the threat level as uint. Each type starts unselected with size 0.
                        for (int i = 0; i < fileTypeList.GetLength(0); i++)
                        {
                            m_dtAttachments.Rows.Add(NewAttachmentRow((string)fileTypeList.GetValue(i, 0), (string)fileTypeList.GetValue(i, 1), (string)fileTypeList.GetValue(i, 1), GetThreatLevelString((uint)fileTypeList.GetValue(i, 2)), 0, false));
                        }

                        return;
                    },
                    pdh.StopProgressDialog,
                    pdh.StartProgressDialog
                    );
            }
            finally
            {
                this.Cursor = Cursors.Default;
                pdh.StopProgressDialog();
            }

        }

        /// <summary>
        /// Writes only the selected rows, from all groups, as type-and-size entries; the size of an
        /// unselected row is dropped. It then writes the checkbox state and the text of each
        /// exception list item.
        /// </summary>
        private void SaveData(autoconfigLib.IBlockedAttachmentsByType iBlockedAttachmentsByType)
        {
            IEnumerable<DataRow> rowList = m_dtAttachments.Rows.Cast<DataRow>();

            var selectedAttachments =
                from rowAtt in rowList
                where (bool)rowAtt[c_ColSelected]
                select new autoconfigLib.BlockedAttachmentTypeClass { AttachmentType = (string)rowAtt[c_ColHiddenAttType], MaxAttachmentSize = (int)rowAtt[Properties.Resources.BLK_ATT_BLK_SIZE] };

            iBlockedAttachmentsByType.BlockedAttachmentsArray = selectedAttachments.Cast<object>().ToArray();
            iBlockedAttachmentsByType.BlockPUApps = chkPuaApps.Checked;

            var exceptionList =
                from item in listPUA.ListForEmail.Items.Cast<ListViewItem>()
                select item.Text;

            iBlockedAttachmentsByType.PUAppsExceptionListArray = exceptionList.Cast<object>().ToArray();
        }

        private void chkPuaApps_CheckedChanged(object sender, EventArgs e)
        {
            groupBox1.Enabled = chkPuaApps.Checked;
        }

        /// <summary>
        /// Binds the grid to a filtered view of the table the first time a group is chosen, and
        /// afterwards only changes the filter.
        /// </summary>
        private void UpdateAttachments()
        {
            // a group change only filters the bound rows (Mono fails to rebind a grid that has a current cell)
            BindingSource bound = listViewAttachmentTypes.DataSource as BindingSource;
            if (bound != null)
            {
                // Filters on the group name with quotes doubled. A null selection gives
                // GroupName='', which matches only rows whose group is empty.
                bound.Filter = String.Format("{0}='{1}'", c_ColGroupName, ((string)comboBoxGroups.SelectedItem ?? String.Empty).Replace("'", "''"));
                UpdateAttachmentSelectionDisplay();
                return;
            }
            BindingSource m_bindingSource = new BindingSource();
            m_bindingSource.DataSource = m_dtAttachments;
            m_bindingSource.Filter = String.Format("{0}='{1}'", c_ColGroupName, ((string)comboBoxGroups.SelectedItem ?? String.Empty).Replace("'", "''"));
            // the grid's window first: Mono rebinds a grid when its window is made, dropping the columns generated below
            IntPtr gridWindow = listViewAttachmentTypes.Handle;
            listViewAttachmentTypes.DataSource = m_bindingSource;

            // The hidden key and group columns are still needed for matching, filtering and
            // saving, but not for display.
            listViewAttachmentTypes.Columns[c_ColHiddenAttType].Visible = false;
            listViewAttachmentTypes.Columns[c_ColGroupName].Visible = false;

            listViewAttachmentTypes.Columns[Properties.Resources.BLK_ATT_TYPE_ATT_TYPE_NAME].ReadOnly = true;
            listViewAttachmentTypes.Columns[Properties.Resources.BLK_ATT_TYPE_ATT_THREAT_LEVEL].ReadOnly = true;
            listViewAttachmentTypes.Columns[c_ColSelected].Width = 20;
            listViewAttachmentTypes.Columns[Properties.Resources.BLK_ATT_TYPE_ATT_TYPE_NAME].Width = 150;
            listViewAttachmentTypes.Columns[Properties.Resources.BLK_ATT_TYPE_ATT_THREAT_LEVEL].Width = 70;
            listViewAttachmentTypes.Columns[Properties.Resources.BLK_ATT_BLK_SIZE].Width = 130;
            listViewAttachmentTypes.Columns[Properties.Resources.BLK_ATT_BLK_SIZE].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            listViewAttachmentTypes.Columns[c_ColSelected].SortMode = DataGridViewColumnSortMode.NotSortable;
            listViewAttachmentTypes.Columns[Properties.Resources.BLK_ATT_TYPE_ATT_THREAT_LEVEL].SortMode = DataGridViewColumnSortMode.NotSortable;
            listViewAttachmentTypes.Columns[Properties.Resources.BLK_ATT_BLK_SIZE].SortMode = DataGridViewColumnSortMode.NotSortable;
            // Set after the columns have been generated and configured, so that a later data
            // source change would not add new columns.
            listViewAttachmentTypes.AutoGenerateColumns = false;

            listViewAttachmentTypes.Columns[c_ColSelected].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            // Replaces the Selected column's header with the checkbox header cell, whose clicks
            // reach cbHeader_OnCheckBoxClicked.
            listViewAttachmentTypes.Columns[c_ColSelected].HeaderCell = cbHeader;
            listViewAttachmentTypes.Columns[c_ColSelected].HeaderText = "";

            listViewAttachmentTypes.Columns[Properties.Resources.BLK_ATT_BLK_SIZE].DisplayIndex = listViewAttachmentTypes.Columns[Properties.Resources.BLK_ATT_BLK_SIZE].Index;

            UpdateAttachmentSelectionDisplay();
        }

        /// <summary>
        /// Looks only at the rows shown for the current group. All selected gives (true, false),
        /// none selected gives (false, true), a mix gives (false, false) and ends the loop early.
        /// An empty grid passes (true, true).
        /// </summary>
        private void UpdateHeaderCheckBox()
        {
            bool checkedHeaderBox = true;
            bool uncheckedHeaderBox = true;

            foreach (DataGridViewRow r in listViewAttachmentTypes.Rows)
            {
                var row = ((DataRowView)r.DataBoundItem).Row;
                bool isSelected = (bool)row[c_ColSelected];

                if (isSelected)
                {
                    uncheckedHeaderBox = false;
                }
                else
                {
                    checkedHeaderBox = false;
                }

                if (!uncheckedHeaderBox && !checkedHeaderBox)
                {
                    break;
                }
            }

            cbHeader.ChangeSelection(checkedHeaderBox, uncheckedHeaderBox);
        }

        /// <summary>
        /// Sets every visible row, which means only the current group's rows, to the header's
        /// state. EndCurrentEdit then pushes the pending edit through to the bound table so that
        /// SaveData and the group predicate see it.
        /// </summary>
        private void cbHeader_OnCheckBoxClicked(bool state)
        {
            foreach (DataGridViewRow r in listViewAttachmentTypes.Rows)
            {
                r.Cells[c_ColSelected].Value = state;
            }

            Object dataSource = listViewAttachmentTypes.DataSource;
            listViewAttachmentTypes.BindingContext[dataSource].EndCurrentEdit();
            cbHeader.RemoveMixedMode();
        }

        /// <summary>
        /// Commits a checkbox edit as soon as it is clicked, so CellValueChanged fires at once
        /// rather than when the cell loses focus.
        /// </summary>
        private void listViewAttachmentTypes_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (listViewAttachmentTypes.IsCurrentCellDirty && listViewAttachmentTypes.CurrentCell is DataGridViewCheckBoxCell)
            {
                listViewAttachmentTypes.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void listViewAttachmentTypes_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only changes to the Selected column affect the header state and the group list.
            if (listViewAttachmentTypes == sender && (e.ColumnIndex == listViewAttachmentTypes.Columns[c_ColSelected].Index))
            {
                UpdateAttachmentSelectionDisplay();
            }
        }

        /// <summary>
        /// Redraws the combo box so that PredGroupContainsSelectedItems is asked again for each
        /// group after a selection change.
        /// </summary>
        private void UpdateAttachmentSelectionDisplay()
        {
            UpdateHeaderCheckBox();
            comboBoxGroups.Invalidate();
        }

        /// <summary>
        /// Runs both when PopulateGroupsComboBox and InitialiseGroupsComboBox change the selection
        /// and when the user picks a group.
        /// </summary>
        private void comboBoxGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateAttachments();
        }


        #endregion
    }
}
