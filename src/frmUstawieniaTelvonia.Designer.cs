namespace magazyn
{
    partial class frmUstawieniaTelvonia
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
            this.lblRecipient = new System.Windows.Forms.Label();
            this.lblGroup = new System.Windows.Forms.Label();
            this.lbl1 = new System.Windows.Forms.Label();
            this.txtRecipient1 = new System.Windows.Forms.TextBox();
            this.txtGroup1 = new System.Windows.Forms.TextBox();
            this.lbl2 = new System.Windows.Forms.Label();
            this.txtRecipient2 = new System.Windows.Forms.TextBox();
            this.txtGroup2 = new System.Windows.Forms.TextBox();
            this.lbl3 = new System.Windows.Forms.Label();
            this.txtRecipient3 = new System.Windows.Forms.TextBox();
            this.txtGroup3 = new System.Windows.Forms.TextBox();
            this.lbl4 = new System.Windows.Forms.Label();
            this.txtRecipient4 = new System.Windows.Forms.TextBox();
            this.txtGroup4 = new System.Windows.Forms.TextBox();
            this.lbl5 = new System.Windows.Forms.Label();
            this.txtRecipient5 = new System.Windows.Forms.TextBox();
            this.txtGroup5 = new System.Windows.Forms.TextBox();
            this.lbl6 = new System.Windows.Forms.Label();
            this.txtRecipient6 = new System.Windows.Forms.TextBox();
            this.txtGroup6 = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblRecipient
            // 
            this.lblRecipient.Location = new System.Drawing.Point(40, 12);
            this.lblRecipient.AutoSize = true;
            this.lblRecipient.Name = "lblRecipient";
            this.lblRecipient.TabIndex = 0;
            this.lblRecipient.Text = "Adresaci (rozdzielone przecinkiem)";
            // 
            // lblGroup
            // 
            this.lblGroup.Location = new System.Drawing.Point(300, 12);
            this.lblGroup.AutoSize = true;
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.TabIndex = 1;
            this.lblGroup.Text = "Grupy towarów (ID rozdzielone przecinkiem)";
            // 
            // lbl1
            // 
            this.lbl1.Location = new System.Drawing.Point(12, 35);
            this.lbl1.AutoSize = true;
            this.lbl1.Name = "lbl1";
            this.lbl1.TabIndex = 2;
            this.lbl1.Text = "1.";
            // 
            // txtRecipient1
            // 
            this.txtRecipient1.Location = new System.Drawing.Point(40, 32);
            this.txtRecipient1.Size = new System.Drawing.Size(250, 20);
            this.txtRecipient1.Name = "txtRecipient1";
            this.txtRecipient1.TabIndex = 3;
            // 
            // txtGroup1
            // 
            this.txtGroup1.Location = new System.Drawing.Point(300, 32);
            this.txtGroup1.Size = new System.Drawing.Size(200, 20);
            this.txtGroup1.Name = "txtGroup1";
            this.txtGroup1.TabIndex = 4;
            // 
            // lbl2
            // 
            this.lbl2.Location = new System.Drawing.Point(12, 62);
            this.lbl2.AutoSize = true;
            this.lbl2.Name = "lbl2";
            this.lbl2.TabIndex = 5;
            this.lbl2.Text = "2.";
            // 
            // txtRecipient2
            // 
            this.txtRecipient2.Location = new System.Drawing.Point(40, 59);
            this.txtRecipient2.Size = new System.Drawing.Size(250, 20);
            this.txtRecipient2.Name = "txtRecipient2";
            this.txtRecipient2.TabIndex = 6;
            // 
            // txtGroup2
            // 
            this.txtGroup2.Location = new System.Drawing.Point(300, 59);
            this.txtGroup2.Size = new System.Drawing.Size(200, 20);
            this.txtGroup2.Name = "txtGroup2";
            this.txtGroup2.TabIndex = 7;
            // 
            // lbl3
            // 
            this.lbl3.Location = new System.Drawing.Point(12, 89);
            this.lbl3.AutoSize = true;
            this.lbl3.Name = "lbl3";
            this.lbl3.TabIndex = 8;
            this.lbl3.Text = "3.";
            // 
            // txtRecipient3
            // 
            this.txtRecipient3.Location = new System.Drawing.Point(40, 86);
            this.txtRecipient3.Size = new System.Drawing.Size(250, 20);
            this.txtRecipient3.Name = "txtRecipient3";
            this.txtRecipient3.TabIndex = 9;
            // 
            // txtGroup3
            // 
            this.txtGroup3.Location = new System.Drawing.Point(300, 86);
            this.txtGroup3.Size = new System.Drawing.Size(200, 20);
            this.txtGroup3.Name = "txtGroup3";
            this.txtGroup3.TabIndex = 10;
            // 
            // lbl4
            // 
            this.lbl4.Location = new System.Drawing.Point(12, 116);
            this.lbl4.AutoSize = true;
            this.lbl4.Name = "lbl4";
            this.lbl4.TabIndex = 11;
            this.lbl4.Text = "4.";
            // 
            // txtRecipient4
            // 
            this.txtRecipient4.Location = new System.Drawing.Point(40, 113);
            this.txtRecipient4.Size = new System.Drawing.Size(250, 20);
            this.txtRecipient4.Name = "txtRecipient4";
            this.txtRecipient4.TabIndex = 12;
            // 
            // txtGroup4
            // 
            this.txtGroup4.Location = new System.Drawing.Point(300, 113);
            this.txtGroup4.Size = new System.Drawing.Size(200, 20);
            this.txtGroup4.Name = "txtGroup4";
            this.txtGroup4.TabIndex = 13;
            // 
            // lbl5
            // 
            this.lbl5.Location = new System.Drawing.Point(12, 143);
            this.lbl5.AutoSize = true;
            this.lbl5.Name = "lbl5";
            this.lbl5.TabIndex = 14;
            this.lbl5.Text = "5.";
            // 
            // txtRecipient5
            // 
            this.txtRecipient5.Location = new System.Drawing.Point(40, 140);
            this.txtRecipient5.Size = new System.Drawing.Size(250, 20);
            this.txtRecipient5.Name = "txtRecipient5";
            this.txtRecipient5.TabIndex = 15;
            // 
            // txtGroup5
            // 
            this.txtGroup5.Location = new System.Drawing.Point(300, 140);
            this.txtGroup5.Size = new System.Drawing.Size(200, 20);
            this.txtGroup5.Name = "txtGroup5";
            this.txtGroup5.TabIndex = 16;
            // 
            // lbl6
            // 
            this.lbl6.Location = new System.Drawing.Point(12, 170);
            this.lbl6.AutoSize = true;
            this.lbl6.Name = "lbl6";
            this.lbl6.TabIndex = 17;
            this.lbl6.Text = "6.";
            // 
            // txtRecipient6
            // 
            this.txtRecipient6.Location = new System.Drawing.Point(40, 167);
            this.txtRecipient6.Size = new System.Drawing.Size(250, 20);
            this.txtRecipient6.Name = "txtRecipient6";
            this.txtRecipient6.TabIndex = 18;
            // 
            // txtGroup6
            // 
            this.txtGroup6.Location = new System.Drawing.Point(300, 167);
            this.txtGroup6.Size = new System.Drawing.Size(200, 20);
            this.txtGroup6.Name = "txtGroup6";
            this.txtGroup6.TabIndex = 19;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(344, 200);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 20;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(425, 200);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // frmUstawieniaTelvonia
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 235);
            this.Controls.Add(this.lblRecipient);
            this.Controls.Add(this.lblGroup);
            this.Controls.Add(this.lbl1);
            this.Controls.Add(this.txtRecipient1);
            this.Controls.Add(this.txtGroup1);
            this.Controls.Add(this.lbl2);
            this.Controls.Add(this.txtRecipient2);
            this.Controls.Add(this.txtGroup2);
            this.Controls.Add(this.lbl3);
            this.Controls.Add(this.txtRecipient3);
            this.Controls.Add(this.txtGroup3);
            this.Controls.Add(this.lbl4);
            this.Controls.Add(this.txtRecipient4);
            this.Controls.Add(this.txtGroup4);
            this.Controls.Add(this.lbl5);
            this.Controls.Add(this.txtRecipient5);
            this.Controls.Add(this.txtGroup5);
            this.Controls.Add(this.lbl6);
            this.Controls.Add(this.txtRecipient6);
            this.Controls.Add(this.txtGroup6);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUstawieniaTelvonia";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ustawienia Telvonia";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblRecipient;
        private System.Windows.Forms.Label lblGroup;
        private System.Windows.Forms.Label lbl1;
        private System.Windows.Forms.TextBox txtRecipient1;
        private System.Windows.Forms.TextBox txtGroup1;
        private System.Windows.Forms.Label lbl2;
        private System.Windows.Forms.TextBox txtRecipient2;
        private System.Windows.Forms.TextBox txtGroup2;
        private System.Windows.Forms.Label lbl3;
        private System.Windows.Forms.TextBox txtRecipient3;
        private System.Windows.Forms.TextBox txtGroup3;
        private System.Windows.Forms.Label lbl4;
        private System.Windows.Forms.TextBox txtRecipient4;
        private System.Windows.Forms.TextBox txtGroup4;
        private System.Windows.Forms.Label lbl5;
        private System.Windows.Forms.TextBox txtRecipient5;
        private System.Windows.Forms.TextBox txtGroup5;
        private System.Windows.Forms.Label lbl6;
        private System.Windows.Forms.TextBox txtRecipient6;
        private System.Windows.Forms.TextBox txtGroup6;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
