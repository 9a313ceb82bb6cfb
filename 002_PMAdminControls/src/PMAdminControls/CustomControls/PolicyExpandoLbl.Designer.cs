using System;

namespace PMAdminControls.CustomControls
{
    partial class PolicyExpandoLbl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PolicyExpandoLbl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.linklabelAdd = new System.Windows.Forms.LinkLabel();
            this.linklabelRemove = new System.Windows.Forms.LinkLabel();
            this.linklabelMoveUp = new System.Windows.Forms.LinkLabel();
            this.linklabelMoveDown = new System.Windows.Forms.LinkLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lListHeaderTitle = new System.Windows.Forms.Label();
            this.pictureBox14 = new System.Windows.Forms.PictureBox();
            this.policyExpandoTitleRowLbl = new PMAdminControls.CustomControls.PolicyExpandoTitleRowLbl();
            this.policyLayoutContainer1 = new PMAdminControls.CustomControls.PolicyLayoutContainer();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.linklabelAdd, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.linklabelRemove, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.linklabelMoveUp, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.linklabelMoveDown, 3, 0);
            this.tableLayoutPanel1.MinimumSize = new System.Drawing.Size(300, 30);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // linklabelAdd
            // 
            resources.ApplyResources(this.linklabelAdd, "linklabelAdd");
            this.linklabelAdd.Image = global::PMAdminControls.Properties.Resources.Plus;
            this.linklabelAdd.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(18)))), ((int)(((byte)(131)))));
            this.linklabelAdd.Name = "linklabelAdd";
            this.linklabelAdd.TabStop = true;
            this.linklabelAdd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklabelAdd_LinkClicked);
            // 
            // linklabelRemove
            // 
            resources.ApplyResources(this.linklabelRemove, "linklabelRemove");
            this.linklabelRemove.Image = global::PMAdminControls.Properties.Resources.Minus;
            this.linklabelRemove.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(18)))), ((int)(((byte)(131)))));
            this.linklabelRemove.Name = "linklabelRemove";
            this.linklabelRemove.TabStop = true;
            this.linklabelRemove.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklabelRemove_LinkClicked);
            // 
            // linklabelMoveUp
            // 
            resources.ApplyResources(this.linklabelMoveUp, "linklabelMoveUp");
            this.linklabelMoveUp.Image = global::PMAdminControls.Properties.Resources.Up;
            this.linklabelMoveUp.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(18)))), ((int)(((byte)(131)))));
            this.linklabelMoveUp.Name = "linklabelMoveUp";
            this.linklabelMoveUp.TabStop = true;
            this.linklabelMoveUp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklabelMoveUp_LinkClicked);
            // 
            // linklabelMoveDown
            // 
            resources.ApplyResources(this.linklabelMoveDown, "linklabelMoveDown");
            this.linklabelMoveDown.Image = global::PMAdminControls.Properties.Resources.Down;
            this.linklabelMoveDown.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(18)))), ((int)(((byte)(131)))));
            this.linklabelMoveDown.Name = "linklabelMoveDown";
            this.linklabelMoveDown.TabStop = true;
            this.linklabelMoveDown.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklabelMoveDown_LinkClicked);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.lListHeaderTitle);
            this.panel1.MinimumSize = new System.Drawing.Size(495, 0);
            this.panel1.Name = "panel1";
            // 
            // lListHeaderTitle
            // 
            resources.ApplyResources(this.lListHeaderTitle, "lListHeaderTitle");
            this.lListHeaderTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(18)))), ((int)(((byte)(131)))));
            this.lListHeaderTitle.Name = "lListHeaderTitle";
            // 
            // pictureBox14
            // 
            resources.ApplyResources(this.pictureBox14, "pictureBox14");
            this.pictureBox14.BackColor = System.Drawing.Color.Silver;
            this.pictureBox14.Name = "pictureBox14";
            this.pictureBox14.TabStop = false;
            // 
            // policyExpandoTitleRowLbl
            // 
            resources.ApplyResources(this.policyExpandoTitleRowLbl, "policyExpandoTitleRowLbl");
            this.policyExpandoTitleRowLbl.BackColor = System.Drawing.Color.Transparent;
            this.policyExpandoTitleRowLbl.MinimumSize = new System.Drawing.Size(495, 27);
            this.policyExpandoTitleRowLbl.Name = "policyExpandoTitleRowLbl";
            this.policyExpandoTitleRowLbl.RowActions = ((System.Collections.Specialized.StringCollection)(resources.GetObject("policyExpandoTitleRowLbl.RowActions")));
            this.policyExpandoTitleRowLbl.RowActionSelectedIndex = -1;
            this.policyExpandoTitleRowLbl.RowActionSelectedMappedValue = -1;
            this.policyExpandoTitleRowLbl.RowActionsMappedValues = new int[0];
            this.policyExpandoTitleRowLbl.RowAlertButtonVisible = true;
            this.policyExpandoTitleRowLbl.RowBackgroundColor = System.Drawing.Color.LightBlue;
            this.policyExpandoTitleRowLbl.RowBackgroundColorSelected = System.Drawing.Color.Transparent;
            this.policyExpandoTitleRowLbl.RowExpandoStretched = false;
            this.policyExpandoTitleRowLbl.RowFrameBorderColor = System.Drawing.Color.Gray;
            this.policyExpandoTitleRowLbl.RowTitlePropertyVisible = true;
            this.policyExpandoTitleRowLbl.OnRowSelected += new System.EventHandler(this.policyExpandoTitleRowChk1_OnRowSelected);
            this.policyExpandoTitleRowLbl.OnRowActionPropertyClicked += new System.EventHandler(this.policyExpandoTitleRowChk1_OnRowActionPropertyClicked);
            this.policyExpandoTitleRowLbl.OnRowAlertButtonClicked += new System.EventHandler(this.policyExpandoTitleRowChk1_OnRowAlertButtonClicked);
            this.policyExpandoTitleRowLbl.OnRowExpandoButtonClicked += new System.EventHandler(this.policyExpandoTitleRowChk1_OnPolicyExpandoTitleUpDown_Click);
            this.policyExpandoTitleRowLbl.OnRowTitlePropertyClicked += new System.EventHandler(this.policyExpandoTitleRowChk1_OnRowTitlePropertyClicked);
            this.policyExpandoTitleRowLbl.OnRowActionSelectionChanged += new System.EventHandler(this.policyExpandoTitleRowChk1_OnRowActionSelectionChanged);
            // 
            // policyLayoutContainer1
            // 
            resources.ApplyResources(this.policyLayoutContainer1, "policyLayoutContainer1");
            this.policyLayoutContainer1.Name = "policyLayoutContainer1";
            // 
            // PolicyExpandoLbl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pictureBox14);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.policyExpandoTitleRowLbl);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.policyLayoutContainer1);
            resources.ApplyResources(this, "$this");
            this.MinimumSize = new System.Drawing.Size(550, 0);
            this.Name = "PolicyExpandoLbl";
            this.BackColorChanged += new System.EventHandler(this.PolicyExpandoChk_BackColorChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private PolicyLayoutContainer policyLayoutContainer1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private PolicyExpandoTitleRowLbl policyExpandoTitleRowLbl;
        private System.Windows.Forms.LinkLabel linklabelAdd;
        private System.Windows.Forms.LinkLabel linklabelRemove;
        private System.Windows.Forms.LinkLabel linklabelMoveUp;
        private System.Windows.Forms.LinkLabel linklabelMoveDown;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lListHeaderTitle;
        private System.Windows.Forms.PictureBox pictureBox14;
        private CommonPolicyListImplementation m_PolicyListLogic;
    }
}
