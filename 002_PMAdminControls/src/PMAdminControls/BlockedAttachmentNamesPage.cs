/*
 * Edits one attachment-blocking rule set of the mail configuration, chosen by the content policy
 * type given to the constructor: a grid of blocked attachment names with a maximum size each, a
 * checkbox for blocking multiple extensions, and a list of extensions excepted from that rule. The
 * constructor binds the grid to an in-memory table through a view and loads the back-end settings.
 * The host's OK event writes the page back to that same back-end node, Restore Defaults reloads
 * only the controls from the default configuration, and Help opens a topic for the suspected or
 * restricted kind. m_ulstAttNames mirrors the names in the grid so that adds and edits can refuse
 * duplicates. The cell validating and validated handlers pass the old and new name between them
 * through two shared fields, in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using PMDirectoryLib;

using PMAdminControls.Utils;

using Evtenia.Forms;

namespace PMAdminControls
{
	/// <summary>
	/// Summary description for BlockedAttachmentNamesPage.
	/// </summary>
	public partial class BlockedAttachmentNamesPage : UserControl, ISettingsPage
	{
		/// <summary>
		/// Grid column positions used by the save and edit code; they match the order in which the
		/// constructor adds the name column first and the size column second.
		/// </summary>
		private const int AttNameColumnIndex = 0;
		private const int MaxAttSizeColumnIndex = 1;

		private Label label1;
        private PictureBox pictureBox1;
		private Label label2;
		private Button btnAddAttachmentName;
		private Button btnRemoveAttachmentName;

		/// <summary>
		/// Source of both the back-end and the default configuration trees; together with
		/// svxContentPolicyType it picks which BlockedAttachmentsByName node is loaded, restored
		/// and saved.
		/// </summary>
		private IAdminConfigProvider iAdminConfigProvider;
		private SVX_CONTENT_POLICY_TYPE svxContentPolicyType;

		System.ComponentModel.ComponentResourceManager resources;

        /// <summary>
        /// Holds every attachment name currently in the grid so that AddAttNameRow and the cell
        /// validation handlers can reject a duplicate; any row that is added, renamed or removed
        /// must update it along with the table.
        /// </summary>
        private UniqueList m_ulstAttNames;
        /// <summary>
        /// Set by CellValidating to the name cell's stored value and the edited text, then read and
        /// cleared by CellValidated; both stay empty while no name edit is pending.
        /// </summary>
        private string m_strOldCellValue;
        private string m_strNewCellValue;
        /// <summary>
        /// Index of the grid row just added, or -1 when there is none; AddAttNameRow and RowsAdded
        /// set it, and the Add button handler selects that row and then resets it.
        /// </summary>
        private int m_iCurrentRow;
        /// <summary>
        /// Backing store for the names grid; the grid is bound to the view rather than the table,
        /// and rows are added and removed through the table.
        /// </summary>
        private DataTable m_dtAttNames;
        private DataView m_dtAttNamesView;
        
        // <summary>
        // required designer variable
        // <summary>
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private CheckBox chkBlockMultiExtension;
        private DataGridView listViewAttachmentNames;
        private EmailControl listViewAttachmentExtensions;

		public BlockedAttachmentNamesPage(IAdminConfigProvider iACP, SVX_CONTENT_POLICY_TYPE svxCPT)
		{
            // Makes the UI culture follow the thread's formatting culture, so resources looked up
            // afterwards come in that same language.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;

            Manipulations.SetFontSize(this);

			// This call is required by the Designer.
			InitializeComponent();

            m_ulstAttNames = new UniqueList();
            m_strOldCellValue = "";
            m_strNewCellValue = "";
            m_iCurrentRow = -1;

            // The table's two columns, the grid columns' DataPropertyName and the size column's
            // Name all use the same resource strings, which is what ties each grid column to its
            // table column.
            m_dtAttNames = new DataTable();
            m_dtAttNames.Columns.Add(Properties.Resources.BLK_ATT_NAME_ATT_NAME, typeof(string));
            m_dtAttNames.Columns.Add(Properties.Resources.BLK_ATT_BLK_SIZE, typeof(int));
            m_dtAttNamesView = new DataView(m_dtAttNames);

            // The size column is an up-down column capped at int.MaxValue; rows created by the Add
            // button start at 0.
            DataGridViewUpDownColumn attSizeColumn = new DataGridViewUpDownColumn();
            attSizeColumn.Name = Properties.Resources.BLK_ATT_BLK_SIZE;
            attSizeColumn.HeaderText = Properties.Resources.BLK_ATT_BLK_SIZE;
            attSizeColumn.DataPropertyName = Properties.Resources.BLK_ATT_BLK_SIZE;
            attSizeColumn.Maximum = int.MaxValue;

            // Mono appends generated columns after the size column: the name column is made here, first
            listViewAttachmentNames.AutoGenerateColumns = false;
            listViewAttachmentNames.Columns.Add(Properties.Resources.BLK_ATT_NAME_ATT_NAME, Properties.Resources.BLK_ATT_NAME_ATT_NAME);
            listViewAttachmentNames.Columns[0].DataPropertyName = Properties.Resources.BLK_ATT_NAME_ATT_NAME;
            listViewAttachmentNames.Columns.Add(attSizeColumn);
            listViewAttachmentNames.DataSource = m_dtAttNamesView;
            
            listViewAttachmentNames.Columns[0].Width = 143;
            listViewAttachmentNames.Columns[1].Width = 190;
            listViewAttachmentNames.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            listViewAttachmentNames.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

            // chnage the disply order of columns
            listViewAttachmentNames.Columns[Properties.Resources.BLK_ATT_BLK_SIZE].DisplayIndex = listViewAttachmentNames.Columns[Properties.Resources.BLK_ATT_BLK_SIZE].Index;

            // was setting both to auto before
            listViewAttachmentNames.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

			resources = new System.ComponentModel.ComponentResourceManager(typeof(BlockedAttachmentNamesPage));	

			iAdminConfigProvider = iACP;
			svxContentPolicyType = svxCPT;

			// Each policy type reads its own BackEndConfig node; a value outside these six cases
			// loads nothing and leaves the controls empty.
			switch(svxContentPolicyType)
			{
				case SVX_CONTENT_POLICY_TYPE.SVX_INBOUND_SUSPECTED:
					LoadData(iAdminConfigProvider.BackEndConfig.SmtpConfig.InboundPolicies.ContentPolicy.OnSuspectedAttachment.BlockedAttachmentsByName);
					break;
				case SVX_CONTENT_POLICY_TYPE.SVX_INBOUND_RESTRICTED:
					LoadData(iAdminConfigProvider.BackEndConfig.SmtpConfig.InboundPolicies.ContentPolicy.OnRestrictedAttachment.BlockedAttachmentsByName);
					break;
				case SVX_CONTENT_POLICY_TYPE.SVX_OUTBOUND_SUSPECTED:
					LoadData(iAdminConfigProvider.BackEndConfig.SmtpConfig.OutboundPolicies.ContentPolicy.OnSuspectedAttachment.BlockedAttachmentsByName);
					break;
				case SVX_CONTENT_POLICY_TYPE.SVX_OUTBOUND_RESTRICTED:
					LoadData(iAdminConfigProvider.BackEndConfig.SmtpConfig.OutboundPolicies.ContentPolicy.OnRestrictedAttachment.BlockedAttachmentsByName);
					break;
				case SVX_CONTENT_POLICY_TYPE.SVX_INTERNAL_SUSPECTED:
					LoadData(iAdminConfigProvider.BackEndConfig.SmtpConfig.InternalPolicies.ContentPolicy.OnSuspectedAttachment.BlockedAttachmentsByName);
					break;
				case SVX_CONTENT_POLICY_TYPE.SVX_INTERNAL_RESTRICTED:
					LoadData(iAdminConfigProvider.BackEndConfig.SmtpConfig.InternalPolicies.ContentPolicy.OnRestrictedAttachment.BlockedAttachmentsByName);
					break;			
			}
            // Starts the Remove button in step with the grid's selection; SelectionChanged keeps
            // it in step afterwards.
            btnRemoveAttachmentName.Enabled = listViewAttachmentNames.SelectedRows.Count > 0;
		}

		/// <summary>
		/// Load data. Reusing code.
		/// </summary>
		/// <param name="blockedAttachmentsByName"></param>
		void LoadData(autoconfigLib.BlockedAttachmentsByName blockedAttachmentsByName)
		{
			// SetStatusMultipleExtensionGroupbox is called explicitly after the checkbox is set,
			// because assigning Checked its current value raises no CheckedChanged event and the
			// group box would otherwise keep a stale state.
			LoadListAttachmentExtension(blockedAttachmentsByName.MultipleExtensionsExceptionListArray);
			chkBlockMultiExtension.Checked = blockedAttachmentsByName.BlockMultipleExtensions;
			LoadListAttachmentNames(blockedAttachmentsByName.BlockedAttachmentsArray);
			SetStatusMultipleExtensionGroupbox();
		}

		/// <summary>
		/// Fills the list view with data from string list
		/// </summary>
		void LoadListAttachmentExtension(object extensionList)
		{
			// Expects an object array of strings, each added with image index 0; clearing first
			// lets Restore Defaults replace the list instead of appending to it.
			object [] strs = (object [])extensionList;
			listViewAttachmentExtensions.ListForEmail.Items.Clear();
			foreach(string str in strs)
			{
				// add the item and set the string value
				listViewAttachmentExtensions.ListForEmail.Items.Add(str, 0);
			}			
		}

		#region ISettingsPage Members

		UserControl ISettingsPage.Control
		{
			get { return this; }
		}

		/// <summary>
		/// Each call adds another subscription, so registering the page twice would run each
		/// handler twice per host event.
		/// </summary>
		void ISettingsPage.Register(ISettingsDialogEvents hostEvents)
		{
			// get notification(s) from the host
			hostEvents.OnOK				+= new EventHandler(hostEvents_OnOK);
			hostEvents.OnRestoreDefaults+= new EventHandler(hostEvents_OnRestoreDefaults);
			hostEvents.OnHelp			+= new EventHandler(hostEvents_OnHelp);
		}

		#endregion ISettingsPage Members

        void hostEvents_OnHelp(object sender, EventArgs e)
        {
            // The three suspected types share one help topic and the three restricted types share
            // another; any other value shows nothing.
            switch (svxContentPolicyType)
            {
                case SVX_CONTENT_POLICY_TYPE.SVX_INBOUND_SUSPECTED:
                case SVX_CONTENT_POLICY_TYPE.SVX_OUTBOUND_SUSPECTED:
                case SVX_CONTENT_POLICY_TYPE.SVX_INTERNAL_SUSPECTED:
                    Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Properties.Resources.SuspectedAttachmentHelp);
                    break;

                case SVX_CONTENT_POLICY_TYPE.SVX_INBOUND_RESTRICTED:
                case SVX_CONTENT_POLICY_TYPE.SVX_OUTBOUND_RESTRICTED:
                case SVX_CONTENT_POLICY_TYPE.SVX_INTERNAL_RESTRICTED:
                    Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Properties.Resources.RestrictedAttachmentHelp);
                    break;
            }
        }

		/// <summary>
		/// Defaults go only into the controls; the back-end configuration changes only when OK
		/// later saves them.
		/// </summary>
		void hostEvents_OnRestoreDefaults(object sender, System.EventArgs e)
		{
			// restore this tab.
			switch(svxContentPolicyType)
			{
				case SVX_CONTENT_POLICY_TYPE.SVX_INBOUND_SUSPECTED:
					LoadData(iAdminConfigProvider.DefaultConfig.SmtpConfig.InboundPolicies.ContentPolicy.OnSuspectedAttachment.BlockedAttachmentsByName);
					break;
				case SVX_CONTENT_POLICY_TYPE.SVX_INBOUND_RESTRICTED:
					LoadData(iAdminConfigProvider.DefaultConfig.SmtpConfig.InboundPolicies.ContentPolicy.OnRestrictedAttachment.BlockedAttachmentsByName);
					break;
				case SVX_CONTENT_POLICY_TYPE.SVX_OUTBOUND_SUSPECTED:
					LoadData(iAdminConfigProvider.DefaultConfig.SmtpConfig.OutboundPolicies.ContentPolicy.OnSuspectedAttachment.BlockedAttachmentsByName);
					break;
				case SVX_CONTENT_POLICY_TYPE.SVX_OUTBOUND_RESTRICTED:
					LoadData(iAdminConfigProvider.DefaultConfig.SmtpConfig.OutboundPolicies.ContentPolicy.OnRestrictedAttachment.BlockedAttachmentsByName);
					break;
				case SVX_CONTENT_POLICY_TYPE.SVX_INTERNAL_SUSPECTED:
					LoadData(iAdminConfigProvider.DefaultConfig.SmtpConfig.InternalPolicies.ContentPolicy.OnSuspectedAttachment.BlockedAttachmentsByName);
					break;
				case SVX_CONTENT_POLICY_TYPE.SVX_INTERNAL_RESTRICTED:
					LoadData(iAdminConfigProvider.DefaultConfig.SmtpConfig.InternalPolicies.ContentPolicy.OnRestrictedAttachment.BlockedAttachmentsByName);
					break;			
			}
		}

		/// <summary>
		/// Writes to the same BackEndConfig node that the constructor loaded from, so the page
		/// saves back to where it read.
		/// </summary>
		void hostEvents_OnOK(object sender, System.EventArgs e)
		{
			// save this tab.
			switch(svxContentPolicyType)
			{
				case SVX_CONTENT_POLICY_TYPE.SVX_INBOUND_SUSPECTED:
					SaveData(iAdminConfigProvider.BackEndConfig.SmtpConfig.InboundPolicies.ContentPolicy.OnSuspectedAttachment.BlockedAttachmentsByName);
					break;
				case SVX_CONTENT_POLICY_TYPE.SVX_INBOUND_RESTRICTED:
					SaveData(iAdminConfigProvider.BackEndConfig.SmtpConfig.InboundPolicies.ContentPolicy.OnRestrictedAttachment.BlockedAttachmentsByName);
					break;
				case SVX_CONTENT_POLICY_TYPE.SVX_OUTBOUND_SUSPECTED:
					SaveData(iAdminConfigProvider.BackEndConfig.SmtpConfig.OutboundPolicies.ContentPolicy.OnSuspectedAttachment.BlockedAttachmentsByName);
					break;
				case SVX_CONTENT_POLICY_TYPE.SVX_OUTBOUND_RESTRICTED:
					SaveData(iAdminConfigProvider.BackEndConfig.SmtpConfig.OutboundPolicies.ContentPolicy.OnRestrictedAttachment.BlockedAttachmentsByName);
					break;
				case SVX_CONTENT_POLICY_TYPE.SVX_INTERNAL_SUSPECTED:
					SaveData(iAdminConfigProvider.BackEndConfig.SmtpConfig.InternalPolicies.ContentPolicy.OnSuspectedAttachment.BlockedAttachmentsByName);
					break;
				case SVX_CONTENT_POLICY_TYPE.SVX_INTERNAL_RESTRICTED:
					SaveData(iAdminConfigProvider.BackEndConfig.SmtpConfig.InternalPolicies.ContentPolicy.OnRestrictedAttachment.BlockedAttachmentsByName);
					break;			
			}
		}

		/// <summary>
		/// Writes the extension exception list, then the multiple-extension flag, then the names
		/// with their sizes, each replacing the value already on the node.
		/// </summary>
		void SaveData(autoconfigLib.BlockedAttachmentsByName blockedAttachmentsByName)
		{
			SaveListAttachmentExtension(blockedAttachmentsByName);
			blockedAttachmentsByName.BlockMultipleExtensions = chkBlockMultiExtension.Checked;
			SaveListAttachmentNames(blockedAttachmentsByName);
		}

		/// <summary>
		/// Save the list of attachment extension items 
		/// </summary>
		void SaveListAttachmentExtension(autoconfigLib.BlockedAttachmentsByName blockedAttachmentsByName)
		{
			// creating an array of strings from the listview items
			// so we have to manually marshal them

			object [] list = new object[listViewAttachmentExtensions.ListForEmail.Items.Count];
			for(int i = 0; i < list.Length; i++)
			{
				list[i] = listViewAttachmentExtensions.ListForEmail.Items[i].Text;
			}
			
			// assign them to the object so it will be marshalled correctly
			blockedAttachmentsByName.MultipleExtensionsExceptionListArray = list;
		}

        /// <summary>
        /// Builds the saved name list from the grid in two passes: first it drops rows whose name
        /// is null or only whitespace, then it copies the remaining rows into a list ordered by
        /// name and turns each entry into a BlockedAttachmentNameClass.
        /// </summary>
        void SaveListAttachmentNames(autoconfigLib.BlockedAttachmentsByName blockedAttachmentsByName)
        {
            int i;
            // After a removal, i is decremented so that the row which slid into the same index is
            // checked next; for the names "a", null and "  ", the pass removes index 1 twice and
            // keeps only "a".
            for (i = 0; i < listViewAttachmentNames.RowCount; i++)
            {
                if (listViewAttachmentNames[AttNameColumnIndex, i].Value == null)
                    listViewAttachmentNames.Rows.Remove(listViewAttachmentNames.Rows[i--]);

                else if (string.IsNullOrEmpty(listViewAttachmentNames[AttNameColumnIndex, i].Value.ToString().Trim()))
                    listViewAttachmentNames.Rows.Remove(listViewAttachmentNames.Rows[i--]);
            }

            // SortedList orders the entries by name, and its Add throws on a key already present,
            // so this step relies on m_ulstAttNames having kept the names unique. Example: rows
            // ("zip", 5) and ("exe", 0) are saved with exe first, then zip.
            SortedList<string, int> temp = new SortedList<string, int>(listViewAttachmentNames.RowCount);
            foreach (DataGridViewRow row in listViewAttachmentNames.Rows)
                temp.Add((string)row.Cells[AttNameColumnIndex].Value, (int)row.Cells[MaxAttSizeColumnIndex].Value);

            object [] list = new object[temp.Count];

            for (i = 0; i < list.Length; i++)
            {
                autoconfigLib.IBlockedAttachmentName bat;
                bat = new autoconfigLib.BlockedAttachmentNameClass();
                bat.AttachmentName = temp.Keys[i];
                bat.MaxAttachmentSize = temp.Values[i];
                list[i] = bat;
            }
            // The whole array replaces the stored list, so rows deleted in the grid disappear from
            // the configuration.
            blockedAttachmentsByName.BlockedAttachmentsArray = list;
        }

		/// <summary>
		/// Save the list of attachment extension items 
		/// </summary>
		void SaveListAttachmentExtension(object attachmentExtensions)
		{
			// creating an array of strings from the listview items
			// so we have to manually marshal them

			string [] list = new string[listViewAttachmentExtensions.ListForEmail.Items.Count];
			for(int i = 0; i < list.Length; i++)
			{
				list[i] = listViewAttachmentExtensions.ListForEmail.Items[i].Text;
			}
			
			// assign them to the object so it will be marshalled correctly
			attachmentExtensions = list;
		}

        /// <summary>
        /// Requests candidate names from m_ulstAttNames, based on the NEW_VALUE resource, until
        /// AddAttNameRow accepts one; that call leaves m_iCurrentRow pointing at the new row.
        /// </summary>
        private void btnAddAttachmentName_Click(object sender, EventArgs e)
        {
            while (!AddAttNameRow(m_ulstAttNames.GetUniqueName(Properties.Resources.NEW_VALUE), 0))
            {
                // Keep trying to add "New_Value(x)" unitl it works.
            }

            // to put their fingers on the item	
            // having selected the item (select is true, focused is true
            listViewAttachmentNames.ClearSelection();
            // Selects the new row and opens its name cell for editing with the text selected, so
            // typing replaces the generated name.
            listViewAttachmentNames.Rows[m_iCurrentRow].Selected = true;
            listViewAttachmentNames.CurrentCell = listViewAttachmentNames.Rows[m_iCurrentRow].Cells[AttNameColumnIndex];
            listViewAttachmentNames.CurrentCell.Selected = true;
            listViewAttachmentNames.Focus();
            listViewAttachmentNames.BeginEdit(true);
            // Reset so that a later Add never reuses this row's index.
            m_iCurrentRow = -1;
        }

        private void btnRemoveAttachmentName_Click(object sender, EventArgs e)
        {
            RemoveSelectedAttNameRows();
        }

        /// <summary>
        /// Returns false without touching the table when the name is already in m_ulstAttNames, and
        /// also returns false when adding to the table throws; only on success does it set
        /// m_iCurrentRow to the last grid row.
        /// </summary>
        private bool AddAttNameRow(string attName, int maxAttSize)
        {
            if (!m_ulstAttNames.Add(attName))
                return false;

            bool success = false;
            try
            {
                m_dtAttNames.Rows.Add(new object[] { attName, maxAttSize });
                // Mono raises no RowsAdded for a bound row: the new row is the last one (the grid adds no row of its own)
                m_iCurrentRow = listViewAttachmentNames.RowCount - 1;
                success = true;
            }
            catch
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// For each selected row, the name is taken out of m_ulstAttNames so it can be used again,
        /// and the underlying DataRow is removed from the table, which removes the grid row through
        /// the binding.
        /// </summary>
        private void RemoveSelectedAttNameRows()
        {
            string attName = "";
            foreach (DataGridViewRow row in listViewAttachmentNames.SelectedRows)
            {
                attName = row.Cells[AttNameColumnIndex].Value.ToString();

                m_ulstAttNames.Remove(attName);

                DataRowView drv = row.DataBoundItem as DataRowView;
                m_dtAttNames.Rows.Remove(drv.Row);
            }
        }

        /// <summary>
        /// Clearing the view's Sort keeps rows in the order they were added, so a newly added row
        /// stays last, where AddAttNameRow expects to find it.
        /// </summary>
        private void listViewAttachmentNames_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // SORT deactivated until UNIQUE will run on sorted lits in .NET 2.0
            m_dtAttNamesView.Sort = "";
        }


		private void chkBlockMultiExtension_CheckedChanged(object sender, EventArgs e)
		{
			SetStatusMultipleExtensionGroupbox();
		}

		/// <summary>
		/// Enabled on the group box also governs the extension list it contains, so exceptions can
		/// be edited only while multiple extensions are blocked.
		/// </summary>
		private void SetStatusMultipleExtensionGroupbox()
		{
			groupBox1.Enabled = chkBlockMultiExtension.Checked;
		}

        /// <summary>
        /// Records the index of a row the grid reports as added; the Add button handler reads it to
        /// select the new row.
        /// </summary>
        private void listViewAttachmentNames_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            m_iCurrentRow = e.RowIndex;
        }

        /// <summary>
        /// Runs after CellValidating has filled in the old and new values; only the name column is
        /// checked, and an unchanged name needs no check. Example: renaming "a.exe" to "b.exe" adds
        /// "b.exe" to m_ulstAttNames and removes "a.exe"; if "b.exe" is already there, an error is
        /// shown and the cell gets "a.exe" back.
        /// </summary>
        private void listViewAttachmentNames_CellValidated(Object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != AttNameColumnIndex)
                return;

            if (m_strOldCellValue == m_strNewCellValue)
                return;

            if (!m_ulstAttNames.Add(m_strNewCellValue))
            {
                PMMessageBox.ShowError(Properties.Resources.BLK_PHRASES_DUPLICATE_ERR);
                listViewAttachmentNames.Rows[e.RowIndex].Cells[AttNameColumnIndex].Value = m_strOldCellValue;
                listViewAttachmentNames.Focus();
            }
            else
                m_ulstAttNames.Remove(m_strOldCellValue);

            // Clearing both values stops a later validation of an unedited cell from reusing this
            // pair.
            m_strNewCellValue = "";
            m_strOldCellValue = "";
        }

        /// <summary>
        /// Reads the name cell of the row whatever column is being validated, storing its current
        /// value and the edited text. When the name is null, both stay empty, so CellValidated sees
        /// them as equal and skips the duplicate check.
        /// </summary>
        private void listViewAttachmentNames_CellValidating(Object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataGridViewCell cell = listViewAttachmentNames.Rows[e.RowIndex].Cells[AttNameColumnIndex];

            m_strNewCellValue = "";
            m_strOldCellValue = "";
            
            if (cell.Value == null)
                return;

            m_strOldCellValue = cell.Value.ToString();
            m_strNewCellValue = e.FormattedValue.ToString();
        }

        /// <summary>
        /// Having a DataError handler, even an empty one, stops the grid from showing its default
        /// error dialog for a value it cannot convert or commit; the error is dropped.
        /// </summary>
        private void listViewAttachmentNames_DataError(Object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// The Remove button is usable only while at least one full row is selected.
        /// </summary>
        private void listViewAttachmentNames_SelectionChanged(Object sender, EventArgs e)
        {
            btnRemoveAttachmentName.Enabled = listViewAttachmentNames.SelectedRows.Count > 0;
        }

        /// <summary>
        /// Selects the row whose cell enters edit mode, so the row being edited counts as selected
        /// for the Remove button.
        /// </summary>
        private void listViewAttachmentNames_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridView owner = sender as DataGridView;
            if (owner != null && owner.CurrentRow != null)
                owner.CurrentRow.Selected = true;
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components in the container are disposed only on an explicit Dispose, not when
            // called from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BlockedAttachmentNamesPage));
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnAddAttachmentName = new System.Windows.Forms.Button();
            this.btnRemoveAttachmentName = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkBlockMultiExtension = new System.Windows.Forms.CheckBox();
            this.listViewAttachmentNames = new System.Windows.Forms.DataGridView();
            this.listViewAttachmentExtensions = new PMAdminControls.EmailControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listViewAttachmentNames)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = Properties.Resources.lightbulb;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnAddAttachmentName
            // 
            resources.ApplyResources(this.btnAddAttachmentName, "btnAddAttachmentName");
            this.btnAddAttachmentName.Name = "btnAddAttachmentName";
            this.btnAddAttachmentName.UseVisualStyleBackColor = true;
            this.btnAddAttachmentName.Click += new System.EventHandler(this.btnAddAttachmentName_Click);
            // 
            // btnRemoveAttachmentName
            // 
            resources.ApplyResources(this.btnRemoveAttachmentName, "btnRemoveAttachmentName");
            this.btnRemoveAttachmentName.Name = "btnRemoveAttachmentName";
            this.btnRemoveAttachmentName.UseVisualStyleBackColor = true;
            this.btnRemoveAttachmentName.Click += new System.EventHandler(this.btnRemoveAttachmentName_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listViewAttachmentExtensions);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkBlockMultiExtension
            // 
            resources.ApplyResources(this.chkBlockMultiExtension, "chkBlockMultiExtension");
            this.chkBlockMultiExtension.Name = "chkBlockMultiExtension";
            this.chkBlockMultiExtension.UseVisualStyleBackColor = true;
            this.chkBlockMultiExtension.CheckedChanged += new System.EventHandler(this.chkBlockMultiExtension_CheckedChanged);
            // 
            // listViewAttachmentNames
            // 
            this.listViewAttachmentNames.AllowUserToAddRows = false;
            this.listViewAttachmentNames.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.listViewAttachmentNames.BackgroundColor = System.Drawing.SystemColors.Window;
            this.listViewAttachmentNames.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.listViewAttachmentNames, "listViewAttachmentNames");
            this.listViewAttachmentNames.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.listViewAttachmentNames.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.listViewAttachmentNames.Name = "listViewAttachmentNames";
            this.listViewAttachmentNames.RowHeadersVisible = false;
            this.listViewAttachmentNames.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.listViewAttachmentNames.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listViewAttachmentNames.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.listViewAttachmentNames_CellBeginEdit);
            this.listViewAttachmentNames.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.listViewAttachmentNames_ColumnHeaderMouseClick);
            this.listViewAttachmentNames.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.listViewAttachmentNames_CellValidated);
            this.listViewAttachmentNames.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.listViewAttachmentNames_CellValidating);
            this.listViewAttachmentNames.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.listViewAttachmentNames_RowsAdded);
            this.listViewAttachmentNames.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.listViewAttachmentNames_DataError);
            this.listViewAttachmentNames.SelectionChanged += new System.EventHandler(this.listViewAttachmentNames_SelectionChanged);
            // 
            // listViewAttachmentExtensions
            // 
            this.listViewAttachmentExtensions.EntryFilter = PMAdminControls.EmailControl.FilterType.Item;
            resources.ApplyResources(this.listViewAttachmentExtensions, "listViewAttachmentExtensions");
            this.listViewAttachmentExtensions.Name = "listViewAttachmentExtensions";
            this.listViewAttachmentExtensions.ShowIcon = false;
            // 
            // BlockedAttachmentNamesPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.listViewAttachmentNames);
            this.Controls.Add(this.btnAddAttachmentName);
            this.Controls.Add(this.btnRemoveAttachmentName);
            this.Controls.Add(this.chkBlockMultiExtension);
            this.Controls.Add(this.groupBox1);
            this.DoubleBuffered = true;
            this.Name = "BlockedAttachmentNamesPage";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listViewAttachmentNames)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
