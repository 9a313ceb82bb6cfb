/*
 * Edits a list of host IP ranges and sender email addresses that is bound, through the
 * IP_SENDER_LIST value given to the constructor, to either the blocked lists or the allowed lists
 * of the SMTP configuration. Each ListView item keeps its IIPAddressRange or IEmailAddressInfo
 * object in Tag, and m_ht keeps the lowercased text of the items so duplicates can be found
 * without regard to case. Adding and editing go through HostIPAddressesOrSenderDialog, while
 * import parses a tab- or comma-delimited file into a staged list checked against a copy of m_ht
 * and commits only if every record parses. When the host raises OnOK, the items are split by Tag
 * type into two arrays and written back to the same configuration branch they were loaded from, so
 * nothing is saved unless Register was called first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using PMAdminControls.Utils;
using Evtenia.Utils;
using autoconfigLib;

namespace PMAdminControls
{
    public partial class BlockListPage : UserControl, ISettingsPage
    {
        /// <summary>
        /// Builds the page for one list type and fills it from the back-end configuration. The
        /// order matters: the culture is set before InitializeComponent, and the hash and sorter
        /// exist before any item is loaded, because every AddToList overload writes into m_ht.
        /// </summary>
        public BlockListPage(IAdminConfigProvider iACP, IP_SENDER_LIST ipSender)
        {
            // ComponentResourceManager looks up resources by CurrentUICulture, so aligning it with
            // CurrentCulture before InitializeComponent makes ApplyResources pick texts and layout
            // for the same culture used for formatting.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
            InitializeComponent();

            Validations.ValidateParam(iACP);
            iAdminConfigProvider = iACP;
            listType = ipSender;

            // The keys are lowercased item texts and the values are always null; only key
            // membership is used. Loading goes through Hashtable.Add, so two configured entries
            // whose texts differ only in case make Add throw ArgumentException here.
            m_ht = new Hashtable();
            lvwColumnSorter = new ListItemSorter();
            listHostSender.ListViewItemSorter = this.lvwColumnSorter;

            // Runs before loading, so for the Allowed list the label text and the shrunken height
            // are in place before any items appear.
            ChangeUI(listType);
            switch (listType)
            {
                case IP_SENDER_LIST.Blocked:
                    // Host ranges are added before senders, so hosts come first in the list until
                    // the Sort call below reorders the items.
                    LoadIPList(iAdminConfigProvider.BackEndConfig.SmtpConfig.BlockList.BlockedHostsListArray);
                    LoadSendersList(iAdminConfigProvider.BackEndConfig.SmtpConfig.BlockList.BlockedSendersListArray);
                    break;
                case IP_SENDER_LIST.Allowed:
                    LoadIPList(iAdminConfigProvider.BackEndConfig.SmtpConfig.AntiSpamSettings.AllowedHostsListArray);
                    LoadSendersList(iAdminConfigProvider.BackEndConfig.SmtpConfig.AntiSpamSettings.AllowedSendersListArray);
                    break;
            }
            // Sorts once with the ListItemSorter set above; ascending Sorting is needed, because
            // ListView.Sort does nothing while Sorting is None.
            listHostSender.Sorting = SortOrder.Ascending;
            listHostSender.Sort();

        }

        /// <summary>
        /// Only the Allowed list changes the layout. The advanced button is hidden, the label gets
        /// the IP prompt text, and the control gets shorter by one label line plus the button
        /// height. Example: a font height of 13.6 and a button of 23 give (int)36.6, so 36 pixels
        /// come off the height.
        /// </summary>
        private void ChangeUI(IP_SENDER_LIST listType)
        {
            if (listType == IP_SENDER_LIST.Allowed)
            {
                btnAdvanced.Visible = false;
                this.label1.Text = PMAdminControls.Properties.Resources.BLK_LIST_ENTER_IP_MSG;
                this.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height - (int)(label1.Font.GetHeight() + this.btnAdvanced.Height));
            }
        }
        /// <summary>
        /// Treats the argument as an object[] whose elements must all be IEmailAddressInfo; an
        /// element of any other type throws InvalidCastException, and a null argument makes the
        /// cast null, so reading Length throws NullReferenceException.
        /// </summary>
        private void LoadSendersList(object sendersListArray)
        {
            object[] sendersList = (object[])sendersListArray;

            for (int i = 0; i < sendersList.Length; i++)
            {
                AddToList((IEmailAddressInfo)sendersList[i]);
            }

        }


        /// <summary>
        /// Same pattern as LoadSendersList, but each element must be an IIPAddressRange.
        /// </summary>
        private void LoadIPList(object hostsListArray)
        {
            object[] hostsList = (object[])hostsListArray;

            for (int i = 0; i < hostsList.Length; i++)
            {
                AddToList((IIPAddressRange)hostsList[i]);
            }


        }

        /// <summary>
        /// Handles the HELP key or F1 keydown event
        /// </summary>
        /// <param name="hevent">An object that contains the data about which UI 
        /// item was selected when the request for help was made to the control</param>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            DisplayHelp();
        }

        /// <summary>
        /// Chooses the help topic from the list type: Allowed gets its own topic, and every other
        /// value, including Blocked, opens the block list topic in the same help file.
        /// </summary>
        private void DisplayHelp()
        {
            if (listType == IP_SENDER_LIST.Allowed)
                System.Windows.Forms.Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Properties.Resources.AllowedSendersPageHelp);
            else
                System.Windows.Forms.Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Properties.Resources.BlockListPageHelp);
        }


        #region ISettingsPage Members

        /// <summary>
        /// The host dialog shows this control itself as the page body.
        /// </summary>
        System.Windows.Forms.UserControl ISettingsPage.Control
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Subscribes exactly two host events. OnOK is what copies the edited list back into the
        /// configuration, so a page that is never registered never saves its changes.
        /// </summary>
        void ISettingsPage.Register(ISettingsDialogEvents hostEvents)
        {
            hostEvents.OnOK += new EventHandler(this.hostEvents_OnOK);            
            hostEvents.OnHelp += new EventHandler(hostEvents_OnHelp);
        }

        private void hostEvents_OnHelp(object sender, EventArgs e)
        {
            DisplayHelp();
        }

        /// <summary>
        /// Loads the default-configuration entries for the current list type through the same
        /// AddToList overloads used at construction. The current items and m_ht are not cleared
        /// first, so the defaults are appended, and any default whose lowercased text is already
        /// present makes m_ht.Add throw.
        /// </summary>
        private void hostEvents_OnRestoreDefaults(object sender, EventArgs e)
        {
            switch (listType)
            {
                case IP_SENDER_LIST.Blocked:
                    LoadIPList(iAdminConfigProvider.DefaultConfig.SmtpConfig.BlockList.BlockedHostsListArray);
                    LoadSendersList(iAdminConfigProvider.DefaultConfig.SmtpConfig.BlockList.BlockedSendersListArray);
                    break;
                case IP_SENDER_LIST.Allowed:
                    LoadIPList(iAdminConfigProvider.DefaultConfig.SmtpConfig.AntiSpamSettings.AllowedHostsListArray);
                    LoadSendersList(iAdminConfigProvider.DefaultConfig.SmtpConfig.AntiSpamSettings.AllowedSendersListArray);
                    break;
            }
        }

        private void hostEvents_OnOK(Object sender, EventArgs e)
        {
            
            ListViewItem tempItem = new ListViewItem();

            int hostCount = 0;
            int senderCount = 0;
            for (int j = 0; j < listHostSender.Items.Count; j++)
            {
                tempItem = listHostSender.Items[j];
                IIPAddressRange ipAddress = tempItem.Tag as IIPAddressRange;
                IEmailAddressInfo emailAddress = tempItem.Tag as IEmailAddressInfo;
                
                if (ipAddress != null)
                {
                    hostCount++;
                }
                else if (emailAddress != null)
                {
                    senderCount++;
                }
            }

            // Sized by the first pass, so the second pass fills every slot and no array ends with
            // null entries.
            object[] hostsList = new object[hostCount];
            object[] sendersList = new object[senderCount];

            int senderCounter = 0;
            int hostCounter = 0;

            for (int i = 0; i < listHostSender.Items.Count; i++)
            {
                tempItem = listHostSender.Items[i];
                IIPAddressRange ipAddress = tempItem.Tag as IIPAddressRange;
                IEmailAddressInfo emailAddress = tempItem.Tag as IEmailAddressInfo;

                if (ipAddress != null)
                {
                    hostsList[hostCounter] = tempItem.Tag;
                    hostCounter++;
                }
                else if (emailAddress != null)
                {

                    sendersList[senderCounter] = tempItem.Tag;
                    senderCounter++;                    

                }                
            }
            // Writes to the same branch (BlockList or AntiSpamSettings) that the constructor read
            // from, replacing both arrays as a whole.
            switch (listType)
            {
                case IP_SENDER_LIST.Blocked:

                    iAdminConfigProvider.BackEndConfig.SmtpConfig.BlockList.BlockedHostsListArray = hostsList;
                    iAdminConfigProvider.BackEndConfig.SmtpConfig.BlockList.BlockedSendersListArray = sendersList;
                    break;
                case IP_SENDER_LIST.Allowed:
                    iAdminConfigProvider.BackEndConfig.SmtpConfig.AntiSpamSettings.AllowedHostsListArray = hostsList;
                    iAdminConfigProvider.BackEndConfig.SmtpConfig.AntiSpamSettings.AllowedSendersListArray = sendersList;
                    break;
            }
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Sorting is switched off before the dialog opens because, while a ListView has Sorting
        /// other than None, Items.Add inserts at the sorted position; with None the new entry is
        /// appended at the end. The duplicate check and the update of the list and m_ht both happen
        /// inside AddToList.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            listHostSender.Sorting = SortOrder.None;
            HostIPAddressesOrSenderDialog dlg = new HostIPAddressesOrSenderDialog();            
            dlg.ShowDialog();
            if (dlg.DialogResult == DialogResult.OK)
            {
                AddToList(dlg);
            }
            listHostSender.Focus();
        }

        
        /// <summary>
        /// Edits the first selected item. The dialog is prefilled from the item's Tag object:
        /// IsIPAddress and Update come first so the dialog shows the matching fields, and then the
        /// values are copied in, with empty end address or comment left unset. On OK a fresh item
        /// is built from the dialog and swapped in by ReplaceEditedItem. Any exception, including
        /// an empty selection, is caught below, and the list just regains focus.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                this.listHostSender.Sorting = SortOrder.None;
                HostIPAddressesOrSenderDialog dlg = new HostIPAddressesOrSenderDialog();

                // With nothing selected, indexing SelectedItems throws
                // ArgumentOutOfRangeException, which the catch block below absorbs.
                ListViewItem listViewItemToBeEdited = this.listHostSender.SelectedItems[0];

                Object o = listViewItemToBeEdited.Tag;
                IIPAddressRange ipAddress = o as IIPAddressRange;
                IEmailAddressInfo emailAddress = o as IEmailAddressInfo;
                if (ipAddress != null)
                {                    
                    dlg.IPAddressFrom = ipAddress.StartIPAddress;
                    dlg.IsIPAddress = true;//Should set this to true in order to show IPAddress boxes instead Sender box
                    dlg.Update();
                    if (!String.IsNullOrEmpty(ipAddress.EndIPAddress))
                    {
                        dlg.IPAddressTo = ipAddress.EndIPAddress;
                    }
                    if (!String.IsNullOrEmpty(ipAddress.Comment))
                    {
                        dlg.StrComments = ipAddress.Comment;
                    }
                }
                else if (emailAddress != null)
                {
                    dlg.IsIPAddress = false;//Should set this to false in order to show sender box instead IPAddress
                    dlg.Update();
                    dlg.StrSender = emailAddress.EmailAddress;

                    if (!String.IsNullOrEmpty(emailAddress.Comment))
                    {
                        dlg.StrComments = emailAddress.Comment;
                    }
                }
                else
                {
                    // Reached only if a Tag holds neither an IP range nor an email object; the
                    // throw lands in the catch below, so the list stays unchanged.
                    throw new InvalidCastException("Internal Error keeping state of blocked items list");
                }
                
                dlg.ShowDialog();
                if (dlg.DialogResult == DialogResult.OK)
                {
                    ListViewItem newItem = CreateListViewItem(dlg);
                    ReplaceEditedItem(listViewItemToBeEdited, newItem);
                }

                listHostSender.Focus();
            }
            catch (Exception x)
            {
                x.Message.ToString();
                listHostSender.Focus();
            }
        }


        /// <summary>
        /// Determine whether the item, that we are trying to add already exists or not.
        /// </summary>
        /// <param name="newItem"></param>
        /// <param name="ht"></param>
        /// <returns></returns>
        private bool ItemAlreadyExists(ListViewItem newItem, System.Collections.Hashtable ht)
        {
            return ht.Contains(newItem.Text.ToLower());
        }

        /// <summary>
        /// Replaces edited item in the same location, with proper checks and keeps
        /// internal hash in sync
        /// </summary>
        /// <param name="oldItem"></param>
        /// <param name="newItem"></param>
        /// <returns></returns>
        private void ReplaceEditedItem(ListViewItem oldItem, ListViewItem newItem)
        {
            // Swaps an edited item in at the old item's index while keeping m_ht in step. If the
            // lowercased text is unchanged, for example only the comment or the letter case
            // differs, the hash is left alone. Otherwise the new key must be free: it is added
            // before the old key is removed. If the new text duplicates another entry, an error is
            // shown and the old item stays as it was.
            string strOldItemText = oldItem.Text;
            string strNewItemText = newItem.Text;
            if (strOldItemText.ToLower() != strNewItemText.ToLower())
            {
                if (!m_ht.Contains(strNewItemText.ToLower()))
                {
                    //insert new text
                    m_ht.Add(strNewItemText.ToLower(), null);
                    //remove old text
                    m_ht.Remove(strOldItemText.ToLower());
                }
                else
                {
                    PMMessageBox.ShowError(PMAdminControls.Properties.Resources.BLK_LIST_DUPLICATE);
                    return;
                }
            }
            // Assigning through the index keeps the item in the same position instead of moving it
            // to the end; oldItem must still belong to a ListView for its ListView property to be
            // set.
            oldItem.ListView.Items[oldItem.Index] = newItem;
        }

        /// <summary>
        /// Double-click is routed to editing only when an item is selected.
        /// </summary>
        private void listHostSender_DoubleClick(object sender, EventArgs e)
        {
            if (listHostSender.SelectedItems.Count > 0)
                btnEdit_Click(sender, e);
        }

        /// <summary>
        /// Removes every selected item together with its hash key. The loop runs from the last
        /// selected index down to 0 because each removal shrinks SelectedItems; counting down keeps
        /// the remaining indices valid. Example: with 3 selected, it removes indices 2, 1, then 0.
        /// The key is removed before the item, while the item's text is still reachable through the
        /// selection.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            int noOfItemsToBeRemoved = listHostSender.SelectedItems.Count;

            for (int i = noOfItemsToBeRemoved - 1; i >= 0; i--)
            {
                try
                {
                    m_ht.Remove(listHostSender.SelectedItems[i].Text.ToLower());
                    listHostSender.SelectedItems[i].Remove();
                }
                catch (Exception x)
                {
                    x.Message.ToString();
                }
            }
            listHostSender.Focus();
        }

        /// <summary>
        /// Copies each entry's key and value into a new Hashtable, so adding or clearing keys in
        /// the copy leaves the source untouched. Here keys are strings and values null, so sharing
        /// the references has no effect.
        /// </summary>
        private Hashtable DeepCopyHashTable(Hashtable src)
        {
            Hashtable ret = new Hashtable();
            foreach (DictionaryEntry de in src)
            {
                ret.Add(de.Key, de.Value);
            }
            return ret;
        }

        /// <summary>
        /// Imports entries from a delimited text file. The delimiter comes from the chosen filter,
        /// where FilterIndex is 1-based: 1 is tab and 2 is comma. Records are staged in
        /// m_lstListViewItem and checked against a copy of m_ht, so a parse failure on any record
        /// leaves the visible list and m_ht unchanged. Duplicates are skipped silently during
        /// staging and reported in one warning after a successful import.
        /// </summary>
        [STAThread]
        private void btnImport_Click(object sender, EventArgs e)
        {
            // finishedWithExit stays true only when no record failed to parse and file access was
            // not denied; it both gates the commit and gates the duplicate warning.
            bool foundDups = false;
            bool finishedWithExit = true;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                System.IO.Stream myStream = null;

                // create a copy of the current hash to use when processing the file
                Hashtable tempHashTable = DeepCopyHashTable(m_ht);

                try
                {
                    if ((myStream = openFileDialog.OpenFile()) != null)
                    {
                        using (myStream)
                        {
                            string delimiter = "";
                            switch (openFileDialog.FilterIndex)
                            {
                                case 1: delimiter = "\t"; //Text file with Tab delimited values
                                    break;
                                case 2: delimiter = ","; //Text file with Comma separated values
                                    break;
                                default:
                                    PMMessageBox.ShowError(PMAdminControls.Properties.Resources.UNKNOWN_FILE_FILTER);
                                    return;
                            }

                            MyDialogResult dialogResult = MyDialogResult.ADD; //Just to assume some default value
                            if (this.listHostSender.Items.Count > 0)
                            {
                                // The Add/Replace question is asked only when the list already has
                                // items. Any result other than REPLACE keeps the current items and
                                // imports on top of them.
                                dialogResult = (MyDialogResult)(new AddReplaceDialog(DISPLAY_TYPE.AddReplace, PMAdminControls.Properties.Resources.ADDREPLACE_ADD, PMAdminControls.Properties.Resources.ADDREPLACE_REPLACE)).ShowDialog();

                                if (dialogResult == MyDialogResult.REPLACE)
                                {
                                    // Clearing only the temporary hash means records are checked
                                    // just against each other; the real list and m_ht are cleared
                                    // later, and only if parsing succeeds.
                                    tempHashTable.Clear();
                                }
                            }


                            ArrayList list = StrFormat.ParseDelimitedValuesFile(myStream, delimiter); // returns null when nothing was attempted to load

                            if (list == null)
                            {
                                // This return, like the unknown-filter return above, exits the
                                // method entirely, so the button disabling and focus at the end of
                                // the method are skipped.
                                return;
                            }


                            // Counts records from 1 so the error message can name the record that
                            // failed.
                            int lineCount = 0;
                            // process a temporary list of items
                            m_lstListViewItem = new List<ListViewItem>();
                            foreach (string[] fields in list)
                            {
                                bool duplicateFound=false;
                                lineCount++;
                                try
                                {
                                    duplicateFound = AddToTempList(fields, tempHashTable);
                                    // Once any record has been a duplicate, foundDups stays true
                                    // for the rest of the file.
                                    foundDups = foundDups ? true : duplicateFound;
                                }
                                catch (Exception x)
                                {
                                    string msgPrefix = string.Format(PMAdminControls.Properties.Resources.UTILS_COULDNT_PARSE_LINE, lineCount.ToString());
                                    PMMessageBox.ShowError(msgPrefix + " \n" + x.Message + " \n" + PMAdminControls.Properties.Resources.UTILS_FILE_NOT_IMPORTED);
                                    finishedWithExit = false;
                                    // The first unparsable record aborts the whole import; nothing
                                    // staged so far is committed.
                                    break;

                                }
                            }

                            // if there were no failures, commit to the list/hash
                            if (finishedWithExit) 
                            {
                                // In Replace mode the visible list and m_ht are emptied only now,
                                // after every record has parsed.
                                if (dialogResult == MyDialogResult.REPLACE)
                                {
                                    m_ht.Clear();
                                    listHostSender.Items.Clear();
                                }

                                AddItemsToList();
                            }

                        }
                    }
                }
                catch (UnauthorizedAccessException)
                {                   
                    PMMessageBox.ShowError(PMAdminControls.Properties.Resources.FILE_ERROR_ACCESS_DENIED);
                    finishedWithExit = false;
                }
                // Nothing is selected after an import, so Edit and Remove are disabled to match.
                btnRemove.Enabled = false;
                btnEdit.Enabled = false;
            }
            listHostSender.Focus();

            if (foundDups)
            {
                if (finishedWithExit)
                    PMMessageBox.ShowWarning(PMAdminControls.Properties.Resources.BLK_PHRASES_DUPLICATES_REMOVED);
            }
        }

        /// <summary>
        /// ChangeUI hides this button for the Allowed list, so this is reached only for the blocked
        /// list.
        /// </summary>
        private void btnAdvanced_Click(object sender, EventArgs e)
        {
            PageManager.ShowBlockListAdvancedPage(iAdminConfigProvider);
        }

        /// <summary>
        /// The only AddToList overload that checks for duplicates: if the lowercased text is
        /// already in m_ht, an error is shown and nothing is added. Otherwise the item and its key
        /// are added together, which keeps the list and the hash in step.
        /// </summary>
        private void AddToList(HostIPAddressesOrSenderDialog hostIPAddressOrSenderDlg)
        {
            ListViewItem newItem = CreateListViewItem(hostIPAddressOrSenderDlg);

            if (ItemAlreadyExists(newItem, m_ht))
            {
                PMMessageBox.ShowError(PMAdminControls.Properties.Resources.BLK_LIST_DUPLICATE);
                return;
            }

            listHostSender.Items.Add(newItem);
            m_ht.Add(newItem.Text.ToLower(), null);
        }


        /// <summary>
        /// Add to list of items from Blocked Hosts List
        /// </summary>
        /// <param name="ipAddress"></param>
        private void AddToList(IIPAddressRange ipAddress)
        {
            // Adds a configured IP range without a duplicate check; the item is added to the list
            // before Hashtable.Add, so a repeated key throws only after the item is already shown.
            ListViewItem newItem = CreateListViewItem(ipAddress);

            listHostSender.Items.Add(newItem);
            m_ht.Add(newItem.Text.ToLower(), null);
        }

        /// <summary>
        /// Add to list of items from Blocked Senders List
        /// </summary>
        /// <param name="emailAddress"></param>
        private void AddToList(IEmailAddressInfo emailAddress)
        {
            // Same as the IP overload, for a configured sender address.
            ListViewItem newItem = CreateListViewItem(emailAddress);

            listHostSender.Items.Add(newItem);
            m_ht.Add(newItem.Text.ToLower(), null);
        }

        private bool AddToTempList(string[] fields, System.Collections.Hashtable ht)
        {
            ListViewItem newItem = CreateListViewItem(fields);

            if (ItemAlreadyExists(newItem, ht))
            {
                return true;
            }

            m_lstListViewItem.Add(newItem);
            ht.Add(newItem.Text.ToLower(), null);
            return false;
        }

        /// <summary>
        /// Commits the staged items. Their keys are unique within the temporary hash, which started
        /// as a copy of m_ht in Add mode or as empty with m_ht also cleared in Replace mode, so
        /// these Hashtable.Add calls find no existing key.
        /// </summary>
        private void AddItemsToList()
        {
            foreach (ListViewItem item in m_lstListViewItem)
            {
                listHostSender.Items.Add(item);
                m_ht.Add(item.Text.ToLower(), null);
            }
        }

        #endregion

        /// <summary>
        /// Keeps the buttons matched to the selection: with none selected both are off, with one
        /// both are on, and with two or more only Remove is on, because editing works on a single
        /// item.
        /// </summary>
        private void SetListCntrlButtons()
        {
            switch (listHostSender.SelectedItems.Count)
            {
                case 0:
                    btnEdit.Enabled = false;
                    btnRemove.Enabled = false;
                    break;

                case 1:
                    btnEdit.Enabled = true;
                    btnRemove.Enabled = true;
                    break;

                default:
                    btnEdit.Enabled = false;
                    btnRemove.Enabled = true;
                    break;
            }
        }

        private void BlockListPage_Load(object sender, EventArgs e)
        {
            SetListCntrlButtons();
        }

        private void listHostSender_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetListCntrlButtons();
        }

        private void listHostSender_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            SetListCntrlButtons();
        }

        /// <summary>
        /// The numeric values are written as the third column on export and read back on import.
        /// UNKNOWN (0), or a missing column, makes the importer try an IP range first and fall back
        /// to an email address.
        /// </summary>
        private enum AddressType
        {
            UNKNOWN = 0,
            IP_ADDRESS = 1,
            EMAIL_ADDRESS = 2,
        }

        private delegate long GetLineNumberHandler();

        /// <summary>
        /// Writes every item as one line of text, comment and type code joined by the chosen
        /// delimiter, with text and comment passed through
        /// StrFormat.FormatToDelimtedValuesFileStyle. Example with tab: an IP range line ends in
        /// "1", and a sender line ends in "2". An item with no comment sub-item writes an empty
        /// comment field. An empty list shows an error before any dialog opens, and cancelling or
        /// entering a blank name writes nothing.
        /// </summary>
        [STAThread]
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (listHostSender.Items.Count < 1)
            {
                PMMessageBox.ShowError(PMAdminControls.Properties.Resources.LIST_EMPTY);
                return;
            }

            string delimiter = "";

            if (saveFileDlg.ShowDialog() != DialogResult.OK ||
                String.IsNullOrEmpty(saveFileDlg.FileName.Trim()))
            {
                listHostSender.Focus();
                return;
            }

            System.IO.FileStream myStream = null;
            System.IO.StreamWriter writeOut = null;

            try
            {
                // The file is created here, before the filter is checked, so the unknown-filter
                // return below still leaves a file behind, which the finally block closes.
                myStream = (System.IO.FileStream)saveFileDlg.OpenFile();
                writeOut = new System.IO.StreamWriter(myStream);

                switch (saveFileDlg.FilterIndex)
                {
                    case 1: delimiter = "\t"; //Text file with Tab delimited values
                        break;
                    case 2: delimiter = ",";  //Text file with Comma separated values
                        break;
                    default:
                        PMMessageBox.ShowError(PMAdminControls.Properties.Resources.UNKNOWN_FILE_FILTER);
                        return;
                }

                for (int i = 0; i < listHostSender.Items.Count; i++)
                {
                    ListViewItem item = listHostSender.Items[i];
                    IIPAddressRange ipAddress = item.Tag as IIPAddressRange;
                    IEmailAddressInfo emailAddress = item.Tag as IEmailAddressInfo;

                    AddressType at = AddressType.UNKNOWN;
                    if (ipAddress != null)
                    {
                        at = AddressType.IP_ADDRESS;
                    }
                    else if (emailAddress != null)
                    {
                        at = AddressType.EMAIL_ADDRESS;
                    }

                    string comment;
                    // CreateListViewItem adds the comment sub-item only when a comment exists, so
                    // an item may have just its main column.
                    if (item.SubItems.Count == 1)
                    {
                        comment = "";
                    }
                    else
                    {
                        comment = item.SubItems[1].Text;
                    }
                    writeOut.WriteLine(
                        StrFormat.FormatToDelimtedValuesFileStyle(item.Text, delimiter) + delimiter +
                        StrFormat.FormatToDelimtedValuesFileStyle(comment, delimiter) + delimiter +
                        ((int)at).ToString());


                }
            }
            catch (UnauthorizedAccessException)
            {
                PMMessageBox.ShowError(PMAdminControls.Properties.Resources.STR_SYSCFG_TOCPANE_ACCESS_DENIED);
            }
            catch (ArgumentException)
            {
                PMMessageBox.ShowError(PMAdminControls.Properties.Resources.STR_SYSCFG_TOCPANE_INVALID_PATH);
            }
            catch (System.IO.DirectoryNotFoundException)
            {
                // DirectoryNotFoundException and PathTooLongException derive from IOException and
                // have to stay above its catch, since C# rejects a catch for a derived type placed
                // after one for its base.
                PMMessageBox.ShowError(PMAdminControls.Properties.Resources.STR_SYSCFG_TOCPANE_DIR_NOT_FOUND);
            }
            catch (System.IO.PathTooLongException)
            {
                PMMessageBox.ShowError(PMAdminControls.Properties.Resources.STR_SYSCFG_TOCPANE_PATH_TOO_LONG);
            }
            catch (System.IO.IOException)
            {
                PMMessageBox.ShowError(PMAdminControls.Properties.Resources.STR_SYSCFG_TOCPANE_INCORRECT_PATH_SYNTAX);
            }
            catch (System.Security.SecurityException)
            {
                PMMessageBox.ShowError(PMAdminControls.Properties.Resources.STR_SYSCFG_TOCPANE_REQUIRED_PERMISSIONS);
            }
            finally
            {
                // make sure no resources are held in any failure case
                try
                {
                    // Flushing the writer before closing pushes buffered lines into the stream;
                    // failures while closing are only logged, so the user sees at most the earlier
                    // error message.
                    if (writeOut != null)
                    {
                        writeOut.Flush();
                        writeOut.Close();
                    }
                    if (myStream != null)
                    {
                        myStream.Close();
                    }
                }
                catch (Exception x)
                {
                    Trace.LogErr(x.ToString());
                }

            }
            listHostSender.Focus();
        }


        #region Sorting the ListView by columns
        /// <summary>
        /// Item comparer assigned in the constructor and reused for column-click sorting.
        /// </summary>
        private ListItemSorter lvwColumnSorter;
        /// <summary>
        /// Lowercased texts of every item in the ListView, with null values; AddToList,
        /// ReplaceEditedItem, btnRemove_Click and the import commit all update it so that it
        /// matches the list.
        /// </summary>
        private Hashtable m_ht;
        /// <summary>
        /// Items parsed from the most recent import, replaced on each import and added to the list
        /// only when all records parse.
        /// </summary>
        private List<ListViewItem> m_lstListViewItem;
        IAdminConfigProvider iAdminConfigProvider;
        IP_SENDER_LIST listType;

        /// <summary>
        /// Sorts once by the clicked column, then turns automatic sorting off again by setting
        /// Sorting to None and removing the sorter. Without that reset, later Add calls would
        /// insert items at sorted positions instead of appending them.
        /// </summary>
        private void listHostSender_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            lvwColumnSorter.SetSortOrder(e.Column);
            // Set the ListViewItemSorter property to the column sorter.
            this.listHostSender.ListViewItemSorter = this.lvwColumnSorter;
            // Call the sort method to manually sort.
            this.listHostSender.Sorting = SortOrder.Ascending;
            this.listHostSender.Sort();
            // Set the ListViewItemSorter property to null.
            this.listHostSender.Sorting = SortOrder.None;
            this.listHostSender.ListViewItemSorter = null;
            
        }

        #endregion



        #region Methods


        /// <summary>
        /// Method to get a trimmed string
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        private string NoNullAndTrim(string ipAddress)
        {
            if (ipAddress == null)
            {
                 return "";
            }
            ipAddress = ipAddress.Trim();
            return ipAddress;
        }

        private ListViewItem CreateListViewItem(IIPAddressRange ipAddress)
        {
            StringBuilder str = new StringBuilder();
            str.Append(ipAddress.StartIPAddress);
            if (!String.IsNullOrEmpty(ipAddress.EndIPAddress))
            {
                str.Append("-");
                str.Append(ipAddress.EndIPAddress);
            }

            ListViewItem item = new ListViewItem(str.ToString());
            item.Tag = ipAddress;
            if (!String.IsNullOrEmpty(ipAddress.Comment))
            {
                item.SubItems.Add(ipAddress.Comment);
            }
            return item;

        }


        /// <summary>
        /// method to display the Blocked and Allowed Senders list.
        /// </summary>
        /// <param name="emailAddress"></param>
        /// <returns></returns>
        private ListViewItem CreateListViewItem(IEmailAddressInfo emailAddress)
        {
            // The email address itself is the item text, and therefore the duplicate key.
            ListViewItem item = new ListViewItem(emailAddress.EmailAddress);
            item.Tag = emailAddress;

            if (!String.IsNullOrEmpty(emailAddress.Comment))
            {
                item.SubItems.Add(emailAddress.Comment);
            }
            return item;

        }

        private ListViewItem CreateListViewItem(string[] fields)
        {
            // throws exception if some problem with line
            try
            {
                // trim all fields
                for (int i = 0; i < fields.Length; i++)
                {
                    fields[i] = fields[i].Trim();
                }
                // check for empty string
                if (fields.Length == 0 || string.IsNullOrEmpty(fields[0]))
                {
                    throw new ArgumentException("Block list item cannot be empty");
                }
                // can't have more than 3 fields, the 3rd field being the
                // Address Type that is not visible to the user
                if (fields.Length > 3)
                {
                    throw new ArgumentException("Too many fields");
                }

                // default to undetermined
                AddressType address_type = AddressType.UNKNOWN;

                // if AddressType available, use it
                if (fields.Length == 3)
                {
                    // A non-numeric third field makes int.Parse throw FormatException, which the
                    // outer catch wraps like any other failure.
                    address_type = (AddressType)int.Parse(fields[2]);
                }

                // try to parse if not defined as email
                if (address_type == AddressType.UNKNOWN || address_type == AddressType.IP_ADDRESS)
                {
                    // try to parse as an IP range
                    string[] ips;
                    // The parsed parts come back in ips: ips[0] is the start address, and a second
                    // element, when present, is the end address.
                    if (EmailUtils.IsIPRangeFormat(fields[0], out ips))
                    {
                        IPAddressRangeClass ipAddress = new IPAddressRangeClass();
                        ipAddress.StartIPAddress = ips[0];
                        if (ips.Length == 2)
                        {
                            ipAddress.EndIPAddress = ips[1];
                        }

                        // if there is a comment, pull it out
                        if (fields.Length > 1)
                        {
                            ipAddress.Comment = fields[1];
                        }

                        // return list view item created from parsed fields
                        return CreateListViewItem(ipAddress);
                    }

                    // allow to parse IP even if not agreed on, but fail otherwise
                    if (address_type == AddressType.IP_ADDRESS)
                    {
                        throw new ArgumentException("IPAddress invalid");
                    }

                    // Falls through to the email branch below; the email text is not validated
                    // here.
                    address_type = AddressType.EMAIL_ADDRESS;
                }

                if (address_type == AddressType.EMAIL_ADDRESS)
                {
                    EmailAddressInfoClass emailAddress = new EmailAddressInfoClass();
                    emailAddress.EmailAddress = fields[0];
                    if (fields.Length > 1)
                    {
                        emailAddress.Comment = fields[1];
                    }

                    return CreateListViewItem(emailAddress);
                }

                // Reached only for a type code other than 0, 1 or 2, such as 3.
                throw new Exception("Invalid file format");
            }
            catch (Exception x)
            {
                // delegate exception to parsing exception
                throw new ParsingException(x, fields);
            }
        }

        private ListViewItem CreateListViewItem(HostIPAddressesOrSenderDialog dialog)
        {
            if (dialog.IPAddressEnabled)
            {
                IPAddressRangeClass ipAddress = new IPAddressRangeClass();
                ipAddress.StartIPAddress = NoNullAndTrim(dialog.IPAddressFrom);
                ipAddress.EndIPAddress = NoNullAndTrim(dialog.IPAddressTo);

                // Verify that the IP's are valid, can be done before (during setting of the property), just double checking :)
                if (!Evtenia.Utils.EmailUtils.IsValidIP(ipAddress.StartIPAddress) ||  
                    (!Evtenia.Utils.EmailUtils.IsValidIP(ipAddress.EndIPAddress) && !String.IsNullOrEmpty(ipAddress.EndIPAddress)))
                {
                    throw new ArgumentException("IPAddress invalid");
                }

                ipAddress.Comment = NoNullAndTrim(dialog.StrComments);
                return CreateListViewItem(ipAddress);
            }
            else
            {
                EmailAddressInfoClass emailAddress = new EmailAddressInfoClass();
                emailAddress.EmailAddress = NoNullAndTrim(dialog.StrSender);
                emailAddress.Comment = NoNullAndTrim(dialog.StrComments);
                return CreateListViewItem(emailAddress);
            }
        }
        #endregion

    }

    /// <summary>
    /// Carries the offending record's fields with the failure. In the wrapping constructor the
    /// message is copied from the inner exception, so the import error shows the underlying reason,
    /// such as "Too many fields". Fields returns the same array, already trimmed by
    /// CreateListViewItem.
    /// </summary>
    internal class ParsingException : Exception
    {
        private string[] fields;

        /// <summary>
        /// Formatting with "{0}" passes the message through unchanged.
        /// </summary>
        public ParsingException(string message, string[] fields)
            : base(string.Format("{0}", message))
        {
            this.fields = fields;
        }

        public ParsingException(Exception innerException, string[] fields)
            : base(string.Format("{0}", innerException.Message), innerException)
        {
            this.fields = fields;
        }

        public string[] Fields
        {
            get
            {
                return fields;
            }
        }
    }
}
