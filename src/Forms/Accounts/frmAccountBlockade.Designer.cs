namespace magazyn.Forms.Accounts
{
    partial class frmAccountBlockade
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
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblAccountField = new System.Windows.Forms.Label();
            this.cmbAccountField = new System.Windows.Forms.ComboBox();
            this.lblAccountFieldValue = new System.Windows.Forms.Label();
            this.txtAccountFieldValue = new System.Windows.Forms.TextBox();
            this.lblDocumentTypes = new System.Windows.Forms.Label();
            this.clbDocumentTypes = new System.Windows.Forms.CheckedListBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(12, 15);
            this.lblName.AutoSize = true;
            this.lblName.Name = "lblName";
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Nazwa:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(150, 12);
            this.txtName.Size = new System.Drawing.Size(300, 20);
            this.txtName.Name = "txtName";
            this.txtName.TabIndex = 1;
            // 
            // lblAccountField
            // 
            this.lblAccountField.Location = new System.Drawing.Point(12, 42);
            this.lblAccountField.AutoSize = true;
            this.lblAccountField.Name = "lblAccountField";
            this.lblAccountField.TabIndex = 2;
            this.lblAccountField.Text = "Pole kontrahenta:";
            // 
            // cmbAccountField
            // 
            this.cmbAccountField.Location = new System.Drawing.Point(150, 39);
            this.cmbAccountField.Size = new System.Drawing.Size(300, 21);
            this.cmbAccountField.Items.AddRange(new object[] { "NIP", "Nazwa", "Regon", "Miejscowosc", "KodPocztowy", "UlicaLokal", "NrKonta", "NazwaBanku", "Email", "Telefon" });
            this.cmbAccountField.Name = "cmbAccountField";
            this.cmbAccountField.TabIndex = 3;
            this.cmbAccountField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            // 
            // lblAccountFieldValue
            // 
            this.lblAccountFieldValue.Location = new System.Drawing.Point(12, 69);
            this.lblAccountFieldValue.AutoSize = true;
            this.lblAccountFieldValue.Name = "lblAccountFieldValue";
            this.lblAccountFieldValue.TabIndex = 4;
            this.lblAccountFieldValue.Text = "Wartość pola:";
            // 
            // txtAccountFieldValue
            // 
            this.txtAccountFieldValue.Location = new System.Drawing.Point(150, 66);
            this.txtAccountFieldValue.Size = new System.Drawing.Size(300, 20);
            this.txtAccountFieldValue.Name = "txtAccountFieldValue";
            this.txtAccountFieldValue.TabIndex = 5;
            // 
            // lblDocumentTypes
            // 
            this.lblDocumentTypes.Location = new System.Drawing.Point(12, 96);
            this.lblDocumentTypes.AutoSize = true;
            this.lblDocumentTypes.Name = "lblDocumentTypes";
            this.lblDocumentTypes.TabIndex = 6;
            this.lblDocumentTypes.Text = "Blokowane dokumenty:";
            // 
            // clbDocumentTypes
            // 
            this.clbDocumentTypes.Location = new System.Drawing.Point(150, 96);
            this.clbDocumentTypes.Size = new System.Drawing.Size(300, 154);
            this.clbDocumentTypes.Name = "clbDocumentTypes";
            this.clbDocumentTypes.TabIndex = 7;
            this.clbDocumentTypes.CheckOnClick = true;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 260);
            this.lblMessage.AutoSize = true;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.TabIndex = 8;
            this.lblMessage.Text = "Komunikat:";
            // 
            // txtMessage
            // 
            this.txtMessage.Location = new System.Drawing.Point(150, 257);
            this.txtMessage.Size = new System.Drawing.Size(300, 60);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.TabIndex = 9;
            this.txtMessage.Multiline = true;
            this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(294, 327);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(375, 327);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // frmAccountBlockade
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(462, 362);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblAccountField);
            this.Controls.Add(this.cmbAccountField);
            this.Controls.Add(this.lblAccountFieldValue);
            this.Controls.Add(this.txtAccountFieldValue);
            this.Controls.Add(this.lblDocumentTypes);
            this.Controls.Add(this.clbDocumentTypes);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAccountBlockade";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Blokada kontrahentów";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblAccountField;
        private System.Windows.Forms.ComboBox cmbAccountField;
        private System.Windows.Forms.Label lblAccountFieldValue;
        private System.Windows.Forms.TextBox txtAccountFieldValue;
        private System.Windows.Forms.Label lblDocumentTypes;
        private System.Windows.Forms.CheckedListBox clbDocumentTypes;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.TextBox txtMessage;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
