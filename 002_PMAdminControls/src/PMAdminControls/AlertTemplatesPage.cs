/*
 * Edits the three alert templates (subject, body and per-incident text) held in the admin
 * configuration, as one page of a host settings dialog. The constructor copies the current
 * `BackEndConfig` values into three text boxes. After `Register` is called, the host's events
 * drive the page: OK writes the boxes back into the same `BackEndConfig` object, restore-defaults
 * refills the boxes from `DefaultConfig`, and help opens this page's topic. A context menu on each
 * box inserts `%NAME%` placeholder tokens at the caret through
 * `FormsUtils.AddCustomTextToTextBox`.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using autoconfigLib;
using PMAdminControls.Utils;
using PMAdminControls.Properties;
using Evtenia.Utils;

namespace PMAdminControls
{
    /// <summary>
    /// The host reaches this page only through `ISettingsPage`: it takes `Control` to display it
    /// and passes its dialog events to `Register`.
    /// </summary>
    public class AlertTemplatesPage : UserControl, ISettingsPage
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtAlertSubject;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ToolTip toolTipAlert;
        private System.Windows.Forms.TextBox txtAlertBody;
        private System.Windows.Forms.TextBox txtAlertInfctTex;
        private System.Windows.Forms.ContextMenuStrip cntxtMenuAlertBody;
        private System.Windows.Forms.ToolStripMenuItem messageActionNameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem messageEventsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem senderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem recipientToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem subjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem messageIDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem serverNameToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip cntxtMenuInfectionTxt;
        private System.Windows.Forms.ToolStripMenuItem LocationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem detailsTypeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem detailsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eventToolStripMenuItem;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStripMenuItem jobToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem replacedToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuAlertSubject;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMessageEvents;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMessageAction;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMessageID;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSubject;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSender;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRecipient;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDate;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTime;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemServerName;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemJob;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripMenuItem alertTypeToolStripMenuItem;

        /// <summary>
        /// Serves as both the source and the target of the template strings: `BackEndConfig` is
        /// read on load and written on OK, and `DefaultConfig` is only read.
        /// </summary>
        IAdminConfigProvider iAdminConfigProvider;

        public AlertTemplatesPage(IAdminConfigProvider iACP)
        {
            // Runs before `InitializeComponent`, so the `ComponentResourceManager` used there
            // looks up localized resources for the same culture as the thread's formatting
            // culture.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
            InitializeComponent();
            // the field menus: Mono's text boxes have a menu of their own, shown instead of ContextMenuStrip until ContextMenu
            // is cleared (on Windows it is null already)
            txtAlertSubject.ContextMenu = txtAlertBody.ContextMenu = txtAlertInfctTex.ContextMenu = null;
            // Runs before the provider is stored and before `LoadConfig` below reads
            // `BackEndConfig` from it.
            Validations.ValidateParam(iACP);
            iAdminConfigProvider = iACP;
            // Edits stay in the text boxes only; the configuration changes only when the host
            // raises OK.
            LoadConfig(iAdminConfigProvider.BackEndConfig);
        }

        /// <summary>
        /// `components` owns the tooltip and the three context menus, because each was created with
        /// it as its container.
        /// </summary>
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
        /// Builds the three field menus: the subject menu has ten tokens, the body menu the same
        /// ten plus alert type, and the per-incident menu five tokens of its own.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlertTemplatesPage));
            this.txtAlertSubject = new System.Windows.Forms.TextBox();
            this.contextMenuAlertSubject = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemMessageEvents = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMessageAction = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMessageID = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSubject = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSender = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRecipient = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTime = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemServerName = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemJob = new System.Windows.Forms.ToolStripMenuItem();
            this.cntxtMenuAlertBody = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.messageEventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.messageActionNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.messageIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.subjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.senderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recipientToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serverNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.jobToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alertTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.toolTipAlert = new System.Windows.Forms.ToolTip(this.components);
            this.txtAlertBody = new System.Windows.Forms.TextBox();
            this.txtAlertInfctTex = new System.Windows.Forms.TextBox();
            this.cntxtMenuInfectionTxt = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.eventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.replacedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.detailsTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.detailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.contextMenuAlertSubject.SuspendLayout();
            this.cntxtMenuAlertBody.SuspendLayout();
            this.cntxtMenuInfectionTxt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtAlertSubject
            // 
            this.txtAlertSubject.ContextMenuStrip = this.contextMenuAlertSubject;
            resources.ApplyResources(this.txtAlertSubject, "txtAlertSubject");
            this.txtAlertSubject.Name = "txtAlertSubject";
            this.toolTipAlert.SetToolTip(this.txtAlertSubject, resources.GetString("txtAlertSubject.ToolTip"));
            // 
            // contextMenuAlertSubject
            // 
            this.contextMenuAlertSubject.AccessibleRole = System.Windows.Forms.AccessibleRole.Separator;
            resources.ApplyResources(this.contextMenuAlertSubject, "contextMenuAlertSubject");
            this.contextMenuAlertSubject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemMessageEvents,
            this.toolStripMenuItemMessageAction,
            this.toolStripMenuItemMessageID,
            this.toolStripMenuItemSubject,
            this.toolStripMenuItemSender,
            this.toolStripMenuItemRecipient,
            this.toolStripMenuItemDate,
            this.toolStripMenuItemTime,
            this.toolStripMenuItemServerName,
            this.toolStripMenuItemJob});
            this.contextMenuAlertSubject.Name = "cntxtMenuAlertBody";
            this.contextMenuAlertSubject.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuAlertSubject.ShowImageMargin = false;
            // 
            // toolStripMenuItemMessageEvents
            // 
            this.toolStripMenuItemMessageEvents.Name = "toolStripMenuItemMessageEvents";
            resources.ApplyResources(this.toolStripMenuItemMessageEvents, "toolStripMenuItemMessageEvents");
            this.toolStripMenuItemMessageEvents.Click += new System.EventHandler(this.toolStripMenuItemMessageEvents_Click);
            // 
            // toolStripMenuItemMessageAction
            // 
            this.toolStripMenuItemMessageAction.Name = "toolStripMenuItemMessageAction";
            resources.ApplyResources(this.toolStripMenuItemMessageAction, "toolStripMenuItemMessageAction");
            this.toolStripMenuItemMessageAction.Click += new System.EventHandler(this.toolStripMenuItemMessageAction_Click);
            // 
            // toolStripMenuItemMessageID
            // 
            this.toolStripMenuItemMessageID.Name = "toolStripMenuItemMessageID";
            resources.ApplyResources(this.toolStripMenuItemMessageID, "toolStripMenuItemMessageID");
            this.toolStripMenuItemMessageID.Click += new System.EventHandler(this.toolStripMenuItemMessageID_Click);
            // 
            // toolStripMenuItemSubject
            // 
            this.toolStripMenuItemSubject.Name = "toolStripMenuItemSubject";
            resources.ApplyResources(this.toolStripMenuItemSubject, "toolStripMenuItemSubject");
            this.toolStripMenuItemSubject.Click += new System.EventHandler(this.toolStripMenuItemSubject_Click);
            // 
            // toolStripMenuItemSender
            // 
            this.toolStripMenuItemSender.Name = "toolStripMenuItemSender";
            resources.ApplyResources(this.toolStripMenuItemSender, "toolStripMenuItemSender");
            this.toolStripMenuItemSender.Click += new System.EventHandler(this.toolStripMenuItemSender_Click);
            // 
            // toolStripMenuItemRecipient
            // 
            this.toolStripMenuItemRecipient.Name = "toolStripMenuItemRecipient";
            resources.ApplyResources(this.toolStripMenuItemRecipient, "toolStripMenuItemRecipient");
            this.toolStripMenuItemRecipient.Click += new System.EventHandler(this.toolStripMenuItemRecipient_Click);
            // 
            // toolStripMenuItemDate
            // 
            this.toolStripMenuItemDate.Name = "toolStripMenuItemDate";
            resources.ApplyResources(this.toolStripMenuItemDate, "toolStripMenuItemDate");
            this.toolStripMenuItemDate.Click += new System.EventHandler(this.toolStripMenuItemDate_Click);
            // 
            // toolStripMenuItemTime
            // 
            this.toolStripMenuItemTime.Name = "toolStripMenuItemTime";
            resources.ApplyResources(this.toolStripMenuItemTime, "toolStripMenuItemTime");
            this.toolStripMenuItemTime.Click += new System.EventHandler(this.toolStripMenuItemTime_Click);
            // 
            // toolStripMenuItemServerName
            // 
            this.toolStripMenuItemServerName.Name = "toolStripMenuItemServerName";
            resources.ApplyResources(this.toolStripMenuItemServerName, "toolStripMenuItemServerName");
            this.toolStripMenuItemServerName.Click += new System.EventHandler(this.toolStripMenuItemServerName_Click);
            // 
            // toolStripMenuItemJob
            // 
            this.toolStripMenuItemJob.Name = "toolStripMenuItemJob";
            resources.ApplyResources(this.toolStripMenuItemJob, "toolStripMenuItemJob");
            this.toolStripMenuItemJob.Click += new System.EventHandler(this.toolStripMenuItemJob_Click);
            // 
            // cntxtMenuAlertBody
            // 
            resources.ApplyResources(this.cntxtMenuAlertBody, "cntxtMenuAlertBody");
            this.cntxtMenuAlertBody.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.messageEventsToolStripMenuItem,
            this.messageActionNameToolStripMenuItem,
            this.messageIDToolStripMenuItem,
            this.subjectToolStripMenuItem,
            this.senderToolStripMenuItem,
            this.recipientToolStripMenuItem,
            this.dateToolStripMenuItem,
            this.timeToolStripMenuItem,
            this.serverNameToolStripMenuItem,
            this.jobToolStripMenuItem,
            this.alertTypeToolStripMenuItem});
            this.cntxtMenuAlertBody.Name = "cntxtMenuAlertBody";
            this.cntxtMenuAlertBody.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.cntxtMenuAlertBody.ShowImageMargin = false;
            this.cntxtMenuAlertBody.TabStop = true;
            // 
            // messageEventsToolStripMenuItem
            // 
            this.messageEventsToolStripMenuItem.Name = "messageEventsToolStripMenuItem";
            resources.ApplyResources(this.messageEventsToolStripMenuItem, "messageEventsToolStripMenuItem");
            this.messageEventsToolStripMenuItem.Click += new System.EventHandler(this.messageEventsToolStripMenuItem_Click);
            // 
            // messageActionNameToolStripMenuItem
            // 
            this.messageActionNameToolStripMenuItem.Name = "messageActionNameToolStripMenuItem";
            resources.ApplyResources(this.messageActionNameToolStripMenuItem, "messageActionNameToolStripMenuItem");
            this.messageActionNameToolStripMenuItem.Click += new System.EventHandler(this.messageActionNameToolStripMenuItem_Click);
            // 
            // messageIDToolStripMenuItem
            // 
            this.messageIDToolStripMenuItem.Name = "messageIDToolStripMenuItem";
            resources.ApplyResources(this.messageIDToolStripMenuItem, "messageIDToolStripMenuItem");
            this.messageIDToolStripMenuItem.Click += new System.EventHandler(this.messageIDToolStripMenuItem_Click);
            // 
            // subjectToolStripMenuItem
            // 
            this.subjectToolStripMenuItem.Name = "subjectToolStripMenuItem";
            resources.ApplyResources(this.subjectToolStripMenuItem, "subjectToolStripMenuItem");
            this.subjectToolStripMenuItem.Click += new System.EventHandler(this.subjectToolStripMenuItem_Click);
            // 
            // senderToolStripMenuItem
            // 
            this.senderToolStripMenuItem.Name = "senderToolStripMenuItem";
            resources.ApplyResources(this.senderToolStripMenuItem, "senderToolStripMenuItem");
            this.senderToolStripMenuItem.Click += new System.EventHandler(this.senderToolStripMenuItem_Click);
            // 
            // recipientToolStripMenuItem
            // 
            this.recipientToolStripMenuItem.Name = "recipientToolStripMenuItem";
            resources.ApplyResources(this.recipientToolStripMenuItem, "recipientToolStripMenuItem");
            this.recipientToolStripMenuItem.Click += new System.EventHandler(this.recipientToolStripMenuItem_Click);
            // 
            // dateToolStripMenuItem
            // 
            this.dateToolStripMenuItem.Name = "dateToolStripMenuItem";
            resources.ApplyResources(this.dateToolStripMenuItem, "dateToolStripMenuItem");
            this.dateToolStripMenuItem.Click += new System.EventHandler(this.dateToolStripMenuItem_Click);
            // 
            // timeToolStripMenuItem
            // 
            this.timeToolStripMenuItem.Name = "timeToolStripMenuItem";
            resources.ApplyResources(this.timeToolStripMenuItem, "timeToolStripMenuItem");
            this.timeToolStripMenuItem.Click += new System.EventHandler(this.timeToolStripMenuItem_Click);
            // 
            // serverNameToolStripMenuItem
            // 
            this.serverNameToolStripMenuItem.Name = "serverNameToolStripMenuItem";
            resources.ApplyResources(this.serverNameToolStripMenuItem, "serverNameToolStripMenuItem");
            this.serverNameToolStripMenuItem.Click += new System.EventHandler(this.serverNameToolStripMenuItem_Click);
            // 
            // jobToolStripMenuItem
            // 
            this.jobToolStripMenuItem.Name = "jobToolStripMenuItem";
            resources.ApplyResources(this.jobToolStripMenuItem, "jobToolStripMenuItem");
            this.jobToolStripMenuItem.Click += new System.EventHandler(this.jobToolStripMenuItem_Click);
            // 
            // alertTypeToolStripMenuItem
            // 
            this.alertTypeToolStripMenuItem.Name = "alertTypeToolStripMenuItem";
            resources.ApplyResources(this.alertTypeToolStripMenuItem, "alertTypeToolStripMenuItem");
            this.alertTypeToolStripMenuItem.Click += new System.EventHandler(this.alertTypeToolStripMenuItem_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtAlertBody
            // 
            this.txtAlertBody.ContextMenuStrip = this.cntxtMenuAlertBody;
            resources.ApplyResources(this.txtAlertBody, "txtAlertBody");
            this.txtAlertBody.Name = "txtAlertBody";
            this.toolTipAlert.SetToolTip(this.txtAlertBody, resources.GetString("txtAlertBody.ToolTip"));
            // 
            // txtAlertInfctTex
            // 
            this.txtAlertInfctTex.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtAlertInfctTex.ContextMenuStrip = this.cntxtMenuInfectionTxt;
            resources.ApplyResources(this.txtAlertInfctTex, "txtAlertInfctTex");
            this.txtAlertInfctTex.Name = "txtAlertInfctTex";
            this.toolTipAlert.SetToolTip(this.txtAlertInfctTex, resources.GetString("txtAlertInfctTex.ToolTip"));
            // 
            // cntxtMenuInfectionTxt
            // 
            this.cntxtMenuInfectionTxt.AccessibleRole = System.Windows.Forms.AccessibleRole.Separator;
            resources.ApplyResources(this.cntxtMenuInfectionTxt, "cntxtMenuInfectionTxt");
            this.cntxtMenuInfectionTxt.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.eventToolStripMenuItem,
            this.LocationToolStripMenuItem,
            this.replacedToolStripMenuItem,
            this.detailsTypeToolStripMenuItem,
            this.detailsToolStripMenuItem});
            this.cntxtMenuInfectionTxt.Name = "cntxtMenuInfectionTxt";
            this.cntxtMenuInfectionTxt.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.cntxtMenuInfectionTxt.ShowImageMargin = false;
            // 
            // eventToolStripMenuItem
            // 
            this.eventToolStripMenuItem.Name = "eventToolStripMenuItem";
            resources.ApplyResources(this.eventToolStripMenuItem, "eventToolStripMenuItem");
            this.eventToolStripMenuItem.Click += new System.EventHandler(this.eventToolStripMenuItem_Click);
            // 
            // LocationToolStripMenuItem
            // 
            this.LocationToolStripMenuItem.Name = "LocationToolStripMenuItem";
            resources.ApplyResources(this.LocationToolStripMenuItem, "LocationToolStripMenuItem");
            this.LocationToolStripMenuItem.Click += new System.EventHandler(this.LocationToolStripMenuItem_Click);
            // 
            // replacedToolStripMenuItem
            // 
            this.replacedToolStripMenuItem.Name = "replacedToolStripMenuItem";
            resources.ApplyResources(this.replacedToolStripMenuItem, "replacedToolStripMenuItem");
            this.replacedToolStripMenuItem.Click += new System.EventHandler(this.replacedToolStripMenuItem_Click);
            // 
            // detailsTypeToolStripMenuItem
            // 
            this.detailsTypeToolStripMenuItem.Name = "detailsTypeToolStripMenuItem";
            resources.ApplyResources(this.detailsTypeToolStripMenuItem, "detailsTypeToolStripMenuItem");
            this.detailsTypeToolStripMenuItem.Click += new System.EventHandler(this.detailsTypeToolStripMenuItem_Click);
            // 
            // detailsToolStripMenuItem
            // 
            this.detailsToolStripMenuItem.Name = "detailsToolStripMenuItem";
            resources.ApplyResources(this.detailsToolStripMenuItem, "detailsToolStripMenuItem");
            this.detailsToolStripMenuItem.Click += new System.EventHandler(this.detailsToolStripMenuItem_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = Resources.lightbulb;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // AlertTemplatesPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtAlertBody);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.txtAlertInfctTex);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtAlertSubject);
            this.Name = "AlertTemplatesPage";
            this.contextMenuAlertSubject.ResumeLayout(false);
            this.cntxtMenuAlertBody.ResumeLayout(false);
            this.cntxtMenuInfectionTxt.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Shared by the constructor and restore-defaults. It overwrites all three boxes, so
        /// unsaved typing is lost, and it writes nothing back to the configuration.
        /// </summary>
        private void LoadConfig(IConfig iConfig)
        {
            txtAlertSubject.Text = iConfig.GeneralConfig.AlertConfig.AlertTemplate.AlertSubject;
            txtAlertBody.Text = iConfig.GeneralConfig.AlertConfig.AlertTemplate.AlertBody;
            txtAlertInfctTex.Text = iConfig.GeneralConfig.AlertConfig.AlertTemplate.PerIncidentText;
        }

        /// <summary>
        /// F1 on the page opens the same topic as the host's help event, without calling the base
        /// handler.
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            DisplayHelp();
        }

        private void DisplayHelp()
        {
            // The topic key comes from the page's resources, and the file path comes from
            // `HelpFileUtils`.
            Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Resources.AlertTemplatesPageHelp);
        }

        #region ISettingsPageClass Members

        UserControl ISettingsPage.Control
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Without this call none of the handlers below run, so edits are never saved back to the
        /// configuration.
        /// </summary>
        void ISettingsPage.Register(ISettingsDialogEvents hostEvents)
        {
            hostEvents.OnOK += new EventHandler(hostEvents_OnOK);
            hostEvents.OnRestoreDefaults += new EventHandler(hostEvents_OnRestoreDefaults);
            hostEvents.OnHelp += new EventHandler(hostEvents_OnHelp);
            hostEvents.OnPreOK += new EventHandler<PreOkEventArgs>(hostEvents_OnPreOK);
        }

        /// <summary>
        /// The body and per-incident boxes take line breaks, but the subject box does not. If the
        /// host asks for OK while one of those two boxes has focus, the commit is blocked with
        /// `DisableCommit` and a new line is added to that box. For example, with focus in the body
        /// box, the request adds a line to the body and the dialog stays open; with focus in the
        /// subject box, the commit goes ahead.
        /// </summary>
        void hostEvents_OnPreOK(object sender, PreOkEventArgs e)
        {
            if(txtAlertBody.Focused || txtAlertInfctTex.Focused)
            {
                e.DisableCommit();
                if(txtAlertBody.Focused)
                {
                    FormsUtils.AddNewLine(txtAlertBody);
                }
                else
                {
                    FormsUtils.AddNewLine(txtAlertInfctTex);
                }
            }
        }

        private void hostEvents_OnHelp(object sender, EventArgs e)
        {
            DisplayHelp();
        }

        private void hostEvents_OnRestoreDefaults(object sender, EventArgs e)
        {
            // Only the boxes change here; the defaults reach `BackEndConfig` only if OK follows.
            LoadConfig(iAdminConfigProvider.DefaultConfig);
        }

        /// <summary>
        /// Copies the text verbatim, with no check of the tokens. An empty box therefore stores an
        /// empty template.
        /// </summary>
        private void hostEvents_OnOK(object sender, EventArgs e)
        {
            iAdminConfigProvider.BackEndConfig.GeneralConfig.AlertConfig.AlertTemplate.AlertSubject = this.txtAlertSubject.Text;
            iAdminConfigProvider.BackEndConfig.GeneralConfig.AlertConfig.AlertTemplate.AlertBody = this.txtAlertBody.Text;
            iAdminConfigProvider.BackEndConfig.GeneralConfig.AlertConfig.AlertTemplate.PerIncidentText = this.txtAlertInfctTex.Text;
        }

        #endregion

        // Alert Body Context menu items event handling code.
        private void messageEventsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each body handler inserts one fixed token into the body box. The subject handlers
            // further down use the same token strings, so if a token is renamed, it must be
            // changed in both groups.
            FormsUtils.AddCustomTextToTextBox("%MESSAGE_EVENTS%", txtAlertBody);
        }

        private void messageActionNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormsUtils.AddCustomTextToTextBox("%MESSAGE_ACTION%", txtAlertBody);     
        }

        private void messageIDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormsUtils.AddCustomTextToTextBox("%MESSAGE_ID%", txtAlertBody);  
        }

        private void subjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormsUtils.AddCustomTextToTextBox("%SUBJECT%", txtAlertBody);
        }

        private void senderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormsUtils.AddCustomTextToTextBox("%SENDER%", txtAlertBody);
        }

        private void recipientToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The item is singular, but the token it inserts is the plural `%RECIPIENTS%`.
            FormsUtils.AddCustomTextToTextBox("%RECIPIENTS%", txtAlertBody);
        }

        private void dateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormsUtils.AddCustomTextToTextBox("%DATE%", txtAlertBody); 
        }

        private void timeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormsUtils.AddCustomTextToTextBox("%TIME%", txtAlertBody);
        }

        private void serverNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormsUtils.AddCustomTextToTextBox("%SERVER%", txtAlertBody);
        }

        private void jobToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same `%JOB%` token as the subject menu's job item.
            FormsUtils.AddCustomTextToTextBox("%JOB%", txtAlertBody);
        }

        private void alertTypeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This token is offered only in the body menu; the subject menu has no alert-type
            // entry.
            FormsUtils.AddCustomTextToTextBox("%ALERT_TYPE%", txtAlertBody);
        }

        // Infection Text Context menu items event handling code.
        private void eventToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The per-incident box has its own token set, none of which is offered for the subject
            // or the body.
            FormsUtils.AddCustomTextToTextBox("%EVENT%", txtAlertInfctTex);
        }

        private void LocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormsUtils.AddCustomTextToTextBox("%LOCATION%", txtAlertInfctTex);
        }

        private void replacedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormsUtils.AddCustomTextToTextBox("%REPLACED%", txtAlertInfctTex);
        }

        private void detailsTypeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormsUtils.AddCustomTextToTextBox("%DETAILS_TYPE%", txtAlertInfctTex);
        }

        private void detailsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Last item of the per-incident menu; all five of its handlers target
            // `txtAlertInfctTex`.
            FormsUtils.AddCustomTextToTextBox("%DETAILS%", txtAlertInfctTex);
        }

        // Alert Subject Context menu items event handling code.
        private void toolStripMenuItemMessageEvents_Click(object sender, EventArgs e)
        {
            // The subject handlers mirror the body ones token for token, except for alert type,
            // but they insert into the subject box.
            FormsUtils.AddCustomTextToTextBox("%MESSAGE_EVENTS%", txtAlertSubject);
        }

        private void toolStripMenuItemMessageAction_Click(object sender, EventArgs e)
        {
            FormsUtils.AddCustomTextToTextBox("%MESSAGE_ACTION%", txtAlertSubject);
        }

        private void toolStripMenuItemMessageID_Click(object sender, EventArgs e)
        {
            FormsUtils.AddCustomTextToTextBox("%MESSAGE_ID%", txtAlertSubject);
        }

        private void toolStripMenuItemSubject_Click(object sender, EventArgs e)
        {
            FormsUtils.AddCustomTextToTextBox("%SUBJECT%", txtAlertSubject);
        }

        private void toolStripMenuItemSender_Click(object sender, EventArgs e)
        {
            FormsUtils.AddCustomTextToTextBox("%SENDER%", txtAlertSubject);
        }

        private void toolStripMenuItemRecipient_Click(object sender, EventArgs e)
        {
            // Uses the plural `%RECIPIENTS%` token, matching the body menu.
            FormsUtils.AddCustomTextToTextBox("%RECIPIENTS%", txtAlertSubject);
        }

        private void toolStripMenuItemDate_Click(object sender, EventArgs e)
        {
            FormsUtils.AddCustomTextToTextBox("%DATE%", txtAlertSubject); 
        }

        private void toolStripMenuItemTime_Click(object sender, EventArgs e)
        {
            FormsUtils.AddCustomTextToTextBox("%TIME%", txtAlertSubject);
        }

        private void toolStripMenuItemServerName_Click(object sender, EventArgs e)
        {
            FormsUtils.AddCustomTextToTextBox("%SERVER%", txtAlertSubject);
        }

        private void toolStripMenuItemJob_Click(object sender, EventArgs e)
        {
            // Last subject item; the subject box has no alert-type item after it.
            FormsUtils.AddCustomTextToTextBox("%JOB%", txtAlertSubject);
        }
    }
}
