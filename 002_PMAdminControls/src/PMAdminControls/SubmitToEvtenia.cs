/*
 * Asks the administrator why quarantined items are being submitted and for optional comments, as a
 * modal dialog. The caller reads ReasonForSubmission and comments after the dialog returns OK. If
 * the server lacks SMTP or spam capability, the constructor hides the spam-related choices, so
 * virus is the only reason shown.
 */
using System;
using System.Windows.Forms;
using QuarantineManagerLib;
using PMAdminControls.Utils;
using PMAdminControls.Properties;

namespace PMAdminControls
{
	public class SubmitToEvtenia : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox gbReasonForSubmission;
		private System.Windows.Forms.RadioButton rdNotSpam;
		private System.Windows.Forms.RadioButton rdVirul;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox txtComments;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.RadioButton rdIsSpam;
		/// <summary>
		/// Set only when the OK button is clicked; holds the trimmed comment text, which may be
		/// empty.
		/// </summary>
		public string comments;
		private QuarantineManagerLib.SVX_QUAR_REASON_FOR_SUBMISSION reasonForSubmission;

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


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubmitToEvtenia));
			
			this.label1 = new System.Windows.Forms.Label();
			this.gbReasonForSubmission = new System.Windows.Forms.GroupBox();
			this.rdIsSpam = new System.Windows.Forms.RadioButton();
			this.rdNotSpam = new System.Windows.Forms.RadioButton();
			this.rdVirul = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.txtComments = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.gbReasonForSubmission.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();

			// label1

			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";

			// gbReasonForSubmission

			this.gbReasonForSubmission.Controls.Add(this.rdIsSpam);
			this.gbReasonForSubmission.Controls.Add(this.rdNotSpam);
			this.gbReasonForSubmission.Controls.Add(this.rdVirul);
			resources.ApplyResources(this.gbReasonForSubmission, "gbReasonForSubmission");
			this.gbReasonForSubmission.Name = "gbReasonForSubmission";
			this.gbReasonForSubmission.TabStop = false;

			// rdIsSpam
			resources.ApplyResources(this.rdIsSpam, "rdIsSpam");
			this.rdIsSpam.Name = "rdIsSpam";
			this.rdIsSpam.UseVisualStyleBackColor = true;

			// rdNotSpam
			resources.ApplyResources(this.rdNotSpam, "rdNotSpam");
			this.rdNotSpam.Name = "rdNotSpam";
			this.rdNotSpam.UseVisualStyleBackColor = true;

			// rdVirul
			resources.ApplyResources(this.rdVirul, "rdVirul");
			this.rdVirul.Checked = true;
			this.rdVirul.Name = "rdVirul";
			this.rdVirul.TabStop = true;
			this.rdVirul.UseVisualStyleBackColor = true;

			// groupBox2
			this.groupBox2.Controls.Add(this.txtComments);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;

			// txtComments
			resources.ApplyResources(this.txtComments, "txtComments");
			this.txtComments.Name = "txtComments";

			// button1
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);

			// button2
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.button2, "button2");
			this.button2.Name = "button2";
			this.button2.UseVisualStyleBackColor = true;
			//buttonHelp
			resources.ApplyResources(this.buttonHelp, "buttonHelp");
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			
			// SubmitToEvtenia
			
			this.AcceptButton = this.button1;
			resources.ApplyResources(this, "$this");
			
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button2;
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.gbReasonForSubmission);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SubmitToEvtenia";
			this.ShowInTaskbar = false;
			this.gbReasonForSubmission.ResumeLayout(false);
			this.gbReasonForSubmission.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public SubmitToEvtenia(IAdminManager iAM)
		{
			System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;
			Utils.Manipulations.SetFontSize(this);
			InitializeComponent();
			Icon = Resources.puremessage;
			// Both capabilities are required for the spam reasons to appear. The freed space is
			// 3.5 radio heights: at a 24-pixel height, 72 + 12 = 84 pixels are taken from the
			// reason box and given to the comments box.
			if (!iAM.ServerHasSMTPCapability() || !iAM.ServerHasSpamCapability())
			{
				this.rdIsSpam.Visible = false;
				this.rdNotSpam.Visible = false;
				this.gbReasonForSubmission.Height -= ((this.rdIsSpam.Height * 3) + (this.rdIsSpam.Height / 2));
				this.groupBox2.Top = this.gbReasonForSubmission.Bottom + this.rdIsSpam.Height / 2;
				this.groupBox2.Height += (((this.rdIsSpam.Height * 3) + (this.rdIsSpam.Height / 2)));
				txtComments.Height += (((this.rdIsSpam.Height * 3) + (this.rdIsSpam.Height / 2)));
			}
		}

		/// <summary>
		/// Meaningful only after OK; before that it holds the enum's default value.
		/// </summary>
		public QuarantineManagerLib.SVX_QUAR_REASON_FOR_SUBMISSION ReasonForSubmission
		{
			get{
				return reasonForSubmission;
			}
			
		}

		/// <summary>
		/// The virus choice is tested first and is checked by default, so it wins unless another
		/// button was selected.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			comments = txtComments.Text.Trim();
			if(rdVirul.Checked == true)
				reasonForSubmission = QuarantineManagerLib.SVX_QUAR_REASON_FOR_SUBMISSION.SUBMIT_REASON_VIRUS;
			else if(rdNotSpam.Checked == true)
				reasonForSubmission = QuarantineManagerLib.SVX_QUAR_REASON_FOR_SUBMISSION.SUBMIT_REASON_NOT_SPAM;
			else if(rdIsSpam.Checked == true)
				reasonForSubmission = QuarantineManagerLib.SVX_QUAR_REASON_FOR_SUBMISSION.SUBMIT_REASON_IS_SPAM;
		}

		private void buttonHelp_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.Help.ShowHelp(this, HelpFileUtils.GetHelpFilePath(), Resources.QuarantineDeliverHelp);
		}
	}
}
