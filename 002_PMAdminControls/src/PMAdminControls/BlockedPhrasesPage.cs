/*
 * Edits the list of blocked phrases for one of six mail content policies. Plain-text phrases and
 * regular expressions are kept in two grids on separate tabs. The constructor picks an
 * OnGenericBlockedPhrase configuration object by policy type, and LoadData splits its phrase array
 * into two DataTables, each bound through a DataView and shadowed by a UniqueList that rejects
 * duplicates. Add, remove, in-place edit, import and export change the table and its list
 * together, and checkbox header cells mirror and set whole flag columns. Before OK, rows with
 * blank phrases or no search scope are purged after a prompt, and on OK SaveData writes both grids
 * back as one sorted array with the minimum count settings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using autoconfigLib;
using Evtenia.Utils;
using PMAdminControls.Utils;
using System.IO;
using System.Collections;
using PMAdminControls.Properties;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Data;

namespace PMAdminControls
{
    /// <summary>
    /// The Blocked Phrases page, used for the blocked phrase and offensive language
    /// policies of inbound, outbound and internal mail.
    /// </summary>
    public partial class BlockedPhrasesPage : UserControl, ISettingsPage
    {
        #region Private variables

        /// <summary>
        /// The numeric values 0 and 1 are what GetListData stores as each phrase's Type and what
        /// LoadData switches on, so reordering or inserting members changes how saved phrases load.
        /// </summary>
        enum SearchType
        {
            String,
            Regex,
        }

        /// <summary>
        /// Source of the back-end configuration that LoadData reads from and hostEvents_OnOK writes
        /// to.
        /// </summary>
        private IAdminConfigProvider iAdminConfigProvider;
        /// <summary>
        /// Chooses, in both the constructor and hostEvents_OnOK, which of the six
        /// OnGenericBlockedPhrase objects (inbound, outbound or internal; blocked phrases or
        /// offensive language) this page edits.
        /// </summary>
        private SVX_CONTENT_POLICY_TYPE svxContentPolicyType;
        /// <summary>
        /// Shadows the phrase column of m_dtString so a phrase can be rejected as a duplicate
        /// before it reaches the table; AddRow, RemoveSelectedRows, the cell validation handlers
        /// and ClearCheckboxUnusedCells update it alongside the table.
        /// </summary>
        private UniqueList m_ulstStringEntries;
        /// <summary>
        /// Same role as m_ulstStringEntries, for the regular-expression table m_dtRegex.
        /// </summary>
        private UniqueList m_ulstRegexEntries;
        /// <summary>
        /// Set by a CellValidating handler and read, then reset to empty, by the matching
        /// CellValidated handler; both grids share this pair of fields.
        /// </summary>
        private string m_strOldCellValue;
        private string m_strNewCellValue;
        /// <summary>
        /// Rows of the plain-text and regex tabs: column 0 is the phrase and columns 1 to 3 are the
        /// subject, body and attachment flags.
        /// </summary>
        private DataTable m_dtString;
        private DataTable m_dtRegex;
        /// <summary>
        /// The views the grids are bound to; btnImport_Click replaces them with new views because
        /// an import can hand back a different table.
        /// </summary>
        private DataView m_dtStringView;
        private DataView m_dtRegexView;
        /// <summary>
        /// Row index reported by a RowsAdded handler; btnAdd_Click treats -1 as "no event seen" and
        /// puts -1 back after each add.
        /// </summary>
        private int m_iCurrentRow;
        /// <summary>
        /// Position of the current cell, recorded by SetGridButtonStatus whenever the grid has
        /// rows.
        /// </summary>
        private int m_CurrentRow;
        private int m_CurrentCol;
        private ListItemSorter m_lisColumnSorter;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for the Blocked Phrases page
        /// </summary>
        /// <remarks>
        /// Called from the constructor of each page that uses this page.
        /// </remarks>
        /// <param name="iACP">An IAdminConfigProvider used as the basis for reading configuration</param>
        /// <param name="svxCPT">A SVX_CONTENT_POLICY_TYPE</param>
        public BlockedPhrasesPage(IAdminConfigProvider iACP, SVX_CONTENT_POLICY_TYPE svxCPT)
        {
            // Makes the UI culture, and with it the strings loaded from Resources, follow the
            // thread's regional culture.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            Utils.Manipulations.SetFontSize(this);

            //
            // Required for designer support.
            //
            InitializeComponent();

            // The duplicate lists must exist before LoadData runs, because its AddRow calls add
            // each loaded phrase to them.
            m_ulstStringEntries = new UniqueList();
            m_ulstRegexEntries = new UniqueList();
            // Empty strings mean no phrase edit is pending between CellValidating and
            // CellValidated.
            m_strOldCellValue = "";
            m_strNewCellValue = "";
            m_iCurrentRow = -1;
            m_lisColumnSorter = new ListItemSorter();

            // Column order is relied on everywhere else: index 0 is read as the phrase and indices
            // 1, 2 and 3 as the subject, body and attachment flags, matching the scope bits 1, 2
            // and 4.
            m_dtString = new DataTable();

            m_dtString.Columns.Add(Resources.BLK_PHRASES_PHRASE, Type.GetType("System.String"));
            // The five leading spaces are part of the column name, which AddColumns also uses as
            // header text and as the binding property name, so both tables and the grid columns
            // must agree on these exact names.
            m_dtString.Columns.Add("     " + Resources.BLK_PHRASES_SUBJECT, Type.GetType("System.Boolean"));
            m_dtString.Columns.Add("     " + Resources.BLK_PHRASES_BODYTEXT, Type.GetType("System.Boolean"));
            m_dtString.Columns.Add("     " + Resources.BLK_PHRASES_ATT, Type.GetType("System.Boolean"));
            // Columns are made by AddColumns before the view is assigned as DataSource, so binding
            // finds existing columns to fill instead of generating its own.
            m_dtStringView = new DataView(m_dtString);
            AddColumns(listViewStringPhrases, m_dtString);
            listViewStringPhrases.DataSource = m_dtStringView;
            FormsUtils.ForceCommitOnCheckBoxStateChange(listViewStringPhrases);

            // The regex table repeats the string table's layout exactly, so the same index-based
            // code serves both grids.
            m_dtRegex = new DataTable();
            m_dtRegex.Columns.Add(Resources.BLK_PHRASES_PHRASE, Type.GetType("System.String"));
            m_dtRegex.Columns.Add("     " + Resources.BLK_PHRASES_SUBJECT, Type.GetType("System.Boolean"));
            m_dtRegex.Columns.Add("     " + Resources.BLK_PHRASES_BODYTEXT, Type.GetType("System.Boolean"));
            m_dtRegex.Columns.Add("     " + Resources.BLK_PHRASES_ATT, Type.GetType("System.Boolean"));
            m_dtRegexView = new DataView(m_dtRegex);
            AddColumns(listViewRegexPhrases, m_dtRegex);
            listViewRegexPhrases.DataSource = m_dtRegexView;
            FormsUtils.ForceCommitOnCheckBoxStateChange(listViewRegexPhrases);

            //Get the admin config provider.
            this.iAdminConfigProvider = iACP;
            // From here on the policy type decides which configuration object is read; a type not
            // listed in the switch leaves both tables empty.
            this.svxContentPolicyType = svxCPT;

            //Load the Administrator configuration
            switch(this.svxContentPolicyType)
            {
                // Each case reads the OnGenericBlockedPhrase for one direction and one policy;
                // hostEvents_OnOK uses the same mapping to write it back, so a new case has to be
                // added in both places.
                case SVX_CONTENT_POLICY_TYPE.SVX_INBOUND_BLOCKED:
                    //On Blocked Phrases
                    //Inbound
                    LoadData(iAdminConfigProvider.BackEndConfig.SmtpConfig.InboundPolicies.ContentPolicy.OnBlockedPhrase);
                    break;

                case SVX_CONTENT_POLICY_TYPE.SVX_INBOUND_OFFENSIVE:
                    //On Offensive Language
                    //Inbound
                    LoadData(iAdminConfigProvider.BackEndConfig.SmtpConfig.InboundPolicies.ContentPolicy.OnOffensiveLanguage);
                    break;

                case SVX_CONTENT_POLICY_TYPE.SVX_OUTBOUND_BLOCKED:
                    //On Blocked Phrases
                    //Outbound
                    LoadData(iAdminConfigProvider.BackEndConfig.SmtpConfig.OutboundPolicies.ContentPolicy.OnBlockedPhrase);
                    break;

                case SVX_CONTENT_POLICY_TYPE.SVX_OUTBOUND_OFFENSIVE:
                    //On Offensive Language
                    //Outbound
                    LoadData(iAdminConfigProvider.BackEndConfig.SmtpConfig.OutboundPolicies.ContentPolicy.OnOffensiveLanguage);
                    break;

                case SVX_CONTENT_POLICY_TYPE.SVX_INTERNAL_BLOCKED:
                    //On Blocked Phrases
                    //Internal
                    LoadData(iAdminConfigProvider.BackEndConfig.SmtpConfig.InternalPolicies.ContentPolicy.OnBlockedPhrase);
                    break;

                case SVX_CONTENT_POLICY_TYPE.SVX_INTERNAL_OFFENSIVE:
                    //On Offensive Language
                    //Internal
                    LoadData(iAdminConfigProvider.BackEndConfig.SmtpConfig.InternalPolicies.ContentPolicy.OnOffensiveLanguage);
                    break;
            }

            // Sets the Remove button from whatever selection the string grid has once loading is
            // done.
            if (listViewStringPhrases.SelectedCells.Count > 0)
            {
                btnRemove.Enabled = true;
            }
            else
            {
                btnRemove.Enabled = false;
            }

            // Header checkbox cells can only be attached after AddColumns has created columns 1 to
            // 3, and their states are then computed from the rows just loaded.
            CreateCheckBoxHeaders();
            UpdateCheckBoxHeader(listViewRegexPhrases, SearchType.Regex);
            UpdateCheckBoxHeader(listViewStringPhrases, SearchType.String);
        }

        #endregion

        // Mono drops generated columns on a rebind (import) and makes none for a tab not yet shown: the columns are made here
        private static void AddColumns(DataGridView grid, DataTable dt)
        {
            // With generation off, the grid shows exactly the columns made here, one per table
            // column; because each binds by name, rebinding to a table with the same column names
            // reuses them.
            grid.AutoGenerateColumns = false;
            foreach (DataColumn column in dt.Columns)
            {
                // A bool column gets a checkbox column and any other type a text box column; the
                // cast gives both branches of the conditional the same type.
                DataGridViewColumn gridColumn = column.DataType == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                // The table column name serves as grid column name, header text and
                // DataPropertyName, tying each grid column to its table column by name, which is
                // what lets btnImport_Click bind a copied table without recreating columns.
                gridColumn.Name = gridColumn.HeaderText = gridColumn.DataPropertyName = column.ColumnName;
                gridColumn.ValueType = column.DataType;
                gridColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                grid.Columns.Add(gridColumn);
            }
        }
       
        /// <summary>
        /// Attaches a checkbox header cell to columns 1 to 3 of each grid; headers 0 to 2 belong to
        /// the string grid and 3 to 5 to the regex grid, in column order.
        /// </summary>
        private void CreateCheckBoxHeaders()
        {
            DatagridViewCheckBoxHeaderCell[] headers = new DatagridViewCheckBoxHeaderCell[6];

            for (int i = 0; i < 6; i++)
                headers[i] = new DatagridViewCheckBoxHeaderCell(-3);

            for (int x = 0; x < 3; x++)
            {
                listViewStringPhrases.Columns[x + 1].HeaderCell = headers[x];
                // Flag cells in both grids are left-aligned.
                listViewStringPhrases.Columns[x + 1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                listViewRegexPhrases.Columns[x + 1].HeaderCell = headers[x+3];
                listViewRegexPhrases.Columns[x + 1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            }

            // Each handler maps its header back to one grid and column: header n drives column (n
            // mod 3) + 1 of the string grid when n is below 3 and of the regex grid otherwise, so
            // header 4 sets column 2 of the regex grid.
            headers[0].OnCheckBoxClicked += new CheckBoxClickedHandler(cbHeader0_OnCheckBoxClicked);
            headers[1].OnCheckBoxClicked += new CheckBoxClickedHandler(cbHeader1_OnCheckBoxClicked);
            headers[2].OnCheckBoxClicked += new CheckBoxClickedHandler(cbHeader2_OnCheckBoxClicked);
            headers[3].OnCheckBoxClicked += new CheckBoxClickedHandler(cbHeader3_OnCheckBoxClicked);
            headers[4].OnCheckBoxClicked += new CheckBoxClickedHandler(cbHeader4_OnCheckBoxClicked);
            headers[5].OnCheckBoxClicked += new CheckBoxClickedHandler(cbHeader5_OnCheckBoxClicked);
        }

        void cbHeader0_OnCheckBoxClicked(bool state)
        {
            SetAllCheckBoxes(state, 1, this.listViewStringPhrases);
        }

        void cbHeader1_OnCheckBoxClicked(bool state)
        {
            SetAllCheckBoxes(state, 2, this.listViewStringPhrases);
        }

        void cbHeader2_OnCheckBoxClicked(bool state)
        {
            SetAllCheckBoxes(state, 3, this.listViewStringPhrases);
        }

        void cbHeader3_OnCheckBoxClicked(bool state)
        {
            SetAllCheckBoxes(state, 1, this.listViewRegexPhrases);
        }

        void cbHeader4_OnCheckBoxClicked(bool state)
        {
            SetAllCheckBoxes(state, 2, this.listViewRegexPhrases);
        }

        void cbHeader5_OnCheckBoxClicked(bool state)
        {
            SetAllCheckBoxes(state, 3, this.listViewRegexPhrases);
        }

        /// <summary>
        /// Writes the flag straight into each bound DataRow rather than into grid cells, ends any
        /// pending edit on the grid's currency manager, then recomputes that column's header state;
        /// for an empty grid only the header refresh has an effect.
        /// </summary>
        void SetAllCheckBoxes( bool state, int col, DataGridView listView )
        {
            foreach (DataGridViewRow row in listView.Rows)
                ((DataRowView)row.DataBoundItem).Row[col] = state;

            listView.BindingContext[listView.DataSource].EndCurrentEdit();
            UpdateHeader(col, listView);
        }        

        /// <summary>
        /// Recomputes the header state of each column from index 1 on; column 0 holds the phrase
        /// and has no checkbox header.
        /// </summary>
        void UpdateCheckBoxHeader(DataGridView listView, SearchType type)
        {
            if (listView.Columns != null)
            {
                int numCol = listView.Columns.Count;
                for (int col = 1; col < numCol; col++)
                    UpdateHeader(col, listView);
            }
        }

        /// <summary>
        /// Columns without a checkbox header, such as the phrase column, give null from the cast
        /// and are skipped, so callers may pass any column index.
        /// </summary>
        void UpdateHeader(int colIndex, DataGridView listView)
        {
            DatagridViewCheckBoxHeaderCell header = listView.Columns[colIndex].HeaderCell
                 as DatagridViewCheckBoxHeaderCell;

            if (header == null)
                return;           

            bool state;
            bool isDisabled;
            // FormsUtils reports the column's combined check state and whether the header is
            // disabled, and both values are handed to the header cell's ChangeSelection.
            FormsUtils.GetColumnSelectionState(listView, colIndex, out state, out isDisabled);

            header.ChangeSelection(state, isDisabled);
        }
        #region Event handling methods

        /// <summary>
        /// Runs on the host's OK event and writes both grids back into the same configuration
        /// object that the constructor's switch loaded from; removal of blank and scope-less rows
        /// is done separately by hostEvents_OnPreOK.
        /// </summary>
        private void hostEvents_OnOK ( Object sender, EventArgs e )
        {
            //Save Administrator configuration
            switch(this.svxContentPolicyType)
            {
                case SVX_CONTENT_POLICY_TYPE.SVX_INBOUND_BLOCKED:
                    //On Blocked Phrases
                    //Inbound
                    SaveData(this.iAdminConfigProvider.BackEndConfig.SmtpConfig.InboundPolicies.ContentPolicy.OnBlockedPhrase);
                    break;

                case SVX_CONTENT_POLICY_TYPE.SVX_INBOUND_OFFENSIVE:
                    //On Offensive Language
                    //Inbound
                    SaveData(this.iAdminConfigProvider.BackEndConfig.SmtpConfig.InboundPolicies.ContentPolicy.OnOffensiveLanguage);
                    break;

                case SVX_CONTENT_POLICY_TYPE.SVX_OUTBOUND_BLOCKED:
                    //On Blocked Phrases
                    //Outbound
                    SaveData(this.iAdminConfigProvider.BackEndConfig.SmtpConfig.OutboundPolicies.ContentPolicy.OnBlockedPhrase);
                    break;

                case SVX_CONTENT_POLICY_TYPE.SVX_OUTBOUND_OFFENSIVE:
                    //On Offensive Language
                    //Outbound
                    SaveData(this.iAdminConfigProvider.BackEndConfig.SmtpConfig.OutboundPolicies.ContentPolicy.OnOffensiveLanguage);
                    break;

                case SVX_CONTENT_POLICY_TYPE.SVX_INTERNAL_BLOCKED:
                    //On Blocked Phrases
                    //Internal
                    SaveData(this.iAdminConfigProvider.BackEndConfig.SmtpConfig.InternalPolicies.ContentPolicy.OnBlockedPhrase);
                    break;

                case SVX_CONTENT_POLICY_TYPE.SVX_INTERNAL_OFFENSIVE:
                    //On Offensive Language
                    //Internal
                    SaveData(this.iAdminConfigProvider.BackEndConfig.SmtpConfig.InternalPolicies.ContentPolicy.OnOffensiveLanguage);
                    break;
            }
        }

        /// <summary>
        /// Builds one array with every plain-text phrase followed by every regex phrase; each
        /// element carries its own Type, so LoadData can split them again regardless of position.
        /// The minimum count check box and value are stored alongside.
        /// </summary>
        private void SaveData ( OnGenericBlockedPhrase onGenericBlockedPhrase )
        {
            object[] objStringPhrases = GetListData(listViewStringPhrases, SearchType.String);
            object[] objRegexPhrases = GetListData(listViewRegexPhrases, SearchType.Regex);

            object[] objPhrases = new Object[objStringPhrases.Length + objRegexPhrases.Length];
            
            objStringPhrases.CopyTo(objPhrases, 0);
            objRegexPhrases.CopyTo(objPhrases, objStringPhrases.Length);
           
            onGenericBlockedPhrase.BlockedPhrasesArray = objPhrases;
            
            onGenericBlockedPhrase.MinimumWordCountEnabled = chkTakeActionCount.Checked;
            // The designer limits the NumericUpDown to 1 to 10, so the stored count lies in that
            // range.
            onGenericBlockedPhrase.MinimumWordCount = (int) numTakeActionCount.Value;
        }

        /// <summary>
        /// Sorts the grid by phrase first; the SortedList below then orders the entries by its own
        /// comparer, so the output array is in key order. SortedList.Add throws ArgumentException
        /// on a duplicate or null key, and every phrase cell is read with ToString, so the rows
        /// must hold unique, non-null phrases.
        /// </summary>
        private object[] GetListData(DataGridView dataGridView, SearchType searchType)
        {
            dataGridView.Sort(dataGridView.Columns[0], ListSortDirection.Ascending);
            IBlockedPhrase blockedPhrase = null;
            object[] blockedPhrases = new object[dataGridView.RowCount];
            SortedList phrases = new SortedList(blockedPhrases.GetLength(0));

            DataGridViewRow currentRow = new DataGridViewRow();
            // Scope is a bit mask: subject adds 1, body 2 and attachments 4, so a row with subject
            // and attachments checked gives 1 + 4 = 5, and an unchecked or null cell adds nothing.
            int searchScopes = 0;
            for (int i = 0; i < blockedPhrases.Length; i++)
            {
                currentRow = dataGridView.Rows[i];
                searchScopes = 0;

                if ( currentRow.Cells[1].Value != null && (bool) currentRow.Cells[1].Value )
                    searchScopes++;

                if ( currentRow.Cells[2].Value != null && (bool) currentRow.Cells[2].Value )
                    searchScopes += 2;

                if ( currentRow.Cells[3].Value != null && (bool) currentRow.Cells[3].Value )
                    searchScopes += 4;

                // The phrase is the key and the mask the value; the key order of the SortedList,
                // not grid order, decides the array order below.
                phrases.Add(currentRow.Cells[0].Value.ToString(), searchScopes);          
            }

            // The array length equals the grid row count, which equals the SortedList count
            // because each row added exactly one key.
            for ( int i = 0; i < blockedPhrases.Length; i++ )
            {
                blockedPhrase = new BlockedPhraseClass();
                blockedPhrase.Phrase = (string) phrases.GetKey(i);
                blockedPhrase.SearchScope = (int) phrases[blockedPhrase.Phrase];
                // Type comes from the SearchType value: 0 for String and 1 for Regex.
                blockedPhrase.Type = (int)searchType;
                blockedPhrases[i] = blockedPhrase;
            }

            return blockedPhrases;
        }

        /// <summary>
        /// Drops rows with a null or whitespace-only phrase without asking; then, if some row has
        /// no scope flag set, asks whether to delete all such rows. Returns false when the user
        /// answers No, leaving the first such row selected by CheckboxUnusedCells; returns true
        /// otherwise, including when nothing needed removal.
        /// </summary>
        private bool ClearUnusedCells( DataGridView dataGridView )
        {
            ClearUnusedTitles(dataGridView);

            if (CheckboxUnusedCells(dataGridView))
            {
                // show message
                DialogResult result = MessageBox.Show(this, Resources.BLK_PHRASES_SRCHNOTENABLED, Resources.PRODUCT_NAME,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.No)
                {
                    return false;
                }
                ClearCheckboxUnusedCells(dataGridView);
            }
            return true;
        }

        /// <summary>
        /// Computes the same scope mask as GetListData and deletes each row where it is 0, also
        /// taking its phrase out of the grid's own duplicate list, chosen by comparing the grid
        /// reference with listViewRegexPhrases.
        /// </summary>
        private void ClearCheckboxUnusedCells(DataGridView dataGridView)
        {
            DataGridViewRow currentRow = new DataGridViewRow();
            int searchScopes = 0;
            for (int i = 0; i < dataGridView.RowCount; i++)
            {
                searchScopes = 0;
                currentRow = dataGridView.Rows[i];
                if (currentRow.Cells[1].Value != null && (bool)currentRow.Cells[1].Value)
                    searchScopes++;

                if (currentRow.Cells[2].Value != null && (bool)currentRow.Cells[2].Value)
                    searchScopes += 2;

                if (currentRow.Cells[3].Value != null && (bool)currentRow.Cells[3].Value)
                    searchScopes += 4;

                if (searchScopes == 0)
                {
                    (dataGridView == listViewRegexPhrases ? m_ulstRegexEntries : m_ulstStringEntries).Remove(dataGridView[0, i].Value.ToString());
                    // The i-- after the removal makes the loop revisit the same index, which now
                    // holds the next row; with rows A and B both unchecked, A is removed at i = 0
                    // and B, shifted to 0, is checked on the next pass.
                    dataGridView.Rows.Remove(dataGridView.Rows[i--]);
                }
            }
        }

        /// <summary>
        /// Removes rows whose phrase is null or only whitespace; the same i-- pattern re-examines
        /// an index after each removal, so adjacent blank rows are all caught.
        /// </summary>
        private void ClearUnusedTitles(DataGridView dataGridView)
        {
            for (int i = 0; i < dataGridView.RowCount; i++)
            {
                if (dataGridView[0, i].Value == null)
                {
                    dataGridView.Rows.Remove(dataGridView.Rows[i--]);
                }
                else
                {
                    if (String.IsNullOrEmpty(dataGridView[0, i].Value.ToString().Trim()))
                        dataGridView.Rows.Remove(dataGridView.Rows[i--]);
                }
            }
        }

        /// <summary>
        /// Stops at the first row whose mask is 0, makes it the only selected row and returns true;
        /// returns false for an empty grid or when every row has at least one flag.
        /// </summary>
        private static bool CheckboxUnusedCells(DataGridView dataGridView)
        {
            DataGridViewRow currentRow = new DataGridViewRow();
            int searchScopes = 0;
            for (int i = 0; i < dataGridView.RowCount; i++)
            {
                searchScopes = 0;
                currentRow = dataGridView.Rows[i];
                if (currentRow.Cells[1].Value != null && (bool)currentRow.Cells[1].Value)
                    searchScopes++;

                if (currentRow.Cells[2].Value != null && (bool)currentRow.Cells[2].Value)
                    searchScopes += 2;

                if (currentRow.Cells[3].Value != null && (bool)currentRow.Cells[3].Value)
                    searchScopes += 4;

                if (searchScopes == 0)
                {
                    dataGridView.ClearSelection();
                    currentRow.Selected = true;
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Handles adding a new blocked phrase
        /// </summary>
        /// <param name="sender">The control raising the event.</param>
        /// <param name="e">The event arguments.</param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Tab index 1 is the regex tab; any other index is treated as the plain-text tab.
            if (tabControl1.SelectedIndex ==1)
            {
                // AddRow is retried with a fresh name from GetUniqueName until it succeeds; a new
                // row starts with subject and body checked and attachments unchecked.
                do
                {
                } while (!AddRow(m_ulstRegexEntries, m_dtRegex, m_ulstRegexEntries.GetUniqueName(Resources.NEW_VALUE), true, true, false));
                // Mono raises no RowsAdded for a bound row and sets no current cell: the new row is the last one
                if (m_iCurrentRow < 0)
                {
                    m_iCurrentRow = this.listViewRegexPhrases.RowCount - 1;
                    this.listViewRegexPhrases.CurrentCell = this.listViewRegexPhrases.Rows[m_iCurrentRow].Cells[0];
                }
                // The header states are refreshed because the new row's checked flags can change a
                // column's combined state, for example from all unchecked to mixed.
                UpdateCheckBoxHeader(listViewRegexPhrases, SearchType.Regex);
                SetGridButtonStatus(listViewRegexPhrases);
                this.listViewRegexPhrases.ClearSelection();
                // The new row becomes the only selection and the current cell, and BeginEdit(true)
                // opens the phrase cell with its placeholder text selected, so typing replaces it.
                this.listViewRegexPhrases.Rows[m_iCurrentRow].Selected = true;
                this.listViewRegexPhrases.CurrentCell = this.listViewRegexPhrases.Rows[m_iCurrentRow].Cells[0];
                this.listViewRegexPhrases.CurrentCell.Selected = true;
                this.listViewRegexPhrases.Focus();
                this.listViewRegexPhrases.BeginEdit(true);
                // Putting back -1 lets the next add tell whether RowsAdded fired.
                m_iCurrentRow = -1;
            }
            else
            {
                // Same sequence as the regex branch, for the plain-text grid, its table and its
                // duplicate list.
                do
                {
                } while (!AddRow(m_ulstStringEntries, m_dtString, m_ulstStringEntries.GetUniqueName(Resources.NEW_VALUE), true, true, false));
                // Mono raises no RowsAdded for a bound row and sets no current cell: the new row is the last one
                if (m_iCurrentRow < 0)
                {
                    m_iCurrentRow = this.listViewStringPhrases.RowCount - 1;
                    this.listViewStringPhrases.CurrentCell = this.listViewStringPhrases.Rows[m_iCurrentRow].Cells[0];
                }
                UpdateCheckBoxHeader(listViewStringPhrases, SearchType.String);
                SetGridButtonStatus(listViewStringPhrases);
                this.listViewStringPhrases.ClearSelection();
                this.listViewStringPhrases.Rows[m_iCurrentRow].Selected = true;
                this.listViewStringPhrases.CurrentCell = this.listViewStringPhrases.Rows[m_iCurrentRow].Cells[0];
                this.listViewStringPhrases.CurrentCell.Selected = true;
                this.listViewStringPhrases.Focus();
                this.listViewStringPhrases.BeginEdit(true);
                m_iCurrentRow = -1;
            }
            
        }

        /// <summary>
        /// Handles removing a blocked phrase
        /// </summary>
        /// <param name="sender">The control raising the event.</param>
        /// <param name="e">The event arguments.</param>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            // After the removal, the header states and the Remove button are recomputed, since the
            // remaining rows and the selection have changed.
            if (tabControl1.SelectedIndex == 1)          
            {
                RemoveSelectedRows(listViewRegexPhrases, m_ulstRegexEntries, m_dtRegex);
                UpdateCheckBoxHeader(listViewRegexPhrases, SearchType.Regex);
                SetGridButtonStatus(listViewRegexPhrases);
            }
            else
            {
                RemoveSelectedRows(listViewStringPhrases, m_ulstStringEntries, m_dtString);
                UpdateCheckBoxHeader(listViewStringPhrases, SearchType.String);
                SetGridButtonStatus(listViewStringPhrases);
            }
        }

        /// <summary>
        /// Records the current cell only when rows exist; Remove is enabled exactly when the grid
        /// has any selected cell.
        /// </summary>
        private void SetGridButtonStatus(DataGridView dataGridView)
        {
            if (dataGridView.RowCount > 0)
            {
                this.m_CurrentCol = dataGridView.CurrentCell.ColumnIndex;
                this.m_CurrentRow = dataGridView.CurrentCell.RowIndex;
            }

            if (dataGridView.SelectedCells.Count > 0)
            {
                this.btnRemove.Enabled = true;
            }
            else
            {
                this.btnRemove.Enabled = false;
            }            
        }

        /// <summary>
        /// Handles exporting of blocked phrases
        /// </summary>
        /// <param name="sender">The control raising the event.</param>
        /// <param name="e">The event arguments.</param>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Index 0 exports the plain-text grid; any other index exports the regex grid.
            if (tabControl1.SelectedIndex == 0)
            {
                ExportTabData(listViewStringPhrases, SearchType.String);
            }
            else
            {
                ExportTabData(listViewRegexPhrases, SearchType.Regex);
            }
        }

        /// <summary>
        /// Handles importing a exported blocked phrases
        /// </summary>
        /// <param name="sender">The control raising the event.</param>
        /// <param name="e">The event arguments.</param>
        private void btnImport_Click(object sender, EventArgs e)
        {
            // ImportTabData may swap the table and list through its ref parameters, so a new
            // DataView is built and bound afterwards; if the import was cancelled or failed, the
            // same table is simply rebound. The hand-made columns stay because they bind by column
            // name.
            if (tabControl1.SelectedIndex == 0)
            {
                ImportTabData(listViewStringPhrases, ref m_ulstStringEntries, ref m_dtString);
                m_dtStringView = new DataView(m_dtString);
                listViewStringPhrases.DataSource = m_dtStringView;
                UpdateCheckBoxHeader(listViewStringPhrases, SearchType.String);
            }
            else
            {
                ImportTabData(listViewRegexPhrases, ref m_ulstRegexEntries, ref m_dtRegex);
                m_dtRegexView = new DataView(m_dtRegex);
                listViewRegexPhrases.DataSource = m_dtRegexView;
                UpdateCheckBoxHeader(listViewRegexPhrases, SearchType.Regex);
            }
        }

        /// <summary>
        /// Handles checking if the editing is done for the corresponding cell
        /// </summary>
        private void listViewStringPhrases_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 0)
            {
                // Only for the Blocked Phrase Column
                return;
            }

            // Equal values, including both empty after a null cell, mean no phrase change, so the
            // duplicate list is left alone.
            if (m_strOldCellValue == m_strNewCellValue)
            {
                return;
            }

            // The new text is added to the duplicate list first; if it is already there, the error
            // is shown and the cell gets its old text back, otherwise the old text is released.
            // Renaming "spam" to "offer" while "offer" exists restores "spam".
            if (!m_ulstStringEntries.Add(m_strNewCellValue))
            {
                PMMessageBox.ShowError(Resources.BLK_PHRASES_DUPLICATE_ERR);
                listViewStringPhrases.Rows[e.RowIndex].Cells[0].Value = m_strOldCellValue;
                listViewStringPhrases.Focus();
            }
            else
            {
                m_ulstStringEntries.Remove(m_strOldCellValue);
            }
            // Clearing the pair marks the edit as finished for the next validation.
            m_strNewCellValue = "";
            m_strOldCellValue = "";
        }

        /// <summary>
        /// Handles checking before editing of the blocked phrase string
        /// </summary>
        private void listViewStringPhrases_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex != 0)
            {
                // Only for the Blocked Phrase Column
                return;
            }
            // The committed value is read from the cell and the pending text from FormattedValue,
            // for CellValidated to compare; a null cell leaves both empty, which CellValidated
            // treats as unchanged.
            DataGridViewCell cell = listViewStringPhrases.Rows[e.RowIndex].Cells[0];

            m_strNewCellValue = "";
            m_strOldCellValue = "";
            if (cell.Value == null)
            {
                return;
            }
            m_strOldCellValue = cell.Value.ToString();
            m_strNewCellValue = e.FormattedValue.ToString();
        }

        private void listViewStringPhrases_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Records where the grid placed the new row for btnAdd_Click; when several rows arrive
            // at once, only the first index is kept.
            m_iCurrentRow = e.RowIndex;            
        }

        /// <summary>
        /// Loads the blocked phrases.
        /// </summary>		
        private void LoadData ( OnGenericBlockedPhrase onGenericBlockedPhrase )
        {
            // Each element is cast to BlockedPhrase, and its scope bits 1, 2 and 4 become the
            // subject, body and attachment flags, so scope 6 gives body and attachments only.
            // Types other than 0 and 1 are skipped, and a duplicate within one type is dropped
            // because AddRow's false result is not acted on.
            BlockedPhrase blockePhrase = new BlockedPhraseClass();
            foreach (object tempBP in (object[])onGenericBlockedPhrase.BlockedPhrasesArray)
            {
                blockePhrase = (BlockedPhrase)tempBP;
                int iScope = blockePhrase.SearchScope;
                bool bSubj = ((iScope & 1) > 0);
                bool bBody = ((iScope & 2) > 0);
                bool bAttachm = ((iScope & 4) > 0);
                switch (blockePhrase.Type)
                {
                    //Normal type
                    case (int)SearchType.String:
                        AddRow(m_ulstStringEntries, m_dtString, blockePhrase.Phrase, bSubj, bBody, bAttachm);
                        
                        break;

                    //Regular Expression Type
                    case (int)SearchType.Regex:
                        AddRow(m_ulstRegexEntries, m_dtRegex, blockePhrase.Phrase, bSubj, bBody, bAttachm);
                        break;

                    default:
                        break;
                }
            }

            // Restores the minimum count check box from the stored flag.
            if (onGenericBlockedPhrase.MinimumWordCountEnabled)
            {
                chkTakeActionCount.Checked = true;
            }
            else
            {
                chkTakeActionCount.Checked = false;
            }
            // NumericUpDown.Value throws ArgumentOutOfRangeException for a value outside its range
            // of 1 to 10, so the stored count has to lie in that range.
            numTakeActionCount.Value = onGenericBlockedPhrase.MinimumWordCount;
        }

        /// <summary>
        /// Handles the user request of help
        /// </summary>
        /// <param name="hevent">Help event details</param>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            // Shows the help topic for this page's policy; base.OnHelpRequested is not called, so
            // this control's HelpRequested event is not raised from here.
            DisplayHelp();
        }

        private void DisplayHelp()
        {
            // Blocked-phrase policies of all three directions share one help topic, and
            // offensive-language policies share another.
            switch (this.svxContentPolicyType)
            {
                //Inbound
                //Outbound(Inbound based as well)
                //Internal
                case SVX_CONTENT_POLICY_TYPE.SVX_INBOUND_BLOCKED:
                case SVX_CONTENT_POLICY_TYPE.SVX_OUTBOUND_BLOCKED:
                case SVX_CONTENT_POLICY_TYPE.SVX_INTERNAL_BLOCKED:
                    //On Blocked Phrases
                    Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Resources.BlockedPhrasesPageHelp);
                    break;

                //Inbound
                //Outbound
                //Internal
                case SVX_CONTENT_POLICY_TYPE.SVX_INBOUND_OFFENSIVE:
                case SVX_CONTENT_POLICY_TYPE.SVX_OUTBOUND_OFFENSIVE:
                case SVX_CONTENT_POLICY_TYPE.SVX_INTERNAL_OFFENSIVE:
                    //On Offensive Language
                    Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Resources.OffensiveLanguagePageHelp);
                    break;
            }
        }

        #endregion

        #region ISettingsPage implementation
        /// <summary>
        /// The control to use for this settings page.
        /// </summary>
        UserControl ISettingsPage.Control
        {
            get
            {
                // The page itself is the control the host shows.
                return this;
            }
        }

        /// <summary>
        /// Registers with the host so that this page can react to OK, Help and Cancel.
        /// </summary>
        /// <param name="hostEvents">An ISettingsDialogEvents used for registration</param>
        void ISettingsPage.Register(ISettingsDialogEvents hostEvents)
        {
            //Register for the event sent by the host when the user clicks "OK".
            hostEvents.OnOK += new EventHandler(this.hostEvents_OnOK);

            //Register for the event sent by the host when the user clicks "Help".
            hostEvents.OnHelp += new EventHandler(this.hostEvents_OnHelp);

            // The pre-OK handler can stop the commit through PreOkEventArgs.DisableCommit.
            hostEvents.OnPreOK += new EventHandler<PreOkEventArgs>(hostEvents_OnPreOK);
        }

        void hostEvents_OnPreOK(object sender, PreOkEventArgs e)
        {
            // The regex grid is cleaned first; if the user keeps a scope-less row, its tab is
            // brought to the front so the selected row is visible, and the commit is disabled. The
            // string grid is checked only once the regex grid has passed.
            if (!ClearUnusedCells(listViewRegexPhrases))
            {
                this.tabControl1.SelectedIndex = 1;
                e.DisableCommit();
                return;
            }

            if (!ClearUnusedCells(listViewStringPhrases))
            {
                this.tabControl1.SelectedIndex = 0;
                e.DisableCommit();
                return;
            }
        }

       

        /// <summary>
        /// Handles the user clicking "Help"
        /// </summary>
        /// <param name="sender">The control raising the event.</param>
        /// <param name="e">The event arguments.</param>
        private void hostEvents_OnHelp ( Object sender, EventArgs e )
        {
            DisplayHelp();
        }

        #endregion

        private void listViewRegexPhrases_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click can change the selection, so the Remove button is re-evaluated.
            SetGridButtonStatus(listViewRegexPhrases);
        }

        private void listViewStringPhrases_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            SetGridButtonStatus(listViewStringPhrases);
        }

        /// <summary>
        /// Writes the flags from column 3 down to 1, so a line reads attachments, body, subject,
        /// then the phrase, and a null flag cell is written as False. With a comma separator and
        /// only subject checked, phrase "free" gives "False,False,True," followed by the phrase as
        /// formatted by FormatToDelimtedValuesFileStyle; ImportTabData reads the fields back in
        /// this order.
        /// </summary>
        private static StringBuilder GetLineFromGrid(DataGridViewRow dataGridViewRow, String sep, SearchType seachType)
        {
            StringBuilder builder = new StringBuilder();

            for( int i = 3 ; i > 0 ; i-- )
            {
                // StringBuilder.Append on a boxed bool writes "True" or "False", which bool.Parse
                // in ImportTabData accepts.
                builder.Append(dataGridViewRow.Cells[i].Value != null ? dataGridViewRow.Cells[i].Value : false);
                builder.Append( sep );            
            }
            string formattedString = StrFormat.FormatToDelimtedValuesFileStyle( dataGridViewRow.Cells[0].Value.ToString(), sep);

            builder.Append(formattedString);
            return builder;
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the Remove button in line with the grid of the newly shown tab.
            this.SetButtonStatus();
        }

        private void SetButtonStatus()
        {
            // Index 0 is the plain-text tab; any other index selects the regex grid.
            if (tabControl1.SelectedIndex == 0)
            {
                SetGridButtonStatus(listViewStringPhrases);
            }
            else
            {
                SetGridButtonStatus(listViewRegexPhrases);
            }
        }

        private void listViewRegexPhrases_SelectionChanged(object sender, EventArgs e)
        {
            this.SetButtonStatus();
        }

        public void SetFocus()
        {
            // Focuses the plain-text grid whatever tab is selected.
            listViewStringPhrases.Focus();
        }
                     
        private void listViewStringPhrases_CellClick_1(object sender, DataGridViewCellEventArgs e)
        {
            SetGridButtonStatus(listViewStringPhrases);
        }

        /// <summary>
        /// Set the remove button based on the cell selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControl1_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // When tabs switch, Remove follows the selection of the newly shown grid, so a
            // selection left on the other tab does not enable it.
            if (tabControl1.SelectedIndex == 0)
            {
                btnRemove.Enabled = IsCellSelected(listViewStringPhrases);
            }
            else
            {
                btnRemove.Enabled = IsCellSelected(listViewRegexPhrases);
            }
        }

        private bool IsCellSelected(DataGridView dgv)
        {
            if (dgv.SelectedCells.Count > 0)
            {
                return true;
            }
            return false;
        }
       
        /// <summary>
        /// Import the blocked phrases
        /// </summary>
        /// <param name="listViewPhrases">The grid the phrases are imported into</param>
        /// <param name="ulstEntries">The list of phrases already present</param>
        /// <param name="dt">The table holding the phrases</param>
        private void ImportTabData(DataGridView listViewPhrases, ref UniqueList ulstEntries, ref DataTable dt)
        {
            // bDupRemoved records that some line was dropped as a duplicate. bExpThrown starts
            // true and is set false only when a line fails to parse, which suppresses the
            // duplicates warning in finally because the parse error was already shown.
            bool bDupRemoved = false;
            bool bExpThrown = true;
            Stream myStream = null;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    MyDialogResult result = MyDialogResult.ADD;
                    if ((myStream = openFileDialog.OpenFile()) != null)
                    {
                        string sep = "";

                        // All work is done on copies of the list and table; they replace the
                        // caller's through the ref parameters only after every line has been read,
                        // so a cancelled or failed import leaves the grid's data unchanged.
                        UniqueList uFinalList = ulstEntries.Copy();
                        DataTable tFinalTable = dt.Copy();
                        // FilterIndex is 1-based: the first filter is read as tab-separated and
                        // the second as comma-separated. Any other index shows an error and
                        // returns, and finally still closes the stream.
                        switch (openFileDialog.FilterIndex)
                        {
                            case 1:
                                sep = "\t";
                                break;

                            case 2:
                                sep = ",";
                                break;

                            default:
                                PMMessageBox.ShowError(Resources.UNKNOWN_FILE_FILTER);
                                return;
                        }

                        // Only a non-empty grid asks Add or Replace. Replace empties the copies so
                        // only imported phrases remain; Add keeps the existing ones, and imported
                        // duplicates of them are dropped.
                        if (listViewPhrases.RowCount > 0)
                        {
                            result = (MyDialogResult)new AddReplaceDialog(DISPLAY_TYPE.AddReplace, Resources.ADDREPLACE_ADD, Resources.ADDREPLACE_REPLACE).ShowDialog();
                            if (result == MyDialogResult.REPLACE)
                            {
                                tFinalTable.Clear();
                                uFinalList.Clear();
                            }                            
                        }

                        ArrayList linesOfFields = StrFormat.ParseDelimitedValuesFile(myStream, sep);
                        // A null result from the parser ends the import with no change.
                        if (linesOfFields == null)
                        {
                            return;
                        }
                        // cnt is the 1-based line number quoted in the parse error message.
                        int cnt = 0;
                        foreach (object o in linesOfFields)
                        {
                            cnt++;
                            string[] fields = (string[])o;
                            
                            if (fields.Length > 0)
                            {
                                // A line whose field count is not 4 uses its first field as the
                                // phrase, with subject and body on and attachments off; a line
                                // holding only "lottery" imports that way.
                                if (fields.Length != 4)
                                {
                                    if (!AddRow(uFinalList, tFinalTable, fields[0], true, true, false))
                                    {
                                        bDupRemoved = true;
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        // A 4-field line is read as attachment, body, subject,
                                        // phrase, the order GetLineFromGrid writes. A flag that
                                        // bool.Parse rejects, such as "yes", aborts the whole
                                        // import with the line number, and the copies are
                                        // discarded.
                                        if (!AddRow(uFinalList, tFinalTable, fields[3], bool.Parse(fields[2]), bool.Parse(fields[1]), bool.Parse(fields[0])))
                                        {
                                            bDupRemoved = true;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        bExpThrown = false;
                                        String strErrorMessage = String.Format(Resources.UTILS_COULDNT_PARSE_LINE, cnt.ToString());
                                        PMMessageBox.ShowError(strErrorMessage + " \n" + Resources.UTILS_FILE_NOT_IMPORTED);
                                        return;
                                    }


                                }

                            }
                        }
                        myStream.Close();

                        // Only here do the copies become the caller's list and table.
                        ulstEntries = uFinalList;
                        dt = tFinalTable;
                    }
                }
                catch (Exception exp)
                {
                    // Any other exception, from opening the file or parsing it, is shown with the
                    // "not imported" note and leaves the caller's table and list unchanged.
                    string message = exp.Message;
                    PMMessageBox.ShowError(message + " \n" + Resources.UTILS_FILE_NOT_IMPORTED);
                }
                finally
                {
                    // The stream is closed here on every path, including early returns; it may
                    // already have been closed after a full read.
                    if (myStream != null)
                    {
                        myStream.Close();
                    }
                    if (bDupRemoved)
                    {
                        if (bExpThrown)
                        {
                            PMMessageBox.ShowWarning(Resources.BLK_PHRASES_DUPLICATES_REMOVED);
                        }
                    }
                }
            }
            // Reached only when the method did not return early, so the Remove button is refreshed
            // after a completed or cancelled import.
            SetGridButtonStatus(listViewPhrases);
        }
        
        /// <summary>
        /// Writes the blocked phrases of the grid to a file
        /// </summary>
        /// <param name="listViewPhrases"></param>
        /// <param name="searchType"></param>
        private void ExportTabData(DataGridView listViewPhrases, SearchType searchType)
        {
            // Blank and scope-less rows are removed, with the user's consent, before anything is
            // written; if the user declines, nothing is exported.
            if (!ClearUnusedCells(listViewPhrases))
            {
                return;
            }

            // Checked after the cleanup, since the cleanup itself can empty the grid.
            if (listViewPhrases.RowCount < 1)
            {
                PMMessageBox.ShowError(Resources.LIST_EMPTY);
                return;
            }

            DialogResult saveResult = saveFileDlg.ShowDialog();
            // OK with a blank file name writes nothing.
            if (saveResult == DialogResult.OK && !String.IsNullOrEmpty(saveFileDlg.FileName.Trim()))
            {
                FileStream fstream = null;
                StreamWriter streamWriter = null;
                try
                {
                    fstream = (FileStream)saveFileDlg.OpenFile();
                    streamWriter = new StreamWriter(fstream);
                    DataGridViewRow currentRow = new DataGridViewRow();
                    string sep = "";

                    // Same 1-based filter mapping as ImportTabData: 1 is tab-separated and 2
                    // comma-separated; any other index shows an error and returns, with finally
                    // closing whatever was opened.
                    switch (saveFileDlg.FilterIndex)
                    {
                        case 1:
                            sep = "\t";
                            break;

                        case 2:
                            sep = ",";
                            break;

                        default:
                            PMMessageBox.ShowError(Resources.UNKNOWN_FILE_FILTER);
                            return;
                    }

                    // One line is written per grid row, in the grid's current display order.
                    for (int i = 0; i < listViewPhrases.RowCount; i++)
                    {
                        currentRow = listViewPhrases.Rows[i];
                        StringBuilder builder = GetLineFromGrid(currentRow, sep, searchType);
                        streamWriter.WriteLine(builder);
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    PMMessageBox.ShowError(Resources.STR_SYSCFG_TOCPANE_ACCESS_DENIED);
                }
                catch (ArgumentException)
                {
                    PMMessageBox.ShowError(Resources.STR_SYSCFG_TOCPANE_INVALID_PATH);
                }
                catch (DirectoryNotFoundException)
                {
                    PMMessageBox.ShowError(Resources.STR_SYSCFG_TOCPANE_DIR_NOT_FOUND);
                }
                catch (PathTooLongException)
                {
                    PMMessageBox.ShowError(Resources.STR_SYSCFG_TOCPANE_PATH_TOO_LONG);
                }
                catch (IOException)
                {
                    // This IOException clause has to come after those for
                    // DirectoryNotFoundException and PathTooLongException, which derive from it;
                    // C# rejects a catch clause placed after one for its base type.
                    PMMessageBox.ShowError(Resources.STR_SYSCFG_TOCPANE_INCORRECT_PATH_SYNTAX);
                }
                catch (System.Security.SecurityException)
                {
                    PMMessageBox.ShowError(Resources.STR_SYSCFG_TOCPANE_REQUIRED_PERMISSIONS);
                }
                finally
                {
                    try
                    {
                        // Flushing and closing the writer before the stream makes sure buffered
                        // text reaches the file; errors while closing are logged rather than
                        // shown.
                        if (streamWriter != null)
                        {
                            streamWriter.Flush();
                            streamWriter.Close();
                        }
                        if (fstream != null)
                        {
                            fstream.Close();
                        }
                    }
                    catch (Exception exp)
                    {
                        Trace.LogErr(exp.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// If the phrases are duplicated then dont to be added
        /// </summary>
        /// <param name="ulstEntries"></param>
        /// <param name="bSubj"></param>
        /// <param name="dt"></param>
        /// <param name="bBody"></param>
        /// <param name="bAttachm"></param>
        /// <param name="strVal"></param>
        private bool AddRow(UniqueList ulstEntries, DataTable dt, String strVal, bool bSubj, bool bBody, bool bAttachm)
        {

            // The duplicate list is checked and updated first, so a phrase already present never
            // reaches the table and false is returned. True comes back only when the table also
            // accepts the row, whose values follow the table's column order: phrase, subject,
            // body, attachments.
            if (!ulstEntries.Add(strVal))
            {
                return false;
            }
            bool retVal = false;
            try
            {
                dt.Rows.Add(new object[] { strVal, bSubj, bBody, bAttachm});
                retVal = true;
            }
            catch
            {
                retVal = false;
            }

            return retVal;            
        }

        /// <summary>
        /// Remove the selected phrases
        /// </summary>
        /// <param name="listViewPhrases"></param>
        /// <param name="ulstEntries"></param>
        /// <param name="dt"></param>
        private void RemoveSelectedRows(DataGridView listViewPhrases, UniqueList ulstEntries, DataTable dt)
        {
            // Only whole selected rows count; for each, the phrase leaves the duplicate list and
            // its DataRow leaves the table, reached through the DataRowView the grid is bound to
            // via the DataView.
            string phrase = "";            
            foreach (DataGridViewRow row in listViewPhrases.SelectedRows)
            {
                phrase = row.Cells[0].Value.ToString();
                ulstEntries.Remove(phrase);
                DataRowView r = row.DataBoundItem as DataRowView;
                dt.Rows.Remove(r.Row);
            }
        }


        private void listViewRegexPhrases_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex != 0)
            {
                // Only for the Blocked Phrase Column
                return;
            }
            // Same as the plain-text handler, for the regex grid; the shared old and new value
            // fields are filled for listViewRegexPhrases_CellValidated.
            DataGridViewCell cell = listViewRegexPhrases.Rows[e.RowIndex].Cells[0];

            m_strNewCellValue = "";
            m_strOldCellValue = "";
            if (cell.Value == null)
            {
                return;
            }
            m_strOldCellValue = cell.Value.ToString();
            m_strNewCellValue = e.FormattedValue.ToString();

        }

        private void listViewRegexPhrases_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 0)
            {
                // Only for the Blocked Phrase Column
                return;
            }

            if (m_strOldCellValue == m_strNewCellValue)
            {
                return;
            }

            // Same check as the plain-text handler, against the regex duplicate list: the new text
            // is claimed first, and on a clash the error is shown and the old text restored.
            if (!m_ulstRegexEntries.Add(m_strNewCellValue))
            {
                PMMessageBox.ShowError(Resources.BLK_PHRASES_DUPLICATE_ERR);
                listViewRegexPhrases.Rows[e.RowIndex].Cells[0].Value = m_strOldCellValue;
                listViewRegexPhrases.Focus();
            }
            else
            {
                m_ulstRegexEntries.Remove(m_strOldCellValue);
            }
            m_strNewCellValue = "";
            m_strOldCellValue = "";
        }

        private void listViewRegexPhrases_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Records where the regex grid placed the new row, for btnAdd_Click.
            m_iCurrentRow = e.RowIndex;
        }

        /// <summary>
        /// Clears the sort of the string phrase view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewStringPhrases_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Sets the view's sort expression to empty whenever a column header of the plain-text
            // grid is clicked.
            m_dtStringView.Sort = "";
        }

        private void listViewStringPhrases_Sorted(object sender, EventArgs e)
        {
        }

        private void listViewRegexPhrases_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Same as the plain-text handler, for the regex view.
            m_dtRegexView.Sort = "";
        }

        private void listViewRegexPhrases_Sorted(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the selected phrases on Ctrl+C
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // 0x0100 and 0x0104 are the Win32 WM_KEYDOWN and WM_SYSKEYDOWN messages.
            int WM_KEYDOWN = 0x0100;
            int WM_SYSKEYDOWN = 0x0104;
            if ((msg.Msg == WM_KEYDOWN) || (msg.Msg == WM_SYSKEYDOWN))
            {
                switch (keyData)
                {
                    // Only exactly Ctrl+C is caught, so Ctrl+Shift+C falls through; returning true
                    // marks the key as handled, so the grid's own copy does not also run.
                    case Keys.Control | Keys.C:
                        CopySelectionToClipboard();
                        return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Copies the selected phrases of the current tab to the clipboard
        /// </summary>
        private void CopySelectionToClipboard()
        {
            // Copies from the grid of the shown tab: index 0 is plain text and any other index
            // regex.
            string data = GetSelectedTextFromGrid(tabControl1.SelectedIndex == 0 ? listViewStringPhrases : listViewRegexPhrases);

            // Clear and copy to the clipboard            
            Clipboard.Clear();
            // The clipboard is cleared first in every case; with no selected rows an empty string
            // is set.
            Clipboard.SetData(DataFormats.StringFormat, data);
        }

        /// <summary>
        /// Returns the selected phrases, one per line
        /// </summary>
        /// <param name="dataGridView"></param>
        /// <returns></returns>
        private string GetSelectedTextFromGrid(DataGridView dataGridView)
        {
            string data = "";

            // Rows are read from the last index of SelectedRows down to 0, each phrase followed by
            // CRLF, so a collection holding "a" then "b" gives "b\r\na\r\n"; only whole selected
            // rows are included.
            for (int i = dataGridView.SelectedRows.Count-1; i >= 0; i--)
            {
                data = data + dataGridView.SelectedRows[i].Cells[0].Value.ToString() + "\r\n";
            }

            return data;
        }

        private void listViewStringPhrases_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Refreshes the header of the changed column so it follows edits of single check
            // boxes; UpdateHeader skips the phrase column.
            UpdateHeader(e.ColumnIndex, sender as DataGridView);
        }

        private void listViewRegexPhrases_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Same as the plain-text handler, for the regex grid.
            UpdateHeader(e.ColumnIndex, sender as DataGridView);
        }
    }
}
