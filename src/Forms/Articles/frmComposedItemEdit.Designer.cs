namespace magazyn.Forms.Articles
{
    partial class frmComposedItemEdit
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
            this.lblComponent = new System.Windows.Forms.Label();
            this.lormenexComponent = new magazyn.HintTextBoxNS.HintTextBox();
            this.lblAmount = new System.Windows.Forms.Label();
            this.numAmount = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblComponent
            // 
            this.lblComponent.Location = new System.Drawing.Point(12, 15);
            this.lblComponent.Name = "lblComponent";
            this.lblComponent.TabIndex = 0;
            this.lblComponent.Text = "Towar składowy:";
            this.lblComponent.AutoSize = true;
            // 
            // lormenexComponent
            // 
            this.lormenexComponent.Location = new System.Drawing.Point(110, 12);
            this.lormenexComponent.Name = "lormenexComponent";
            this.lormenexComponent.Size = new System.Drawing.Size(282, 21);
            this.lormenexComponent.TabIndex = 1;
            this.lormenexComponent.HintTextBoxMode = magazyn.HintTextBoxNS.HintTextBoxModes.ComboBox;
            this.lormenexComponent.HintTextBoxOnEmptyOperation = magazyn.HintTextBoxNS.HintTextBoxOnEmptyOperations.ShowNone;
            // 
            // lblAmount
            // 
            this.lblAmount.Location = new System.Drawing.Point(12, 43);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.TabIndex = 2;
            this.lblAmount.Text = "Ilość:";
            this.lblAmount.AutoSize = true;
            // 
            // numAmount
            // 
            this.numAmount.Location = new System.Drawing.Point(110, 41);
            this.numAmount.Name = "numAmount";
            this.numAmount.Size = new System.Drawing.Size(120, 20);
            this.numAmount.TabIndex = 3;
            this.numAmount.DecimalPlaces = 4;
            this.numAmount.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.numAmount.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(236, 76);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(317, 76);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // frmComposedItemEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 111);
            this.Controls.Add(this.lblComponent);
            this.Controls.Add(this.lormenexComponent);
            this.Controls.Add(this.lblAmount);
            this.Controls.Add(this.numAmount);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.CancelButton = this.btnCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmComposedItemEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Składnik towaru";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblComponent;
        private magazyn.HintTextBoxNS.HintTextBox lormenexComponent;
        private System.Windows.Forms.Label lblAmount;
        private System.Windows.Forms.NumericUpDown numAmount;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
