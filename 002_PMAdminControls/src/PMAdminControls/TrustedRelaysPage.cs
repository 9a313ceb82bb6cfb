/*
 * Shows the trusted relay IP ranges from the back-end configuration in a two-column list of range
 * and comment, and writes the list back when the host dialog raises OK. Each range is kept as
 * text: either a single start address, or the start and end joined by '-'. m_ht holds every such
 * string so that loading, Add and Edit reject duplicates. Register subscribes to OK and Help only,
 * so the host shows its Help button for this page but hides Restore Defaults. Edit and Remove are
 * enabled according to the current selection, and a column click sorts the list once without
 * leaving automatic sorting on.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Collections;

using autoconfigLib;
using PMAdminControls.Utils;
using PMAdminControls.Properties;
using SavexSrvcLib;

namespace PMAdminControls
{
    public partial class TrustedRelaysPage : UserControl, ISettingsPage
    {
        /// <summary>
        /// Column comparer. It is attached in the constructor and attached again just for the
        /// length of each column-click sort.
        /// </summary>
        private ListItemSorter lvwColumnSorter;
        /// <summary>
        /// Set of range strings currently in the list, used only for its keys, whose values are
        /// null. It must stay in step with listTrustedRelays on every load, add, edit and remove.
        /// </summary>
        private Hashtable m_ht;
        private IAdminConfigProvider iAdminConfigProvider;

        /// <summary>
        /// The back-end ranges are loaded before the sorter and Ascending order are set, so the
        /// initial items are sorted once sorting is switched on.
        /// </summary>
        public TrustedRelaysPage( IAdminConfigProvider iACP )
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;  // LOCALIZATION
            Manipulations.SetFontSize(this);  // Added to address i18n/l10n issues

            InitializeComponent();

            Validations.ValidateParam(iACP);

            iAdminConfigProvider = iACP;
            m_ht = new Hashtable();
            LoadData(iAdminConfigProvider.BackEndConfig);
            lvwColumnSorter = new ListItemSorter();
            listTrustedRelays.ListViewItemSorter = lvwColumnSorter;
            listTrustedRelays.Sorting = SortOrder.Ascending;
        }

        private void LoadData(IConfig iConfig)
        {            
            IIPAddressRange range = new IPAddressRangeClass();

            foreach (IIPAddressRange entry in (object[])((ITrustedRelays)iConfig.SmtpConfig.TrustedRelays).TrustedRelaysListArray)
            {
                range = entry;
                string newRange = "";
                if (string.IsNullOrEmpty(range.EndIPAddress.Trim()))
                {
                    newRange = range.StartIPAddress;
                }
                else
                {
                    newRange = range.StartIPAddress + '-' + range.EndIPAddress;
                }
                if (!m_ht.Contains(newRange))
                {
                    ListViewItem newItem = new ListViewItem(newRange);
                    m_ht.Add(newRange, null);
                    if (!string.IsNullOrEmpty(range.Comment))
                    {
                        newItem.SubItems.Add(range.Comment);
                    }
                    listTrustedRelays.Items.Add(newItem);
                }
            }
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            DisplayHelp();
        }

        private void DisplayHelp()
        {
            Help.ShowHelp(
                this,
                HelpFileUtils.GetHelpFilePath(),
                Resources.TrustedRelaysPageHelp
            );
        }

        #region ISettingsPage Members

        UserControl ISettingsPage.Control
        {
            get { return this; }
        }

        void ISettingsPage.Register(ISettingsDialogEvents hostEvents)
        {
            hostEvents.OnOK += hostEvents_OnOK;
            hostEvents.OnHelp += hostEvents_OnHelp;
        }

        private void hostEvents_OnHelp(object sender, EventArgs e)
        {
            DisplayHelp();
        }

        private void hostEvents_OnRestoreDefaults(object sender, EventArgs e)
        {
            LoadData(iAdminConfigProvider.DefaultConfig);
        }

        private void hostEvents_OnOK(object sender, EventArgs e)
        {
            IIPAddressRange ip;
            object[] arrIP = new object[listTrustedRelays.Items.Count];
            ListViewItem item = new ListViewItem();
            for (int i = 0; i < listTrustedRelays.Items.Count; i++)
            {
                ip = new IPAddressRangeClass();
                item = listTrustedRelays.Items[i];
                if (item.Text.IndexOf('-') != -1)
                {
                    ip.EndIPAddress = item.Text.Substring(item.Text.IndexOf('-') + 1);
                    ip.StartIPAddress = item.Text.Substring(0, item.Text.IndexOf('-'));
                }
                else
                {
                    ip.EndIPAddress = "";
                    ip.StartIPAddress = item.Text.Trim();
                }
                if (item.SubItems.Count > 1)
                {
                    ip.Comment = item.SubItems[1].Text;
                }
                arrIP[i] = ip;
            }
            ((ITrustedRelays)iAdminConfigProvider.BackEndConfig.SmtpConfig.TrustedRelays).TrustedRelaysListArray = arrIP;
        }

        #endregion

        /// <summary>
        /// Sorting is turned off so that the new item is added without the sorter reordering the
        /// list.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {       
            listTrustedRelays.Sorting = SortOrder.None;
            HostIPAddressesDialog frmDialog = new HostIPAddressesDialog();
            //When user selects "OK", the DialogResult = DialogResult.OK
            //When user selects "Cancel", the DialogResult = DialogResult.Cancel
            frmDialog.ShowDialog();
            using (frmDialog)
            if (frmDialog.DialogResult == DialogResult.OK)
            {
                //Create a new item and add it to the list
                ListViewItem newItem = null;
                string newRange = "";
                if (string.IsNullOrEmpty(frmDialog.IPAddressTo.Trim()))
                {
                    newRange = frmDialog.IPAddressFrom.Trim();
                }
                else
                {
                    newRange = frmDialog.IPAddressFrom.Trim() + '-' + frmDialog.IPAddressTo.Trim();
                }
                // The duplicate check uses the same string format as LoadData, so entering an
                // existing range shows an error and adds nothing.
                if (!m_ht.Contains(newRange))
                {
                    newItem = new ListViewItem();
                    newItem.Text = newRange;
                    m_ht.Add(newRange, null);
                    newItem.SubItems.Add(frmDialog.StrComments.Trim());
                    listTrustedRelays.Items.Add(newItem);
                }
                else
                {
                    PMMessageBox.ShowError(Resources.BLK_LIST_DUPLICATE);
                }
            }
        }

        /// <summary>
        /// Works on the first selected item; the Edit button is enabled only when exactly one item
        /// is selected. The dialog is prefilled by splitting the item text at the first '-'.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            listTrustedRelays.Sorting = SortOrder.None;
            HostIPAddressesDialog frmDialog = new HostIPAddressesDialog();
            ListViewItem editItem = listTrustedRelays.SelectedItems[0];
            string strEditRange = editItem.Text;
            int editIndex = editItem.Index;

            if (editItem.Text.IndexOf('-') > 0)
            {
                frmDialog.IPAddressFrom = editItem.Text.Substring(0, editItem.Text.IndexOf('-')).Trim();
                frmDialog.IPAddressTo = editItem.Text.Substring(editItem.Text.IndexOf('-')+ 1).Trim();
            }
            else
            {
                frmDialog.IPAddressFrom = editItem.Text;
            }
            frmDialog.StrComments = (editItem.SubItems.Count > 1) ? editItem.SubItems[1].Text : "";               

            frmDialog.ShowDialog();

            using (frmDialog)
            if (frmDialog.DialogResult == DialogResult.OK)
            {
                string newRange = "";
                if (string.IsNullOrEmpty(frmDialog.IPAddressTo.Trim()))
                {
                    newRange = frmDialog.IPAddressFrom.Trim();
                }
                else
                {
                    newRange = frmDialog.IPAddressFrom.Trim() + '-' + frmDialog.IPAddressTo.Trim();
                }

                // m_ht changes only when the range text changed: the new key is added and the old
                // one removed. An unchanged range just gets its comment replaced. A clash with
                // another item shows an error and leaves the item as it was.
                if (strEditRange != newRange)
                {
                    if (!m_ht.Contains(newRange))
                    {
                        m_ht.Add(newRange, null);
                        m_ht.Remove(strEditRange);
                    }
                    else
                    {
                        PMMessageBox.ShowError(Resources.BLK_LIST_DUPLICATE);
                        return;
                    }
                }

                // The edited item is replaced by a new one inserted at the same index and selected
                // again, so it keeps its position in the list.
                editItem = new ListViewItem(newRange);
                editItem.SubItems.Add(frmDialog.StrComments.Trim());
                listTrustedRelays.SelectedItems[0].Remove();
                listTrustedRelays.Items.Insert(editIndex, editItem);                
                listTrustedRelays.Items[editIndex].Selected = true;
            }
        }

        private void listTrustedRelays_DoubleClick(object sender, EventArgs e)
        {
            if (listTrustedRelays.SelectedItems.Count > 0)
            {
                btnEdit_Click(sender, e);
            }
        }

        /// <summary>
        /// Edit needs exactly one selected item, while Remove works on one or more.
        /// </summary>
        private void SetListCntrlButtons()
        {
            switch (listTrustedRelays.SelectedItems.Count)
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
        
        private void listTrustedRelays_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetListCntrlButtons();
        }
        
        private void listTrustedRelays_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            SetListCntrlButtons();
        }

        private void TrustedRelaysPage_Load(object sender, EventArgs e)
        {
            SetListCntrlButtons();
        }

        /// <summary>
        /// Walks backwards because each Remove drops the item from SelectedItems and shifts the
        /// later indexes. Each key also leaves m_ht so that range can be added again.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            int cntSelItems = listTrustedRelays.SelectedItems.Count;
            for (int i = cntSelItems - 1; i >= 0; i--)
            {
                m_ht.Remove(listTrustedRelays.SelectedItems[i].Text);
                listTrustedRelays.SelectedItems[i].Remove();
            }
        }

        /// <summary>
        /// Sorts once by the clicked column, then clears Sorting and the sorter so later adds and
        /// edits keep their positions instead of being sorted again.
        /// </summary>
        private void listTrustedRelays_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Set the ListViewItemSorter property to sort by column clicked.
            lvwColumnSorter.SetSortOrder(e.Column);

            // Perform the sort with these new sort options.
            listTrustedRelays.ListViewItemSorter = lvwColumnSorter;
            listTrustedRelays.Sorting = SortOrder.Ascending;
            listTrustedRelays.Sort();
            listTrustedRelays.Sorting = SortOrder.None;
            listTrustedRelays.ListViewItemSorter = null;

        }

    }
}
