namespace magazyn.Forms.Documents.Import
{
    partial class frmImportDocumentOptions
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
            this.components = new System.ComponentModel.Container();
            this.lblIdentColumn = new System.Windows.Forms.Label();
            this.cmbIdentColumn = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // lblIdentColumn
            // 
            this.lblIdentColumn.Location = new System.Drawing.Point(12, 15);
            this.lblIdentColumn.Name = "lblIdentColumn";
            this.lblIdentColumn.Size = new System.Drawing.Size(130, 13);
            this.lblIdentColumn.Text = "Identyfikacja dokumentu";
            this.lblIdentColumn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbIdentColumn
            // 
            this.cmbIdentColumn.Location = new System.Drawing.Point(148, 12);
            this.cmbIdentColumn.Name = "cmbIdentColumn";
            this.cmbIdentColumn.TabIndex = 0;
            this.cmbIdentColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIdentColumn.Size = new System.Drawing.Size(292, 20);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(284, 46);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(365, 46);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // frmImportDocumentOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(460, 81);
            this.Controls.Add(this.lblIdentColumn);
            this.Controls.Add(this.cmbIdentColumn);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImportDocumentOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Opcje importu";
            this.Load += new System.EventHandler(this.frmImportDocumentOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblIdentColumn;
        protected System.Windows.Forms.ComboBox cmbIdentColumn;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        protected System.Windows.Forms.ErrorProvider errorProvider;
    }
}
