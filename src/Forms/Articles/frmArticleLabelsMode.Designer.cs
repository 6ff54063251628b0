namespace magazyn.Forms.Articles
{
    partial class frmArticleLabelsMode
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
            this.rbOnStock = new System.Windows.Forms.RadioButton();
            this.rbDeliveries = new System.Windows.Forms.RadioButton();
            this.rbSN = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rbOnStock
            // 
            this.rbOnStock.Location = new System.Drawing.Point(12, 12);
            this.rbOnStock.Name = "rbOnStock";
            this.rbOnStock.Size = new System.Drawing.Size(260, 17);
            this.rbOnStock.TabIndex = 0;
            this.rbOnStock.Text = "Etykiety towarów";
            this.rbOnStock.Checked = true;
            // 
            // rbDeliveries
            // 
            this.rbDeliveries.Location = new System.Drawing.Point(12, 35);
            this.rbDeliveries.Name = "rbDeliveries";
            this.rbDeliveries.Size = new System.Drawing.Size(260, 17);
            this.rbDeliveries.TabIndex = 1;
            this.rbDeliveries.Text = "Etykiety dostaw (na stanie)";
            // 
            // rbSN
            // 
            this.rbSN.Location = new System.Drawing.Point(12, 58);
            this.rbSN.Name = "rbSN";
            this.rbSN.Size = new System.Drawing.Size(260, 17);
            this.rbSN.TabIndex = 2;
            this.rbSN.Text = "Etykiety numerów seryjnych (na stanie)";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(116, 96);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(197, 96);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // frmArticleLabelsMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 131);
            this.Controls.Add(this.rbOnStock);
            this.Controls.Add(this.rbDeliveries);
            this.Controls.Add(this.rbSN);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmArticleLabelsMode";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wydruk etykiet";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton rbOnStock;
        private System.Windows.Forms.RadioButton rbDeliveries;
        private System.Windows.Forms.RadioButton rbSN;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
