/*
 * Holds the fields and disposal logic of a Windows Forms user control that also implements
 * IResultPane. It is exposed to COM under a fixed GUID with no generated class interface, so COM
 * clients reach it only through the interfaces it implements. Its state covers three mail
 * directions: inbound, outbound and internal. Each direction has four content categories, and for
 * each category the control keeps a PolicyExpandoChk control, a list of PolicyRowContents rows and
 * a generic blocked-attachment or blocked-phrase object. It also keeps one ContentPolicy per
 * direction. Dispose releases the component container before handing off to the base control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using PMSnapinLib;
using XPExplorerBar;
using PMAdminControls.CustomControls;
using autoconfigLib;
using System.Runtime.InteropServices;

namespace PMAdminControls
{
    [ComVisible(true)]
    [Guid("C6878535-FED2-4F42-94D7-31BC9099B117")]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class ContentFilteringPane : UserControl, IResultPane
    {
        private IAdminManager m_iAdminManager;
        private autoconfigLib.ISMTPConfig m_DefaultSmtpCfg;
        private IAdminConfigProvider m_iacp;
        /// <summary>
        /// Neither flag has an initializer, so both start as false, the C# default for a bool
        /// field.
        /// </summary>
        private bool m_bVisible;
        private bool m_bDirty;

        /// <summary>
        /// The three arrays, one per direction, are declared without a size or initializer. They
        /// are null until assigned, so any loop over them must run only after they have been
        /// filled.
        /// </summary>
        PolicyExpandoChk[] m_apecInboundCtls;
        PolicyExpandoChk[] m_apecOutoundCtls;
        PolicyExpandoChk[] m_apecInternalCtls;

        // Inbound policies
        private System.Collections.Generic.List<PolicyRowContents> m_lstInbOnSuspAtt;
        /// <summary>
        /// These lists, the generic objects and the ContentPolicy fields all follow the same
        /// direction × category grid. A change to one category has to be mirrored across all three
        /// directions.
        /// </summary>
        private System.Collections.Generic.List<PolicyRowContents> m_lstInbOnRestrictedAtt;
        private System.Collections.Generic.List<PolicyRowContents> m_lstInbOnBlockedPhrase;
        private System.Collections.Generic.List<PolicyRowContents> m_lstInbOnOffensiveLang;

        // Outbound policies
        private System.Collections.Generic.List<PolicyRowContents> m_lstOutbOnSuspAtt;
        private System.Collections.Generic.List<PolicyRowContents> m_lstOutbOnRestrictedAtt;
        private System.Collections.Generic.List<PolicyRowContents> m_lstOutbOnBlockedPhrase;
        private System.Collections.Generic.List<PolicyRowContents> m_lstOutbOnOffensiveLang;

        // Internal policies
        private System.Collections.Generic.List<PolicyRowContents> m_lstIntlOnSuspAtt;
        private System.Collections.Generic.List<PolicyRowContents> m_lstIntlOnRestrictedAtt;
        private System.Collections.Generic.List<PolicyRowContents> m_lstIntlOnBlockedPhrase;
        private System.Collections.Generic.List<PolicyRowContents> m_lstIntlOnOffensiveLang;

        // Inbound policies for 'generic' categories (suspcious and restricted attachements, blocked phrase, offensive language).
        autoconfigLib.OnGenericBlockedAttachment m_gbaInbOnSuspAtt;
        /// <summary>
        /// Attachment categories use the OnGenericBlockedAttachment type and phrase categories use
        /// OnGenericBlockedPhrase. So suspicious and restricted attachments share one type, and
        /// blocked phrases and offensive language share the other. The same split repeats for
        /// outbound and internal.
        /// </summary>
        autoconfigLib.OnGenericBlockedAttachment m_gbaInbOnRestrictedAtt;
        autoconfigLib.OnGenericBlockedPhrase m_gbpInbOnBlockedPhrase;
        autoconfigLib.OnGenericBlockedPhrase m_gbpInbOnOffensiveLang;

        // Outbound policies for 'generic' categories (suspcious and restricted attachements, blocked phrase, offensive language).
        autoconfigLib.OnGenericBlockedAttachment m_gbaOutbOnSuspAtt;
        autoconfigLib.OnGenericBlockedAttachment m_gbaOutbOnRestrictedAtt;
        autoconfigLib.OnGenericBlockedPhrase m_gbpOutbOnBlockedPhrase;
        autoconfigLib.OnGenericBlockedPhrase m_gbpOutbOnOffensiveLang;

        // Internal policies for 'generic' categories (suspcious and restricted attachements, blocked phrase, offensive language).
        autoconfigLib.OnGenericBlockedAttachment m_gbaIntlOnSuspAtt;
        autoconfigLib.OnGenericBlockedAttachment m_gbaIntlOnRestrictedAtt;
        autoconfigLib.OnGenericBlockedPhrase m_gbpIntlOnBlockedPhrase;
        autoconfigLib.OnGenericBlockedPhrase m_gbpIntlOnOffensiveLang;

        // Each policy is stored in a ContentPolicy object.
        autoconfigLib.ContentPolicy m_InboundContentPolicy; 
        autoconfigLib.ContentPolicy m_OutboundContentPolicy; 
        autoconfigLib.ContentPolicy m_InternalContentPolicy;


        // Used to synchronize the cateogry levle chechboxes with the context level policy checkboxes. This 
        // ensures that disabling the category level checkbox and then re-enabling it retails the context level 
        // checkbox settings
        private Boolean m_bCheckboxLogicLock = false;
        // ------------------
        // Controls
        // ------------------
        #region Controls
        private IContainer components;
        private SplitContainer splitContainer1;
        private TaskPane taskPane1;
        private Expando expando2;
        private TaskItem taskItem3;
        private TaskItem taskItem5;
        private Expando expando3;
        private TaskItem taskItem1;
        private TaskItem taskItem2;
        private Expando expando1;
        private TaskItem taskItem7;
        private TaskItem taskItem8;
        private TaskItem taskItem10;
        private Expando expando4;
        private TaskItem taskItemGetHelp;
        private ResultPaneHeader resultPaneHeader1;

        /// <summary>
        /// From here the controls come in three matching groups, inbound, outbound and internal.
        /// Each group has a CustomPanel and four PolicyExpandoChk controls, one per category, whose
        /// names match the m_lst and m_gb fields above.
        /// </summary>
        private PictureBox pictureBox6;
        private CustomPanel panel1;
        private PictureBox pictureBox14;
        private PolicyExpandoChk InbOnSuspAtt;

        private PictureBox pictureBox1;
        private PolicyExpandoChk InbOnRestrictedAtt;

        private PictureBox pictureBox2;
        private PolicyExpandoChk InbOnBlkdPhrase;

        private PictureBox pictureBox3;
        private PolicyExpandoChk InbOnOffensiveLang;
        
        private PictureBox pictureBox17;
        private CustomPanel panel2;
        private PictureBox pictureBox15;
        private PolicyExpandoChk OutbOnSuspAtt;

        private PictureBox pictureBox9;
        private PolicyExpandoChk OutbOnRestrictedAtt;

        private PictureBox pictureBox11;
        private PolicyExpandoChk OutbOnBlkdPhrase;

        private PictureBox pictureBox12;
        private PolicyExpandoChk OutbOnOffensiveLang;

        private PictureBox pictureBox18;
        private CustomPanel panel3;
        private PictureBox pictureBox16;
        private PolicyExpandoChk IntlOnSuspAtt;

        private PictureBox pictureBox8;
        private PolicyExpandoChk IntlOnRestrictedAtt;

        private PictureBox pictureBox7;
        private PolicyExpandoChk IntlOnBlkdPhrase;

        private PictureBox pictureBox10;
        private PolicyExpandoChk IntlOnOffensiveLang;

        private PictureBox pictureBox19;
        /// <summary>
        /// There is one StatusIndicator per mail direction, kept apart from the per-category
        /// PolicyExpandoChk controls.
        /// </summary>
        private StatusIndicator InboundMsgsEnabledIndicator;
        private StatusIndicator OutboundMsgsEnabledIndicator;
        private StatusIndicator InternalMsgsEnabledIndicator;
        private TaskItem taskItemChangeContentFilterSettings;
        private Label label2;
        private Label label3;
        private Label label4;
        /// <summary>
        /// Unlike every other control here, this one is public, so code outside the class can reach
        /// it directly.
        /// </summary>
        public PolicyLayoutContainer policyLayoutContainer4;
        #endregion
        protected override void Dispose(bool disposing)
        {
          
            // The components container can be null, so the check avoids a NullReferenceException.
            // When disposing is false, the call comes from the finalizer, and managed objects must
            // not be touched then.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // This runs whether disposing is true or false, so the base UserControl can always
            // release its own resources, including its child controls.
            base.Dispose(disposing);
        }
    }
}
