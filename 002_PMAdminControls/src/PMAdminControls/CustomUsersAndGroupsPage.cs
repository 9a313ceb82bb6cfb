/*
 * Lists the directory users and groups reached through the admin manager and lets the
 * administrator create, edit and remove them. The list is rebuilt from the directory after every
 * change that is not cancelled. Each row keeps its object's UID in its Tag, and edit, re-selection
 * and removal all look objects up by that UID. Create and edit open a SettingsDialog that hosts a
 * CustomGroupPage or a CustomUserPage. A lost server connection, whether it happens here or inside
 * a child page, raises OnDismiss instead of showing an error. Edit is enabled only when exactly
 * one row is selected, and Remove when at least one is.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PMDirectoryLib;
using Evtenia.Utils;

namespace PMAdminControls
{
    public partial class CustomUsersAndGroupsPage : UserControl, ISettingsPage2
    {
        /// <summary>
        /// Admin manager handed to every directory lookup, child page and delete made from this
        /// page.
        /// </summary>
        private IAdminManager m_iAdminManager;

        /// <summary>
        /// Holds the current sort column; a column click updates it and then re-sorts the list.
        /// </summary>
        private ListItemSorter lvwColumnSorter;

        public CustomUsersAndGroupsPage(IAdminManager iAdminManager)
        {
            // Copies the formatting culture into the UI culture before InitializeComponent, so the
            // resources applied there resolve in the same culture.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;

            PMAdminControls.Utils.Manipulations.SetFontSize(this);

            InitializeComponent();

            m_iAdminManager = iAdminManager;

            // Nothing is selected after the list is filled, so both buttons start disabled; the
            // ItemSelectionChanged handler enables them later.
            PopulateListview();
            btnEdit.Enabled = false;
            btnRemove.Enabled = false;

            // Create an instance of a ListView column sorter and assign it 
            // to the ListView.
            lvwColumnSorter = new ListItemSorter();
            this.listCustomUsersAndGroups.ListViewItemSorter = lvwColumnSorter;
        }

        /// <summary>
        /// F1 opens the same help topic that the host dialog's Help event opens through
        /// hostEvents_OnHelp.
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            DisplayHelp();
        }

        private void DisplayHelp()
        {
            Help.ShowHelp(this, Utils.HelpFileUtils.GetHelpFilePath(), PMAdminControls.Properties.Resources.CustomUsersAndGroupsPageHelp);
        }

        #region ISettingsPage2 Members
        /// <summary>
        /// Raised with null EventArgs when the server connection is lost, so the host can close
        /// this page.
        /// </summary>
        public event EventHandler OnDismiss;

        UserControl ISettingsPage.Control
        {
            get { return this; }
        }

        /// <summary>
        /// Hooks the host dialog's Help event to this page's help topic.
        /// </summary>
        void ISettingsPage.Register(ISettingsDialogEvents hostEvents)
        {
            hostEvents.OnHelp += new EventHandler(hostEvents_OnHelp);
        }

        private void hostEvents_OnHelp(object sender, EventArgs e)
        {
            DisplayHelp();
        }
        #endregion
        
        /// <summary>
        /// Opens the editor that matches the selected object's type. Cancel only returns focus to
        /// the list, with no refresh. Any other result rebuilds the list and tries to select the
        /// same UID again.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs ea)
        {
            try
            {
                // Assumes a selection exists; the double-click path checks the count, and Edit is
                // only enabled when exactly one row is selected.
                string strUID = (string)(listCustomUsersAndGroups.SelectedItems[0].Tag);
                int itemIndex = listCustomUsersAndGroups.SelectedItems[0].Index;

                EObjectTypes eObjectType = PMDirAdapter.GetObjectTypeByUID(strUID, this.m_iAdminManager);

                if (eObjectType == EObjectTypes.enGroup)
                {
                    DialogResult result = ShowCustomGroupPage(strUID);
                    if (result == DialogResult.Cancel)
                    {
                        listCustomUsersAndGroups.Focus();
                        return;
                    }
                }
                else if (eObjectType == EObjectTypes.enUser)
                {
                    DialogResult result = ShowCustomUserPage(strUID);
                    if (result == DialogResult.Cancel)
                    {
                        listCustomUsersAndGroups.Focus();
                        return;
                    }
                }
                else
                {
                    // An unknown type shows an error but still falls through to the refresh below.
                    PMAdminControls.Utils.PMMessageBox.ShowError(PMAdminControls.Properties.Resources.UNKNOWN_OBJECT_TYPE);
                }

                this.PopulateListview();

                // If the UID is gone from the rebuilt list, nothing is selected, so both buttons
                // are disabled by hand.
                if (!PersistLastItemSelection(strUID))
                {
                    btnEdit.Enabled = false;
                    btnRemove.Enabled = false;
                }
            }
            catch (AdminManager.LostServerConnectionException)
            {
                // A lost connection dismisses the page; any other exception is shown with its full
                // text.
                this.OnDismiss(this, null);
            }
            catch(Exception e)
            {
                PMAdminControls.Utils.PMMessageBox.ShowError(Properties.Resources.DLG_CUSTUSRGRP_ERROR_EDITING, e.ToString());
            }
        }

        private void listCustomUsersAndGroups_DoubleClick(object sender, EventArgs e)
        {
            if( this.listCustomUsersAndGroups.SelectedItems.Count > 0 )
            {
                btnEdit_Click(sender, e);
            }
        }

        /// <summary>
        /// Scans the rows in order and selects and focuses the first row whose Tag equals the UID.
        /// Returns false when no row matches.
        /// </summary>
        private bool PersistLastItemSelection(string uid)
        {
            foreach (ListViewItem item in this.listCustomUsersAndGroups.Items )
            {
                if (item.Tag.Equals(uid))
                {
                    item.Selected = true;
                    item.Focused = true;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A null UID means a new group, as btnNewGroup_Click passes it. The child's OnDismiss is
        /// forwarded so that a lost connection inside it also dismisses this page. The dialog is
        /// disposed once ShowDialog returns its result.
        /// </summary>
        private DialogResult ShowCustomGroupPage(string strUID)
        {
            CustomGroupPage pageSettings = new CustomGroupPage();
            pageSettings.InitialiseData(strUID, m_iAdminManager);
            ((ISettingsPage2)pageSettings).OnDismiss += delegate(object s, EventArgs e) {
                this.OnDismiss(this, null);
            };
            using (SettingsDialog dlg = new SettingsDialog())
            {
                dlg.AddPage(pageSettings, "Custom group");
                return dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Same flow as ShowCustomGroupPage, but for users; a null UID creates a new user.
        /// </summary>
        private DialogResult ShowCustomUserPage(string strUID)
        {
            CustomUserPage pageSettings = new CustomUserPage();
            pageSettings.InitialiseData(strUID, m_iAdminManager);
            ((ISettingsPage2)pageSettings).OnDismiss += delegate(object s, EventArgs e)
            {
                this.OnDismiss(this, null);
            };

            using (SettingsDialog dlg = new SettingsDialog())
            {
                dlg.AddPage(pageSettings, "Custom user");
                return dlg.ShowDialog();
            }
        }

        private void linkDirectoryServer_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PageManager.ShowDirectoryServerPage(m_iAdminManager);
        }

        /// <summary>
        /// Buttons are disabled first because the rebuilt list has nothing selected; a cancelled
        /// dialog returns before the refresh.
        /// </summary>
        private void btnNewGroup_Click(object sender, EventArgs ea)
        {
            try
            {
                btnEdit.Enabled = false;
                btnRemove.Enabled = false;
                if (ShowCustomGroupPage(null) == DialogResult.Cancel)
                {
                    return;
                }
                this.PopulateListview();
            }
            catch (AdminManager.LostServerConnectionException)
            {
                this.OnDismiss(this, null);
            }
            catch(Exception e)
            {
                PMAdminControls.Utils.PMMessageBox.ShowError(Properties.Resources.DLG_CUSTUSRGRP_ERROR_CREATING_GROUP, e.ToString());
            }
        }

        private void btnNewUser_Click(object sender, EventArgs ea)
        {
            try
            {
                btnEdit.Enabled = false;
                btnRemove.Enabled = false;
                if (ShowCustomUserPage(null) == DialogResult.Cancel)
                {
                    return;
                }
                this.PopulateListview();
            }
            catch (AdminManager.LostServerConnectionException)
            {
                this.OnDismiss(this, null);
            }
            catch(Exception e)
            {
                PMAdminControls.Utils.PMMessageBox.ShowError(Properties.Resources.DLG_CUSTUSRGRP_ERROR_CREATING_USER, e.ToString());
            }
        }

        /// <summary>
        /// Edit works on one object, so it needs exactly one selected row; Remove loops over the
        /// selection, so any count above zero enables it.
        /// </summary>
        private void listCustomUsersAndGroups_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (listCustomUsersAndGroups.SelectedItems.Count == 1)
            {
                btnEdit.Enabled = true;
            }
            else
            {
                btnEdit.Enabled = false;
            }

            if (listCustomUsersAndGroups.SelectedItems.Count > 0)
            {
                btnRemove.Enabled = true;
            }
            else
            {
                btnRemove.Enabled = false;
            }
        }

        /// <summary>
        /// Clears the list and shows a wait cursor while all directory objects are fetched. The
        /// finally block restores the cursor even when the fetch throws, and the exception then
        /// reaches the caller's catch.
        /// </summary>
        private void PopulateListview()
        {
            try
            {
                this.listCustomUsersAndGroups.Items.Clear();
                this.Cursor = Cursors.WaitCursor;

                // The adapter returns ready-made rows whose Tag holds the UID that edit and remove
                // rely on.
                ListViewItem[] arrRowItems = PMDirAdapter.GetAllDirObjectsByName("*", "", true, m_iAdminManager);
                if (arrRowItems == null)
                {
                    // A null result disposes this whole control rather than leaving an empty list.
                    this.Dispose();
                    return;
                }
                this.listCustomUsersAndGroups.Items.AddRange(arrRowItems);

                listCustomUsersAndGroups.Focus();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Deletes every selected object inside a single IPMDirectory call, looking each one up by
        /// its Tag UID and skipping UIDs that resolve to null. If a delete throws, earlier deletes
        /// stay done, the list is not refreshed and the error is shown.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs ea)
        {
            try
            {
                m_iAdminManager.Call<IPMDirectory>(delegate(IPMDirectory iPMDir)
                {
                    foreach (ListViewItem selectedItem in this.listCustomUsersAndGroups.SelectedItems)
                    {
                        IPMDirectoryObject iPMDirectoryObject = (IPMDirectoryObject)iPMDir.GetObjectFromUniqueIdentifier((string)(selectedItem.Tag));

                        if (iPMDirectoryObject != null)
                        {
                            iPMDirectoryObject.Delete();
                        }
                    }
                });
                this.PopulateListview();
                btnEdit.Enabled = false;
                btnRemove.Enabled = false;
            }
            catch (AdminManager.LostServerConnectionException)
            {
                this.OnDismiss(this, null);
            }
            catch(Exception e)
            {
                PMAdminControls.Utils.PMMessageBox.ShowError(Properties.Resources.DLG_CUSTUSRGRP_ERROR_REMOVING, e.ToString());
            }
        }

        /// <summary>
        /// The sorter's order for the clicked column is updated first, then Sort re-orders the rows
        /// with it.
        /// </summary>
        private void listCustomUsersAndGroups_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            this.lvwColumnSorter.SetSortOrder(e.Column);
            this.listCustomUsersAndGroups.Sort();
        }
    }
}
