namespace PMAdminControls
{
    partial class TrustedRelaysPage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrustedRelaysPage));
            this.label1 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.listTrustedRelays = new System.Windows.Forms.ListView();
            this.TrustedRelays = new System.Windows.Forms.ColumnHeader();
            this.Comments = new System.Windows.Forms.ColumnHeader();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // listTrustedRelays
            // 
            this.listTrustedRelays.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.TrustedRelays,
            this.Comments});
            this.listTrustedRelays.FullRowSelect = true;
            resources.ApplyResources(this.listTrustedRelays, "listTrustedRelays");
            this.listTrustedRelays.Name = "listTrustedRelays";
            this.listTrustedRelays.UseCompatibleStateImageBehavior = false;
            this.listTrustedRelays.View = System.Windows.Forms.View.Details;
            this.listTrustedRelays.DoubleClick += new System.EventHandler(this.listTrustedRelays_DoubleClick);
            this.listTrustedRelays.SelectedIndexChanged += new System.EventHandler(this.listTrustedRelays_SelectedIndexChanged);
            this.listTrustedRelays.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listTrustedRelays_ColumnClick);
            this.listTrustedRelays.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listTrustedRelays_ItemSelectionChanged);
            // 
            // TrustedRelays
            // 
            this.TrustedRelays.Tag = "Upstream (trusted) relays";
            resources.ApplyResources(this.TrustedRelays, "TrustedRelays");
            // 
            // Comments
            // 
            this.Comments.Tag = "Comments";
            resources.ApplyResources(this.Comments, "Comments");
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // TrustedRelaysPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listTrustedRelays);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.label1);
            this.Name = "TrustedRelaysPage";
            this.Load += new System.EventHandler(this.TrustedRelaysPage_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListView listTrustedRelays;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.ColumnHeader TrustedRelays;
        private System.Windows.Forms.ColumnHeader Comments;
    }
}
