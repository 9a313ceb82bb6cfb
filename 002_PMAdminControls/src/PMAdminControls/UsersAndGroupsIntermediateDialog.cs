/*
 * Chooses the users and groups a policy exception (an Action or a DisclaimerAction) applies to:
 * lists them, adds more through FindUsersAndGroups, removes them. OK needs at least one entry and
 * warns about an empty group; it then writes the list back into the action's AppliesToArray.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using autoconfigLib;
using PMAdminControls.Properties;
using PMAdminControls.Utils;

namespace PMAdminControls
{
    /// <summary>
    /// Nothing reaches the action until the host raises OnOK, and the host's OnPreOK can call
    /// DisableCommit first. Each list item's Tag carries the UID string that Contains, OnPreOK and
    /// OnOK all read.
    /// </summary>
    public class UsersAndGroupsIntermediateDialog : UserControl, ISettingsPage2
    {
        private readonly IAdminManager m_iAdminManager;
        /// <summary>
        /// These read and write the chosen action's AppliesToArray, so one page serves both IAction
        /// and IDisclaimerAction; the lambdas reach the action at call time.
        /// </summary>
        private readonly Func<object> m_getAppliesTo;
        private readonly Action<object> m_setAppliesTo;
        private ListItemSorter lvwColumnSorter;

        private Label lblUsersAndGroups;
        private ListView lstviewUsersAndGroups;
        private Button btnAdd;
        private Button btnRemove;

        /// <summary>
        /// Raised by Dismiss when the page should close: either the server connection was lost
        /// during the OK checks, or the FindUsersAndGroups dialog raised its own OnDismiss.
        /// </summary>
        public event EventHandler OnDismiss;

        public UsersAndGroupsIntermediateDialog(IAction action, IAdminManager iAdminManager)
            : this(iAdminManager, () => action.AppliesToArray, value => action.AppliesToArray = value)
        {
        }

        public UsersAndGroupsIntermediateDialog(IDisclaimerAction action, IAdminManager iAdminManager)
            : this(iAdminManager, () => action.AppliesToArray, value => action.AppliesToArray = value)
        {
        }

        /// <summary>
        /// InitializeComponent must run first, because the sorter and LoadData both need the list
        /// view it creates.
        /// </summary>
        private UsersAndGroupsIntermediateDialog(IAdminManager iAdminManager, Func<object> getAppliesTo, Action<object> setAppliesTo)
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
            InitializeComponent();

            m_iAdminManager = iAdminManager;
            m_getAppliesTo = getAppliesTo;
            m_setAppliesTo = setAppliesTo;
            lvwColumnSorter = new ListItemSorter();
            lstviewUsersAndGroups.ListViewItemSorter = lvwColumnSorter;

            LoadData();
            DoButtonLogic();
        }

        private void LoadData()
        {
            lstviewUsersAndGroups.Items.Clear();
            // The getter's object is cast to an object array of IUserInfo. An ID for which
            // UserUidToListviewItem returns null is left out of the list, and so is dropped from
            // AppliesToArray if OK later rewrites it.
            foreach (object o in (object[])m_getAppliesTo())
            {
                ListViewItem lvi = PMDirAdapter.UserUidToListviewItem(((IUserInfo)o).ID, m_iAdminManager);
                if (lvi != null)
                {
                    lstviewUsersAndGroups.Items.Add(lvi);
                }
            }
        }

        private void DoButtonLogic()
        {
            // Remove works only on a selection; this runs on every SelectedIndexChanged and after
            // each add or remove.
            btnRemove.Enabled = lstviewUsersAndGroups.SelectedItems.Count > 0;
        }

        private void Dismiss()
        {
            if (OnDismiss != null)
            {
                OnDismiss(this, EventArgs.Empty);
            }
        }

        private bool Contains(string strUID)
        {
            // A linear scan comparing Tags with ordinal string equality, so each added item costs
            // one pass over the list.
            foreach (ListViewItem lvi in lstviewUsersAndGroups.Items)
            {
                if ((string)lvi.Tag == strUID)
                {
                    return true;
                }
            }
            return false;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            ListViewItem[] selectedItems;
            using (FindUsersAndGroups dlg = new FindUsersAndGroups(m_iAdminManager))
            {
                // When the find dialog dismisses itself it is closed, which makes ShowDialog
                // return Cancel, and the dismissal is passed on to this page's OnDismiss.
                dlg.OnDismiss += (o, ea) => { dlg.Close(); Dismiss(); };
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // Read inside the using block, before the dialog is disposed.
                selectedItems = dlg.SelectedItems;
            }

            lstviewUsersAndGroups.Sorting = SortOrder.None;
            foreach (ListViewItem item in selectedItems)
            {
                // A UID already listed is reported by its Name column (SubItems[1]) and skipped,
                // while the rest of the selection is still added. For example, picking A and B
                // with B already present adds A and shows one error.
                if (Contains((string)item.Tag))
                {
                    PMMessageBox.ShowError(string.Format(Resources.ITEM_EXISTS, item.SubItems[1].Text));
                    continue;
                }
                lstviewUsersAndGroups.Items.Add(item);
            }
            DoButtonLogic();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lstviewUsersAndGroups.SelectedItems)
            {
                lstviewUsersAndGroups.Items.Remove(lvi);
            }
            DoButtonLogic();
        }

        private void lstviewUsersAndGroups_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // The clicked column's index goes to the sorter, then the list re-sorts with it.
            lvwColumnSorter.SetSortOrder(e.Column);
            lstviewUsersAndGroups.Sort();
        }

        private void DisplayHelp()
        {
            Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Resources.FindUserAndGroupHelp);
        }

        #region ISettingsPage Members

        UserControl ISettingsPage.Control
        {
            get { return this; }
        }

        void ISettingsPage.Register(ISettingsDialogEvents hostEvents)
        {
            hostEvents.OnPreOK += new EventHandler<PreOkEventArgs>(hostEvents_OnPreOK);
            hostEvents.OnOK += new EventHandler(hostEvents_OnOK);
            hostEvents.OnHelp += new EventHandler(hostEvents_OnHelp);
        }

        private void hostEvents_OnHelp(object sender, EventArgs e)
        {
            DisplayHelp();
        }

        private void hostEvents_OnPreOK(object sender, PreOkEventArgs e)
        {
            // An empty list is an error and stops the commit; nothing else is checked.
            if (lstviewUsersAndGroups.Items.Count == 0)
            {
                PMMessageBox.ShowError(Resources.USERS_AND_GROUPS_EMPTY_GRP_VALIDATION_ERR);
                e.DisableCommit();
                return;
            }

            try
            {
                foreach (ListViewItem lvi in lstviewUsersAndGroups.Items)
                {
                    // A zero member count only warns, once per such entry; it does not stop the
                    // commit.
                    if (PMDirAdapter.GetObjectMembersCount((string)lvi.Tag, m_iAdminManager) == 0)
                    {
                        PMMessageBox.ShowWarning(string.Format(Resources.USERS_AND_GROUPS_EMPTY_GRP_WARNING, lvi.SubItems[1].Text));
                    }
                }
            }
            catch (AdminManager.LostServerConnectionException)
            {
                // A lost connection midway through the loop stops the commit and closes the page.
                e.DisableCommit();
                Dismiss();
            }
        }

        private void hostEvents_OnOK(object sender, EventArgs e)
        {
            // Builds a fresh array in the current display order, one UserInfoClass per item
            // carrying only its ID, and replaces the whole AppliesToArray with it.
            List<object> appliesTo = new List<object>();
            foreach (ListViewItem lvi in lstviewUsersAndGroups.Items)
            {
                UserInfo userInfo = new UserInfoClass();
                userInfo.ID = (string)lvi.Tag;
                appliesTo.Add(userInfo);
            }
            m_setAppliesTo(appliesTo.ToArray());
        }

        #endregion

        /// <summary>
        /// Column 1 is Name, the one that the error and warning texts read through SubItems[1].
        /// </summary>
        private void InitializeComponent()
        {
            this.lblUsersAndGroups = new Label();
            this.lstviewUsersAndGroups = new ListView();
            this.btnAdd = new Button();
            this.btnRemove = new Button();
            this.SuspendLayout();
            // 
            // lblUsersAndGroups
            // 
            this.lblUsersAndGroups.Location = new Point(8, 8);
            this.lblUsersAndGroups.Name = "lblUsersAndGroups";
            this.lblUsersAndGroups.Size = new Size(440, 20);
            this.lblUsersAndGroups.Text = Resources.SELECT_USERS_OR_GROUPS;
            // 
            // lstviewUsersAndGroups
            // 
            this.lstviewUsersAndGroups.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lstviewUsersAndGroups.Columns.Add("Type", 80);
            this.lstviewUsersAndGroups.Columns.Add("Name", 140);
            this.lstviewUsersAndGroups.Columns.Add("E-mail address", 150);
            this.lstviewUsersAndGroups.Columns.Add("Description", 100);
            this.lstviewUsersAndGroups.FullRowSelect = true;
            this.lstviewUsersAndGroups.HideSelection = false;
            this.lstviewUsersAndGroups.Location = new Point(8, 32);
            this.lstviewUsersAndGroups.Name = "lstviewUsersAndGroups";
            this.lstviewUsersAndGroups.Size = new Size(440, 240);
            this.lstviewUsersAndGroups.View = View.Details;
            this.lstviewUsersAndGroups.ColumnClick += new ColumnClickEventHandler(this.lstviewUsersAndGroups_ColumnClick);
            this.lstviewUsersAndGroups.SelectedIndexChanged += (o, e) => DoButtonLogic();
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnAdd.Location = new Point(8, 280);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(75, 23);
            this.btnAdd.Text = "Add...";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnRemove.Location = new Point(89, 280);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(75, 23);
            this.btnRemove.Text = "Remove";
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            // 
            // UsersAndGroupsIntermediateDialog
            // 
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.lstviewUsersAndGroups);
            this.Controls.Add(this.lblUsersAndGroups);
            this.Name = "UsersAndGroupsIntermediateDialog";
            this.Size = new Size(456, 311);
            this.ResumeLayout(false);
        }
    }
}
