namespace PMAdminControls
{
    partial class DisclaimersPane
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( DisclaimersPane ) );
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.policyLayoutContainer4 = new PMAdminControls.CustomControls.PolicyLayoutContainer();
            this.pictureBox17 = new System.Windows.Forms.PictureBox();
            this.panel1 = new PMAdminControls.CustomControls.CustomPanel();
            this.OutboundMsgsEnabledIndicator = new PMAdminControls.CustomControls.StatusIndicator( this.components );
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox14 = new System.Windows.Forms.PictureBox();
            this.OutboundForAllOutbMsgs = new PMAdminControls.CustomControls.PolicyExpandoLbl();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.resultPaneHeader1 = new PMAdminControls.CustomControls.ResultPaneHeader();
            this.taskPane1 = new XPExplorerBar.TaskPane();
            this.expando2 = new XPExplorerBar.Expando();
            this.taskItem3 = new XPExplorerBar.TaskItem();
            this.taskItem5 = new XPExplorerBar.TaskItem();
            this.taskItem6 = new XPExplorerBar.TaskItem();
            this.expando3 = new XPExplorerBar.Expando();
            this.taskItem1 = new XPExplorerBar.TaskItem();
            this.taskItem2 = new XPExplorerBar.TaskItem();
            this.expando4 = new XPExplorerBar.Expando();
            this.taskItemGetHelp = new XPExplorerBar.TaskItem();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.policyLayoutContainer4.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox17 ) ).BeginInit();
            this.panel1.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox14 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox7 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.taskPane1 ) ).BeginInit();
            this.taskPane1.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.expando2 ) ).BeginInit();
            this.expando2.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.expando3 ) ).BeginInit();
            this.expando3.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.expando4 ) ).BeginInit();
            this.expando4.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources( this.splitContainer1, "splitContainer1" );
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add( this.policyLayoutContainer4 );
            this.splitContainer1.Panel1.Controls.Add( this.resultPaneHeader1 );
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add( this.taskPane1 );
            // 
            // policyLayoutContainer4
            // 
            resources.ApplyResources( this.policyLayoutContainer4, "policyLayoutContainer4" );
            this.policyLayoutContainer4.BackColor = System.Drawing.Color.White;
            this.policyLayoutContainer4.Controls.Add( this.pictureBox17 );
            this.policyLayoutContainer4.Controls.Add( this.panel1 );
            this.policyLayoutContainer4.Controls.Add( this.pictureBox14 );
            this.policyLayoutContainer4.Controls.Add( this.OutboundForAllOutbMsgs );
            this.policyLayoutContainer4.Controls.Add( this.pictureBox7 );
            this.policyLayoutContainer4.Name = "policyLayoutContainer4";
            // 
            // pictureBox17
            // 
            this.pictureBox17.BackColor = System.Drawing.Color.Silver;
            resources.ApplyResources( this.pictureBox17, "pictureBox17" );
            this.pictureBox17.MinimumSize = new System.Drawing.Size( 500, 3 );
            this.pictureBox17.Name = "pictureBox17";
            this.pictureBox17.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 204 ) ) ) ), ( (int)( ( (byte)( 55 ) ) ) ), ( (int)( ( (byte)( 3 ) ) ) ) );
            resources.ApplyResources( this.panel1, "panel1" );
            this.panel1.Controls.Add( this.OutboundMsgsEnabledIndicator );
            this.panel1.Controls.Add( this.label2 );
            this.panel1.MinimumSize = new System.Drawing.Size( 500, 3 );
            this.panel1.Name = "panel1";
            this.panel1.Status = false;
            this.panel1.Resize += new System.EventHandler( this.panel1_Resize );
            // 
            // OutboundMsgsEnabledIndicator
            // 
            resources.ApplyResources( this.OutboundMsgsEnabledIndicator, "OutboundMsgsEnabledIndicator" );
            this.OutboundMsgsEnabledIndicator.BackColor = System.Drawing.Color.Transparent;
            this.OutboundMsgsEnabledIndicator.Image = PMAdminControls.Properties.Resources.OnStatus;
            this.OutboundMsgsEnabledIndicator.ImageStatusFalse = PMAdminControls.Properties.Resources.OffStatus;
            this.OutboundMsgsEnabledIndicator.ImageStatusTrue = PMAdminControls.Properties.Resources.OnStatus;
            this.OutboundMsgsEnabledIndicator.LinkColor = System.Drawing.Color.Lime;
            this.OutboundMsgsEnabledIndicator.Name = "OutboundMsgsEnabledIndicator";
            this.OutboundMsgsEnabledIndicator.Status = true;
            this.OutboundMsgsEnabledIndicator.StatusTextColorFalse = System.Drawing.Color.Red;
            this.OutboundMsgsEnabledIndicator.StatusTextColorTrue = System.Drawing.Color.Lime;
            this.OutboundMsgsEnabledIndicator.TabStop = true;
            this.OutboundMsgsEnabledIndicator.Click += new System.EventHandler( this.OutboundMsgsEnabledIndicator_LinkClicked );
            // 
            // label2
            // 
            resources.ApplyResources( this.label2, "label2" );
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Name = "label2";
            // 
            // pictureBox14
            // 
            this.pictureBox14.BackColor = System.Drawing.Color.Silver;
            resources.ApplyResources( this.pictureBox14, "pictureBox14" );
            this.pictureBox14.MinimumSize = new System.Drawing.Size( 500, 3 );
            this.pictureBox14.Name = "pictureBox14";
            this.pictureBox14.TabStop = false;
            // 
            // OutboundForAllOutbMsgs
            // 
            this.OutboundForAllOutbMsgs.BackColor = System.Drawing.Color.White;
            resources.ApplyResources( this.OutboundForAllOutbMsgs, "OutboundForAllOutbMsgs" );
            this.OutboundForAllOutbMsgs.MinimumSize = new System.Drawing.Size( 500, 27 );
            this.OutboundForAllOutbMsgs.Name = "OutboundForAllOutbMsgs";
            this.OutboundForAllOutbMsgs.TitleRowActionSelectedIndex = -1;
            this.OutboundForAllOutbMsgs.TitleRowActionSelectedMappedValue = -1;
            this.OutboundForAllOutbMsgs.TitleRowActionsMappedValues = new int[0];
            this.OutboundForAllOutbMsgs.TitleRowAlertButtonVisible = false;
            this.OutboundForAllOutbMsgs.TitleRowBackgroundColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 225 ) ) ) ), ( (int)( ( (byte)( 239 ) ) ) ), ( (int)( ( (byte)( 249 ) ) ) ) );
            this.OutboundForAllOutbMsgs.TitleRowExpandoStretched = false;
            this.OutboundForAllOutbMsgs.TItleRowTitlePropertyVisible = false;
            this.OutboundForAllOutbMsgs.OnTitleRowAlertButtonClicked += new System.EventHandler( this.OutboundForAllOutbMsgs_OnTitleRowAlertButtonClicked );
            this.OutboundForAllOutbMsgs.OnTitleRowActionPropertyClicked += new System.EventHandler( this.OutboundForAllOutbMsgs_OnTitleRowActionPropertyClicked );
            this.OutboundForAllOutbMsgs.OnAddRow += new System.EventHandler( this.OutboundForAllOutbMsgs_OnAddRow );
            this.OutboundForAllOutbMsgs.OnContentChanges += new System.EventHandler( this.OutboundForAllOutbMsgs_OnContentChanges );
            this.OutboundForAllOutbMsgs.OnTitleRowActionSelectionChanged += new System.EventHandler( this.OutboundForAllOutbMsgs_OnTitleRowActionSelectionChanged );
            // 
            // pictureBox7
            // 
            this.pictureBox7.BackColor = System.Drawing.Color.Silver;
            resources.ApplyResources( this.pictureBox7, "pictureBox7" );
            this.pictureBox7.MinimumSize = new System.Drawing.Size( 500, 3 );
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.TabStop = false;
            // 
            // resultPaneHeader1
            // 
            this.resultPaneHeader1.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 83 ) ) ) ), ( (int)( ( (byte)( 164 ) ) ) ), ( (int)( ( (byte)( 219 ) ) ) ) );
            resources.ApplyResources( this.resultPaneHeader1, "resultPaneHeader1" );
            this.resultPaneHeader1.ForeColor = System.Drawing.Color.White;
            this.resultPaneHeader1.MinimumSize = new System.Drawing.Size( 495, 55 );
            this.resultPaneHeader1.Name = "resultPaneHeader1";
            // 
            // taskPane1
            // 
            this.taskPane1.AllowExpandoDragging = true;
            resources.ApplyResources( this.taskPane1, "taskPane1" );
            this.taskPane1.CustomSettings.GradientEndColor = System.Drawing.Color.White;
            this.taskPane1.CustomSettings.GradientStartColor = System.Drawing.Color.White;
            this.taskPane1.Expandos.AddRange( new XPExplorerBar.Expando[] {
            this.expando2,
            this.expando3,
            this.expando4} );
            this.taskPane1.Name = "taskPane1";
            // 
            // expando2
            // 
            resources.ApplyResources( this.expando2, "expando2" );
            this.expando2.Animate = true;
            this.expando2.AutoLayout = true;
            this.expando2.CustomHeaderSettings.GradientOffset = 0;
            this.expando2.CustomHeaderSettings.NormalBackColor = System.Drawing.SystemColors.ActiveBorder;
            this.expando2.CustomHeaderSettings.NormalBorderColor = System.Drawing.Color.Black;
            this.expando2.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 186 ) ) ) ), ( (int)( ( (byte)( 218 ) ) ) ), ( (int)( ( (byte)( 241 ) ) ) ) );
            this.expando2.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 233 ) ) ) ), ( (int)( ( (byte)( 243 ) ) ) ), ( (int)( ( (byte)( 251 ) ) ) ) );
            this.expando2.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 46 ) ) ) ), ( (int)( ( (byte)( 84 ) ) ) ), ( (int)( ( (byte)( 167 ) ) ) ) );
            this.expando2.CustomHeaderSettings.TitleGradient = true;
            this.expando2.CustomSettings.NormalBackColor = System.Drawing.Color.White;
            this.expando2.CustomSettings.NormalBorderColor = System.Drawing.Color.Silver;
            this.expando2.ExpandedHeight = 102;
            this.expando2.Items.AddRange( new System.Windows.Forms.Control[] {
            this.taskItem3,
            this.taskItem5,
            this.taskItem6} );
            this.expando2.Name = "expando2";
            // 
            // taskItem3
            // 
            resources.ApplyResources( this.taskItem3, "taskItem3" );
            this.taskItem3.BackColor = System.Drawing.Color.Transparent;
            this.taskItem3.Image = PMAdminControls.Properties.Resources.ChangeDisclaimerSettings;
            this.taskItem3.Name = "taskItem3";
            this.taskItem3.UseVisualStyleBackColor = false;
            this.taskItem3.Click += new System.EventHandler( this.taskItem3_Click );
            // 
            // taskItem5
            // 
            resources.ApplyResources( this.taskItem5, "taskItem5" );
            this.taskItem5.BackColor = System.Drawing.Color.Transparent;
            this.taskItem5.Image = PMAdminControls.Properties.Resources.ManageCustomUsersAndGroups;
            this.taskItem5.Name = "taskItem5";
            this.taskItem5.UseVisualStyleBackColor = false;
            this.taskItem5.Click += new System.EventHandler( this.taskItem5_Click );
            // 
            // taskItem6
            // 
            resources.ApplyResources( this.taskItem6, "taskItem6" );
            this.taskItem6.BackColor = System.Drawing.Color.Transparent;
            this.taskItem6.Image = PMAdminControls.Properties.Resources.ConfigureDirServer;
            this.taskItem6.Name = "taskItem6";
            this.taskItem6.UseVisualStyleBackColor = false;
            this.taskItem6.Click += new System.EventHandler( this.taskItem6_Click );
            // 
            // expando3
            // 
            resources.ApplyResources( this.expando3, "expando3" );
            this.expando3.Animate = true;
            this.expando3.CustomHeaderSettings.GradientOffset = 0;
            this.expando3.CustomHeaderSettings.NormalBackColor = System.Drawing.SystemColors.ActiveBorder;
            this.expando3.CustomHeaderSettings.NormalBorderColor = System.Drawing.Color.Black;
            this.expando3.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 186 ) ) ) ), ( (int)( ( (byte)( 218 ) ) ) ), ( (int)( ( (byte)( 241 ) ) ) ) );
            this.expando3.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 233 ) ) ) ), ( (int)( ( (byte)( 243 ) ) ) ), ( (int)( ( (byte)( 251 ) ) ) ) );
            this.expando3.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 46 ) ) ) ), ( (int)( ( (byte)( 84 ) ) ) ), ( (int)( ( (byte)( 167 ) ) ) ) );
            this.expando3.CustomHeaderSettings.TitleGradient = true;
            this.expando3.CustomSettings.NormalBackColor = System.Drawing.Color.White;
            this.expando3.CustomSettings.NormalBorderColor = System.Drawing.Color.Silver;
            this.expando3.ExpandedHeight = 82;
            this.expando3.Items.AddRange( new System.Windows.Forms.Control[] {
            this.taskItem1,
            this.taskItem2} );
            this.expando3.Name = "expando3";
            // 
            // taskItem1
            // 
            resources.ApplyResources( this.taskItem1, "taskItem1" );
            this.taskItem1.BackColor = System.Drawing.Color.Transparent;
            this.taskItem1.Image = PMAdminControls.Properties.Resources.RevertChanges;
            this.taskItem1.Name = "taskItem1";
            this.taskItem1.UseVisualStyleBackColor = false;
            this.taskItem1.Click += new System.EventHandler( this.taskItem1_Click );
            // 
            // taskItem2
            // 
            resources.ApplyResources( this.taskItem2, "taskItem2" );
            this.taskItem2.BackColor = System.Drawing.Color.Transparent;
            this.taskItem2.Image = PMAdminControls.Properties.Resources.SaveChanges;
            this.taskItem2.Name = "taskItem2";
            this.taskItem2.UseVisualStyleBackColor = false;
            this.taskItem2.Click += new System.EventHandler( this.taskItem2_Click );
            // 
            // expando4
            // 
            resources.ApplyResources( this.expando4, "expando4" );
            this.expando4.Animate = true;
            this.expando4.AutoLayout = true;
            this.expando4.CustomHeaderSettings.GradientOffset = 0;
            this.expando4.CustomHeaderSettings.NormalBackColor = System.Drawing.SystemColors.ActiveBorder;
            this.expando4.CustomHeaderSettings.NormalBorderColor = System.Drawing.Color.Black;
            this.expando4.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 186 ) ) ) ), ( (int)( ( (byte)( 218 ) ) ) ), ( (int)( ( (byte)( 241 ) ) ) ) );
            this.expando4.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 233 ) ) ) ), ( (int)( ( (byte)( 243 ) ) ) ), ( (int)( ( (byte)( 251 ) ) ) ) );
            this.expando4.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 46 ) ) ) ), ( (int)( ( (byte)( 84 ) ) ) ), ( (int)( ( (byte)( 167 ) ) ) ) );
            this.expando4.CustomHeaderSettings.TitleGradient = true;
            this.expando4.CustomSettings.NormalBackColor = System.Drawing.Color.White;
            this.expando4.CustomSettings.NormalBorderColor = System.Drawing.Color.Silver;
            this.expando4.ExpandedHeight = 62;
            this.expando4.Items.AddRange( new System.Windows.Forms.Control[] {
            this.taskItemGetHelp} );
            this.expando4.Name = "expando4";
            // 
            // taskItemGetHelp
            // 
            resources.ApplyResources( this.taskItemGetHelp, "taskItemGetHelp" );
            this.taskItemGetHelp.BackColor = System.Drawing.Color.Transparent;
            this.taskItemGetHelp.Image = PMAdminControls.Properties.Resources.GetHelp;
            this.taskItemGetHelp.Name = "taskItemGetHelp";
            this.taskItemGetHelp.UseVisualStyleBackColor = false;
            this.taskItemGetHelp.Click += new System.EventHandler( this.taskItem4_Click );
            // 
            // DisclaimersPane
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.splitContainer1 );
            this.ForeColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 204 ) ) ) ), ( (int)( ( (byte)( 55 ) ) ) ), ( (int)( ( (byte)( 3 ) ) ) ) );
            this.Name = "DisclaimersPane";
            this.Load += new System.EventHandler( this.form_Load );
            this.splitContainer1.Panel1.ResumeLayout( false );
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout( false );
            this.splitContainer1.ResumeLayout( false );
            this.policyLayoutContainer4.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox17 ) ).EndInit();
            this.panel1.ResumeLayout( false );
            this.panel1.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox14 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox7 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.taskPane1 ) ).EndInit();
            this.taskPane1.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.expando2 ) ).EndInit();
            this.expando2.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.expando3 ) ).EndInit();
            this.expando3.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.expando4 ) ).EndInit();
            this.expando4.ResumeLayout( false );
            this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private XPExplorerBar.TaskPane taskPane1;
        private XPExplorerBar.Expando expando2;
        private XPExplorerBar.TaskItem taskItem3;
        private XPExplorerBar.TaskItem taskItem5;
        private XPExplorerBar.TaskItem taskItem6;
        private XPExplorerBar.Expando expando3;
        private XPExplorerBar.TaskItem taskItem1;
        private XPExplorerBar.TaskItem taskItem2;
        private XPExplorerBar.Expando expando4;
        private XPExplorerBar.TaskItem taskItemGetHelp;
        private System.Windows.Forms.PictureBox pictureBox17;
        private CustomControls.CustomPanel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox14;
        private CustomControls.PolicyExpandoLbl OutboundForAllOutbMsgs;
        private System.Windows.Forms.PictureBox pictureBox7;
        private CustomControls.ResultPaneHeader resultPaneHeader1;
        private PMAdminControls.CustomControls.StatusIndicator OutboundMsgsEnabledIndicator;
        public CustomControls.PolicyLayoutContainer policyLayoutContainer4;
    }
}
