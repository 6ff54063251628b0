namespace magazyn.Formy.EdycjaElementów
{
    partial class frmEdycjaElementuPrzeceny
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblSrcArticle = new System.Windows.Forms.Label();
            this.txtSrcArticle = new System.Windows.Forms.TextBox();
            this.btnSrcArticle = new System.Windows.Forms.Button();
            this.lblAmount = new System.Windows.Forms.Label();
            this.txtAmount = new System.Windows.Forms.TextBox();
            this.lblSrcPrice = new System.Windows.Forms.Label();
            this.txtSrcPrice = new System.Windows.Forms.TextBox();
            this.chkOtherArticle = new System.Windows.Forms.CheckBox();
            this.lblDstArticle = new System.Windows.Forms.Label();
            this.txtDstArticle = new System.Windows.Forms.TextBox();
            this.btnDstArticle = new System.Windows.Forms.Button();
            this.lblDstPrice = new System.Windows.Forms.Label();
            this.txtDstPrice = new System.Windows.Forms.TextBox();
            this.lblComment = new System.Windows.Forms.Label();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.errorP = new System.Windows.Forms.ErrorProvider(this.components);
            this.SuspendLayout();
            // 
            // lblSrcArticle
            // 
            this.lblSrcArticle.Location = new System.Drawing.Point(12, 15);
            this.lblSrcArticle.Name = "lblSrcArticle";
            this.lblSrcArticle.AutoSize = true;
            this.lblSrcArticle.Text = "Towar przeceniany:";
            // 
            // txtSrcArticle
            // 
            this.txtSrcArticle.Location = new System.Drawing.Point(140, 12);
            this.txtSrcArticle.Name = "txtSrcArticle";
            this.txtSrcArticle.Size = new System.Drawing.Size(250, 20);
            this.txtSrcArticle.TabIndex = 0;
            this.txtSrcArticle.ReadOnly = true;
            // 
            // btnSrcArticle
            // 
            this.btnSrcArticle.Location = new System.Drawing.Point(396, 10);
            this.btnSrcArticle.Name = "btnSrcArticle";
            this.btnSrcArticle.Size = new System.Drawing.Size(30, 23);
            this.btnSrcArticle.TabIndex = 1;
            this.btnSrcArticle.Text = "...";
            this.btnSrcArticle.Click += new System.EventHandler(this.btnSrcArticle_Click);
            // 
            // lblAmount
            // 
            this.lblAmount.Location = new System.Drawing.Point(12, 41);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.AutoSize = true;
            this.lblAmount.Text = "Ilość:";
            // 
            // txtAmount
            // 
            this.txtAmount.Location = new System.Drawing.Point(140, 38);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Size = new System.Drawing.Size(100, 20);
            this.txtAmount.TabIndex = 2;
            this.txtAmount.Leave += new System.EventHandler(this.txtAmount_Leave);
            // 
            // lblSrcPrice
            // 
            this.lblSrcPrice.Location = new System.Drawing.Point(12, 67);
            this.lblSrcPrice.Name = "lblSrcPrice";
            this.lblSrcPrice.AutoSize = true;
            this.lblSrcPrice.Text = "Cena zakupu:";
            // 
            // txtSrcPrice
            // 
            this.txtSrcPrice.Location = new System.Drawing.Point(140, 64);
            this.txtSrcPrice.Name = "txtSrcPrice";
            this.txtSrcPrice.Size = new System.Drawing.Size(100, 20);
            this.txtSrcPrice.TabIndex = 3;
            // 
            // chkOtherArticle
            // 
            this.chkOtherArticle.Location = new System.Drawing.Point(12, 92);
            this.chkOtherArticle.Name = "chkOtherArticle";
            this.chkOtherArticle.AutoSize = true;
            this.chkOtherArticle.TabIndex = 4;
            this.chkOtherArticle.Text = "Przyjmij jako inny towar";
            this.chkOtherArticle.CheckedChanged += new System.EventHandler(this.chkOtherArticle_CheckedChanged);
            // 
            // lblDstArticle
            // 
            this.lblDstArticle.Location = new System.Drawing.Point(12, 119);
            this.lblDstArticle.Name = "lblDstArticle";
            this.lblDstArticle.AutoSize = true;
            this.lblDstArticle.Text = "Towar po przecenie:";
            // 
            // txtDstArticle
            // 
            this.txtDstArticle.Location = new System.Drawing.Point(140, 116);
            this.txtDstArticle.Name = "txtDstArticle";
            this.txtDstArticle.Size = new System.Drawing.Size(250, 20);
            this.txtDstArticle.TabIndex = 5;
            this.txtDstArticle.ReadOnly = true;
            // 
            // btnDstArticle
            // 
            this.btnDstArticle.Location = new System.Drawing.Point(396, 114);
            this.btnDstArticle.Name = "btnDstArticle";
            this.btnDstArticle.Size = new System.Drawing.Size(30, 23);
            this.btnDstArticle.TabIndex = 6;
            this.btnDstArticle.Text = "...";
            this.btnDstArticle.Enabled = false;
            this.btnDstArticle.Click += new System.EventHandler(this.btnDstArticle_Click);
            // 
            // lblDstPrice
            // 
            this.lblDstPrice.Location = new System.Drawing.Point(12, 145);
            this.lblDstPrice.Name = "lblDstPrice";
            this.lblDstPrice.AutoSize = true;
            this.lblDstPrice.Text = "Nowa cena:";
            // 
            // txtDstPrice
            // 
            this.txtDstPrice.Location = new System.Drawing.Point(140, 142);
            this.txtDstPrice.Name = "txtDstPrice";
            this.txtDstPrice.Size = new System.Drawing.Size(100, 20);
            this.txtDstPrice.TabIndex = 7;
            // 
            // lblComment
            // 
            this.lblComment.Location = new System.Drawing.Point(12, 171);
            this.lblComment.Name = "lblComment";
            this.lblComment.AutoSize = true;
            this.lblComment.Text = "Uwagi:";
            // 
            // txtComment
            // 
            this.txtComment.Location = new System.Drawing.Point(140, 168);
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(286, 20);
            this.txtComment.TabIndex = 8;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(270, 202);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(351, 202);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // errorP
            // 
            this.errorP.ContainerControl = this;
            // 
            // frmEdycjaElementuPrzeceny
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(440, 237);
            this.Controls.Add(this.lblSrcArticle);
            this.Controls.Add(this.txtSrcArticle);
            this.Controls.Add(this.btnSrcArticle);
            this.Controls.Add(this.lblAmount);
            this.Controls.Add(this.txtAmount);
            this.Controls.Add(this.lblSrcPrice);
            this.Controls.Add(this.txtSrcPrice);
            this.Controls.Add(this.chkOtherArticle);
            this.Controls.Add(this.lblDstArticle);
            this.Controls.Add(this.txtDstArticle);
            this.Controls.Add(this.btnDstArticle);
            this.Controls.Add(this.lblDstPrice);
            this.Controls.Add(this.txtDstPrice);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEdycjaElementuPrzeceny";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pozycja przeceny";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblSrcArticle;
        private System.Windows.Forms.TextBox txtSrcArticle;
        private System.Windows.Forms.Button btnSrcArticle;
        private System.Windows.Forms.Label lblAmount;
        private System.Windows.Forms.TextBox txtAmount;
        private System.Windows.Forms.Label lblSrcPrice;
        private System.Windows.Forms.TextBox txtSrcPrice;
        private System.Windows.Forms.CheckBox chkOtherArticle;
        private System.Windows.Forms.Label lblDstArticle;
        private System.Windows.Forms.TextBox txtDstArticle;
        private System.Windows.Forms.Button btnDstArticle;
        private System.Windows.Forms.Label lblDstPrice;
        private System.Windows.Forms.TextBox txtDstPrice;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ErrorProvider errorP;
    }
}
