/*
 * The store job's counters on the activity monitor: attachments scanned, infected, quarantined,
 * encrypted, replaced and unscannable, one row each, laid out like STMPCounters.
 */
using System.Drawing;
using System.Windows.Forms;
using PMAdminControls.Utils;

namespace PMAdminControls.CustomControls
{
    /// <summary>
    /// Builds a two-column table in code: each counter gets a caption label and a read-only,
    /// borderless TextBox that shows "0" until it is first set. The six SetlblXxx methods can then
    /// write new counts from any thread, because SetLabel posts the write to the UI thread when it
    /// is called from elsewhere. TableSize gives a host the table's preferred size, so read it only
    /// after InitializeComponent has added the rows.
    /// </summary>
    public class ExchangeStore : UserControl
    {
        private TableLayoutPanel tblStore;
        private TextBox lblAttachmentScanned;
        private TextBox lblAttachmentInfected;
        private TextBox lblAttachmentQuarantined;
        private TextBox lblEncryptedAttachmentStore;
        private TextBox lblAttachmentReplaced;
        private TextBox lblAttachmentUnscannable;

        public ExchangeStore()
        {
            // Gives the calling thread a UI culture equal to its formatting culture before any
            // control is built; the change stays on that thread after this constructor returns.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
            InitializeComponent();
        }

        public Size TableSize
        {
            get { return tblStore.PreferredSize; }
        }

        private delegate void OutputUpdateDelegateSetLabel(TextBox label, string newVal);

        private void SetLabel(TextBox label, string newVal)
        {
            if (label.InvokeRequired)
            {
                // BeginInvoke returns at once, so the text changes later, when the UI thread runs
                // the posted SetLabel; there InvokeRequired is false and the text is assigned
                // directly.
                label.BeginInvoke(new OutputUpdateDelegateSetLabel(SetLabel), new object[] { label, newVal });
            }
            else
            {
                label.Text = newVal;
            }
        }

        public void SetlblAttachmentScanned(string val)
        {
            SetLabel(lblAttachmentScanned, val);
        }

        public void SetlblAttachmentInfected(string val)
        {
            SetLabel(lblAttachmentInfected, val);
        }

        public void SetlblAttachmentQuarantined(string val)
        {
            SetLabel(lblAttachmentQuarantined, val);
        }

        public void SetlblEncryptedAttachmentStore(string val)
        {
            SetLabel(lblEncryptedAttachmentStore, val);
        }

        public void SetlblAttachmentReplaced(string val)
        {
            SetLabel(lblAttachmentReplaced, val);
        }

        public void SetlblAttachmentUnscannable(string val)
        {
            SetLabel(lblAttachmentUnscannable, val);
        }

        private TextBox AddRow(string caption, string name)
        {
            // The post-increment returns the old count, so with RowCount starting at 0 the first
            // call fills row 0, and the RowStyle added next lines up with that row index.
            int row = tblStore.RowCount++;
            tblStore.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));

            Label label = new Label();
            label.Text = caption;
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.BackColor = Color.FromArgb(248, 249, 253);

            TextBox value = new TextBox();
            value.Name = name;
            value.Text = "0";
            value.ReadOnly = true;
            value.TabStop = false;
            value.BorderStyle = BorderStyle.None;
            value.BackColor = Color.FromArgb(248, 249, 253);
            value.TextAlign = HorizontalAlignment.Right;
            value.Dock = DockStyle.Fill;

            tblStore.Controls.Add(label, 0, row);
            tblStore.Controls.Add(value, 1, row);
            return value;
        }

        /// <summary>
        /// Rows appear top to bottom in the order of the AddRow calls, with columns fixed at 220
        /// and 80 pixels and each row 22 pixels high.
        /// </summary>
        private void InitializeComponent()
        {
            this.tblStore = new TableLayoutPanel();
            this.SuspendLayout();
            this.tblStore.SuspendLayout();
            // 
            // tblStore
            // 
            this.tblStore.AutoSize = true;
            this.tblStore.BackColor = Color.White;
            this.tblStore.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            this.tblStore.ColumnCount = 2;
            this.tblStore.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 220F));
            this.tblStore.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.tblStore.Location = new Point(0, 0);
            this.tblStore.Name = "tblStore";
            this.tblStore.RowCount = 0;
            this.lblAttachmentScanned = AddRow("Attachments scanned", "lblAttachmentScanned");
            this.lblAttachmentInfected = AddRow("Infected attachments", "lblAttachmentInfected");
            this.lblAttachmentQuarantined = AddRow("Quarantined attachments", "lblAttachmentQuarantined");
            this.lblEncryptedAttachmentStore = AddRow("Encrypted attachments", "lblEncryptedAttachmentStore");
            this.lblAttachmentReplaced = AddRow("Replaced attachments", "lblAttachmentReplaced");
            this.lblAttachmentUnscannable = AddRow("Unscannable attachments", "lblAttachmentUnscannable");
            // 
            // ExchangeStore
            // 
            this.Controls.Add(this.tblStore);
            this.Name = "ExchangeStore";
            this.Size = new Size(304, 142);
            this.tblStore.ResumeLayout(false);
            this.tblStore.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
