namespace magazyn.Forms.Documents
{
    partial class frmLibraryCopyWizard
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
            this.lblWarehouse = new System.Windows.Forms.Label();
            this.cmbWarehouse = new System.Windows.Forms.ComboBox();
            this.lblLibraries = new System.Windows.Forms.Label();
            this.clbLibraries = new System.Windows.Forms.CheckedListBox();
            this.btnAll = new System.Windows.Forms.Button();
            this.chkOverwrite = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblWarehouse
            // 
            this.lblWarehouse.AutoSize = true;
            this.lblWarehouse.Location = new System.Drawing.Point(12, 15);
            this.lblWarehouse.Text = "Magazyn źródłowy:";
            this.lblWarehouse.Name = "lblWarehouse";
            // 
            // cmbWarehouse
            // 
            this.cmbWarehouse.Location = new System.Drawing.Point(120, 12);
            this.cmbWarehouse.Size = new System.Drawing.Size(252, 21);
            this.cmbWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWarehouse.SelectedIndexChanged += new System.EventHandler(this.cmbWarehouse_SelectedIndexChanged);
            this.cmbWarehouse.Name = "cmbWarehouse";
            // 
            // lblLibraries
            // 
            this.lblLibraries.AutoSize = true;
            this.lblLibraries.Location = new System.Drawing.Point(12, 44);
            this.lblLibraries.Text = "Biblioteki do skopiowania do bieżącego magazynu:";
            this.lblLibraries.Name = "lblLibraries";
            // 
            // clbLibraries
            // 
            this.clbLibraries.Location = new System.Drawing.Point(12, 62);
            this.clbLibraries.Size = new System.Drawing.Size(360, 200);
            this.clbLibraries.CheckOnClick = true;
            this.clbLibraries.IntegralHeight = false;
            this.clbLibraries.Name = "clbLibraries";
            // 
            // btnAll
            // 
            this.btnAll.Location = new System.Drawing.Point(12, 268);
            this.btnAll.Size = new System.Drawing.Size(120, 23);
            this.btnAll.Text = "Zaznacz wszystkie";
            this.btnAll.UseVisualStyleBackColor = true;
            this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
            this.btnAll.Name = "btnAll";
            // 
            // chkOverwrite
            // 
            this.chkOverwrite.AutoSize = true;
            this.chkOverwrite.Location = new System.Drawing.Point(12, 300);
            this.chkOverwrite.Text = "Nadpisz istniejące biblioteki o tej samej nazwie";
            this.chkOverwrite.UseVisualStyleBackColor = true;
            this.chkOverwrite.Name = "chkOverwrite";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(216, 330);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "Kopiuj";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.Name = "btnOK";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(297, 330);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // frmLibraryCopyWizard
            // 
            this.ClientSize = new System.Drawing.Size(384, 365);
            this.Text = "Kopiowanie bibliotek z innego magazynu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lblWarehouse);
            this.Controls.Add(this.cmbWarehouse);
            this.Controls.Add(this.lblLibraries);
            this.Controls.Add(this.clbLibraries);
            this.Controls.Add(this.btnAll);
            this.Controls.Add(this.chkOverwrite);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmLibraryCopyWizard";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblWarehouse;
        private System.Windows.Forms.ComboBox cmbWarehouse;
        private System.Windows.Forms.Label lblLibraries;
        private System.Windows.Forms.CheckedListBox clbLibraries;
        private System.Windows.Forms.Button btnAll;
        private System.Windows.Forms.CheckBox chkOverwrite;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
