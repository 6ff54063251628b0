namespace magazyn.Forms.Mails
{
    partial class frmMailTemplate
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
            this.lblSubject = new System.Windows.Forms.Label();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.lblCC = new System.Windows.Forms.Label();
            this.txtCC = new System.Windows.Forms.TextBox();
            this.lblBCC = new System.Windows.Forms.Label();
            this.txtBCC = new System.Windows.Forms.TextBox();
            this.lblBody = new System.Windows.Forms.Label();
            this.txtBody = new System.Windows.Forms.TextBox();
            this.lblLogo = new System.Windows.Forms.Label();
            this.linkLogo = new System.Windows.Forms.LinkLabel();
            this.btnLogoSelect = new System.Windows.Forms.Button();
            this.chkIsDefault = new System.Windows.Forms.CheckBox();
            this.chkIsVindication = new System.Windows.Forms.CheckBox();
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
            this.txtName.Location = new System.Drawing.Point(100, 12);
            this.txtName.Size = new System.Drawing.Size(460, 20);
            this.txtName.Name = "txtName";
            this.txtName.TabIndex = 1;
            // 
            // lblSubject
            // 
            this.lblSubject.Location = new System.Drawing.Point(12, 42);
            this.lblSubject.AutoSize = true;
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.TabIndex = 2;
            this.lblSubject.Text = "Temat:";
            // 
            // txtSubject
            // 
            this.txtSubject.Location = new System.Drawing.Point(100, 39);
            this.txtSubject.Size = new System.Drawing.Size(460, 20);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.TabIndex = 3;
            // 
            // lblCC
            // 
            this.lblCC.Location = new System.Drawing.Point(12, 69);
            this.lblCC.AutoSize = true;
            this.lblCC.Name = "lblCC";
            this.lblCC.TabIndex = 4;
            this.lblCC.Text = "DW:";
            // 
            // txtCC
            // 
            this.txtCC.Location = new System.Drawing.Point(100, 66);
            this.txtCC.Size = new System.Drawing.Size(460, 20);
            this.txtCC.Name = "txtCC";
            this.txtCC.TabIndex = 5;
            // 
            // lblBCC
            // 
            this.lblBCC.Location = new System.Drawing.Point(12, 96);
            this.lblBCC.AutoSize = true;
            this.lblBCC.Name = "lblBCC";
            this.lblBCC.TabIndex = 6;
            this.lblBCC.Text = "UDW:";
            // 
            // txtBCC
            // 
            this.txtBCC.Location = new System.Drawing.Point(100, 93);
            this.txtBCC.Size = new System.Drawing.Size(460, 20);
            this.txtBCC.Name = "txtBCC";
            this.txtBCC.TabIndex = 7;
            // 
            // lblBody
            // 
            this.lblBody.Location = new System.Drawing.Point(12, 123);
            this.lblBody.AutoSize = true;
            this.lblBody.Name = "lblBody";
            this.lblBody.TabIndex = 8;
            this.lblBody.Text = "Treść:";
            // 
            // txtBody
            // 
            this.txtBody.Location = new System.Drawing.Point(100, 120);
            this.txtBody.Size = new System.Drawing.Size(460, 200);
            this.txtBody.Name = "txtBody";
            this.txtBody.TabIndex = 9;
            this.txtBody.Multiline = true;
            this.txtBody.AcceptsReturn = true;
            this.txtBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // lblLogo
            // 
            this.lblLogo.Location = new System.Drawing.Point(12, 333);
            this.lblLogo.AutoSize = true;
            this.lblLogo.Name = "lblLogo";
            this.lblLogo.TabIndex = 10;
            this.lblLogo.Text = "Logo:";
            // 
            // linkLogo
            // 
            this.linkLogo.Location = new System.Drawing.Point(100, 333);
            this.linkLogo.AutoSize = true;
            this.linkLogo.Name = "linkLogo";
            this.linkLogo.TabIndex = 11;
            this.linkLogo.Text = "...";
            // 
            // btnLogoSelect
            // 
            this.btnLogoSelect.Location = new System.Drawing.Point(485, 328);
            this.btnLogoSelect.Size = new System.Drawing.Size(75, 23);
            this.btnLogoSelect.Name = "btnLogoSelect";
            this.btnLogoSelect.TabIndex = 12;
            this.btnLogoSelect.Text = "Wybierz...";
            this.btnLogoSelect.Click += new System.EventHandler(this.btnLogoSelect_Click);
            // 
            // chkIsDefault
            // 
            this.chkIsDefault.Location = new System.Drawing.Point(100, 360);
            this.chkIsDefault.AutoSize = true;
            this.chkIsDefault.Name = "chkIsDefault";
            this.chkIsDefault.TabIndex = 13;
            this.chkIsDefault.Text = "Szablon domyślny";
            // 
            // chkIsVindication
            // 
            this.chkIsVindication.Location = new System.Drawing.Point(300, 360);
            this.chkIsVindication.AutoSize = true;
            this.chkIsVindication.Name = "chkIsVindication";
            this.chkIsVindication.TabIndex = 14;
            this.chkIsVindication.Text = "Szablon windykacyjny";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(404, 392);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(485, 392);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // frmMailTemplate
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(572, 427);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblSubject);
            this.Controls.Add(this.txtSubject);
            this.Controls.Add(this.lblCC);
            this.Controls.Add(this.txtCC);
            this.Controls.Add(this.lblBCC);
            this.Controls.Add(this.txtBCC);
            this.Controls.Add(this.lblBody);
            this.Controls.Add(this.txtBody);
            this.Controls.Add(this.lblLogo);
            this.Controls.Add(this.linkLogo);
            this.Controls.Add(this.btnLogoSelect);
            this.Controls.Add(this.chkIsDefault);
            this.Controls.Add(this.chkIsVindication);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMailTemplate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Szablon wiadomości e-mail";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblSubject;
        private System.Windows.Forms.TextBox txtSubject;
        private System.Windows.Forms.Label lblCC;
        private System.Windows.Forms.TextBox txtCC;
        private System.Windows.Forms.Label lblBCC;
        private System.Windows.Forms.TextBox txtBCC;
        private System.Windows.Forms.Label lblBody;
        private System.Windows.Forms.TextBox txtBody;
        private System.Windows.Forms.Label lblLogo;
        private System.Windows.Forms.LinkLabel linkLogo;
        private System.Windows.Forms.Button btnLogoSelect;
        private System.Windows.Forms.CheckBox chkIsDefault;
        private System.Windows.Forms.CheckBox chkIsVindication;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
