/*
 * An editable list of e-mail addresses, domains or plain items (EntryFilter): Add puts in a new
 * entry and starts editing it, Remove drops the selected entries, double-click or F2 edits one.
 * An edited entry that does not fit the filter is refused with a message.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using PMAdminControls.Properties;
using PMAdminControls.Utils;

namespace PMAdminControls
{
    /// <summary>
    /// Entries live only in the ListView exposed by ListForEmail, which hosts fill and read
    /// directly. Add inserts the placeholder for the current filter and opens its editor.
    /// listForEmail_AfterLabelEdit then checks the label with IsValidEntry: it trims an accepted
    /// label, reopens the editor after an error, and drops an entry left with an invalid, unchanged
    /// value. Remove is enabled only while something is selected, and is refreshed on selection
    /// changes and after removals.
    /// </summary>
    public class EmailControl : UserControl
    {
        public enum FilterType
        {
            Item = 0,
            Domain = 1,
            Email = 2
        }

        private static readonly Regex s_domainPattern = new Regex(@"^[^\s@.]+(\.[^\s@.]+)+$");
        private static readonly Regex s_emailPattern = new Regex(@"^[^\s@]+@[^\s@.]+(\.[^\s@.]+)+$");

        /// <summary>
        /// Changing EntryFilter affects only later placeholders and edits; entries already in the
        /// list are not checked again.
        /// </summary>
        private FilterType m_filter = FilterType.Item;
        private bool m_bShowIcon;
        private ListView listForEmail;
        private ColumnHeader columnHeader1;
        private ImageList imageList;
        private Button btnAdd;
        private Button btnRemove;
        private Panel pnlButtons;

        public EmailControl()
        {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
            InitializeComponent();
            DoButtonLogic();
        }

        public FilterType EntryFilter
        {
            get { return m_filter; }
            set { m_filter = value; }
        }

        public ListView ListForEmail
        {
            get { return listForEmail; }
        }

        public bool ShowIcon
        {
            get { return m_bShowIcon; }
            set
            {
                m_bShowIcon = value;
                listForEmail.SmallImageList = value ? imageList : null;
            }
        }

        private string NewEntryText()
        {
            switch (m_filter)
            {
                case FilterType.Domain: return Resources.EMAIL_CONTROL_NEW_DOMAIN;
                case FilterType.Email: return Resources.EMAIL_CONTROL_NEW_RECIPIENT;
                default: return Resources.EMAIL_CONTROL_NEW_ITEM;
            }
        }

        private bool IsValidEntry(string text)
        {
            // The text is trimmed first, so surrounding spaces never fail a match; the Item filter
            // accepts any non-blank text.
            text = (text ?? "").Trim();
            switch (m_filter)
            {
                case FilterType.Domain: return s_domainPattern.IsMatch(text);
                case FilterType.Email: return s_emailPattern.IsMatch(text);
                default: return text.Length > 0;
            }
        }

        private void DoButtonLogic()
        {
            btnRemove.Enabled = listForEmail.SelectedItems.Count > 0;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // If the placeholder does not pass IsValidEntry, closing its editor without typing
            // removes the entry again.
            ListViewItem item = listForEmail.Items.Add(NewEntryText(), 0);
            listForEmail.SelectedItems.Clear();
            item.Selected = true;
            item.Focused = true;
            listForEmail.Focus();
            item.BeginEdit();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listForEmail.SelectedItems)
            {
                listForEmail.Items.Remove(item);
            }
            DoButtonLogic();
        }

        private void listForEmail_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // The item's current text is checked in place of a null label, which catches an
            // untouched invalid placeholder.
            ListViewItem item = listForEmail.Items[e.Item];
            // a null label means the edit was left unchanged
            string text = e.Label ?? item.Text;
            if (!IsValidEntry(text))
            {
                e.CancelEdit = true;
                // The removal is posted with BeginInvoke, so it runs after this handler returns.
                if (e.Label == null)
                {
                    // an entry left without a valid value (a new one never typed in) goes
                    BeginInvoke(new MethodInvoker(() => { listForEmail.Items.Remove(item); DoButtonLogic(); }));
                    return;
                }
                // CancelEdit keeps the old text and the editor reopens on it, so an invalid typed
                // value such as "x@a" in an Email list is never stored.
                PMMessageBox.ShowError(string.Format(Resources.EMAIL_CONTROL_ERROR_MESSAGE, text));
                item.BeginEdit();
                return;
            }
            // A valid label with surrounding spaces is replaced by its trimmed form: " a.b " is
            // stored as "a.b".
            if (e.Label != null && e.Label != e.Label.Trim())
            {
                e.CancelEdit = true;
                item.Text = e.Label.Trim();
            }
        }

        private void listForEmail_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 edits only when exactly one entry is selected; Delete acts like the Remove
            // button.
            if (e.KeyCode == Keys.F2 && listForEmail.SelectedItems.Count == 1)
            {
                listForEmail.SelectedItems[0].BeginEdit();
            }
            else if (e.KeyCode == Keys.Delete)
            {
                btnRemove_Click(sender, e);
            }
        }

        private void listForEmail_DoubleClick(object sender, EventArgs e)
        {
            if (listForEmail.SelectedItems.Count == 1)
            {
                listForEmail.SelectedItems[0].BeginEdit();
            }
        }

        private void listForEmail_Resize(object sender, EventArgs e)
        {
            // Keeps the single column 4 pixels narrower than the list's client width and never
            // under 50 pixels: a 216-pixel client gives 212.
            columnHeader1.Width = Math.Max(50, listForEmail.ClientSize.Width - 4);
        }

        /// <summary>
        /// The Fill list is added before the right-docked button panel; WinForms docks the
        /// later-added panel first, so the list takes the space left of it.
        /// </summary>
        private void InitializeComponent()
        {
            this.listForEmail = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.imageList = new ImageList();
            this.btnAdd = new Button();
            this.btnRemove = new Button();
            this.pnlButtons = new Panel();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ColorDepth = ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new Size(16, 16);
            this.imageList.Images.Add(Resources.Custom_Users_And_Groups1);
            // 
            // listForEmail
            // 
            this.listForEmail.Dock = DockStyle.Fill;
            this.listForEmail.Columns.Add(this.columnHeader1);
            this.listForEmail.FullRowSelect = true;
            this.listForEmail.HeaderStyle = ColumnHeaderStyle.None;
            this.listForEmail.HideSelection = false;
            this.listForEmail.LabelEdit = true;
            this.listForEmail.Name = "listForEmail";
            this.listForEmail.View = View.Details;
            this.listForEmail.AfterLabelEdit += new LabelEditEventHandler(this.listForEmail_AfterLabelEdit);
            this.listForEmail.SelectedIndexChanged += (o, e) => DoButtonLogic();
            this.listForEmail.KeyDown += new KeyEventHandler(this.listForEmail_KeyDown);
            this.listForEmail.DoubleClick += new EventHandler(this.listForEmail_DoubleClick);
            this.listForEmail.Resize += new EventHandler(this.listForEmail_Resize);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new Point(6, 0);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(75, 23);
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new Point(6, 29);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(75, 23);
            this.btnRemove.Text = "Remove";
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnRemove);
            this.pnlButtons.Controls.Add(this.btnAdd);
            this.pnlButtons.Dock = DockStyle.Right;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Width = 81;
            // 
            // EmailControl
            // 
            this.Controls.Add(this.listForEmail);
            this.Controls.Add(this.pnlButtons);
            this.Name = "EmailControl";
            this.Size = new Size(301, 120);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
