/*
 * Edits one directory server entry in the admin settings dialog: server, port, base DN, attribute
 * names, bind credentials and synchronization mode. InitialiseData must run first, because it
 * stores the admin manager that every later method uses and fills the controls from element 0 of
 * the back-end config's directory server array. When the host raises its pre-OK event, or the user
 * presses Sync Now, SyncNow runs a chain of steps. It validates the input locally, checks each
 * setting against the server in turn, writes any changes into the shared config object and then
 * synchronizes. A lost server connection in any server call becomes the OnDismiss event so the
 * host can close the page.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using autoconfigLib;
using Evtenia.Utils;
using PMAdminControls.Utils;
using PMAdminControls.Properties;
using PMDirectoryLib;

#pragma warning disable 1591
namespace PMAdminControls
{
    /// <summary>
    /// Editor Contol used for DirectoryServer Configuration
    /// </summary>
    /// 
    public class DirectoryServerPage : UserControl, ISettingsPage2, ISettingsPage
    {
        // fields
        private IAdminManager m_iAdminManager;

        // Forms controls vars
        private Label label1;
        private Button btnDetectAD;
        private GroupBox groupBox1;
        private TextBox txtDescription;
        private TextBox txtEmailAlias;
        private TextBox txtEmailAttribute;
        private TextBox txtAccountAttribute;
        private TextBox txtBaseDN;
        private TextBox txtServerPort;
        private TextBox txtServerName;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private System.ComponentModel.IContainer components = null;
        private Label label9;
        private TextBox txtPassword;
        private TextBox txtUserName;
        private Label label11;
        private Button btnVerifySettings;
        private Button btnSyncNow;
        private CheckBox chkSyncWithDirSrvr;
        private GroupBox groupBox3;
        private RadioButton radioPeriodically;
        private RadioButton radioAutomatic;
        private NumericUpDown numericUpDown1;
        private Label label13;
        private GroupBox groupBox2;
        /// <summary>
        /// Handlers added through OnDismiss. They are invoked with a null EventArgs whenever a
        /// server call throws AdminManager.LostServerConnectionException.
        /// </summary>
        private EventHandler m_dismissed;
        
        
        /// <summary>
        /// Disposes the designer's component container only on an explicit dispose, then lets the
        /// base class release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires the controls; sizes and texts come from the resource file through
        /// ApplyResources. The hours box is limited to 1–999 and starts at 1, and both radio
        /// buttons share one CheckedChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DirectoryServerPage));
            this.label1 = new System.Windows.Forms.Label();
            this.btnDetectAD = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtEmailAlias = new System.Windows.Forms.TextBox();
            this.txtEmailAttribute = new System.Windows.Forms.TextBox();
            this.txtAccountAttribute = new System.Windows.Forms.TextBox();
            this.txtBaseDN = new System.Windows.Forms.TextBox();
            this.txtServerPort = new System.Windows.Forms.TextBox();
            this.txtServerName = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.btnVerifySettings = new System.Windows.Forms.Button();
            this.btnSyncNow = new System.Windows.Forms.Button();
            this.chkSyncWithDirSrvr = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.radioPeriodically = new System.Windows.Forms.RadioButton();
            this.radioAutomatic = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnDetectAD
            // 
            resources.ApplyResources(this.btnDetectAD, "btnDetectAD");
            this.btnDetectAD.Name = "btnDetectAD";
            this.btnDetectAD.UseVisualStyleBackColor = true;
            this.btnDetectAD.Click += new System.EventHandler(this.btnDetectAD_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtDescription);
            this.groupBox1.Controls.Add(this.txtEmailAlias);
            this.groupBox1.Controls.Add(this.txtEmailAttribute);
            this.groupBox1.Controls.Add(this.txtAccountAttribute);
            this.groupBox1.Controls.Add(this.txtBaseDN);
            this.groupBox1.Controls.Add(this.txtServerPort);
            this.groupBox1.Controls.Add(this.txtServerName);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            // 
            // txtEmailAlias
            // 
            resources.ApplyResources(this.txtEmailAlias, "txtEmailAlias");
            this.txtEmailAlias.Name = "txtEmailAlias";
            // 
            // txtEmailAttribute
            // 
            resources.ApplyResources(this.txtEmailAttribute, "txtEmailAttribute");
            this.txtEmailAttribute.Name = "txtEmailAttribute";
            // 
            // txtAccountAttribute
            // 
            resources.ApplyResources(this.txtAccountAttribute, "txtAccountAttribute");
            this.txtAccountAttribute.Name = "txtAccountAttribute";
            // 
            // txtBaseDN
            // 
            resources.ApplyResources(this.txtBaseDN, "txtBaseDN");
            this.txtBaseDN.Name = "txtBaseDN";
            // 
            // txtServerPort
            // 
            resources.ApplyResources(this.txtServerPort, "txtServerPort");
            this.txtServerPort.Name = "txtServerPort";
            this.txtServerPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtServerPort_KeyPress);
            // 
            // txtServerName
            // 
            resources.ApplyResources(this.txtServerName, "txtServerName");
            this.txtServerName.Name = "txtServerName";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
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
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            // 
            // txtUserName
            // 
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.Name = "txtUserName";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // btnVerifySettings
            // 
            resources.ApplyResources(this.btnVerifySettings, "btnVerifySettings");
            this.btnVerifySettings.Name = "btnVerifySettings";
            this.btnVerifySettings.UseVisualStyleBackColor = true;
            this.btnVerifySettings.Click += new System.EventHandler(this.btnVerifySettings_Click);
            // 
            // btnSyncNow
            // 
            resources.ApplyResources(this.btnSyncNow, "btnSyncNow");
            this.btnSyncNow.Name = "btnSyncNow";
            this.btnSyncNow.UseVisualStyleBackColor = true;
            this.btnSyncNow.Click += new System.EventHandler(this.btnSyncNow_Click);
            // 
            // chkSyncWithDirSrvr
            // 
            resources.ApplyResources(this.chkSyncWithDirSrvr, "chkSyncWithDirSrvr");
            this.chkSyncWithDirSrvr.Name = "chkSyncWithDirSrvr";
            this.chkSyncWithDirSrvr.UseVisualStyleBackColor = true;
            this.chkSyncWithDirSrvr.CheckedChanged += new System.EventHandler(this.chkSyncWithDirSrvr_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.numericUpDown1);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.radioPeriodically);
            this.groupBox3.Controls.Add(this.radioAutomatic);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // numericUpDown1
            // 
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.numericUpDown1.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.Enter += new System.EventHandler(this.numericUpDown1_Enter);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // radioPeriodically
            // 
            resources.ApplyResources(this.radioPeriodically, "radioPeriodically");
            this.radioPeriodically.Name = "radioPeriodically";
            this.radioPeriodically.TabStop = true;
            this.radioPeriodically.UseVisualStyleBackColor = true;
            this.radioPeriodically.CheckedChanged += new System.EventHandler(this.radioAutomatic_CheckedChanged);
            // 
            // radioAutomatic
            // 
            resources.ApplyResources(this.radioAutomatic, "radioAutomatic");
            this.radioAutomatic.Name = "radioAutomatic";
            this.radioAutomatic.TabStop = true;
            this.radioAutomatic.UseVisualStyleBackColor = true;
            this.radioAutomatic.CheckedChanged += new System.EventHandler(this.radioAutomatic_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.txtPassword);
            this.groupBox2.Controls.Add(this.txtUserName);
            this.groupBox2.Controls.Add(this.label11);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // DirectoryServerPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkSyncWithDirSrvr);
            this.Controls.Add(this.btnVerifySettings);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnSyncNow);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnDetectAD);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox3);
            this.Name = "DirectoryServerPage";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        /// <summary>
        /// Default constructor
        /// </summary>
        public DirectoryServerPage()
        {
            // based on best practice for multi language
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;

            // This should be called before all other calls on UI items since the control is loaded dynamically from MC.
            Manipulations.SetFontSize(this);
            // Runs after the UI culture and font size are set, so the resources and layout it
            // applies pick them up.
            InitializeComponent();
        }

        /// <summary>
        /// Loads AdminGUI configuration data into the user control's gui components
        /// </summary>
        /// <param name="iAdminManager">AdminGUI Configuration</param>
        public void InitialiseData(IAdminManager iAdminManager)
        {
            m_iAdminManager = iAdminManager;
            // LoadData reads the same BackEndConfig object that SaveSettings and
            // SettingsHaveChanged later use, so the page edits that shared object in place.
            LoadData(m_iAdminManager.GetAdminConfigProvider().BackEndConfig);
        }

        /// <summary>
        /// bPressSyn is true from the Sync Now button and false from the host's OK. A false result
        /// means stop: nothing more is done, and on the OK path the host's commit is disabled.
        /// </summary>
        private bool SyncNow(bool bPressSyn)
        {
            try
            {                   
                // Local validation must come first: VerifySettings converts the port with
                // Convert.ToInt32, which would throw on text the port regex rejects.
                if (!ValidateData())
                {
                    return false;
                }

                if (!VerifySettings())
                {
                    return false;
                }
                
                // The warning only appears on the OK path with syncing turned off; the Sync Now
                // button skips it.
                if (!bPressSyn && !chkSyncWithDirSrvr.Checked)
                {   // Warn user if user clicks OK with sync disabled, no need to worry if PressSyn
                    DialogResult res3 = PMMessageBox.ShowWarning(Resources.SYNCING_OFF_WARNING, MessageBoxButtons.YesNo);
                    if (res3 == DialogResult.No)
                    {
                        return false;
                    }
                }

                // Computed once, before saving, because after SaveSettings the config matches the
                // controls and a second check would report no change.
                bool bSettingsHaveChanged = SettingsHaveChanged();
                if (bSettingsHaveChanged)
                {   // Save settings before syncing
                    DialogResult dlgRes = PMMessageBox.ShowMessage(Resources.CONFIRM_SAVE_CONFIG_BEFORE_SYNCING, MessageBoxButtons.YesNo);
                    if (dlgRes == DialogResult.No)
                    {
                        return false;
                    }

                    try
                    {
                        // A parse or config failure here is reported and stops the sync;
                        // Config.SaveChanges is only reached after a successful save.
                        SaveSettings();
                    }
                    catch
                    {
                        PMMessageBox.ShowError(Resources.UNEXPECTED_ERROR_SAVING_SETTINGS);
                        return false;
                    }

                    Config.SaveChanges(this, m_iAdminManager);
                }

                // Equivalent to bSettingsHaveChanged || bPressSyn. For example, OK with nothing
                // edited returns true without syncing, while Sync Now always syncs.
                if ((bSettingsHaveChanged && !bPressSyn) || (bPressSyn))
                { // Dialog settings changed, or user pressed Syn now button.
                    ProgressDialogHandler dlg = new ProgressDialogHandler();
                    dlg.Title = Resources.PRODUCT_NAME;
                    dlg.Text = Resources.DIRECTORY_SERVER_SYNC_PROGRESS_MSG;
                    dlg.StartProgressDialog();
                    this.Cursor = Cursors.WaitCursor;

                    bool bOK = true;
                    try
                    {
                        this.m_iAdminManager.Call<IPMDirectory>(iPMDir =>
                            {
                                IPMDirectoryServer pmds = (IPMDirectoryServer)iPMDir.CreateServer();
                                // Here the server name text matches the stored config: either
                                // nothing changed or SaveSettings just ran, since declining the
                                // save returns early.
                                pmds.Synchronize(txtServerName.Text);
                            },
                            new System.Action(dlg.StopProgressDialog),     // pre
                            new System.Action(dlg.StartProgressDialog));   // post

                    }
                    catch (AdminManager.LostServerConnectionException)
                    {
                        // Cursor and progress dialog are reset before rethrowing, so the outer
                        // catch only has to raise OnDismiss.
                        this.Cursor = Cursors.Default;
                        dlg.StopProgressDialog();
                        // propagate AdminManager.LostServerConnectionException up
                        throw;
                    }
                    catch (Exception)
                    {
                        // Any other failure only sets the flag, so the cursor and dialog below are
                        // reset before the error box appears.
                        bOK = false;
                    }

                    this.Cursor = Cursors.Default;
                    dlg.StopProgressDialog();

                    if (!bOK)
                    {
                        PMMessageBox.ShowError(Resources.UNEXPECTED_ERROR_SYNCHRONIZING);
                        return false;
                    }

                    // The success box is limited to the button path, so pressing OK does not pop
                    // an extra dialog.
                    if (bPressSyn)
                    {
                        // Inform that the syncronization went ok
                        // (only show the call came from the Syn button, and not the OK butt of the form,
                        //  since you might not want to see two message boxes as a The OK button calls PressSynbutton
                        MessageBox.Show(this, Resources.SYNCRONIZATION_SUCCEEDED,
                            Resources.PRODUCT_NAME,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information,
                            MessageBoxDefaultButton.Button1);

                    }// if(bPressSyn)

                }// if (bSettingsHaveChanged && !bPressSyn || bPressSyn)
            }
            catch (AdminManager.LostServerConnectionException)
            {
                // Returning false here makes hostEvents_OnPreOK disable the commit after the host
                // has been told to dismiss.
                m_dismissed(this, null); 
                return false;
            }
    
            return true; // OK

        }

        /// <summary>
        /// Save the state of the controls.
        /// </summary>
        private void SaveSettings()
        {
            // get all directory servers
            Object[] arDirSrvr = ((Object[])m_iAdminManager.GetAdminConfigProvider().BackEndConfig.GeneralConfig.DirectoryServerConfigArray);

            // Snapi only allows one directory server up until now so we assume that
            // there are no more than one directory server as said before.
            if (arDirSrvr.Length == 0)
            {
                // With no stored entry, a one-slot array is created so element 0 can be filled;
                // only element 0 is ever written.
                arDirSrvr = new Object[1];
            }

            // Update 0 element
            IDirectoryServerConfig pDSC = new DirectoryServerConfigClass();
            pDSC.ServerName            = txtServerName.Text.Trim();
            // Relies on ValidateData having accepted the port; a parse exception here is caught by
            // SyncNow and reported as a save error.
            pDSC.Port                  = Int32.Parse(txtServerPort.Text.Trim());
            pDSC.BaseDN                = txtBaseDN.Text.Trim();
            pDSC.AccountAttribute      = txtAccountAttribute.Text.Trim();
            pDSC.EmailAttribute        = txtEmailAttribute.Text.Trim();
            pDSC.EmailAliasAttribute   = txtEmailAlias.Text.Trim();
            pDSC.DescriptionAttribute  = txtDescription.Text.Trim();
            // User name and password are stored as typed, while the other text fields are trimmed.
            pDSC.UserName              = txtUserName.Text;
            pDSC.Password              = txtPassword.Text;
            // Reads the mode from the controls: 0 sync off, 1 periodic, 2 automatic.
            pDSC.SyncType              = SyncDirServerLogic(true, -1);
            pDSC.SyncTimePeriod        = (int)numericUpDown1.Value;
                
            arDirSrvr[0] = pDSC;
            // The array is assigned back to the config property rather than relying on in-place
            // changes to the returned array.
            m_iAdminManager.GetAdminConfigProvider().BackEndConfig.GeneralConfig.DirectoryServerConfigArray = arDirSrvr;
        }
        
        /// <summary>
        /// Loads Admin user interface with data from config object.
        /// </summary>
        /// <param name="iConfig"></param>
        private void LoadData(IConfig iConfig)
        {
            // Defaults (sync on, automatic) stay in effect when no entry is stored, since the
            // method returns right after.
            chkSyncWithDirSrvr.Checked = true;
            groupBox3.Enabled = true;
            radioAutomatic.Checked = true;

            // get all directory servers
            Object[] arMP = ((Object[])iConfig.GeneralConfig.DirectoryServerConfigArray);
            if (arMP.Length == 0 )
            {
                return;
            }

            // Snapi only allows one directory server up until now 
            // switch this if more than one shall be supported.
            IDirectoryServerConfig iDS = new DirectoryServerConfigClass();
            // The freshly created object is discarded; element 0 of the stored array is what gets
            // displayed.
            iDS = (IDirectoryServerConfig)arMP[0];

            txtServerName.Text = iDS.ServerName;
            txtServerPort.Text = iDS.Port.ToString();
            txtBaseDN.Text = iDS.BaseDN;
            txtAccountAttribute.Text = iDS.AccountAttribute;
            txtEmailAttribute.Text = iDS.EmailAttribute;
            txtEmailAlias.Text = iDS.EmailAliasAttribute;
            txtDescription.Text = iDS.DescriptionAttribute;
            txtUserName.Text = iDS.UserName;
            txtPassword.Text = iDS.Password;
            // NumericUpDown.Value throws ArgumentOutOfRangeException for a stored period outside
            // 1–999.
            numericUpDown1.Value = iDS.SyncTimePeriod;
            // Applies the stored sync type to the checkbox and radios; any value other than 0, 1
            // or 2 throws PMACGenericException.
            SyncDirServerLogic(false, iDS.SyncType);

            // set focus at the beginning since the description field may be long.
            txtServerName.Focus();

        }// LoadData

        /// <summary>
        /// Displays help for this control
        /// </summary>
        /// <param name="hevent"></param>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            // F1 on the page shows the same help topic as the host's Help button.
            DisplayHelp();
        }

        private void DisplayHelp()
        {
            Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Resources.DirectoryServerHelp);
        }

        /// <summary>
        /// This event is used as a vehicle for OnCmdModeDismissed
        /// </summary>
        public event EventHandler OnDismiss
        {
            // Both accessors lock on the instance, so concurrent add and remove calls on
            // m_dismissed do not interleave.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_dismissed += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_dismissed -= value; }
        }

        // ISettingsPage Members

        System.Windows.Forms.UserControl ISettingsPage.Control
        {
            get { return this; }
        }

        /// <summary>
        /// Hooks the host's Help and PreOK events; PreOK is what triggers validation, verification,
        /// saving and syncing on OK.
        /// </summary>
        void ISettingsPage.Register(ISettingsDialogEvents hostEvents)
        {
            hostEvents.OnHelp += new System.EventHandler(hostEvents_OnHelp);
            hostEvents.OnPreOK += new System.EventHandler<PreOkEventArgs>(hostEvents_OnPreOK);
        }
        
        void hostEvents_OnPreOK(Object sender, PreOkEventArgs e)
        {
            if (!SyncNow(false))
            {
                // Stops the host from committing when SyncNow reports failure or the user declines
                // a prompt.
                e.DisableCommit();
            }
        }

        void hostEvents_OnHelp(Object sender, EventArgs e)
        {
            DisplayHelp();
        }

        private void btnDetectAD_Click(object sender, EventArgs e)
        {
            try
            {
                IDirectoryServerConfig localDsc = new DirectoryServerConfigClass();
                // Auto-discovery runs on the server; its result is copied into a local object
                // through its XML. Only the seven connection fields are shown below, while
                // credentials and sync mode keep their current values.
                this.m_iAdminManager.Call<IPMDirectory>(iPMDir => localDsc.XML = ((IDirectoryServerConfig)((autoconfigLib.DirectoryServerConfig)(((IPMDirectoryServer)iPMDir.CreateServer()).AutoDiscover(null)))).XML);

                //Display the detected settings
                txtServerName.Text = localDsc.ServerName;
                txtServerPort.Text = localDsc.Port.ToString();
                txtBaseDN.Text = localDsc.BaseDN;
                txtAccountAttribute.Text = localDsc.AccountAttribute;
                txtEmailAttribute.Text = localDsc.EmailAttribute;
                txtEmailAlias.Text = localDsc.EmailAliasAttribute;
                txtDescription.Text = localDsc.DescriptionAttribute;
            }
            catch (AdminManager.LostServerConnectionException)
            {
                // A lost connection dismisses the page; every other exception is reported as a
                // failed detection.
                m_dismissed(this, null); 
            }
            catch
            {
                // Inform that active directory has not been found
                PMMessageBox.ShowError( Resources.AD_DETECT_FAILED );
            }
        }

        /// <summary>
        /// Filters typing in the port box. Character 8 is backspace, so digits can still be erased.
        /// </summary>
        private void txtServerPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts numbers and del character, by ignoring any non digit except del key (=8 decimal)
            if (!(Char.IsDigit(e.KeyChar)) && e.KeyChar != 8) 
            {
                e.Handled = true;
            }
            //Does not allow '0' at the beginning of port number
            else if ((e.KeyChar == '0') && (txtServerPort.SelectionStart == 0)) 
            {
                // A zero is rejected only at the caret's start position. Typing 1 then 0 gives
                // "10", but a 0 in front of "389" is blocked.
                e.Handled = true;
            }
        }

        private bool IsValidPortNum(string portNum)
        {
            // Matches 1–65535 with no leading zero. The alternatives cover 65530–65535,
            // 65500–65529, 65000–65499, 60000–64999, 10000–59999 and 1–9999. "65536", "0" and
            // "080" fail, while "389" matches.
            string strPortNumReg = "^(6553[0-5]|655[0-2]\\d|65[0-4]\\d\\d|6[0-4]\\d{3}|[1-5]\\d{4}|[1-9]\\d{0,3}|1)$";
            Regex reg = new Regex(strPortNumReg);
            if (reg.IsMatch(portNum))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks run in a fixed order, and the first failure sets the message and focuses that
        /// field, so only one error is shown per call. Description and email alias may be empty.
        /// </summary>
        private bool ValidateData()
        {
            string sMsg = "";

            if (txtServerName.Text.Trim() == "")
            {
                sMsg = Resources.DIR_SVR_VALID_SVRNAME;
                txtServerName.Focus();
            }
            else if (txtBaseDN.Text.Trim() == "")
            {
                sMsg = Resources.DIR_SVR_VALID_BASEDN;
                txtBaseDN.Focus();
            }
            else if (txtAccountAttribute.Text.Trim() == "")
            {
                sMsg = Resources.DIR_SVR_VALID_ACCATT;
                txtAccountAttribute.Focus();
            }
            else if (txtEmailAttribute.Text.Trim() == "")
            {
                sMsg = Resources.DIR_SVR_VALID_EMLATT;
                txtEmailAttribute.Focus();
            }
            else if (IsValidPortNum(this.txtServerPort.Text) == false)
            {
                sMsg = Resources.DIR_SVR_VALID_SVRPORT;
                txtServerPort.Focus();
            }
            else
            {
                if (txtUserName.Text != "")
                {
                    string trimmedUserName = txtUserName.Text.Trim();
                    int firstIndexOfBackSlash = txtUserName.Text.IndexOf('\\');
                    int lastIndexOfBackSlash = txtUserName.Text.LastIndexOf('\\');
                    if (!(txtUserName.Text.Contains("\\")) || firstIndexOfBackSlash != lastIndexOfBackSlash || 
                        trimmedUserName.IndexOf('\\') < 1 || trimmedUserName.IndexOf('\\') > (trimmedUserName.Length - 2))
                    {
                        sMsg = Resources.DIR_SVR_VALID_USER_NAME;
                        txtUserName.Focus();
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
  
            // Reached only when one of the checks above set sMsg.
            MessageBox.Show(this, sMsg,
                Resources.PRODUCT_NAME,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error,
                MessageBoxDefaultButton.Button1);
            return false;
        }

        private bool VerifySettings()
        {
            // Builds the config from the raw, untrimmed text; Convert.ToInt32 depends on
            // ValidateData having passed.
            IDirectoryServerConfig localDsc = new DirectoryServerConfigClass();
            localDsc.Port = Convert.ToInt32(txtServerPort.Text);
            localDsc.ServerName = txtServerName.Text;
            localDsc.BaseDN = txtBaseDN.Text;
            localDsc.AccountAttribute = txtAccountAttribute.Text;
            localDsc.EmailAttribute = txtEmailAttribute.Text;
            localDsc.EmailAliasAttribute = txtEmailAlias.Text;
            localDsc.DescriptionAttribute = txtDescription.Text;
            localDsc.UserName = txtUserName.Text;
            localDsc.Password = txtPassword.Text;

            string strStatus = "";
            try
            {
                IPMDirectoryServer pmds = null;
                this.m_iAdminManager.Call<IPMDirectory>(iPMDir =>
                    {
                        // The config is created by the server object and filled from the local one
                        // through its XML before any check runs.
                        pmds = (IPMDirectoryServer)iPMDir.CreateServer();

                        IDirectoryServerConfig dsc = (IDirectoryServerConfig)pmds.CreateDirectoryServerConfigObject();
                        dsc.XML = localDsc.XML;


                        // strStatus is set before each step, so a step that throws leaves the
                        // matching message for the catch. The steps run in order (connection,
                        // bind, base DN, name, email, alias, description), and the first failure
                        // skips the rest.
                        strStatus = Resources.DIR_SVR_ERR_CONN;
                        pmds.VerifySettings(dsc, EVerifySteps.EVS_CONNECTION);

                        strStatus = Resources.DIR_SVR_ERR_BIND;
                        pmds.VerifySettings(dsc, EVerifySteps.EVS_BIND);

                        strStatus = Resources.DIR_SVR_ERR_BASEDN;
                        pmds.VerifySettings(dsc, EVerifySteps.EVS_BASEDN);

                        strStatus = Resources.DIR_SVR_ERR_NAME_ATT;
                        pmds.VerifySettings(dsc, EVerifySteps.EVS_NAME);

                        strStatus = Resources.DIR_SVR_ERR_EMAIL_ATT;
                        pmds.VerifySettings(dsc, EVerifySteps.EVS_EMAIL);

                        strStatus = Resources.DIR_SVR_ERR_ALIAS_ATT;
                        pmds.VerifySettings(dsc, EVerifySteps.EVS_ALIAS);

                        strStatus = Resources.DIR_SVR_ERR_DESC_ATT;
                        pmds.VerifySettings(dsc, EVerifySteps.EVS_DESCRIPTION);

                    });


                return true;
            }
            catch (AdminManager.LostServerConnectionException)
            {
                // propagate AdminManager.LostServerConnectionException up
                throw;
            }
            catch (COMException e)
            {
                string errIntro = Resources.ERROR_CODE + " = ";
                // ErrorCode is an int, so a negative value prints as its 32-bit hex form;
                // -2147467259 becomes "0x80004005".
                string errMsg = errIntro + String.Format("0x{0:X}", e.ErrorCode) + ". " + Resources.DIR_SVR_ERR_VERIF_ABORTED;
                
                Trace.LogErr(errMsg);

                // display to user
                PMMessageBox.ShowError(strStatus, errMsg);
            }
            catch (ArgumentException e)
            {
                // The message names the parameter the server rejected, followed by the
                // verification-aborted text.
                string errMsg = Resources.DIR_SVR_INVALID_ARG + " (" + e.ParamName + "). ";
                errMsg +=Resources.DIR_SVR_ERR_VERIF_ABORTED;

                // display to user
                PMMessageBox.ShowError(strStatus, errMsg);
            }
            // Reached after a COM or argument error has been shown; connection loss is rethrown to
            // the caller, and other exception types propagate.
            return false;
        }

        private void btnVerifySettings_Click(object sender, EventArgs ea)
        {
            try
            {
                // Runs the same checks as SyncNow without saving or syncing; ValidateData must
                // pass before any server call.
                if (ValidateData() && VerifySettings())
                {
                    PMMessageBox.ShowMessage(Resources.DIR_SVR_SETTINGS_VERIFIED);
                }
            }
            catch (AdminManager.LostServerConnectionException)
            {
                m_dismissed(this, null); 
            }
        }

        private void btnSyncNow_Click(object sender, EventArgs e)
        {
            // The result is ignored because SyncNow has already shown any error or prompt.
            SyncNow(true);
        }


        private void chkSyncWithDirSrvr_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the group also disables both radios and the hours box inside it.
            if( chkSyncWithDirSrvr.Checked )
            {
                groupBox3.Enabled = true;
            }
            else
            {
                groupBox3.Enabled = false;
            }
        }

        private void numericUpDown1_Enter(object sender, EventArgs e)
        {
            // Focusing the hours box switches the mode to periodic.
            radioPeriodically.Checked = true;
        }

        /// <summary>
        /// Compares the controls with element 0 of the stored config; an empty array always counts
        /// as changed.
        /// </summary>
        private bool SettingsHaveChanged()
        {
            // Get all directory servers from Settings
            Object[] arDirSrvr = ((Object[])m_iAdminManager.GetAdminConfigProvider().BackEndConfig.GeneralConfig.DirectoryServerConfigArray);

            // Snapi only allows one directory server up until now 
            if (arDirSrvr.Length == 0)
            {
                return true;
            }

            IDirectoryServerConfig pDSC = new DirectoryServerConfigClass();
            pDSC = (IDirectoryServerConfig)arDirSrvr[0];

            // The sync mode is compared first, using the same 0/1/2 mapping that SaveSettings
            // stores.
            if (pDSC.SyncType != SyncDirServerLogic(true, -1))
            {
                return true;
            }

            // Check if general settings changed
            if (txtServerName.Text != pDSC.ServerName  ||
                txtServerPort.Text != pDSC.Port.ToString() ||
                txtBaseDN.Text != pDSC.BaseDN ||
                txtAccountAttribute.Text != pDSC.AccountAttribute ||
                txtEmailAttribute.Text != pDSC.EmailAttribute || 
                txtEmailAlias.Text != pDSC.EmailAliasAttribute || 
                txtDescription.Text != pDSC.DescriptionAttribute || 
                txtUserName.Text != pDSC.UserName ||
                txtPassword.Text != pDSC.Password ||
                (int)numericUpDown1.Value != pDSC.SyncTimePeriod)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Works in two directions. With bGet true it ignores iSetting and returns the mode read
        /// from the controls; with bGet false it applies iSetting to the controls and returns it
        /// unchanged.
        /// </summary>
        private int SyncDirServerLogic( bool bGet, int iSetting)
        {
            if (bGet)
            {
                iSetting = -1;

                if( !chkSyncWithDirSrvr.Checked )
                {
                    iSetting = 0;
                }
                else if( radioAutomatic.Checked )
                {
                    iSetting = 2;
                }
                else
                {
                    iSetting = 1;
                }
            }
            else
            {
                switch( iSetting )
                {
                    case 0:
                        // Turning sync off leaves the radio buttons as they were; they only take
                        // effect again once the checkbox is checked.
                        chkSyncWithDirSrvr.Checked = false;
                        break;

                    case 1:
                        chkSyncWithDirSrvr.Checked = true;
                        radioPeriodically.Checked = true;
                        break;

                    case 2:
                        chkSyncWithDirSrvr.Checked = true;
                        radioAutomatic.Checked = true;
                        break;

                    default:
                        throw new PMACGenericException("Invalid sync type found!");
                }
            }

            return iSetting;
        }

        private void radioAutomatic_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by both radios, so whichever one changes, the hours box is updated.
            UpdateHoursNumericControlStatus();
        }

        private void UpdateHoursNumericControlStatus()
        {
            // Automatic mode has no period to edit, so the hours box is disabled; periodic mode
            // enables it.
            if (radioAutomatic.Checked)
            {
                numericUpDown1.Enabled = false;
            }
            else
            {
                numericUpDown1.Enabled = true;
            }
        }

    }//class  

}//namespace
#pragma warning restore 1591
