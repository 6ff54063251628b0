namespace magazyn.Formy.EdycjaElementów
{
    partial class frmPriceChange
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
            this.rbPercent = new System.Windows.Forms.RadioButton();
            this.rbAmount = new System.Windows.Forms.RadioButton();
            this.rbNewPrice = new System.Windows.Forms.RadioButton();
            this.lblValue = new System.Windows.Forms.Label();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rbPercent
            // 
            this.rbPercent.Location = new System.Drawing.Point(12, 12);
            this.rbPercent.Name = "rbPercent";
            this.rbPercent.AutoSize = true;
            this.rbPercent.TabIndex = 0;
            this.rbPercent.Text = "Zmień o procent (np. -10)";
            this.rbPercent.Checked = true;
            // 
            // rbAmount
            // 
            this.rbAmount.Location = new System.Drawing.Point(12, 35);
            this.rbAmount.Name = "rbAmount";
            this.rbAmount.AutoSize = true;
            this.rbAmount.TabIndex = 1;
            this.rbAmount.Text = "Zmień o kwotę";
            // 
            // rbNewPrice
            // 
            this.rbNewPrice.Location = new System.Drawing.Point(12, 58);
            this.rbNewPrice.Name = "rbNewPrice";
            this.rbNewPrice.AutoSize = true;
            this.rbNewPrice.TabIndex = 2;
            this.rbNewPrice.Text = "Ustaw cenę";
            // 
            // lblValue
            // 
            this.lblValue.Location = new System.Drawing.Point(12, 90);
            this.lblValue.Name = "lblValue";
            this.lblValue.AutoSize = true;
            this.lblValue.Text = "Wartość:";
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(100, 87);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(120, 20);
            this.txtValue.TabIndex = 3;
            this.txtValue.Text = "0";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(64, 120);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(145, 120);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmPriceChange
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(232, 155);
            this.Controls.Add(this.rbPercent);
            this.Controls.Add(this.rbAmount);
            this.Controls.Add(this.rbNewPrice);
            this.Controls.Add(this.lblValue);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPriceChange";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zmiana cen";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.RadioButton rbPercent;
        private System.Windows.Forms.RadioButton rbAmount;
        private System.Windows.Forms.RadioButton rbNewPrice;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
