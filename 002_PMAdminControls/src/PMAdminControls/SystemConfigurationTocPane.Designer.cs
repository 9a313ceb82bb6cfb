using Shell32;
namespace PMAdminControls
{
    partial class SystemConfigurationTocPane : System.Windows.Forms.UserControl, IResultPane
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemConfigurationTocPane));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.taskPane1 = new XPExplorerBar.TaskPane();
            this.expando4 = new XPExplorerBar.Expando();
            this.taskItemExport = new XPExplorerBar.TaskItem();
            this.taskItemImport = new XPExplorerBar.TaskItem();
            this.expando2 = new XPExplorerBar.Expando();
            this.taskItemRevert = new XPExplorerBar.TaskItem();
            this.taskItemSave = new XPExplorerBar.TaskItem();
            this.expando3 = new XPExplorerBar.Expando();
            this.taskItemGetHelp = new XPExplorerBar.TaskItem();
            this.resultPaneHeader1 = new PMAdminControls.CustomControls.ResultPaneHeader();
            this.tocPanelCustomerFeedback = new PMEmailControl.TocPanelItem();
            this.tocPanelLogSettings = new PMEmailControl.TocPanelItem();
            this.tocPanelReportSettings = new PMEmailControl.TocPanelItem();
            this.tocPanelQuarantine = new PMEmailControl.TocPanelItem();
            this.tocPanelRouting = new PMEmailControl.TocPanelItem();
            this.tocPanelSubjectTag = new PMEmailControl.TocPanelItem();
            this.tocPanelOutbreakSettings = new PMEmailControl.TocPanelItem();
            this.tocPanelAlertConfig = new PMEmailControl.TocPanelItem();
            this.tocPanelRecipientValidation = new PMEmailControl.TocPanelItem();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskPane1)).BeginInit();
            this.taskPane1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expando4)).BeginInit();
            this.expando4.SuspendLayout();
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
            this.splitContainer1.Panel1.Controls.Add(this.resultPaneHeader1);
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.taskPane1);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.Controls.Add(this.tocPanelCustomerFeedback, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.tocPanelLogSettings, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.tocPanelReportSettings, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.tocPanelQuarantine, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tocPanelRouting, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tocPanelSubjectTag, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tocPanelOutbreakSettings, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tocPanelAlertConfig, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tocPanelRecipientValidation, 0, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // taskPane1
            // 
            this.taskPane1.AllowExpandoDragging = true;
            resources.ApplyResources(this.taskPane1, "taskPane1");
            this.taskPane1.CustomSettings.GradientEndColor = System.Drawing.Color.White;
            this.taskPane1.CustomSettings.GradientStartColor = System.Drawing.Color.White;
            this.taskPane1.Expandos.AddRange(new XPExplorerBar.Expando[] {
            this.expando4,
            this.expando2,
            this.expando3});
            this.taskPane1.Name = "taskPane1";
            // 
            // expando4
            // 
            resources.ApplyResources(this.expando4, "expando4");
            this.expando4.Animate = true;
            this.expando4.AutoLayout = true;
            this.expando4.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(218)))), ((int)(((byte)(241)))));
            this.expando4.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(251)))));
            this.expando4.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(84)))), ((int)(((byte)(167)))));
            this.expando4.CustomHeaderSettings.TitleGradient = true;
            this.expando4.CustomSettings.NormalBackColor = System.Drawing.Color.White;
            this.expando4.CustomSettings.SpecialBackColor = System.Drawing.Color.Transparent;
            this.expando4.ExpandedHeight = 106;
            this.expando4.Items.AddRange(new System.Windows.Forms.Control[] {
            this.taskItemExport,
            this.taskItemImport});
            this.expando4.Name = "expando4";
            // 
            // taskItemExport
            // 
            resources.ApplyResources(this.taskItemExport, "taskItemExport");
            this.taskItemExport.BackColor = System.Drawing.Color.Transparent;
            this.taskItemExport.Image = global::PMAdminControls.Properties.Resources.Up;
            this.taskItemExport.Name = "taskItemExport";
            this.taskItemExport.UseVisualStyleBackColor = false;
            this.taskItemExport.Click += new System.EventHandler(this.taskItemExport_Click);
            // 
            // taskItemImport
            // 
            resources.ApplyResources(this.taskItemImport, "taskItemImport");
            this.taskItemImport.BackColor = System.Drawing.Color.Transparent;
            this.taskItemImport.Image = global::PMAdminControls.Properties.Resources.Down;
            this.taskItemImport.Name = "taskItemImport";
            this.taskItemImport.UseVisualStyleBackColor = false;
            this.taskItemImport.Click += new System.EventHandler(this.taskItemImport_Click);
            // 
            // expando2
            // 
            resources.ApplyResources(this.expando2, "expando2");
            this.expando2.Animate = true;
            this.expando2.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(218)))), ((int)(((byte)(241)))));
            this.expando2.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(251)))));
            this.expando2.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(84)))), ((int)(((byte)(167)))));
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
            this.taskItemRevert.Image = global::PMAdminControls.Properties.Resources.RevertChanges;
            this.taskItemRevert.Name = "taskItemRevert";
            this.taskItemRevert.UseVisualStyleBackColor = false;
            this.taskItemRevert.Click += new System.EventHandler(this.taskItemRevert_Click);
            // 
            // taskItemSave
            // 
            resources.ApplyResources(this.taskItemSave, "taskItemSave");
            this.taskItemSave.BackColor = System.Drawing.Color.Transparent;
            this.taskItemSave.Image = global::PMAdminControls.Properties.Resources.SaveChanges;
            this.taskItemSave.Name = "taskItemSave";
            this.taskItemSave.UseVisualStyleBackColor = false;
            this.taskItemSave.Click += new System.EventHandler(this.taskItemSave_Click);
            // 
            // expando3
            // 
            resources.ApplyResources(this.expando3, "expando3");
            this.expando3.Animate = true;
            this.expando3.AutoLayout = true;
            this.expando3.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(218)))), ((int)(((byte)(241)))));
            this.expando3.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(251)))));
            this.expando3.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(84)))), ((int)(((byte)(167)))));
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
            this.taskItemGetHelp.Image = global::PMAdminControls.Properties.Resources.GetHelp;
            this.taskItemGetHelp.Name = "taskItemGetHelp";
            this.taskItemGetHelp.UseVisualStyleBackColor = false;
            this.taskItemGetHelp.Click += new System.EventHandler(this.taskItemGetHelp_Click);
            // 
            // resultPaneHeader1
            // 
            resources.ApplyResources(this.resultPaneHeader1, "resultPaneHeader1");
            this.resultPaneHeader1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(164)))), ((int)(((byte)(219)))));
            this.resultPaneHeader1.ForeColor = System.Drawing.Color.White;
            this.resultPaneHeader1.MinimumSize = new System.Drawing.Size(0, 55);
            this.resultPaneHeader1.Name = "resultPaneHeader1";
            // 
            // tocPanelCustomerFeedback
            // 
            resources.ApplyResources(this.tocPanelCustomerFeedback, "tocPanelCustomerFeedback");
            this.tocPanelCustomerFeedback.BackColor = System.Drawing.Color.Transparent;
            this.tocPanelCustomerFeedback.LinkImage = global::PMAdminControls.Properties.Resources.customerFeedback;
            this.tocPanelCustomerFeedback.Name = "tocPanelCustomerFeedback";
            this.tocPanelCustomerFeedback.OnTOCClicked += new System.EventHandler(this.tocPanelCustomerFeedback_OnTOCClicked);
            // 
            // tocPanelLogSettings
            // 
            resources.ApplyResources(this.tocPanelLogSettings, "tocPanelLogSettings");
            this.tocPanelLogSettings.BackColor = System.Drawing.Color.Transparent;
            this.tocPanelLogSettings.LinkImage = global::PMAdminControls.Properties.Resources.logging;
            this.tocPanelLogSettings.Name = "tocPanelLogSettings";
            this.tocPanelLogSettings.OnTOCClicked += new System.EventHandler(this.tocPanelLogSettings_OnTOCClicked);
            // 
            // tocPanelReportSettings
            // 
            resources.ApplyResources(this.tocPanelReportSettings, "tocPanelReportSettings");
            this.tocPanelReportSettings.BackColor = System.Drawing.Color.Transparent;
            this.tocPanelReportSettings.LinkImage = global::PMAdminControls.Properties.Resources.reports;
            this.tocPanelReportSettings.Name = "tocPanelReportSettings";
            this.tocPanelReportSettings.OnTOCClicked += new System.EventHandler(this.tocPanelReportSettings_OnTOCClicked);
            // 
            // tocPanelQuarantine
            // 
            resources.ApplyResources(this.tocPanelQuarantine, "tocPanelQuarantine");
            this.tocPanelQuarantine.BackColor = System.Drawing.Color.Transparent;
            this.tocPanelQuarantine.LinkImage = global::PMAdminControls.Properties.Resources.quarantine;
            this.tocPanelQuarantine.Name = "tocPanelQuarantine";
            this.tocPanelQuarantine.OnTOCClicked += new System.EventHandler(this.tocPanelQuarantine_OnTOCClicked);
            // 
            // tocPanelRouting
            // 
            resources.ApplyResources(this.tocPanelRouting, "tocPanelRouting");
            this.tocPanelRouting.BackColor = System.Drawing.Color.Transparent;
            this.tocPanelRouting.LinkImage = global::PMAdminControls.Properties.Resources.routingIcon;
            this.tocPanelRouting.Name = "tocPanelRouting";
            this.tocPanelRouting.OnTOCClicked += new System.EventHandler(this.tocPanelRouting_OnTOCClicked);
            // 
            // tocPanelSubjectTag
            // 
            resources.ApplyResources(this.tocPanelSubjectTag, "tocPanelSubjectTag");
            this.tocPanelSubjectTag.BackColor = System.Drawing.Color.Transparent;
            this.tocPanelSubjectTag.LinkImage = global::PMAdminControls.Properties.Resources.subjectTagging;
            this.tocPanelSubjectTag.Name = "tocPanelSubjectTag";
            this.tocPanelSubjectTag.OnTOCClicked += new System.EventHandler(this.tocPanelSubjectTag_OnTOCClicked);
            // 
            // tocPanelOutbreakSettings
            // 
            resources.ApplyResources(this.tocPanelOutbreakSettings, "tocPanelOutbreakSettings");
            this.tocPanelOutbreakSettings.BackColor = System.Drawing.Color.Transparent;
            this.tocPanelOutbreakSettings.LinkImage = global::PMAdminControls.Properties.Resources.outbreak;
            this.tocPanelOutbreakSettings.Name = "tocPanelOutbreakSettings";
            this.tocPanelOutbreakSettings.OnTOCClicked += new System.EventHandler(this.tocPanelOutbreakSettings_OnTOCClicked);
            // 
            // tocPanelAlertConfig
            // 
            resources.ApplyResources(this.tocPanelAlertConfig, "tocPanelAlertConfig");
            this.tocPanelAlertConfig.BackColor = System.Drawing.Color.Transparent;
            this.tocPanelAlertConfig.LinkImage = global::PMAdminControls.Properties.Resources.alertConfig;
            this.tocPanelAlertConfig.Name = "tocPanelAlertConfig";
            this.tocPanelAlertConfig.OnTOCClicked += new System.EventHandler(this.tocPanelAlertConfig_OnTOCClicked);
            // 
            // tocPanelRecipientValidation
            // 
            resources.ApplyResources(this.tocPanelRecipientValidation, "tocPanelRecipientValidation");
            this.tocPanelRecipientValidation.BackColor = System.Drawing.Color.Transparent;
            this.tocPanelRecipientValidation.LinkImage = global::PMAdminControls.Properties.Resources.RecipientValidation;
            this.tocPanelRecipientValidation.Name = "tocPanelRecipientValidation";
            this.tocPanelRecipientValidation.OnTOCClicked += new System.EventHandler(this.tocPanelRecipientValidation_OnTOCClicked);
            // 
            // SystemConfigurationTocPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.DoubleBuffered = true;
            this.Name = "SystemConfigurationTocPane";
            this.Load += new System.EventHandler(this.form_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.taskPane1)).EndInit();
            this.taskPane1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expando4)).EndInit();
            this.expando4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expando2)).EndInit();
            this.expando2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expando3)).EndInit();
            this.expando3.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private XPExplorerBar.TaskPane taskPane1;
        private XPExplorerBar.Expando expando2;
        private XPExplorerBar.TaskItem taskItemRevert;
        private XPExplorerBar.TaskItem taskItemSave;
        private XPExplorerBar.Expando expando3;
        private XPExplorerBar.TaskItem taskItemGetHelp;
        private PMAdminControls.CustomControls.ResultPaneHeader resultPaneHeader1;
        private PMEmailControl.TocPanelItem tocPanelRouting;
        private PMEmailControl.TocPanelItem tocPanelAlertConfig;
        private PMEmailControl.TocPanelItem tocPanelOutbreakSettings;
        private PMEmailControl.TocPanelItem tocPanelSubjectTag;
        private PMEmailControl.TocPanelItem tocPanelQuarantine;
        private PMEmailControl.TocPanelItem tocPanelReportSettings;
        private PMEmailControl.TocPanelItem tocPanelLogSettings;
        private PMEmailControl.TocPanelItem tocPanelCustomerFeedback;
        private PMEmailControl.TocPanelItem tocPanelRecipientValidation;
        private XPExplorerBar.Expando expando4;
        private XPExplorerBar.TaskItem taskItemExport;
        private XPExplorerBar.TaskItem taskItemImport;
        private Shell32.Shell folderBrowserDialog1;
    }
}
