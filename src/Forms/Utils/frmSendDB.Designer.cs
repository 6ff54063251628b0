namespace magazyn.Forms.Utils
{
    partial class frmSendDB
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
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblComment = new System.Windows.Forms.Label();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.chkAttachLogs = new System.Windows.Forms.CheckBox();
            this.lblSending = new System.Windows.Forms.Label();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(12, 12);
            this.lblInfo.AutoSize = true;
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "Kopia bazy danych zostanie spakowana i wysłana do pomocy technicznej.";
            // 
            // lblEmail
            // 
            this.lblEmail.Location = new System.Drawing.Point(12, 42);
            this.lblEmail.AutoSize = true;
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.TabIndex = 1;
            this.lblEmail.Text = "Twój adres e-mail:";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(130, 39);
            this.txtEmail.Size = new System.Drawing.Size(330, 20);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.TabIndex = 2;
            // 
            // lblComment
            // 
            this.lblComment.Location = new System.Drawing.Point(12, 69);
            this.lblComment.AutoSize = true;
            this.lblComment.Name = "lblComment";
            this.lblComment.TabIndex = 3;
            this.lblComment.Text = "Uwagi:";
            // 
            // txtComment
            // 
            this.txtComment.Location = new System.Drawing.Point(130, 66);
            this.txtComment.Size = new System.Drawing.Size(330, 100);
            this.txtComment.Name = "txtComment";
            this.txtComment.TabIndex = 4;
            this.txtComment.Multiline = true;
            this.txtComment.AcceptsReturn = true;
            this.txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // chkAttachLogs
            // 
            this.chkAttachLogs.Location = new System.Drawing.Point(130, 174);
            this.chkAttachLogs.AutoSize = true;
            this.chkAttachLogs.Name = "chkAttachLogs";
            this.chkAttachLogs.TabIndex = 5;
            this.chkAttachLogs.Text = "Dołącz dziennik programu";
            // 
            // lblSending
            // 
            this.lblSending.Location = new System.Drawing.Point(12, 209);
            this.lblSending.AutoSize = true;
            this.lblSending.Name = "lblSending";
            this.lblSending.TabIndex = 6;
            this.lblSending.Text = "Wysyłanie... Proszę czekać.";
            this.lblSending.Visible = false;
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(304, 204);
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.Name = "btnSend";
            this.btnSend.TabIndex = 7;
            this.btnSend.Text = "Wyślij";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(385, 204);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // frmSendDB
            // 
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 239);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.chkAttachLogs);
            this.Controls.Add(this.lblSending);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSendDB_FormClosing);
            this.Name = "frmSendDB";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Prześlij bazę danych";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.CheckBox chkAttachLogs;
        private System.Windows.Forms.Label lblSending;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Button btnCancel;
    }
}
