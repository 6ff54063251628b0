namespace magazyn.Forms
{
    partial class frmVatRateEdit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVatRateEdit));
            this.txtLabel = new magazyn.Controls.LMTextBox();
            this.txtRate = new magazyn.Controls.LMTextBox();
            this.lblLabel = new System.Windows.Forms.Label();
            this.lblRate = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblDesc = new System.Windows.Forms.Label();
            this.txtDesc = new magazyn.Controls.LMTextBox();
            this.chkDefault = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // txtLabel
            // 
            this.txtLabel.BackColor = System.Drawing.Color.MistyRose;
            this.txtLabel.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtLabel.FormatError = false;
            this.txtLabel.Location = new System.Drawing.Point(129, 19);
            this.txtLabel.Mandatory = true;
            this.txtLabel.MaxLength = 10;
            this.txtLabel.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtLabel.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.txtLabel.Name = "txtLabel";
            this.txtLabel.Precision = 0;
            this.txtLabel.PrecisionType = magazyn.Controls.PrecisionTypes.Custom;
            this.txtLabel.Size = new System.Drawing.Size(100, 20);
            this.txtLabel.TabIndex = 0;
            this.txtLabel.Tag = "Name";
            this.txtLabel.Value = null;
            this.txtLabel.ValueType = magazyn.Controls.ValueTypes.String;
            // 
            // txtRate
            // 
            this.txtRate.BackColor = System.Drawing.Color.MistyRose;
            this.txtRate.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtRate.FormatError = false;
            this.txtRate.Location = new System.Drawing.Point(129, 71);
            this.txtRate.Mandatory = true;
            this.txtRate.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtRate.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtRate.Name = "txtRate";
            this.txtRate.Precision = 0;
            this.txtRate.PrecisionType = magazyn.Controls.PrecisionTypes.Price;
            this.txtRate.Size = new System.Drawing.Size(100, 20);
            this.txtRate.TabIndex = 2;
            this.txtRate.Tag = "Rate";
            this.txtRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRate.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtRate.ValueType = magazyn.Controls.ValueTypes.Decimal;
            // 
            // lblLabel
            // 
            this.lblLabel.Location = new System.Drawing.Point(23, 18);
            this.lblLabel.Name = "lblLabel";
            this.lblLabel.Size = new System.Drawing.Size(100, 20);
            this.lblLabel.TabIndex = 2;
            this.lblLabel.Text = "Nazwa stawki";
            this.lblLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRate
            // 
            this.lblRate.Location = new System.Drawing.Point(23, 70);
            this.lblRate.Name = "lblRate";
            this.lblRate.Size = new System.Drawing.Size(100, 20);
            this.lblRate.TabIndex = 3;
            this.lblRate.Text = "Wartość stawki";
            this.lblRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(235, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.TabIndex = 4;
            this.label1.Text = "%";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(325, 123);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(244, 123);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // lblDesc
            // 
            this.lblDesc.Location = new System.Drawing.Point(23, 44);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(100, 20);
            this.lblDesc.TabIndex = 8;
            this.lblDesc.Text = "Opis stawki";
            this.lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDesc
            // 
            this.txtDesc.BackColor = System.Drawing.Color.MistyRose;
            this.txtDesc.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtDesc.FormatError = false;
            this.txtDesc.Location = new System.Drawing.Point(129, 45);
            this.txtDesc.Mandatory = true;
            this.txtDesc.MaxLength = 50;
            this.txtDesc.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.txtDesc.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Precision = 0;
            this.txtDesc.PrecisionType = magazyn.Controls.PrecisionTypes.Custom;
            this.txtDesc.Size = new System.Drawing.Size(271, 20);
            this.txtDesc.TabIndex = 1;
            this.txtDesc.Tag = "Description";
            this.txtDesc.Value = null;
            this.txtDesc.ValueType = magazyn.Controls.ValueTypes.String;
            // 
            // chkDefault
            // 
            this.chkDefault.AutoSize = true;
            this.chkDefault.Location = new System.Drawing.Point(129, 97);
            this.chkDefault.Name = "chkDefault";
            this.chkDefault.Size = new System.Drawing.Size(109, 17);
            this.chkDefault.TabIndex = 9;
            this.chkDefault.Tag = "IsDefault";
            this.chkDefault.Text = "Stawka domyślna";
            this.chkDefault.UseVisualStyleBackColor = true;
            // 
            // frmVatRateEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(412, 158);
            this.Controls.Add(this.chkDefault);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.txtDesc);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblRate);
            this.Controls.Add(this.lblLabel);
            this.Controls.Add(this.txtRate);
            this.Controls.Add(this.txtLabel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmVatRateEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "VatRates";
            this.Text = "Stawka podatku VAT";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Controls.LMTextBox txtLabel;
        private magazyn.Controls.LMTextBox txtRate;
        private System.Windows.Forms.Label lblLabel;
        private System.Windows.Forms.Label lblRate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Label lblDesc;
        private magazyn.Controls.LMTextBox txtDesc;
        private System.Windows.Forms.CheckBox chkDefault;
    }
}
