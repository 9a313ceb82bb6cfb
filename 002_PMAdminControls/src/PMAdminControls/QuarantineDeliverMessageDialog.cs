/*
 * Modal form that gathers how a quarantined message should be delivered and can add the message's
 * senders to the SMTP allowed-senders list. The constructor stores the admin manager and a
 * comma-separated sender string, and when the server lacks SMTP or spam capability it hides the
 * allowed-list checkbox, moves the buttons up and shrinks the form. btnOK_Click checks the input
 * and writes the choices into the public fields options, specifiedSenders, deleteAfterDelivery and
 * deliverToIntendedRecipients, which the caller reads after the dialog closes. The two delivery
 * checkboxes keep OK disabled while neither of them is checked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PMAdminControls.Utils;

namespace PMAdminControls
{
	/// <summary>
	/// Dialog for delivering quarantined messages.
	/// </summary>
	public class QuarantineDeliverMessageDialog : System.Windows.Forms.Form
	{
		#region Members
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.TextBox txtDeliverAddresses;
		private System.Windows.Forms.CheckBox chkAddSenderToAllowedList;
		private System.Windows.Forms.CheckBox chkDeliverToSpecifiedRecipients;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkDeliverToIntendedRecipients;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.CheckBox chkAutomaticDelete;
		private System.Windows.Forms.Button buttonHelp;
		private IAdminManager m_iAdminManager;
		private IAdminConfigProvider iAdminConfigProvider;
		/// <summary>
		/// Comma-separated sender addresses given to the constructor; GetNewAddresses splits them
		/// only when the allowed-list checkbox is ticked on OK.
		/// </summary>
		string addresses = null;

		/// <summary>
		/// Set by btnOK_Click: 4 when both delivery boxes are checked, 2 for specified recipients
		/// only, otherwise 1.
		/// </summary>
		public int options = 0;
		public bool deleteAfterDelivery = false;
        public bool deliverToIntendedRecipients = false;
		/// <summary>
		/// Trimmed text of txtDeliverAddresses, written only when delivery to specified recipients
		/// is checked; otherwise it keeps its earlier value, initially empty.
		/// </summary>
		public string specifiedSenders = "";

		#endregion


		#region Dispose Method

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuarantineDeliverMessageDialog));
            this.txtDeliverAddresses = new System.Windows.Forms.TextBox();
            this.chkAddSenderToAllowedList = new System.Windows.Forms.CheckBox();
            this.chkDeliverToSpecifiedRecipients = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkAutomaticDelete = new System.Windows.Forms.CheckBox();
            this.chkDeliverToIntendedRecipients = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtDeliverAddresses
            // 
            resources.ApplyResources(this.txtDeliverAddresses, "txtDeliverAddresses");
            this.txtDeliverAddresses.Name = "txtDeliverAddresses";
            // 
            // chkAddSenderToAllowedList
            // 
            resources.ApplyResources(this.chkAddSenderToAllowedList, "chkAddSenderToAllowedList");
            this.chkAddSenderToAllowedList.Name = "chkAddSenderToAllowedList";
            this.chkAddSenderToAllowedList.UseVisualStyleBackColor = true;
            // 
            // chkDeliverToSpecifiedRecipients
            // 
            resources.ApplyResources(this.chkDeliverToSpecifiedRecipients, "chkDeliverToSpecifiedRecipients");
            this.chkDeliverToSpecifiedRecipients.Name = "chkDeliverToSpecifiedRecipients";
            this.chkDeliverToSpecifiedRecipients.UseVisualStyleBackColor = true;
            this.chkDeliverToSpecifiedRecipients.CheckedChanged += new System.EventHandler(this.chkDeliverToSpecifiedRecipients_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkAutomaticDelete);
            this.groupBox1.Controls.Add(this.txtDeliverAddresses);
            this.groupBox1.Controls.Add(this.chkDeliverToSpecifiedRecipients);
            this.groupBox1.Controls.Add(this.chkDeliverToIntendedRecipients);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkAutomaticDelete
            // 
            resources.ApplyResources(this.chkAutomaticDelete, "chkAutomaticDelete");
            this.chkAutomaticDelete.Name = "chkAutomaticDelete";
            this.chkAutomaticDelete.UseVisualStyleBackColor = true;

            // 
            // chkDeliverToIntendedRecipients
            // 
            resources.ApplyResources(this.chkDeliverToIntendedRecipients, "chkDeliverToIntendedRecipients");
            this.chkDeliverToIntendedRecipients.Checked = true;
            this.chkDeliverToIntendedRecipients.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDeliverToIntendedRecipients.Name = "chkDeliverToIntendedRecipients";
            this.chkDeliverToIntendedRecipients.UseVisualStyleBackColor = true;
            this.chkDeliverToIntendedRecipients.CheckedChanged += new System.EventHandler(this.chkDeliverToIntendedRecipients_CheckedChanged);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // buttonHelp
            // 
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // QuarantineDeliverMessageDialog
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.CausesValidation = false;
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkAddSenderToAllowedList);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QuarantineDeliverMessageDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region Constructor
        public QuarantineDeliverMessageDialog(IAdminManager iAM, string add)
		{
            // Makes resource lookups use the same culture as formatting, so the designer resources
            // load for that culture.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            Manipulations.SetFontSize(this);
			
			InitializeComponent();
            this.Icon = Properties.Resources.puremessage;
			//
			// Store passed in arguments.
			//
			m_iAdminManager = iAM;
			// iAM must not be null; the config provider is cached here for
			// AddSendersToAllowedSendersList.
			iAdminConfigProvider = m_iAdminManager.GetAdminConfigProvider();
			addresses = add;
            if (!m_iAdminManager.ServerHasSMTPCapability() || !m_iAdminManager.ServerHasSpamCapability())
            {
                chkAddSenderToAllowedList.Visible = false;
                // Moves OK up by one and a half checkbox heights, e.g. a 20-pixel checkbox lifts
                // it 30 pixels, while the form shrinks by two heights, 40 pixels.
                this.btnOK.Top = btnOK.Top - chkAddSenderToAllowedList.Size.Height - chkAddSenderToAllowedList.Size.Height / 2;
                this.btnCancel.Top = btnOK.Top;
                this.buttonHelp.Top = btnOK.Top;
                this.Size = new System.Drawing.Size(Size.Width, Size.Height - chkAddSenderToAllowedList.Size.Height * 2);
            }
		}
		#endregion

		#region Events Handler
		private void btnOK_Click(object sender, System.EventArgs e)
		{
            // Set first so the form closes after the handler unless a failed check below resets it
            // to None.
            this.DialogResult = DialogResult.OK;
            if (chkAddSenderToAllowedList.Checked == true)
            {
                AddSendersToAllowedSendersList(addresses);
            }
            if (string.IsNullOrEmpty(txtDeliverAddresses.Text.Trim()) && chkDeliverToSpecifiedRecipients.Checked == true)
            {
                PMMessageBox.ShowError(Properties.Resources.STR_QUAR_DELIV_ABORTED);
                // None keeps the modal dialog open so the user can enter addresses or change the
                // choice.
                this.DialogResult = DialogResult.None;
                return;
            }

            if (chkDeliverToIntendedRecipients.Checked == true && chkDeliverToSpecifiedRecipients.Checked == true)
            {
                options = 4;
                specifiedSenders = txtDeliverAddresses.Text.Trim();
            }
            else if (chkDeliverToSpecifiedRecipients.Checked == true)
            {
                options = 2;
                specifiedSenders = txtDeliverAddresses.Text.Trim();
            }
            else
            {
                options = 1;
            }
            if (chkAutomaticDelete.Checked == true)
            {
                deleteAfterDelivery = true;
            }
            else
            {
                deleteAfterDelivery = false;
            }

            if (chkDeliverToIntendedRecipients.Checked == true)
            {
                deliverToIntendedRecipients = true;
            }
            else
            {
                deliverToIntendedRecipients = false;
            }
		}

        /// <summary>
        /// Merges the current allowed senders with the new addresses in a Hashtable keyed by
        /// lower-cased address, so duplicates of either kind are dropped. Existing entries keep
        /// their original objects; new ones are stored with a null value until converted below. The
        /// config is changed and a save is offered only if at least one address was new.
        /// </summary>
        private void AddSendersToAllowedSendersList(string addresses)
        {
            object[] currentAddresses = null;
            currentAddresses = (object[])((autoconfigLib.IAntiSpamSettings)iAdminConfigProvider.BackEndConfig.SmtpConfig.AntiSpamSettings).AllowedSendersListArray;
            object[] newAddresses = GetNewAddresses(addresses);
            System.Collections.Hashtable allAllowedSenders = new System.Collections.Hashtable();
            autoconfigLib.IEmailAddressInfo t = null;
            string key = string.Empty;
            foreach (object o in currentAddresses)
            {
                t = (autoconfigLib.IEmailAddressInfo)o;
                key = t.EmailAddress.ToLower();
                // Existing entries that differ only in case collapse to the first one met.
                if (!allAllowedSenders.Contains(key))
                {
                    allAllowedSenders.Add(key, o);
                }   
            }
            bool AllowedListChanged = false;
            //add newly added addresses to the list
            foreach (object address in newAddresses)
            {
                key = ((string)address).ToLower();
                if (!allAllowedSenders.Contains(key))
                {
                    allAllowedSenders.Add(key, null);
                    AllowedListChanged = true;
                }
            }

            int arraySize = allAllowedSenders.Count;
            object[] localHostAllowedSenders = new object[arraySize];
            autoconfigLib.IEmailAddressInfo e;
            int i = 0;
            // Hashtable order is unspecified, so the rebuilt array need not keep the original list
            // order.
            foreach (object key1 in allAllowedSenders.Keys)
            {
                // A null value marks an address added above; it is wrapped in a new
                // EmailAddressInfoClass carrying the resource comment.
                if (allAllowedSenders[key1] == null)
                {
                    e = new autoconfigLib.EmailAddressInfoClass();
                    e.EmailAddress = (string)key1;
                    e.Comment = Properties.Resources.QUAR_DELIVER_MSG_COMMENT;
                    localHostAllowedSenders[i++] = e;
                }
                else
                    localHostAllowedSenders[i++] = allAllowedSenders[key1];
            }
            // The assignment changes only the in-memory config; it is persisted only if the user
            // answers Yes and Config.SaveChanges runs.
            if (AllowedListChanged)
            {
                ((autoconfigLib.IAntiSpamSettings)iAdminConfigProvider.BackEndConfig.SmtpConfig.AntiSpamSettings).AllowedSendersListArray = localHostAllowedSenders;

                System.Windows.Forms.DialogResult saveAllowedSenders = PMMessageBox.ShowConfirmation(Properties.Resources.QUAR_DELIVER_SENDER_ADDED,
                    System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (saveAllowedSenders == DialogResult.Yes)
                {
                    Config.SaveChanges(this, m_iAdminManager);
                }
            }
        }

        private object[] GetNewAddresses(string addresses)
        {
            // Splits on commas only; an empty string gives one empty element, and a null string
            // throws before splitting.
            string[] emailAddresses = addresses.Split(new char[] { ',' });
            object[] newAddresses = new object[emailAddresses.Length];
            for (int i = 0; i < emailAddresses.Length; i++)
            {
                newAddresses[i] = emailAddresses[i];
            }
            return newAddresses;
        }

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void chkDeliverToSpecifiedRecipients_CheckedChanged(object sender, System.EventArgs e)
		{
			// The address box is editable only while specified-recipient delivery is checked.
			txtDeliverAddresses.Enabled = chkDeliverToSpecifiedRecipients.Checked;
            SetOKButtonStatus();
		}

        /// <summary>
        /// OK needs at least one delivery target; the intended-recipients box starts checked, so OK
        /// starts enabled.
        /// </summary>
        private void SetOKButtonStatus()
        {
            if (chkDeliverToIntendedRecipients.Checked == false 
                && chkDeliverToSpecifiedRecipients.Checked == false)
            {
                btnOK.Enabled = false;
            }
            else
            {
                btnOK.Enabled = true;
            }
        }

        private void chkDeliverToIntendedRecipients_CheckedChanged(object sender, System.EventArgs e)
        {
            SetOKButtonStatus();
        }
        #endregion
        /// <summary>
        /// F1 help opens the QuarantineDeliverMessageHelp topic, while the Help button opens
        /// QuarantineDeliverHelp.
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            DisplayHelp();
        }

        void DisplayHelp()
        {
            Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Properties.Resources.QuarantineDeliverMessageHelp);
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // Uses the same help file as DisplayHelp but a different topic resource.
            Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Properties.Resources.QuarantineDeliverHelp);
        }
	}
}
