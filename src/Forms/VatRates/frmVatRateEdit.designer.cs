namespace magazyn.Forms.VatRates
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
            this.grpOptions = new System.Windows.Forms.GroupBox();
            this.btnZwPodstawaPrawna = new System.Windows.Forms.Button();
            this.rbVatMarza = new System.Windows.Forms.RadioButton();
            this.rbWDT = new System.Windows.Forms.RadioButton();
            this.rbOther = new System.Windows.Forms.RadioButton();
            this.rbExport = new System.Windows.Forms.RadioButton();
            this.rbOO = new System.Windows.Forms.RadioButton();
            this.rbExempt = new System.Windows.Forms.RadioButton();
            this.chkTaxi = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.grpOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtLabel
            // 
            this.txtLabel.BackColor = System.Drawing.Color.MistyRose;
            this.txtLabel.BindIfNotEnabled = true;
            this.txtLabel.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtLabel.CustomBinder = null;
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
            this.txtLabel.ToolTip = null;
            this.txtLabel.ToolTipDuration = 3000;
            this.txtLabel.Value = null;
            this.txtLabel.ValueType = magazyn.Controls.ValueTypes.String;
            // 
            // txtRate
            // 
            this.txtRate.BackColor = System.Drawing.Color.MistyRose;
            this.txtRate.BindIfNotEnabled = true;
            this.txtRate.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtRate.CustomBinder = null;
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
            this.txtRate.ToolTip = null;
            this.txtRate.ToolTipDuration = 3000;
            this.txtRate.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtRate.ValueType = magazyn.Controls.ValueTypes.Decimal;
            this.txtRate.TextChanged += new System.EventHandler(this.txtRate_TextChanged);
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
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(325, 340);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(244, 340);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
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
            this.txtDesc.BindIfNotEnabled = true;
            this.txtDesc.BindingMode = magazyn.Logika.Binding.BindingModes.ReadAndWrite;
            this.txtDesc.CustomBinder = null;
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
            this.txtDesc.ToolTip = null;
            this.txtDesc.ToolTipDuration = 3000;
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
            // grpOptions
            // 
            this.grpOptions.Controls.Add(this.btnZwPodstawaPrawna);
            this.grpOptions.Controls.Add(this.rbVatMarza);
            this.grpOptions.Controls.Add(this.rbWDT);
            this.grpOptions.Controls.Add(this.rbOther);
            this.grpOptions.Controls.Add(this.rbExport);
            this.grpOptions.Controls.Add(this.rbOO);
            this.grpOptions.Controls.Add(this.rbExempt);
            this.grpOptions.Location = new System.Drawing.Point(96, 143);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new System.Drawing.Size(304, 191);
            this.grpOptions.TabIndex = 10;
            this.grpOptions.TabStop = false;
            this.grpOptions.Text = "Znaczenie stawki 0%";
            // 
            // btnZwPodstawaPrawna
            // 
            this.btnZwPodstawaPrawna.AutoSize = true;
            this.btnZwPodstawaPrawna.Location = new System.Drawing.Point(46, 42);
            this.btnZwPodstawaPrawna.Name = "btnZwPodstawaPrawna";
            this.btnZwPodstawaPrawna.Size = new System.Drawing.Size(154, 23);
            this.btnZwPodstawaPrawna.TabIndex = 5;
            this.btnZwPodstawaPrawna.Text = "Podstawa prawna zwolnienia";
            this.btnZwPodstawaPrawna.UseVisualStyleBackColor = true;
            this.btnZwPodstawaPrawna.Click += new System.EventHandler(this.btnZwPodstawaPrawna_Click);
            // 
            // rbVatMarza
            // 
            this.rbVatMarza.AutoSize = true;
            this.rbVatMarza.Location = new System.Drawing.Point(26, 140);
            this.rbVatMarza.Name = "rbVatMarza";
            this.rbVatMarza.Size = new System.Drawing.Size(135, 17);
            this.rbVatMarza.TabIndex = 4;
            this.rbVatMarza.Tag = "";
            this.rbVatMarza.Text = "Procedura VAT - marża";
            this.rbVatMarza.UseVisualStyleBackColor = true;
            // 
            // rbWDT
            // 
            this.rbWDT.AutoSize = true;
            this.rbWDT.Location = new System.Drawing.Point(26, 94);
            this.rbWDT.Name = "rbWDT";
            this.rbWDT.Size = new System.Drawing.Size(256, 17);
            this.rbWDT.TabIndex = 4;
            this.rbWDT.Tag = "";
            this.rbWDT.Text = "Wewnątrzwspólnotowa dostawa towarów (WDT)";
            this.rbWDT.UseVisualStyleBackColor = true;
            // 
            // rbOther
            // 
            this.rbOther.AutoSize = true;
            this.rbOther.Checked = true;
            this.rbOther.Location = new System.Drawing.Point(26, 163);
            this.rbOther.Name = "rbOther";
            this.rbOther.Size = new System.Drawing.Size(121, 17);
            this.rbOther.TabIndex = 3;
            this.rbOther.TabStop = true;
            this.rbOther.Tag = "";
            this.rbOther.Text = "Pozostałe przypadki";
            this.rbOther.UseVisualStyleBackColor = true;
            // 
            // rbExport
            // 
            this.rbExport.AutoSize = true;
            this.rbExport.Location = new System.Drawing.Point(26, 117);
            this.rbExport.Name = "rbExport";
            this.rbExport.Size = new System.Drawing.Size(167, 17);
            this.rbExport.TabIndex = 2;
            this.rbExport.Tag = "";
            this.rbExport.Text = "Dostawa poza terytorium kraju";
            this.rbExport.UseVisualStyleBackColor = true;
            // 
            // rbOO
            // 
            this.rbOO.AutoSize = true;
            this.rbOO.Location = new System.Drawing.Point(26, 71);
            this.rbOO.Name = "rbOO";
            this.rbOO.Size = new System.Drawing.Size(197, 17);
            this.rbOO.TabIndex = 1;
            this.rbOO.Tag = "";
            this.rbOO.Text = "Procedura \"odwrotnego obciążenia\"";
            this.rbOO.UseVisualStyleBackColor = true;
            // 
            // rbExempt
            // 
            this.rbExempt.AutoSize = true;
            this.rbExempt.Location = new System.Drawing.Point(27, 19);
            this.rbExempt.Name = "rbExempt";
            this.rbExempt.Size = new System.Drawing.Size(108, 17);
            this.rbExempt.TabIndex = 0;
            this.rbExempt.Tag = "";
            this.rbExempt.Text = "Zwolnienie z VAT";
            this.rbExempt.UseVisualStyleBackColor = true;
            // 
            // chkTaxi
            // 
            this.chkTaxi.AutoSize = true;
            this.chkTaxi.Location = new System.Drawing.Point(129, 120);
            this.chkTaxi.Name = "chkTaxi";
            this.chkTaxi.Size = new System.Drawing.Size(129, 17);
            this.chkTaxi.TabIndex = 11;
            this.chkTaxi.Tag = "";
            this.chkTaxi.Text = "Ryczałt dla taksówek";
            this.chkTaxi.UseVisualStyleBackColor = true;
            // 
            // frmVatRateEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(412, 375);
            this.Controls.Add(this.chkTaxi);
            this.Controls.Add(this.grpOptions);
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
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "VatRates";
            this.Text = "Stawka podatku VAT";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Controls.LMTextBox txtLabel;
        private Controls.LMTextBox txtRate;
        private System.Windows.Forms.Label lblLabel;
        private System.Windows.Forms.Label lblRate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Label lblDesc;
        private magazyn.Controls.LMTextBox txtDesc;
        private System.Windows.Forms.CheckBox chkDefault;
        private System.Windows.Forms.GroupBox grpOptions;
        private System.Windows.Forms.RadioButton rbOther;
        private System.Windows.Forms.RadioButton rbExport;
        private System.Windows.Forms.RadioButton rbOO;
        private System.Windows.Forms.RadioButton rbExempt;
        private System.Windows.Forms.CheckBox chkTaxi;
        private System.Windows.Forms.RadioButton rbVatMarza;
        private System.Windows.Forms.Button btnZwPodstawaPrawna;
        private System.Windows.Forms.RadioButton rbWDT;
	}
}
