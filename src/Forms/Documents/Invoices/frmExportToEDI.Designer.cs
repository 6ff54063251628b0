namespace magazyn.Forms.Documents.Invoices
{
    partial class frmExportToEDI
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
            this.lblEan = new System.Windows.Forms.Label();
            this.cmbEanColumn = new System.Windows.Forms.ComboBox();
            this.lblGln = new System.Windows.Forms.Label();
            this.cmbGlnColumn = new System.Windows.Forms.ComboBox();
            this.lblSupplierCode = new System.Windows.Forms.Label();
            this.cmbSupplierCodeColumn = new System.Windows.Forms.ComboBox();
            this.lblManufacturerCode = new System.Windows.Forms.Label();
            this.cmbManufacturerCodeColumn = new System.Windows.Forms.ComboBox();
            this.lblSellerGln = new System.Windows.Forms.Label();
            this.txtSellerGln = new System.Windows.Forms.TextBox();
            this.lblFolder = new System.Windows.Forms.Label();
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.btnFolder = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblEan
            // 
            this.lblEan.Location = new System.Drawing.Point(12, 15);
            this.lblEan.Name = "lblEan";
            this.lblEan.TabIndex = 0;
            this.lblEan.Text = "Kolumna z kodem EAN towaru:";
            this.lblEan.AutoSize = true;
            // 
            // cmbEanColumn
            // 
            this.cmbEanColumn.Location = new System.Drawing.Point(200, 12);
            this.cmbEanColumn.Name = "cmbEanColumn";
            this.cmbEanColumn.Size = new System.Drawing.Size(262, 21);
            this.cmbEanColumn.TabIndex = 1;
            this.cmbEanColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblGln
            // 
            this.lblGln.Location = new System.Drawing.Point(12, 42);
            this.lblGln.Name = "lblGln";
            this.lblGln.TabIndex = 2;
            this.lblGln.Text = "Kolumna z GLN kontrahenta:";
            this.lblGln.AutoSize = true;
            // 
            // cmbGlnColumn
            // 
            this.cmbGlnColumn.Location = new System.Drawing.Point(200, 39);
            this.cmbGlnColumn.Name = "cmbGlnColumn";
            this.cmbGlnColumn.Size = new System.Drawing.Size(262, 21);
            this.cmbGlnColumn.TabIndex = 3;
            this.cmbGlnColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblSupplierCode
            // 
            this.lblSupplierCode.Location = new System.Drawing.Point(12, 69);
            this.lblSupplierCode.Name = "lblSupplierCode";
            this.lblSupplierCode.TabIndex = 4;
            this.lblSupplierCode.Text = "Kod towaru u dostawcy:";
            this.lblSupplierCode.AutoSize = true;
            // 
            // cmbSupplierCodeColumn
            // 
            this.cmbSupplierCodeColumn.Location = new System.Drawing.Point(200, 66);
            this.cmbSupplierCodeColumn.Name = "cmbSupplierCodeColumn";
            this.cmbSupplierCodeColumn.Size = new System.Drawing.Size(262, 21);
            this.cmbSupplierCodeColumn.TabIndex = 5;
            this.cmbSupplierCodeColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblManufacturerCode
            // 
            this.lblManufacturerCode.Location = new System.Drawing.Point(12, 96);
            this.lblManufacturerCode.Name = "lblManufacturerCode";
            this.lblManufacturerCode.TabIndex = 6;
            this.lblManufacturerCode.Text = "Kod towaru u producenta:";
            this.lblManufacturerCode.AutoSize = true;
            // 
            // cmbManufacturerCodeColumn
            // 
            this.cmbManufacturerCodeColumn.Location = new System.Drawing.Point(200, 93);
            this.cmbManufacturerCodeColumn.Name = "cmbManufacturerCodeColumn";
            this.cmbManufacturerCodeColumn.Size = new System.Drawing.Size(262, 21);
            this.cmbManufacturerCodeColumn.TabIndex = 7;
            this.cmbManufacturerCodeColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblSellerGln
            // 
            this.lblSellerGln.Location = new System.Drawing.Point(12, 123);
            this.lblSellerGln.Name = "lblSellerGln";
            this.lblSellerGln.TabIndex = 8;
            this.lblSellerGln.Text = "GLN sprzedawcy:";
            this.lblSellerGln.AutoSize = true;
            // 
            // txtSellerGln
            // 
            this.txtSellerGln.Location = new System.Drawing.Point(200, 120);
            this.txtSellerGln.Name = "txtSellerGln";
            this.txtSellerGln.Size = new System.Drawing.Size(262, 20);
            this.txtSellerGln.TabIndex = 9;
            this.txtSellerGln.MaxLength = 13;
            // 
            // lblFolder
            // 
            this.lblFolder.Location = new System.Drawing.Point(12, 150);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.TabIndex = 10;
            this.lblFolder.Text = "Folder docelowy:";
            this.lblFolder.AutoSize = true;
            // 
            // txtFolder
            // 
            this.txtFolder.Location = new System.Drawing.Point(200, 147);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new System.Drawing.Size(230, 20);
            this.txtFolder.TabIndex = 11;
            // 
            // btnFolder
            // 
            this.btnFolder.Location = new System.Drawing.Point(436, 146);
            this.btnFolder.Name = "btnFolder";
            this.btnFolder.Size = new System.Drawing.Size(26, 23);
            this.btnFolder.TabIndex = 12;
            this.btnFolder.Text = "...";
            this.btnFolder.UseVisualStyleBackColor = true;
            this.btnFolder.Click += new System.EventHandler(this.btnFolder_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(306, 186);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "Eksportuj";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(387, 186);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // frmExportToEDI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(474, 221);
            this.Controls.Add(this.lblEan);
            this.Controls.Add(this.cmbEanColumn);
            this.Controls.Add(this.lblGln);
            this.Controls.Add(this.cmbGlnColumn);
            this.Controls.Add(this.lblSupplierCode);
            this.Controls.Add(this.cmbSupplierCodeColumn);
            this.Controls.Add(this.lblManufacturerCode);
            this.Controls.Add(this.cmbManufacturerCodeColumn);
            this.Controls.Add(this.lblSellerGln);
            this.Controls.Add(this.txtSellerGln);
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.txtFolder);
            this.Controls.Add(this.btnFolder);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExportToEDI";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Eksport faktur do EDI";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblEan;
        private System.Windows.Forms.ComboBox cmbEanColumn;
        private System.Windows.Forms.Label lblGln;
        private System.Windows.Forms.ComboBox cmbGlnColumn;
        private System.Windows.Forms.Label lblSupplierCode;
        private System.Windows.Forms.ComboBox cmbSupplierCodeColumn;
        private System.Windows.Forms.Label lblManufacturerCode;
        private System.Windows.Forms.ComboBox cmbManufacturerCodeColumn;
        private System.Windows.Forms.Label lblSellerGln;
        private System.Windows.Forms.TextBox txtSellerGln;
        private System.Windows.Forms.Label lblFolder;
        private System.Windows.Forms.TextBox txtFolder;
        private System.Windows.Forms.Button btnFolder;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
