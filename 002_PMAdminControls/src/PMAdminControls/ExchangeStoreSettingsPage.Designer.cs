namespace PMAdminControls
{
    partial class ExchangeStoreSettingsPage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ExchangeStoreSettingsPage ) );
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkPrivateStoreScanning = new System.Windows.Forms.CheckBox();
            this.groupPvtStore = new System.Windows.Forms.GroupBox();
            this.chkPrivateProactive = new System.Windows.Forms.CheckBox();
            this.chkPrivateBackground = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkPublicStoreScanning = new System.Windows.Forms.CheckBox();
            this.groupPublicStore = new System.Windows.Forms.GroupBox();
            this.chkPublicProActive = new System.Windows.Forms.CheckBox();
            this.chkPublicBackground = new System.Windows.Forms.CheckBox();
            this.chkMon = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.timeTo = new System.Windows.Forms.DateTimePicker();
            this.timeFrom = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.chkSun = new System.Windows.Forms.CheckBox();
            this.chkSat = new System.Windows.Forms.CheckBox();
            this.chkFri = new System.Windows.Forms.CheckBox();
            this.chkThu = new System.Windows.Forms.CheckBox();
            this.chkWed = new System.Windows.Forms.CheckBox();
            this.chkTue = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkEnableBkGroundScanHours = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupPvtStore.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupPublicStore.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add( this.chkPrivateStoreScanning );
            this.groupBox1.Controls.Add( this.groupPvtStore );
            resources.ApplyResources( this.groupBox1, "groupBox1" );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkPrivateStoreScanning
            // 
            resources.ApplyResources( this.chkPrivateStoreScanning, "chkPrivateStoreScanning" );
            this.chkPrivateStoreScanning.Checked = true;
            this.chkPrivateStoreScanning.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrivateStoreScanning.Name = "chkPrivateStoreScanning";
            this.chkPrivateStoreScanning.UseVisualStyleBackColor = true;
            this.chkPrivateStoreScanning.CheckedChanged += new System.EventHandler( this.chkPrivateStoreScanning_CheckedChanged );
            // 
            // groupPvtStore
            // 
            this.groupPvtStore.Controls.Add( this.chkPrivateProactive );
            this.groupPvtStore.Controls.Add( this.chkPrivateBackground );
            resources.ApplyResources( this.groupPvtStore, "groupPvtStore" );
            this.groupPvtStore.Name = "groupPvtStore";
            this.groupPvtStore.TabStop = false;
            // 
            // chkPrivateProactive
            // 
            resources.ApplyResources( this.chkPrivateProactive, "chkPrivateProactive" );
            this.chkPrivateProactive.Checked = true;
            this.chkPrivateProactive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrivateProactive.Name = "chkPrivateProactive";
            this.chkPrivateProactive.UseVisualStyleBackColor = true;
            // 
            // chkPrivateBackground
            // 
            resources.ApplyResources( this.chkPrivateBackground, "chkPrivateBackground" );
            this.chkPrivateBackground.Checked = true;
            this.chkPrivateBackground.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrivateBackground.Name = "chkPrivateBackground";
            this.chkPrivateBackground.UseVisualStyleBackColor = true;
            this.chkPrivateBackground.CheckedChanged += new System.EventHandler( this.chkPrivateBackground_CheckedChanged );
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add( this.chkPublicStoreScanning );
            this.groupBox2.Controls.Add( this.groupPublicStore );
            resources.ApplyResources( this.groupBox2, "groupBox2" );
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // chkPublicStoreScanning
            // 
            resources.ApplyResources( this.chkPublicStoreScanning, "chkPublicStoreScanning" );
            this.chkPublicStoreScanning.Checked = true;
            this.chkPublicStoreScanning.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPublicStoreScanning.Name = "chkPublicStoreScanning";
            this.chkPublicStoreScanning.UseVisualStyleBackColor = true;
            this.chkPublicStoreScanning.CheckedChanged += new System.EventHandler( this.chkPublicStoreScanning_CheckedChanged );
            // 
            // groupPublicStore
            // 
            this.groupPublicStore.Controls.Add( this.chkPublicProActive );
            this.groupPublicStore.Controls.Add( this.chkPublicBackground );
            resources.ApplyResources( this.groupPublicStore, "groupPublicStore" );
            this.groupPublicStore.Name = "groupPublicStore";
            this.groupPublicStore.TabStop = false;
            // 
            // chkPublicProActive
            // 
            resources.ApplyResources( this.chkPublicProActive, "chkPublicProActive" );
            this.chkPublicProActive.Checked = true;
            this.chkPublicProActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPublicProActive.Name = "chkPublicProActive";
            this.chkPublicProActive.UseVisualStyleBackColor = true;
            // 
            // chkPublicBackground
            // 
            resources.ApplyResources( this.chkPublicBackground, "chkPublicBackground" );
            this.chkPublicBackground.Checked = true;
            this.chkPublicBackground.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPublicBackground.Name = "chkPublicBackground";
            this.chkPublicBackground.UseVisualStyleBackColor = true;
            this.chkPublicBackground.CheckedChanged += new System.EventHandler( this.chkPublicBackground_CheckedChanged );
            // 
            // chkMon
            // 
            resources.ApplyResources( this.chkMon, "chkMon" );
            this.chkMon.Checked = true;
            this.chkMon.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMon.Name = "chkMon";
            this.chkMon.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add( this.timeTo );
            this.groupBox6.Controls.Add( this.timeFrom );
            this.groupBox6.Controls.Add( this.label3 );
            this.groupBox6.Controls.Add( this.label2 );
            this.groupBox6.Controls.Add( this.chkSun );
            this.groupBox6.Controls.Add( this.chkSat );
            this.groupBox6.Controls.Add( this.chkFri );
            this.groupBox6.Controls.Add( this.chkThu );
            this.groupBox6.Controls.Add( this.chkWed );
            this.groupBox6.Controls.Add( this.chkTue );
            this.groupBox6.Controls.Add( this.label1 );
            this.groupBox6.Controls.Add( this.chkMon );
            resources.ApplyResources( this.groupBox6, "groupBox6" );
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // timeTo
            // 
            resources.ApplyResources( this.timeTo, "timeTo" );
            this.timeTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timeTo.Name = "timeTo";
            this.timeTo.ShowUpDown = true;
            this.timeTo.Value = new System.DateTime( 2006, 8, 7, 20, 0, 0, 0 );
            // 
            // timeFrom
            // 
            resources.ApplyResources( this.timeFrom, "timeFrom" );
            this.timeFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timeFrom.Name = "timeFrom";
            this.timeFrom.ShowUpDown = true;
            this.timeFrom.Value = new System.DateTime( 2006, 8, 7, 7, 0, 0, 0 );
            // 
            // label3
            // 
            resources.ApplyResources( this.label3, "label3" );
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources( this.label2, "label2" );
            this.label2.Name = "label2";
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
            // label1
            // 
            resources.ApplyResources( this.label1, "label1" );
            this.label1.Name = "label1";
            // 
            // chkEnableBkGroundScanHours
            // 
            resources.ApplyResources( this.chkEnableBkGroundScanHours, "chkEnableBkGroundScanHours" );
            this.chkEnableBkGroundScanHours.Checked = true;
            this.chkEnableBkGroundScanHours.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEnableBkGroundScanHours.Name = "chkEnableBkGroundScanHours";
            this.chkEnableBkGroundScanHours.UseVisualStyleBackColor = true;
            this.chkEnableBkGroundScanHours.CheckedChanged += new System.EventHandler( this.chkEnableBkGroundScanHours_CheckedChanged );
            // 
            // ExchangeStoreSettingsPage
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.chkEnableBkGroundScanHours );
            this.Controls.Add( this.groupBox1 );
            this.Controls.Add( this.groupBox6 );
            this.Controls.Add( this.groupBox2 );
            this.Name = "ExchangeStoreSettingsPage";
            this.groupBox1.ResumeLayout( false );
            this.groupBox1.PerformLayout();
            this.groupPvtStore.ResumeLayout( false );
            this.groupPvtStore.PerformLayout();
            this.groupBox2.ResumeLayout( false );
            this.groupBox2.PerformLayout();
            this.groupPublicStore.ResumeLayout( false );
            this.groupPublicStore.PerformLayout();
            this.groupBox6.ResumeLayout( false );
            this.groupBox6.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupPvtStore;
        private System.Windows.Forms.CheckBox chkPrivateProactive;
        private System.Windows.Forms.CheckBox chkPrivateBackground;
        private System.Windows.Forms.CheckBox chkPrivateStoreScanning;
        private System.Windows.Forms.CheckBox chkMon;
        private System.Windows.Forms.GroupBox groupPublicStore;
        private System.Windows.Forms.CheckBox chkPublicProActive;
        private System.Windows.Forms.CheckBox chkPublicBackground;
        private System.Windows.Forms.CheckBox chkPublicStoreScanning;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.CheckBox chkSun;
        private System.Windows.Forms.CheckBox chkSat;
        private System.Windows.Forms.CheckBox chkFri;
        private System.Windows.Forms.CheckBox chkThu;
        private System.Windows.Forms.CheckBox chkWed;
        private System.Windows.Forms.CheckBox chkTue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker timeFrom;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker timeTo;
        private System.Windows.Forms.CheckBox chkEnableBkGroundScanHours;
    }
}
