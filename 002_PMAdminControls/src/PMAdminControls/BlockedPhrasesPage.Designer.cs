namespace PMAdminControls
{
    partial class BlockedPhrasesPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlockedPhrasesPage));
            this.label1 = new System.Windows.Forms.Label();
            this.chkTakeActionCount = new System.Windows.Forms.CheckBox();
            this.numTakeActionCount = new System.Windows.Forms.NumericUpDown();
            this.saveFileDlg = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnRemove = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.listViewRegexPhrases = new System.Windows.Forms.DataGridView();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.listViewStringPhrases = new System.Windows.Forms.DataGridView();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            ((System.ComponentModel.ISupportInitialize)(this.numTakeActionCount)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listViewRegexPhrases)).BeginInit();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listViewStringPhrases)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkTakeActionCount
            // 
            resources.ApplyResources(this.chkTakeActionCount, "chkTakeActionCount");
            this.chkTakeActionCount.Name = "chkTakeActionCount";
            this.chkTakeActionCount.UseVisualStyleBackColor = true;
            // 
            // numTakeActionCount
            // 
            resources.ApplyResources(this.numTakeActionCount, "numTakeActionCount");
            this.numTakeActionCount.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numTakeActionCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTakeActionCount.Name = "numTakeActionCount";
            this.numTakeActionCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // saveFileDlg
            // 
            resources.ApplyResources(this.saveFileDlg, "saveFileDlg");
            // 
            // openFileDialog
            // 
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.Name = "btnImport";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.listViewRegexPhrases);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // listViewRegexPhrases
            // 
            this.listViewRegexPhrases.AllowUserToAddRows = false;
            this.listViewRegexPhrases.AllowUserToDeleteRows = false;
            this.listViewRegexPhrases.AllowUserToResizeRows = false;
            this.listViewRegexPhrases.BackgroundColor = System.Drawing.SystemColors.Window;
            this.listViewRegexPhrases.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.listViewRegexPhrases.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            resources.ApplyResources(this.listViewRegexPhrases, "listViewRegexPhrases");
            this.listViewRegexPhrases.Name = "listViewRegexPhrases";
            this.listViewRegexPhrases.RowHeadersVisible = false;
            this.listViewRegexPhrases.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listViewRegexPhrases.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.listViewRegexPhrases_CellValueChanged);
            this.listViewRegexPhrases.Sorted += new System.EventHandler(this.listViewRegexPhrases_Sorted);
            this.listViewRegexPhrases.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.listViewRegexPhrases_ColumnHeaderMouseClick);
            this.listViewRegexPhrases.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.listViewRegexPhrases_CellValidated);
            this.listViewRegexPhrases.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.listViewRegexPhrases_CellValidating);
            this.listViewRegexPhrases.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.listViewRegexPhrases_RowsAdded);
            this.listViewRegexPhrases.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.listViewRegexPhrases_CellClick);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.listViewStringPhrases);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // listViewStringPhrases
            // 
            this.listViewStringPhrases.AllowUserToAddRows = false;
            this.listViewStringPhrases.AllowUserToDeleteRows = false;
            this.listViewStringPhrases.AllowUserToResizeRows = false;
            this.listViewStringPhrases.BackgroundColor = System.Drawing.SystemColors.Window;
            this.listViewStringPhrases.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.listViewStringPhrases.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            resources.ApplyResources(this.listViewStringPhrases, "listViewStringPhrases");
            this.listViewStringPhrases.Name = "listViewStringPhrases";
            this.listViewStringPhrases.RowHeadersVisible = false;
            this.listViewStringPhrases.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listViewStringPhrases.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.listViewStringPhrases_CellValueChanged);
            this.listViewStringPhrases.Sorted += new System.EventHandler(this.listViewStringPhrases_Sorted);
            this.listViewStringPhrases.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.listViewStringPhrases_ColumnHeaderMouseClick);
            this.listViewStringPhrases.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.listViewStringPhrases_CellValidated);
            this.listViewStringPhrases.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.listViewStringPhrases_CellValidating);
            this.listViewStringPhrases.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.listViewStringPhrases_RowsAdded);
            this.listViewStringPhrases.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.listViewStringPhrases_CellClick_1);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged_1);
            // 
            // BlockedPhrasesPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.numTakeActionCount);
            this.Controls.Add(this.chkTakeActionCount);
            this.Name = "BlockedPhrasesPage";
            ((System.ComponentModel.ISupportInitialize)(this.numTakeActionCount)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listViewRegexPhrases)).EndInit();
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listViewStringPhrases)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkTakeActionCount;
        private System.Windows.Forms.NumericUpDown numTakeActionCount;
        private System.Windows.Forms.SaveFileDialog saveFileDlg;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView listViewRegexPhrases;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.DataGridView listViewStringPhrases;
        private System.Windows.Forms.TabControl tabControl1;
    }
}
