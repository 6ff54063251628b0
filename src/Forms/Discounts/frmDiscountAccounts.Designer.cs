namespace magazyn.Forms.Discounts
{
    partial class frmDiscountAccounts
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
            this.lblFilter = new System.Windows.Forms.Label();
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.chkOnlySelected = new System.Windows.Forms.CheckBox();
            this.colSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Location = new System.Drawing.Point(12, 15);
            this.lblFilter.Text = "Szukaj:";
            this.lblFilter.Name = "lblFilter";
            // 
            // txtFilter
            // 
            this.txtFilter.Location = new System.Drawing.Point(60, 12);
            this.txtFilter.Size = new System.Drawing.Size(300, 20);
            this.txtFilter.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
            this.txtFilter.Name = "txtFilter";
            // 
            // chkOnlySelected
            // 
            this.chkOnlySelected.AutoSize = true;
            this.chkOnlySelected.Location = new System.Drawing.Point(375, 14);
            this.chkOnlySelected.Text = "Tylko wybrane";
            this.chkOnlySelected.UseVisualStyleBackColor = true;
            this.chkOnlySelected.CheckedChanged += new System.EventHandler(this.txtFilter_TextChanged);
            this.chkOnlySelected.Name = "chkOnlySelected";
            // 
            // colSelected
            // 
            this.colSelected.HeaderText = "Rabat";
            this.colSelected.Width = 50;
            this.colSelected.Name = "colSelected";
            // 
            // colName
            // 
            this.colName.HeaderText = "Nazwa";
            this.colName.ReadOnly = true;
            this.colName.Width = 330;
            this.colName.Name = "colName";
            // 
            // colCode
            // 
            this.colCode.HeaderText = "NIP";
            this.colCode.ReadOnly = true;
            this.colCode.Width = 140;
            this.colCode.Name = "colCode";
            // 
            // dgvList
            // 
            this.dgvList.Location = new System.Drawing.Point(12, 40);
            this.dgvList.Size = new System.Drawing.Size(560, 360);
            this.dgvList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelected,
            this.colName,
            this.colCode});
            this.dgvList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellContentClick);
            this.dgvList.Name = "dgvList";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(497, 410);
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "Zamknij";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.Name = "btnClose";
            // 
            // frmDiscountAccounts
            // 
            this.ClientSize = new System.Drawing.Size(584, 445);
            this.Text = "Kontrahenci objęci rabatem";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.CancelButton = this.btnClose;
            this.Load += new System.EventHandler(this.frmDiscountAccounts_Load);
            this.Controls.Add(this.lblFilter);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.chkOnlySelected);
            this.Controls.Add(this.dgvList);
            this.Controls.Add(this.btnClose);
            this.Name = "frmDiscountAccounts";
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblFilter;
        private System.Windows.Forms.TextBox txtFilter;
        private System.Windows.Forms.CheckBox chkOnlySelected;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCode;
        private System.Windows.Forms.DataGridView dgvList;
        private System.Windows.Forms.Button btnClose;
    }
}
