namespace PMAdminControls
{
    partial class QuarantineDeliverMessagePage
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
            if( disposing && ( components != null ) )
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( QuarantineDeliverMessagePage ) );
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtDeliverAddresses = new System.Windows.Forms.TextBox();
            this.chkDeliverToSpecifiedRecipients = new System.Windows.Forms.CheckBox();
            this.chkDeliverToIntendedRecipients = new System.Windows.Forms.CheckBox();
            this.chkAddSenderToAllowedList = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add( this.txtDeliverAddresses );
            this.groupBox1.Controls.Add( this.chkDeliverToSpecifiedRecipients );
            this.groupBox1.Controls.Add( this.chkDeliverToIntendedRecipients );
            resources.ApplyResources( this.groupBox1, "groupBox1" );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // txtDeliverAddresses
            // 
            resources.ApplyResources( this.txtDeliverAddresses, "txtDeliverAddresses" );
            this.txtDeliverAddresses.Name = "txtDeliverAddresses";
            // 
            // chkDeliverToSpecifiedRecipients
            // 
            resources.ApplyResources( this.chkDeliverToSpecifiedRecipients, "chkDeliverToSpecifiedRecipients" );
            this.chkDeliverToSpecifiedRecipients.Name = "chkDeliverToSpecifiedRecipients";
            this.chkDeliverToSpecifiedRecipients.UseVisualStyleBackColor = true;
            this.chkDeliverToSpecifiedRecipients.CheckedChanged += new System.EventHandler( this.chkDeliverToSpecifiedRecipients_CheckedChanged );
            // 
            // chkDeliverToIntendedRecipients
            // 
            resources.ApplyResources( this.chkDeliverToIntendedRecipients, "chkDeliverToIntendedRecipients" );
            this.chkDeliverToIntendedRecipients.Checked = true;
            this.chkDeliverToIntendedRecipients.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDeliverToIntendedRecipients.Name = "chkDeliverToIntendedRecipients";
            this.chkDeliverToIntendedRecipients.UseVisualStyleBackColor = true;
            // 
            // chkAddSenderToAllowedList
            // 
            resources.ApplyResources( this.chkAddSenderToAllowedList, "chkAddSenderToAllowedList" );
            this.chkAddSenderToAllowedList.Name = "chkAddSenderToAllowedList";
            this.chkAddSenderToAllowedList.UseVisualStyleBackColor = true;
            // 
            // QuarantineDeliverMessagePage
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.chkAddSenderToAllowedList );
            this.Controls.Add( this.groupBox1 );
            this.Name = "QuarantineDeliverMessagePage";
            this.groupBox1.ResumeLayout( false );
            this.groupBox1.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkDeliverToIntendedRecipients;
        private System.Windows.Forms.CheckBox chkDeliverToSpecifiedRecipients;
        private System.Windows.Forms.TextBox txtDeliverAddresses;
        private System.Windows.Forms.CheckBox chkAddSenderToAllowedList;
    }
}
