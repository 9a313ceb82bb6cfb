namespace PMAdminControls
{
    partial class AddReplaceDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddReplaceDialog));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblReplace = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnReplace = new System.Windows.Forms.Button();
            this.lblStringOrRegex = new System.Windows.Forms.Label();
            this.lblReportPurge = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = PMAdminControls.Properties.Resources.info;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // lblReplace
            // 
            resources.ApplyResources(this.lblReplace, "lblReplace");
            this.lblReplace.Name = "lblReplace";
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnReplace
            // 
            this.btnReplace.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnReplace, "btnReplace");
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.UseVisualStyleBackColor = true;
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // lblStringOrRegex
            // 
            resources.ApplyResources(this.lblStringOrRegex, "lblStringOrRegex");
            this.lblStringOrRegex.Name = "lblStringOrRegex";
            // 
            // lblReportPurge
            // 
            resources.ApplyResources(this.lblReportPurge, "lblReportPurge");
            this.lblReportPurge.Name = "lblReportPurge";
            // 
            // AddReplaceDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.lblReportPurge);
            this.Controls.Add(this.lblStringOrRegex);
            this.Controls.Add(this.btnReplace);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.lblReplace);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddReplaceDialog";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblReplace;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnReplace;
        private System.Windows.Forms.Label lblStringOrRegex;
        private System.Windows.Forms.Label lblReportPurge;
    }
}
