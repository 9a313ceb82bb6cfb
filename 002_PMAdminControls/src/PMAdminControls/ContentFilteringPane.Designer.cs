/*
 * Builds three direction sections of four filter rows each, plus side task links wired to
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using PMAdminControls.CustomControls;

namespace PMAdminControls
{
    public partial class ContentFilteringPane : UserControl, IResultPane
    {
        /// <summary>
        /// Layout stays suspended until every child is configured, so it runs only once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContentFilteringPane));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.resultPaneHeader1 = new PMAdminControls.CustomControls.ResultPaneHeader();
            this.policyLayoutContainer4 = new PMAdminControls.CustomControls.PolicyLayoutContainer();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.panel1 = new PMAdminControls.CustomControls.CustomPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.InboundMsgsEnabledIndicator = new PMAdminControls.CustomControls.StatusIndicator(this.components);
            this.pictureBox14 = new System.Windows.Forms.PictureBox();
            this.InbOnSuspAtt = new PMAdminControls.CustomControls.PolicyExpandoChk();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.InbOnRestrictedAtt = new PMAdminControls.CustomControls.PolicyExpandoChk();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.InbOnBlkdPhrase = new PMAdminControls.CustomControls.PolicyExpandoChk();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.InbOnOffensiveLang = new PMAdminControls.CustomControls.PolicyExpandoChk();
            this.pictureBox17 = new System.Windows.Forms.PictureBox();
            this.panel2 = new PMAdminControls.CustomControls.CustomPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.OutboundMsgsEnabledIndicator = new PMAdminControls.CustomControls.StatusIndicator(this.components);
            this.pictureBox15 = new System.Windows.Forms.PictureBox();
            this.OutbOnSuspAtt = new PMAdminControls.CustomControls.PolicyExpandoChk();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.OutbOnRestrictedAtt = new PMAdminControls.CustomControls.PolicyExpandoChk();
            this.pictureBox11 = new System.Windows.Forms.PictureBox();
            this.OutbOnBlkdPhrase = new PMAdminControls.CustomControls.PolicyExpandoChk();
            this.pictureBox12 = new System.Windows.Forms.PictureBox();
            this.OutbOnOffensiveLang = new PMAdminControls.CustomControls.PolicyExpandoChk();
            this.pictureBox18 = new System.Windows.Forms.PictureBox();
            this.panel3 = new PMAdminControls.CustomControls.CustomPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.InternalMsgsEnabledIndicator = new PMAdminControls.CustomControls.StatusIndicator(this.components);
            this.pictureBox16 = new System.Windows.Forms.PictureBox();
            this.IntlOnSuspAtt = new PMAdminControls.CustomControls.PolicyExpandoChk();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.IntlOnRestrictedAtt = new PMAdminControls.CustomControls.PolicyExpandoChk();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.IntlOnBlkdPhrase = new PMAdminControls.CustomControls.PolicyExpandoChk();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.IntlOnOffensiveLang = new PMAdminControls.CustomControls.PolicyExpandoChk();
            this.pictureBox19 = new System.Windows.Forms.PictureBox();
            this.taskPane1 = new XPExplorerBar.TaskPane();
            this.expando2 = new XPExplorerBar.Expando();
            this.taskItemChangeContentFilterSettings = new XPExplorerBar.TaskItem();
            this.taskItem3 = new XPExplorerBar.TaskItem();
            this.taskItem5 = new XPExplorerBar.TaskItem();
            this.expando1 = new XPExplorerBar.Expando();
            this.taskItem7 = new XPExplorerBar.TaskItem();
            this.taskItem8 = new XPExplorerBar.TaskItem();
            this.taskItem10 = new XPExplorerBar.TaskItem();
            this.expando3 = new XPExplorerBar.Expando();
            this.taskItem1 = new XPExplorerBar.TaskItem();
            this.taskItem2 = new XPExplorerBar.TaskItem();
            this.expando4 = new XPExplorerBar.Expando();
            this.taskItemGetHelp = new XPExplorerBar.TaskItem();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.policyLayoutContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox18)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).BeginInit();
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
            this.splitContainer1.Panel1.Controls.Add(this.resultPaneHeader1);
            this.splitContainer1.Panel1.Controls.Add(this.policyLayoutContainer4);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.taskPane1);
            // 
            // resultPaneHeader1
            // 
            this.resultPaneHeader1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(164)))), ((int)(((byte)(219)))));
            resources.ApplyResources(this.resultPaneHeader1, "resultPaneHeader1");
            this.resultPaneHeader1.ForeColor = System.Drawing.Color.White;
            this.resultPaneHeader1.MinimumSize = new System.Drawing.Size(495, 55);
            this.resultPaneHeader1.Name = "resultPaneHeader1";
            // 
            // policyLayoutContainer4
            // 
            resources.ApplyResources(this.policyLayoutContainer4, "policyLayoutContainer4");
            this.policyLayoutContainer4.BackColor = System.Drawing.Color.White;
            this.policyLayoutContainer4.Controls.Add(this.pictureBox6);
            this.policyLayoutContainer4.Controls.Add(this.panel1);
            this.policyLayoutContainer4.Controls.Add(this.pictureBox14);
            this.policyLayoutContainer4.Controls.Add(this.InbOnSuspAtt);
            this.policyLayoutContainer4.Controls.Add(this.pictureBox1);
            this.policyLayoutContainer4.Controls.Add(this.InbOnRestrictedAtt);
            this.policyLayoutContainer4.Controls.Add(this.pictureBox2);
            this.policyLayoutContainer4.Controls.Add(this.InbOnBlkdPhrase);
            this.policyLayoutContainer4.Controls.Add(this.pictureBox3);
            this.policyLayoutContainer4.Controls.Add(this.InbOnOffensiveLang);
            this.policyLayoutContainer4.Controls.Add(this.pictureBox17);
            this.policyLayoutContainer4.Controls.Add(this.panel2);
            this.policyLayoutContainer4.Controls.Add(this.pictureBox15);
            this.policyLayoutContainer4.Controls.Add(this.OutbOnSuspAtt);
            this.policyLayoutContainer4.Controls.Add(this.pictureBox9);
            this.policyLayoutContainer4.Controls.Add(this.OutbOnRestrictedAtt);
            this.policyLayoutContainer4.Controls.Add(this.pictureBox11);
            this.policyLayoutContainer4.Controls.Add(this.OutbOnBlkdPhrase);
            this.policyLayoutContainer4.Controls.Add(this.pictureBox12);
            this.policyLayoutContainer4.Controls.Add(this.OutbOnOffensiveLang);
            this.policyLayoutContainer4.Controls.Add(this.pictureBox18);
            this.policyLayoutContainer4.Controls.Add(this.panel3);
            this.policyLayoutContainer4.Controls.Add(this.pictureBox16);
            this.policyLayoutContainer4.Controls.Add(this.IntlOnSuspAtt);
            this.policyLayoutContainer4.Controls.Add(this.pictureBox8);
            this.policyLayoutContainer4.Controls.Add(this.IntlOnRestrictedAtt);
            this.policyLayoutContainer4.Controls.Add(this.pictureBox7);
            this.policyLayoutContainer4.Controls.Add(this.IntlOnBlkdPhrase);
            this.policyLayoutContainer4.Controls.Add(this.pictureBox10);
            this.policyLayoutContainer4.Controls.Add(this.IntlOnOffensiveLang);
            this.policyLayoutContainer4.Controls.Add(this.pictureBox19);
            this.policyLayoutContainer4.Name = "policyLayoutContainer4";
            // 
            // pictureBox6
            // 
            resources.ApplyResources(this.pictureBox6, "pictureBox6");
            this.pictureBox6.BackColor = System.Drawing.Color.Silver;
            this.pictureBox6.MinimumSize = new System.Drawing.Size(500, 3);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(55)))), ((int)(((byte)(3)))));
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.InboundMsgsEnabledIndicator);
            this.panel1.MinimumSize = new System.Drawing.Size(500, 22);
            this.panel1.Name = "panel1";
            this.panel1.Status = false;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Name = "label2";
            // 
            // InboundMsgsEnabledIndicator
            // 
            resources.ApplyResources(this.InboundMsgsEnabledIndicator, "InboundMsgsEnabledIndicator");
            this.InboundMsgsEnabledIndicator.BackColor = System.Drawing.Color.Transparent;
            this.InboundMsgsEnabledIndicator.Image = global::PMAdminControls.Properties.Resources.OnStatus;
            this.InboundMsgsEnabledIndicator.ImageStatusFalse = global::PMAdminControls.Properties.Resources.OffStatus;
            this.InboundMsgsEnabledIndicator.ImageStatusTrue = global::PMAdminControls.Properties.Resources.OnStatus;
            this.InboundMsgsEnabledIndicator.LinkColor = System.Drawing.Color.Lime;
            this.InboundMsgsEnabledIndicator.Name = "InboundMsgsEnabledIndicator";
            this.InboundMsgsEnabledIndicator.Status = true;
            this.InboundMsgsEnabledIndicator.StatusTextColorFalse = System.Drawing.Color.Red;
            this.InboundMsgsEnabledIndicator.StatusTextColorTrue = System.Drawing.Color.Lime;
            this.InboundMsgsEnabledIndicator.TabStop = true;
            this.InboundMsgsEnabledIndicator.Click += new System.EventHandler(this.InboundMsgsEnabledIndicator_Click);
            this.InboundMsgsEnabledIndicator.OnStatusChanged += new System.EventHandler(this.InboundMsgsEnabledIndicator_OnStatusChanged);
            // 
            // pictureBox14
            // 
            resources.ApplyResources(this.pictureBox14, "pictureBox14");
            this.pictureBox14.BackColor = System.Drawing.Color.Silver;
            this.pictureBox14.MinimumSize = new System.Drawing.Size(500, 3);
            this.pictureBox14.Name = "pictureBox14";
            this.pictureBox14.TabStop = false;
            // 
            // InbOnSuspAtt
            // 
            this.InbOnSuspAtt.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.InbOnSuspAtt, "InbOnSuspAtt");
            this.InbOnSuspAtt.MinimumSize = new System.Drawing.Size(500, 27);
            this.InbOnSuspAtt.Name = "InbOnSuspAtt";
            this.InbOnSuspAtt.TitleRowActionSelectedIndex = -1;
            this.InbOnSuspAtt.TitleRowActionSelectedMappedValue = -1;
            this.InbOnSuspAtt.TitleRowActionsMappedValues = new int[0];
            this.InbOnSuspAtt.TitleRowAlertButtonVisible = true;
            this.InbOnSuspAtt.TitleRowBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(239)))), ((int)(((byte)(249)))));
            this.InbOnSuspAtt.TitleRowExpandoStretched = false;
            this.InbOnSuspAtt.TitleRowTickedState = false;
            this.InbOnSuspAtt.TItleRowTitlePropertyVisible = true;
            this.InbOnSuspAtt.OnTitleRowAlertButtonClicked += new System.EventHandler(this.InbOnSuspAtt_OnTitleRowAlertButtonClicked);
            this.InbOnSuspAtt.OnTitleRowTitlePropertyClicked += new System.EventHandler(this.InbOnSuspAtt_OnTitleRowTitlePropertyClicked);
            this.InbOnSuspAtt.OnTitleRowTicked += new System.EventHandler(this.InbOnSuspAtt_OnTitleRowTicked);
            this.InbOnSuspAtt.OnTitleRowActionPropertyClicked += new System.EventHandler(this.InbOnSuspAtt_OnTitleRowActionPropertyClicked);
            this.InbOnSuspAtt.OnAddRow += new System.EventHandler(this.InbOnSuspAtt_OnAddRow);
            this.InbOnSuspAtt.OnContentChanges += new System.EventHandler(this.InbOnSuspAtt_OnContentChanges);
            this.InbOnSuspAtt.OnTitleRowActionSelectionChanged += new System.EventHandler(this.InbOnSuspAtt_OnTitleRowActionSelectionChanged);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.Color.Silver;
            this.pictureBox1.MinimumSize = new System.Drawing.Size(500, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // InbOnRestrictedAtt
            // 
            this.InbOnRestrictedAtt.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.InbOnRestrictedAtt, "InbOnRestrictedAtt");
            this.InbOnRestrictedAtt.MinimumSize = new System.Drawing.Size(500, 27);
            this.InbOnRestrictedAtt.Name = "InbOnRestrictedAtt";
            this.InbOnRestrictedAtt.TitleRowActionSelectedIndex = -1;
            this.InbOnRestrictedAtt.TitleRowActionSelectedMappedValue = -1;
            this.InbOnRestrictedAtt.TitleRowActionsMappedValues = new int[0];
            this.InbOnRestrictedAtt.TitleRowAlertButtonVisible = true;
            this.InbOnRestrictedAtt.TitleRowBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(239)))), ((int)(((byte)(249)))));
            this.InbOnRestrictedAtt.TitleRowExpandoStretched = false;
            this.InbOnRestrictedAtt.TitleRowTickedState = false;
            this.InbOnRestrictedAtt.TItleRowTitlePropertyVisible = true;
            this.InbOnRestrictedAtt.OnTitleRowAlertButtonClicked += new System.EventHandler(this.InbOnRestrictedAtt_OnTitleRowAlertButtonClicked);
            this.InbOnRestrictedAtt.OnTitleRowTitlePropertyClicked += new System.EventHandler(this.InbOnRestrictedAtt_OnTitleRowTitlePropertyClicked);
            this.InbOnRestrictedAtt.OnTitleRowTicked += new System.EventHandler(this.InbOnRestrictedAtt_OnTitleRowTicked);
            this.InbOnRestrictedAtt.OnTitleRowActionPropertyClicked += new System.EventHandler(this.InbOnRestrictedAtt_OnTitleRowActionPropertyClicked);
            this.InbOnRestrictedAtt.OnAddRow += new System.EventHandler(this.InbOnRestrictedAtt_OnAddRow);
            this.InbOnRestrictedAtt.OnContentChanges += new System.EventHandler(this.InbOnRestrictedAtt_OnContentChanges);
            this.InbOnRestrictedAtt.OnTitleRowActionSelectionChanged += new System.EventHandler(this.InbOnRestrictedAtt_OnTitleRowActionSelectionChanged);
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.BackColor = System.Drawing.Color.Silver;
            this.pictureBox2.MinimumSize = new System.Drawing.Size(500, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // InbOnBlkdPhrase
            // 
            this.InbOnBlkdPhrase.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.InbOnBlkdPhrase, "InbOnBlkdPhrase");
            this.InbOnBlkdPhrase.MinimumSize = new System.Drawing.Size(500, 27);
            this.InbOnBlkdPhrase.Name = "InbOnBlkdPhrase";
            this.InbOnBlkdPhrase.TitleRowActionSelectedIndex = -1;
            this.InbOnBlkdPhrase.TitleRowActionSelectedMappedValue = -1;
            this.InbOnBlkdPhrase.TitleRowActionsMappedValues = new int[0];
            this.InbOnBlkdPhrase.TitleRowAlertButtonVisible = true;
            this.InbOnBlkdPhrase.TitleRowBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(239)))), ((int)(((byte)(249)))));
            this.InbOnBlkdPhrase.TitleRowExpandoStretched = false;
            this.InbOnBlkdPhrase.TitleRowTickedState = false;
            this.InbOnBlkdPhrase.TItleRowTitlePropertyVisible = true;
            this.InbOnBlkdPhrase.OnTitleRowAlertButtonClicked += new System.EventHandler(this.InbOnBlkdPhrase_OnTitleRowAlertButtonClicked);
            this.InbOnBlkdPhrase.OnTitleRowTitlePropertyClicked += new System.EventHandler(this.InbOnBlkdPhrase_OnTitleRowTitlePropertyClicked);
            this.InbOnBlkdPhrase.OnTitleRowTicked += new System.EventHandler(this.InbOnBlkdPhrase_OnTitleRowTicked);
            this.InbOnBlkdPhrase.OnTitleRowActionPropertyClicked += new System.EventHandler(this.InbOnBlkdPhrase_OnTitleRowActionPropertyClicked);
            this.InbOnBlkdPhrase.OnAddRow += new System.EventHandler(this.InbOnBlkdPhrase_OnAddRow);
            this.InbOnBlkdPhrase.OnContentChanges += new System.EventHandler(this.InbOnBlkdPhrase_OnContentChanges);
            this.InbOnBlkdPhrase.OnTitleRowActionSelectionChanged += new System.EventHandler(this.InbOnBlkdPhrase_OnTitleRowActionSelectionChanged);
            // 
            // pictureBox3
            // 
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.BackColor = System.Drawing.Color.Silver;
            this.pictureBox3.MinimumSize = new System.Drawing.Size(500, 3);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // InbOnOffensiveLang
            // 
            this.InbOnOffensiveLang.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.InbOnOffensiveLang, "InbOnOffensiveLang");
            this.InbOnOffensiveLang.MinimumSize = new System.Drawing.Size(500, 27);
            this.InbOnOffensiveLang.Name = "InbOnOffensiveLang";
            this.InbOnOffensiveLang.TitleRowActionSelectedIndex = -1;
            this.InbOnOffensiveLang.TitleRowActionSelectedMappedValue = -1;
            this.InbOnOffensiveLang.TitleRowActionsMappedValues = new int[0];
            this.InbOnOffensiveLang.TitleRowAlertButtonVisible = true;
            this.InbOnOffensiveLang.TitleRowBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(239)))), ((int)(((byte)(249)))));
            this.InbOnOffensiveLang.TitleRowExpandoStretched = false;
            this.InbOnOffensiveLang.TitleRowTickedState = false;
            this.InbOnOffensiveLang.TItleRowTitlePropertyVisible = true;
            this.InbOnOffensiveLang.OnTitleRowAlertButtonClicked += new System.EventHandler(this.InbOnOffensiveLang_OnTitleRowAlertButtonClicked);
            this.InbOnOffensiveLang.OnTitleRowTitlePropertyClicked += new System.EventHandler(this.InbOnOffensiveLang_OnTitleRowTitlePropertyClicked);
            this.InbOnOffensiveLang.OnTitleRowTicked += new System.EventHandler(this.InbOnOffensiveLang_OnTitleRowTicked);
            this.InbOnOffensiveLang.OnTitleRowActionPropertyClicked += new System.EventHandler(this.InbOnOffensiveLang_OnTitleRowActionPropertyClicked);
            this.InbOnOffensiveLang.OnAddRow += new System.EventHandler(this.InbOnOffensiveLang_OnAddRow);
            this.InbOnOffensiveLang.OnContentChanges += new System.EventHandler(this.InbOnOffensiveLang_OnContentChanges);
            this.InbOnOffensiveLang.OnTitleRowActionSelectionChanged += new System.EventHandler(this.InbOnOffensiveLang_OnTitleRowActionSelectionChanged);
            // 
            // pictureBox17
            // 
            resources.ApplyResources(this.pictureBox17, "pictureBox17");
            this.pictureBox17.BackColor = System.Drawing.Color.Silver;
            this.pictureBox17.MinimumSize = new System.Drawing.Size(500, 3);
            this.pictureBox17.Name = "pictureBox17";
            this.pictureBox17.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(55)))), ((int)(((byte)(3)))));
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.OutboundMsgsEnabledIndicator);
            this.panel2.MinimumSize = new System.Drawing.Size(500, 22);
            this.panel2.Name = "panel2";
            this.panel2.Status = false;
            this.panel2.Resize += new System.EventHandler(this.panel2_Resize);

            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Cursor = System.Windows.Forms.Cursors.Default;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Name = "label3";
            // 
            // OutboundMsgsEnabledIndicator
            // 
            resources.ApplyResources(this.OutboundMsgsEnabledIndicator, "OutboundMsgsEnabledIndicator");
            this.OutboundMsgsEnabledIndicator.BackColor = System.Drawing.Color.Transparent;
            this.OutboundMsgsEnabledIndicator.Image = global::PMAdminControls.Properties.Resources.OnStatus;
            this.OutboundMsgsEnabledIndicator.ImageStatusFalse = global::PMAdminControls.Properties.Resources.OffStatus;
            this.OutboundMsgsEnabledIndicator.ImageStatusTrue = global::PMAdminControls.Properties.Resources.OnStatus;
            this.OutboundMsgsEnabledIndicator.LinkColor = System.Drawing.Color.Lime;
            this.OutboundMsgsEnabledIndicator.Name = "OutboundMsgsEnabledIndicator";
            this.OutboundMsgsEnabledIndicator.Status = true;
            this.OutboundMsgsEnabledIndicator.StatusTextColorFalse = System.Drawing.Color.Red;
            this.OutboundMsgsEnabledIndicator.StatusTextColorTrue = System.Drawing.Color.Lime;
            this.OutboundMsgsEnabledIndicator.TabStop = true;
            this.OutboundMsgsEnabledIndicator.Click += new System.EventHandler(this.OutboundMsgsEnabledIndicator_Click);
            this.OutboundMsgsEnabledIndicator.OnStatusChanged += new System.EventHandler(this.OutboundMsgsEnabledIndicator_OnStatusChanged);
            // 
            // pictureBox15
            // 
            resources.ApplyResources(this.pictureBox15, "pictureBox15");
            this.pictureBox15.BackColor = System.Drawing.Color.Silver;
            this.pictureBox15.MinimumSize = new System.Drawing.Size(500, 3);
            this.pictureBox15.Name = "pictureBox15";
            this.pictureBox15.TabStop = false;
            // 
            // OutbOnSuspAtt
            // 
            this.OutbOnSuspAtt.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.OutbOnSuspAtt, "OutbOnSuspAtt");
            this.OutbOnSuspAtt.MinimumSize = new System.Drawing.Size(500, 27);
            this.OutbOnSuspAtt.Name = "OutbOnSuspAtt";
            this.OutbOnSuspAtt.TitleRowActionSelectedIndex = -1;
            this.OutbOnSuspAtt.TitleRowActionSelectedMappedValue = -1;
            this.OutbOnSuspAtt.TitleRowActionsMappedValues = new int[0];
            this.OutbOnSuspAtt.TitleRowAlertButtonVisible = true;
            this.OutbOnSuspAtt.TitleRowBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(239)))), ((int)(((byte)(249)))));
            this.OutbOnSuspAtt.TitleRowExpandoStretched = false;
            this.OutbOnSuspAtt.TitleRowTickedState = false;
            this.OutbOnSuspAtt.TItleRowTitlePropertyVisible = true;
            this.OutbOnSuspAtt.OnTitleRowAlertButtonClicked += new System.EventHandler(this.OutbOnSuspAtt_OnTitleRowAlertButtonClicked);
            this.OutbOnSuspAtt.OnTitleRowTitlePropertyClicked += new System.EventHandler(this.OutbOnSuspAtt_OnTitleRowTitlePropertyClicked);
            this.OutbOnSuspAtt.OnTitleRowTicked += new System.EventHandler(this.OutbOnSuspAtt_OnTitleRowTicked);
            this.OutbOnSuspAtt.OnTitleRowActionPropertyClicked += new System.EventHandler(this.OutbOnSuspAtt_OnTitleRowActionPropertyClicked);
            this.OutbOnSuspAtt.OnAddRow += new System.EventHandler(this.OutbOnSuspAtt_OnAddRow);
            this.OutbOnSuspAtt.OnContentChanges += new System.EventHandler(this.OutbOnSuspAtt_OnContentChanges);
            this.OutbOnSuspAtt.OnTitleRowActionSelectionChanged += new System.EventHandler(this.OutbOnSuspAtt_OnTitleRowActionSelectionChanged);
            // 
            // pictureBox9
            // 
            resources.ApplyResources(this.pictureBox9, "pictureBox9");
            this.pictureBox9.BackColor = System.Drawing.Color.Silver;
            this.pictureBox9.MinimumSize = new System.Drawing.Size(500, 3);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.TabStop = false;
            // 
            // OutbOnRestrictedAtt
            // 
            this.OutbOnRestrictedAtt.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.OutbOnRestrictedAtt, "OutbOnRestrictedAtt");
            this.OutbOnRestrictedAtt.MinimumSize = new System.Drawing.Size(500, 27);
            this.OutbOnRestrictedAtt.Name = "OutbOnRestrictedAtt";
            this.OutbOnRestrictedAtt.TitleRowActionSelectedIndex = -1;
            this.OutbOnRestrictedAtt.TitleRowActionSelectedMappedValue = -1;
            this.OutbOnRestrictedAtt.TitleRowActionsMappedValues = new int[0];
            this.OutbOnRestrictedAtt.TitleRowAlertButtonVisible = true;
            this.OutbOnRestrictedAtt.TitleRowBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(239)))), ((int)(((byte)(249)))));
            this.OutbOnRestrictedAtt.TitleRowExpandoStretched = false;
            this.OutbOnRestrictedAtt.TitleRowTickedState = false;
            this.OutbOnRestrictedAtt.TItleRowTitlePropertyVisible = true;
            this.OutbOnRestrictedAtt.OnTitleRowAlertButtonClicked += new System.EventHandler(this.OutbOnRestrictedAtt_OnTitleRowAlertButtonClicked);
            this.OutbOnRestrictedAtt.OnTitleRowTitlePropertyClicked += new System.EventHandler(this.OutbOnRestrictedAtt_OnTitleRowTitlePropertyClicked);
            this.OutbOnRestrictedAtt.OnTitleRowTicked += new System.EventHandler(this.OutbOnRestrictedAtt_OnTitleRowTicked);
            this.OutbOnRestrictedAtt.OnTitleRowActionPropertyClicked += new System.EventHandler(this.OutbOnRestrictedAtt_OnTitleRowActionPropertyClicked);
            this.OutbOnRestrictedAtt.OnAddRow += new System.EventHandler(this.OutbOnRestrictedAtt_OnAddRow);
            this.OutbOnRestrictedAtt.OnContentChanges += new System.EventHandler(this.OutbOnRestrictedAtt_OnContentChanges);
            this.OutbOnRestrictedAtt.OnTitleRowActionSelectionChanged += new System.EventHandler(this.OutbOnRestrictedAtt_OnTitleRowActionSelectionChanged);
            // 
            // pictureBox11
            // 
            resources.ApplyResources(this.pictureBox11, "pictureBox11");
            this.pictureBox11.BackColor = System.Drawing.Color.Silver;
            this.pictureBox11.MinimumSize = new System.Drawing.Size(500, 3);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.TabStop = false;
            // 
            // OutbOnBlkdPhrase
            // 
            this.OutbOnBlkdPhrase.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.OutbOnBlkdPhrase, "OutbOnBlkdPhrase");
            this.OutbOnBlkdPhrase.MinimumSize = new System.Drawing.Size(500, 27);
            this.OutbOnBlkdPhrase.Name = "OutbOnBlkdPhrase";
            this.OutbOnBlkdPhrase.TitleRowActionSelectedIndex = -1;
            this.OutbOnBlkdPhrase.TitleRowActionSelectedMappedValue = -1;
            this.OutbOnBlkdPhrase.TitleRowActionsMappedValues = new int[0];
            this.OutbOnBlkdPhrase.TitleRowAlertButtonVisible = true;
            this.OutbOnBlkdPhrase.TitleRowBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(239)))), ((int)(((byte)(249)))));
            this.OutbOnBlkdPhrase.TitleRowExpandoStretched = false;
            this.OutbOnBlkdPhrase.TitleRowTickedState = false;
            this.OutbOnBlkdPhrase.TItleRowTitlePropertyVisible = true;
            this.OutbOnBlkdPhrase.OnTitleRowAlertButtonClicked += new System.EventHandler(this.OutbOnBlkdPhrase_OnTitleRowAlertButtonClicked);
            this.OutbOnBlkdPhrase.OnTitleRowTitlePropertyClicked += new System.EventHandler(this.OutbOnBlkdPhrase_OnTitleRowTitlePropertyClicked);
            this.OutbOnBlkdPhrase.OnTitleRowTicked += new System.EventHandler(this.OutbOnBlkdPhrase_OnTitleRowTicked);
            this.OutbOnBlkdPhrase.OnTitleRowActionPropertyClicked += new System.EventHandler(this.OutbOnBlkdPhrase_OnTitleRowActionPropertyClicked);
            this.OutbOnBlkdPhrase.OnAddRow += new System.EventHandler(this.OutbOnBlkdPhrase_OnAddRow);
            this.OutbOnBlkdPhrase.OnContentChanges += new System.EventHandler(this.OutbOnBlkdPhrase_OnContentChanges);
            this.OutbOnBlkdPhrase.OnTitleRowActionSelectionChanged += new System.EventHandler(this.OutbOnBlkdPhrase_OnTitleRowActionSelectionChanged);
            // 
            // pictureBox12
            // 
            resources.ApplyResources(this.pictureBox12, "pictureBox12");
            this.pictureBox12.BackColor = System.Drawing.Color.Silver;
            this.pictureBox12.MinimumSize = new System.Drawing.Size(500, 3);
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.TabStop = false;
            // 
            // OutbOnOffensiveLang
            // 
            this.OutbOnOffensiveLang.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.OutbOnOffensiveLang, "OutbOnOffensiveLang");
            this.OutbOnOffensiveLang.MinimumSize = new System.Drawing.Size(500, 27);
            this.OutbOnOffensiveLang.Name = "OutbOnOffensiveLang";
            this.OutbOnOffensiveLang.TitleRowActionSelectedIndex = -1;
            this.OutbOnOffensiveLang.TitleRowActionSelectedMappedValue = -1;
            this.OutbOnOffensiveLang.TitleRowActionsMappedValues = new int[0];
            this.OutbOnOffensiveLang.TitleRowAlertButtonVisible = true;
            this.OutbOnOffensiveLang.TitleRowBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(239)))), ((int)(((byte)(249)))));
            this.OutbOnOffensiveLang.TitleRowExpandoStretched = false;
            this.OutbOnOffensiveLang.TitleRowTickedState = false;
            this.OutbOnOffensiveLang.TItleRowTitlePropertyVisible = true;
            this.OutbOnOffensiveLang.OnTitleRowAlertButtonClicked += new System.EventHandler(this.OutbOnOffensiveLang_OnTitleRowAlertButtonClicked);
            this.OutbOnOffensiveLang.OnTitleRowTitlePropertyClicked += new System.EventHandler(this.OutbOnOffensiveLang_OnTitleRowTitlePropertyClicked);
            this.OutbOnOffensiveLang.OnTitleRowTicked += new System.EventHandler(this.OutbOnOffensiveLang_OnTitleRowTicked);
            this.OutbOnOffensiveLang.OnTitleRowActionPropertyClicked += new System.EventHandler(this.OutbOnOffensiveLang_OnTitleRowActionPropertyClicked);
            this.OutbOnOffensiveLang.OnAddRow += new System.EventHandler(this.OutbOnOffensiveLang_OnAddRow);
            this.OutbOnOffensiveLang.OnContentChanges += new System.EventHandler(this.OutbOnOffensiveLang_OnContentChanges);
            this.OutbOnOffensiveLang.OnTitleRowActionSelectionChanged += new System.EventHandler(this.OutbOnOffensiveLang_OnTitleRowActionSelectionChanged);
            // 
            // pictureBox18
            // 
            resources.ApplyResources(this.pictureBox18, "pictureBox18");
            this.pictureBox18.BackColor = System.Drawing.Color.Silver;
            this.pictureBox18.MinimumSize = new System.Drawing.Size(500, 3);
            this.pictureBox18.Name = "pictureBox18";
            this.pictureBox18.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(55)))), ((int)(((byte)(3)))));
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.InternalMsgsEnabledIndicator);
            this.panel3.MinimumSize = new System.Drawing.Size(500, 22);
            this.panel3.Name = "panel3";
            this.panel3.Status = false;
            this.panel3.Resize += new System.EventHandler(this.panel3_Resize);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Name = "label4";
            // 
            // InternalMsgsEnabledIndicator
            // 
            resources.ApplyResources(this.InternalMsgsEnabledIndicator, "InternalMsgsEnabledIndicator");
            this.InternalMsgsEnabledIndicator.BackColor = System.Drawing.Color.Transparent;
            this.InternalMsgsEnabledIndicator.Image = global::PMAdminControls.Properties.Resources.OnStatus;
            this.InternalMsgsEnabledIndicator.ImageStatusFalse = global::PMAdminControls.Properties.Resources.OffStatus;
            this.InternalMsgsEnabledIndicator.ImageStatusTrue = global::PMAdminControls.Properties.Resources.OnStatus;
            this.InternalMsgsEnabledIndicator.LinkColor = System.Drawing.Color.Lime;
            this.InternalMsgsEnabledIndicator.Name = "InternalMsgsEnabledIndicator";
            this.InternalMsgsEnabledIndicator.Status = true;
            this.InternalMsgsEnabledIndicator.StatusTextColorFalse = System.Drawing.Color.Red;
            this.InternalMsgsEnabledIndicator.StatusTextColorTrue = System.Drawing.Color.Lime;
            this.InternalMsgsEnabledIndicator.TabStop = true;
            this.InternalMsgsEnabledIndicator.Click += new System.EventHandler(this.InternalMsgsEnabledIndicator_Click);
            this.InternalMsgsEnabledIndicator.OnStatusChanged += new System.EventHandler(this.InternalMsgsEnabledIndicator_OnStatusChanged);
            // 
            // pictureBox16
            // 
            resources.ApplyResources(this.pictureBox16, "pictureBox16");
            this.pictureBox16.BackColor = System.Drawing.Color.Silver;
            this.pictureBox16.MinimumSize = new System.Drawing.Size(500, 3);
            this.pictureBox16.Name = "pictureBox16";
            this.pictureBox16.TabStop = false;
            // 
            // IntlOnSuspAtt
            // 
            this.IntlOnSuspAtt.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.IntlOnSuspAtt, "IntlOnSuspAtt");
            this.IntlOnSuspAtt.MinimumSize = new System.Drawing.Size(500, 27);
            this.IntlOnSuspAtt.Name = "IntlOnSuspAtt";
            this.IntlOnSuspAtt.TitleRowActionSelectedIndex = -1;
            this.IntlOnSuspAtt.TitleRowActionSelectedMappedValue = -1;
            this.IntlOnSuspAtt.TitleRowActionsMappedValues = new int[0];
            this.IntlOnSuspAtt.TitleRowAlertButtonVisible = true;
            this.IntlOnSuspAtt.TitleRowBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(239)))), ((int)(((byte)(249)))));
            this.IntlOnSuspAtt.TitleRowExpandoStretched = false;
            this.IntlOnSuspAtt.TitleRowTickedState = false;
            this.IntlOnSuspAtt.TItleRowTitlePropertyVisible = true;
            this.IntlOnSuspAtt.OnTitleRowAlertButtonClicked += new System.EventHandler(this.IntlOnSuspAtt_OnTitleRowAlertButtonClicked);
            this.IntlOnSuspAtt.OnTitleRowTitlePropertyClicked += new System.EventHandler(this.IntlOnSuspAtt_OnTitleRowTitlePropertyClicked);
            this.IntlOnSuspAtt.OnTitleRowTicked += new System.EventHandler(this.IntlOnSuspAtt_OnTitleRowTicked);
            this.IntlOnSuspAtt.OnTitleRowActionPropertyClicked += new System.EventHandler(this.IntlOnSuspAtt_OnTitleRowActionPropertyClicked);
            this.IntlOnSuspAtt.OnAddRow += new System.EventHandler(this.IntlOnSuspAtt_OnAddRow);
            this.IntlOnSuspAtt.OnContentChanges += new System.EventHandler(this.IntlOnSuspAtt_OnContentChanges);
            this.IntlOnSuspAtt.OnTitleRowActionSelectionChanged += new System.EventHandler(this.IntlOnSuspAtt_OnTitleRowActionSelectionChanged);
            // 
            // pictureBox8
            // 
            resources.ApplyResources(this.pictureBox8, "pictureBox8");
            this.pictureBox8.BackColor = System.Drawing.Color.Silver;
            this.pictureBox8.MinimumSize = new System.Drawing.Size(500, 3);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.TabStop = false;
            // 
            // IntlOnRestrictedAtt
            // 
            this.IntlOnRestrictedAtt.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.IntlOnRestrictedAtt, "IntlOnRestrictedAtt");
            this.IntlOnRestrictedAtt.MinimumSize = new System.Drawing.Size(500, 27);
            this.IntlOnRestrictedAtt.Name = "IntlOnRestrictedAtt";
            this.IntlOnRestrictedAtt.TitleRowActionSelectedIndex = -1;
            this.IntlOnRestrictedAtt.TitleRowActionSelectedMappedValue = -1;
            this.IntlOnRestrictedAtt.TitleRowActionsMappedValues = new int[0];
            this.IntlOnRestrictedAtt.TitleRowAlertButtonVisible = true;
            this.IntlOnRestrictedAtt.TitleRowBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(239)))), ((int)(((byte)(249)))));
            this.IntlOnRestrictedAtt.TitleRowExpandoStretched = false;
            this.IntlOnRestrictedAtt.TitleRowTickedState = false;
            this.IntlOnRestrictedAtt.TItleRowTitlePropertyVisible = true;
            this.IntlOnRestrictedAtt.OnTitleRowAlertButtonClicked += new System.EventHandler(this.IntlOnRestrictedAtt_OnTitleRowAlertButtonClicked);
            this.IntlOnRestrictedAtt.OnTitleRowTitlePropertyClicked += new System.EventHandler(this.IntlOnRestrictedAtt_OnTitleRowTitlePropertyClicked);
            this.IntlOnRestrictedAtt.OnTitleRowTicked += new System.EventHandler(this.IntlOnRestrictedAtt_OnTitleRowTicked);
            this.IntlOnRestrictedAtt.OnTitleRowActionPropertyClicked += new System.EventHandler(this.IntlOnRestrictedAtt_OnTitleRowActionPropertyClicked);
            this.IntlOnRestrictedAtt.OnAddRow += new System.EventHandler(this.IntlOnRestrictedAtt_OnAddRow);
            this.IntlOnRestrictedAtt.OnContentChanges += new System.EventHandler(this.IntlOnRestrictedAtt_OnContentChanges);
            this.IntlOnRestrictedAtt.OnTitleRowActionSelectionChanged += new System.EventHandler(this.IntlOnRestrictedAtt_OnTitleRowActionSelectionChanged);
            // 
            // pictureBox7
            // 
            resources.ApplyResources(this.pictureBox7, "pictureBox7");
            this.pictureBox7.BackColor = System.Drawing.Color.Silver;
            this.pictureBox7.MinimumSize = new System.Drawing.Size(500, 3);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.TabStop = false;
            // 
            // IntlOnBlkdPhrase
            // 
            this.IntlOnBlkdPhrase.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.IntlOnBlkdPhrase, "IntlOnBlkdPhrase");
            this.IntlOnBlkdPhrase.MinimumSize = new System.Drawing.Size(500, 27);
            this.IntlOnBlkdPhrase.Name = "IntlOnBlkdPhrase";
            this.IntlOnBlkdPhrase.TitleRowActionSelectedIndex = -1;
            this.IntlOnBlkdPhrase.TitleRowActionSelectedMappedValue = -1;
            this.IntlOnBlkdPhrase.TitleRowActionsMappedValues = new int[0];
            this.IntlOnBlkdPhrase.TitleRowAlertButtonVisible = true;
            this.IntlOnBlkdPhrase.TitleRowBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(239)))), ((int)(((byte)(249)))));
            this.IntlOnBlkdPhrase.TitleRowExpandoStretched = false;
            this.IntlOnBlkdPhrase.TitleRowTickedState = false;
            this.IntlOnBlkdPhrase.TItleRowTitlePropertyVisible = true;
            this.IntlOnBlkdPhrase.OnTitleRowAlertButtonClicked += new System.EventHandler(this.IntlOnBlkdPhrase_OnTitleRowAlertButtonClicked);
            this.IntlOnBlkdPhrase.OnTitleRowTitlePropertyClicked += new System.EventHandler(this.IntlOnBlkdPhrase_OnTitleRowTitlePropertyClicked);
            this.IntlOnBlkdPhrase.OnTitleRowTicked += new System.EventHandler(this.IntlOnBlkdPhrase_OnTitleRowTicked);
            this.IntlOnBlkdPhrase.OnTitleRowActionPropertyClicked += new System.EventHandler(this.IntlOnBlkdPhrase_OnTitleRowActionPropertyClicked);
            this.IntlOnBlkdPhrase.OnAddRow += new System.EventHandler(this.IntlOnBlkdPhrase_OnAddRow);
            this.IntlOnBlkdPhrase.OnContentChanges += new System.EventHandler(this.IntlOnBlkdPhrase_OnContentChanges);
            this.IntlOnBlkdPhrase.OnTitleRowActionSelectionChanged += new System.EventHandler(this.IntlOnBlkdPhrase_OnTitleRowActionSelectionChanged);
            // 
            // pictureBox10
            // 
            resources.ApplyResources(this.pictureBox10, "pictureBox10");
            this.pictureBox10.BackColor = System.Drawing.Color.Silver;
            this.pictureBox10.MinimumSize = new System.Drawing.Size(500, 3);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.TabStop = false;
            // 
            // IntlOnOffensiveLang
            // 
            this.IntlOnOffensiveLang.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.IntlOnOffensiveLang, "IntlOnOffensiveLang");
            this.IntlOnOffensiveLang.MinimumSize = new System.Drawing.Size(500, 27);
            this.IntlOnOffensiveLang.Name = "IntlOnOffensiveLang";
            this.IntlOnOffensiveLang.TitleRowActionSelectedIndex = -1;
            this.IntlOnOffensiveLang.TitleRowActionSelectedMappedValue = -1;
            this.IntlOnOffensiveLang.TitleRowActionsMappedValues = new int[0];
            this.IntlOnOffensiveLang.TitleRowAlertButtonVisible = true;
            this.IntlOnOffensiveLang.TitleRowBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(239)))), ((int)(((byte)(249)))));
            this.IntlOnOffensiveLang.TitleRowExpandoStretched = false;
            this.IntlOnOffensiveLang.TitleRowTickedState = false;
            this.IntlOnOffensiveLang.TItleRowTitlePropertyVisible = true;
            this.IntlOnOffensiveLang.OnTitleRowAlertButtonClicked += new System.EventHandler(this.IntlOnOffensiveLang_OnTitleRowAlertButtonClicked);
            this.IntlOnOffensiveLang.OnTitleRowTitlePropertyClicked += new System.EventHandler(this.IntlOnOffensiveLang_OnTitleRowTitlePropertyClicked);
            this.IntlOnOffensiveLang.OnTitleRowTicked += new System.EventHandler(this.IntlOnOffensiveLang_OnTitleRowTicked);
            this.IntlOnOffensiveLang.OnTitleRowActionPropertyClicked += new System.EventHandler(this.IntlOnOffensiveLang_OnTitleRowActionPropertyClicked);
            this.IntlOnOffensiveLang.OnAddRow += new System.EventHandler(this.IntlOnOffensiveLang_OnAddRow);
            this.IntlOnOffensiveLang.OnContentChanges += new System.EventHandler(this.IntlOnOffensiveLang_OnContentChanges);
            this.IntlOnOffensiveLang.OnTitleRowActionSelectionChanged += new System.EventHandler(this.IntlOnOffensiveLang_OnTitleRowActionSelectionChanged);
            // 
            // pictureBox19
            // 
            resources.ApplyResources(this.pictureBox19, "pictureBox19");
            this.pictureBox19.BackColor = System.Drawing.Color.Silver;
            this.pictureBox19.MinimumSize = new System.Drawing.Size(500, 3);
            this.pictureBox19.Name = "pictureBox19";
            this.pictureBox19.TabStop = false;
            // 
            // taskPane1
            // 
            this.taskPane1.AllowExpandoDragging = true;
            resources.ApplyResources(this.taskPane1, "taskPane1");
            // 
            // taskPane1.CustomSettings
            // 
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
            // 
            // expando2.CustomHeaderSettings
            // 
            this.expando2.CustomHeaderSettings.GradientOffset = 0F;
            this.expando2.CustomHeaderSettings.NormalBackColor = System.Drawing.SystemColors.ActiveBorder;
            this.expando2.CustomHeaderSettings.NormalBorderColor = System.Drawing.Color.Black;
            this.expando2.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(218)))), ((int)(((byte)(241)))));
            this.expando2.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(251)))));
            this.expando2.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(84)))), ((int)(((byte)(167)))));
            this.expando2.CustomHeaderSettings.TitleGradient = true;
            // 
            // expando2.CustomSettings
            // 
            this.expando2.CustomSettings.NormalBackColor = System.Drawing.Color.White;
            this.expando2.CustomSettings.NormalBorderColor = System.Drawing.Color.Silver;
            this.expando2.ExpandedHeight = 102;
            this.expando2.Items.AddRange(new System.Windows.Forms.Control[] {
            this.taskItemChangeContentFilterSettings,
            this.taskItem3,
            this.taskItem5});
            this.expando2.Name = "expando2";
            // 
            // taskItemChangeContentFilterSettings
            // 
            resources.ApplyResources(this.taskItemChangeContentFilterSettings, "taskItemChangeContentFilterSettings");
            this.taskItemChangeContentFilterSettings.BackColor = System.Drawing.Color.Transparent;
            this.taskItemChangeContentFilterSettings.Image = global::PMAdminControls.Properties.Resources.configuration;
            this.taskItemChangeContentFilterSettings.Name = "taskItemChangeContentFilterSettings";
            this.taskItemChangeContentFilterSettings.UseVisualStyleBackColor = false;
            this.taskItemChangeContentFilterSettings.Click += new System.EventHandler(this.taskItemChangeContentFilterSettings_Click);
            // 
            // taskItem3
            // 
            resources.ApplyResources(this.taskItem3, "taskItem3");
            this.taskItem3.BackColor = System.Drawing.Color.Transparent;
            this.taskItem3.Image = global::PMAdminControls.Properties.Resources.ManageCustomUsersAndGroups;
            this.taskItem3.Name = "taskItem3";
            this.taskItem3.UseVisualStyleBackColor = false;
            this.taskItem3.Click += new System.EventHandler(this.taskItem3_Click);
            // 
            // taskItem5
            // 
            resources.ApplyResources(this.taskItem5, "taskItem5");
            this.taskItem5.BackColor = System.Drawing.Color.Transparent;
            this.taskItem5.Image = global::PMAdminControls.Properties.Resources.ConfigureDirServer;
            this.taskItem5.Name = "taskItem5";
            this.taskItem5.UseVisualStyleBackColor = false;
            this.taskItem5.Click += new System.EventHandler(this.taskItem5_Click);
            // 
            // expando1
            // 
            resources.ApplyResources(this.expando1, "expando1");
            this.expando1.Animate = true;
            this.expando1.AutoLayout = true;
            // 
            // expando1.CustomHeaderSettings
            // 
            this.expando1.CustomHeaderSettings.GradientOffset = 0F;
            this.expando1.CustomHeaderSettings.NormalBackColor = System.Drawing.SystemColors.ActiveBorder;
            this.expando1.CustomHeaderSettings.NormalBorderColor = System.Drawing.Color.Black;
            this.expando1.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(218)))), ((int)(((byte)(241)))));
            this.expando1.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(251)))));
            this.expando1.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(84)))), ((int)(((byte)(167)))));
            this.expando1.CustomHeaderSettings.TitleGradient = true;
            // 
            // expando1.CustomSettings
            // 
            this.expando1.CustomSettings.NormalBackColor = System.Drawing.Color.White;
            this.expando1.CustomSettings.NormalBorderColor = System.Drawing.Color.Silver;
            this.expando1.ExpandedHeight = 102;
            this.expando1.Items.AddRange(new System.Windows.Forms.Control[] {
            this.taskItem7,
            this.taskItem8,
            this.taskItem10});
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
            // taskItem8
            // 
            resources.ApplyResources(this.taskItem8, "taskItem8");
            this.taskItem8.BackColor = System.Drawing.Color.Transparent;
            this.taskItem8.Image = global::PMAdminControls.Properties.Resources.ModifyAlertMsgTemplates;
            this.taskItem8.Name = "taskItem8";
            this.taskItem8.UseVisualStyleBackColor = false;
            this.taskItem8.Click += new System.EventHandler(this.taskItem8_Click);
            // 
            // taskItem10
            // 
            resources.ApplyResources(this.taskItem10, "taskItem10");
            this.taskItem10.BackColor = System.Drawing.Color.Transparent;
            this.taskItem10.Image = global::PMAdminControls.Properties.Resources.CfgSubjectTagsXHdrs;
            this.taskItem10.Name = "taskItem10";
            this.taskItem10.UseVisualStyleBackColor = false;
            this.taskItem10.Click += new System.EventHandler(this.taskItem10_Click);
            // 
            // expando3
            // 
            resources.ApplyResources(this.expando3, "expando3");
            this.expando3.Animate = true;
            // 
            // expando3.CustomHeaderSettings
            // 
            this.expando3.CustomHeaderSettings.GradientOffset = 0F;
            this.expando3.CustomHeaderSettings.NormalBackColor = System.Drawing.SystemColors.ActiveBorder;
            this.expando3.CustomHeaderSettings.NormalBorderColor = System.Drawing.Color.Black;
            this.expando3.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(218)))), ((int)(((byte)(241)))));
            this.expando3.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(251)))));
            this.expando3.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(84)))), ((int)(((byte)(167)))));
            this.expando3.CustomHeaderSettings.TitleGradient = true;
            // 
            // expando3.CustomSettings
            // 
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
            // 
            // expando4.CustomHeaderSettings
            // 
            this.expando4.CustomHeaderSettings.GradientOffset = 0F;
            this.expando4.CustomHeaderSettings.NormalBackColor = System.Drawing.SystemColors.ActiveBorder;
            this.expando4.CustomHeaderSettings.NormalBorderColor = System.Drawing.Color.Black;
            this.expando4.CustomHeaderSettings.NormalGradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(218)))), ((int)(((byte)(241)))));
            this.expando4.CustomHeaderSettings.NormalGradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(251)))));
            this.expando4.CustomHeaderSettings.NormalTitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(84)))), ((int)(((byte)(167)))));
            this.expando4.CustomHeaderSettings.TitleGradient = true;
            // 
            // expando4.CustomSettings
            // 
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
            // ContentFilteringPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ContentFilteringPane";
            this.Load += new System.EventHandler(this.form_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.policyLayoutContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox18)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox19)).EndInit();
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
    }
}
