namespace magazyn.Forms.Articles
{
    partial class frmHierarchicalItemGroups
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tvGroups = new System.Windows.Forms.TreeView();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnAddRoot = new System.Windows.Forms.Button();
            this.btnRename = new System.Windows.Forms.Button();
            this.btnPattern = new System.Windows.Forms.Button();
            this.btnToRoot = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.lblHint = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tvGroups
            // 
            this.tvGroups.Location = new System.Drawing.Point(12, 12);
            this.tvGroups.Size = new System.Drawing.Size(330, 380);
            this.tvGroups.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tvGroups.AllowDrop = true;
            this.tvGroups.HideSelection = false;
            this.tvGroups.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvGroups_ItemDrag);
            this.tvGroups.DragOver += new System.Windows.Forms.DragEventHandler(this.tvGroups_DragOver);
            this.tvGroups.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvGroups_DragDrop);
            this.tvGroups.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvGroups_NodeMouseDoubleClick);
            this.tvGroups.Name = "tvGroups";
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(352, 12);
            this.btnAdd.Size = new System.Drawing.Size(130, 23);
            this.btnAdd.Text = "Dodaj podgrupę";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnAdd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnAdd.Name = "btnAdd";
            // 
            // btnAddRoot
            // 
            this.btnAddRoot.Location = new System.Drawing.Point(352, 41);
            this.btnAddRoot.Size = new System.Drawing.Size(130, 23);
            this.btnAddRoot.Text = "Dodaj grupę główną";
            this.btnAddRoot.UseVisualStyleBackColor = true;
            this.btnAddRoot.Click += new System.EventHandler(this.btnAddRoot_Click);
            this.btnAddRoot.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnAddRoot.Name = "btnAddRoot";
            // 
            // btnRename
            // 
            this.btnRename.Location = new System.Drawing.Point(352, 80);
            this.btnRename.Size = new System.Drawing.Size(130, 23);
            this.btnRename.Text = "Zmień nazwę";
            this.btnRename.UseVisualStyleBackColor = true;
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            this.btnRename.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnRename.Name = "btnRename";
            // 
            // btnPattern
            // 
            this.btnPattern.Location = new System.Drawing.Point(352, 109);
            this.btnPattern.Size = new System.Drawing.Size(130, 23);
            this.btnPattern.Text = "Wzorzec kodu";
            this.btnPattern.UseVisualStyleBackColor = true;
            this.btnPattern.Click += new System.EventHandler(this.btnPattern_Click);
            this.btnPattern.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnPattern.Name = "btnPattern";
            // 
            // btnToRoot
            // 
            this.btnToRoot.Location = new System.Drawing.Point(352, 138);
            this.btnToRoot.Size = new System.Drawing.Size(130, 23);
            this.btnToRoot.Text = "Przenieś na górę";
            this.btnToRoot.UseVisualStyleBackColor = true;
            this.btnToRoot.Click += new System.EventHandler(this.btnToRoot_Click);
            this.btnToRoot.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnToRoot.Name = "btnToRoot";
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(352, 177);
            this.btnDelete.Size = new System.Drawing.Size(130, 23);
            this.btnDelete.Text = "Usuń";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnDelete.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnDelete.Name = "btnDelete";
            // 
            // lblHint
            // 
            this.lblHint.AutoSize = false;
            this.lblHint.Location = new System.Drawing.Point(352, 216);
            this.lblHint.Text = "Grupę można przenieść do innej, przeciągając ją myszą.";
            this.lblHint.Size = new System.Drawing.Size(130, 60);
            this.lblHint.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblHint.Name = "lblHint";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(352, 369);
            this.btnClose.Size = new System.Drawing.Size(130, 23);
            this.btnClose.Text = "Zamknij";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.Name = "btnClose";
            // 
            // frmHierarchicalItemGroups
            // 
            this.ClientSize = new System.Drawing.Size(494, 404);
            this.Text = "Grupy towarów";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmHierarchicalItemGroups_Load);
            this.Controls.Add(this.tvGroups);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnAddRoot);
            this.Controls.Add(this.btnRename);
            this.Controls.Add(this.btnPattern);
            this.Controls.Add(this.btnToRoot);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblHint);
            this.Controls.Add(this.btnClose);
            this.Name = "frmHierarchicalItemGroups";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TreeView tvGroups;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnAddRoot;
        private System.Windows.Forms.Button btnRename;
        private System.Windows.Forms.Button btnPattern;
        private System.Windows.Forms.Button btnToRoot;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Label lblHint;
        private System.Windows.Forms.Button btnClose;
    }
}
