namespace PMAdminControls
{
    partial class SubjectTagsAndXHeadersPage
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubjectTagsAndXHeadersPage));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkDoNotAddSubTag = new System.Windows.Forms.CheckBox();
            this.chkUnscannedSubTag = new System.Windows.Forms.CheckBox();
            this.chkAddScanDetailsAsXHdr = new System.Windows.Forms.CheckBox();
            this.chkPolicyInfrgmntXHdr = new System.Windows.Forms.CheckBox();
            this.chkSpamScoreXHdr = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.chkSuspctedSpamXHdr = new System.Windows.Forms.CheckBox();
            this.chkUnscannedXHdr = new System.Windows.Forms.CheckBox();
            this.txtSpamScore = new System.Windows.Forms.TextBox();
            this.txtUnscanned = new System.Windows.Forms.TextBox();
            this.txtPolicyInfrgmnt = new System.Windows.Forms.TextBox();
            this.chkSpamScoreSubTag = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.chkPolicyInfrgmntSubTag = new System.Windows.Forms.CheckBox();
            this.txtSuspctedSpam = new System.Windows.Forms.TextBox();
            this.chkSuspctedSpamSubTag = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.chkSpamXHdr = new System.Windows.Forms.CheckBox();
            this.chkInfectedXHdr = new System.Windows.Forms.CheckBox();
            this.txtSpam = new System.Windows.Forms.TextBox();
            this.chkSpamSubTag = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtInfected = new System.Windows.Forms.TextBox();
            this.chkInfectedSubTag = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.chkCleanXHdr = new System.Windows.Forms.CheckBox();
            this.chkNoInfectionXHdr = new System.Windows.Forms.CheckBox();
            this.txtClean = new System.Windows.Forms.TextBox();
            this.chkCleanSubTag = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtNoInfection = new System.Windows.Forms.TextBox();
            this.chkNoInfectionSubTag = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbSubTagLocation = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labelSubHeader = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkDoNotAddSubTag);
            this.groupBox1.Controls.Add(this.chkUnscannedSubTag);
            this.groupBox1.Controls.Add(this.chkAddScanDetailsAsXHdr);
            this.groupBox1.Controls.Add(this.chkPolicyInfrgmntXHdr);
            this.groupBox1.Controls.Add(this.chkSpamScoreXHdr);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.chkSuspctedSpamXHdr);
            this.groupBox1.Controls.Add(this.chkUnscannedXHdr);
            this.groupBox1.Controls.Add(this.txtSpamScore);
            this.groupBox1.Controls.Add(this.txtUnscanned);
            this.groupBox1.Controls.Add(this.txtPolicyInfrgmnt);
            this.groupBox1.Controls.Add(this.chkSpamScoreSubTag);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.chkPolicyInfrgmntSubTag);
            this.groupBox1.Controls.Add(this.txtSuspctedSpam);
            this.groupBox1.Controls.Add(this.chkSuspctedSpamSubTag);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.chkSpamXHdr);
            this.groupBox1.Controls.Add(this.chkInfectedXHdr);
            this.groupBox1.Controls.Add(this.txtSpam);
            this.groupBox1.Controls.Add(this.chkSpamSubTag);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtInfected);
            this.groupBox1.Controls.Add(this.chkInfectedSubTag);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.chkCleanXHdr);
            this.groupBox1.Controls.Add(this.chkNoInfectionXHdr);
            this.groupBox1.Controls.Add(this.txtClean);
            this.groupBox1.Controls.Add(this.chkCleanSubTag);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtNoInfection);
            this.groupBox1.Controls.Add(this.chkNoInfectionSubTag);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cmbSubTagLocation);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkDoNotAddSubTag
            // 
            resources.ApplyResources(this.chkDoNotAddSubTag, "chkDoNotAddSubTag");
            this.chkDoNotAddSubTag.Checked = true;
            this.chkDoNotAddSubTag.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDoNotAddSubTag.Name = "chkDoNotAddSubTag";
            this.chkDoNotAddSubTag.UseVisualStyleBackColor = true;
            // 
            // chkUnscannedSubTag
            // 
            resources.ApplyResources(this.chkUnscannedSubTag, "chkUnscannedSubTag");
            this.chkUnscannedSubTag.Checked = true;
            this.chkUnscannedSubTag.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUnscannedSubTag.Name = "chkUnscannedSubTag";
            this.chkUnscannedSubTag.UseVisualStyleBackColor = true;
            // 
            // chkAddScanDetailsAsXHdr
            // 
            resources.ApplyResources(this.chkAddScanDetailsAsXHdr, "chkAddScanDetailsAsXHdr");
            this.chkAddScanDetailsAsXHdr.Checked = true;
            this.chkAddScanDetailsAsXHdr.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAddScanDetailsAsXHdr.Name = "chkAddScanDetailsAsXHdr";
            this.chkAddScanDetailsAsXHdr.UseVisualStyleBackColor = true;
            // 
            // chkPolicyInfrgmntXHdr
            // 
            resources.ApplyResources(this.chkPolicyInfrgmntXHdr, "chkPolicyInfrgmntXHdr");
            this.chkPolicyInfrgmntXHdr.Name = "chkPolicyInfrgmntXHdr";
            this.chkPolicyInfrgmntXHdr.UseVisualStyleBackColor = true;
            // 
            // chkSpamScoreXHdr
            // 
            resources.ApplyResources(this.chkSpamScoreXHdr, "chkSpamScoreXHdr");
            this.chkSpamScoreXHdr.Name = "chkSpamScoreXHdr";
            this.chkSpamScoreXHdr.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // chkSuspctedSpamXHdr
            // 
            resources.ApplyResources(this.chkSuspctedSpamXHdr, "chkSuspctedSpamXHdr");
            this.chkSuspctedSpamXHdr.Name = "chkSuspctedSpamXHdr";
            this.chkSuspctedSpamXHdr.UseVisualStyleBackColor = true;
            // 
            // chkUnscannedXHdr
            // 
            resources.ApplyResources(this.chkUnscannedXHdr, "chkUnscannedXHdr");
            this.chkUnscannedXHdr.Name = "chkUnscannedXHdr";
            this.chkUnscannedXHdr.UseVisualStyleBackColor = true;
            // 
            // txtSpamScore
            // 
            resources.ApplyResources(this.txtSpamScore, "txtSpamScore");
            this.txtSpamScore.Name = "txtSpamScore";
            // 
            // txtUnscanned
            // 
            resources.ApplyResources(this.txtUnscanned, "txtUnscanned");
            this.txtUnscanned.Name = "txtUnscanned";
            // 
            // txtPolicyInfrgmnt
            // 
            resources.ApplyResources(this.txtPolicyInfrgmnt, "txtPolicyInfrgmnt");
            this.txtPolicyInfrgmnt.Name = "txtPolicyInfrgmnt";
            // 
            // chkSpamScoreSubTag
            // 
            resources.ApplyResources(this.chkSpamScoreSubTag, "chkSpamScoreSubTag");
            this.chkSpamScoreSubTag.Checked = true;
            this.chkSpamScoreSubTag.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSpamScoreSubTag.Name = "chkSpamScoreSubTag";
            this.chkSpamScoreSubTag.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // chkPolicyInfrgmntSubTag
            // 
            resources.ApplyResources(this.chkPolicyInfrgmntSubTag, "chkPolicyInfrgmntSubTag");
            this.chkPolicyInfrgmntSubTag.Checked = true;
            this.chkPolicyInfrgmntSubTag.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPolicyInfrgmntSubTag.Name = "chkPolicyInfrgmntSubTag";
            this.chkPolicyInfrgmntSubTag.UseVisualStyleBackColor = true;
            // 
            // txtSuspctedSpam
            // 
            resources.ApplyResources(this.txtSuspctedSpam, "txtSuspctedSpam");
            this.txtSuspctedSpam.Name = "txtSuspctedSpam";
            // 
            // chkSuspctedSpamSubTag
            // 
            resources.ApplyResources(this.chkSuspctedSpamSubTag, "chkSuspctedSpamSubTag");
            this.chkSuspctedSpamSubTag.Checked = true;
            this.chkSuspctedSpamSubTag.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSuspctedSpamSubTag.Name = "chkSuspctedSpamSubTag";
            this.chkSuspctedSpamSubTag.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // chkSpamXHdr
            // 
            resources.ApplyResources(this.chkSpamXHdr, "chkSpamXHdr");
            this.chkSpamXHdr.Name = "chkSpamXHdr";
            this.chkSpamXHdr.UseVisualStyleBackColor = true;
            // 
            // chkInfectedXHdr
            // 
            resources.ApplyResources(this.chkInfectedXHdr, "chkInfectedXHdr");
            this.chkInfectedXHdr.Name = "chkInfectedXHdr";
            this.chkInfectedXHdr.UseVisualStyleBackColor = true;
            // 
            // txtSpam
            // 
            resources.ApplyResources(this.txtSpam, "txtSpam");
            this.txtSpam.Name = "txtSpam";
            // 
            // chkSpamSubTag
            // 
            resources.ApplyResources(this.chkSpamSubTag, "chkSpamSubTag");
            this.chkSpamSubTag.Checked = true;
            this.chkSpamSubTag.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSpamSubTag.Name = "chkSpamSubTag";
            this.chkSpamSubTag.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtInfected
            // 
            resources.ApplyResources(this.txtInfected, "txtInfected");
            this.txtInfected.Name = "txtInfected";
            // 
            // chkInfectedSubTag
            // 
            resources.ApplyResources(this.chkInfectedSubTag, "chkInfectedSubTag");
            this.chkInfectedSubTag.Checked = true;
            this.chkInfectedSubTag.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkInfectedSubTag.Name = "chkInfectedSubTag";
            this.chkInfectedSubTag.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // chkCleanXHdr
            // 
            resources.ApplyResources(this.chkCleanXHdr, "chkCleanXHdr");
            this.chkCleanXHdr.Name = "chkCleanXHdr";
            this.chkCleanXHdr.UseVisualStyleBackColor = true;
            // 
            // chkNoInfectionXHdr
            // 
            resources.ApplyResources(this.chkNoInfectionXHdr, "chkNoInfectionXHdr");
            this.chkNoInfectionXHdr.Name = "chkNoInfectionXHdr";
            this.chkNoInfectionXHdr.UseVisualStyleBackColor = true;
            // 
            // txtClean
            // 
            resources.ApplyResources(this.txtClean, "txtClean");
            this.txtClean.Name = "txtClean";
            // 
            // chkCleanSubTag
            // 
            resources.ApplyResources(this.chkCleanSubTag, "chkCleanSubTag");
            this.chkCleanSubTag.Checked = true;
            this.chkCleanSubTag.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCleanSubTag.Name = "chkCleanSubTag";
            this.chkCleanSubTag.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtNoInfection
            // 
            resources.ApplyResources(this.txtNoInfection, "txtNoInfection");
            this.txtNoInfection.Name = "txtNoInfection";
            // 
            // chkNoInfectionSubTag
            // 
            resources.ApplyResources(this.chkNoInfectionSubTag, "chkNoInfectionSubTag");
            this.chkNoInfectionSubTag.Checked = true;
            this.chkNoInfectionSubTag.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNoInfectionSubTag.Name = "chkNoInfectionSubTag";
            this.chkNoInfectionSubTag.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cmbSubTagLocation
            // 
            this.cmbSubTagLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSubTagLocation.FormattingEnabled = true;
            this.cmbSubTagLocation.Items.AddRange(new object[] {
            resources.GetString("cmbSubTagLocation.Items"),
            resources.GetString("cmbSubTagLocation.Items1")});
            resources.ApplyResources(this.cmbSubTagLocation, "cmbSubTagLocation");
            this.cmbSubTagLocation.Name = "cmbSubTagLocation";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // labelSubHeader
            // 
            resources.ApplyResources(this.labelSubHeader, "labelSubHeader");
            this.labelSubHeader.Name = "labelSubHeader";
            // 
            // SubjectTagsAndXHeadersPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelSubHeader);
            this.Controls.Add(this.groupBox1);
            this.Name = "SubjectTagsAndXHeadersPage";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkDoNotAddSubTag;
        private System.Windows.Forms.CheckBox chkAddScanDetailsAsXHdr;
        private System.Windows.Forms.CheckBox chkPolicyInfrgmntXHdr;
        private System.Windows.Forms.CheckBox chkUnscannedXHdr;
        private System.Windows.Forms.TextBox txtPolicyInfrgmnt;
        private System.Windows.Forms.CheckBox chkPolicyInfrgmntSubTag;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtUnscanned;
        private System.Windows.Forms.CheckBox chkUnscannedSubTag;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox chkSpamScoreXHdr;
        private System.Windows.Forms.CheckBox chkSuspctedSpamXHdr;
        private System.Windows.Forms.TextBox txtSpamScore;
        private System.Windows.Forms.CheckBox chkSpamScoreSubTag;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtSuspctedSpam;
        private System.Windows.Forms.CheckBox chkSuspctedSpamSubTag;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chkSpamXHdr;
        private System.Windows.Forms.CheckBox chkInfectedXHdr;
        private System.Windows.Forms.TextBox txtSpam;
        private System.Windows.Forms.CheckBox chkSpamSubTag;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtInfected;
        private System.Windows.Forms.CheckBox chkInfectedSubTag;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkCleanXHdr;
        private System.Windows.Forms.CheckBox chkNoInfectionXHdr;
        private System.Windows.Forms.TextBox txtClean;
        private System.Windows.Forms.CheckBox chkCleanSubTag;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtNoInfection;
        private System.Windows.Forms.CheckBox chkNoInfectionSubTag;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbSubTagLocation;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelSubHeader;
    }
}
