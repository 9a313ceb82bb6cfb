namespace PMAdminControls
{
    partial class QuarantineMessageSourcePage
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( QuarantineMessageSourcePage ) );
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.timeTwiceFrom = new System.Windows.Forms.DateTimePicker();
            this.timeTwiceTo = new System.Windows.Forms.DateTimePicker();
            this.timeOnce = new System.Windows.Forms.DateTimePicker();
            this.rdTwice = new System.Windows.Forms.RadioButton();
            this.rdOnce = new System.Windows.Forms.RadioButton();
            this.chkSun = new System.Windows.Forms.CheckBox();
            this.chkSat = new System.Windows.Forms.CheckBox();
            this.chkFri = new System.Windows.Forms.CheckBox();
            this.chkThu = new System.Windows.Forms.CheckBox();
            this.chkWed = new System.Windows.Forms.CheckBox();
            this.chkTue = new System.Windows.Forms.CheckBox();
            this.chkMon = new System.Windows.Forms.CheckBox();
            this.txtDigestBodyTxt = new System.Windows.Forms.TextBox();
            this.cntxtMenuQuarDigest = new System.Windows.Forms.ContextMenuStrip( this.components );
            this.webLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDigestSubjct = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chkEnableQuarantineDigest = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.cntxtMenuQuarDigest.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox1 ) ).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add( this.groupBox2 );
            this.groupBox1.Controls.Add( this.txtDigestBodyTxt );
            this.groupBox1.Controls.Add( this.pictureBox1 );
            this.groupBox1.Controls.Add( this.label3 );
            this.groupBox1.Controls.Add( this.txtDigestSubjct );
            this.groupBox1.Controls.Add( this.label2 );
            this.groupBox1.Controls.Add( this.label1 );
            resources.ApplyResources( this.groupBox1, "groupBox1" );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add( this.label4 );
            this.groupBox2.Controls.Add( this.timeTwiceFrom );
            this.groupBox2.Controls.Add( this.timeTwiceTo );
            this.groupBox2.Controls.Add( this.timeOnce );
            this.groupBox2.Controls.Add( this.rdTwice );
            this.groupBox2.Controls.Add( this.rdOnce );
            this.groupBox2.Controls.Add( this.chkSun );
            this.groupBox2.Controls.Add( this.chkSat );
            this.groupBox2.Controls.Add( this.chkFri );
            this.groupBox2.Controls.Add( this.chkThu );
            this.groupBox2.Controls.Add( this.chkWed );
            this.groupBox2.Controls.Add( this.chkTue );
            this.groupBox2.Controls.Add( this.chkMon );
            resources.ApplyResources( this.groupBox2, "groupBox2" );
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources( this.label4, "label4" );
            this.label4.Name = "label4";
            // 
            // timeTwiceFrom
            // 
            resources.ApplyResources( this.timeTwiceFrom, "timeTwiceFrom" );
            this.timeTwiceFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timeTwiceFrom.Name = "timeTwiceFrom";
            this.timeTwiceFrom.ShowUpDown = true;
            this.timeTwiceFrom.Value = new System.DateTime( 2006, 8, 8, 8, 0, 0, 0 );
            // 
            // timeTwiceTo
            // 
            resources.ApplyResources( this.timeTwiceTo, "timeTwiceTo" );
            this.timeTwiceTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timeTwiceTo.Name = "timeTwiceTo";
            this.timeTwiceTo.ShowUpDown = true;
            this.timeTwiceTo.Value = new System.DateTime( 2006, 8, 8, 16, 0, 0, 0 );
            this.timeTwiceTo.ValueChanged += new System.EventHandler( this.dateTimePicker2_ValueChanged );
            // 
            // timeOnce
            // 
            resources.ApplyResources( this.timeOnce, "timeOnce" );
            this.timeOnce.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timeOnce.Name = "timeOnce";
            this.timeOnce.ShowUpDown = true;
            this.timeOnce.Value = new System.DateTime( 2006, 8, 8, 17, 0, 0, 0 );
            this.timeOnce.ValueChanged += new System.EventHandler( this.dateTimePicker1_ValueChanged );
            // 
            // rdTwice
            // 
            resources.ApplyResources( this.rdTwice, "rdTwice" );
            this.rdTwice.Name = "rdTwice";
            this.rdTwice.UseVisualStyleBackColor = true;
            this.rdTwice.CheckedChanged += new System.EventHandler( this.rdTwice_CheckedChanged );
            // 
            // rdOnce
            // 
            resources.ApplyResources( this.rdOnce, "rdOnce" );
            this.rdOnce.Checked = true;
            this.rdOnce.Name = "rdOnce";
            this.rdOnce.TabStop = true;
            this.rdOnce.UseVisualStyleBackColor = true;
            this.rdOnce.CheckedChanged += new System.EventHandler( this.rdOnce_CheckedChanged );
            // 
            // chkSun
            // 
            resources.ApplyResources( this.chkSun, "chkSun" );
            this.chkSun.Name = "chkSun";
            this.chkSun.UseVisualStyleBackColor = true;
            // 
            // chkSat
            // 
            resources.ApplyResources( this.chkSat, "chkSat" );
            this.chkSat.Name = "chkSat";
            this.chkSat.UseVisualStyleBackColor = true;
            // 
            // chkFri
            // 
            resources.ApplyResources( this.chkFri, "chkFri" );
            this.chkFri.Checked = true;
            this.chkFri.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFri.Name = "chkFri";
            this.chkFri.UseVisualStyleBackColor = true;
            // 
            // chkThu
            // 
            resources.ApplyResources( this.chkThu, "chkThu" );
            this.chkThu.Checked = true;
            this.chkThu.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkThu.Name = "chkThu";
            this.chkThu.UseVisualStyleBackColor = true;
            // 
            // chkWed
            // 
            resources.ApplyResources( this.chkWed, "chkWed" );
            this.chkWed.Checked = true;
            this.chkWed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWed.Name = "chkWed";
            this.chkWed.UseVisualStyleBackColor = true;
            // 
            // chkTue
            // 
            resources.ApplyResources( this.chkTue, "chkTue" );
            this.chkTue.Checked = true;
            this.chkTue.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTue.Name = "chkTue";
            this.chkTue.UseVisualStyleBackColor = true;
            // 
            // chkMon
            // 
            resources.ApplyResources( this.chkMon, "chkMon" );
            this.chkMon.Checked = true;
            this.chkMon.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMon.Name = "chkMon";
            this.chkMon.UseVisualStyleBackColor = true;
            // 
            // txtDigestBodyTxt
            // 
            this.txtDigestBodyTxt.ContextMenuStrip = this.cntxtMenuQuarDigest;
            resources.ApplyResources( this.txtDigestBodyTxt, "txtDigestBodyTxt" );
            this.txtDigestBodyTxt.Name = "txtDigestBodyTxt";
            // 
            // cntxtMenuQuarDigest
            // 
            resources.ApplyResources( this.cntxtMenuQuarDigest, "cntxtMenuQuarDigest" );
            this.cntxtMenuQuarDigest.ImageScalingSize = new System.Drawing.Size( 0, 0 );
            this.cntxtMenuQuarDigest.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.webLinkToolStripMenuItem} );
            this.cntxtMenuQuarDigest.Name = "cntxtMenuQuarDigest";
            this.cntxtMenuQuarDigest.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.cntxtMenuQuarDigest.ShowImageMargin = false;
            this.cntxtMenuQuarDigest.ShowItemToolTips = false;
            // 
            // webLinkToolStripMenuItem
            // 
            this.webLinkToolStripMenuItem.Name = "webLinkToolStripMenuItem";
            resources.ApplyResources( this.webLinkToolStripMenuItem, "webLinkToolStripMenuItem" );
            this.webLinkToolStripMenuItem.Click += new System.EventHandler( this.webLinkToolStripMenuItem_Click );
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = PMAdminControls.Properties.Resources.lightbulb;
            resources.ApplyResources( this.pictureBox1, "pictureBox1" );
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources( this.label3, "label3" );
            this.label3.Name = "label3";
            // 
            // txtDigestSubjct
            // 
            resources.ApplyResources( this.txtDigestSubjct, "txtDigestSubjct" );
            this.txtDigestSubjct.Name = "txtDigestSubjct";
            // 
            // label2
            // 
            resources.ApplyResources( this.label2, "label2" );
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources( this.label1, "label1" );
            this.label1.Name = "label1";
            // 
            // chkEnableQuarantineDigest
            // 
            resources.ApplyResources( this.chkEnableQuarantineDigest, "chkEnableQuarantineDigest" );
            this.chkEnableQuarantineDigest.Name = "chkEnableQuarantineDigest";
            this.chkEnableQuarantineDigest.UseVisualStyleBackColor = true;
            this.chkEnableQuarantineDigest.CheckedChanged += new System.EventHandler( this.chkEnableQuarantineDigest_CheckedChanged );
            // 
            // QuarantineMessageSourcePage
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.chkEnableQuarantineDigest );
            this.Controls.Add( this.groupBox1 );
            this.Name = "QuarantineMessageSourcePage";
            this.groupBox1.ResumeLayout( false );
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout( false );
            this.groupBox2.PerformLayout();
            this.cntxtMenuQuarDigest.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox1 ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkThu;
        private System.Windows.Forms.CheckBox chkWed;
        private System.Windows.Forms.CheckBox chkTue;
        private System.Windows.Forms.CheckBox chkMon;
        private System.Windows.Forms.TextBox txtDigestBodyTxt;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtDigestSubjct;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker timeTwiceFrom;
        private System.Windows.Forms.DateTimePicker timeTwiceTo;
        private System.Windows.Forms.DateTimePicker timeOnce;
        private System.Windows.Forms.RadioButton rdTwice;
        private System.Windows.Forms.RadioButton rdOnce;
        private System.Windows.Forms.CheckBox chkSun;
        private System.Windows.Forms.CheckBox chkSat;
        private System.Windows.Forms.CheckBox chkFri;
        private System.Windows.Forms.ContextMenuStrip cntxtMenuQuarDigest;
        private System.Windows.Forms.ToolStripMenuItem webLinkToolStripMenuItem;
        private System.Windows.Forms.CheckBox chkEnableQuarantineDigest;
    }
}
