namespace PMAdminControls.CustomControls
{
    partial class PolicyRuleExceptionRow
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PolicyRuleExceptionRow));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.cbActions = new System.Windows.Forms.ComboBox();
            this.llRowName = new System.Windows.Forms.LinkLabel();
            this.linklabelAlert = new System.Windows.Forms.LinkLabel();
            this.linklabelActionProperty = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.radioButton1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbActions, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.llRowName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.linklabelAlert, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.linklabelActionProperty, 3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Click += new System.EventHandler(this.tableLayoutPanel1_Click);
            this.tableLayoutPanel1.SizeChanged += new System.EventHandler(this.tableLayoutPanel1_SizeChanged);
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.Click += new System.EventHandler(this.radioButton1_Click);
            // 
            // cbActions
            // 
            resources.ApplyResources(this.cbActions, "cbActions");
            this.cbActions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbActions.FormattingEnabled = true;
            this.cbActions.Name = "cbActions";
            this.cbActions.SelectedIndexChanged += new System.EventHandler(this.cbActions_SelectedIndexChanged);
            // 
            // llRowName
            // 
            this.llRowName.AutoEllipsis = true;
            resources.ApplyResources(this.llRowName, "llRowName");
            this.llRowName.Name = "llRowName";
            this.llRowName.TabStop = true;
            this.llRowName.TextChanged += new System.EventHandler(this.llRowName_TextChanged);
            this.llRowName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llRowName_LinkClick);
            this.llRowName.Click += new System.EventHandler(this.llRowName_Click);
            this.llRowName.Resize += new System.EventHandler(this.LinkLabelRowName_Resize);
            // 
            // linklabelAlert
            // 
            resources.ApplyResources(this.linklabelAlert, "linklabelAlert");
            this.linklabelAlert.LinkColor = System.Drawing.Color.FromArgb(16, 18, 131);
            this.linklabelAlert.Name = "linklabelAlert";
            this.linklabelAlert.TabStop = true;
            this.linklabelAlert.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklabelAlert_LinkClicked);
            // 
            // linklabelActionProperty
            // 
            resources.ApplyResources(this.linklabelActionProperty, "linklabelActionProperty");
            this.linklabelActionProperty.LinkColor = System.Drawing.Color.FromArgb(16, 18, 131);
            this.linklabelActionProperty.Name = "linklabelActionProperty";
            this.linklabelActionProperty.TabStop = true;
            this.linklabelActionProperty.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklabelActionProperty_LinkClicked);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.MinimumSize = new System.Drawing.Size(535, 27);
            this.panel1.Name = "panel1";
            this.panel1.Click += new System.EventHandler(this.panel1_Click);
            // 
            // PolicyRuleExceptionRow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Name = "PolicyRuleExceptionRow";
            resources.ApplyResources(this, "$this");
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.LinkLabel llRowName;
        private System.Windows.Forms.ComboBox cbActions;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.LinkLabel linklabelAlert;
        private System.Windows.Forms.LinkLabel linklabelActionProperty;
        private System.Windows.Forms.RadioButton radioButton1;
    }
}
