// Stand-in for the management console and the product's snap-in (PMSnapinLib.IPMSnapin): a tree of the
// snap-in's nodes beside a ControlHoster. It creates AdminManager and UIManager, connects to this machine's
// service, hands the selected node's CLSID to the hoster (IControlHoster.OnShow/OnHide), asks to apply
// unsaved changes on close, drops its nodes when the connection is lost and shows a node's help topic.
using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using PMAdminControls;

namespace PMSnapin
{
    public class SnapinForm : Form, PMSnapinLib.IPMSnapin
    {
        // the welcome node's id, which ControlHoster knows
        private const string WelcomeClsid = "_E9B1FC82_09C4_4e1f_8D3F_C1E1189469AC_";

        // the snap-in's nodes: title and the CLSID ([Guid]) of the pane shown for it
        private static readonly string[,] s_nodes =
        {
            { "Dashboard", "8EC19AA4-E71C-4A9B-A2E8-BA145C51BDF1" },
            { "Activity Monitor", "DDBFB9B3-B774-4FD3-8DD7-F3AEE830C5AB" },
            { "Content Filtering", "C6878535-FED2-4F42-94D7-31BC9099B117" },
            { "Anti-Spam", "75F54A02-18BF-4FED-98A2-573BF04243BE" },
            { "Store Anti-Virus", "01B81328-570E-4EC7-8FA4-C6CBFE51AB1F" },
            { "Disclaimers", "58810549-7FF2-4E94-A1D2-74831B55DC05" },
            { "Reporting", "E1206719-5531-40E7-A301-C9055C9E5E68" },
            { "System Configuration", "69F11770-00D0-4D13-B846-9A635A756FD1" },
            { "Users and Groups", "82FC7010-7A5F-4214-B192-35723511406C" },
            { "Help and Information", "8D1F17B5-E55B-4EAF-A420-28B8A74E6ECC" },
        };

        private readonly SplitContainer m_split;
        private readonly TreeView m_tree;
        private readonly ControlHoster m_hoster;
        private readonly Label m_welcome;
        private readonly StatusStrip m_status;
        private readonly ToolStripStatusLabel m_statusText;

        private IAdminManager m_iAdminManager;
        private string m_shownClsid;

        public SnapinForm()
        {
            Text = "Mail Protection Console";
            Size = new Size(1100, 760);
            StartPosition = FormStartPosition.CenterScreen;

            m_tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
            m_tree.AfterSelect += Tree_AfterSelect;

            m_hoster = new ControlHoster { Dock = DockStyle.Fill };
            m_welcome = new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font(Font.FontFamily, 14F),
                Text = "Welcome. Select a node on the left to manage the mail protection service.",
            };

            m_split = new SplitContainer { Dock = DockStyle.Fill, FixedPanel = FixedPanel.Panel1 };
            m_split.Panel1.Controls.Add(m_tree);
            m_split.Panel2.Controls.Add(m_hoster);
            m_split.Panel2.Controls.Add(m_welcome);

            m_statusText = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
            m_status = new StatusStrip();
            m_status.Items.Add(m_statusText);

            Controls.Add(m_split);
            Controls.Add(m_status);
            KeyPreview = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            m_split.SplitterDistance = 220;

            AdminManager adminManager = new AdminManager();
            m_iAdminManager = adminManager;
            m_iAdminManager.Initialise(this);
            ((IUIManager)new UIManager()).SetParentHWND(Handle.ToInt64());

            try
            {
                m_iAdminManager.ConnectToServer(true, "");
            }
            catch (AdminManager.LostServerConnectionException)
            {
                // no server chosen: nothing to manage
                Close();
                return;
            }

            ((IResultPane)m_hoster).Initialise(m_iAdminManager);
            AddNodes();
        }

        private void AddNodes()
        {
            m_tree.BeginUpdate();
            m_tree.Nodes.Clear();
            string server = m_iAdminManager.ConnectedServerName;
            TreeNode root = new TreeNode(string.IsNullOrEmpty(server) ? "Mail Protection" : "Mail Protection (" + server + ")") { Tag = WelcomeClsid };
            for (int i = 0; i < s_nodes.GetLength(0); i++)
            {
                root.Nodes.Add(new TreeNode(s_nodes[i, 0]) { Tag = s_nodes[i, 1] });
            }
            m_tree.Nodes.Add(root);
            root.Expand();
            m_tree.EndUpdate();
            m_tree.SelectedNode = root;
        }

        private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            string clsid = (string)e.Node.Tag;
            if (clsid == m_shownClsid)
            {
                return;
            }

            IControlHoster hoster = m_hoster;
            try
            {
                if (m_shownClsid != null)
                {
                    hoster.OnHide(m_shownClsid);
                }
                m_shownClsid = clsid;
                m_welcome.Visible = clsid == WelcomeClsid;
                m_hoster.Visible = clsid != WelcomeClsid;
                hoster.OnShow(clsid);
                m_statusText.Text = e.Node.Text;
            }
            catch (Exception ex)
            {
                // the hoster has shown the error; a pane that can't be shown leaves the area empty
                m_statusText.Text = e.Node.Text + ": " + ex.Message;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.F1 && m_iAdminManager != null)
            {
                m_iAdminManager.ShowContextHelp();
                e.Handled = true;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.Cancel || m_iAdminManager == null || !m_iAdminManager.IsConfigChanged())
            {
                return;
            }

            DialogResult answer = MessageBox.Show(this,
                "The configuration has changed. Apply the changes before closing?",
                Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.Yes)
            {
                m_iAdminManager.ApplyChanges();
            }
            else if (answer == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
        }

        #region IPMSnapin

        void PMSnapinLib.IPMSnapin.RemoveNodes()
        {
            if (m_shownClsid != null)
            {
                try
                {
                    ((IControlHoster)m_hoster).OnHide(m_shownClsid);
                }
                catch (Exception)
                {
                }
            }
            m_shownClsid = null;
            m_tree.Nodes.Clear();
            m_hoster.Visible = false;
            m_welcome.Visible = true;
            m_welcome.Text = "The connection to the server was lost.";
        }

        void PMSnapinLib.IPMSnapin.ShowContextHelp()
        {
            string topic = m_tree.SelectedNode == null ? "" : m_tree.SelectedNode.Text;
            string helpFile = HelpFilePath();
            m_statusText.Text = "Help: " + helpFile + " - " + topic;
            Help.ShowHelp(this, helpFile, HelpNavigator.KeywordIndex, topic);
        }

        #endregion

        private static string HelpFilePath()
        {
            ResourceManager resources = new ResourceManager("PMAdminControls.Properties.Resources", typeof(AdminManager).Assembly);
            return Path.Combine(Path.Combine(ServiceStubs.ServiceData.InstallPath, "bin"), resources.GetString("PM_HELPFILE_NAME") ?? "");
        }
    }
}
