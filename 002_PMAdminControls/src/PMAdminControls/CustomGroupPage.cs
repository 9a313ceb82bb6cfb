/*
 * A settings page for editing one custom group in the directory reached through IAdminManager.
 * InitialiseData stores the manager and loads the group's name, description and members into the
 * text boxes and list view; each list item's Tag holds a member's unique identifier. Add, Remove,
 * Import (a text file of email addresses) and Export change or read only the list view. The
 * directory group is written back only in PreOkEvent, which the host triggers through the pre-OK
 * event hooked in Register. m_strUID is the shared state: null means a new group is created on
 * save. If the server connection is lost, OnDismiss is raised.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using PMAdminControls.Properties;
using PMAdminControls.Utils;
using System.Threading;

namespace PMAdminControls
{
	public partial class CustomGroupPage : UserControl, ISettingsPage2
    {
        #region Member Variables

        /// <summary>
        /// Identifier of the group being edited. It is set only when PopulateUsersAndGroupsList
        /// finds the group, and stays null otherwise. btnAdd_Click and PreOkEvent read null as "new
        /// group".
        /// </summary>
        string m_strUID;
        /// <summary>
        /// Installed as the list's sorter here; the column-click handler assigns it again before
        /// each sort and then removes it.
        /// </summary>
        ListItemSorter lvwColumnSorter;
        /// <summary>
        /// Set by InitialiseData. Every directory access in this class goes through its Call
        /// method, so InitialiseData must run before any handler or PreOkEvent.
        /// </summary>
        IAdminManager m_iAdminManager;

        #endregion

        #region Construction/Destruction

        public CustomGroupPage()
		{
            // ComponentResourceManager looks up resources by the current UI culture. It has to
            // match the regional culture before InitializeComponent applies the localized
            // resources.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);

            InitializeComponent();

            lvwColumnSorter = new ListItemSorter();
            // The sorter must be attached after InitializeComponent, because the list view does
            // not exist before then.
            lstviewUsersAndGroups.ListViewItemSorter = lvwColumnSorter;

            // make sure the remove button is disabled, since the listview is initially empty
            DoButtonLogic();
            
            // sort listview
			if (lstviewUsersAndGroups.Items.Count > 0) {
				lvwColumnSorter.SetSortOrder(lstviewUsersAndGroups.Columns[0].Index);
				lstviewUsersAndGroups.Sorting = SortOrder.Ascending;
				lstviewUsersAndGroups.Sort();
			}
		}

		#endregion
        
        #region Initialisation

        /// <summary>
        /// The manager is stored first because PopulateUsersAndGroupsList uses it inside its
        /// lambda.
        /// </summary>
        public void InitialiseData(string strUID, IAdminManager iAdminMgr)
        {
            m_iAdminManager = iAdminMgr;
            PopulateUsersAndGroupsList(strUID);
        }

        void PopulateUsersAndGroupsList(string strUID)
        {
            // A null or empty UID leaves the fields blank and m_strUID null, so saving later
            // creates a new group instead of updating one.
            if (!String.IsNullOrEmpty(strUID))
            {
                m_iAdminManager.Call<PMDirectoryLib.IPMDirectory>(iPMDir =>
                    {
                        // clear the list box first
                        lstviewUsersAndGroups.Items.Clear();
                        
                        PMDirectoryLib.IPMDirectoryObject iPmDirGroup = (PMDirectoryLib.IPMDirectoryObject)
                            iPMDir.GetObjectFromUniqueIdentifier(strUID);
                        
                        // If the UID no longer resolves, the list has already been cleared, but
                        // the name, description and m_strUID are left as they were.
                        if (iPmDirGroup != null)
                        {
                            // set name and description
                            txtGroupName.Text = iPmDirGroup.Name;
                            txtDescription.Text = iPmDirGroup.Description;

                            // members
                            PMDirectoryLib.IPMDirectoryObjects iPmDirObjects = (PMDirectoryLib.IPMDirectoryObjects)
                                iPmDirGroup.Members;

                            // Each member is turned into a list item by its unique identifier,
                            // which keeps the Tag-holds-UID convention that the save, remove,
                            // import and export code relies on.
                            for (int i = 0; i < iPmDirObjects.Count; ++i)
                            {
                                String member_uid = ((PMDirectoryLib.IPMDirectoryObject)iPmDirObjects.Object(i)).UniqueIdentifier;
                                lstviewUsersAndGroups.Items.Add(PMDirAdapter.UserUidToListviewItem(member_uid, m_iAdminManager));
                            }

                            // Recorded only after a successful load, so PreOkEvent updates this
                            // group rather than creating a new one.
                            m_strUID = strUID;
                        }
                    });
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Returns false to make the host block the commit. It returns true on success, and also
        /// after a lost connection, once dismissal has been raised.
        /// </summary>
        public bool PreOkEvent()
        {
            try
            {
                // The check uses the trimmed text, so a name of only spaces such as "   " is
                // rejected. The untrimmed text is what gets stored.
                if (txtGroupName.Text.Trim().Length == 0)
                {
                    PMMessageBox.ShowError(Resources.GRP_NAME_EMPTY_ERROR);
                    return false;
                }

                m_iAdminManager.Call<PMDirectoryLib.IPMDirectory>(iPMDir =>
                  {
                      PMDirectoryLib.IPMDirectoryObject iPmDirGroup = null;

                      // A new group is created when no UID was loaded, and also when the loaded
                      // UID no longer resolves to an object.
                      if (m_strUID == null)
                      {
                          iPmDirGroup = (PMDirectoryLib.IPMDirectoryObject)iPMDir.CreateObject(PMDirectoryLib.EObjectTypes.enumObjectGroup);
                      }
                      else
                      {
                          iPmDirGroup = (PMDirectoryLib.IPMDirectoryObject)iPMDir.GetObjectFromUniqueIdentifier(m_strUID);

                          if (iPmDirGroup == null)
                          {
                              iPmDirGroup = (PMDirectoryLib.IPMDirectoryObject)iPMDir.CreateObject(PMDirectoryLib.EObjectTypes.enumObjectGroup);
                          }
                          else
                          {
                              // remove existing memebers
                              PMDirectoryLib.IPMDirectoryObjects iPmDirObjectsToDelete = (PMDirectoryLib.IPMDirectoryObjects)iPmDirGroup.Members;
                              // This removes entry 0 until the count reaches zero, so it relies on
                              // RemoveObject shrinking the live Members collection; otherwise the
                              // loop would not end.
                              while (iPmDirObjectsToDelete.Count > 0)
                              {
                                  iPmDirObjectsToDelete.RemoveObject(iPmDirObjectsToDelete.Object(0));
                              }
                          }
                      }

                      // Membership is replaced as a whole from the list, in list order, rather
                      // than merged with what was stored before.
                      iPmDirGroup.Name = txtGroupName.Text;
                      iPmDirGroup.Description = txtDescription.Text;

                      PMDirectoryLib.IPMDirectoryObjects iPmDirObjects = (PMDirectoryLib.IPMDirectoryObjects)iPmDirGroup.Members;

                      // add new members
                      foreach (ListViewItem lvi in lstviewUsersAndGroups.Items)
                      {
                          // Each item's Tag is read as a unique identifier and resolved back to
                          // its directory object for the group's member collection.
                          iPmDirObjects.AddObject(iPMDir.GetObjectFromUniqueIdentifier((string)lvi.Tag));
                      }

                      // Name, description and the rebuilt member set are all written by this
                      // single SaveChanges call.
                      iPmDirGroup.SaveChanges();
                  });
            }
            catch (AdminManager.LostServerConnectionException)
            {
                m_dismissHandler(this, null);
            }
            catch (Exception ex)
            {
                PMMessageBox.ShowError(Resources.ERROR_ADDING_USERS_GROUPS, ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// The find dialog is disposed by the using block before its selected items are added. Its
        /// own dismissal is forwarded to this page's subscribers.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            ListViewItem[] selectedItems = null;

            using (FindUsersAndGroups dlg = new FindUsersAndGroups(m_iAdminManager))
            {
                dlg.OnDismiss += new EventHandler(findUsersAndGroups_OnDismiss);
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                selectedItems = dlg.SelectedItems;
            }

            // Sorting is turned off so that items added below keep their insertion order instead
            // of being re-sorted by the list view.
            lstviewUsersAndGroups.Sorting = SortOrder.None; // no sorting during update

            // For a new group (no UID loaded), the selected items are appended without any
            // duplicate check.
            if (m_strUID == null)
            {
                lstviewUsersAndGroups.Items.AddRange(selectedItems);
                return;
            }

            bool bDuplicateSelection = false;

            StringBuilder sb;

            string strCurrentItem = "";

            try
            {
                // Each selected item is compared by Tag against every item already listed. For
                // example, if A and B are picked and A is already present, one error names A and
                // only B is added.
                foreach (ListViewItem item in selectedItems)
                {
                    strCurrentItem = item.Tag.ToString();

                    string strName = null;
                    // The display name is looked up for every selected item, including ones that
                    // turn out not to be duplicates, because it is needed before the duplicate
                    // scan for the message text.
                    m_iAdminManager.Call<PMDirectoryLib.IPMDirectory>(iPMDir =>
                        {
                            strName = ((PMDirectoryLib.IPMDirectoryObject)iPMDir.GetObjectFromUniqueIdentifier(strCurrentItem)).Name;
                        });

                    foreach (ListViewItem dupitem in lstviewUsersAndGroups.Items)
                    {
                        if (dupitem.Tag.ToString() == strCurrentItem)
                        {
                            bDuplicateSelection = true;

                            // don't allow duplicates.
                            sb = new StringBuilder();
                            sb.AppendFormat(Resources.ITEM_EXISTS, strName);
                            PMMessageBox.ShowError(sb.ToString());
                            break;
                        }
                    }
                    if (!bDuplicateSelection)
                    {
                        lstviewUsersAndGroups.Items.Add(item);
                    }

                    // The flag is cleared for each selected item, so one duplicate does not stop
                    // later items from being added.
                    bDuplicateSelection = false;	// reset flag
                }
            }
            catch (AdminManager.LostServerConnectionException)
            {
                m_dismissHandler(this, null);
            }
            catch (Exception ex)
            {
                // Items added before the failure stay in the list. Only one generic error is
                // shown, and the details go to the trace log.
                Evtenia.Utils.Trace.LogErr(ex.ToString());
                PMMessageBox.ShowError(Resources.STR_CUSTOM_GRP_FAILED_INSERTION);
            }
        }
        /// <summary>
        /// The dialog is closed first, then its dismissal is passed on, so the page's host sees the
        /// same lost-connection signal.
        /// </summary>
        private void findUsersAndGroups_OnDismiss(object sender, System.EventArgs e)
        {
            FindUsersAndGroups sendingDlg = sender as FindUsersAndGroups;
            if (sendingDlg != null)
            {
                sendingDlg.Close();
            }

            m_dismissHandler(this, null);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lstviewUsersAndGroups.SelectedItems)
            {
                lstviewUsersAndGroups.Items.Remove(lvi);
            }

            // Re-evaluated after removal so that Remove is disabled once the selection is empty.
            DoButtonLogic();
        }

        private void btnImport_Click(object sender, EventArgs ae)
        {
            // file dialog
            openFileDialog1.Filter = Resources.GROUP_MEMBER_FILTER;
            openFileDialog1.Title = Resources.GROUP_MEMBER_IMPORT_TITLE;

            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // read in file
            List<string> newEmailAddresses;
            try
            {
                // An IOException while reading aborts the import. Access-denied errors are handled
                // inside ReadEmailAddressFile instead, which returns normally.
                newEmailAddresses = ReadEmailAddressFile();
            }
            catch (IOException ex)
            {
                PMMessageBox.ShowError(Resources.STR_CUSTOM_GRP_FAILED_IMPORT, ex.ToString());
                return;
            }

            // ask user how to import
            if (lstviewUsersAndGroups.Items.Count > 0)
            {
                // The add-or-replace question is asked only when the list already has items. Any
                // answer other than REPLACE keeps the existing items and appends the imported
                // ones.
                AddReplaceDialog dlgReplace = new AddReplaceDialog(
                    DISPLAY_TYPE.AddReplace, Resources.BLK_PHRASES_ADD, Resources.BLK_PHRASES_REPLACE);
                MyDialogResult result = (MyDialogResult)dlgReplace.ShowDialog();

                if (result == MyDialogResult.REPLACE)
                {
                    lstviewUsersAndGroups.Items.Clear();
                }
            }

            try
            {
                bool bDuplicateRemoved = false;

                foreach (string strNewEmailAddr in newEmailAddresses)
                {
                    // exclude duplicates
                    if (!IsUniqueEmailAddress(strNewEmailAddr))
                    {
                        bDuplicateRemoved = true;
                        continue;
                    }

                    // check if exists already, because it's possible for several users
                    // to have the same email address
                    string[] userUids = null;

                    m_iAdminManager.Call<PMDirectoryLib.IPMDirectory>(iPMDir =>
                        {
                            userUids = (string[])iPMDir.GetObjectFromEmailAddress(strNewEmailAddr);
                        });

                    // An address with no directory match becomes a new person object, named and
                    // addressed by the address itself. It is saved at once through SaveChanges,
                    // regardless of whether the group is later committed.
                    if (userUids.Length == 0)
                    {
                        // add new user/address
                        m_iAdminManager.Call<PMDirectoryLib.IPMDirectory>(iPMDir =>
                            {
                                PMDirectoryLib.IPMDirectoryObject iPmDirUser = (PMDirectoryLib.IPMDirectoryObject)
                                    iPMDir.CreateObject(PMDirectoryLib.EObjectTypes.enumObjectPerson);

                                iPmDirUser.Name = strNewEmailAddr;
                                iPmDirUser.EmailAddress = strNewEmailAddr;
                                iPmDirUser.Description = "";
                                iPmDirUser.SaveChanges();

                                var uid = iPmDirUser.UniqueIdentifier;

                                // The list item is built from the new object's identifier, which
                                // exists only after SaveChanges.
                                lstviewUsersAndGroups.Items.Add(PMDirAdapter.UserUidToListviewItem(uid, m_iAdminManager));
                            });
                    }
                    else
                    {
                        // add existing user
                        foreach (string strUid in userUids)
                        {
                            m_iAdminManager.Call<PMDirectoryLib.IPMDirectory>(iPMDir =>
                                {
                                    PMDirectoryLib.IPMDirectoryObject iPmDirUser = (PMDirectoryLib.IPMDirectoryObject)
                                        iPMDir.GetObjectFromUniqueIdentifier(strUid);

                                    if ((iPmDirUser != null) && (iPmDirUser.Type == PMDirectoryLib.EObjectTypes.enumObjectPerson))
                                    {
                                        lstviewUsersAndGroups.Items.Add(PMDirAdapter.UserUidToListviewItem(strUid, m_iAdminManager));
                                    }
                                });
                        }
                    }
                }

                // A single warning is shown after the loop, however many addresses were dropped.
                if (bDuplicateRemoved)
                {
                    PMMessageBox.ShowWarning(Resources.BLK_PHRASES_DUPLICATES_REMOVED);
                }
            }
            catch (AdminManager.LostServerConnectionException)
            {
                m_dismissHandler(this, null);
            }
            catch (Exception ex)
            {
                PMMessageBox.ShowError(Resources.STR_CUSTOM_GRP_FAILED_IMPORT, ex.ToString());
            }

            DoButtonLogic();
        }
        private bool IsUniqueEmailAddress(string strNewEmailAddr)
        {
            bool bUnique = true;

            foreach (ListViewItem lvi in lstviewUsersAndGroups.Items)
            {
                m_iAdminManager.Call<PMDirectoryLib.IPMDirectory>(iPMDir =>
                    {
                        PMDirectoryLib.IPMDirectoryObject iPmDirUser = (PMDirectoryLib.IPMDirectoryObject)
                            iPMDir.GetObjectFromUniqueIdentifier((string)lvi.Tag);

                        if ((iPmDirUser != null) && (iPmDirUser.Type == PMDirectoryLib.EObjectTypes.enumObjectPerson))
                        {
                            // check email
                            if (iPmDirUser.EmailAddress == strNewEmailAddr)
                            {
                                bUnique = false;
                            }

                            // check aliases
                            string[] userEmailAliases = (string[])iPmDirUser.EmailAliases;
                            foreach (string strUserEmailAlias in userEmailAliases)
                            {
                                if (strUserEmailAlias == strNewEmailAddr)
                                {
                                    bUnique = false;
                                }
                            }
                        }
                    });

                if (!bUnique)
                {
                    break;
                }
            }

            return bUnique;
        }

        /// <summary>
        /// Each line is trimmed and blank lines are skipped, so a file containing "a@x", an empty
        /// line and " b@y " yields two addresses. Access denied shows an error and returns the
        /// addresses collected so far. Other IO exceptions propagate to btnImport_Click.
        /// </summary>
        private List<string> ReadEmailAddressFile()
        {
            List<string> email_addresses = new List<string>();

            try
            {
                using (Stream s = openFileDialog1.OpenFile())
                { //OpenFile returns a read only IO stream
                    using (StreamReader reader = new StreamReader(s))
                    {
                        while (!reader.EndOfStream)
                        {
                            string address = reader.ReadLine().Trim();

                            if (address.Length > 0)
                            {
                                email_addresses.Add(address);
                            }
                        }
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                PMMessageBox.ShowError(Resources.FILE_ERROR_ACCESS_DENIED);
            }

            return email_addresses;
        }

        /// <summary>
        /// Writes one address per line for each listed person or email-address object: the primary
        /// address first, if it is non-empty, then every alias. Groups and unresolved identifiers
        /// write nothing.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs ae)
        {
            try
            {
                // An empty list is rejected before the save dialog opens, so no empty file is
                // created.
                if (lstviewUsersAndGroups.Items.Count < 1)
                {
                    PMMessageBox.ShowError(Resources.LIST_EMPTY);
                    return;
                }

                // file dialog
                saveFileDialog1.Filter =  Resources.GROUP_MEMBER_FILTER;
                saveFileDialog1.Title = Resources.GROUP_MEMBER_EXPORT_TITLE;

                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    using (Stream s = saveFileDialog1.OpenFile())
                    {
                        using (StreamWriter writer = new StreamWriter(s))
                        {
                            foreach (ListViewItem lvi in lstviewUsersAndGroups.Items)
                            {
                                {
                                    // collect email address plus aliases
                                    var emailAddresses = new List<string>();

                                    m_iAdminManager.Call<PMDirectoryLib.IPMDirectory>(iPMDir =>
                                        {
                                            PMDirectoryLib.IPMDirectoryObject object_ = (PMDirectoryLib.IPMDirectoryObject)
                                                iPMDir.GetObjectFromUniqueIdentifier((string)lvi.Tag);

                                            if (object_ != null)
                                            {
                                                if ((object_.Type == PMDirectoryLib.EObjectTypes.enumObjectPerson) || (object_.Type == PMDirectoryLib.EObjectTypes.enumObjectEmailAddress))
                                                {
                                                    emailAddresses.Clear();

                                                    // email address
                                                    string strEmailAddr = object_.EmailAddress;
                                                    if (!String.IsNullOrEmpty(strEmailAddr))
                                                    {
                                                        emailAddresses.Add(strEmailAddr);
                                                    }

                                                    // aliases
                                                    string[] userEmailAliases = (string[])object_.EmailAliases;
                                                    emailAddresses.AddRange(userEmailAliases);
                                                }
                                            }
                                        });

                                    // write into file
                                    foreach (string strEmailAddr in emailAddresses)
                                    {
                                        writer.WriteLine(strEmailAddr);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (AdminManager.LostServerConnectionException)
            {
                m_dismissHandler(this, null);
            }
            catch (Exception ex)
            {
                PMMessageBox.ShowError(Resources.DLG_CUSTGRP_ERROR_ON_EXPORT, ex.ToString());
            }
        }

        /// <summary>
        /// column sorting
        /// </summary>
        private void lstviewUsersAndGroups_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// The sorter is attached only for this one sort. Afterwards, removing it and setting
			// Sorting to None keeps later additions in insertion order instead of being sorted
			// automatically.
			lvwColumnSorter.SetSortOrder(e.Column);
			lstviewUsersAndGroups.ListViewItemSorter = lvwColumnSorter;

			// apparently, turning SortOrder on is needed to repaint the column headers
            lstviewUsersAndGroups.Sorting = SortOrder.Ascending;
			lstviewUsersAndGroups.Sort ();

            lstviewUsersAndGroups.Sorting = SortOrder.None; // no sorting after update
            lstviewUsersAndGroups.ListViewItemSorter = null;
		}

		private void lstviewUsersAndGroups_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			DoButtonLogic();
		}

		#endregion

		#region Functions

		/// <summary>
		/// Remove is enabled exactly when at least one item is selected. The constructor, selection
		/// changes, removal and import all call this.
		/// </summary>
		private void DoButtonLogic()
		{
			if (lstviewUsersAndGroups.SelectedItems.Count == 0)
			{
				btnRemove.Enabled = false;
			}
			else
			{
				btnRemove.Enabled = true;
			}
		}

		/// <summary>
		/// The base method is not called, so the control's HelpRequested event is not raised; F1
		/// goes straight to the help file.
		/// </summary>
		protected override void OnHelpRequested(HelpEventArgs hevent)
		{
			DisplayHelp();
		}

		void DisplayHelp()
		{
            Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Resources.CustomGroupDialogHelp);
		}

		#endregion
		
		#region ISettingsPage Members

        /// <summary>
        /// The backing delegate for OnDismiss. The handlers invoke it directly on a lost connection
        /// and pass this page as the sender.
        /// </summary>
        private EventHandler m_dismissHandler = null;
        public event EventHandler OnDismiss
        {
            add { m_dismissHandler += value; }
            remove { m_dismissHandler -= value; }
        }
        
        UserControl ISettingsPage.Control
		{
			get { return this; }
		}
		/// <summary>
		/// Help and pre-OK events from the host dialog are routed to this page. A false result from
		/// PreOkEvent becomes DisableCommit on the event arguments.
		/// </summary>
		void ISettingsPage.Register(ISettingsDialogEvents hostEvents)
		{
			hostEvents.OnHelp += new EventHandler(hostEvents_OnHelp);
			hostEvents.OnPreOK += new EventHandler<PreOkEventArgs>(hostEvents_OnPreOK);
		}

		private void hostEvents_OnHelp(object sender, EventArgs e)
		{
			DisplayHelp();
		}
		private void hostEvents_OnPreOK(object sender, PreOkEventArgs e)
		{
			if (!PreOkEvent())
				e.DisableCommit();
		}

		#endregion
	}
}
