namespace PMAdminControls.CustomControls
{
    partial class PolicyExpandoChk
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PolicyExpandoChk));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.linklabelAdd = new System.Windows.Forms.LinkLabel();
            this.linklabelRemove = new System.Windows.Forms.LinkLabel();
            this.linklabelMoveUp = new System.Windows.Forms.LinkLabel();
            this.linklabelMoveDown = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lListHeaderTitle = new System.Windows.Forms.Label();
            this.pictureBox14 = new System.Windows.Forms.PictureBox();
            this.policyExpandoTitleRowChk1 = new PolicyExpandoTitleRowChk();
            this.policyLayoutContainer1 = new PolicyLayoutContainer();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.linklabelAdd, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.linklabelRemove, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.linklabelMoveUp, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.linklabelMoveDown, 3, 0);
            this.tableLayoutPanel1.MinimumSize = new System.Drawing.Size(300, 30);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // linklabelAdd
            // 
            resources.ApplyResources(this.linklabelAdd, "linklabelAdd");
            this.linklabelAdd.Image = PMAdminControls.Properties.Resources.Plus;
            this.linklabelAdd.LinkColor = System.Drawing.Color.FromArgb(16, 18, 131);
            this.linklabelAdd.Name = "linklabelAdd";
            this.linklabelAdd.TabStop = true;
            this.linklabelAdd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklabelAdd_LinkClicked);
            // 
            // linklabelRemove
            // 
            resources.ApplyResources(this.linklabelRemove, "linklabelRemove");
            this.linklabelRemove.Image = PMAdminControls.Properties.Resources.Minus;
            this.linklabelRemove.LinkColor = System.Drawing.Color.FromArgb(16, 18, 131);
            this.linklabelRemove.Name = "linklabelRemove";
            this.linklabelRemove.TabStop = true;
            this.linklabelRemove.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklabelRemove_LinkClicked);
            // 
            // linklabelMoveUp
            // 
            resources.ApplyResources(this.linklabelMoveUp, "linklabelMoveUp");
            this.linklabelMoveUp.Image = PMAdminControls.Properties.Resources.Up;
            this.linklabelMoveUp.LinkColor = System.Drawing.Color.FromArgb(16, 18, 131);
            this.linklabelMoveUp.Name = "linklabelMoveUp";
            this.linklabelMoveUp.TabStop = true;
            this.linklabelMoveUp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklabelMoveUp_LinkClicked);
            // 
            // linklabelMoveDown
            // 
            resources.ApplyResources(this.linklabelMoveDown, "linklabelMoveDown");
            this.linklabelMoveDown.Image = PMAdminControls.Properties.Resources.Down;
            this.linklabelMoveDown.LinkColor = System.Drawing.Color.FromArgb(16, 18, 131);
            this.linklabelMoveDown.Name = "linklabelMoveDown";
            this.linklabelMoveDown.TabStop = true;
            this.linklabelMoveDown.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklabelMoveDown_LinkClicked);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.lListHeaderTitle);
            this.panel1.MinimumSize = new System.Drawing.Size(495, 0);
            this.panel1.Name = "panel1";
            // 
            // lListHeaderTitle
            // 
            resources.ApplyResources(this.lListHeaderTitle, "lListHeaderTitle");
            this.lListHeaderTitle.ForeColor = System.Drawing.Color.FromArgb(16, 18, 131);
            this.lListHeaderTitle.Name = "lListHeaderTitle";
            // 
            // pictureBox14
            // 
            resources.ApplyResources(this.pictureBox14, "pictureBox14");
            this.pictureBox14.BackColor = System.Drawing.Color.Silver;
            this.pictureBox14.Name = "pictureBox14";
            this.pictureBox14.TabStop = false;
            // 
            // policyExpandoTitleRowChk1
            // 
            resources.ApplyResources(this.policyExpandoTitleRowChk1, "policyExpandoTitleRowChk1");
            this.policyExpandoTitleRowChk1.BackColor = System.Drawing.Color.Transparent;
            this.policyExpandoTitleRowChk1.MinimumSize = new System.Drawing.Size(495, 27);
            this.policyExpandoTitleRowChk1.Name = "policyExpandoTitleRowChk1";
            this.policyExpandoTitleRowChk1.RowActions = ((System.Collections.Specialized.StringCollection)(resources.GetObject("policyExpandoTitleRowChk1.RowActions")));
            this.policyExpandoTitleRowChk1.RowActionSelectedIndex = -1;
            this.policyExpandoTitleRowChk1.RowActionSelectedMappedValue = -1;
            this.policyExpandoTitleRowChk1.RowActionsMappedValues = new int[0];
            this.policyExpandoTitleRowChk1.RowAlertButtonVisible = true;
            this.policyExpandoTitleRowChk1.RowBackgroundColor = System.Drawing.Color.LightBlue;
            this.policyExpandoTitleRowChk1.RowBackgroundColorSelected = System.Drawing.Color.Transparent;
            this.policyExpandoTitleRowChk1.RowExpandoStretched = false;
            this.policyExpandoTitleRowChk1.RowFrameBorderColor = System.Drawing.Color.Gray;
            this.policyExpandoTitleRowChk1.RowSelectedState = false;
            this.policyExpandoTitleRowChk1.RowTitlePropertyVisible = true;
            this.policyExpandoTitleRowChk1.OnRowSelected += new System.EventHandler(this.policyExpandoTitleRowChk1_OnRowSelected);
            this.policyExpandoTitleRowChk1.OnRowActionPropertyClicked += new System.EventHandler(this.policyExpandoTitleRowChk1_OnRowActionPropertyClicked);
            this.policyExpandoTitleRowChk1.OnRowAlertButtonClicked += new System.EventHandler(this.policyExpandoTitleRowChk1_OnRowAlertButtonClicked);
            this.policyExpandoTitleRowChk1.OnRowExpandoButtonClicked += new System.EventHandler(this.policyExpandoTitleRowChk1_OnPolicyExpandoTitleUpDown_Click);
            this.policyExpandoTitleRowChk1.OnRowTitlePropertyClicked += new System.EventHandler(this.policyExpandoTitleRowChk1_OnRowTitlePropertyClicked);
            this.policyExpandoTitleRowChk1.OnRowActionSelectionChanged += new System.EventHandler(this.policyExpandoTitleRowChk1_OnRowActionSelectionChanged);
            // 
            // policyLayoutContainer1
            // 
            resources.ApplyResources(this.policyLayoutContainer1, "policyLayoutContainer1");
            this.policyLayoutContainer1.Name = "policyLayoutContainer1";
            // 
            // PolicyExpandoChk
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pictureBox14);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.policyExpandoTitleRowChk1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.policyLayoutContainer1);
            resources.ApplyResources(this, "$this");
            this.MinimumSize = new System.Drawing.Size(550, 0);
            this.Name = "PolicyExpandoChk";
            this.BackColorChanged += new System.EventHandler(this.PolicyExpandoChk_BackColorChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private PolicyLayoutContainer policyLayoutContainer1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private PolicyExpandoTitleRowChk policyExpandoTitleRowChk1;
        private System.Windows.Forms.LinkLabel linklabelAdd;
        private System.Windows.Forms.LinkLabel linklabelRemove;
        private System.Windows.Forms.LinkLabel linklabelMoveUp;
        private System.Windows.Forms.LinkLabel linklabelMoveDown;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lListHeaderTitle;
        private System.Windows.Forms.PictureBox pictureBox14;
    }
}
