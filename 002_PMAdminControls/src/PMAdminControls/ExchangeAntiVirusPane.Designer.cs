namespace PMAdminControls
{
	partial class ExchangeAntiVirusPane
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExchangeAntiVirusPane));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.policyLayoutContainer4 = new PMAdminControls.CustomControls.PolicyLayoutContainer();
            this.pictureBox17 = new System.Windows.Forms.PictureBox();
            this.panel1 = new PMAdminControls.CustomControls.CustomPanel();
            this.InfStoreScanEnabledIndicator = new PMAdminControls.CustomControls.StatusIndicator(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox14 = new System.Windows.Forms.PictureBox();
            this.EISSOnInfection = new PMAdminControls.CustomControls.PolicyExpandoLbl();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.EISSOnEncryptedAtt = new PMAdminControls.CustomControls.PolicyExpandoLbl();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.resultPaneHeader1 = new PMAdminControls.CustomControls.ResultPaneHeader();
            this.taskPane1 = new XPExplorerBar.TaskPane();
            this.expando2 = new XPExplorerBar.Expando();
            this.taskItem3 = new XPExplorerBar.TaskItem();
            this.expando1 = new XPExplorerBar.Expando();
            this.taskItem7 = new XPExplorerBar.TaskItem();
            this.taskItem9 = new XPExplorerBar.TaskItem();
            this.expando3 = new XPExplorerBar.Expando();
            this.taskItem1 = new XPExplorerBar.TaskItem();
            this.taskItem2 = new XPExplorerBar.TaskItem();
            this.expando4 = new XPExplorerBar.Expando();
            this.taskItemGetHelp = new XPExplorerBar.TaskItem();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.policyLayoutContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskPane1)).BeginInit();
            this.taskPane1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expando2)).BeginInit();
            this.expando2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expando1)).BeginInit();
            this.expando1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expando3)).BeginInit();
            this.expando3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expando4)).BeginInit();
            this.expando4.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.policyLayoutContainer4);
            this.splitContainer1.Panel1.Controls.Add(this.resultPaneHeader1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.taskPane1);
            // 
            // policyLayoutContainer4
            // 
            resources.ApplyResources(this.policyLayoutContainer4, "policyLayoutContainer4");
            this.policyLayoutContainer4.BackColor = System.Drawing.Color.White;
            this.policyLayoutContainer4.Controls.Add(this.pictureBox17);
            this.policyLayoutContainer4.Controls.Add(this.panel1);
            this.policyLayoutContainer4.Controls.Add(this.pictureBox14);
            this.policyLayoutContainer4.Controls.Add(this.EISSOnInfection);
            this.policyLayoutContainer4.Controls.Add(this.pictureBox7);
            this.policyLayoutContainer4.Controls.Add(this.EISSOnEncryptedAtt);
            this.policyLayoutContainer4.Controls.Add(this.pictureBox10);
            this.policyLayoutContainer4.Name = "policyLayoutContainer4";
            // 
            // pictureBox17
            // 
            resources.ApplyResources(this.pictureBox17, "pictureBox17");
            this.pictureBox17.BackColor = System.Drawing.Color.Silver;
            this.pictureBox17.MinimumSize = new System.Drawing.Size(500, 3);
            this.pictureBox17.Name = "pictureBox17";
            this.pictureBox17.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(18)))), ((int)(((byte)(131)))));
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.InfStoreScanEnabledIndicator);
            this.panel1.Controls.Add(this.label2);
            this.panel1.MinimumSize = new System.Drawing.Size(500, 3);
            this.panel1.Name = "panel1";
            this.panel1.Status = true;
            this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
            // 
            // InfStoreScanEnabledIndicator
            // 
            resources.ApplyResources(this.InfStoreScanEnabledIndicator, "InfStoreScanEnabledIndicator");
            this.InfStoreScanEnabledIndicator.BackColor = System.Drawing.Color.Transparent;
            this.InfStoreScanEnabledIndicator.Image = global::PMAdminControls.Properties.Resources.OnStatus;
            this.InfStoreScanEnabledIndicator.ImageStatusFalse = global::PMAdminControls.Properties.Resources.OffStatus;
            this.InfStoreScanEnabledIndicator.ImageStatusTrue = global::PMAdminControls.Properties.Resources.OnStatus;
            this.InfStoreScanEnabledIndicator.LinkColor = System.Drawing.Color.Lime;
            this.InfStoreScanEnabledIndicator.Name = "InfStoreScanEnabledIndicator";
            this.InfStoreScanEnabledIndicator.Status = true;
            this.InfStoreScanEnabledIndicator.StatusTextColorFalse = System.Drawing.Color.Red;
            this.InfStoreScanEnabledIndicator.StatusTextColorTrue = System.Drawing.Color.Lime;
            this.InfStoreScanEnabledIndicator.TabStop = true;
            this.InfStoreScanEnabledIndicator.Click += new System.EventHandler(this.InfStoreScanEnabledIndicator_LinkClicked);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Name = "label2";
            // 
            // pictureBox14
            // 
            resources.ApplyResources(this.pictureBox14, "pictureBox14");
            this.pictureBox14.BackColor = System.Drawing.Color.Silver;
            this.pictureBox14.MinimumSize = new System.Drawing.Size(500, 3);
            this.pictureBox14.Name = "pictureBox14";
            this.pictureBox14.TabStop = false;
            // 
            // EISSOnInfection
            // 
            this.EISSOnInfection.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.EISSOnInfection, "EISSOnInfection");
            this.EISSOnInfection.MinimumSize = new System.Drawing.Size(500, 27);
            this.EISSOnInfection.Name = "EISSOnInfection";
            this.EISSOnInfection.RowTitleExpandoVisible = false;
            this.EISSOnInfection.TitleRowActionSelectedIndex = -1;
            this.EISSOnInfection.TitleRowActionSelectedMappedValue = -1;
            this.EISSOnInfection.TitleRowActionsMappedValues = new int[0];
            this.EISSOnInfection.TitleRowAlertButtonVisible = true;
            this.EISSOnInfection.TitleRowBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(239)))), ((int)(((byte)(249)))));
            this.EISSOnInfection.TitleRowExpandoStretched = false;
            this.EISSOnInfection.TItleRowTitlePropertyVisible = false;
            this.EISSOnInfection.OnTitleRowAlertButtonClicked += new System.EventHandler(this.EISSOnInfection_OnTitleRowAlertButtonClicked);
            this.EISSOnInfection.OnTitleRowActionPropertyClicked += new System.EventHandler(this.EISSOnInfection_OnTitleRowActionPropertyClicked);
            this.EISSOnInfection.OnTitleRowActionSelectionChanged += new System.EventHandler(this.EISSOnInfection_OnTitleRowActionSelectionChanged);
            // 
            // pictureBox7
            // 
            resources.ApplyResources(this.pictureBox7, "pictureBox7");
            this.pictureBox7.BackColor = System.Drawing.Color.Silver;
            this.pictureBox7.MinimumSize = new System.Drawing.Size(500, 3);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.TabStop = false;
            // 
            // EISSOnEncryptedAtt
            // 
            this.EISSOnEncryptedAtt.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.EISSOnEncryptedAtt, "EISSOnEncryptedAtt");
            this.EISSOnEncryptedAtt.MinimumSize = new System.Drawing.Size(500, 27);
            this.EISSOnEncryptedAtt.Name = "EISSOnEncryptedAtt";
            this.EISSOnEncryptedAtt.RowTitleExpandoVisible = false;
            this.EISSOnEncryptedAtt.TitleRowActionSelectedIndex = -1;
            this.EISSOnEncryptedAtt.TitleRowActionSelectedMappedValue = -1;
            this.EISSOnEncryptedAtt.TitleRowActionsMappedValues = new int[0];
            this.EISSOnEncryptedAtt.TitleRowAlertButtonVisible = true;
            this.EISSOnEncryptedAtt.TitleRowBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(239)))), ((int)(((byte)(249)))));
            this.EISSOnEncryptedAtt.TitleRowExpandoStretched = false;
            this.EISSOnEncryptedAtt.TItleRowTitlePropertyVisible = false;
            this.EISSOnEncryptedAtt.OnTitleRowAlertButtonClicked += new System.EventHandler(this.EISSOnEncryptedAtt_OnTitleRowAlertButtonClicked);
            this.EISSOnEncryptedAtt.OnTitleRowActionPropertyClicked += new System.EventHandler(this.EISSOnEncryptedAtt_OnTitleRowActionPropertyClicked);
            this.EISSOnEncryptedAtt.OnTitleRowActionSelectionChanged += new System.EventHandler(this.EISSOnEncryptedAtt_OnTitleRowActionSelectionChanged);
            // 
            // pictureBox10
            // 
            resources.ApplyResources(this.pictureBox10, "pictureBox10");
            this.pictureBox10.BackColor = System.Drawing.Color.Silver;
            this.pictureBox10.MinimumSize = new System.Drawing.Size(500, 3);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.TabStop = false;
            // 
            // resultPaneHeader1
            // 
            this.resultPaneHeader1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(164)))), ((int)(((byte)(219)))));
            resources.ApplyResources(this.resultPaneHeader1, "resultPaneHeader1");
            this.resultPaneHeader1.ForeColor = System.Drawing.Color.White;
            this.resultPaneHeader1.MinimumSize = new System.Drawing.Size(495, 55);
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
            this.expando1,
            this.expando3,
            this.expando4});
            this.taskPane1.Name = "taskPane1";
            // 
            // expando2
            // 
            resources.ApplyResources(this.expando2, "expando2");
            this.expando2.Animate = true;
            this.expando2.AutoLayout = true;
            this.expando2.CustomHeaderSettings.GradientOffset = 0F;
            this.expando2.CustomHeaderSettings.NormalBackColor = System.Drawing.SystemColors.ActiveBorder;
            this.expando2.CustomHeaderSettings.NormalBorderColor = System.Drawing.Color.Black;
            this.expando2.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(218)))), ((int)(((byte)(241)))));
            this.expando2.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(251)))));
            this.expando2.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(84)))), ((int)(((byte)(167)))));
            this.expando2.CustomHeaderSettings.TitleGradient = true;
            this.expando2.CustomSettings.NormalBackColor = System.Drawing.Color.White;
            this.expando2.CustomSettings.NormalBorderColor = System.Drawing.Color.Silver;
            this.expando2.ExpandedHeight = 62;
            this.expando2.Items.AddRange(new System.Windows.Forms.Control[] {
            this.taskItem3});
            this.expando2.Name = "expando2";
            // 
            // taskItem3
            // 
            resources.ApplyResources(this.taskItem3, "taskItem3");
            this.taskItem3.BackColor = System.Drawing.Color.Transparent;
            this.taskItem3.Image = global::PMAdminControls.Properties.Resources.ChangeExchangeStoreScaneSettings;
            this.taskItem3.Name = "taskItem3";
            this.taskItem3.UseVisualStyleBackColor = false;
            this.taskItem3.Click += new System.EventHandler(this.taskItem3_Click);
            // 
            // expando1
            // 
            resources.ApplyResources(this.expando1, "expando1");
            this.expando1.Animate = true;
            this.expando1.AutoLayout = true;
            this.expando1.CustomHeaderSettings.GradientOffset = 0F;
            this.expando1.CustomHeaderSettings.NormalBackColor = System.Drawing.SystemColors.ActiveBorder;
            this.expando1.CustomHeaderSettings.NormalBorderColor = System.Drawing.Color.Black;
            this.expando1.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(218)))), ((int)(((byte)(241)))));
            this.expando1.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(251)))));
            this.expando1.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(84)))), ((int)(((byte)(167)))));
            this.expando1.CustomHeaderSettings.TitleGradient = true;
            this.expando1.CustomSettings.NormalBackColor = System.Drawing.Color.White;
            this.expando1.CustomSettings.NormalBorderColor = System.Drawing.Color.Silver;
            this.expando1.ExpandedHeight = 82;
            this.expando1.Items.AddRange(new System.Windows.Forms.Control[] {
            this.taskItem7,
            this.taskItem9});
            this.expando1.Name = "expando1";
            // 
            // taskItem7
            // 
            resources.ApplyResources(this.taskItem7, "taskItem7");
            this.taskItem7.BackColor = System.Drawing.Color.Transparent;
            this.taskItem7.Image = global::PMAdminControls.Properties.Resources.SpecifyAlertRecipients;
            this.taskItem7.Name = "taskItem7";
            this.taskItem7.UseVisualStyleBackColor = false;
            this.taskItem7.Click += new System.EventHandler(this.taskItem7_Click);
            // 
            // taskItem9
            // 
            resources.ApplyResources(this.taskItem9, "taskItem9");
            this.taskItem9.BackColor = System.Drawing.Color.Transparent;
            this.taskItem9.Image = global::PMAdminControls.Properties.Resources.ChangeOutbreakSettings;
            this.taskItem9.Name = "taskItem9";
            this.taskItem9.UseVisualStyleBackColor = false;
            this.taskItem9.Click += new System.EventHandler(this.taskItem9_Click);
            // 
            // expando3
            // 
            resources.ApplyResources(this.expando3, "expando3");
            this.expando3.Animate = true;
            this.expando3.CustomHeaderSettings.GradientOffset = 0F;
            this.expando3.CustomHeaderSettings.NormalBackColor = System.Drawing.SystemColors.ActiveBorder;
            this.expando3.CustomHeaderSettings.NormalBorderColor = System.Drawing.Color.Black;
            this.expando3.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(218)))), ((int)(((byte)(241)))));
            this.expando3.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(251)))));
            this.expando3.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(84)))), ((int)(((byte)(167)))));
            this.expando3.CustomHeaderSettings.TitleGradient = true;
            this.expando3.CustomSettings.NormalBackColor = System.Drawing.Color.White;
            this.expando3.CustomSettings.NormalBorderColor = System.Drawing.Color.Silver;
            this.expando3.ExpandedHeight = 82;
            this.expando3.Items.AddRange(new System.Windows.Forms.Control[] {
            this.taskItem1,
            this.taskItem2});
            this.expando3.Name = "expando3";
            // 
            // taskItem1
            // 
            resources.ApplyResources(this.taskItem1, "taskItem1");
            this.taskItem1.BackColor = System.Drawing.Color.Transparent;
            this.taskItem1.Image = global::PMAdminControls.Properties.Resources.RevertChanges;
            this.taskItem1.Name = "taskItem1";
            this.taskItem1.UseVisualStyleBackColor = false;
            this.taskItem1.Click += new System.EventHandler(this.taskItem1_Click);
            // 
            // taskItem2
            // 
            resources.ApplyResources(this.taskItem2, "taskItem2");
            this.taskItem2.BackColor = System.Drawing.Color.Transparent;
            this.taskItem2.Image = global::PMAdminControls.Properties.Resources.SaveChanges;
            this.taskItem2.Name = "taskItem2";
            this.taskItem2.UseVisualStyleBackColor = false;
            this.taskItem2.Click += new System.EventHandler(this.taskItem2_Click);
            // 
            // expando4
            // 
            resources.ApplyResources(this.expando4, "expando4");
            this.expando4.Animate = true;
            this.expando4.AutoLayout = true;
            this.expando4.CustomHeaderSettings.GradientOffset = 0F;
            this.expando4.CustomHeaderSettings.NormalBackColor = System.Drawing.SystemColors.ActiveBorder;
            this.expando4.CustomHeaderSettings.NormalBorderColor = System.Drawing.Color.Black;
            this.expando4.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(218)))), ((int)(((byte)(241)))));
            this.expando4.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(251)))));
            this.expando4.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(84)))), ((int)(((byte)(167)))));
            this.expando4.CustomHeaderSettings.TitleGradient = true;
            this.expando4.CustomSettings.NormalBackColor = System.Drawing.Color.White;
            this.expando4.CustomSettings.NormalBorderColor = System.Drawing.Color.Silver;
            this.expando4.ExpandedHeight = 62;
            this.expando4.Items.AddRange(new System.Windows.Forms.Control[] {
            this.taskItemGetHelp});
            this.expando4.Name = "expando4";
            // 
            // taskItemGetHelp
            // 
            resources.ApplyResources(this.taskItemGetHelp, "taskItemGetHelp");
            this.taskItemGetHelp.BackColor = System.Drawing.Color.Transparent;
            this.taskItemGetHelp.Image = global::PMAdminControls.Properties.Resources.GetHelp;
            this.taskItemGetHelp.Name = "taskItemGetHelp";
            this.taskItemGetHelp.UseVisualStyleBackColor = false;
            this.taskItemGetHelp.Click += new System.EventHandler(this.taskItem4_Click);
            // 
            // ExchangeAntiVirusPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ExchangeAntiVirusPane";
            this.Load += new System.EventHandler(this.form_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.policyLayoutContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskPane1)).EndInit();
            this.taskPane1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expando2)).EndInit();
            this.expando2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expando1)).EndInit();
            this.expando1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expando3)).EndInit();
            this.expando3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expando4)).EndInit();
            this.expando4.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
		private XPExplorerBar.TaskPane taskPane1;
		private XPExplorerBar.Expando expando2;
		private XPExplorerBar.TaskItem taskItem3;
		private XPExplorerBar.Expando expando1;
        	private XPExplorerBar.Expando expando3;
		private XPExplorerBar.TaskItem taskItem1;
		private XPExplorerBar.TaskItem taskItem2;
        private XPExplorerBar.Expando expando4;
        private XPExplorerBar.TaskItem taskItemGetHelp;
		private System.Windows.Forms.PictureBox pictureBox17;
        private PMAdminControls.CustomControls.CustomPanel panel1;
        private XPExplorerBar.TaskItem taskItem7;
		private XPExplorerBar.TaskItem taskItem9;
        private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox pictureBox14;
		private PMAdminControls.CustomControls.ResultPaneHeader resultPaneHeader1;
		private PMAdminControls.CustomControls.PolicyExpandoLbl EISSOnInfection;
		private System.Windows.Forms.PictureBox pictureBox7;
	    private PMAdminControls.CustomControls.PolicyExpandoLbl EISSOnEncryptedAtt;
		private System.Windows.Forms.PictureBox pictureBox10;
		private PMAdminControls.CustomControls.StatusIndicator InfStoreScanEnabledIndicator;
		public PMAdminControls.CustomControls.PolicyLayoutContainer policyLayoutContainer4;
	}
}
