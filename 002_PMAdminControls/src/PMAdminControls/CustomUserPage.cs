/*
 * Creates or edits a directory user (display name, primary email, description and email aliases)
 * on a page hosted in a settings dialog. InitialiseData must be called before the page is shown:
 * it stores the admin manager and, for a non-empty UID, fills the fields from the directory
 * object. When the host raises its pre-OK event, PreOkEvent validates the fields and writes them
 * through the directory. A false result disables the host's commit. m_strUID is the shared state
 * that decides between updating an existing object and creating a new user.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PMDirectoryLib;
using PMAdminControls.Utils;
using PMAdminControls.Properties;

namespace PMAdminControls
{
    public class CustomUserPage : UserControl, ISettingsPage2, ISettingsPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private EmailControl emailControlUserEmail;
        private TextBox txtDescription;
        private TextBox txtPrimaryEmailAddress;
        private TextBox txtDisplayName;
        /// <summary>
        /// Null means a new user is being created; it is set only after an existing object was
        /// actually found and loaded.
        /// </summary>
        private String m_strUID = null;
        IAdminManager m_iAdminManager;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// 
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomUserPage));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.emailControlUserEmail = new PMAdminControls.EmailControl();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtPrimaryEmailAddress = new System.Windows.Forms.TextBox();
            this.txtDisplayName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.emailControlUserEmail);
            this.groupBox1.Controls.Add(this.txtDescription);
            this.groupBox1.Controls.Add(this.txtPrimaryEmailAddress);
            this.groupBox1.Controls.Add(this.txtDisplayName);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // emailControlUserEmail
            // 
            resources.ApplyResources(this.emailControlUserEmail, "emailControlUserEmail");
            this.emailControlUserEmail.EntryFilter = PMAdminControls.EmailControl.FilterType.Email;
            this.emailControlUserEmail.Name = "emailControlUserEmail";
            this.emailControlUserEmail.ShowIcon = true;
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            // 
            // txtPrimaryEmailAddress
            // 
            resources.ApplyResources(this.txtPrimaryEmailAddress, "txtPrimaryEmailAddress");
            this.txtPrimaryEmailAddress.Name = "txtPrimaryEmailAddress";
            // 
            // txtDisplayName
            // 
            resources.ApplyResources(this.txtDisplayName, "txtDisplayName");
            this.txtDisplayName.Name = "txtDisplayName";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // CustomUserPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "CustomUserPage";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion


        public CustomUserPage()
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            Utils.Manipulations.SetFontSize(this);
            InitializeComponent();
        }

        /// <summary>
        /// A null or empty UID skips the lookup, which leaves the fields blank and m_strUID null so
        /// that a save creates a new user.
        /// </summary>
        public void InitialiseData(string strUID, IAdminManager iAdminMgr)
        {
            m_iAdminManager = iAdminMgr;

            if (strUID != null && strUID != "")
            {
                m_iAdminManager.Call<IPMDirectory>(iPMDir =>
                {
                    IPMDirectoryObject iusr = (IPMDirectoryObject)iPMDir.GetObjectFromUniqueIdentifier(strUID);
                    if (iusr != null)
                    {
                        txtDisplayName.Text = iusr.Name;
                        txtPrimaryEmailAddress.Text = iusr.EmailAddress;
                        txtDescription.Text = iusr.Description;

                        // Each alias is added with image index 0, in the order the directory
                        // returns them.
                        String[] setOfEmailAliases = (String[])iusr.EmailAliases;
                        for (int j=0; j< setOfEmailAliases.Length; j++)
                        {
                            emailControlUserEmail.ListForEmail.Items.Add(setOfEmailAliases[j], 0);
                        }
                        // Set only inside the found branch, so an unknown UID behaves like a new
                        // user.
                        m_strUID = strUID;
                    }
                });
            }
        }

        /// <summary>
        /// Returns false, and so blocks the host's commit, when a required field is blank after
        /// trimming or the save throws; focus moves to the first offending box.
        /// </summary>
        public bool PreOkEvent()
        {
            try
            {
                if (txtDisplayName.Text.Trim().Length == 0)
                {
                    PMMessageBox.ShowError(Resources.USR_DISPLAY_NAME_EMPTY_ERROR);
                    txtDisplayName.Focus();
                    return false;
                }

                if (txtPrimaryEmailAddress.Text.Trim().Length == 0)
                {
                    PMMessageBox.ShowError(Resources.USR_PRIMARY_EMAIL_EMPTY_ERROR);
                    txtPrimaryEmailAddress.Focus();
                    return false;
                }

                m_iAdminManager.Call<IPMDirectory>(iPMDir =>
                    {
                        IPMDirectoryObject iPMDirObj = null;
                        // A page without a loaded UID always creates a new user object, and a
                        // second OK creates another one because m_strUID is never set here.
                        if (m_strUID == null)
                        {
                            iPMDirObj = (IPMDirectoryObject)iPMDir.CreateObject(EObjectTypes.OBJTYPE_USER);
                        }
                        else
                        {
                            iPMDirObj = (IPMDirectoryObject)iPMDir.GetObjectFromUniqueIdentifier(m_strUID);
                            // If the user was deleted since loading, a new object is created with
                            // the edited values rather than failing.
                            if (iPMDirObj == null)
                            {
                                iPMDirObj = (IPMDirectoryObject)iPMDir.CreateObject(EObjectTypes.OBJTYPE_USER);
                            }
                        }

                        iPMDirObj.Name = txtDisplayName.Text;
                        iPMDirObj.EmailAddress = txtPrimaryEmailAddress.Text.Replace(" ", "");//EN-11010 : All space is trimmed from the entered text in User email
                        iPMDirObj.Description = txtDescription.Text;

                        // Aliases are replaced wholesale by the list's current items, so a removed
                        // list entry removes the alias.
                        String[] setOfEmailAliases = new String[emailControlUserEmail.ListForEmail.Items.Count];
                        for (int j = 0; j < emailControlUserEmail.ListForEmail.Items.Count; j++)
                        {
                            setOfEmailAliases[j] = emailControlUserEmail.ListForEmail.Items[j].Text;
                        }

                        iPMDirObj.EmailAliases = setOfEmailAliases;
                        // Nothing reaches the directory until this call, after all properties are
                        // set.
                        iPMDirObj.SaveChanges();
                   });

            }
            catch (AdminManager.LostServerConnectionException)
            {
                OnDismiss(this, null);
            }

            catch (Exception ex)
            {
                // Any other failure shows the full exception text and returns false, so the host
                // keeps the dialog open.
                PMMessageBox.ShowError(Resources.ERROR_ADDING_USERS_GROUPS, ex.ToString());
                return false;
            }
            return true;
        }

        public event EventHandler OnDismiss;

        UserControl ISettingsPage.Control
        {
            get { return this; }
        }

        /// <summary>
        /// No OK handler is registered; all saving happens in the pre-OK step, so it can still veto
        /// the commit.
        /// </summary>
        void ISettingsPage.Register(ISettingsDialogEvents hostEvents)
        {
            hostEvents.OnHelp += new EventHandler(hostEvents_OnHelp);
            hostEvents.OnPreOK += new EventHandler<PreOkEventArgs>(hostEvents_OnPreOK);
        }

        private void hostEvents_OnPreOK(object sender, PreOkEventArgs e)
        {
            if (!PreOkEvent())
            {
                e.DisableCommit();
            }
        }

        private void hostEvents_OnHelp(object sender, EventArgs e)
        {
            DisplayHelp();
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            DisplayHelp();
        }

        private void DisplayHelp()
        {
            System.Windows.Forms.Help.ShowHelp(this, Utils.HelpFileUtils.GetHelpFilePath(), Properties.Resources.CustomUserPageHelp);
        }
    }
}
