namespace magazyn.Forms.Documents
{
    partial class frmRentalStatusEdit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRentalStatusEdit));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.grpAction = new System.Windows.Forms.GroupBox();
            this.chkReturnPrinted = new magazyn.Controls.LMCheckBox();
            this.chkRentalPrinted = new magazyn.Controls.LMCheckBox();
            this.chkFullReturned = new magazyn.Controls.LMCheckBox();
            this.chkPartialyReturned = new magazyn.Controls.LMCheckBox();
            this.chkDefault = new magazyn.Controls.LMCheckBox();
            this.chkNone = new magazyn.Controls.LMCheckBox();
            this.grpAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(178, 227);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(259, 227);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(102, 9);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(194, 20);
            this.txtName.TabIndex = 0;
            this.txtName.Tag = "Name";
            this.txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValue_KeyPress);
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(12, 9);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(81, 20);
            this.lblName.TabIndex = 3;
            this.lblName.Text = "Nazwa";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpAction
            // 
            this.grpAction.Controls.Add(this.chkReturnPrinted);
            this.grpAction.Controls.Add(this.chkRentalPrinted);
            this.grpAction.Controls.Add(this.chkFullReturned);
            this.grpAction.Controls.Add(this.chkPartialyReturned);
            this.grpAction.Controls.Add(this.chkDefault);
            this.grpAction.Controls.Add(this.chkNone);
            this.grpAction.Location = new System.Drawing.Point(15, 53);
            this.grpAction.Name = "grpAction";
            this.grpAction.Size = new System.Drawing.Size(311, 162);
            this.grpAction.TabIndex = 1;
            this.grpAction.TabStop = false;
            this.grpAction.Text = "Akcja wyzwalająca";
            // 
            // chkReturnPrinted
            // 
            this.chkReturnPrinted.AutoSize = true;
            this.chkReturnPrinted.BindingMode = magazyn.Logika.Binding.BindingModes.None;
            this.chkReturnPrinted.Location = new System.Drawing.Point(6, 134);
            this.chkReturnPrinted.Mandatory = false;
            this.chkReturnPrinted.Name = "chkReturnPrinted";
            this.chkReturnPrinted.Size = new System.Drawing.Size(150, 17);
            this.chkReturnPrinted.TabIndex = 5;
            this.chkReturnPrinted.Tag = "16";
            this.chkReturnPrinted.Text = "Ustaw po wydruku Zwrotu";
            this.chkReturnPrinted.UseVisualStyleBackColor = true;
            this.chkReturnPrinted.CheckedChanged += new System.EventHandler(this.allChecksButEmpty_CheckedChanged);
            // 
            // chkRentalPrinted
            // 
            this.chkRentalPrinted.AutoSize = true;
            this.chkRentalPrinted.BindingMode = magazyn.Logika.Binding.BindingModes.None;
            this.chkRentalPrinted.Location = new System.Drawing.Point(6, 65);
            this.chkRentalPrinted.Mandatory = false;
            this.chkRentalPrinted.Name = "chkRentalPrinted";
            this.chkRentalPrinted.Size = new System.Drawing.Size(186, 17);
            this.chkRentalPrinted.TabIndex = 2;
            this.chkRentalPrinted.Tag = "2";
            this.chkRentalPrinted.Text = "Ustaw po wydruku Wypożyczenia";
            this.chkRentalPrinted.UseVisualStyleBackColor = true;
            this.chkRentalPrinted.CheckedChanged += new System.EventHandler(this.allChecksButEmpty_CheckedChanged);
            // 
            // chkFullReturned
            // 
            this.chkFullReturned.AutoSize = true;
            this.chkFullReturned.BindingMode = magazyn.Logika.Binding.BindingModes.None;
            this.chkFullReturned.Location = new System.Drawing.Point(6, 111);
            this.chkFullReturned.Mandatory = false;
            this.chkFullReturned.Name = "chkFullReturned";
            this.chkFullReturned.Size = new System.Drawing.Size(196, 17);
            this.chkFullReturned.TabIndex = 4;
            this.chkFullReturned.Tag = "8";
            this.chkFullReturned.Text = "Ustaw gdy zwrócono całość towaru";
            this.chkFullReturned.UseVisualStyleBackColor = true;
            this.chkFullReturned.CheckedChanged += new System.EventHandler(this.allChecksButEmpty_CheckedChanged);
            // 
            // chkPartialyReturned
            // 
            this.chkPartialyReturned.AutoSize = true;
            this.chkPartialyReturned.BindingMode = magazyn.Logika.Binding.BindingModes.None;
            this.chkPartialyReturned.Location = new System.Drawing.Point(6, 88);
            this.chkPartialyReturned.Mandatory = false;
            this.chkPartialyReturned.Name = "chkPartialyReturned";
            this.chkPartialyReturned.Size = new System.Drawing.Size(191, 17);
            this.chkPartialyReturned.TabIndex = 3;
            this.chkPartialyReturned.Tag = "4";
            this.chkPartialyReturned.Text = "Ustaw gdy zwrócono część towaru";
            this.chkPartialyReturned.UseVisualStyleBackColor = true;
            this.chkPartialyReturned.CheckedChanged += new System.EventHandler(this.allChecksButEmpty_CheckedChanged);
            // 
            // chkDefault
            // 
            this.chkDefault.AutoSize = true;
            this.chkDefault.BindingMode = magazyn.Logika.Binding.BindingModes.None;
            this.chkDefault.Location = new System.Drawing.Point(6, 42);
            this.chkDefault.Mandatory = false;
            this.chkDefault.Name = "chkDefault";
            this.chkDefault.Size = new System.Drawing.Size(113, 17);
            this.chkDefault.TabIndex = 1;
            this.chkDefault.Tag = "1";
            this.chkDefault.Text = "Wartość domyślna";
            this.chkDefault.UseVisualStyleBackColor = true;
            this.chkDefault.CheckedChanged += new System.EventHandler(this.allChecksButEmpty_CheckedChanged);
            // 
            // chkNone
            // 
            this.chkNone.AutoSize = true;
            this.chkNone.BindingMode = magazyn.Logika.Binding.BindingModes.None;
            this.chkNone.Location = new System.Drawing.Point(6, 19);
            this.chkNone.Mandatory = false;
            this.chkNone.Name = "chkNone";
            this.chkNone.Size = new System.Drawing.Size(48, 17);
            this.chkNone.TabIndex = 0;
            this.chkNone.Tag = "0";
            this.chkNone.Text = "Brak";
            this.chkNone.UseVisualStyleBackColor = true;
            this.chkNone.CheckedChanged += new System.EventHandler(this.chkNone_CheckedChanged);
            // 
            // frmRentalStatusEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(346, 262);
            this.Controls.Add(this.grpAction);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRentalStatusEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "RentalStatus";
            this.Text = "Edycja statusu";
            this.grpAction.ResumeLayout(false);
            this.grpAction.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.GroupBox grpAction;
        private magazyn.Controls.LMCheckBox chkFullReturned;
        private magazyn.Controls.LMCheckBox chkPartialyReturned;
        private magazyn.Controls.LMCheckBox chkDefault;
        private magazyn.Controls.LMCheckBox chkNone;
        private magazyn.Controls.LMCheckBox chkRentalPrinted;
        private magazyn.Controls.LMCheckBox chkReturnPrinted;
    }
}
