using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PMAdminControls.CustomControls;
using PMSnapinLib;
using PMAdminControls.Properties;

namespace PMAdminControls {
    public partial class AntiSpamPane {
    #region Windows Form Designer generated code

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private XPExplorerBar.TaskPane taskPane1;
    private XPExplorerBar.Expando expando2;
    private XPExplorerBar.TaskItem taskItem3;
    private XPExplorerBar.TaskItem taskItem5;
    private XPExplorerBar.TaskItem taskItem6;
    private XPExplorerBar.TaskItem taskItem9;
    private XPExplorerBar.TaskItem taskItem11;
    private XPExplorerBar.Expando expando3;
    private XPExplorerBar.TaskItem taskItem1;
    private XPExplorerBar.TaskItem taskItem2;
    private XPExplorerBar.Expando expando4;
    private XPExplorerBar.TaskItem taskItemHelp;
    private XPExplorerBar.TaskItem taskItem12;
    private XPExplorerBar.TaskItem taskItem7;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
        if( disposing && (components != null) )
        {
            components.Dispose();
        }
        base.Dispose( disposing );
    }

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AntiSpamPane));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.policyLayoutContainer4 = new PMAdminControls.CustomControls.PolicyLayoutContainer();
            this.pictureBox17 = new System.Windows.Forms.PictureBox();
            this.panel1 = new PMAdminControls.CustomControls.CustomPanel();
            this.InboundMsgsEnabledIndicator = new PMAdminControls.CustomControls.StatusIndicator(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox14 = new System.Windows.Forms.PictureBox();
            this.InboundMsgsOnSpam = new PMAdminControls.CustomControls.PolicyExpandoLbl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.InboundMsgsOnSuspSpam = new PMAdminControls.CustomControls.PolicyExpandoLbl();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.resultPaneHeader1 = new PMAdminControls.CustomControls.ResultPaneHeader();
            this.taskPane1 = new XPExplorerBar.TaskPane();
            this.expando2 = new XPExplorerBar.Expando();
            this.taskItem3 = new XPExplorerBar.TaskItem();
            this.taskItem5 = new XPExplorerBar.TaskItem();
            this.taskItem6 = new XPExplorerBar.TaskItem();
            this.taskItem9 = new XPExplorerBar.TaskItem();
            this.taskItem11 = new XPExplorerBar.TaskItem();
            this.taskItem12 = new XPExplorerBar.TaskItem();
            this.taskItem7 = new XPExplorerBar.TaskItem();
            this.expando3 = new XPExplorerBar.Expando();
            this.taskItem1 = new XPExplorerBar.TaskItem();
            this.taskItem2 = new XPExplorerBar.TaskItem();
            this.expando4 = new XPExplorerBar.Expando();
            this.taskItemHelp = new XPExplorerBar.TaskItem();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.policyLayoutContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskPane1)).BeginInit();
            this.taskPane1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expando2)).BeginInit();
            this.expando2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expando3)).BeginInit();
            this.expando3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expando4)).BeginInit();
            this.expando4.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.policyLayoutContainer4);
            this.splitContainer1.Panel1.Controls.Add(this.resultPaneHeader1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.taskPane1);
            // 
            // policyLayoutContainer4
            // 
            this.policyLayoutContainer4.BackColor = System.Drawing.Color.White;
            this.policyLayoutContainer4.Controls.Add(this.pictureBox17);
            this.policyLayoutContainer4.Controls.Add(this.panel1);
            this.policyLayoutContainer4.Controls.Add(this.pictureBox14);
            this.policyLayoutContainer4.Controls.Add(this.InboundMsgsOnSpam);
            this.policyLayoutContainer4.Controls.Add(this.pictureBox1);
            this.policyLayoutContainer4.Controls.Add(this.InboundMsgsOnSuspSpam);
            this.policyLayoutContainer4.Controls.Add(this.pictureBox2);
            resources.ApplyResources(this.policyLayoutContainer4, "policyLayoutContainer4");
            this.policyLayoutContainer4.Name = "policyLayoutContainer4";
            // 
            // pictureBox17
            // 
            this.pictureBox17.BackColor = System.Drawing.Color.Silver;
            this.pictureBox17.MinimumSize = new System.Drawing.Size(500, 3);
            resources.ApplyResources(this.pictureBox17, "pictureBox17");
            this.pictureBox17.Name = "pictureBox17";
            this.pictureBox17.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(55)))), ((int)(((byte)(3)))));
            this.panel1.Controls.Add(this.InboundMsgsEnabledIndicator);
            this.panel1.Controls.Add(this.label2);
            this.panel1.MinimumSize = new System.Drawing.Size(500, 22);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.Status = true;
            this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
            // 
            // InboundMsgsEnabledIndicator
            // 
            this.InboundMsgsEnabledIndicator.BackColor = System.Drawing.Color.Transparent;
            this.InboundMsgsEnabledIndicator.Image = global::PMAdminControls.Properties.Resources.OnStatus;
            this.InboundMsgsEnabledIndicator.ImageStatusFalse = global::PMAdminControls.Properties.Resources.OffStatus;
            this.InboundMsgsEnabledIndicator.ImageStatusTrue = global::PMAdminControls.Properties.Resources.OnStatus;
            this.InboundMsgsEnabledIndicator.LinkColor = System.Drawing.Color.Lime;
            resources.ApplyResources(this.InboundMsgsEnabledIndicator, "InboundMsgsEnabledIndicator");
            this.InboundMsgsEnabledIndicator.Name = "InboundMsgsEnabledIndicator";
            this.InboundMsgsEnabledIndicator.Status = true;
            this.InboundMsgsEnabledIndicator.StatusTextColorFalse = System.Drawing.Color.Red;
            this.InboundMsgsEnabledIndicator.StatusTextColorTrue = System.Drawing.Color.Lime;
            this.InboundMsgsEnabledIndicator.TabStop = true;
            this.InboundMsgsEnabledIndicator.Click += new System.EventHandler(this.InboundMsgsEnabledIndicator_LinkClicked);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // pictureBox14
            // 
            this.pictureBox14.BackColor = System.Drawing.Color.Silver;
            this.pictureBox14.MinimumSize = new System.Drawing.Size(500, 3);
            resources.ApplyResources(this.pictureBox14, "pictureBox14");
            this.pictureBox14.Name = "pictureBox14";
            this.pictureBox14.TabStop = false;
            // 
            // InboundMsgsOnSpam
            // 
            this.InboundMsgsOnSpam.BackColor = System.Drawing.Color.White;
            this.InboundMsgsOnSpam.MinimumSize = new System.Drawing.Size(500, 27);
            resources.ApplyResources(this.InboundMsgsOnSpam, "InboundMsgsOnSpam");
            this.InboundMsgsOnSpam.Name = "InboundMsgsOnSpam";
            this.InboundMsgsOnSpam.TitleRowActionSelectedIndex = -1;
            this.InboundMsgsOnSpam.TitleRowActionSelectedMappedValue = -1;
            this.InboundMsgsOnSpam.TitleRowActionsMappedValues = new int[0];
            this.InboundMsgsOnSpam.TitleRowAlertButtonVisible = true;
            this.InboundMsgsOnSpam.TitleRowBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(239)))), ((int)(((byte)(249)))));
            this.InboundMsgsOnSpam.TitleRowExpandoStretched = false;
            this.InboundMsgsOnSpam.TItleRowTitlePropertyVisible = false;
            this.InboundMsgsOnSpam.OnTitleRowAlertButtonClicked += new System.EventHandler(this.InboundMsgsOnSpam_OnTitleRowAlertButtonClicked);
            this.InboundMsgsOnSpam.OnTitleRowActionPropertyClicked += new System.EventHandler(this.InboundMsgsOnSpam_OnTitleRowActionPropertyClicked);
            this.InboundMsgsOnSpam.OnAddRow += new System.EventHandler(this.InboundMsgsOnSpam_OnAddRow);
            this.InboundMsgsOnSpam.OnContentChanges += new System.EventHandler(this.InboundMsgsOnSpam_OnContentChanges);
            this.InboundMsgsOnSpam.OnTitleRowActionSelectionChanged += new System.EventHandler(this.InboundMsgsOnSpam_OnTitleRowActionSelectionChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Silver;
            this.pictureBox1.MinimumSize = new System.Drawing.Size(500, 3);
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // InboundMsgsOnSuspSpam
            // 
            this.InboundMsgsOnSuspSpam.BackColor = System.Drawing.Color.White;
            this.InboundMsgsOnSuspSpam.MinimumSize = new System.Drawing.Size(500, 27);
            resources.ApplyResources(this.InboundMsgsOnSuspSpam, "InboundMsgsOnSuspSpam");
            this.InboundMsgsOnSuspSpam.Name = "InboundMsgsOnSuspSpam";
            this.InboundMsgsOnSuspSpam.TitleRowActionSelectedIndex = -1;
            this.InboundMsgsOnSuspSpam.TitleRowActionSelectedMappedValue = -1;
            this.InboundMsgsOnSuspSpam.TitleRowActionsMappedValues = new int[0];
            this.InboundMsgsOnSuspSpam.TitleRowAlertButtonVisible = true;
            this.InboundMsgsOnSuspSpam.TitleRowBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(239)))), ((int)(((byte)(249)))));
            this.InboundMsgsOnSuspSpam.TitleRowExpandoStretched = false;
            this.InboundMsgsOnSuspSpam.TItleRowTitlePropertyVisible = false;
            this.InboundMsgsOnSuspSpam.OnTitleRowAlertButtonClicked += new System.EventHandler(this.InboundMsgsOnSuspSpam_OnTitleRowAlertButtonClicked);
            this.InboundMsgsOnSuspSpam.OnTitleRowActionPropertyClicked += new System.EventHandler(this.InboundMsgsOnSuspSpam_OnTitleRowActionPropertyClicked);
            this.InboundMsgsOnSuspSpam.OnAddRow += new System.EventHandler(this.InboundMsgsOnSuspSpam_OnAddRow);
            this.InboundMsgsOnSuspSpam.OnContentChanges += new System.EventHandler(this.InboundMsgsOnSuspSpam_OnContentChanges);
            this.InboundMsgsOnSuspSpam.OnTitleRowActionSelectionChanged += new System.EventHandler(this.InboundMsgsOnSuspSpam_OnTitleRowActionSelectionChanged);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Silver;
            this.pictureBox2.MinimumSize = new System.Drawing.Size(500, 3);
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // resultPaneHeader1
            // 
            this.resultPaneHeader1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(164)))), ((int)(((byte)(219)))));
            this.resultPaneHeader1.ForeColor = System.Drawing.Color.White;
            this.resultPaneHeader1.MinimumSize = new System.Drawing.Size(495, 55);
            resources.ApplyResources(this.resultPaneHeader1, "resultPaneHeader1");
            this.resultPaneHeader1.Name = "resultPaneHeader1";
            // 
            // taskPane1
            // 
            this.taskPane1.AllowExpandoDragging = true;
            this.taskPane1.CustomSettings.GradientEndColor = System.Drawing.Color.White;
            this.taskPane1.CustomSettings.GradientStartColor = System.Drawing.Color.White;
            this.taskPane1.Expandos.AddRange(new XPExplorerBar.Expando[] {
            this.expando2,
            this.expando3,
            this.expando4});
            resources.ApplyResources(this.taskPane1, "taskPane1");
            this.taskPane1.Name = "taskPane1";
            // 
            // expando2
            // 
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
            this.expando2.ExpandedHeight = 182;
            this.expando2.Items.AddRange(new System.Windows.Forms.Control[] {
            this.taskItem3,
            this.taskItem5,
            this.taskItem6,
            this.taskItem9,
            this.taskItem11,
            this.taskItem12,
            this.taskItem7});
            resources.ApplyResources(this.expando2, "expando2");
            this.expando2.Name = "expando2";
            // 
            // taskItem3
            // 
            this.taskItem3.BackColor = System.Drawing.Color.Transparent;
            this.taskItem3.Image = global::PMAdminControls.Properties.Resources.ChangeAntiSpamSettings;
            resources.ApplyResources(this.taskItem3, "taskItem3");
            this.taskItem3.Name = "taskItem3";
            this.taskItem3.UseVisualStyleBackColor = false;
            this.taskItem3.Click += new System.EventHandler(this.taskItem3_Click);
            // 
            // taskItem5
            // 
            this.taskItem5.BackColor = System.Drawing.Color.Transparent;
            this.taskItem5.Image = global::PMAdminControls.Properties.Resources.ManageCustomUsersAndGroups;
            resources.ApplyResources(this.taskItem5, "taskItem5");
            this.taskItem5.Name = "taskItem5";
            this.taskItem5.UseVisualStyleBackColor = false;
            this.taskItem5.Click += new System.EventHandler(this.taskItem5_Click);
            // 
            // taskItem6
            // 
            this.taskItem6.BackColor = System.Drawing.Color.Transparent;
            this.taskItem6.Image = global::PMAdminControls.Properties.Resources.ConfigureDirServer;
            resources.ApplyResources(this.taskItem6, "taskItem6");
            this.taskItem6.Name = "taskItem6";
            this.taskItem6.UseVisualStyleBackColor = false;
            this.taskItem6.Click += new System.EventHandler(this.taskItem6_Click);
            // 
            // taskItem9
            // 
            this.taskItem9.BackColor = System.Drawing.Color.Transparent;
            this.taskItem9.Image = global::PMAdminControls.Properties.Resources.BlockSpecificSenders;
            resources.ApplyResources(this.taskItem9, "taskItem9");
            this.taskItem9.Name = "taskItem9";
            this.taskItem9.UseVisualStyleBackColor = false;
            this.taskItem9.Click += new System.EventHandler(this.taskItem9_Click);
            // 
            // taskItem11
            // 
            this.taskItem11.BackColor = System.Drawing.Color.Transparent;
            this.taskItem11.Image = global::PMAdminControls.Properties.Resources.AllowSpecificSenders;
            resources.ApplyResources(this.taskItem11, "taskItem11");
            this.taskItem11.Name = "taskItem11";
            this.taskItem11.UseVisualStyleBackColor = false;
            this.taskItem11.Click += new System.EventHandler(this.taskItem11_Click);
            // 
            // taskItem12
            // 
            this.taskItem12.BackColor = System.Drawing.Color.Transparent;
            this.taskItem12.Image = global::PMAdminControls.Properties.Resources.ChangeEndUserAccessSettings;
            resources.ApplyResources(this.taskItem12, "taskItem12");
            this.taskItem12.Name = "taskItem12";
            this.taskItem12.UseVisualStyleBackColor = false;
            this.taskItem12.Click += new System.EventHandler(this.taskItem12_Click);
            // 
            // taskItem7
            // 
            this.taskItem7.BackColor = System.Drawing.Color.Transparent;
            this.taskItem7.Image = global::PMAdminControls.Properties.Resources.CfgSubjectTagsXHdrs;
            resources.ApplyResources(this.taskItem7, "taskItem7");
            this.taskItem7.Name = "taskItem7";
            this.taskItem7.UseVisualStyleBackColor = false;
            this.taskItem7.Click += new System.EventHandler(this.taskItem7_Click);
            // 
            // expando3
            // 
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
            resources.ApplyResources(this.expando3, "expando3");
            this.expando3.Name = "expando3";
            // 
            // taskItem1
            // 
            this.taskItem1.BackColor = System.Drawing.Color.Transparent;
            this.taskItem1.Image = global::PMAdminControls.Properties.Resources.RevertChanges;
            resources.ApplyResources(this.taskItem1, "taskItem1");
            this.taskItem1.Name = "taskItem1";
            this.taskItem1.UseVisualStyleBackColor = false;
            this.taskItem1.Click += new System.EventHandler(this.taskItem1_Click);
            // 
            // taskItem2
            // 
            this.taskItem2.BackColor = System.Drawing.Color.Transparent;
            this.taskItem2.Image = global::PMAdminControls.Properties.Resources.SaveChanges;
            resources.ApplyResources(this.taskItem2, "taskItem2");
            this.taskItem2.Name = "taskItem2";
            this.taskItem2.UseVisualStyleBackColor = false;
            this.taskItem2.Click += new System.EventHandler(this.taskItem2_Click);
            // 
            // expando4
            // 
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
            this.taskItemHelp});
            resources.ApplyResources(this.expando4, "expando4");
            this.expando4.Name = "expando4";
            // 
            // taskItemHelp
            // 
            this.taskItemHelp.BackColor = System.Drawing.Color.Transparent;
            this.taskItemHelp.Image = global::PMAdminControls.Properties.Resources.GetHelp;
            resources.ApplyResources(this.taskItemHelp, "taskItemHelp");
            this.taskItemHelp.Name = "taskItemHelp";
            this.taskItemHelp.UseVisualStyleBackColor = false;
            this.taskItemHelp.Click += new System.EventHandler(this.taskItem4_Click);
            // 
            // AntiSpamPane
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.splitContainer1);
            this.Name = "AntiSpamPane";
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
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskPane1)).EndInit();
            this.taskPane1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expando2)).EndInit();
            this.expando2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expando3)).EndInit();
            this.expando3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expando4)).EndInit();
            this.expando4.ResumeLayout(false);
            this.ResumeLayout(false);

    }
    #endregion

        private ResultPaneHeader resultPaneHeader1;
        private CustomPanel panel1;
        private Label label2;
        private PictureBox pictureBox14;
        private PolicyExpandoLbl InboundMsgsOnSpam;
        private PictureBox pictureBox1;
        private PolicyExpandoLbl InboundMsgsOnSuspSpam;
        private PictureBox pictureBox17;
        private PictureBox pictureBox2;
        private StatusIndicator InboundMsgsEnabledIndicator;
        public PolicyLayoutContainer policyLayoutContainer4;

     


    }
}
