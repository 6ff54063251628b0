namespace magazyn.Forms.Users
{
    partial class frmRole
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRole));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.grdRoles = new System.Windows.Forms.DataGridView();
            this.mnuRole = new System.Windows.Forms.ToolStrip();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.chkDedicatedPermissions = new System.Windows.Forms.CheckBox();
            this.btnEditDedicatedFormPermissions = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtRoleName = new System.Windows.Forms.TextBox();
            this.lblRoleName = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.treRights = new System.Windows.Forms.TreeView();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdRoles)).BeginInit();
            this.mnuRole.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.AutoScroll = true;
            this.splitContainer1.Panel1.Controls.Add(this.grdRoles);
            this.splitContainer1.Panel1.Controls.Add(this.mnuRole);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(639, 380);
            this.splitContainer1.SplitterDistance = 186;
            this.splitContainer1.TabIndex = 0;
            this.splitContainer1.TabStop = false;
            // 
            // grdRoles
            // 
            this.grdRoles.AllowUserToAddRows = false;
            this.grdRoles.AllowUserToDeleteRows = false;
            this.grdRoles.AllowUserToResizeColumns = false;
            this.grdRoles.AllowUserToResizeRows = false;
            this.grdRoles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdRoles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdRoles.Location = new System.Drawing.Point(0, 25);
            this.grdRoles.MultiSelect = false;
            this.grdRoles.Name = "grdRoles";
            this.grdRoles.ReadOnly = true;
            this.grdRoles.RowHeadersVisible = false;
            this.grdRoles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdRoles.ShowCellErrors = false;
            this.grdRoles.ShowCellToolTips = false;
            this.grdRoles.ShowEditingIcon = false;
            this.grdRoles.ShowRowErrors = false;
            this.grdRoles.Size = new System.Drawing.Size(186, 355);
            this.grdRoles.TabIndex = 4;
            this.grdRoles.SelectionChanged += new System.EventHandler(this.grdRoles_SelectionChanged);
            // 
            // mnuRole
            // 
            this.mnuRole.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAdd,
            this.btnDelete});
            this.mnuRole.Location = new System.Drawing.Point(0, 0);
            this.mnuRole.Name = "mnuRole";
            this.mnuRole.Size = new System.Drawing.Size(186, 25);
            this.mnuRole.TabIndex = 3;
            // 
            // btnAdd
            // 
            this.btnAdd.Image = global::magazyn.Properties.Resources.Add;
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(58, 22);
            this.btnAdd.Text = "&Dodaj";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = global::magazyn.Properties.Resources.Delete;
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(54, 22);
            this.btnDelete.Text = "&Usuń";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.chkDedicatedPermissions);
            this.splitContainer2.Panel1.Controls.Add(this.btnEditDedicatedFormPermissions);
            this.splitContainer2.Panel1.Controls.Add(this.btnOK);
            this.splitContainer2.Panel1.Controls.Add(this.txtRoleName);
            this.splitContainer2.Panel1.Controls.Add(this.lblRoleName);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer2.Size = new System.Drawing.Size(449, 380);
            this.splitContainer2.SplitterDistance = 76;
            this.splitContainer2.TabIndex = 0;
            // 
            // chkDedicatedPermissions
            // 
            this.chkDedicatedPermissions.AutoSize = true;
            this.chkDedicatedPermissions.Enabled = false;
            this.chkDedicatedPermissions.Location = new System.Drawing.Point(50, 47);
            this.chkDedicatedPermissions.Name = "chkDedicatedPermissions";
            this.chkDedicatedPermissions.Size = new System.Drawing.Size(163, 17);
            this.chkDedicatedPermissions.TabIndex = 4;
            this.chkDedicatedPermissions.Text = "Uprawnienia niestandardowe";
            this.chkDedicatedPermissions.UseVisualStyleBackColor = true;
            this.chkDedicatedPermissions.Click += new System.EventHandler(this.chkDedicatedPermissions_Click);
            // 
            // btnEditDedicatedFormPermissions
            // 
            this.btnEditDedicatedFormPermissions.Enabled = false;
            this.btnEditDedicatedFormPermissions.Location = new System.Drawing.Point(239, 43);
            this.btnEditDedicatedFormPermissions.Name = "btnEditDedicatedFormPermissions";
            this.btnEditDedicatedFormPermissions.Size = new System.Drawing.Size(198, 23);
            this.btnEditDedicatedFormPermissions.TabIndex = 3;
            this.btnEditDedicatedFormPermissions.Text = "Edytuj widoczność kontrolek";
            this.btnEditDedicatedFormPermissions.UseVisualStyleBackColor = true;
            this.btnEditDedicatedFormPermissions.Click += new System.EventHandler(this.btnDedicatedSettings_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(359, 15);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(78, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtRoleName
            // 
            this.txtRoleName.Location = new System.Drawing.Point(115, 17);
            this.txtRoleName.Name = "txtRoleName";
            this.txtRoleName.Size = new System.Drawing.Size(238, 20);
            this.txtRoleName.TabIndex = 1;
            // 
            // lblRoleName
            // 
            this.lblRoleName.Location = new System.Drawing.Point(19, 20);
            this.lblRoleName.Name = "lblRoleName";
            this.lblRoleName.Size = new System.Drawing.Size(90, 13);
            this.lblRoleName.TabIndex = 0;
            this.lblRoleName.Text = "Nazwa roli:";
            this.lblRoleName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.treRights);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(449, 300);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Uprawnienia";
            // 
            // treRights
            // 
            this.treRights.CheckBoxes = true;
            this.treRights.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treRights.HideSelection = false;
            this.treRights.Location = new System.Drawing.Point(3, 16);
            this.treRights.Name = "treRights";
            this.treRights.Size = new System.Drawing.Size(443, 281);
            this.treRights.TabIndex = 0;
            this.treRights.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treRights_AfterCheck);
            this.treRights.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treRights_AfterSelect);
            // 
            // frmRole
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(639, 380);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmRole";
            this.ShowInTaskbar = false;
            this.Text = "Role";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmRole_FormClosed);
            this.Load += new System.EventHandler(this.frmRole_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmRole_KeyUp);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdRoles)).EndInit();
            this.mnuRole.ResumeLayout(false);
            this.mnuRole.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TextBox txtRoleName;
        private System.Windows.Forms.Label lblRoleName;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TreeView treRights;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ToolStrip mnuRole;
        private System.Windows.Forms.ToolStripButton btnAdd;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.DataGridView grdRoles;
        private System.Windows.Forms.Button btnEditDedicatedFormPermissions;
        private System.Windows.Forms.CheckBox chkDedicatedPermissions;
    }
}
