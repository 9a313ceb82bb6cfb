namespace PMAdminControls.CustomControls {
    partial class PolicyExpandoTitleRowChk {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PolicyExpandoTitleRowChk));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnUpDown = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.cbActions = new System.Windows.Forms.ComboBox();
            this.linklabelAlert = new System.Windows.Forms.LinkLabel();
            this.linklabelActionProperty = new System.Windows.Forms.LinkLabel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.linklabelTitleProperty = new System.Windows.Forms.LinkLabel();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.MinimumSize = new System.Drawing.Size(550, 27);
            this.panel1.Name = "panel1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnUpDown, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbActions, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.linklabelAlert, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.linklabelActionProperty, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.checkBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.linklabelTitleProperty, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnUpDown
            // 
            resources.ApplyResources(this.btnUpDown, "btnUpDown");
            this.btnUpDown.BackColor = System.Drawing.Color.Transparent;
            this.btnUpDown.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnUpDown.FlatAppearance.BorderSize = 0;
            this.btnUpDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnUpDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnUpDown.ForeColor = System.Drawing.SystemColors.Control;
            this.btnUpDown.ImageList = this.imageList1;
            this.btnUpDown.Name = "btnUpDown";
            this.btnUpDown.UseVisualStyleBackColor = false;
            this.btnUpDown.Click += new System.EventHandler(this.btnUpDown_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // cbActions
            // 
            resources.ApplyResources(this.cbActions, "cbActions");
            this.cbActions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbActions.FormattingEnabled = true;
            this.cbActions.Name = "cbActions";
            this.cbActions.SelectedIndexChanged += new System.EventHandler(this.cbActions_SelectedIndexChanged);
            // 
            // linklabelAlert
            // 
            resources.ApplyResources(this.linklabelAlert, "linklabelAlert");
            this.linklabelAlert.LinkColor = System.Drawing.Color.FromArgb(16, 18, 131);
            this.linklabelAlert.Name = "linklabelAlert";
            this.linklabelAlert.TabStop = true;
            this.linklabelAlert.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnAlert_Click);
            // 
            // linklabelActionProperty
            // 
            resources.ApplyResources(this.linklabelActionProperty, "linklabelActionProperty");
            this.linklabelActionProperty.LinkColor = System.Drawing.Color.FromArgb(16, 18, 131);
            this.linklabelActionProperty.Name = "linklabelActionProperty";
            this.linklabelActionProperty.TabStop = true;
            this.linklabelActionProperty.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnActionProperty_Click);
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.ForeColor = System.Drawing.Color.FromArgb(16, 18, 131);
            this.checkBox1.MinimumSize = new System.Drawing.Size(162, 0);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // linklabelTitleProperty
            // 
            resources.ApplyResources(this.linklabelTitleProperty, "linklabelTitleProperty");
            this.linklabelTitleProperty.LinkColor = System.Drawing.Color.FromArgb(16, 18, 131);
            this.linklabelTitleProperty.Name = "linklabelTitleProperty";
            this.linklabelTitleProperty.TabStop = true;
            this.linklabelTitleProperty.Click += new System.EventHandler(this.btnTitleProperty_Click);
            // 
            // PolicyExpandoTitleRowChk
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panel1);
            this.Name = "PolicyExpandoTitleRowChk";
            resources.ApplyResources(this, "$this");
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox cbActions;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button btnUpDown;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.LinkLabel linklabelAlert;
        private System.Windows.Forms.LinkLabel linklabelActionProperty;
        private System.Windows.Forms.LinkLabel linklabelTitleProperty;
    }
}
