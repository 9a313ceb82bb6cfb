/*
 * Searches the directory (PMDirectoryLib through PMDirAdapter) for users and groups by name and
 * description, optionally the custom ones only, and hands back the chosen ones. If the server
 * connection is lost while searching, OnDismiss tells the owner to close.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using PMAdminControls.Properties;
using PMAdminControls.Utils;

namespace PMAdminControls
{
    /// <summary>
    /// A modal search form for directory users and groups. Find Now passes the trimmed name text,
    /// the trimmed description text, the custom-only flag and the admin manager to
    /// PMDirAdapter.GetAllDirObjectsByName, and replaces the result list with what comes back.
    /// Clicking a column header re-sorts the list through the shared ListItemSorter. After each
    /// selection change and after each search, DoButtonLogic runs again, so OK is enabled only
    /// while a row is selected. After OK, the owner reads SelectedItems.
    /// </summary>
    public class FindUsersAndGroups : Form
    {
        private readonly IAdminManager m_iAdminManager;
        /// <summary>
        /// SetSortOrder is given the clicked column. This must be the same instance that the
        /// constructor assigns as the list's ListViewItemSorter, because lstResults.Sort only uses
        /// that one.
        /// </summary>
        private ListItemSorter lvwColumnSorter;

        private Label lblName;
        private TextBox txtName;
        private Label lblDescription;
        private TextBox txtDescription;
        private CheckBox chkCustomOnly;
        private Button btnFindNow;
        private ListView lstResults;
        private Button btnOK;
        private Button btnCancel;
        private Button btnHelp;

        /// <summary>
        /// Raised only when a search throws AdminManager.LostServerConnectionException, in place of
        /// an error box. With no subscriber, that failure shows nothing.
        /// </summary>
        public event EventHandler OnDismiss;

        public FindUsersAndGroups(IAdminManager adminManager)
        {
            // The UI culture is set before InitializeComponent, so the resource strings read while
            // the controls are built follow the thread's culture.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
            InitializeComponent();

            m_iAdminManager = adminManager;
            lvwColumnSorter = new ListItemSorter();
            lstResults.ListViewItemSorter = lvwColumnSorter;
            // OK starts disabled because the list starts empty.
            DoButtonLogic();
        }

        /// <summary>
        /// The chosen entries, as new items (type, name, e-mail address, description; the
        /// directory object's unique identifier in Tag) that can go into another list.
        /// </summary>
        public ListViewItem[] SelectedItems
        {
            get
            {
                // The selected items are copied rather than returned, because a ListViewItem can
                // belong to only one ListView at a time. The originals could not go into another
                // list while they are still in this one.
                ListViewItem[] items = new ListViewItem[lstResults.SelectedItems.Count];
                for (int i = 0; i < items.Length; i++)
                {
                    ListViewItem found = lstResults.SelectedItems[i];
                    items[i] = new ListViewItem(found.Text);
                    items[i].Tag = found.Tag;
                    // Starts at 1 because SubItems[0] is the item's own text, which the
                    // constructor call above already set.
                    for (int j = 1; j < found.SubItems.Count; j++)
                    {
                        items[i].SubItems.Add(found.SubItems[j].Text);
                    }
                }
                return items;
            }
        }

        private void DoButtonLogic()
        {
            btnOK.Enabled = lstResults.SelectedItems.Count > 0;
        }

        private void btnFindNow_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // A null result is treated as no matches.
                ListViewItem[] found = PMDirAdapter.GetAllDirObjectsByName(
                    txtName.Text.Trim(), txtDescription.Text.Trim(), chkCustomOnly.Checked, m_iAdminManager);

                // The list is cleared even when nothing is found, so results from an earlier
                // search never stay. BeginUpdate stops a redraw for each item added.
                lstResults.BeginUpdate();
                lstResults.Items.Clear();
                if (found != null)
                {
                    lstResults.Items.AddRange(found);
                }
                lstResults.EndUpdate();
            }
            catch (AdminManager.LostServerConnectionException)
            {
                if (OnDismiss != null)
                {
                    OnDismiss(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                PMMessageBox.ShowError(Resources.PANE_POLICY_ERROR_SELECTING_USERS, ex.ToString());
            }
            finally
            {
                Cursor = Cursors.Default;
                // Runs on every outcome, because clearing the list also drops the selection, and
                // OK must follow it.
                DoButtonLogic();
            }
        }

        private void lstResults_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            lvwColumnSorter.SetSortOrder(e.Column);
            lstResults.Sort();
        }

        private void DisplayHelp()
        {
            Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Resources.FindUserAndGroupHelp);
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            DisplayHelp();
            // Handled stops the default help processing. The base method is not called, so
            // HelpRequested subscribers are not raised.
            hevent.Handled = true;
        }

        /// <summary>
        /// AcceptButton is Find Now, so Enter starts a search instead of closing the form.
        /// Double-clicking a row accepts only while OK is enabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.lblDescription = new Label();
            this.txtDescription = new TextBox();
            this.chkCustomOnly = new CheckBox();
            this.btnFindNow = new Button();
            this.lstResults = new ListView();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.btnHelp = new Button();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Location = new Point(12, 15);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(90, 20);
            this.lblName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtName.Location = new Point(108, 12);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(330, 20);
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new Point(12, 43);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(90, 20);
            this.lblDescription.Text = "Description:";
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtDescription.Location = new Point(108, 40);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new Size(330, 20);
            // 
            // chkCustomOnly
            // 
            this.chkCustomOnly.Location = new Point(108, 66);
            this.chkCustomOnly.Name = "chkCustomOnly";
            this.chkCustomOnly.Size = new Size(330, 20);
            this.chkCustomOnly.Text = Resources.CUSTOM_USERS_AND_GROUPS;
            // 
            // btnFindNow
            // 
            this.btnFindNow.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnFindNow.Location = new Point(444, 10);
            this.btnFindNow.Name = "btnFindNow";
            this.btnFindNow.Size = new Size(90, 23);
            this.btnFindNow.Text = "Find Now";
            this.btnFindNow.Click += new EventHandler(this.btnFindNow_Click);
            // 
            // lstResults
            // 
            this.lstResults.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lstResults.Columns.Add("Type", 80);
            this.lstResults.Columns.Add("Name", 150);
            this.lstResults.Columns.Add("E-mail address", 170);
            this.lstResults.Columns.Add("Description", 110);
            this.lstResults.FullRowSelect = true;
            this.lstResults.HideSelection = false;
            this.lstResults.Location = new Point(12, 94);
            this.lstResults.Name = "lstResults";
            this.lstResults.Size = new Size(522, 220);
            this.lstResults.View = View.Details;
            this.lstResults.ColumnClick += new ColumnClickEventHandler(this.lstResults_ColumnClick);
            this.lstResults.SelectedIndexChanged += (o, e) => DoButtonLogic();
            this.lstResults.DoubleClick += (o, e) => { if (btnOK.Enabled) { DialogResult = DialogResult.OK; } };
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(297, 326);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = Resources.OK_TEXT;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(378, 326);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnHelp.Location = new Point(459, 326);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new Size(75, 23);
            this.btnHelp.Text = "Help";
            this.btnHelp.Click += (o, e) => DisplayHelp();
            // 
            // FindUsersAndGroups
            // 
            this.AcceptButton = this.btnFindNow;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(546, 361);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.chkCustomOnly);
            this.Controls.Add(this.btnFindNow);
            this.Controls.Add(this.lstResults);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnHelp);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(420, 300);
            this.Name = "FindUsersAndGroups";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Resources.SELECT_USERS_OR_GROUPS;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
