namespace PMAdminControls
{
    partial class UsersAndGroupsTocPane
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UsersAndGroupsTocPane));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tocPanelItem1 = new PMEmailControl.TocPanelItem();
            this.tocPanelItem3 = new PMEmailControl.TocPanelItem();
            this.tocPanelItem4 = new PMEmailControl.TocPanelItem();
            this.resultPaneHeader1 = new PMAdminControls.CustomControls.ResultPaneHeader();
            this.taskPane1 = new XPExplorerBar.TaskPane();
            this.expando2 = new XPExplorerBar.Expando();
            this.taskItemRevert = new XPExplorerBar.TaskItem();
            this.taskItemSave = new XPExplorerBar.TaskItem();
            this.expando3 = new XPExplorerBar.Expando();
            this.taskItemGetHelp = new XPExplorerBar.TaskItem();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskPane1)).BeginInit();
            this.taskPane1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expando2)).BeginInit();
            this.expando2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expando3)).BeginInit();
            this.expando3.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.ForeColor = System.Drawing.Color.White;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Panel1.Controls.Add(this.resultPaneHeader1);
            this.splitContainer1.Panel1.ForeColor = System.Drawing.Color.White;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.taskPane1);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.Controls.Add(this.tocPanelItem1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tocPanelItem3, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tocPanelItem4, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tocPanelItem1
            // 
            resources.ApplyResources(this.tocPanelItem1, "tocPanelItem1");
            this.tocPanelItem1.BackColor = System.Drawing.Color.Transparent;
            this.tocPanelItem1.LinkImage = PMAdminControls.Properties.Resources.Directory_Server1;
            this.tocPanelItem1.Name = "tocPanelItem1";
            this.tocPanelItem1.OnTOCClicked += new System.EventHandler(this.tocPanelItem1_OnTOCClicked);
            // 
            // tocPanelItem3
            // 
            resources.ApplyResources(this.tocPanelItem3, "tocPanelItem3");
            this.tocPanelItem3.BackColor = System.Drawing.Color.Transparent;
            this.tocPanelItem3.LinkImage = PMAdminControls.Properties.Resources.Custom_Users_And_Groups1;
            this.tocPanelItem3.Name = "tocPanelItem3";
            this.tocPanelItem3.OnTOCClicked += new System.EventHandler(this.tocPanelItem3_OnTOCClicked);
            // 
            // tocPanelItem4
            // 
            resources.ApplyResources(this.tocPanelItem4, "tocPanelItem4");
            this.tocPanelItem4.BackColor = System.Drawing.Color.Transparent;
            this.tocPanelItem4.LinkImage = PMAdminControls.Properties.Resources._32x32_EndUserQuarantineAccess;
            this.tocPanelItem4.Name = "tocPanelItem4";
            this.tocPanelItem4.OnTOCClicked += new System.EventHandler(this.tocPanelItem4_OnTOCClicked);
            // 
            // resultPaneHeader1
            // 
            resources.ApplyResources(this.resultPaneHeader1, "resultPaneHeader1");
            this.resultPaneHeader1.BackColor = System.Drawing.Color.FromArgb(83, 164, 219);
            this.resultPaneHeader1.ForeColor = System.Drawing.Color.White;
            this.resultPaneHeader1.MinimumSize = new System.Drawing.Size(0, 55);
            this.resultPaneHeader1.Name = "resultPaneHeader1";
            // 
            // taskPane1
            // 
            this.taskPane1.AllowExpandoDragging = true;
            resources.ApplyResources(this.taskPane1, "taskPane1");
            this.taskPane1.CustomSettings.GradientEndColor = System.Drawing.Color.White;
            this.taskPane1.CustomSettings.GradientStartColor = System.Drawing.Color.White;
            this.taskPane1.Expandos.AddRange(new XPExplorerBar.Expando[] {
            this.expando2,
            this.expando3});
            this.taskPane1.Name = "taskPane1";
            // 
            // expando2
            // 
            resources.ApplyResources(this.expando2, "expando2");
            this.expando2.Animate = true;
            this.expando2.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(186, 218, 241);
            this.expando2.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.FromArgb(233, 243, 251);
            this.expando2.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb(46, 84, 167);
            this.expando2.CustomHeaderSettings.TitleGradient = true;
            this.expando2.CustomSettings.NormalBackColor = System.Drawing.Color.White;
            this.expando2.CustomSettings.SpecialBackColor = System.Drawing.Color.Transparent;
            this.expando2.ExpandedHeight = 90;
            this.expando2.Items.AddRange(new System.Windows.Forms.Control[] {
            this.taskItemRevert,
            this.taskItemSave});
            this.expando2.Name = "expando2";
            // 
            // taskItemRevert
            // 
            resources.ApplyResources(this.taskItemRevert, "taskItemRevert");
            this.taskItemRevert.BackColor = System.Drawing.Color.Transparent;
            this.taskItemRevert.Image = PMAdminControls.Properties.Resources.RevertChanges;
            this.taskItemRevert.Name = "taskItemRevert";
            this.taskItemRevert.UseVisualStyleBackColor = false;
            this.taskItemRevert.Click += new System.EventHandler(this.taskItemRevert_Click);
            // 
            // taskItemSave
            // 
            resources.ApplyResources(this.taskItemSave, "taskItemSave");
            this.taskItemSave.BackColor = System.Drawing.Color.Transparent;
            this.taskItemSave.Image = PMAdminControls.Properties.Resources.SaveChanges;
            this.taskItemSave.Name = "taskItemSave";
            this.taskItemSave.UseVisualStyleBackColor = false;
            this.taskItemSave.Click += new System.EventHandler(this.taskItemSave_Click);
            // 
            // expando3
            // 
            resources.ApplyResources(this.expando3, "expando3");
            this.expando3.Animate = true;
            this.expando3.AutoLayout = true;
            this.expando3.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(186, 218, 241);
            this.expando3.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.FromArgb(233, 243, 251);
            this.expando3.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb(46, 84, 167);
            this.expando3.CustomHeaderSettings.TitleGradient = true;
            this.expando3.CustomSettings.NormalBackColor = System.Drawing.Color.White;
            this.expando3.CustomSettings.SpecialBackColor = System.Drawing.Color.Transparent;
            this.expando3.ExpandedHeight = 62;
            this.expando3.Items.AddRange(new System.Windows.Forms.Control[] {
            this.taskItemGetHelp});
            this.expando3.Name = "expando3";
            // 
            // taskItemGetHelp
            // 
            resources.ApplyResources(this.taskItemGetHelp, "taskItemGetHelp");
            this.taskItemGetHelp.BackColor = System.Drawing.Color.Transparent;
            this.taskItemGetHelp.Image = PMAdminControls.Properties.Resources.GetHelp;
            this.taskItemGetHelp.Name = "taskItemGetHelp";
            this.taskItemGetHelp.UseVisualStyleBackColor = false;
            this.taskItemGetHelp.Click += new System.EventHandler(this.taskItemGetHelp_Click);
            // 
            // UsersAndGroupsTocPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.DoubleBuffered = true;
            this.Name = "UsersAndGroupsTocPane";
            this.Load += new System.EventHandler(this.form_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.taskPane1)).EndInit();
            this.taskPane1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expando2)).EndInit();
            this.expando2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expando3)).EndInit();
            this.expando3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private PMAdminControls.CustomControls.ResultPaneHeader resultPaneHeader1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private XPExplorerBar.TaskPane taskPane1;
        private XPExplorerBar.Expando expando2;
        private XPExplorerBar.TaskItem taskItemRevert;
        private XPExplorerBar.TaskItem taskItemSave;
        private XPExplorerBar.Expando expando3;
        private XPExplorerBar.TaskItem taskItemGetHelp;
        private PMEmailControl.TocPanelItem tocPanelItem1;
        private PMEmailControl.TocPanelItem tocPanelItem3;
        private PMEmailControl.TocPanelItem tocPanelItem4;
    }
}
