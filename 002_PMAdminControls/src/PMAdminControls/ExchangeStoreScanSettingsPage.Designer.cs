namespace PMAdminControls
{
    partial class ExchangeStoreScanSettingsPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExchangeStoreScanSettingsPage));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdExtensive = new System.Windows.Forms.RadioButton();
            this.rdNormal = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkScanInsideArchv = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkAutoDisinfect = new System.Windows.Forms.CheckBox();
            this.groupOnAppError = new System.Windows.Forms.GroupBox();
            this.chkOnAppErrAction = new System.Windows.Forms.CheckBox();
            this.lblAction = new System.Windows.Forms.Label();
            this.cmbOnAppErrAction = new System.Windows.Forms.ComboBox();
            this.chkOnUnScanAction = new System.Windows.Forms.CheckBox();
            this.cmbOnUnScanbleAction = new System.Windows.Forms.ComboBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.linkLblUnscannable = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupOnAppError.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdExtensive);
            this.groupBox1.Controls.Add(this.rdNormal);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rdExtensive
            // 
            resources.ApplyResources(this.rdExtensive, "rdExtensive");
            this.rdExtensive.Name = "rdExtensive";
            this.rdExtensive.TabStop = true;
            this.rdExtensive.UseVisualStyleBackColor = true;
            // 
            // rdNormal
            // 
            resources.ApplyResources(this.rdNormal, "rdNormal");
            this.rdNormal.Name = "rdNormal";
            this.rdNormal.TabStop = true;
            this.rdNormal.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkScanInsideArchv);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // chkScanInsideArchv
            // 
            resources.ApplyResources(this.chkScanInsideArchv, "chkScanInsideArchv");
            this.chkScanInsideArchv.Checked = true;
            this.chkScanInsideArchv.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkScanInsideArchv.Name = "chkScanInsideArchv";
            this.chkScanInsideArchv.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkAutoDisinfect);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // chkAutoDisinfect
            // 
            resources.ApplyResources(this.chkAutoDisinfect, "chkAutoDisinfect");
            this.chkAutoDisinfect.Name = "chkAutoDisinfect";
            this.chkAutoDisinfect.UseVisualStyleBackColor = true;
            // 
            // groupOnAppError
            // 
            this.groupOnAppError.Controls.Add(this.chkOnAppErrAction);
            this.groupOnAppError.Controls.Add(this.lblAction);
            this.groupOnAppError.Controls.Add(this.cmbOnAppErrAction);
            resources.ApplyResources(this.groupOnAppError, "groupOnAppError");
            this.groupOnAppError.Name = "groupOnAppError";
            this.groupOnAppError.TabStop = false;
            // 
            // chkOnAppErrAction
            // 
            resources.ApplyResources(this.chkOnAppErrAction, "chkOnAppErrAction");
            this.chkOnAppErrAction.Checked = true;
            this.chkOnAppErrAction.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOnAppErrAction.Name = "chkOnAppErrAction";
            this.chkOnAppErrAction.UseVisualStyleBackColor = true;
            // 
            // lblAction
            // 
            resources.ApplyResources(this.lblAction, "lblAction");
            this.lblAction.Name = "lblAction";
            // 
            // cmbOnAppErrAction
            // 
            this.cmbOnAppErrAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOnAppErrAction.DropDownWidth = 300;
            this.cmbOnAppErrAction.FormattingEnabled = true;
            resources.ApplyResources(this.cmbOnAppErrAction, "cmbOnAppErrAction");
            this.cmbOnAppErrAction.Name = "cmbOnAppErrAction";
            this.cmbOnAppErrAction.SelectionChangeCommitted += new System.EventHandler(this.cmbOnAppErrAction_SelectionChangeCommitted);
            this.cmbOnAppErrAction.SelectedIndexChanged += new System.EventHandler(this.cmbOnAppErrAction_SelectedIndexChanged);
            // 
            // chkOnUnScanAction
            // 
            resources.ApplyResources(this.chkOnUnScanAction, "chkOnUnScanAction");
            this.chkOnUnScanAction.Checked = true;
            this.chkOnUnScanAction.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOnUnScanAction.Name = "chkOnUnScanAction";
            this.chkOnUnScanAction.UseVisualStyleBackColor = true;
            // 
            // cmbOnUnScanbleAction
            // 
            this.cmbOnUnScanbleAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOnUnScanbleAction.DropDownWidth = 300;
            this.cmbOnUnScanbleAction.FormattingEnabled = true;
            resources.ApplyResources(this.cmbOnUnScanbleAction, "cmbOnUnScanbleAction");
            this.cmbOnUnScanbleAction.Name = "cmbOnUnScanbleAction";
            this.cmbOnUnScanbleAction.SelectionChangeCommitted += new System.EventHandler(this.cmbOnUnScanbleAction_SelectionChangeCommitted);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.linkLblUnscannable);
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Controls.Add(this.chkOnUnScanAction);
            this.groupBox5.Controls.Add(this.cmbOnUnScanbleAction);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // linkLblUnscannable
            // 
            resources.ApplyResources(this.linkLblUnscannable, "linkLblUnscannable");
            this.linkLblUnscannable.Name = "linkLblUnscannable";
            this.linkLblUnscannable.TabStop = true;
            this.linkLblUnscannable.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLblUnscannable_LinkClicked);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ExchangeStoreScanSettingsPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupOnAppError);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "ExchangeStoreScanSettingsPage";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupOnAppError.ResumeLayout(false);
            this.groupOnAppError.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupOnAppError;
        private System.Windows.Forms.RadioButton rdExtensive;
        private System.Windows.Forms.RadioButton rdNormal;
        private System.Windows.Forms.CheckBox chkScanInsideArchv;
        private System.Windows.Forms.CheckBox chkAutoDisinfect;
        private System.Windows.Forms.CheckBox chkOnUnScanAction;
        private System.Windows.Forms.CheckBox chkOnAppErrAction;
        private System.Windows.Forms.Label lblAction;
        private System.Windows.Forms.ComboBox cmbOnUnScanbleAction;
        private System.Windows.Forms.ComboBox cmbOnAppErrAction;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel linkLblUnscannable;
    }
}
