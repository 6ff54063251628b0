namespace magazyn.Forms.SerialNumbers
{
    partial class frmSerialNumberEdit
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
            this.lblNumberCaption = new System.Windows.Forms.Label();
            this.lblNumber = new System.Windows.Forms.Label();
            this.dgvFields = new System.Windows.Forms.DataGridView();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblNumberCaption
            // 
            this.lblNumberCaption.Location = new System.Drawing.Point(12, 15);
            this.lblNumberCaption.Name = "lblNumberCaption";
            this.lblNumberCaption.TabIndex = 0;
            this.lblNumberCaption.Text = "Numer seryjny:";
            this.lblNumberCaption.AutoSize = true;
            // 
            // lblNumber
            // 
            this.lblNumber.Location = new System.Drawing.Point(120, 15);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.TabIndex = 1;
            this.lblNumber.AutoSize = true;
            this.lblNumber.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont, System.Drawing.FontStyle.Bold);
            // 
            // dgvFields
            // 
            this.dgvFields.Location = new System.Drawing.Point(12, 40);
            this.dgvFields.Name = "dgvFields";
            this.dgvFields.Size = new System.Drawing.Size(380, 240);
            this.dgvFields.TabIndex = 2;
            this.dgvFields.AllowUserToAddRows = false;
            this.dgvFields.AllowUserToDeleteRows = false;
            this.dgvFields.RowHeadersVisible = false;
            this.dgvFields.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(236, 286);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "Zapisz";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(317, 286);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // frmSerialNumberEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 321);
            this.Controls.Add(this.lblNumberCaption);
            this.Controls.Add(this.lblNumber);
            this.Controls.Add(this.dgvFields);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSerialNumberEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Numer seryjny";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblNumberCaption;
        private System.Windows.Forms.Label lblNumber;
        private System.Windows.Forms.DataGridView dgvFields;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
