namespace magazyn.Forms
{
    partial class frmGs1ApplicationIdentifiers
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
            this.lblColumn = new System.Windows.Forms.Label();
            this.lblColumnName = new System.Windows.Forms.Label();
            this.lblIz = new System.Windows.Forms.Label();
            this.cmbIz = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblColumn
            // 
            this.lblColumn.Location = new System.Drawing.Point(12, 15);
            this.lblColumn.Name = "lblColumn";
            this.lblColumn.TabIndex = 0;
            this.lblColumn.Text = "Kolumna:";
            this.lblColumn.AutoSize = true;
            // 
            // lblColumnName
            // 
            this.lblColumnName.Location = new System.Drawing.Point(120, 15);
            this.lblColumnName.Name = "lblColumnName";
            this.lblColumnName.TabIndex = 1;
            this.lblColumnName.AutoSize = true;
            // 
            // lblIz
            // 
            this.lblIz.Location = new System.Drawing.Point(12, 41);
            this.lblIz.Name = "lblIz";
            this.lblIz.TabIndex = 2;
            this.lblIz.Text = "Identyfikator (IZ):";
            this.lblIz.AutoSize = true;
            // 
            // cmbIz
            // 
            this.cmbIz.Location = new System.Drawing.Point(120, 38);
            this.cmbIz.Name = "cmbIz";
            this.cmbIz.Size = new System.Drawing.Size(322, 21);
            this.cmbIz.TabIndex = 3;
            this.cmbIz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(286, 66);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(367, 66);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // frmGs1ApplicationIdentifiers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 101);
            this.Controls.Add(this.lblColumn);
            this.Controls.Add(this.lblColumnName);
            this.Controls.Add(this.lblIz);
            this.Controls.Add(this.cmbIz);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGs1ApplicationIdentifiers";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Identyfikator zastosowania GS1";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblColumn;
        private System.Windows.Forms.Label lblColumnName;
        private System.Windows.Forms.Label lblIz;
        private System.Windows.Forms.ComboBox cmbIz;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
